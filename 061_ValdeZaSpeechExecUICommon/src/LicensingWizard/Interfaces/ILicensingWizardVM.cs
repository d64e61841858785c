using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Interfaces
{
    /// <summary>
    /// Implementations decide from their own state whether the login runs. The call may do nothing.
    /// </summary>
    public interface ILicensingWizardVM
    {
        /// <summary>
        /// Perform autologin in case operation is not withdrawn by the user.
        /// </summary>
        void DoAutoLoginIfNeeded(WndBase window);
    }
}
