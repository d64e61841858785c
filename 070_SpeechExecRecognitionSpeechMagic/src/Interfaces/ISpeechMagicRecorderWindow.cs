using System;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.UI.ViewModels;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.SpeechMagic.UI.Interfaces
{
    /// <summary>
    /// The window a SpeechMagic editor view model works in (061's FrmSpeechMagicEditor): its text
    /// editor, the dialogs the model asks it for, and closing it when the model says so.
    /// </summary>
    public interface ISpeechMagicRecorderWindow
    {
        /// <summary>The editor the session writes the document into.</summary>
        IRtfEditor RtfEditor { get; }

        /// <summary>Raised before the window closes on <see cref="RequestClose"/>; a handler may cancel.</summary>
        event Action<ToolActionCancelEventArgs> PreviewClosing;

        event Action AfterWindowActivated;

        /// <summary>Raised when the window is painted the first time (the document is opened then).</summary>
        event Action FirstPaint;

        /// <summary>Closes the window for the command; false when a PreviewClosing handler kept it open.</summary>
        bool RequestClose(Command action);

        /// <summary>Runs the action in the background while a progress form with the message blocks the window.</summary>
        void ExecuteActionWithBlockingForm(Action<IntPtr> action, string message);

        /// <summary>Asks the user for a new jump point; null when cancelled.</summary>
        JumpPoint GetNewJumppointDetails();

        /// <summary>Asks the user where to save the document; null when cancelled.</summary>
        string GetDocumentPath();
    }
}
