/*
 * A combo box that starts with the shared default text colour on a white background, matching the
 * other common-style controls.
 */
using System.Windows.Forms;
using System.Drawing;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ComboBox.
	/// </summary>
    public class ExecComboBoxCommonStyle : ComboBox
	{
        public ExecComboBoxCommonStyle() : base()
        {
            Trace.LogEnter("ExecComboBoxCommonStyle", "ExecComboBoxCommonStyle");
            this.ForeColor = StyleConstants.DefaultForeColor;
            this.BackColor = Color.White;
        }
    }
}
