using ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager
{
    /// <summary>
    /// The progress window of the Enterprise Manager: the statistics module's <see cref="ProgressWindowFrm"/>.
    /// </summary>
    internal class FrmProgressWindow : ProgressWindowFrm
    {
    }
}
