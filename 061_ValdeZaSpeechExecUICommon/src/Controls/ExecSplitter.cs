using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// A splitter that really splits
    /// </summary>
    public class ExecSplitter : Splitter
    {
        /// <summary>
        /// The only and default Ctor.
        /// </summary>
        public ExecSplitter()
        {
        }
    }
}
