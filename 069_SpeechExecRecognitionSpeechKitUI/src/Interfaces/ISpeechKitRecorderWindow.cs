using System;
using System.ComponentModel;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechKit.UI.ViewModels;
using SpeechExec.Recognition.UI.Common.Enums;
using SpeechExec.Recognition.UI.Common.EventArgs;

namespace SpeechExec.Recognition.SpeechKit.UI.Interfaces
{
    /// <summary>The SpeechKit editor window as its view models see it (the window is 061's FrmSpeechKitEditor).</summary>
    public interface ISpeechKitRecorderWindow : ISynchronizeInvoke
    {
        /// <summary>Raised before the window closes; a handler may cancel.</summary>
        event Action<ToolActionCancelEventArgs> PreviewClosing;

        event Action AfterWindowActivated;

        event Action FirstPaint;

        SpeechKitEditorVMBase DataContext { get; set; }

        IRtfEditor RtfEditor { get; }

        object Invoke(Delegate method);

        /// <summary>Runs the method on the window's thread later, as a form's BeginInvoke does.</summary>
        new IAsyncResult BeginInvoke(Delegate method, params object[] args);

        /// <summary>Closes the window for the given command; false when the close was refused.</summary>
        bool RequestClose(Command action);

        /// <summary>Runs the action while a blocking form with the message is shown; the action gets the form's handle.</summary>
        void ExecuteActionWithBlockingForm(Action<IntPtr> action, string message);

        string GetDocumentPath();
    }
}
