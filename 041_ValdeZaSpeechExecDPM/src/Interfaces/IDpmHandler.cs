/*
 * Contract for reporting connection and write-protection state, plus testing and deleting audio
 * files by name.
 */
namespace ValdeZa.SpeechExec.DPM.Interfaces
{
    public interface IDpmHandler
    {
        bool IsConnected { get; }

        bool IsDpm3Connected { get; }

        bool MassStorageWriteProtection { get; }

        bool IsDpmFile(string audioFileName);

        void DeleteFile(string audioFileName);
    }
}
