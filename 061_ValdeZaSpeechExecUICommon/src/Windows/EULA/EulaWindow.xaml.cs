/*
 * Code-behind that loads the window's XAML and binds it to the given license view model.
 */
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows.EULA
{
	public partial class EulaWindow : WndBase
	{
        public EulaWindow(EulaVM vm)
        {
            this.InitializeComponent();
			this.DataContext = vm;
		}
	}
}
