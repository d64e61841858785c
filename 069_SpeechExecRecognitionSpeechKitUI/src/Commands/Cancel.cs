using ValdeZa.SpeechExec;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.UI.Common.Enums;
using SpeechExec.Recognition.UI.Common.ViewModel;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels.Commands
{
    /// <summary>
    /// Cancels the current dictation.
    /// </summary>
    [ImplementCommand(Command.Cancel)]
    internal class Cancel : CommandBase
    {
        /// <summary>Initializes a new instance of the <see cref="Cancel"/> class.</summary>
        /// <param name="parentVM">The parent view model.</param>
        public Cancel(SpeechKitEditorVMBase parentVM)
            : base(parentVM)
        {
            Trace.LogEnter("Cancel", "Cancel");
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Cancel"/> is enabled.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if enabled; otherwise, <c>false</c>.
        /// </value>
        public override bool IsEnabled
        {
            get
            {
                SpeechKitRecorderVM recorderVM = ParentVM as SpeechKitRecorderVM;
                // With no recorder VM the command is always enabled; with one, it needs command
                // processing on and the state not Paused.
                return recorderVM == null
                    || (recorderVM.IsCommandProcessingEnabled && recorderVM.State != RecognitionState.Paused);
            }
        }

        #region CommandBase implementation

        /// <summary>Performs the execution of the command.</summary>
        protected override void PerformExecution()
        {
            Trace.LogEnter("Cancel", "PerformExecution");

            SpeechKitRecorderVM recorderVM = ParentVM as SpeechKitRecorderVM;
            if (recorderVM != null)
            {
                // Avoids the autosave file being created after the dictation has been 
                // cancelled and its autosave file has just been deleted.
                recorderVM.IsAutoSaveEnabled = false;
            }

            // RequestClose returning false means the close was refused, so autosave is turned back
            // on.
            if (!ParentVM.Window.RequestClose(Id))
            {
                if (recorderVM != null)
                {
                    // Restores autosave value when cancel operation fails.
                    recorderVM.IsAutoSaveEnabled = true;
                }
            }
        }

        #endregion
    }
}
