using System.Windows.Forms;
namespace GALNENIA.RemoteDeviceManagement.Common.ProgressForm
{
    /// --------------------------------------------------------------------
    /// <summary>
    /// Interface for progress presentation.
    /// </summary>
    /// --------------------------------------------------------------------
    public interface IProgressForm
    {
        /// --------------------------------------------------------------------
        /// <summary>
        /// Shows the progress form. This call must be made from the main thread. Use
        /// the AddProgressText call to update the text progress information.
        /// </summary>
        /// <param name="owner">
        /// Parent form.
        /// </param>
        /// --------------------------------------------------------------------
        void ShowProgress(Form owner);

        /// <summary>
        /// Informs that the progress form can be closed.
        /// </summary>
        void CloseProgress();

        /// <summary>
        /// Sets the presentation text.
        /// </summary>
        /// <param name="text">
        /// Progress information to be presented.
        /// </param>
        void AddProgressText(string text);
    }
}
