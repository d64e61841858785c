/*
 * Declares the dual COM interface of the dictation control. Properties expose the loaded file, its
 * length and position, the selection, the record mode and the audio state, while methods drive
 * recording, playback, instructions and selection edits. Get/Set pairs keyed by the enums in
 * Enums.cs enable or disable commands, menu entries, toolbar buttons, UI elements and the default
 * handling of device and UI events. Special instructions, audio settings and the two licensing
 * schemes are reached through properties. LastError holds an enError, the same type that
 * ErrorMessage and DisplayErrorMessage take.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec
{
    /// <summary>
    /// As a dual interface it is callable through both the vtable and IDispatch. Member order is
    /// part of the COM contract, and inserting a member shifts the vtable slots that early-bound
    /// clients use.
    /// </summary>
    [Guid("F1EA2200-9C21-42d7-8D30-C61C964976A2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISpeechExecDictation
    {
        bool ErrorMessages { get; set; }
        enAppMode AppMode { get; set; }
        enError LastError { get; }
        enUIMode UIMode { get; set; }
        bool AlwaysOnTop { get; set; }
        bool Visible { get; }
        enTitleBarText TitleBarText { get; set; }
        string TitleBarTextString { get; set; }
        string StatusbarLabel { get; set; }
        Boolean ShowInTaskbar { get; set; }
        string FileName { get; }
        bool FileModified { get; }
        Int32 FileLength { get; }
        Int32 FilePosition { get; set; }
        enRecordMode RecordMode { get; set; }
        Int32 SelectionStart { get; set; }
        Int32 SelectionEnd { get; set; }
        enAudioState State { get; }
        enAudioFormat AudioFormat { get; }

        /// <summary>
        /// Audio format structure - n/a when enum enAudioFormat is enWAV, contains parameters of the WAVEFORMATEX structure.
        /// </summary>
        WAVEFORMATEX CustomAudioFormat { get; }
        bool CanEdit { get; }
        ISpecialInstruction SpecialInstruction { get; }
        IAudioSettings AudioSettings { get; }
        Int32 GlobalWaveVolume { get; }
        bool GetDefaultControlDeviceHandling(enAudioControlDeviceEvent enEvent, enAudioControlDevice enDevice);
        void SetDefaultControlDeviceHandling(enAudioControlDeviceEvent enEvent, enAudioControlDevice enDevice, bool bValue);
        bool GetDefaultUIControlHandling(enUIControlEvent enEvent);
        void SetDefaultUIControlHandling(enUIControlEvent enEvent, bool bValue);
        string ErrorMessage(enError err);
        void DisplayErrorMessage(enError err);
        void Initialize(string sUILanguage);
        void Deinitialize();
        /// <summary>
        /// Takes the license type as a plain int, like ISpeechExecLicensing.RequestLicense; the
        /// LicenseSubType overload exists only on that interface.
        /// </summary>
        bool RequestLicense(int type);
        void Show();
        void ShowDialog();
        void Hide();
        bool GetUIElement(enUIElement id);
        void SetUIElement(enUIElement id, bool bEnabled);
        bool GetMenuCommand(enMenuCommand id);
        void SetMenuCommand(enMenuCommand id, bool bEnabled);
        void SetCommand(enCommand id, bool bEnabled);
        bool GetCommand(enCommand id);
        void SetToolbarButton(enToolbarButton id, bool bEnabled);
        bool GetToolbarButton(enToolbarButton id);
        void AddCustomToolbarButton(enCustomButtonId enId, string sCaption, string sImage);
        void RemoveCustomToolbarButton(enCustomButtonId enId);
        string[] GetUserLabels();
        /// <summary>
        /// The array is passed by ref, so COM clients pass it as an in/out parameter.
        /// </summary>
        void SetUserLabels(ref string[] arrLabels);
        void New(string sFileName, string sPassword);
        void Open(string sFileName);
        void Save();
        void Close();
        void Record();
        void RecordPause();
        void Play();
        void PlayFromTo(Int32 From, Int32 To);
        void Stop();
        void FastForward();
        void FastRewind();
        void RecordSpokenInstruction();
        void PreviousInstruction();
        void NextInstruction();
        void DeleteSelection();
        void UndoDeleteSelection();
        void ActivateDeviceControl();
        void DeactivateDeviceControl();
        void RaiseUIControlEvent(enUIControlEvent eventType);
        bool GetControlDeviceButtons(enAudioControlDevice enDevice);
        void SetControlDeviceButtons(enAudioControlDevice enDevice, bool bValue);
        ISpeechExecLicensing Licensing { get; }
        bool IsAudioResourceAvailable(enAudioResource resource);
        bool SetEncryptionPassword(String sPassword);
        IEnterpriseLicensing EnterpriseLicensing { get; }

        /// <summary>
        /// Determines if a dictation is encrypted using one of the asymmetric 
        /// algorithms from DSS (Digital Signature Standard).
        /// </summary>
        bool IsDSSEncrypted { get; }

        void SetUIElementsText(enUIElement element, String text);
        TitleBarVisibility TitleBarVisibility { get; set; }
        /// <summary>
        /// Returns an IPreloadResults; PreloadOptions has Standard as its only member.
        /// </summary>
        IPreloadResults Preload(PreloadOptions options);
        /// <summary>
        /// NoForcedChange (0) is the value an unset field of this type holds.
        /// </summary>
        SoftwareRenderingOptions SoftwareRenderingOption { get; set; }
    }
}
