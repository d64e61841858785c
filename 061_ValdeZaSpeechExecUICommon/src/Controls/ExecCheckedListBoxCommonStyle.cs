/*
 * A checked list box that starts with a white background and the shared default text colour. Both
 * are set in the constructor so every instance begins in the common style.
 */
using System.Windows.Forms;
using System.Drawing;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ExecCheckedListBox.
	/// </summary>
	public class ExecCheckedListBoxCommonStyle : CheckedListBox
	{
		public ExecCheckedListBoxCommonStyle() : base()
		{
            Trace.LogEnter("ExecCheckedListBoxCommonStyle", "ExecCheckedListBoxCommonStyle");

            this.BackColor = Color.White;
            this.ForeColor = StyleConstants.DefaultForeColor;
		}
	}
}
