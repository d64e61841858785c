/*
 * Drives the audio controls on a real form. A subclass of PositionInstructionControl exposes the
 * control's protected mouse and key handlers, so a test can click and press keys, and the events
 * it raises are collected into lists. ShowBar gives every position test the same bar: 600 pixels
 * wide, a 60-second sound and two spoken-instruction marks, so pixel positions map to predictable
 * milliseconds. The level meter tests render the control to a bitmap and count colored pixels
 * instead of reading internal state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ValdeZa.SpeechExec.AudioCustomControls.Tests
{
    /// <summary>
    /// The controls on a shown form (the tests run under Xvfb): mouse and key input go through the
    /// controls' own handlers.
    /// </summary>
    public class AudioControlsTests
    {
        /// <summary>The position bar with a way to hand it mouse clicks and keys.</summary>
        private sealed class PositionBar : PositionInstructionControl
        {
            /// <summary>
            /// A click is delivered as a down followed by an up at the same point, and the test
            /// sees this pair raise PositionEvent.
            /// </summary>
            public void Click(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }

            public bool Key(Keys key)
            {
                // Builds a key message for the bar's own window, with the key as its parameter,
                // and hands it to ProcessCmdKey; the return value says whether the bar handled the
                // key.
                Message msg = Message.Create(Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                return ProcessCmdKey(ref msg, key);
            }
        }

        /// <summary>A form whose ValidatePosition moves positions to whole seconds.</summary>
        public sealed class SecondsForm : Form
        {
            public int ValidatePosition(int position)
            {
                // Integer division drops the milliseconds: 10500 / 1000 is 10, and times 1000
                // gives 10000.
                return position / 1000 * 1000;
            }
        }

        private static PositionBar ShowBar(Form form)
        {
            // 60000 ms over a bar about 600 pixels wide is roughly 100 ms per pixel, so a click at
            // x = 300 lands near 30000.
            var bar = new PositionBar { Bounds = new Rectangle(0, 0, 600, 40), SoundLength = 60000, AllowSelection = true };
            // Row 0 holds the start of each mark and row 1 its end, one mark per column: the first
            // mark runs from 10500 to 12000, the second from 30000 to 33000.
            bar.Instructions = new[,] { { 10500, 30000 }, { 12000, 33000 } };
            form.ClientSize = new Size(600, 60);
            form.Controls.Add(bar);
            form.Show();
            // DoEvents lets the shown form create and lay out the bar, and Refresh paints it
            // before any input arrives.
            Application.DoEvents();
            bar.Refresh();
            return bar;
        }

        [Fact]
        public void PositionBarMovesOnMouseAndKeysAndSelectsInstructionMarks()
        {
            using (var form = new Form())
            {
                PositionBar bar = ShowBar(form);
                var positions = new List<long>();
                var selections = new List<string>();
                bar.PositionEvent += p => positions.Add(p);
                bar.SelectionEvent += (start, end) => selections.Add(start + "-" + end);

                bar.Click(300, 20);
                // The test checks a range rather than an exact value because the conversion from
                // pixels to milliseconds rounds.
                Assert.InRange(bar.SoundPosition, 28000, 32000);
                Assert.Equal(bar.SoundPosition, positions[0]);

                long clicked = bar.SoundPosition;
                // Each arrow press moves 100 ms, so one Right followed by two Left presses ends
                // 100 below the clicked position.
                Assert.True(bar.Key(Keys.Right));
                Assert.Equal(clicked + 100, bar.SoundPosition);
                Assert.True(bar.Key(Keys.Left));
                Assert.True(bar.Key(Keys.Left));
                Assert.Equal(clicked - 100, bar.SoundPosition);
                // Up is not handled by the bar, so ProcessCmdKey returns false.
                Assert.False(bar.Key(Keys.Up));

                // From 0, GotoNextSpokenInstruction moves to the next mark start after the current
                // position, and GotoPreviousSpokenInstruction goes back to the start before it.
                bar.SoundPosition = 0;
                bar.GotoNextSpokenInstruction();
                Assert.Equal(10500, bar.SoundPosition);
                bar.GotoNextSpokenInstruction();
                Assert.Equal(30000, bar.SoundPosition);
                bar.GotoPreviousSpokenInstruction();
                Assert.Equal(10500, bar.SoundPosition);

                // A click in the bar on the first mark (10.5 s to 12 s of 60 s) selects it.
                bar.Refresh();
                // x is the 7-pixel margin plus the drawing width times 1125/6000; that ratio is
                // 11250 ms, the middle of the first mark, out of 60000 ms.
                bar.SelectInstruction(new Point(7 + (bar.Width - 14) * 1125 / 6000, 10));
                Assert.Equal(new[] { "10500-12000" }, selections);
            }
        }

        [Fact]
        public void TheFormValidatesTheInstructionPositionWhenAsked()
        {
            using (var form = new SecondsForm())
            {
                PositionBar bar = ShowBar(form);
                bar.GotoNextSpokenInstruction();
                Assert.Equal(10500, bar.SoundPosition);

                // Only with PositionValidateNeed set is the mark position passed through the host
                // form's ValidatePosition; the same jump without it kept 10500.
                bar.PositionValidateNeed = true;
                bar.SoundPosition = 0;
                bar.GotoNextSpokenInstruction();
                Assert.Equal(10000, bar.SoundPosition);
            }
        }

        [Fact]
        public void LevelMeterLightsMoreSegmentsForAHigherLevel()
        {
            using (var meter = new LevelMeterControl { Size = new Size(200, 20), Orientation = enOrientation.Horizontal })
            {
                meter.Level = 10;
                // Level 90 is nine times level 10, but the test asks only for more than three
                // times as many lit pixels.
                int low = LitPixels(meter);
                meter.Level = 90;
                int high = LitPixels(meter);
                Assert.True(high > 3 * low, low + " / " + high);
            }
        }

        [Fact]
        public void LevelMeterPaintsACaptionThatCannotFitItsHeight()
        {
            using (var meter = new LevelMeterControl { Size = new Size(200, 8), YBorder = 8, TextVisible = true, Text = "Left", Level = 50 })
            using (var bitmap = new Bitmap(200, 8))
            {
                // The control is 8 pixels tall with a YBorder of 8, which leaves no room for the
                // caption; the test passes as long as drawing does not throw.
                meter.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 8));
            }
        }

        [Fact]
        public void MultiLevelMeterKeepsOrientationAndDirectionWhenTheChannelsAreRebuilt()
        {
            using (var meter = new MultiLevelMeterControl { Orientation = enOrientation.Vertical, InvertDirection = true })
            {
                // Setting ChannelNumber rebuilds the channel list, and every new channel must take
                // the Orientation and InvertDirection set earlier on the parent.
                meter.ChannelNumber = 3;
                Assert.All(meter.Channels, c => Assert.True(c.Orientation == enOrientation.Vertical && c.InvertDirection));
            }
        }

        private static int LitPixels(Control control)
        {
            using (var bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
                Color background = bitmap.GetPixel(0, 0);
                int lit = 0;
                for (int x = 0; x < bitmap.Width; x++)
                {
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        // A pixel counts as lit when one of red and green is above 150 and the
                        // other is below 100, so grays, whites and blacks, where the two values
                        // are close, are never counted.
                        if (c.G > 150 && c.R < 100 || c.R > 150 && c.G < 100)
                        {
                            lit++;
                        }
                    }
                }
                return lit;
            }
        }
    }
}
