using System;
using global::SpeechExec.Recognition.Common.Enums;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.SR.Resources;

namespace ValdeZa.SpeechExec.SR.DragonPlugIn
{
public class DragonRecognizer : BaseRecognizer
{
    public DragonRecognizer(Int32 a_hParent)
        : base(a_hParent)
    {
        Trace.LogEnter("DragonRecognizer", "DragonRecognizer", "{0}", a_hParent);
        RegisterEventHandlers();
    }

    /// <summary>
    /// Attach all required event handlers.
    /// </summary>
    public void RegisterEventHandlers()
    {
        // Setup for monitoring open/closed dialogs.
        SingletonManager.DragonWrapper.AttachDialogClosedHandler();
        SingletonManager.DragonWrapper.DialogClosed += DragonWrapper_DialogClosed;
        SingletonManager.DragonWrapper.UserChanged += DragonWrapper_UserChanged;
    }

    /// <summary>
    /// Detach all required event handlers.
    /// </summary>
    public void UnregisterEventHandlers()
    {
        // Setup for monitoring open/closed dialogs.
        SingletonManager.DragonWrapper.DetachDialogClosedHandler();
        SingletonManager.DragonWrapper.DialogClosed -= DragonWrapper_DialogClosed;
        SingletonManager.DragonWrapper.UserChanged -= DragonWrapper_UserChanged;
    }

    /// <summary>
    /// Check to see if this recognizer is appropriate for the installed version of Dragon.
    /// Referencing the version of DNSTools at install time (to assume minimum Dragon version) doesn't work
    /// because DNSTools and most/all of the API's are supported back to at least Dragon 9.1.
    /// Thus, even though 9.1 is installed, the app doesn't break at this point because those repeated objects
    /// are all available.
    ///
    /// Instead, we need to check the version of the Dragon Engine directly.
    /// </summary>
    public static bool IsAvailable()
    {
        Trace.LogEnter("DragonRecognizer", "IsAvailable");
        // The engine is probed only once per process; later calls return the cached result even if
        // it failed.
        if (!m_isDragonAvailableChecked)
        {
            try
            {
                // Set before probing so that a throwing COM call is not retried on every call.
                m_isDragonAvailableChecked = true;

                // Get the version of the Dragon Engine explicitly.
                DNSTools.DgnEngineControlClass engineControl = new DNSTools.DgnEngineControlClass();
                Int16 major = 0;
                Int16 minor = 0;
                Int16 build = 0;
                engineControl.GetEngineVersion(ref major, ref minor, ref build);

                // Minor is not zero-padded, so 9.5 formats as "9.5" while the checks below compare
                // minor against 50.
                string version = string.Format("{0}.{1}", major, minor);

                // Determine if the dragon engine is sufficiently up-to-date for this recognizer.
                if (SystemInfo.IsWindowsVistaOrHigher)
                {
                    // All engines Nuance Dragon NaturallySpeaking 9.50 (DEV 4.50) or newer are applicable (this includes Premium 12)
                    if (major > 9 || (major == 9 && minor >= 50))
                    {
                        m_isDragonAvailable = true;
                    }
                    else
                    {
                        m_availabilityErrorMessage = string.Format(SRStrings.MESSAGE_WARNING_CURRENT_DRAGON_NOT_SUPPORTED_REFER_TO_README, version);
                    }
                }
                else
                {
                    // All engines Dragon NaturallySpeaking 9.10 (DEV 4.10) or newer are applicable (under XP)
                    if (major > 9 || (major >= 9 && minor >= 10))
                    {
                        m_isDragonAvailable = true;
                    }
                    else
                    {
                        m_availabilityErrorMessage = string.Format(SRStrings.MESSAGE_WARNING_CURRENT_DRAGON_NOT_SUPPORTED_REFER_TO_README, version);
                    }
                }
            }
            catch (Exception)
            { 
                // Any exception, including a failure to create the COM object, leaves the engine
                // marked unavailable.
                m_availabilityErrorMessage = SRStrings.MESSAGE_WARNING_DRAGON_MAY_NOT_BE_INSTALLED;
            }
        }

        return m_isDragonAvailable;
    }

    /// <summary>
    /// A message explaining why Dragon is not available.
    /// </summary>
    public static string AvailabilityErrorMessage
    {
        get { return m_availabilityErrorMessage; }
    }

    /// <summary>
    /// Determine target wave format.
    /// The SoundDevice object may provide different sampling rates, so we must ask the virtual sound device
    /// object for the rate to which it will convert the recorded audio.  This way, we can create the output
    /// file to match that data.  The RecognitionCore OLE supports any sampling rate between 12khz and 98khz.
    /// Any other sampling rate will result in an error.
    /// </summary>
    public override void GetAcceptedFormat(WAVEFORMATEX a_oSourceFormat, out WAVEFORMATEX a_oTargetFormat, ref SConversionStruct a_oConversionData)
    {
        Trace.LogEnter("DragonRecognizer", "GetAcceptedFormat");
        // The rate is replaced only for sources strictly between 11000 and 99000 Hz; others fall
        // back to 22050 Hz, e.g. 8000 Hz audio is converted to 22050 Hz.
        a_oTargetFormat = SupportedAudioFormats.PCM16Bit22050HzMono.WaveFormatEx;
        if (a_oSourceFormat.nSamplesPerSec > 11000 && a_oSourceFormat.nSamplesPerSec < 99000)
        {
            a_oTargetFormat.nSamplesPerSec = a_oSourceFormat.nSamplesPerSec;
        }
    }

    override protected bool InitRecognition(string a_sUserName)
    {
        Trace.LogEnter("DragonRecognizer", "InitRecognition", "{0}", a_sUserName);
        bool retVal = true;

        // Allow the host application to convert the ddssample audio into recognizer format.
        if (!FireConversion())
        {
            m_eStatus = RcgStatus.Cancelled;
            return false;
        } //if

         // If the user has been selected, then open the user profile and proceed to recognize
        // the dictation file.  If not, just open the select user option.
        if (SingletonManager.DragonWrapper.IsProfileOpen)
        {
            // With no profile open, false is returned on a failed conversion or when the select-user
            // dialog cannot be shown; the rest continues from the dialog-closed and user-changed events.
            retVal = StartRecognition();
        }
        else
        {
            try
            {
                // Called first so an unavailable dialog throws before showing; either failure is
                // reported and recognition is not started.
                SingletonManager.DragonWrapper.CheckDialogAvailable(DNSTools.DgnDialogConstants.DGNSTR_SELECTUSER_DLG);
                SingletonManager.DragonWrapper.ShowAPIDialog(DNSTools.DgnDialogConstants.DGNSTR_SELECTUSER_DLG, m_hParent, null);
            }
            catch
            {
                // If User dialog cannot be open, do not start recognition.
                m_eStatus = RcgStatus.OtherError;
                retVal = false;
            }

            // Wait for dialog closure to fire event.
        }

        return retVal;
    }

    /// <summary>
    /// Pass along the dialog closure to the presentation layer if
    /// none of the relevant Dragon dialogs (such as transcription or
    /// correction) are still in use.
    /// </summary>
    private void DragonWrapper_DialogClosed(RecognitionState state)
    {
        Trace.LogEnter("DragonRecognizer", "DragonWrapper_DialogClosed");
        switch (state)
        {
            case RecognitionState.SelectSpeakerDialogClosed:
                // Reattached after each close so the next dialog's closing is also reported.
                SingletonManager.DragonWrapper.AttachDialogClosedHandler();
                // A profile still being closed means the user cancelled selection, so the view is
                // told recognition is over.
                if (!SingletonManager.DragonWrapper.IsProfileOpen)
                {
                    FireRecognitionDoneEvent();
                }
                break;
            case RecognitionState.DictationDlgClosed:
                // Proceed with showing the correction dialog
                SingletonManager.DragonWrapper.AttachDialogClosedHandler();
                FireRecognitionDoneEvent();
                break;
            case RecognitionState.CorrectionDlgClosed:
                // This is the new state that occurs because the SR002 second edition has removed
                // the dictation window to decrease the time it takes to switch to the correction
                // view.  Although the control (VED) which runs the transcription works fine, we
                // simply don't show it anymore.  This state is simply here to ensure that any
                // stray event (perhaps triggered by do_FormatRichText or do_TranscribeAudio being
                // executed multiple times instead of once) doesn't accidentally fire an event telling
                // the presentation layer to exit the view when in fact Dragon could still be executing
                // some dialog to show results, even if not showing the transcription window.

                // For instance, it could be executing the transcription or correction dialogs behind a
                // splash screen such as the Gold Does Everything Screen!
                break;
        } //switch
    } //DragonWrapper_DialogClosed

    /// <summary>
    /// When the dialog to select user appears, proceed with recognition.  Using
    /// the ShowAPIDialog command with this argument simply opens the dialog to
    /// select a user when no one is selected currently.  It does not set a specific user.
    /// </summary>
    private void DragonWrapper_UserChanged(object sender, EventArgs e)
    {
        Trace.LogEnter("DragonRecognizer", "DragonWrapper_UserChanged");
        // Detached at once so one profile selection starts recognition only once.
        SingletonManager.DragonWrapper.UserChanged -= DragonWrapper_UserChanged;
        if (!StartRecognition())
        {
            FireRecognitionDoneEvent();
        }
    }

    /// <summary>
    /// Proceed with recognizing the dictation file.
    /// </summary>
    private bool StartRecognition()
    {
        Trace.LogEnter("DragonRecognizer", "StartRecognition");
        // Sets NoSpeaker rather than throwing, so callers can report why nothing ran.
        if (!SingletonManager.DragonWrapper.IsProfileOpen)
        {
            m_eStatus = RcgStatus.NoSpeaker;
            return false;
        }

        try
        {
            SingletonManager.DragonWrapper.CheckDialogAvailable(DNSTools.DgnDialogConstants.DGNSTR_CORRECT_DLG);
        }
        catch (Exception)
        {
            m_eStatus = RcgStatus.OtherError;
            return false;
        }
        // File names are joined with ";" into one argument for the correction dialog, e.g.
        // "a.wav;b.wav".
        string sWavs = "";
        foreach (SConversionStruct convertData in m_oConversionDataList)
        {
            if (sWavs.Length > 0)
                sWavs += ";";
            sWavs += convertData.m_sConvertedFileName;
        }
        // An empty list, or one with only empty converted names, yields NoFileInput.
        if (sWavs.Length == 0)
        {
            m_eStatus = RcgStatus.NoFileInput;
            return false;
        }

        object adocArgs = sWavs;
        try
        {
            SingletonManager.DragonWrapper.ShowAPIDialog(DNSTools.DgnDialogConstants.DGNSTR_CORRECT_DLG, m_hParent, adocArgs);
        }
        catch (Exception)
        {
            // Since error already given, just report done.
            return false;
        }

        return true;
    }

    /// <summary>
    /// Static, so availability is shared by all instances and checked once per process.
    /// </summary>
    private static bool m_isDragonAvailable;
    private static bool m_isDragonAvailableChecked;
    private static string m_availabilityErrorMessage = "";
}
}
