/*
 * A group box whose header is a check box, and whose checked state either collapses and expands
 * the box or enables its child controls. Toggling the check box, or the first paint, runs
 * ResizeGroupBox. That method either resizes at once or fills a TargetSizeSettings and starts a 10
 * ms timer whose ticks step the size toward the target. The size at collapse is kept in
 * m_expandedSize and reused on expand. In ExpandableWithForm style the nearest ancestor Form
 * changes height by the same amount, while NonExpandable style only enables or disables children.
 * CheckGroupBoxSizeChanged reports each size change with the old and new sizes.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.Misc;


	public class CheckGroupBox : UltraGroupBox
	{
		private bool m_animated;
		private int m_animationTime;
		private CheckGroupStyle m_style;
		private bool m_showGroupBoxWhenUnchecked;
		/// <summary>
		/// True until the first Paint, which measures the check box and applies the initial checked
		/// state without animation.
		/// </summary>
		private bool m_firstPaint;
		/// <summary>
		/// Stays empty until the first collapse records it, and expanding is skipped while either
		/// dimension is zero.
		/// </summary>
		private Size m_expandedSize;
		/// <summary>
		/// Non-null only while an animated resize runs; the timer tick does nothing while it is
		/// null.
		/// </summary>
		private TargetSizeSettings m_targetSizeSettings;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerGrowShrink;
		/// <summary>
		/// While the box is hidden in the unchecked state, this check box is moved into the
		/// parent's Controls so it stays on screen.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox;

		[Browsable (true),
		 Description ("Occurs whenever the Check property is changed.")]
		public event EventHandler CheckedChanged;

		[Browsable (true),
		 Description ("Occurs whenever the CheckGroupBox grow/shrink because of its checked state is changed.")]
		public event SizeChangedEventHandler CheckGroupBoxSizeChanged;

		public CheckGroupBox ()
		{
			Trace.LogEnter ("TargetSizeSettings", "CheckGroupBox");

			this.InitializeComponent ();

			this.m_animated = true;
			this.m_animationTime = 100;
			this.m_style = CheckGroupStyle.Expandable;
			this.m_showGroupBoxWhenUnchecked = true;
			this.m_firstPaint = true;
		}

		[Browsable (true),
		 DefaultValue (true),
		 Description ("Indicates whether show the groupbox when it is unchecked.")]
		public bool ShowGroupBoxWhenUnchecked
		{
			get
			{
				return this.m_showGroupBoxWhenUnchecked;
			}
			set
			{
				this.m_showGroupBoxWhenUnchecked = value;
			}
		}

		[Browsable (true),
		 DefaultValue(false), 
		 Description ("Indicates whether the component is in Checked state.")]
		public bool Checked
		{
			get
			{
				return this.checkBox.Checked;
			}
			set
			{
				// When the value changes this fires the inner check box's CheckedChanged, which
				// resizes the box and then raises this control's CheckedChanged.
				this.checkBox.Checked = value;
			}
		}

		[Browsable (true)]
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				// The check box is set explicitly because it may sit in the parent rather than
				// inside this box.
				this.checkBox.Enabled = value;
			}
		}

		[Browsable (true)]
		public override string Text
		{
			get
			{
				return this.checkBox.Text;
			}
			set
			{
				this.checkBox.Text = value;
			}
		}

		[Browsable (true), 
		 DefaultValue (CheckGroupStyle.Expandable), 
		 Description ("CheckGroupStyle of the GroupBox.")]
		public CheckGroupStyle Style
		{
			get
			{
				return this.m_style;
			}
			set
			{
				// Changing the style resizes nothing by itself; it applies on the next toggle.
				this.m_style = value;
			}
		}

		[Browsable (true), 
		 DefaultValue (true), 
		 Description ("Indicates whether the control grows/shrinks with animation if in Expandable style.")]
		public bool Animated
		{
			get
			{
				return this.m_animated;
			}
			set
			{
				this.m_animated = value;
			}
		}

		[Browsable (true), 
		 DefaultValue (100), 
		 Description ("Specifies the animation time (in ms) of grow/shrink. Must be multipliable with 10.")]
		public int AnimationTime
		{
			get
			{
				return this.m_animationTime;
			}
			set
			{
				// Rounds down to a multiple of the 10 ms tick, so 125 becomes 120 and 9 becomes 0.
				// Any value under 10, negatives included, turns Animated off.
				this.m_animationTime = value - (value % 10);
				this.m_animated = this.m_animationTime > 0;
			}
		}

		private void ResizeGroupBox (bool firstPaint)
		{
			Trace.LogEnter ("TargetSizeSettings", "ResizeGroupBox", "{0}", firstPaint);

			if (this.DesignMode)
			{
				return;
			}

			switch (this.m_style)
			{
				case CheckGroupStyle.Expandable:
				case CheckGroupStyle.ExpandableWithForm:
					if (this.checkBox.Checked)  // groupbox was previously collapsed
					{
						this.checkBox.TabIndex = 0;
						// On the first paint of a checked box nothing has been recorded yet, so
						// the box keeps its designed size.
						if (this.m_expandedSize.Width > 0 && this.m_expandedSize.Height > 0)
						{
							// If the box was hidden while unchecked, the check box is moved back
							// from the parent to (0,0) and the box is shown again. The empty
							// catches let the move go on without a parent.
							if (!this.m_showGroupBoxWhenUnchecked)
							{
								try
								{
									this.Parent.Controls.Remove (this.checkBox);
								}
								catch {}

								try
								{
									this.checkBox.Location = new Point (0, 0);
									this.Controls.Add (this.checkBox);
								}
								catch {}

								this.Visible = true;
							}

							// if in ExpandableWithForm style next section is executed only on the first group that is
							// expanded with animation (other groups in the form have already been expanded in previous calls)
							Control parentForm = null;
							// found parent form only if style is ExpandableWithForm and groupbox actually should be resized
							// to avoid unwanted scrolling of parent form
							if ((this.m_style == CheckGroupStyle.ExpandableWithForm) && (this.Height < this.m_expandedSize.Height))
							{
								parentForm = this.Parent;
								while (!(parentForm is Form) && parentForm != null)
								{
									parentForm = parentForm.Parent;
								}
							}

							// sizes the expand with animation only if needed
							if (!firstPaint && this.m_animated && this.m_animationTime > 0)
							{
								this.m_targetSizeSettings = new TargetSizeSettings ();
								this.m_targetSizeSettings.Size = this.m_expandedSize;
								this.m_targetSizeSettings.ResizeParent = (this.m_style == CheckGroupStyle.ExpandableWithForm);
								this.m_targetSizeSettings.Visible = true;
								this.m_targetSizeSettings.CheckBoxLocation = new Point (8, 0);
								// Spreads the height change over AnimationTime / Interval ticks.
								// Growing from 30 to 130 with 100 ms and 10 ms ticks gives 100 /
								// 10 = 10 px per tick, and results below 1 become 1.
								this.m_targetSizeSettings.HeightStep = (int) ( ((float) (this.m_expandedSize.Height - this.Height)) / (((float) this.m_animationTime) / (this.timerGrowShrink.Interval)));
								this.m_targetSizeSettings.HeightStep = (this.m_targetSizeSettings.HeightStep > 0) ? this.m_targetSizeSettings.HeightStep : 1;
								// Width change is divided by a fifth of the height change,
								// independent of AnimationTime. Widening by 40 while heightening
								// by 100 gives 40 / 20 = 2 px per tick.
								this.m_targetSizeSettings.WidthStep = (int) ( ((float) (this.m_expandedSize.Width - this.Width)) / (((float) (this.m_expandedSize.Height - this.Height)) / 5));
								this.m_targetSizeSettings.WidthStep = (this.m_targetSizeSettings.WidthStep > 0) ? this.m_targetSizeSettings.WidthStep : 1;
								this.m_targetSizeSettings.ParentForm = parentForm as Form;
								// Children other than the check box are pinned to top-left so the
								// resize does not stretch them. Their saved anchors are restored
								// by the tick once the target is reached.
								foreach (Control control in this.Controls)
								{
									if (!control.Equals (this.checkBox))
									{
										this.m_targetSizeSettings.Anchors.Add (control, control.Anchor);
										control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
									}
								}
								this.timerGrowShrink.Enabled = true;
							}
							else
							{
								// Immediate path: the same pinning, with the anchors restored
								// right after the single resize.
								Dictionary<Control, AnchorStyles> anchors = new Dictionary<Control, AnchorStyles> ();
								foreach (Control control in this.Controls)
								{
									if (!control.Equals (this.checkBox))
									{
										anchors.Add (control, control.Anchor);
										control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
									}
								}

								Size oldSize = this.Size;
								this.Size = this.m_expandedSize;
								if (parentForm != null)
								{
									// The form grows by exactly the height the box gained.
									parentForm.Height += this.Size.Height - oldSize.Height;
								}
								this.checkBox.Location = new Point (8, 0);

								foreach (Control control in anchors.Keys)
								{
									control.Anchor = anchors[control];
								}

								if (this.CheckGroupBoxSizeChanged != null)
								{
									this.CheckGroupBoxSizeChanged (oldSize, this.Size);
								}
							}
						}
					}
					else
//collapse
					{
						// The check box takes the box's tab index because it may move into the
						// parent.
						this.checkBox.TabIndex = this.TabIndex;
						// The collapsed height is the check box height plus 3 when the box stays
						// visible, or exactly the check box height when it is hidden.
						int offset = (this.m_showGroupBoxWhenUnchecked) ? 3 : 0;
						// Collapsing only when larger than the collapsed size keeps a repeated
						// collapse from overwriting m_expandedSize with the collapsed size.
						if (this.Height > this.checkBox.Height + offset || this.Width > this.checkBox.Width)  // must collapse the groupbox
						{
							this.m_expandedSize = this.Size;  // saves actual size to begin expanding from it

							// found control's parent form only if style is ExpandableWithForm
							// to avoid unwanted scrollbars when the groupbox is collapsed
							Control parentForm = null;
							if (this.m_style == CheckGroupStyle.ExpandableWithForm)
							{
								parentForm = this.Parent;
								while (!(parentForm is Form) && parentForm != null)
								{
									parentForm = parentForm.Parent;
								}
							}

							// collapse with animation (disabling parent's all controls)
							if (!firstPaint && this.m_animated && this.m_animationTime > 0)
							{
								this.m_targetSizeSettings = new TargetSizeSettings ();
								this.m_targetSizeSettings.Size = new Size (this.checkBox.Width, this.checkBox.Height + offset);
								this.m_targetSizeSettings.ResizeParent = (this.m_style == CheckGroupStyle.ExpandableWithForm);
								this.m_targetSizeSettings.Visible = this.m_showGroupBoxWhenUnchecked;
								this.m_targetSizeSettings.CheckBoxLocation = new Point (0, 0);
								// Same step rule as expanding: from height 130 down to a 20 px
								// check box at 100 ms gives 110 / 10 = 11 px per tick.
								this.m_targetSizeSettings.HeightStep =	(int) ( ((float) (this.Height - this.checkBox.Height)) / (((float) this.m_animationTime) / (this.timerGrowShrink.Interval)));
								this.m_targetSizeSettings.HeightStep = (this.m_targetSizeSettings.HeightStep > 0) ? this.m_targetSizeSettings.HeightStep : 1;
								this.m_targetSizeSettings.WidthStep = (int) ( ((float) (this.Width - this.checkBox.Width)) / (((float) (this.Height - this.checkBox.Height - offset)) / 5));
								this.m_targetSizeSettings.WidthStep = (this.m_targetSizeSettings.WidthStep > 0) ? this.m_targetSizeSettings.WidthStep : 1;
								this.m_targetSizeSettings.ParentForm = parentForm as Form;
								foreach (Control control in this.Controls)
								{
									if (!control.Equals (this.checkBox))
									{
										this.m_targetSizeSettings.Anchors.Add (control, control.Anchor);
										control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
									}
								}
								this.timerGrowShrink.Enabled = true;
							}
							else
							{
								// For the hidden style, the check box moves to the parent at the
								// box's location so it stays clickable while the box is invisible.
								if (!this.m_showGroupBoxWhenUnchecked)
								{
									try
									{
										this.Controls.Remove (this.checkBox);
									}
									catch {}

									try
									{
										this.checkBox.Location = this.Location;
										this.Parent.Controls.Add (this.checkBox);
									}
									catch {}

									this.Visible = false;
								}

								Dictionary<Control, AnchorStyles> anchors = new Dictionary<Control, AnchorStyles> ();
								foreach (Control control in this.Controls)
								{
									if (!control.Equals (this.checkBox))
									{
										anchors.Add (control, control.Anchor);
										control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
									}
								}

								Size oldSize = this.Size;
								this.Size = new Size (this.checkBox.Width, this.checkBox.Height + offset);

								if (parentForm != null)
								{
									// this.Height is already the collapsed height, so the form
									// shrinks by the height the box lost.
									parentForm.Height -= (this.m_expandedSize.Height - this.Height);
								}

								foreach (Control control in anchors.Keys)
								{
									control.Anchor = anchors[control];
								}

								if (this.CheckGroupBoxSizeChanged != null)
								{
									this.CheckGroupBoxSizeChanged (oldSize, this.Size);
								}
							}
						}
					}

					break;
				case CheckGroupStyle.NonExpandable:
					// Children are enabled exactly when the box is checked, and the size is left
					// alone.
					bool enabled = this.checkBox.Checked;
					foreach (Control control in this.Controls)
					{
						if (!control.Equals (this.checkBox))
						{
							control.Enabled = enabled;
						}
					}

					break;
			}
		}

		private void checkBox_CheckedChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter ("TargetSizeSettings", "checkBox_CheckedChanged");
			// The resize runs before CheckedChanged is raised, so handlers see the final size
			// unless an animation is still running.
			this.ResizeGroupBox (false);

			if (this.CheckedChanged != null)
			{
				this.CheckedChanged (this, e);
			}
		}

		private void CheckGroupBox_Paint(object sender, PaintEventArgs e)
		{
			if (this.m_firstPaint)
			{
				this.m_firstPaint = false;
				// The check box is sized to its measured text once, on the first paint, because
				// that is when graphics are available. The collapsed size depends on this size. It is measured as the
				// check box lays out its text (TextRenderer): MeasureString's narrower width wrapped the last word away.
				Graphics graphics = this.checkBox.CreateGraphics();
				if (graphics != null)
				{
					// A 160 px box allows 140 px of text, and measured text of 100 by 15 gives a
					// check box of 120 by 25.
					SizeF textMeasure = TextRenderer.MeasureText (graphics, this.checkBox.Text, this.Font, new Size (this.Width - 20, 0), TextFormatFlags.WordBreak);
					this.checkBox.Width = (int)Math.Ceiling (textMeasure.Width + 20);
					this.checkBox.Height = (int)Math.Ceiling (textMeasure.Height + 10);
				}
				// Passing true applies the state without animation, so a box that starts unchecked
				// is collapsed before it is first seen.
				this.ResizeGroupBox (true);
			}
		}

		private void timerGrowShrink_Tick(object sender, System.EventArgs e)
		{
			if (this.m_targetSizeSettings != null)
			{
				// sizing has been finished
				if (this.m_targetSizeSettings.Size == this.Size)
				{
					this.timerGrowShrink.Enabled = false;  // stops the timer

					// restores all control's anchors and desables parent's all controls (if needed)
					foreach (Control control in this.m_targetSizeSettings.Anchors.Keys)
					{
						control.Anchor = this.m_targetSizeSettings.Anchors[control];
					}

					// Once shrunk to the hidden size, the check box is moved to the parent at the
					// box's location before the box is hidden.
					if (!this.m_targetSizeSettings.Visible)
					{
						try
						{
							this.Controls.Remove (this.checkBox);
						}
						catch {}

						try
						{
							this.checkBox.Location = this.Location;
							this.Parent.Controls.Add (this.checkBox);
						}
						catch {}
					}
					// The check box is disabled during every animated tick so it cannot be toggled
					// mid-resize.
					this.checkBox.Enabled = true;
					this.Visible = this.m_targetSizeSettings.Visible;

					this.m_targetSizeSettings = null;
				}
				else  // sizing (resizing) is in progress
				{
					this.Visible = true;
					this.checkBox.Enabled = false;
					Size oldSize = this.Size;

					// On X the check box slides 1 px per tick toward CheckBoxLocation, so an
					// expand moves it from 0 to 8 over eight ticks.
					if (this.m_targetSizeSettings.CheckBoxLocation.X > this.checkBox.Left)
					{
						this.checkBox.Left++;
					}

					if (this.m_targetSizeSettings.CheckBoxLocation.Y > this.checkBox.Top)
					{
						this.checkBox.Top++;
					}

					if (this.m_targetSizeSettings.Size.Width > this.Width)
					{
						// The last step is clipped to the remaining distance so the size lands
						// exactly on the target, which is what ends the animation. Growing by 25
						// with a step of 10 goes 10, 10, 5.
						int step = ((this.m_targetSizeSettings.Size.Width >= this.Width + this.m_targetSizeSettings.WidthStep) ? 
							this.m_targetSizeSettings.WidthStep : (this.m_targetSizeSettings.Size.Width - this.Width));
						this.Width += step;
					}

					if (this.m_targetSizeSettings.Size.Height > this.Height)
					{
						int step = ((this.m_targetSizeSettings.Size.Height >= this.Height + this.m_targetSizeSettings.HeightStep) ? 
							this.m_targetSizeSettings.HeightStep : (this.m_targetSizeSettings.Size.Height - this.Height));
						this.Height += step;

						// The form height changes by the same step so the form and the box grow
						// together.
						if (this.m_targetSizeSettings.ResizeParent && this.m_targetSizeSettings.ParentForm != null)
						{
							this.m_targetSizeSettings.ParentForm.Height += step;
						}
					}

					if (this.m_targetSizeSettings.CheckBoxLocation.X < this.checkBox.Left)
					{
						this.checkBox.Left--;
					}

					if (this.m_targetSizeSettings.CheckBoxLocation.Y > this.checkBox.Top)
					{
						this.checkBox.Top--;
					}

					if (this.m_targetSizeSettings.Size.Width < this.Width)
					{
						int step = ((this.m_targetSizeSettings.Size.Width + this.m_targetSizeSettings.WidthStep <= this.Width) ?
							this.m_targetSizeSettings.WidthStep : (this.Width - this.m_targetSizeSettings.Size.Width));
						this.Width -= step;
					}

					if (this.m_targetSizeSettings.Size.Height < this.Height)
					{
						int step = ((this.m_targetSizeSettings.Size.Height + this.m_targetSizeSettings.HeightStep <= this.Height) ?
							this.m_targetSizeSettings.HeightStep : (this.Height - this.m_targetSizeSettings.Size.Height));
						this.Height -= step;

						if (this.m_targetSizeSettings.ResizeParent && this.m_targetSizeSettings.ParentForm != null)
						{
							this.m_targetSizeSettings.ParentForm.Height -= step;
						}
					}

					// Raised on every tick with that tick's before and after sizes.
					if (this.CheckGroupBoxSizeChanged != null)
					{
						this.CheckGroupBoxSizeChanged (oldSize, this.Size);
					}
				}
			}
		}

		/// <summary>
		/// Disposing components also disposes the timer, which was created in that container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
			this.timerGrowShrink = new System.Windows.Forms.Timer(this.components);
			this.checkBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// timerGrowShrink
			// 
			this.timerGrowShrink.Interval = 10;
			this.timerGrowShrink.Tick += new System.EventHandler(this.timerGrowShrink_Tick);
			// 
			// checkBox
			// 
			this.checkBox.BackColor = Color.Transparent;
			this.checkBox.Location = new System.Drawing.Point(0, 0);
			this.checkBox.Name = "checkBox";
			this.checkBox.Size = new System.Drawing.Size(120, 20);
			this.checkBox.TabIndex = 0;
			this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
			// 
			// headerAppearance
			// 
			headerAppearance.ForeColor = Color.Transparent;
			headerAppearance.ForeColorDisabled = Color.Transparent;
			this.HeaderAppearance = headerAppearance;
			this.Size = new System.Drawing.Size(160, 58);
			this.UseMnemonic = false;
			this.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003WithoutBorders;
			// 
			// this
			// 
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CheckGroupBox_Paint);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Target state of one animated resize, built by ResizeGroupBox and read by
		/// timerGrowShrink_Tick. Visible is the final visibility, Anchors holds the children's
		/// original anchors, and ParentForm is null unless the form must resize too.
		/// </summary>
		private class TargetSizeSettings
		{
			public Size Size;
			public Point CheckBoxLocation;
			public bool Visible;
			public bool ResizeParent;
			public Dictionary<Control, AnchorStyles> Anchors = new Dictionary<Control, AnchorStyles>();
			public Form ParentForm;
			public int WidthStep;
			public int HeightStep;
		}
	}
}
