/*
 * Provides a slider that sets text zoom from 50 % to 300 % in steps of 10 %, with a label that
 * shows the percentage. The slider counts in tenths, so 5 to 30, and ZoomFactor divides or
 * multiplies by 10. Every change of the slider, whether the user drags it or code sets ZoomFactor,
 * updates the label and raises ZoomFactorChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Interfaces;

namespace SpeechExec.Recognition.UI.Common.Controls
{
    /// <summary>
    /// Sets the zoom of a recognition editor's text, from 50 % to 300 % in steps of 10 %
    /// (<see cref="ZoomFactor"/> 1 = 100 %).
    /// </summary>
    public class ZoomControl : UserControl
    {
        private const int MinPercent = 50;
        private const int MaxPercent = 300;

        private readonly TrackBar _trackBar;
        private readonly Label _label;

        public ZoomControl()
        {
            // The track bar counts in tenths: its Minimum is 5, its Maximum is 30 and its start
            // Value is 10, which is 100 %.
            _trackBar = new TrackBar
            {
                Minimum = MinPercent / 10,
                Maximum = MaxPercent / 10,
                TickFrequency = 5,
                Value = 10,
                AutoSize = false,
                Height = 28,
                Dock = DockStyle.Fill
            };
            _label = new Label { Dock = DockStyle.Right, Width = 48, TextAlign = ContentAlignment.MiddleRight, Text = "100 %" };
            _trackBar.ValueChanged += (s, e) =>
            {
                // For example, a slider value of 15 shows "150 %".
                _label.Text = (_trackBar.Value * 10) + " %";
                ZoomFactorChanged?.Invoke(this, System.EventArgs.Empty);
            };
            Controls.Add(_trackBar);
            Controls.Add(_label);
            Size = new Size(200, 30);
        }

        public event EventHandler ZoomFactorChanged;

        /// <summary>The zoom (1 = 100 %), kept within 0.5 and 3 and rounded to a step.</summary>
        public double ZoomFactor
        {
            get => _trackBar.Value / 10d;
            set
            {
                // The value is clamped to 0.5..3, multiplied by 10 and rounded. For example, 1.234
                // gives 12, which is 120 %, and 5 gives 30. Math.Round rounds halves to even, so
                // 1.25 gives 12 and not 13.
                int steps = (int)Math.Round(Math.Max(MinPercent / 100d, Math.Min(MaxPercent / 100d, value)) * 10);
                _trackBar.Value = steps;
            }
        }

        /// <summary>The tool tip of the slider.</summary>
        protected virtual string ToolTipText => "Zoom of the text";

        public void ApplyToolTips(IToolTipProvider toolTipProvider)
        {
            // With a null provider, no tool tip is set.
            toolTipProvider?.SetToolTipFormatted(_trackBar, ToolTipText);
        }
    }
}
