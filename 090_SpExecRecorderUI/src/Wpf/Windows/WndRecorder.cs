/*
 * Builds the recorder window in code: a position slider, a row of transport buttons, volume and
 * speed sliders, the application's RecorderControl and a status line, each bound by path to the
 * window's DataContext. A close from the frame is turned into the exit command unless SilentClose
 * has set the flag first. A barcode scan passed to ShowDialog is held until Loaded and then raised
 * once. From construction until the window closes, the system session-ending event is passed on as
 * SystemShutdownInitiated.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Microsoft.Win32;
using SpExec.Core.UI.Wpf.Windows;
using SpExec.Recorder.UI.Wpf.Controls;
using SpExec.Recorder.UI.Wpf.Mvvm;
using ValdeZa.SpeechExec.Common.Interfaces;

namespace SpExec.Recorder.UI.Wpf.Windows
{
    /// <summary>
    /// The recorder window: the dictation's title, position and length, the transport and editing
    /// buttons, volume and speed, the application's own controls and a status line, all bound to a
    /// RecorderVM. Closing it by its frame runs the exit command; the dictation object closes it
    /// silently.
    /// </summary>
    public class WndRecorder : WndBaseWithHelp
    {
        private readonly RecorderControl _recorderControl = new RecorderControl();
        private bool _closingSilently;
        private BarcodeScanArgs _pendingBarcodeScan;

        /// <summary>A barcode was scanned while the window was open.</summary>
        public event BarcodeScanEventHandler BarcodeScanned;

        /// <summary>Windows is shutting down; the application may cancel it.</summary>
        public event CancelEventHandler SystemShutdownInitiated;

        public WndRecorder()
        {
            Width = 520;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.CanMinimize;
            // The bindings carry no source, so every path here resolves against the DataContext
            // and shows nothing until one is set.
            SetBinding(TitleProperty, new Binding("AudioManagerVM.Title"));

            // The slider runs from 0 to the dictation's length and moves the position in both
            // directions.
            var position = new Slider { Minimum = 0 };
            position.SetBinding(RangeBase.MaximumProperty, new Binding("AudioManagerVM.Length"));
            position.SetBinding(RangeBase.ValueProperty, new Binding("AudioManagerVM.Position") { Mode = BindingMode.TwoWay });

            var transport = new WrapPanel();
            // Each pair is a caption and the name of a command on AudioManagerVM; the array's
            // order is the order in which the buttons wrap.
            foreach (var button in new[]
            {
                Tuple.Create("Record", "RecordCommand"), Tuple.Create("Play", "PlayCommand"), Tuple.Create("Stop", "StopCommand"),
                Tuple.Create("Ins/Ovr", "InsertOverwriteCommand"), Tuple.Create("Mark begin", "MarkBeginCommand"),
                Tuple.Create("Mark end", "MarkEndCommand"), Tuple.Create("Delete", "DeleteSelectionCommand"),
                Tuple.Create("Undo", "UndoDeleteSelectionCommand"), Tuple.Create("Finish", "FinishCommand"),
                Tuple.Create("Suspend", "SuspendCommand"), Tuple.Create("Close", "CloseCommand")
            })
            {
                var control = new Button { Content = button.Item1, Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2) };
                control.SetBinding(Button.CommandProperty, new Binding("AudioManagerVM." + button.Item2));
                transport.Children.Add(control);
            }

            // Both sliders share a fixed range of 0 to 100.
            var volume = new Slider { Minimum = 0, Maximum = 100, ToolTip = "Volume" };
            volume.SetBinding(RangeBase.ValueProperty, new Binding("AudioManagerVM.Volume") { Mode = BindingMode.TwoWay });
            var speed = new Slider { Minimum = 0, Maximum = 100, ToolTip = "Speed" };
            speed.SetBinding(RangeBase.ValueProperty, new Binding("AudioManagerVM.Speed") { Mode = BindingMode.TwoWay });

            var status = new TextBlock { Margin = new Thickness(4) };
            status.SetBinding(TextBlock.TextProperty, new Binding("LayoutVM.StatusbarLabel"));

            var content = new StackPanel { Margin = new Thickness(6) };
            content.Children.Add(position);
            content.Children.Add(transport);
            content.Children.Add(volume);
            content.Children.Add(speed);
            content.Children.Add(_recorderControl);
            content.Children.Add(status);
            Content = content;

            Loaded += OnLoaded;
            // SystemEvents is static and holds a reference to this handler, so the window stays
            // reachable until OnClosed removes it.
            SystemEvents.SessionEnding += OnSessionEnding;
        }

        public RecorderControl FindRecorderControl()
        {
            return _recorderControl;
        }

        /// <summary>Closes the window without running the exit command.</summary>
        public void SilentClose()
        {
            _closingSilently = true;
            Close();
        }

        public bool? ShowDialogWithNoParent()
        {
            return ShowDialog();
        }

        /// <summary>Shows the window for a dictation a barcode scan asked for, and hands the scan on once it is open.</summary>
        public bool? ShowDialog(BarcodeScanArgs barcodeScanArgs)
        {
            _pendingBarcodeScan = barcodeScanArgs;
            return ShowDialog();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Any other close is cancelled and handed to the exit command, and the window stays
            // open until something calls SilentClose. If the DataContext is not a RecorderVM, the
            // close is still cancelled and nothing runs.
            if (!_closingSilently)
            {
                e.Cancel = true;
                (DataContext as RecorderVM)?.AudioManagerVM.ExitCommand.ExecuteIfEnabled();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            SystemEvents.SessionEnding -= OnSessionEnding;
            base.OnClosed(e);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The scan is cleared before it is raised, so a later Loaded does not raise it again.
            BarcodeScanArgs scan = _pendingBarcodeScan;
            _pendingBarcodeScan = null;
            if (scan != null)
            {
                BarcodeScanned?.Invoke(scan);
            }
        }

        private void OnSessionEnding(object sender, SessionEndingEventArgs e)
        {
            // The system's flag is copied in and the handler's answer copied back, so any
            // subscriber that sets Cancel holds up the session end.
            var args = new CancelEventArgs(e.Cancel);
            SystemShutdownInitiated?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
    }
}
