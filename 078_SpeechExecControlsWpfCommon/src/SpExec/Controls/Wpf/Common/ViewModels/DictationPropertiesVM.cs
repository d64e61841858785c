using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace SpExec.Controls.Wpf.Common.ViewModels
{
    /// <summary>The dictation properties panel of an editor window; the editors hand it on to their windows.</summary>
    public class DictationPropertiesVM : ObservableObject
    {
    }
}
