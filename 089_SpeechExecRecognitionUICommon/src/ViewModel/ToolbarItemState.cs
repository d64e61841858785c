using SpeechExec.Recognition.UI.Common.Enums;

namespace SpeechExec.Recognition.UI.Common.ViewModel
{
    /// <summary>The state of one toolbar button of an editor: which command it runs, and whether it is enabled or pressed.</summary>
    public abstract class ToolbarItemState
    {
        public abstract Command Id { get; }

        public abstract bool IsEnabled { get; }

        public abstract bool IsPressed { get; }
    }
}
