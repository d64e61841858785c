using System;
using System.Collections.Generic;

namespace SpeechExec.Recognition.UI.Common.ViewModel
{
    /// <summary>The toolbar buttons of an editor; the toolbar re-reads their states when ToolbarStateChanged is raised.</summary>
    public class ToolbarStateVM
    {
        public ToolbarStateVM(IEnumerable<ToolbarItemState> items)
        {
            Items = new List<ToolbarItemState>(items);
        }

        public IList<ToolbarItemState> Items { get; private set; }

        public event Action ToolbarStateChanged;

        public void RaiseToolbarStateChangedEvent()
        {
            ToolbarStateChanged?.Invoke();
        }
    }
}
