/*
 * Declares the contracts through which clients reach a dictation's file system data, its audio
 * format and the dictation file operations, plus the delegate types of the controller's change and
 * progress events. The dual interfaces with fixed GUIDs are exposed to COM. The delegates and
 * IDictationFileManagerExtension are marked ComVisible(false), so only .NET callers can use them.
 * Many IDictationFileManager methods return their results through ref parameters rather than
 * return values. In C#, callers must initialise those variables before passing them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// File system information of a dictation's sound file.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F1EA3016-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationFileInformation
    {
        FileAttributes Attributes { get; }
        DateTime CreationTime { get; }
        DateTime LastAccessTime { get; }
        DateTime LastWriteTime { get; }
        Int64 Length { get; }
    }

    /// <summary>
    /// Audio format of a dictation's sound file.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F1EA3017-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationFileAudioInformation
    {
        /// <summary>
        /// FormatTag through Size line up, in order and in width, with the fields of the Windows
        /// WAVEFORMATEX structure: 16-bit fields as Int16 and 32-bit fields as Int32. For PCM,
        /// AvgBytesPerSec is SamplesPerSec times BlockAlign; for example, 8000 samples/s with
        /// BlockAlign 2 gives 16000.
        /// </summary>
        Boolean Valid { get; }
        String FormatName { get; }
        Int16 FormatTag { get; }
        Int16 Channels { get; }
        Int32 SamplesPerSec { get; }
        Int32 AvgBytesPerSec { get; }
        Int16 BlockAlign { get; }
        Int16 BitsPerSample { get; }
        Int16 Size { get; }
    }

    /// <summary>
    /// One mapping of a dictation property onto a DPM2 header property.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F1EA3015-9C21-42d7-8D30-C61C964976A2")]
    public interface IDPM2MappingInfo
    {
        string sNonDPM2Property { get; set; }
        string sMappedDPM2Property { get; set; }
    }

    /// <summary>
    /// Most event delegates take the directory handle first, so one handler can serve several
    /// watched folders and tell their events apart.
    /// </summary>
    [ComVisible(false)]
    public delegate void EditedDictationDelegate(int iDirectoryHandle, IDictationProperty oProperties);
    [ComVisible(false)]
    public delegate void DeletedDictationDelegate(int iDirectoryHandle, string sSoundFileSpec);
    [ComVisible(false)]
    public delegate void DeletedDirectoryDelegate(int iDirectoryHandle, string sDirectoryName);
    [ComVisible(false)]
    public delegate void ChangedStateDirectoryDelegate(int iDirectoryHandle, string sDirectoryName, bool bConnected);
    /// <summary>
    /// Two progress delegates have the same signature. Delegate types are not assignable to each
    /// other even when their signatures match, so DictationPropertyControl.Initialize forwards one
    /// event to the other through a lambda.
    /// </summary>
    [ComVisible(false)]
    public delegate void EncryptDecryptProgressDelegate(int iPercentageCompleted);
    [ComVisible(false)]
    public delegate void EncryptionDecryptionProgressDelegate(int iPercentageCompleted);
    [ComVisible(false)]
    public delegate void ConversionProgressDelegate(ConversionProgressEventArgs e);
    [ComVisible(false)]
    public delegate void DPM2FileOperationDelayedDelegate();
    [ComVisible(false)]
    public delegate void DPM2FileOperationPerformedThatNeedsDelayDelegate();

    /// <summary>
    /// Medical or non medical dictation (enum TDictationTypes of the property configuration).
    /// </summary>
    public enum DictationType
    {
        /// <summary>
        /// These values are fixed numbers that must keep matching the configuration's
        /// TDictationTypes enum; renumbering them would break that match.
        /// </summary>
        Standard = 0,
        Dragon = 1
    }

    /// <summary>
    /// Dictation file operations handed out by IDictationPropertyControl.GetDictationFileManager.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F1EA3012-9C21-42d7-8D30-C61C964976A2")]
    public interface IDictationFileManager
    {
        void Copy(string sDictationFileName, string sDestinationPath);
        void CopyAndRename(string sDictationFileName, string sTargetFileName);
        void Move(string sDictationFileName, string sTargetFileName);
        void Delete(string sDictationFileName);
        void MoveFolderContentToRecycleBin(string sFolderPath);
        void MoveToRecycleBin(string sDictationFileName);
        /// <summary>
        /// The new file's name comes back through the ref parameter rsNewDictationFileName.
        /// </summary>
        void Convert(string sDictationFileName, string sDestPath, enAudioFormat aFormat, ref string rsNewDictationFileName);
        /// <summary>
        /// The folder's contents come back through the ref array rather than a return value.
        /// </summary>
        void ReadFolder(ref string[] alFolderContents, string sFolder, bool bRecursive);
        void CreateXMLFile(string sDictationFileName);
        /// <summary>
        /// Unlike CanAccess, this method reports its answer through a ref bool.
        /// </summary>
        void CanAccessExclusively(ref bool rbCanAccess, string sDictationFileName);
        void GetDictationFiles(ref string[] slDictationFiles, string sDictationFileName);
        void UpdateDictationPropertiesWithSoundfileInformation(string sXMLFullPath, string sSoundFileFullPath);
        bool CanAccess(string sDictationFileName);
        string[] ExcludeDpmVoicePromptDirectories(string[] directories);
        void EncryptFileWithSpeechExecEncryption(string sFileName, string sPassword);
        void DecryptFileWithSpeechExecEncryption(string sFileName, string sPassword);
        bool IsPasswordValidForFileWithSpeechExecEncryption(string sFileName, string sPassword);
        bool IsPasswordValidForFileWithDSSEncryption(string sFileName, string sPassword);
        bool IsFileSpeechExecEncrypted(string sFileName);
        bool IsFileDSSEncrypted(string sFileName);
        bool IsFileEncrypted(string sFileName);
        bool IsDictationReadOnly(string sDictationFileName);
        void HandleReadOnlyFlag(string sDictationFileName, bool bMakeReadOnly);
        void AttachDocument(string sDictationFileName, string sPropID, string sDocumentFilePath);
        /// <summary>
        /// COM has no overloads. When .NET exports this interface, the second AttachDocument and
        /// DetachDocument get decorated names (such as AttachDocument_2) for COM clients.
        /// </summary>
        void AttachDocument(string sDictationFileName, string sPropID, string sDocumentFilePath, string password);
        void DetachDocument(string sDictationFileName, string sPropID, string sPathToSaveDetachedDocument);
        void DetachDocument(string sDictationFileName, string sPropID, string sPathToSaveDetachedDocument, string password);

        bool CanDeleteReadOnlyFiles { get; set; }
        /// <summary>
        /// The property is write-only: a format can be set through this interface but not read
        /// back.
        /// </summary>
        WAVEFORMATEX CustomAudioFormat { set; }
        string DPM2Path { get; set; }

        event ConversionProgressDelegate ConversionProgressEvent;
    }

    /// <summary>
    /// File operations on an opened Dictation object, used by the Workflow Manager's tasks.
    /// </summary>
    [ComVisible(false)]
    public interface IDictationFileManagerExtension
    {
        /// <summary>
        /// The overwrite flag decides whether an existing target file may be replaced.
        /// </summary>
        void Copy(Dictation dict, string sDestinationFilePath, bool overwrite);
        void Move(Dictation dict, string sTargetFileName, bool overwrite);
        void Delete(Dictation dict);
    }
}
