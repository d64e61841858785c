using System.Windows.Controls;

namespace SpExec.Recorder.UI.Wpf.Controls
{
    /// <summary>
    /// The part of the recorder window that hosts the application's own controls: a custom control
    /// above the buttons and a dictation properties panel.
    /// </summary>
    public class RecorderControl : ContentControl
    {
        private readonly ContentControl _extendedCustomControl = new ContentControl();
        private readonly ContentControl _dictationPropertyPanel = new ContentControl();

        public RecorderControl()
        {
            var panel = new StackPanel();
            panel.Children.Add(_dictationPropertyPanel);
            panel.Children.Add(_extendedCustomControl);
            Content = panel;
        }

        public object ExtendedCustomControl
        {
            get { return _extendedCustomControl.Content; }
            set { _extendedCustomControl.Content = value; }
        }

        public object DictationPropertyPanel
        {
            get { return _dictationPropertyPanel.Content; }
            set { _dictationPropertyPanel.Content = value; }
        }
    }
}
