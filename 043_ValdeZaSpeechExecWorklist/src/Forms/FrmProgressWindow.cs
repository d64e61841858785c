using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>The worklist's progress window for its file jobs (copy, delete, encrypt, import, state changes): 061's
    /// progress form, whose callbacks the job's worker thread drives.</summary>
    internal class FrmProgressWindow : TransparentProgress
    {
        /// <summary>Marquee shows the turning wheel (no known end) instead of the bar.</summary>
        internal System.Windows.Forms.ProgressBarStyle ProgressBarStyle
        {
            set
            {
                bool marquee = value == System.Windows.Forms.ProgressBarStyle.Marquee;
                ProgressWheelVisible = marquee;
                ProgressBarVisible = !marquee;
            }
        }
    }
}
