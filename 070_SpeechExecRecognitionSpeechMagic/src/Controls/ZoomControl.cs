using SpeechExec.Recognition.SpeechMagic.UI.Properties;

namespace SpeechExec.Recognition.SpeechMagic.UI.Controls
{
    /// <summary>
    /// The zoom of the SpeechMagic editor's text (the recognition editors' zoom control with the
    /// SpeechMagic texts).
    /// </summary>
    public class ZoomControl : SpeechExec.Recognition.UI.Common.Controls.ZoomControl
    {
        protected override string ToolTipText => Resources.ToolTipZoom;
    }
}
