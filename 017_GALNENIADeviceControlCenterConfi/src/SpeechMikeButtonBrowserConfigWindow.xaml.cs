using System;
using System.ComponentModel;
using System.Linq;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// The dialog of SpeechMikeButtonBrowserConfig.ChangeKey: a button's hotkey, gamepad button and microphone event
    /// (its DataContext is a SpeechMikeButtonBrowserConfigViewModel; OK closes it with the view model's DialogResult).
    /// </summary>
    public partial class SpeechMikeButtonBrowserConfigWindow : WindowBase
    {
        public SpeechMikeButtonBrowserConfigWindow()
        {
            InitializeComponent();
            MicrophoneEventCombo.ItemsSource = Enum.GetValues(typeof(SpeechMike.MicrophoneEvent)).Cast<SpeechMike.MicrophoneEvent>()
                .Where(e => e != SpeechMike.MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION).ToList();
            DataContextChanged += (s, e) =>
            {
                var vm = e.NewValue as INotifyPropertyChanged;
                if (vm != null) vm.PropertyChanged += ViewModel_PropertyChanged;
            };
            PreviewKeyDown += (s, e) => (DataContext as SpeechMikeButtonBrowserConfigViewModel)?.PreviewKeyDown(e);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DialogResult") DialogResult = ((SpeechMikeButtonBrowserConfigViewModel)sender).DialogResult;
        }
    }
}
