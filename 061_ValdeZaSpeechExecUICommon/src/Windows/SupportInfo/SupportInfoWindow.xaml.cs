/*
 * Hosts the support info dialog. It takes its view model through the constructor and sets it as
 * DataContext once InitializeComponent has loaded the XAML.
 */
using System.Diagnostics;
using System.Windows;
using ValdeZa.SpeechExec.Core;
using SpExec.Core.UI.Wpf.Windows;

namespace ValdeZa.SpeechExec.UICommon.Windows.SupportInfo
{
    public partial class SupportInfoWindow : WndBaseWithHelp
    {
        public SupportInfoWindow(SupportInfoVM vm)
        {
            Trace.LogEnterC();

            InitializeComponent();
            DataContext = vm;
        }
    }
}
