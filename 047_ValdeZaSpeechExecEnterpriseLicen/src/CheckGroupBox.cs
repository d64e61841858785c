/*
 * Provides a group box whose header is a check box. In the expandable styles, unchecking shrinks
 * the box to the check box's size and checking restores the size it had before; the non-expandable
 * style only enables or disables the child controls. The check box's CheckedChanged handler and
 * the first Paint both call ResizeGroupBox. It either applies the new size at once or, when
 * animation is on, fills a TargetSizeSettings and starts a 10 ms timer whose Tick handler steps
 * the size toward that target. The expanded size is captured each time the box collapses, so
 * expanding only happens after a collapse has recorded it.
 */
namespace ValdeZa.SpeechExec.Enterprise.LicenseManager {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;


	/// <summary>
	/// Hosts the check box as a child control, except while collapsed with
	/// ShowGroupBoxWhenUnchecked false, when the check box sits in the parent's controls instead.
	/// </summary>
	public class CheckGroupBox : UltraGroupBox {
		private Boolean m_animated;
		private Int32 m_animationTime;
		private CheckGroupStyle m_style;
		private Boolean m_showGroupBoxWhenUnchecked;
		/// <summary>
		/// Set until the first Paint, which sizes the check box to its text and applies the initial
		/// checked state without animation.
		/// </summary>
		private Boolean m_firstPaint;
		/// <summary>
		/// Size recorded just before each collapse; it stays empty until then, and expanding is
		/// skipped while either dimension is zero.
		/// </summary>
		private Size m_expandedSize;
		/// <summary>
		/// Goal of the running animation; it is set when an animation starts and cleared by the
		/// tick handler once the target size is reached.
		/// </summary>
		private TargetSizeSettings m_targetSizeSettings;
    private System.ComponentModel.IContainer components;
    private Timer timerGrowShrink;
    private UltraCheckEditor checkBox;


		#region Constructor

		/// <summary>
		/// These defaults match the DefaultValue attributes on the properties below.
		/// </summary>
		public CheckGroupBox() {
    Trace.LogEnter ("TargetSizeSettings", "CheckGroupBox");
      InitializeComponent();
			m_animated             = true;
			m_animationTime        = 100;
			m_style                = CheckGroupStyle.Expandable;
			m_showGroupBoxWhenUnchecked = true;
			m_firstPaint           = true;
    }

		#endregion Constructor


		#region Events

		/// <summary>
		/// Raised after the resize for the new state has been applied or started, with this control
		/// as sender rather than the inner check box.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Occurs whenever the Check property is changed.")]
		public event System.EventHandler CheckedChanged;

		/// <summary>
		/// Raised with the old and new size after each resize done by this control, once per timer
		/// tick while animating.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Occurs whenever the CheckGroupBox grow/shrink because of its checked state is changed.")]
		public event Action<Size, Size> CheckGroupBoxSizeChanged;

		#endregion Events

		
		#region Public Properties

		/// <summary>
		/// Properties to expose when using the designer and visual studio
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Description("Indicates whether show the groupbox when it is unchecked.")]
		public Boolean ShowGroupBoxWhenUnchecked {
			get { return m_showGroupBoxWhenUnchecked; }
			set { m_showGroupBoxWhenUnchecked = value; }
		}
    
		/// <summary>
		/// Properties to expose when using the designer and visual studio
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Indicates whether the component is in Checked state.")]
		public Boolean Checked {
			// Delegates to the check box, so setting it runs checkBox_CheckedChanged and with it
			// the resize.
			get { return checkBox.Checked; }
			set { checkBox.Checked = value; }
		}

		/// <summary>
		/// Properties to expose when using the designer and visual studio
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public override String Text {
			// The caption is the check box's text, not the group box's own header text.
			get { return checkBox.Text; }
			set { checkBox.Text = value; }
		}

		/// <summary>
		/// Properties to expose when using the designer and visual studio
		/// </summary>
		[System.ComponentModel.Browsable (true)]
		[System.ComponentModel.DefaultValue(CheckGroupStyle.Expandable)]
		[System.ComponentModel.Description("CheckGroupStyle of the GroupBox.")]
		public CheckGroupStyle Style {
			get { return m_style; }
			// Only read by ResizeGroupBox on the next state change; changing it does not resize
			// the box by itself.
			set { m_style = value; }
		}

		/// <summary>
		/// Properties to expose when using the designer and visual studio
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Description("Indicates whether the control grows/shrinks with animation if in Expandable style.")]
		public Boolean Animated {
			get { return m_animated; }
			set { m_animated = value; }
		}

		/// <summary>
		/// Properties to expose when using the designer and visual studio
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(100)]
		[System.ComponentModel.Description("Specifies the animation time (in ms) of grow/shrink. Must be multiply of 10.")]
		public Int32 AnimationTime {
			get { return m_animationTime; }
			set {
				// Rounds toward zero to a multiple of 10, the timer interval: 125 becomes 120, and
				// 1 to 9 become 0, which also turns animation off.
				m_animationTime = value - (value % 10);
				m_animated = m_animationTime > 0; }
		}

		#endregion Public Properties


		#region Private methods

		/// <summary>
		/// Applies the current checked state for the chosen style; firstPaint forces an immediate
		/// resize without animation.
		/// </summary>
		private void ResizeGroupBox (Boolean firstPaint) {
      Trace.LogEnter ("TargetSizeSettings", "ResizeGroupBox", "{0}", firstPaint);

			// In the designer the box keeps its designed size.
			if (this.DesignMode)
				return;

			switch (m_style) {
				case CheckGroupStyle.Expandable:
				case CheckGroupStyle.ExpandableWithForm: {
					if (checkBox.Checked) {
						// Inside the box the check box comes first in tab order; when collapsed it
						// takes the group box's TabIndex, which matters once it sits in the
						// parent's controls.
						checkBox.TabIndex = 0;
						if (m_expandedSize.Width > 0 && m_expandedSize.Height > 0) {
							// The box was hidden with the check box moved into the parent, so move
							// it back to the box's top-left corner and show the box before
							// growing.
							if (!m_showGroupBoxWhenUnchecked) {
								try {	Parent.Controls.Remove (checkBox); }
								catch {}
								try {
									checkBox.Location = new Point (0,0);
									this.Controls.Add (checkBox);
								} catch {}
								this.Visible = true;
							}
							Control parentForm = null;
							// Walks up the parent chain to the containing Form so it can grow by
							// the same height, but only when the box actually gets taller.
							if (m_style == CheckGroupStyle.ExpandableWithForm && Height < m_expandedSize.Height) {														
								parentForm = Parent;
								while (! (parentForm is Form) && parentForm != null)
									parentForm = parentForm.Parent;
							}
							if (!firstPaint && m_animated && m_animationTime > 0) {
								m_targetSizeSettings = new TargetSizeSettings ();
								m_targetSizeSettings.Size = m_expandedSize;
								m_targetSizeSettings.ResizeParent = (m_style == CheckGroupStyle.ExpandableWithForm);
								m_targetSizeSettings.Visible = true;
								m_targetSizeSettings.CheckBoxLocation = new Point (8, 0);
								// Sets the height step so the change takes about AnimationTime:
								// growing from 23 to 200 with AnimationTime 100 and the 10 ms
								// interval gives 177 / 10 = 17.7, truncated to 17 pixels per tick
								// and kept at least 1.
								m_targetSizeSettings.HeightStep = (Int32) ((Single) (m_expandedSize.Height - Height) / ((Single) m_animationTime / (Single) timerGrowShrink.Interval));
								m_targetSizeSettings.HeightStep = m_targetSizeSettings.HeightStep > 0 ? m_targetSizeSettings.HeightStep : 1;
								// Divides the width change by a fifth of the height change:
								// growing from 120 to 300 wide while the height changes by 177
								// gives 180 / 35.4, truncated to 5 pixels per tick.
								m_targetSizeSettings.WidthStep = (Int32) ((Single) (m_expandedSize.Width - Width) / ((Single) (m_expandedSize.Height - Height) / 5));
								m_targetSizeSettings.WidthStep = m_targetSizeSettings.WidthStep > 0 ? m_targetSizeSettings.WidthStep : 1;
								m_targetSizeSettings.ParentForm = parentForm as Form;
								// Other children are pinned to Top|Left so anchoring does not
								// stretch or move them while the box resizes; their original
								// anchors are restored by the tick handler at the end.
								foreach (Control c in Controls) {
									if (!c.Equals (checkBox)) {
										m_targetSizeSettings.Anchors.Add (c, c.Anchor);
										c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
									}
								}
								timerGrowShrink.Enabled = true;
							}
							else {
								// Same pinning as the animated path, but the anchors are restored
								// right after the single resize.
								Dictionary<Control, AnchorStyles> anchors = new Dictionary<Control, AnchorStyles> ();
								foreach (Control c in Controls) {
									if (!c.Equals (checkBox)) {
										anchors.Add (c, c.Anchor);
										c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
									}
								}
								Size oldSize = Size;
								Size = m_expandedSize;
								if (parentForm != null)
									parentForm.Height = parentForm.Height + (Size.Height - oldSize.Height);
								checkBox.Location = new Point (8, 0);
								foreach (Control c in anchors.Keys)
									c.Anchor = anchors[c];
								if (CheckGroupBoxSizeChanged != null)
									CheckGroupBoxSizeChanged (oldSize, Size);
							}
						}
					}
					else {
						checkBox.TabIndex = TabIndex;
						// The collapsed height is the check box height plus 3 pixels while the box
						// stays visible, or exactly the check box height when it will be hidden.
						Int32 padding = (m_showGroupBoxWhenUnchecked) ? 3 : 0;
						// Collapses only when the box is larger than the check box, so a repeated
						// uncheck does not overwrite m_expandedSize with the small size.
						if (Height > checkBox.Height + padding || Width > checkBox.Width) {
							// Records the size to restore when the box is checked again.
							m_expandedSize = Size;
							Control parentForm = null;
							if (m_style == CheckGroupStyle.ExpandableWithForm) {
								parentForm = Parent;
								while (! (parentForm is Form) && parentForm != null)
									parentForm = parentForm.Parent;
							}
							if (!firstPaint && m_animated && m_animationTime > 0) {
								m_targetSizeSettings = new TargetSizeSettings ();
								m_targetSizeSettings.Size = new Size (checkBox.Width, checkBox.Height + padding);
								m_targetSizeSettings.ResizeParent = (m_style == CheckGroupStyle.ExpandableWithForm);
								m_targetSizeSettings.Visible = m_showGroupBoxWhenUnchecked;
								m_targetSizeSettings.CheckBoxLocation = new Point (0, 0);
								// Uses the same step rules as expanding, measured from the current
								// size down to the check box size.
								m_targetSizeSettings.HeightStep = (Int32) ((Single) (Height - checkBox.Height) / ((Single) m_animationTime / (Single) timerGrowShrink.Interval));
								m_targetSizeSettings.HeightStep = m_targetSizeSettings.HeightStep > 0 ? m_targetSizeSettings.HeightStep : 1;
								m_targetSizeSettings.WidthStep = (Int32) ((Single) (Width - checkBox.Width) / ((Single) (Height - checkBox.Height - padding) / 5));
								m_targetSizeSettings.WidthStep = m_targetSizeSettings.WidthStep > 0 ? m_targetSizeSettings.WidthStep : 1;
								m_targetSizeSettings.ParentForm = parentForm as Form;
								foreach (Control c in Controls) {
									if (!c.Equals (checkBox)) {
										m_targetSizeSettings.Anchors.Add (c, c.Anchor);
										c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
									}
								}
								timerGrowShrink.Enabled = true;
							}
							else {
								// Hides the box and moves the check box into the parent at the
								// box's location, so it stays where the header was.
								if (!m_showGroupBoxWhenUnchecked) {
									try {	Controls.Remove (checkBox); }
									catch {}
									try {
										checkBox.Location = Location;
										Parent.Controls.Add (checkBox);
									} catch {}
									this.Visible = false;
								}
								Dictionary<Control, AnchorStyles> anchors = new Dictionary<Control, AnchorStyles> ();
								foreach (Control c in Controls) {
									if (!c.Equals (checkBox)) {
										anchors.Add (c, c.Anchor);
										c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
									}
								}
								Size oldSize = Size;
								Size = new Size (checkBox.Width, checkBox.Height + padding);
								if (parentForm != null)
									parentForm.Height = parentForm.Height - (m_expandedSize.Height - Height);
								foreach (Control c in anchors.Keys)
									c.Anchor = anchors[c];
								if (CheckGroupBoxSizeChanged != null)
									CheckGroupBoxSizeChanged (oldSize, Size);
							}
						}
					}
					break;
				}
				// Nothing is resized; every child except the check box is enabled only while the
				// box is checked.
				case CheckGroupStyle.NonExpandable: {
					Boolean enabled = checkBox.Checked;
					foreach (Control c in Controls) {
						if (!c.Equals (checkBox))
							c.Enabled = enabled;
					}
					break;
				}
			}
		}

		#endregion Private methods


		#region Event handlers

		private void checkBox_CheckedChanged(object sender, System.EventArgs e) {
    Trace.LogEnter ("TargetSizeSettings", "checkBox_CheckedChanged");

			// The resize runs before CheckedChanged is raised; when animated it has only started
			// by the time handlers run.
			ResizeGroupBox (false);
			if (CheckedChanged != null)
				CheckedChanged (this, e);
		}

		private void CheckGroupBox_Paint (object sender, PaintEventArgs e) {
			// Runs once: measures the caption wrapped to the box width less 20, sets the check box
			// to that width plus 20 rounded up (text 87.3 wide gives 108), then applies the
			// initial state without animation.
			if (m_firstPaint) {
				m_firstPaint = false;
				Graphics g = checkBox.CreateGraphics ();
				if (g != null) {
					SizeF size = g.MeasureString (checkBox.Text, this.Font, this.Width - 20);
					checkBox.Width = (Int32) Math.Ceiling (size.Width + 20);
				}
				ResizeGroupBox (true);
			}
		}

		private void timerGrowShrink_Tick (object sender, EventArgs e) {
			if (m_targetSizeSettings != null) {
				// Stops once the size matches the target exactly; each step is limited to the
				// remaining distance so the size lands on it rather than overshooting.
				if (m_targetSizeSettings.Size == this.Size) {
					timerGrowShrink.Enabled = false;
					foreach (Control c in m_targetSizeSettings.Anchors.Keys)
						c.Anchor = m_targetSizeSettings.Anchors [c];
					// At the end of a collapse that hides the box, the check box moves into the
					// parent at the box's location.
					if (!m_targetSizeSettings.Visible) {
						try {	Controls.Remove (checkBox); }
						catch {}
						try {
							checkBox.Location = Location;
							Parent.Controls.Add (checkBox);
						} catch {}
					}
					// Re-enabled here; each step disables it so it cannot be toggled
					// mid-animation.
					checkBox.Enabled = true;
					this.Visible = m_targetSizeSettings.Visible;
					m_targetSizeSettings = null;
				}
				else {
					// Kept visible while animating, even for a collapse that will end hidden.
					this.Visible = true;
					checkBox.Enabled = false;
					Size oldSize = this.Size;
					// The check box slides one pixel per tick toward its target location.
					if (m_targetSizeSettings.CheckBoxLocation.X > checkBox.Left)
						checkBox.Left++;
					if (m_targetSizeSettings.CheckBoxLocation.Y > checkBox.Top)
						checkBox.Top++;
					// Each growth step is the full step or what remains, whichever is smaller, and
					// the parent form grows by the same height.
					if (m_targetSizeSettings.Size.Width > this.Width) {
						Int32 widthStep = (m_targetSizeSettings.Size.Width >= Width + m_targetSizeSettings.WidthStep) ? m_targetSizeSettings.WidthStep : m_targetSizeSettings.Size.Width - Width ;
						this.Width += widthStep;
					}
					if (m_targetSizeSettings.Size.Height > this.Height) {
						Int32 heightStep = (m_targetSizeSettings.Size.Height >= Height + m_targetSizeSettings.HeightStep) ? m_targetSizeSettings.HeightStep : m_targetSizeSettings.Size.Height - Height ;
						this.Height += heightStep;
						if (m_targetSizeSettings.ResizeParent && m_targetSizeSettings.ParentForm != null)
							m_targetSizeSettings.ParentForm.Height = m_targetSizeSettings.ParentForm.Height + heightStep;
					}
					if (m_targetSizeSettings.CheckBoxLocation.X < checkBox.Left)
						checkBox.Left--;
					if (m_targetSizeSettings.CheckBoxLocation.Y > checkBox.Top)
						checkBox.Top--;
					// Shrink steps are limited the same way, and the parent form shrinks by the
					// same height.
					if (m_targetSizeSettings.Size.Width < this.Width) {
						Int32 widthStep = (m_targetSizeSettings.Size.Width + m_targetSizeSettings.WidthStep <= Width) ? m_targetSizeSettings.WidthStep : Width - m_targetSizeSettings.Size.Width ;
						this.Width -= widthStep;
					}
					if (m_targetSizeSettings.Size.Height < this.Height) {
						Int32 heightStep = (m_targetSizeSettings.Size.Height + m_targetSizeSettings.HeightStep <= Height) ? m_targetSizeSettings.HeightStep : Height - m_targetSizeSettings.Size.Height ;
						this.Height -= heightStep;
						if (m_targetSizeSettings.ResizeParent && m_targetSizeSettings.ParentForm != null)
							m_targetSizeSettings.ParentForm.Height = m_targetSizeSettings.ParentForm.Height - heightStep;
					}
					// Raised once per tick with the size from before this step.
					if (CheckGroupBoxSizeChanged != null)
						CheckGroupBoxSizeChanged (oldSize, Size);
				}
			}
		}
		#endregion Event handlers


    #region Component Designer generated code
    
    /// <summary>
    /// Disposes the container holding the timer before the base group box.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      this.timerGrowShrink = new System.Windows.Forms.Timer(this.components);
      this.checkBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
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
      this.checkBox.BackColor = System.Drawing.Color.Transparent;
      this.checkBox.BackColorInternal = System.Drawing.Color.Transparent;
      this.checkBox.Location = new System.Drawing.Point(0, 0);
      this.checkBox.Name = "checkBox";
      this.checkBox.Size = new System.Drawing.Size(120, 20);
      this.checkBox.TabIndex = 0;
      this.checkBox.UseMnemonics = true;
      this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // CheckGroupBox
      // 
      appearance1.ForeColor = System.Drawing.Color.Transparent;
      this.HeaderAppearance = appearance1;
      this.Size = new System.Drawing.Size(160, 58);
      this.UseMnemonic = false;
      this.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.XP;
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.CheckGroupBox_Paint);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion Component Designer generated code


    /// <summary>
    /// Describes the end state of an animated resize and the child anchors to restore once it is
    /// reached.
    /// </summary>
    private class TargetSizeSettings {
			public Dictionary<Control, AnchorStyles> Anchors = new Dictionary<Control, AnchorStyles> ();
			public Size Size;
			public Point CheckBoxLocation;
			/// <summary>
			/// Whether the box stays visible at the end; false means the check box is moved into
			/// the parent when the animation finishes.
			/// </summary>
			public Boolean Visible;
			public Boolean ResizeParent;
			public Form ParentForm;
			public Int32 WidthStep;
			public Int32 HeightStep;

      public TargetSizeSettings () {
      }
		}
	}
}
