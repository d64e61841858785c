/*
 * Code-behind of the button configuration dialog: it fills the mode and microphone-event lists and
 * links the window to its view model. Key presses go to the view model first, and a DialogResult
 * change raised by the view model is copied onto the window.
 */
using System;
using System.ComponentModel;
using System.Linq;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// The dialog of SpeechMikeButtonKeyboardConfig.ChangeKey: a button's mode, microphone event or captured hotkey
    /// (its DataContext is a SpeechMikeButtonKeyboardConfigViewModel; OK closes it with the view model's DialogResult).
    /// </summary>
    public partial class SpeechMikeButtonKeyboardConfigWindow : WindowBase
    {
        public SpeechMikeButtonKeyboardConfigWindow()
        {
            InitializeComponent();
            ModeCombo.ItemsSource = Enum.GetValues(typeof(SpeechMikeButtonKeyboardConfigViewModel.Mode));
            MicrophoneEventCombo.ItemsSource = Enum.GetValues(typeof(SpeechMike.MicrophoneEvent)).Cast<SpeechMike.MicrophoneEvent>()
                .Where(e => e != SpeechMike.MicrophoneEvent.SM_MICROPHONEEVENT_NO_OPERATION).ToList();
            DataContextChanged += (s, e) =>
            {
                var vm = e.NewValue as INotifyPropertyChanged;
                // Subscribes to each new view model that offers change notification.
                if (vm != null) vm.PropertyChanged += ViewModel_PropertyChanged;
            };
            // Preview runs before the focused control handles the key, so the view model can
            // capture a hotkey; without a view model the call is skipped.
            PreviewKeyDown += (s, e) => (DataContext as SpeechMikeButtonKeyboardConfigViewModel)?.PreviewKeyDown(e);
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Setting the window's DialogResult closes a window shown with ShowDialog.
            if (e.PropertyName == "DialogResult") DialogResult = ((SpeechMikeButtonKeyboardConfigViewModel)sender).DialogResult;
        }
    }
}
