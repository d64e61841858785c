// Stand-in for the firmware file object of the SpeechMike COM control (PIA.SpMikeCtrl.CFirmwareData).
using System.Globalization;
using System.Text;

namespace PIA.SpMikeCtrl
{
    /// <summary>
    /// The stand-in's firmware file is text: its first line is
    /// "SPMFW &lt;target device type number&gt; &lt;major.minor&gt; [&lt;major.minor&gt; ...]", the further versions
    /// being, for a combined wireless file, SpeechMike Premium Air and SpeechOne, and for a SpeechMike
    /// Premium file, revision 1.0 hardware.
    /// </summary>
    public class CFirmwareData : IFirmwareData
    {
        private readonly ushort[] _versions = new ushort[6];

        internal CFirmwareData(byte[] content)
        {
            string[] words = Encoding.ASCII.GetString(content).Split('\n')[0].Trim().Split(' ');
            if (words.Length < 3 || words[0] != "SPMFW")
            {
                throw new System.Runtime.InteropServices.COMException("Not a firmware file", unchecked((int)0x80070057));
            }
            TargetDeviceType = (spmFirmwareDeviceType)int.Parse(words[1], CultureInfo.InvariantCulture);
            for (int i = 2; i < words.Length && i < 5; i++)
            {
                string[] parts = words[i].Split('.');
                _versions[(i - 2) * 2] = ushort.Parse(parts[0], CultureInfo.InvariantCulture);
                _versions[(i - 2) * 2 + 1] = ushort.Parse(parts[1], CultureInfo.InvariantCulture);
            }
        }

        public spmFirmwareDeviceType TargetDeviceType { get; }
        public ushort FirmwareVersionMajor { get { return _versions[0]; } }
        public ushort FirmwareVersionMinor { get { return _versions[1]; } }
        public ushort FirmwareVersionMajorSpeechMikePremiumAir { get { return _versions[2]; } }
        public ushort FirmwareVersionMinorSpeechMikePremiumAir { get { return _versions[3]; } }
        public ushort FirmwareVersionMajorSpeechOne { get { return _versions[4]; } }
        public ushort FirmwareVersionMinorSpeechOne { get { return _versions[5]; } }
        public ushort FirmwareVersionMajorRevision1SpeechMikePremium { get { return _versions[2]; } }
        public ushort FirmwareVersionMinorRevision1SpeechMikePremium { get { return _versions[3]; } }
    }
}
