/*
 * A link label that starts in the shared default text colour and keeps all of ExecLinkLabel's
 * tag-based link area handling.
 */
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ExecLinkLabelCommonStyle.
	/// </summary>
	public class ExecLinkLabelCommonStyle : ExecLinkLabel
	{
		public ExecLinkLabelCommonStyle()
		{
            Trace.LogEnter("ExecLinkLabelCommonStyle", "ExecLinkLabelCommonStyle");

			ForeColor = StyleConstants.DefaultForeColor;
		}
	}
}
