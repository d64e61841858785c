#pragma warning disable CS8632

namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
    using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
    using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
    using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
    using ValdeZa.SpeechExec.UICommon;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;

    public partial class StatisticsFrm : FrmBase
    {
        private enum ReportNameResolveResult
        {
            SpecifyNewName,
            OverwriteExisting,
            Cancel = 999,
        }
    }
}
