/*
 * Shows a vertical list of step captions beside a narrow bar that fills down to the current step
 * with a gradient. Step captions live in a hidden ListBox, and painting the control rebuilds one
 * Label per step through Recalculate whenever the caption count differs from the count last built.
 * The current step is an index into those labels: Value, NextStep and PreviousStep recolour the
 * old and new label and call RedrawStepBar. RedrawStepBar stores the fill rectangles in the bar
 * panel's Tag, and the panel's paint handler draws them, so Tag is the only state between
 * computing and painting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls
{
    /// <summary>
    /// Control witch paints displays indicator and labels with some text.
    /// </summary>
    public partial class StepControl : UserControl
    {
        /// <summary>
        /// Number of steps the labels were last built for; StepControl_Paint compares it with the
        /// caption count to decide whether to rebuild.
        /// </summary>
        int m_labelDrawn;
        int m_value;
        int m_indicatorSize;
        StepControlIndicatorType m_indicatorType;
        private Color m_color1;
        private Color m_color2;

        /// <summary>
        /// Labels keyed by step index 0..n-1, in the same order as the captions.
        /// </summary>
        SortedList<int, Label> m_labels;

        //
        // You can use this delegate to make delayed call from thread.
        //
        internal delegate void DelAddLabel(Label label);

        public StepControl()
        {
            Trace.LogEnter("StepControl", "StepControl");

            InitializeComponent();

            m_indicatorType = StepControlIndicatorType.Continuous;
            m_indicatorSize = 40;
            m_color1 = SystemColors.Control;
            m_color2 = Color.FromKnownColor(KnownColor.Green);
            m_labelDrawn = 0;

            m_labels = new SortedList<int, Label>();
        }


         /// <summary>
         /// The hidden ListBox's item collection serves as the store for step captions, so the
         /// designer can edit and serialize them as content.
         /// </summary>
         [
         Localizable(true),
         Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)),
         Description("Steps associated with the control."),
         MergableProperty(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public ListBox.ObjectCollection Steps
        {
            get
            {
                // Resetting the built count makes the next paint call Recalculate, so caption
                // edits in the designer show up.
                if (DesignMode)
                {
                    //
                    // This is hack for allow redraw in design-time.
                    //
                    m_labelDrawn = 0;
                }
                return steps.Items;
            }
        }

        [DefaultValue(0)]
        [Description("Current step.")]
        public int Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Once the labels are built the value is kept within the steps and shown at once;
                // otherwise Recalculate brings it within the steps.
                if (m_labels.Count > 0 && m_labels.Count == steps.Items.Count)
                {
                    // The old index may have no label, for example when Value was set before the
                    // labels were built.
                    if (m_labels.ContainsKey(m_value))
                        m_labels[m_value].ForeColor = SystemColors.ControlText;

                    // Clamped to 0..count-1; e.g. with 3 labels, setting 7 gives 2 and setting -1
                    // gives 0.
                    m_value = Math.Max(0, Math.Min(value, m_labels.Count - 1));

                    m_labels[m_value].ForeColor = m_color2;

                    RedrawStepBar();
                }
                else
                {
                    m_value = value;
                }
            }
        }

        [DefaultValue(40),Description("Size of the indicator when the IndicatorType is Block.")]
        public int IndicatorSize
        {
            get
            {
                return m_indicatorSize;
            }
            set
            {
                // At run time a new size takes effect only on the next RedrawStepBar call, from a
                // step change or Recalculate.
                m_indicatorSize = value;
                if (DesignMode)
                    RedrawStepBar();
            }
        }

        [DefaultValue(StepControlIndicatorType.Continuous), Description("Type of the indicator.")]
        public StepControlIndicatorType IndicatorType
        {
            get
            {
                return m_indicatorType;
            }
            set
            {
                m_indicatorType = value;
                // A non-null Tag means the rectangles were computed at least once, so they are
                // recomputed for the new type.
                if (stepBar.Tag != null)
                    RedrawStepBar();
            }
        }

        [Description("First color of gradient indicator.")]
        public Color IndicatorColor1
        {
            get
            {
                return m_color1;
            }
            set
            {
                m_color1 = value;
                // Outside design mode the new colour is used the next time the bar paints.
                if (DesignMode)
                    stepBar.Invalidate();
            }
        }

        [Description("Second color of gradient indicator.")]
        public Color IndicatorColor2
        {
            get
            {
                return m_color2;
            }
            set
            {
                m_color2 = value;
                if (DesignMode)
                    stepBar.Invalidate();
            }
        }


        /// <summary>
        /// Computes the filled part of the bar and stores it as a Rectangle array in stepBar.Tag
        /// for stepBarPaint; the array has two entries for Block and one for Continuous.
        /// </summary>
        protected void RedrawStepBar()
        {
            Trace.LogEnter("StepControl", "RedrawStepBar");

            // Fill fraction is the step index over the last index; e.g. Value 1 of 3 steps gives
            // 1/2, so 50. Zero or one step gives 0, and design mode always shows 50.
            int completePercent = DesignMode ? 50 : (steps.Items.Count > 1 ? (int)(((float)m_value / (float)(steps.Items.Count - 1)) * 100f) : 0);
            
            int width = stepBar.ClientRectangle.Width;
            // E.g. a bar 229 high at 50 percent gives 229*50/100 = 114.
            int height = stepBar.ClientRectangle.Height * System.Math.Min(100, completePercent) / 100;
            int x = stepBar.ClientRectangle.X;
            int y = stepBar.ClientRectangle.Y;

            if (m_indicatorType == StepControlIndicatorType.Block)
            {
                // The first block is IndicatorSize tall and ends at the fill line, or runs from
                // the top when the fill is shorter; with height 114 and size 40 it spans 74..114.
                Rectangle rect1 = height > m_indicatorSize ? new Rectangle(x, height - m_indicatorSize, width, m_indicatorSize) : new Rectangle(x, y, width, height);

                // The second block starts at the fill line and is IndicatorSize tall, cut at the
                // bottom of the bar; with height 114, size 40 and bar height 229 it spans
                // 114..154.
                Rectangle rect2 = stepBar.ClientRectangle.Height <= height + m_indicatorSize ? rect2 = new Rectangle(x, height, width, stepBar.ClientRectangle.Height - height) : rect2 = new Rectangle(x, height, width, m_indicatorSize);

                stepBar.Tag = new Rectangle[] { rect1, rect2 };
            }
            else
            {
                // An empty fill still shows a 15-pixel strip, so the first step is marked.
                Rectangle rect1 = new Rectangle(x, y, width, height == 0 ? 15 : height);

                stepBar.Tag = new Rectangle[] { rect1 };
            }

            stepBar.Invalidate();
        }

        public void Recalculate()
        {
            Trace.LogEnter("StepControl", "Recalculate");

            // Clearing removes the bar and the hidden ListBox too; only the bar is added back
            // after the labels.
            Controls.Clear();
            m_labels.Clear();

            //
            // Sets the best location.
            //
            int cnt = steps.Items.Count;
            // E.g. height 229 with 3 steps gives 114 pixels between step positions; a single step
            // gives 0.
            int itemsVSpace = cnt > 1 ? (this.Height / (cnt - 1)) : 0; // Vertical space for each label.
            
            int currItem = 0;
            foreach (string step in steps.Items)
            {
                
                Label label = new Label();

                // Each label is half the step spacing tall, or half the control height for a
                // single step.
                label.Size = new Size(Width - stepBar.Width - 10, itemsVSpace > 0 ? itemsVSpace / 2 : Height / 2);

                int y = currItem++ * itemsVSpace;

                // The first label hangs from its position, the last sits above it and the others
                // are centred on it; with spacing 114 and height 57 the y values are 0, 86 and
                // 171.
                y = currItem == 1 ? y : currItem == cnt ? y - label.Height : y - (label.Height / 2);

                label.Location = new Point(stepBar.Width + 5, y);

                label.AutoSize = false;
                label.Text = step;
                label.TextAlign = currItem == 1 ? ContentAlignment.TopLeft : currItem == cnt ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft;

                label.Anchor = AnchorStyles.Right | AnchorStyles.Left;

                AddLabel(label);
            }

            // Brings a Value stored before the labels existed into range; with no steps it becomes
            // 0.
            m_value = Math.Max(0, Math.Min(m_value, cnt - 1));
            // Records the count so the next paint does not rebuild again.
            m_labelDrawn = steps.Items.Count;

            Controls.Add(stepBar);

            RedrawStepBar();
        }

        private void AddLabel(Label label)
        {
            Trace.LogEnter("StepControl", "AddLabel");

            // When called off the UI thread, the call is re-run on the control's thread through
            // Invoke.
            if (InvokeRequired)
            {
                Invoke(new DelAddLabel(AddLabel), new object[] { label });
                return;
            }

            Controls.Add(label);
            // Keying by the current count numbers labels in the order they are added.
            m_labels.Add(m_labels.Count, label);
        }

        public void NextStep()
        {
            Trace.LogEnter("StepControl", "NextStep");
            // Relies on Recalculate having built a label for every step, since both indexes are
            // looked up in m_labels.
            if (m_value < steps.Items.Count - 1)
            {
                m_labels[m_value].ForeColor = SystemColors.ControlText;

                m_value++;

                m_labels[m_value].ForeColor = m_color2;

                RedrawStepBar();
            }
        }

        public void PreviousStep()
        {
            Trace.LogEnter("StepControl", "PreviousStep");
            if (m_value > 0)
            {
                m_labels[m_value].ForeColor = SystemColors.ControlText;

                m_value--;

                m_labels[m_value].ForeColor = m_color2;

                RedrawStepBar();
            }
        }


        private void stepBarPaint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;

            if (panel.Tag != null)
            {
                if (e.ClipRectangle.Width > 0)
                {
                    Rectangle[] rects = (Rectangle[])panel.Tag;

                    // The whole panel is cleared to the control colour first, so an earlier,
                    // longer fill does not remain.
                    SolidBrush sb = new SolidBrush(SystemColors.Control);

                    e.Graphics.FillRectangle(sb, panel.ClientRectangle);

                    LinearGradientBrush lgb = null;

                    if (m_indicatorType == StepControlIndicatorType.Block)
                    {
                        if (rects[0].Width > 0 && rects[0].Height > 0)
                        {
                            lgb = new LinearGradientBrush(rects[0], m_color1, m_color2, LinearGradientMode.Vertical);

                            e.Graphics.FillRectangle(lgb, rects[0]);
                        }
                        
                        
                        if (rects[1].Width > 0 && rects[1].Height > 0)
                        {
                            // Reversed colours make the two blocks meet at the fill line in the
                            // second colour, giving a band that peaks at the current step.
                            lgb = new LinearGradientBrush(rects[1], m_color2, m_color1, LinearGradientMode.Vertical);

                            e.Graphics.FillRectangle(lgb, rects[1]);
                        }
                    }
                    else
                    {
                        if (rects[0].Width > 0 && rects[0].Height > 0)
                        {
                            // The brush spans the whole panel, not the filled rectangle, so each
                            // pixel's colour depends on its position in the bar and a longer fill
                            // shows more of the gradient.
                            lgb = new LinearGradientBrush(panel.ClientRectangle, m_color1, m_color2, LinearGradientMode.Vertical);

                            e.Graphics.FillRectangle(lgb, rects[0]);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Labels are built lazily here because the control's size and captions are only final when
        /// it first paints.
        /// </summary>
        private void StepControl_Paint(object sender, PaintEventArgs e)
        {
            if (m_labelDrawn != steps.Items.Count)
            {
                Recalculate();
            }
        }
    }
}
