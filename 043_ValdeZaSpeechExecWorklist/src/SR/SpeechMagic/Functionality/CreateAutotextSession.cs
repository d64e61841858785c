using System;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Session;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    /// <summary>
    /// This functionality creates a new auto.text session to be used for a SpeechMagic editor.
    /// </summary>
    internal class CreateAutotextSession : SpeechMagicFunctionalityBase<CreateAutotextSessionArgs>
    {
        #region Methods

        /// <summary>
        /// Creates a new auto-text editor session.
        /// </summary>
        /// <param name="args">The create auto-text session arguments.</param>
        public override void Execute(CreateAutotextSessionArgs args)
        {
            Trace.LogEnter(nameof(CreateAutotextSession), nameof(Execute), "{0}", args);

            // Failures do not propagate. The caller sees ErrorMessage set and Session left
            // unassigned.
            try
            {
               args.Session = SpeechMagicSession.Factory.CreateAutotextEditorSession();
            }
            catch (Exception ex)
            {
               Trace.LogError("Exception occured while creating a new SpeechMagic auto-text editor session.", ex);
               args.ErrorMessage = ex.Message;
            }
        }

        #endregion
    }
}
