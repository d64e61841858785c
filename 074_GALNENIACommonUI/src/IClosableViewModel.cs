using System;

namespace GALNENIA.Common.UI
{
    /// <summary>A view model that asks its window to close, with the dialog result to give.</summary>
    public interface IClosableViewModel
    {
        event Action<bool?> CloseRequested;
    }
}
