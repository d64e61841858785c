/*
 * Runs a WinForms form that puts the level meter and position control on screen, keeps the volume
 * slider off the form until the Volume button opens it, and logs every control event. A 100 ms
 * timer, toggled by Play, steps the position and recomputes both meter channels from the new
 * position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.AudioCustomControls;

namespace AudioCustomControlsExample
{
    /// <summary>
    /// Shows the audio controls on one form: a stereo level meter, the position bar of a 60 s
    /// dictation with two spoken instructions, and the volume slider (button "Volume..."). "Play"
    /// moves the position and the level. Every event of the controls is written to the list and to
    /// the console.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }

    internal sealed class ExampleForm : Form
    {
        private readonly ListBox _log = new ListBox { Bounds = new Rectangle(10, 150, 620, 200) };
        private readonly MultiLevelMeterControl _meter = new MultiLevelMeterControl { Bounds = new Rectangle(10, 10, 620, 40) };
        private readonly PositionInstructionControl _position = new PositionInstructionControl { Bounds = new Rectangle(10, 60, 620, 40) };
        private readonly SliderControl _slider = new SliderControl { Type = enAudioType.Volume, Minimum = 0, Maximum = 100, Value = 50 };
        /// <summary>
        /// Each tick advances the position by 100 ms, matching the interval, so playback runs at
        /// roughly real-time pace.
        /// </summary>
        private readonly Timer _play = new Timer { Interval = 100 };

        public ExampleForm()
        {
            Text = "Audio custom controls";
            ClientSize = new Size(640, 360);

            _meter.ChannelNumber = 2;
            _meter.Orientation = enOrientation.Horizontal;
            _position.SoundLength = 60000;
            _position.Instructions = new[,] { { 10000, 30000 }, { 12000, 33000 } };
            _position.SoundPosition = 5000;
            _position.PositionEvent += position => Log("PositionEvent " + position);
            _position.SelectionEvent += (start, end) => Log("SelectionEvent " + start + "-" + end);
            _position.SpokenInstructionIndicationEvent += (index, start) => Log("SpokenInstructionIndicationEvent " + index + " " + start);
            _slider.SliderValueChanged += (value, type) => Log("SliderValueChanged " + type + " " + value);

            var play = new Button { Text = "Play", Bounds = new Rectangle(10, 110, 90, 30) };
            play.Click += (s, e) => _play.Enabled = !_play.Enabled;
            var volume = new Button { Text = "Volume...", Bounds = new Rectangle(110, 110, 90, 30) };
            volume.Click += (s, e) => _slider.Show();
            _play.Tick += (s, e) => Advance();

            Controls.AddRange(new Control[] { _meter, _position, play, volume, _log });
        }

        private void Advance()
        {
            // Wraps at SoundLength: from 59900 the next step gives 60000 % 60000 = 0, so the
            // position restarts at the beginning.
            _position.SoundPosition = (_position.SoundPosition + 100) % _position.SoundLength;
            double t = _position.SoundPosition / 1000.0;
            // Levels swing between 5 and 95 around 50 and are truncated to int; at position 500
            // ms, t = 0.5 gives sin(1.5) ≈ 0.997, level 94, and cos(1.0) ≈ 0.540, level 74.
            _meter[0].Level = (int)(50 + 45 * Math.Sin(t * 3));
            _meter[1].Level = (int)(50 + 45 * Math.Cos(t * 2));
        }

        private void Log(string line)
        {
            Console.WriteLine(line);
            _log.Items.Add(line);
            // Keeps the newest line in view as the list grows.
            _log.TopIndex = _log.Items.Count - 1;
        }
    }
}
