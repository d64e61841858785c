/*
 * Bundles a tooltip's title and text into one value for use inside FrmUserRelationships.
 */
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmUserRelationships : FrmBase
    {
        /// <summary>
        /// Being a struct, each copy holds its own title and text.
        /// </summary>
        private struct ToolTipInfoText
        {
            public string ToolTipTitle { get; set; }
            public string ToolTipText { get; set; }
        }
    }
}
