/*
 * A text box that starts in the shared default text colour on a white background, like the other
 * common-style controls.
 */
using System.Windows.Forms;
using System.Drawing;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ExecTextBoxCommonStyle.
	/// </summary>
    public class ExecTextBoxCommonStyle : TextBox
	{
        public ExecTextBoxCommonStyle()
        {
            Trace.LogEnter("ExecTextBoxCommonStyle", "ExecTextBoxCommonStyle");
            this.ForeColor = StyleConstants.DefaultForeColor;
            this.BackColor = Color.White;
        }
    }
}
