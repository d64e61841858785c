using System;
using System.ComponentModel;

namespace ValdeZa.SpeechExec.Recognition.Offline.UI.Adaptation
{
    /// <summary>
    /// Hook of the adaptation user interface: the host (the worklist's SRController) is asked before an adaptation
    /// starts and may cancel it.
    /// </summary>
    public static class AdaptationUIHelper
    {
        /// <summary>An adaptation is about to start; setting Cancel stops it.</summary>
        public static event Action<CancelEventArgs> AdaptationStartingPreview;
    }
}
