/*
 * Shows a borderless, topmost notification window in the bottom-right corner of the primary screen
 * that fades in, waits, fades out and then closes itself. Three WinForms timers hand control to
 * one another: the fade-in timer ends by calling restartBeforeFadeOutTimer, and the wait timer it
 * starts either restarts itself while the pointer is over the window or a drag is under way, or
 * starts the fade-out timer. At zero opacity the fade-out timer closes the form and ends the
 * thread's message loop. A nested handler, attached on the first Show, lets the user drag the
 * window by its child controls and, in solid mode, makes it fully opaque while hovered.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.Notification;
using ValdeZa.SpeechExec.Common.API;

using SpeechExec.Core.UI.WinForms.Styling;
#endregion

namespace ValdeZa.SpeechExec.UICommon.Forms
{
	public class FrmNotifyWindowBase : System.Windows.Forms.Form
	{
		#region vars

		private const double FADE_OUT_DURATION_MILLISEC = 500.0;
		private const int FADE_OUT_STEP_MILLISEC = 100;
		private const int WAIT_BEFORE_FADE_OUT_MILLISEC = 3000;

		/// <summary>
		/// Opacity ceiling in the range 0..1, and the fade state in milliseconds.
		/// m_CurrentFadeOutDurationMillisec counts down by m_FadeOutStep on each tick of the
		/// fade-in and fade-out timers.
		/// </summary>
		private double m_dMaxTransparency = 1.0;
		private int m_WaitTimeMillisecBeforeFadeOut = 3000;
		private double m_FadeOutDurationMillisec = 500;
		private double m_CurrentFadeOutDurationMillisec = 500;
		private int m_FadeOutStep = 100;
		protected System.Windows.Forms.PictureBox pictIcon;
		protected System.Windows.Forms.Label lblTitle;
		private IContainer components;
		private System.Windows.Forms.Timer m_timBeforeFadeOutTimer;
		private System.Windows.Forms.Timer m_timDuringFadeOutTimer;
		private System.Windows.Forms.Timer m_timFadeInTimer;
		protected NotifyWindowTitleBarPanel panTitleBar;
		private bool m_AutomaticallyClose = true;
		private bool m_SolidWhenMouseIsOver = false;
		/// <summary>
		/// Draws the one-pixel outer frame in OnPaintBackground.
		/// </summary>
		private readonly Pen WindowFramePen = new Pen(StyleConstants.DefaultFrameBorderColor);
		private bool m_ControlInitialized = false;
		protected System.Windows.Forms.Label lblText;

		#endregion vars

		#region events

		/// <summary>
		/// Raised only from fireContextMenuButtonClickEvent.
		/// </summary>
		[Browsable(true)]
		public event System.EventHandler ContextMenuButtonClick;

		/// <summary>
		/// Handlers may set Cancel to keep the window open when the close button is clicked.
		/// </summary>
		[Browsable(true)]
		public event CancelEventHandler CloseButtonClick;

		#endregion events

		#region properties

		[DefaultValue(false)]
		public bool SolidWhenMouseIsOver
		{
			get { return m_SolidWhenMouseIsOver; }
			set { m_SolidWhenMouseIsOver = value; }
		}

		[DefaultValue(true)]
		public bool AutomaticallyClose
		{
			get { return m_AutomaticallyClose; }
			set { m_AutomaticallyClose = value; }
		}

		/// <summary>
		/// Setting this stops any running fade and restarts the wait with the new value, and it can
		/// also reset the opacity to MaxTransparency.
		/// </summary>
		[DefaultValue(3000)]
		public int ShowBeforeFadeOut
		{
			get { return m_WaitTimeMillisecBeforeFadeOut; }
			set
			{
				m_WaitTimeMillisecBeforeFadeOut = value;
				restartBeforeFadeOutTimer();
			}
		}

		[DefaultValue(500.0)]
		public double FadeOutDuration
		{
			get { return m_FadeOutDurationMillisec; }
			set { m_FadeOutDurationMillisec = value; }
		}

		[DefaultValue(100)]
		public int FadeOutStep
		{
			get { return m_FadeOutStep; }
			set { m_FadeOutStep = value; }
		}

		public double MaxTransparency
		{
			get { return m_dMaxTransparency; }
			// Clamped, so 1.5 becomes 1 and -0.2 becomes 0.
			set { m_dMaxTransparency = Math.Max(0, Math.Min(value, 1)); }
		}

		public new double Opacity
		{
			get { return base.Opacity; }
			// The setter ignores the value, so callers cannot override the fade; use setOpacity
			// instead.
			set { return; }
		}

		public virtual string Title
		{
			get { return lblTitle.Text; }
			set { lblTitle.Text = value; }
		}

		public virtual string Text
		{
			get { return lblText.Text; }
			set { lblText.Text = value; }
		}

		public Image Image
		{
			set { pictIcon.Image = value; }
		}

		/// <summary>
		/// True while the left button is down and this form or any descendant holds mouse capture.
		/// </summary>
		protected bool Dragged
		{
			get { return isDragged(this); }
		}

		#endregion properties

		#region methods

		public FrmNotifyWindowBase()
		{
			InitializeComponent();

			lblTitle.BorderStyle = BorderStyle.None;
			lblTitle.ForeColor = StyleConstants.DefaultForeColor;

			lblText.BorderStyle = BorderStyle.None;
			lblText.ForeColor = StyleConstants.DefaultForeColor;

			BackColor = StyleConstants.DefaultWindowBackgroundColor;
			ShowInTaskbar = false;
		}

		public new void Show()
		{
			if (IsDisposed)
			{
				return;
			}

			// Places the window one pixel inside the primary screen's working area and makes it
			// topmost without activating it, so it does not take focus.
			Rectangle srWorkingArea = Screen.GetWorkingArea(Screen.PrimaryScreen.Bounds);
			// show in bottom right corner
			APIHelper.SetWindowPos(
				Handle,
				APIHelper.HWND_TOPMOST,
				srWorkingArea.Width - Width - 1,
				srWorkingArea.Bottom - Height - 1,
				Width,
				Height,
				APIHelper.SWP_NOACTIVATE);
			// Starts fully transparent so that the fade-in timer can raise the opacity.
			setOpacity(0.0);

			APIHelper.ShowWindow(Handle, APIHelper.SW_SHOWNOACTIVATE);
			TopMost = true;
			m_CurrentFadeOutDurationMillisec = m_FadeOutDurationMillisec;
			m_timFadeInTimer.Interval = m_FadeOutStep;
			m_timFadeInTimer.Start();

			// Runs once per instance: children get a transparent background over the painted
			// gradient, and the grabbing handler hooks the whole control tree. Changing
			// SolidWhenMouseIsOver after this does not add or remove the enter and leave hooks.
			if (!m_ControlInitialized)
			{
				m_ControlInitialized = true;
				foreach (Control childControl in Controls)
				{
					childControl.BackColor = Color.Transparent;
				}

				new NotifyWindowGrabingHandler(this);
			}
		}

		internal void setOpacity(double dNewOpacity)
		{
			// Skips the work when the value is unchanged, and ignores any exception thrown while
			// the form is being torn down.
			if (IsDisposed || Opacity == dNewOpacity)
			{
				return;
			}

			try
			{
				base.Opacity = dNewOpacity;
			}
			catch { }
		}

		private bool isDragged(Control c)
		{
			if (MouseButtons == MouseButtons.Left)
			{
				if (c.Capture)
				{
					return true;
				}

				foreach (Control childControl in c.Controls)
				{
					if (isDragged(childControl))
					{
						return true;
					}
				}
			}

			return false;
		}

		//this method is called also from member so it must be protected
		protected void restartDuringFadeOutTimer()
		{
			m_timBeforeFadeOutTimer.Stop();
			m_CurrentFadeOutDurationMillisec = m_FadeOutDurationMillisec;
			m_timDuringFadeOutTimer.Interval = m_FadeOutStep;
			m_timDuringFadeOutTimer.Start();
		}

		//this method is called also from member so it must be protected
		protected void restartBeforeFadeOutTimer()
		{
			restartBeforeFadeOutTimer(true);
		}

		//this method is called also from member so it must be protected
		protected void restartBeforeFadeOutTimer(bool reDrawOpacity)
		{
			m_timFadeInTimer.Stop();
			m_timDuringFadeOutTimer.Stop();
			m_timBeforeFadeOutTimer.Stop();

			m_timBeforeFadeOutTimer.Interval = m_WaitTimeMillisecBeforeFadeOut;

			// Without solid mode, opacity always returns to MaxTransparency. In solid mode it does
			// so only when asked to redraw, the pointer is not over the window and no drag is in
			// progress.
			if (!SolidWhenMouseIsOver
				||
				(reDrawOpacity && (!RectangleToScreen(DisplayRectangle).Contains(MousePosition) && !Dragged)))
			{
				setOpacity(MaxTransparency);
			}

			// With AutomaticallyClose off, the window stays open until the close button or other
			// code closes it.
			if (m_AutomaticallyClose)
			{
				m_timBeforeFadeOutTimer.Start();
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (IsDisposed)
			{
				return;
			}

			try
			{
				base.OnPaintBackground(e);
			}
			catch { }

			// The frame rectangle is one pixel smaller because DrawRectangle also paints the right
			// and bottom edges. The gradient then fills the inside, starting at (1,1).
			Rectangle rc = new Rectangle(0, 0, Width - 1, Height - 1);
			e.Graphics.DrawRectangle(WindowFramePen, rc);
			rc = new Rectangle(1, 1, rc.Width - 1, rc.Height - 1);
			using (LinearGradientBrush br = new LinearGradientBrush(rc, StyleConstants.DefaultGradientStartColor, StyleConstants.DefaultGradientEndColor, LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(br, rc);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// In solid mode, moving the pointer only restarts the wait and keeps the window fully
			// opaque; otherwise the opacity drops back to MaxTransparency.
			restartBeforeFadeOutTimer(!SolidWhenMouseIsOver);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			restartBeforeFadeOutTimer();
		}

		private void m_timFadeInTimer_Tick(object sender, System.EventArgs e)
		{
			m_timFadeInTimer.Stop();
			if (IsDisposed)
			{
				return;
			}

			m_CurrentFadeOutDurationMillisec -= m_FadeOutStep;
			// The fade-in runs twice as fast as the fade-out. With a duration of 500 and a step of
			// 100, the ticks give 0.4, 0.8 and then min(1.2, Max). The last value equals
			// MaxTransparency, which ends the fade-in.
			double dOp = Math.Min(((m_FadeOutDurationMillisec - m_CurrentFadeOutDurationMillisec) / m_FadeOutDurationMillisec) * 2.0, MaxTransparency);
			setOpacity(dOp);
			if (dOp != MaxTransparency)
			{
				m_timFadeInTimer.Start();
			}
			else
			{
				restartBeforeFadeOutTimer();
			}

			TopMost = true;
		}

		private void m_timDuringFadeOutTimer_Tick(object sender, System.EventArgs e)
		{
			m_timDuringFadeOutTimer.Stop();

			if (IsDisposed)
			{
				return;
			}

			m_CurrentFadeOutDurationMillisec -= m_FadeOutStep;

			// With a duration of 500 and a step of 100, the ticks give 0.8, 0.6, 0.4, 0.2 and then
			// 0, so the window closes after about five steps.
			double dOp = (double)m_CurrentFadeOutDurationMillisec / m_FadeOutDurationMillisec;
			if (dOp < 0.1)
			{
				dOp = 0.0;
			}

			setOpacity(MaxTransparency * dOp);
			if (dOp == 0.0)
			{
				Close();
				// Ends the message loop of the thread that runs this form.
				Application.ExitThread();
			}
			else
			{
				// Any later restart of the wait, for example when the pointer returns during the
				// fade, waits 2000 ms instead of the configured value.
				m_WaitTimeMillisecBeforeFadeOut = 2000;
				m_timDuringFadeOutTimer.Start();
			}
		}

		private void m_timBeforeFadeOutTimer_Tick(object sender, System.EventArgs e)
		{
			m_timBeforeFadeOutTimer.Stop();

			if (IsDisposed)
			{
				return;
			}

			//if the user is using the window right now we should not start fading out window
			if (RectangleToScreen(DisplayRectangle).Contains(MousePosition) || Dragged)
			{
				restartBeforeFadeOutTimer();
				return;
			}

			restartDuringFadeOutTimer();
		}

		/// <summary>
		/// Closes the window unless a CloseButtonClick handler sets Cancel.
		/// </summary>
		private void panCloseButton_Click(object sender, EventArgs e)
		{
			CancelEventArgs cea = new CancelEventArgs(false);
			fireCloseButtonClickEvent(cea);

			if (!cea.Cancel)
			{
				Close();
			}
		}

		private void panContextMenuButton_Click(object sender, EventArgs e)
		{
			fireContextMenuButtonClickEvent();
		}

		protected virtual void fireContextMenuButtonClickEvent()
		{
			if (ContextMenuButtonClick != null)
			{
				ContextMenuButtonClick(this, EventArgs.Empty);
			}
		}

		protected virtual void fireCloseButtonClickEvent(System.ComponentModel.CancelEventArgs e)
		{
			if (CloseButtonClick != null)
			{
				CloseButtonClick(this, e);
			}
		}

		private void FrmNotifyWindowBase_Deactivate(object sender, EventArgs e)
		{
			//if this form is present we need it stay top and be seen always
			TopMost = true;
		}

		protected override void Dispose(bool bDisposing)
		{
			// The container owns the three timers, so disposing it stops and releases them.
			if (bDisposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(bDisposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lblTitle = new System.Windows.Forms.Label();
			pictIcon = new System.Windows.Forms.PictureBox();
			this.m_timBeforeFadeOutTimer = new System.Windows.Forms.Timer(this.components);
			this.m_timDuringFadeOutTimer = new System.Windows.Forms.Timer(this.components);
			this.m_timFadeInTimer = new System.Windows.Forms.Timer(this.components);
			this.panTitleBar = new ValdeZa.SpeechExec.UICommon.Controls.Notification.NotifyWindowTitleBarPanel();
			this.lblText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(54, 18);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(374, 33);
			this.lblTitle.TabIndex = 1;
			// 
			// pictIcon
			// 
			this.pictIcon.Location = new System.Drawing.Point(7, 18);
			this.pictIcon.Name = "pictIcon";
			this.pictIcon.Size = new System.Drawing.Size(34, 33);
			this.pictIcon.TabIndex = 0;
			this.pictIcon.TabStop = false;
			// 
			// m_timBeforeFadeOutTimer
			// 
			this.m_timBeforeFadeOutTimer.Tick += new System.EventHandler(this.m_timBeforeFadeOutTimer_Tick);
			// 
			// m_timDuringFadeOutTimer
			// 
			this.m_timDuringFadeOutTimer.Tick += new System.EventHandler(this.m_timDuringFadeOutTimer_Tick);
			// 
			// m_timFadeInTimer
			// 
			this.m_timFadeInTimer.Tick += new System.EventHandler(this.m_timFadeInTimer_Tick);
			// 
			// panTitleBar
			// 
			this.panTitleBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panTitleBar.Location = new System.Drawing.Point(1, 1);
			this.panTitleBar.Name = "panTitleBar";
			this.panTitleBar.Size = new System.Drawing.Size(438, 8);
			this.panTitleBar.TabIndex = 10;
			// 
			// lblText
			// 
			this.lblText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblText.Location = new System.Drawing.Point(54, 51);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(374, 33);
			this.lblText.TabIndex = 11;
			// 
			// FrmNotifyWindowBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 145);
			this.ControlBox = false;
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.panTitleBar);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pictIcon);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmNotifyWindowBase";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.TopMost = true;
			this.Deactivate += new System.EventHandler(this.FrmNotifyWindowBase_Deactivate);
			((System.ComponentModel.ISupportInitialize)(this.pictIcon)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion methods

		/// <summary>
		/// Attaches itself to one control and recursively to its children. Each instance stays
		/// alive through the event handlers it subscribes.
		/// </summary>
		internal class NotifyWindowGrabingHandler
		{
			#region vars

			#region parent form
			FrmNotifyWindowBase m_parentForm;
			#endregion parent form
			#region prev mouse location
			Point m_prevMouseLocation = Point.Empty;
			#endregion prev mouse location

			#endregion vars

			#region methods

			#region constructor
			internal NotifyWindowGrabingHandler(Control c)
			{
				//search up for parent form
				Control ctl = c;
				// Walks up the parent chain. If no FrmNotifyWindowBase is found, ctl ends at the
				// topmost parent, the cast yields null and nothing is hooked.
				while (!(ctl is FrmNotifyWindowBase))
				{
					if (ctl.Parent == null)
					{
						break;
					}

					ctl = ctl.Parent;
				}
				m_parentForm = ctl as FrmNotifyWindowBase;

				//if no form was found
				if (m_parentForm == null)
				{
					return;
				}

				if (m_parentForm.SolidWhenMouseIsOver)
				{
					c.MouseEnter += new System.EventHandler(c_MouseEnter);
					c.MouseLeave += new System.EventHandler(c_MouseLeave);
				}

				// Button panels and link labels keep their own mouse handling. Neither they nor
				// their children get drag hooks.
				if (c is NotifyWindowButtonPanelBase ||
					c is LinkLabel)
				{
					return;
				}

				c.MouseMove += new System.Windows.Forms.MouseEventHandler(control_MouseMove);
				foreach (Control childControl in c.Controls)
				{
					new NotifyWindowGrabingHandler(childControl);
				}
			}

			private void c_MouseLeave(object sender, EventArgs e)
			{
				//if the window should keep fading out we should start it
				if (m_parentForm != null
					&&
					m_parentForm.SolidWhenMouseIsOver
					&&
					!m_parentForm.RectangleToScreen(m_parentForm.DisplayRectangle).Contains(MousePosition)
					&& !m_parentForm.Dragged)
				{
					m_parentForm.setOpacity(m_parentForm.MaxTransparency);
				}
			}

			private void c_MouseEnter(object sender, EventArgs e)
			{
				if (m_parentForm != null && m_parentForm.SolidWhenMouseIsOver)
				{
					// Full opacity while hovered, even when MaxTransparency is lower.
					m_parentForm.setOpacity(1.0);
				}
			}
			#endregion constructor

			#region mouse move
			private void control_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				Control c = sender as Control;
				Point p = MousePosition;

				//check if the grip is dragged by user
				if (c != null
					&& c.Capture
					&& MouseButtons == System.Windows.Forms.MouseButtons.Left
					&& m_prevMouseLocation != Point.Empty
					&& p != m_prevMouseLocation)
				{
					//move all window this way
					int offsetX = p.X - m_prevMouseLocation.X;
					int offsetY = p.Y - m_prevMouseLocation.Y;

					Rectangle grabingFormBounds = m_parentForm.Bounds;

					Point offset = new Point(offsetX, offsetY);
					Point location = grabingFormBounds.Location;
					location.Offset(offset);

					grabingFormBounds.Location = location;
					grabingFormBounds = constrainNewFormBoundsToScreen(grabingFormBounds, p);

					m_parentForm.Location = grabingFormBounds.Location;
				}

				//save the location of pointer
				m_prevMouseLocation = p;
			}

			private Rectangle constrainNewFormBoundsToScreen(Rectangle formBounds, Point screenMousePosition)
			{
				Screen captureScreen = Screen.FromPoint(screenMousePosition);

				// Clamps each edge between the working-area origin and the far edge minus the form
				// size. With X=0, Width=1920 and a 440-wide form, a left of 1500 becomes 1480. If
				// the form is wider than the working area, the outer Max puts it at the origin.
				int left = Math.Max(captureScreen.WorkingArea.X, Math.Min(captureScreen.WorkingArea.X + captureScreen.WorkingArea.Width - formBounds.Width, formBounds.Left));
				int top = Math.Max(captureScreen.WorkingArea.Y, Math.Min(captureScreen.WorkingArea.Y + captureScreen.WorkingArea.Height - formBounds.Height, formBounds.Top));

				Rectangle adjustedRectangle = formBounds;
				adjustedRectangle.Location = new Point(left, top);

				return adjustedRectangle;
			}
			#endregion mouse move

			#endregion methods
		}
	}
}
