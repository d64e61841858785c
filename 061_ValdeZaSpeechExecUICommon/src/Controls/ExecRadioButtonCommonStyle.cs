/*
 * A radio button that starts with a transparent background and the shared default text colour, so
 * the container behind it shows through.
 */
using System.Windows.Forms;
using System.Drawing;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for RadioButton.
	/// </summary>
    public class ExecRadioButtonCommonStyle : RadioButton
	{
        public ExecRadioButtonCommonStyle()
        {
            Trace.LogEnter("ExecRadioButtonCommonStyle", "ExecRadioButtonCommonStyle");
            this.BackColor = Color.Transparent;
            this.ForeColor = StyleConstants.DefaultForeColor;
        }
	}
}
