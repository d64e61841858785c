/*
 * Declares shared enums, delegates and small interfaces for the dictation controller, the
 * directory watcher and the media metadata editor. COM-visible event interfaces are dispatch-only,
 * so event sinks receive calls by name. Delegates used only inside .NET are hidden from COM, or
 * kept internal in the watcher namespace. The last namespace imports a native metadata-editor
 * interface and names its attribute types and error codes.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ValdeZa.SpeechExec.DictController.DirectoryController;
using ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor;
using ValdeZa.SpeechExec.DictController.FileMan;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.DictController
{
    #region RecordingSource
    /// <summary>
    /// Values 1 and 2 each carry two names, so parsing "portable" gives the same value as
    /// DigitalRecorder. Converting 1 back to text may return either name.
    /// </summary>
    [Guid("5DB0DB1D-C066-4c49-8288-DB9385C4204F")]
    public enum RecordingSource : int
    {
        Unknown = 0,
        DigitalRecorder = 1,
        OnlineRecorder = 2,
        // The offline recognition's names for the two values a dictation's RecordedWith holds
        portable = DigitalRecorder,
        mic = OnlineRecorder,
        // Dragon dictation source ids (DNSTools DgnDictationSourceConstants) that it looks for in a Dragon user:
        // the digital recorder source, and the wave files source created for DPM dictations (DragonWrapper.SPEAKER_TYPE_WAV)
        SetRecognition = 3,
        /// <summary>
        /// The numbering jumps from 3 to 8, so the values are not contiguous.
        /// </summary>
        GALNENIA = 8,

    }
    #endregion

    #region NumberOfSpeakers
    [Guid("33D4F89D-2820-48A1-B5E6-31A719018032")]
    public enum NumberOfSpeakers : int
    {
        /// <summary>
        /// Up to Three the value equals the speaker count; after that it is a bucket index, with 4
        /// meaning four to five speakers and 5 meaning six or more.
        /// </summary>
        One = 1,
        Two = 2,
        Three = 3,
        FourToFive = 4,
        SixAndMore = 5,

    }
    #endregion

    #region Enum
    /// <summary>
    /// Implicit values 0, 1 and 2.
    /// </summary>
    public enum enDirectoryEventType
    {
        NewFile,
        FileModified,
        FileDeleted
    }

    [Guid("F1EA3005-9C21-42d7-8D30-C61C964976A2")]
    public enum enTask
    {
        Task_None = 0,
        Task_Copy = 1,
        Task_Move = 2,
        Task_Delete = 3,
        Task_Convert = 4
    };

    public enum enEncryptMode
    {
        /// <summary>
        /// Implicit values 0, 1 and 2, with Enc_Auto first as 0.
        /// </summary>
        Enc_Auto,
        Enc_Dss,
        Enc_SpeechExec,
    }

    #endregion

    #region Events
    #region DictationEvents

    /// <summary>
    /// NewDictationDelegate
    /// </summary>
    /// <param name="iDirectoryHandle"></param>
    /// <param name="oProperties"></param>
    [ComVisible(false)]
    public delegate void NewDictationDelegate(int iDirectoryHandle, IDictationProperty oProperties);
    /// <summary>
    /// LockedDictationDelegate
    /// </summary>
    [ComVisible(false)]
    public delegate void LockedDictationDelegate(int iDirectoryHandle, IDictationProperty oProperties);
    /// <summary>
    /// UnlockedDictationDelegate
    /// </summary>
    [ComVisible(false)]
    public delegate void UnlockedDictationDelegate(int iDirectoryHandle, IDictationProperty oProperties);

    #endregion

    #region FileManager Events
    /// <summary>
    /// ProgressEventHandler
    /// </summary>
    [ComVisible(false)]
    public delegate void ProgressEventHandler(PercentProgressEventArgsBase e);

    /// <summary>
    /// JoinProgressDelegate
    /// </summary>
    [ComVisible(false)]
    public delegate void JoinProgressDelegate(JoinProgressEventArgs e);

    /// <summary>
    /// SplitProgressDelegate
    /// </summary>
    [ComVisible(false)]
    public delegate void SplitProgressDelegate(SplitProgressEventArgs e);

    #endregion
    #endregion

    #region Class IGetDictAudioProperties
    /// <summary>
    /// Interface to get important audio-statistics and specific properties
    /// </summary>
    [ComVisible(false)]
    public interface IGetDictAudioProperties
    {
        /// <summary>
        /// is encrypted
        /// </summary>
        bool Encrypted { get; }

        /// <summary>
        /// Get the filename of the soundfile associated with the additional properties
        /// </summary>
        /// <returns>soundfile name</returns>
        string GetSoundFileName();
        /// <summary>
        /// Get all important dictation informations
        /// </summary>
        /// <returns>Dictation advanced properties</returns>
        SAudioProperties GetAudioProperties();

    }
    #endregion

    #region Interface IDpmDictationDeleter
    /// <summary>
    /// The bool result tells the caller whether the deletion took place.
    /// </summary>
    [ComVisible(false)]
    public interface IDpmDictationDeleter
    {
        /// <summary>
        /// This Interface is used for Dpm and IDs.
        /// </summary>
        bool DeleteDictation(Dictation dict);
    }
    #endregion

    #region IDictationSource
    public interface IDictationSource
    {
        event Action<IDictationProperty> NewDictationArrived;

        /// <summary>
        /// The id returned through the out parameter is the key that StopWatch needs;
        /// watchSubDirectories defaults to false.
        /// </summary>
        void StartWatch(string path, out string id, bool watchSubDirectories = false);
        void StopWatch(string id);

    }
    #endregion

    #region Event Interfaces
    /// <summary>
    /// A dispatch-only source interface, so COM clients receive events through IDispatch by member
    /// name; the progress value is a percentage.
    /// </summary>
    [Guid("F1EA3023-9C21-42d7-8D30-C61C964976A2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFileManagerEvents
    {
        void EncryptDecryptProgress(int iPercentageCompleted);
    }


    [Guid("F1EA3022-9C21-42d7-8D30-C61C964976A2"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DDictationPropertyControlEvents
    {
        /// <summary>
        /// The directory handle is a C# long here, 64 bits in COM, while the managed delegates pass
        /// an int.
        /// </summary>
        void NewDictation(long lDirectoryHandle, IDictationProperty oProperties);
        void EditedDictation(long lDirectoryHandle, IDictationProperty oProperties);
        void DeletedDictation(long lDirectoryHandle, string sSoundFilePath);
    }
    #endregion
}

namespace ValdeZa.SpeechExec.DictController.DirectoryController.FileSystemMonitor
{
    #region enMode
    /// <summary>
    /// Auto is 0, so an unset mode falls to it; the last value combines event-driven watching with
    /// polling.
    /// </summary>
    internal enum enWorkMode
    {
        Auto = 0,
        Polling = 1,
        EventDriven = 2,
        EventDrivenWithPolling = 3
    }

    #endregion

    #region ConnectionState

    /// <summary>
    /// Connection State Event Handler
    /// </summary>
    public delegate void ConnectionStateEventHandler(bool IsConnected);

    #endregion

    #region enum

    /// <summary>
    /// Event Type
    /// </summary>
    public enum enEventType
    {
        New,
        Changed,
        Deleted
    }
    #endregion

    #region delegates

    public delegate void fireTimer(string FileName);

    internal delegate void FileChangedEventHandler(int Id, string FileName);
    internal delegate void FileDeletedEventHandler(int Id, string FileName);
    internal delegate void FileNewEventHandler(int Id, string FileName);

    internal delegate void DirectoryDeletedEventHandler(int Id, string DirectoryName);
    internal delegate void DirectoryStateEventHandler(int Id, string DirectoryName, bool bConnected);

    #endregion
}

namespace ValdeZa.SpeechExec.DictController.FileMan.WMF
{
    /// <summary>
    /// Imported from native code by its interface id; the methods map to the native table in
    /// declaration order, so they must not be reordered or have members inserted between them.
    /// </summary>
    [Guid("96406BD9-2B2B-11d3-B36B-00C04F6108FF"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IWMMetadataEditor
    {
        uint Open([MarshalAs(UnmanagedType.LPWStr), In] string pwszFilename);
        uint Close();
        uint Flush();
    }

    #region WMFEnums
    public enum WMT_ATTR_DATATYPE
    {
        /// <summary>
        /// Explicit values 0 through 6, which must match the native numbering.
        /// </summary>
        WMT_TYPE_DWORD = 0,
        WMT_TYPE_STRING = 1,
        WMT_TYPE_BINARY = 2,
        WMT_TYPE_BOOL = 3,
        WMT_TYPE_QWORD = 4,
        WMT_TYPE_WORD = 5,
        WMT_TYPE_GUID = 6
    };

    public enum WMT_CODEC_INFO_TYPE
    {
        WMT_CODECINFO_AUDIO = 0,
        WMT_CODECINFO_VIDEO = 1,
        /// <summary>
        /// The unknown marker is 0xFFFFFF, set apart from the 0 and 1 used for audio and video.
        /// </summary>
        WMT_CODECINFO_UNKNOWN = 0xFFFFFF
    };

    public enum WMFComErrors
    {
        /// <summary>
        /// The hex literals exceed int.MaxValue, so the unchecked cast reinterprets them as
        /// negative ints, which lets them be compared directly with int error codes.
        /// </summary>
        ASF_E_NOTFOUND = unchecked((int)0xC00D07F0),
        NS_E_FILE_OPEN_FAILED = unchecked((int)0xC00D001D)
    }
    #endregion
}
