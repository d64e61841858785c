/*
 * A text box that turns Enter into two bound commands, first confirming its text and then moving
 * focus, and that hands itself to a bound action once loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ValdeZa.SpeechExec.Core.UI.Wpf.Controls
{
    /// <summary>
    /// Edits the voice command of a keyword: Enter confirms the text (ConfirmVoiceCommandContentCommand
    /// gets it) and moves on (FocusNextControlCommand); InitializeUiAction gets the editor when it loads.
    /// </summary>
    public class VoiceCommandEditor : TextBox
    {
        public static readonly DependencyProperty ConfirmVoiceCommandContentCommandProperty =
            DependencyProperty.Register(nameof(ConfirmVoiceCommandContentCommand), typeof(ICommand), typeof(VoiceCommandEditor));

        public static readonly DependencyProperty FocusNextControlCommandProperty =
            DependencyProperty.Register(nameof(FocusNextControlCommand), typeof(ICommand), typeof(VoiceCommandEditor));

        /// <summary>
        /// Typed object so that any value binds, but only an Action&lt;VoiceCommandEditor&gt; is
        /// ever called.
        /// </summary>
        public static readonly DependencyProperty InitializeUiActionProperty =
            DependencyProperty.Register(nameof(InitializeUiAction), typeof(object), typeof(VoiceCommandEditor));

        public VoiceCommandEditor()
        {
            // Any other value is ignored. Loaded fires again whenever the editor re-enters the
            // visual tree, so the action can run more than once.
            Loaded += (s, e) => (InitializeUiAction as Action<VoiceCommandEditor>)?.Invoke(this);
        }

        public ICommand ConfirmVoiceCommandContentCommand
        {
            get => (ICommand)GetValue(ConfirmVoiceCommandContentCommandProperty);
            set => SetValue(ConfirmVoiceCommandContentCommandProperty, value);
        }

        public ICommand FocusNextControlCommand
        {
            get => (ICommand)GetValue(FocusNextControlCommandProperty);
            set => SetValue(FocusNextControlCommandProperty, value);
        }

        public object InitializeUiAction
        {
            get => GetValue(InitializeUiActionProperty);
            set => SetValue(InitializeUiActionProperty, value);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                var confirm = ConfirmVoiceCommandContentCommand;
                // Each command is optional and checked on its own. Confirmation runs first, while
                // the editor still holds the typed text.
                if (confirm != null && confirm.CanExecute(Text)) confirm.Execute(Text);
                var next = FocusNextControlCommand;
                if (next != null && next.CanExecute(this)) next.Execute(this);
                // Enter is marked handled and the base handler is skipped, so handlers further
                // along the route that skip handled events never see this key press.
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
