using System.ComponentModel;

namespace ValdeZa.SpeechExec.Core.UI.ViewModel
{
    /// <summary>
    /// interface which bundles the necessary functionality for showing error messages in the UI
    /// </summary>
    public interface IErrorMessageProvider : INotifyPropertyChanged
    {
		/// <summary>
		/// Lets the view ask whether a given error code is currently active.
		/// </summary>
		bool HasError(int errorCode);
    }
}
