using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Interfaces;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// Specifies if the detailed message box should include all or selected buttons.
    /// </summary>
    [Flags]
    public enum DetailedMsgBoxButtons
    {
        /// <summary>
        /// No button.
        /// </summary>
        None = 0,

        /// <summary>
        /// OK button.
        /// </summary>
        OK = 1,

        /// <summary>
        /// Cancel button.
        /// </summary>
        Cancel = 2,

        /// <summary>
        /// Close button.
        /// </summary>
        Close = 4,

        /// <summary>
        /// Display Help button.
        /// </summary>
        Help = 8
    }

    /// <summary>
    /// Delegate used to return the user-selected remote PIN of the mobile device.
    /// </summary>
    public delegate void SetPINEventHandler(string strNewPIN, string strPUK);
}
