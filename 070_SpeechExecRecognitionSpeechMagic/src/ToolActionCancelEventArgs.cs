/*
 * Event data that pairs a tool command with the inherited Cancel flag, which handlers can set for
 * that command.
 */
using System.ComponentModel;
using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.SpeechMagic.UI.ViewModels
{
    public class ToolActionCancelEventArgs : CancelEventArgs
    {
        #region Constructors

        public ToolActionCancelEventArgs(Command action)
        {
            Action = action;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only the constructor sets this, so the command stays fixed afterward.
        /// </summary>
        public Command Action { get; private set; }

        #endregion
    }
}
