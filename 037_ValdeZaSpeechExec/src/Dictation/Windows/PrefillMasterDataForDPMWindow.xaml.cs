/*
 * Code-behind for a WndBase window: the constructor logs entry and loads the XAML. It exposes an
 * untyped, settable panel-control property for callers to assign.
 */
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Windows;
using System.Windows;

namespace ValdeZa.SpeechExec.Dictation.Windows
{
    /// <summary>
    /// Interaction logic for PrefillMasterDataForDPMWindow.xaml
    /// </summary>
    public partial class PrefillMasterDataForDPMWindow : WndBase
    {
        public PrefillMasterDataForDPMWindow ()
        {
            Trace.LogEnterC("", "", ".ctor");
            InitializeComponent ();
        }

        public object DictationPropertiesPanelControl { get; set; }
    }
}
