using System.Windows.Forms;
using GALNENIA.SpeechExec.Enterprise.LicenseClient;
using GALNENIA.SpeechExec.EMCommon.Resources;
using GALNENIA.SpeechExec.EMCommon.Utils;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms.Data;
using ValdeZa.SpeechExec.UICommon.Forms;
using GALNENIA.SpeechExec.UICommon.Help;
using GALNENIA.SpeechExec.Core.UIConversion;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using GALNENIA.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.ADSync;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmUserRelationships : FrmBase
    {
        /// <summary>
        /// Pairs a tooltip title with its body text. Being a struct, it is copied on assignment, so
        /// changing a copy leaves the stored value as it was.
        /// </summary>
        private struct ToolTipInfoText
        {
            public string ToolTipTitle { get; set; }
            public string ToolTipText { get; set; }
        }
    }
}
