using SpeechExec.Recognition.UI.Common.Enums;
using SpeechExec.Recognition.UI.Common.ViewModel;
using ValdeZa.SpeechExec;
using SpeechExec.Recognition.UI.Common.EventArgs;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels.Commands
{
    /// <summary>
    /// Contains properties and functions common to all of the commands.
    /// </summary>
    public abstract class CommandBase : ToolbarItemState
    {
        #region Fields

        /// <summary>Holds the ID of the command represented by this instance.</summary>
        private Command _commandId;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the parent view model.
        /// </summary>
        /// <value>
        /// The parent view model.
        /// </value>
        public SpeechKitEditorVMBase ParentVM { get; private set; }

        /// <summary>
        /// Gets a unique identifier of the command represented by this object.
        /// </summary>
        public override Command Id
        {
            get 
            {
                return _commandId; 
            }
        }

        /// <summary>
        /// Gets the pressed state of the command represented by this object.
        /// </summary>
        /// <returns>True when pressed, false otherwise.</returns>
        public override bool IsPressed
        {
            get
            {
                return false;
            }
        }

        #endregion
        
        #region Functions

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandBase"/> class.
        /// </summary>
        internal CommandBase(SpeechKitEditorVMBase parentVM)
        {
            Trace.LogEnter("CommandBase", "CommandBase");
            this.ParentVM = parentVM;
            // The ID comes from the ImplementCommand attribute of the concrete type, so every
            // subclass must carry that attribute.
            InitializeCommandId();
        }

        /// <summary>
        /// Performs the execution of the command.
        /// </summary>
        protected abstract void PerformExecution();

        protected virtual void InitializeCommandId()
        {
            _commandId = this.GetType().GetImplementedCommand();
        }

        /// <summary>Executes the command.</summary>
        public virtual void Execute()
        {
            Trace.LogEnter("CommandBase", "Execute");
            // Disabled commands are silently ignored, so PerformExecution never runs in a state
            // IsEnabled rejects.
            if (IsEnabled)
            {
                PerformExecution();
            }
        }

        #endregion
    }
}
