/*
 * Page view model with no state or behavior beyond logging its creation.
 */
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    public class WhyRegisterPageVM : ObservableObject
    {
        public WhyRegisterPageVM()
        {
            Trace.LogEnter("WhyRegisterPageVM", "WhyRegisterPageVM");
        }
    }
}
