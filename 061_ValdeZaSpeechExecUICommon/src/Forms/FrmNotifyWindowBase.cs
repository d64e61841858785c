/*
 * Shows a borderless notification window at the lower right of the primary screen without
 * activating it, fades it in, keeps it up for a while, then fades it out and closes it. Three
 * WinForms timers hand control on to each other: the fade-in timer raises opacity until
 * MaxTransparency and calls restartBeforeFadeOutTimer, the wait timer then either waits again
 * (pointer over the window or a drag in progress) or starts the fade-out timer, and that timer
 * lowers opacity until it closes the form. Mouse moves and leaves on the form restart the wait. A
 * nested handler hooks the form and its child controls so the user can drag the window within the
 * screen under the pointer, and can make it opaque while hovered. The close and context-menu
 * buttons raise events, and a handler can cancel the close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.Notification;
using ValdeZa.SpeechExec.Common.API;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
  public partial class FrmNotifyWindowBase : FrmBase
  {
    #region Constants

    /// <summary>
    /// One duration serves both fades, with FADE_OUT_STEP_MILLISEC as tick interval and decrement:
    /// at 3000 and 100, fade-in reaches full opacity after 30 ticks and fade-out closes after 28
    /// ticks.
    /// </summary>
    private const double FADE_OUT_DURATION_MILLISEC = 3000.0f;
    private const int FADE_OUT_STEP_MILLISEC = 100;
    private const int WAIT_BEFORE_FADE_OUT_MILLISEC = 3000;

    #endregion // Constants

    #region Event

    /// <summary>
    /// Whether anything subscribes at Show time decides whether the context-menu button stays
    /// visible.
    /// </summary>
    [Browsable( true )]
    public event EventHandler ContextMenuButtonClick;
    [Browsable( true )]
    public event CancelEventHandler CloseButtonClick;

    #endregion // Event

    #region Properties

    /// <summary>
    /// Colour of the one-pixel frame drawn in OnPaintBackground.
    /// </summary>
    private readonly Pen WindowFramePen = new Pen( StyleConstants.DefaultFrameBorderColor );

    /// <summary>
    /// Read by NotifyWindowGrabingHandler when it is built during the first Show, so hover
    /// enter/leave handlers are attached only if this is true by then; later changes still affect
    /// OnMouseMove and restartBeforeFadeOutTimer.
    /// </summary>
    private bool m_SolidWhenMouseIsOver = false;
    /// <summary>
    /// Guards the one-time setup in Show, so showing again does not attach a second set of drag
    /// handlers.
    /// </summary>
    private bool m_ControlInitialized;

    [DefaultValue( false )]
    public bool SolidWhenMouseIsOver
    {
      get
      {
        return this.m_SolidWhenMouseIsOver;
      }
      set
      {
        this.m_SolidWhenMouseIsOver = value;
      }
    }

    /// <summary>
    /// Opacity ceiling of the window (1 is fully opaque); fade-in stops here and fade-out scales
    /// from it.
    /// </summary>
    private double m_dMaxTransparency = 1;

    /// <summary>
    /// Overwritten with 2000 by the fade-out tick, so once a fade-out has started, later waits no
    /// longer use ShowBeforeFadeOut.
    /// </summary>
    private int m_WaitTimeMillisecBeforeFadeOut = WAIT_BEFORE_FADE_OUT_MILLISEC;
    private double m_FadeOutDurationMillisec = FADE_OUT_DURATION_MILLISEC;
    /// <summary>
    /// Remaining-time counter shared by fade-in and fade-out; reset to the full duration at Show
    /// and in restartDuringFadeOutTimer.
    /// </summary>
    private double m_CurrentFadeOutDurationMillisec = FADE_OUT_DURATION_MILLISEC;
    private int m_FadeOutStep = FADE_OUT_STEP_MILLISEC;
    /// <summary>
    /// When false the wait timer is never started, so the window stays until closed.
    /// </summary>
    private bool m_AutomaticallyClose = true;

    [DefaultValue( true )]
    public bool AutomaticallyClose
    {
      get
      {
        return this.m_AutomaticallyClose;
      }
      set
      {
        this.m_AutomaticallyClose = value;
      }
    }

    /// <summary>
    /// Applied as the wait timer interval at the next restartBeforeFadeOutTimer; a WinForms Timer
    /// rejects intervals below 1.
    /// </summary>
    [DefaultValue( WAIT_BEFORE_FADE_OUT_MILLISEC )]
    public int ShowBeforeFadeOut
    {
      get
      {
        return this.m_WaitTimeMillisecBeforeFadeOut;
      }
      set
      {
        this.m_WaitTimeMillisecBeforeFadeOut = value;
      }
    }

    /// <summary>
    /// Read when a fade starts (Show, restartDuringFadeOutTimer) and used as the divisor in both
    /// tick handlers.
    /// </summary>
    [DefaultValue( FADE_OUT_DURATION_MILLISEC )]
    public double FadeOutDuration
    {
      get
      {
        return this.m_FadeOutDurationMillisec; 
      }
      set
      {
        this.m_FadeOutDurationMillisec = value; 
      }
    }

    /// <summary>
    /// Serves both as every fade timer's interval and as the amount subtracted from the remaining
    /// time per tick.
    /// </summary>
    [DefaultValue( FADE_OUT_STEP_MILLISEC )]
    public int FadeOutStep
    {
      get
      {
        return this.m_FadeOutStep; 
      }
      set
      {
        this.m_FadeOutStep = value; 
      }
    }

    public double MaxTransparency
    {
      get
      {
        return this.m_dMaxTransparency;
      }
      set
      {
        // Clamped to 0..1, e.g. 1.5 becomes 1 and -0.2 becomes 0.
        this.m_dMaxTransparency = Math.Max( 0, Math.Min( value, 1 ) );
      }
    }

    /// <summary>
    /// Hides Form.Opacity and ignores writes so callers cannot override the fade; this only applies
    /// through this type, and setOpacity writes base.Opacity directly.
    /// </summary>
    public new double Opacity
    {
      get
      {
        return base.Opacity;
      }
      set
      {
        /** do not allow this through this implementation */
      }
    }
    
    public virtual string Title
    {
        get
        {
            return lblTitle.Text;
        }
        set
        {
            lblTitle.Text = value;
        }
    }

    public Image Image
    {
      set
      {
        this.pictIcon.Image = value;
      }
    }

    /// <summary>
    /// True while the left button is held and the form or any nested control has mouse capture.
    /// </summary>
    protected bool Dragged
    {
      get
      {
        return isDragged( this );
      }
    }

    #endregion // Properties

    #region Constructors

    public FrmNotifyWindowBase()
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "FrmNotifyWindowBase" );

      this.InitializeComponent();

      this.lblTitle.ForeColor = StyleConstants.DefaultForeColor;
      this.BackColor = StyleConstants.DefaultWindowBackgroundColor;

      this.RestoreSizeInFirstPaint = false;
    }

    #endregion // Constructors

    #region Override methods

    public override void Show()
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "Show" );

      if ( this.IsDisposed ) return;

      // Ensures window is at lower right, with respect to available space
      Rectangle toolArea = Screen.GetWorkingArea( Screen.PrimaryScreen.Bounds );
      // Example: with a 1920x1040 working area and this 440x145 form, the window goes to (1479,
      // 894) and is not activated.
      APIHelper.SetWindowPos( this.Handle, -1, toolArea.Width - this.Width - 1,
        toolArea.Bottom - this.Height - 1, this.Width, this.Height,
        (uint)APIHelper.SWP.NOACTIVATE );

      // Window shows without activation
      setOpacity( 0 );
      // Opacity is set to 0 first so the window appears invisible and the fade-in starts from
      // nothing.
      APIHelper.ShowWindow( this.Handle, 4/*SW_SHOWNOACTIVATE*/ );
      TopMost = true;

      // Fade-in counts the same remaining-time counter down from the full duration.
      this.m_CurrentFadeOutDurationMillisec = this.m_FadeOutDurationMillisec; 
      this.m_timFadeInTimer.Interval = this.m_FadeOutStep; 
      this.m_timFadeInTimer.Start();

      if ( !this.m_ControlInitialized )
      {
        this.m_ControlInitialized = true;

        // Access all (contained) controls, for making backgrounds transparent
        foreach( Control c in this.Controls )
        {
          // Makes children transparent so the gradient painted in OnPaintBackground shows behind
          // them.
          c.BackColor = System.Drawing.Color.Transparent;
        }

        // Allow dragging window by clicking and dragging any part of it
        /* NOTE: This object leaves no dangling references, so no variable assignment is done */
        new NotifyWindowGrabingHandler( this );
      }

      // Subscribing after Show does not make the button visible again.
      if ( ContextMenuButtonClick == null ) this.panContextMenuButton.Visible = false;
    }

    /// <summary>
    /// Overridden to do nothing besides tracing.
    /// </summary>
    public override void ShowHelp()
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "ShowHelp" );
    }

    #endregion // Override methods

    #region Public logic

    internal void setOpacity( double dNewOpacity )
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "setOpacity", "{0}", dNewOpacity );

      // Skips disposed forms and unchanged values; exceptions from setting Opacity are swallowed.
      if ( this.IsDisposed || base.Opacity == dNewOpacity ) return;

      try
      {
        base.Opacity = dNewOpacity;
      }
      catch { }
    }

    #endregion

    #region Private logic

    /// <summary>
    /// One instance per control, kept alive by the delegates it subscribes to that control's
    /// events; the constructor recurses into child controls.
    /// </summary>
    internal class NotifyWindowGrabingHandler
    {
      private FrmNotifyWindowBase m_parentForm;
      private Point m_prevMouseLocation = Point.Empty;

      internal NotifyWindowGrabingHandler( Control c )
      {
        Trace.LogEnter( "NotifyWindowGrabingHandler", "NotifyWindowGrabingHandler" );

        // Walks up the parents to the owning notify form; if there is none, nothing is attached.
        Control tempc = c;
        while ( !( tempc is FrmNotifyWindowBase ) )
        {
          if ( tempc.Parent == null ) break;
          tempc = tempc.Parent;
        }
        m_parentForm = tempc as FrmNotifyWindowBase;
        if ( m_parentForm == null ) return;

        if ( m_parentForm.SolidWhenMouseIsOver )
        {
          // Attach handlers to change back from solid when mouse leaves window
          c.MouseEnter += new EventHandler( c_MouseEnter );
          c.MouseLeave += new EventHandler( c_MouseLeave );
        }

        // Buttons and link labels keep their own click behaviour: they are not draggable and their
        // children are not visited, though hover handlers are already attached.
        if ( c is NotifyWindowButtonPanelBase || c is LinkLabel ) return;
        c.MouseMove += new MouseEventHandler( control_MouseMove );

        foreach( Control ctrl in c.Controls )
        {
          new NotifyWindowGrabingHandler( ctrl );
        }
      }

      private void c_MouseLeave( object sender, EventArgs e )
      {
        Trace.LogEnter( "NotifyWindowGrabingHandler", "c_MouseLeave" );

        // MouseLeave also fires when the pointer moves from one child to another, so opacity
        // returns to the ceiling only if the pointer has left the form's screen rectangle and no
        // drag is running.
        if ( m_parentForm != null && m_parentForm.SolidWhenMouseIsOver )
        {
          // Avoid bugs caused by mouse moving over region defined by other child controls
          Rectangle screenRect = m_parentForm.RectangleToScreen( m_parentForm.DisplayRectangle );
          if ( screenRect.Contains( Control.MousePosition ) || m_parentForm.Dragged ) return;

          m_parentForm.setOpacity( m_parentForm.MaxTransparency );
        }
      }

      private void c_MouseEnter( object sender, EventArgs e )
      {
        Trace.LogEnter( "NotifyWindowGrabingHandler", "c_MouseEnter" );

        if ( m_parentForm != null && m_parentForm.SolidWhenMouseIsOver )
        {
          m_parentForm.setOpacity( 1 );
        }
      }

      /// <summary>
      /// Uses the screen mouse position, so the delta does not depend on which control raised the
      /// event or on the window moving under the pointer.
      /// </summary>
      private void control_MouseMove( object sender, MouseEventArgs e )
      {
        Trace.LogEnter( "NotifyWindowGrabingHandler", "control_MouseMove" );

        Control c = sender as Control;
        Point currPos = Control.MousePosition;

        // Must visibly drag window, but only if dragging with left button
        if ( c != null && c.Capture && Control.MouseButtons == MouseButtons.Left )
        {
          // Point.Empty means no previous position yet, so the first move only records the
          // position; a pointer at screen (0,0) is treated the same way.
          if ( m_prevMouseLocation != Point.Empty && currPos != m_prevMouseLocation )
          {
            // Move mouse by delta, but constrain on screen
            int dx = currPos.X - m_prevMouseLocation.X;
            // Example: previous (500,300), current (510,295) gives dx 10, dy -5, moving a form at
            // (1479,894) to (1489,889) before clamping.
            int dy = currPos.Y - m_prevMouseLocation.Y;
            Rectangle currBounds = m_parentForm.Bounds;
            Point pt = new Point( dx, dy );
            Point ptDest = currBounds.Location;
            ptDest.Offset( pt );
            currBounds.Location = ptDest;
            currBounds = constrainNewFormBoundsToScreen( currBounds, currPos );
            m_parentForm.Location = currBounds.Location;
          }
        }
        // Recorded on every move, even without a drag, so a drag measures from the last hover
        // position.
        m_prevMouseLocation = currPos;
      }

      private Rectangle constrainNewFormBoundsToScreen( Rectangle formBounds, Point screenMousePosition )
      {
        Trace.LogEnter( "NotifyWindowGrabingHandler", "constrainNewFormBoundsToScreen" );

        // The working area comes from the screen under the pointer, so dragging to another monitor
        // changes the bounds.
        Screen curScreen = Screen.FromPoint( screenMousePosition );
        // Example: working area X 0 and width 1920 with a 440-wide form allows Left from 0 to
        // 1480, so 1500 becomes 1480 and -20 becomes 0; for a form wider than the area, Max puts
        // it at the left edge.
        int xPosNew = Math.Max( curScreen.WorkingArea.X,
          Math.Min( curScreen.WorkingArea.X + curScreen.WorkingArea.Width - formBounds.Width, formBounds.Left ) );
        int yPosNew = Math.Max( curScreen.WorkingArea.Y,
          Math.Min( curScreen.WorkingArea.Y + curScreen.WorkingArea.Height - formBounds.Height, formBounds.Top ) );

        Rectangle res = formBounds;
        res.Location = new Point( xPosNew, yPosNew );
        return res;
      }
    }

    /// <summary>
    /// Searches the control tree for mouse capture, only while the left button is down.
    /// </summary>
    private bool isDragged( System.Windows.Forms.Control c )
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "isDragged" );

      if ( System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left )
      {
        if ( c.Capture ) return true;
        foreach( System.Windows.Forms.Control inner in c.Controls )
        {
          if ( isDragged( inner ) ) return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Ends the wait and starts fade-out from the full duration, which then scales opacity down
    /// from MaxTransparency.
    /// </summary>
    protected void restartDuringFadeOutTimer()
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "restartDuringFadeOutTimer" );

      this.m_timBeforeFadeOutTimer.Stop();
      this.m_CurrentFadeOutDurationMillisec = this.m_FadeOutDurationMillisec; 
      this.m_timDuringFadeOutTimer.Interval = this.m_FadeOutStep; 
      this.m_timDuringFadeOutTimer.Start();
    }

    protected void restartBeforeFadeOutTimer()
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "restartBeforeFadeOutTimer" );

      this.restartBeforeFadeOutTimer( true );
    }

    protected void restartBeforeFadeOutTimer( bool reDrawOpacity )
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "restartBeforeFadeOutTimer", "{0}", reDrawOpacity );

      // All three timers stop, so any fade in progress is cut off; a mouse move during fade-in
      // jumps opacity to the ceiling when hover-solid is off.
      this.m_timFadeInTimer.Stop();
      this.m_timDuringFadeOutTimer.Stop();
      this.m_timBeforeFadeOutTimer.Stop();
      this.m_timBeforeFadeOutTimer.Interval = this.m_WaitTimeMillisecBeforeFadeOut;

      // Transparency is set again if the feature is disabled, or when asked to redraw while the
      // pointer is not over the window and no drag is in progress
      if ( !this.SolidWhenMouseIsOver || ( reDrawOpacity && 
        ( !this.RectangleToScreen( this.DisplayRectangle ).Contains( Control.MousePosition ) && !Dragged ) ) )
      {
        this.setOpacity( this.MaxTransparency );
      }

      if ( m_AutomaticallyClose )
      {
        this.m_timBeforeFadeOutTimer.Start();
    }
    }

    #endregion // Private logic

    /// <summary>
    /// Clipped to the window by the fade and paint timing, the base painting is attempted first and
    /// any exception from it is ignored.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "OnPaintBackground" );

      if ( this.IsDisposed ) return;

      try { base.OnPaintBackground( e ); }
      catch { }
      
      // Width-1 and Height-1 keep the outline inside the window; at 440x145 the frame is
      // (0,0,439,144) and the gradient fills (1,1,438,143) inside it.
      Rectangle displayRect = new Rectangle(0, 0, Width - 1, Height - 1);
      e.Graphics.DrawRectangle( this.WindowFramePen, displayRect );
      displayRect = new Rectangle( 1, 1, displayRect.Width - 1, displayRect.Height - 1 );
      using ( LinearGradientBrush gradientBrush = new LinearGradientBrush( displayRect,
        StyleConstants.DefaultGradientStartColor, StyleConstants.DefaultGradientEndColor, LinearGradientMode.Vertical ) )
      {
        e.Graphics.FillRectangle( gradientBrush, displayRect );
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      // With hover-solid on, false is passed so moving over the form does not make it translucent
      // again.
      restartBeforeFadeOutTimer(!m_SolidWhenMouseIsOver);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "OnMouseLeave" );

      base.OnMouseLeave(e);
      // Opacity is reset unless the pointer is still inside the form's rectangle (e.g. over a
      // child) or a drag is running.
      restartBeforeFadeOutTimer( true );
    }
    
    private void m_timFadeInTimer_Tick(object sender, EventArgs e)
    {
      // Each tick stops the timer and restarts it only to continue, so the timer runs one step at
      // a time.
      this.m_timFadeInTimer.Stop();
      if ( this.IsDisposed ) return;

      this.m_CurrentFadeOutDurationMillisec = this.m_CurrentFadeOutDurationMillisec - this.m_FadeOutStep;
      // Example with 3000/100: the first tick gives 100/3000 ≈ 0.033, the thirtieth gives 1.0;
      // capping at MaxTransparency makes the equality check below end the fade.
      double dOpacity = (this.m_FadeOutDurationMillisec - this.m_CurrentFadeOutDurationMillisec) / 
        this.m_FadeOutDurationMillisec;
      dOpacity = Math.Min( dOpacity, this.MaxTransparency );
      setOpacity( dOpacity );
      if ( dOpacity != this.MaxTransparency )
      {
        this.m_timFadeInTimer.Start();
      }
      else
      {
        restartBeforeFadeOutTimer();
      }

      // Reasserted on each tick to keep the window above others.
      TopMost = true;
    }

    private void m_timDuringFadeOutTimer_Tick(object sender, EventArgs e)
    {
      this.m_timDuringFadeOutTimer.Stop();
      if ( this.IsDisposed ) return;

      this.m_CurrentFadeOutDurationMillisec = this.m_CurrentFadeOutDurationMillisec - this.m_FadeOutStep; 
      // Example with 3000/100: tick 27 gives 0.1 and tick 28 gives 0.067, which becomes 0 and
      // closes the form.
      double dOpacity = this.m_CurrentFadeOutDurationMillisec / this.m_FadeOutDurationMillisec; 
      if ( dOpacity < 0.1 ) dOpacity = 0;
      setOpacity( this.MaxTransparency * dOpacity );
      if ( dOpacity == 0 )
      {
        this.Close();
      }
      else
      {
        // Later waits, after the pointer interrupts this fade, last 2000 ms.
        this.m_WaitTimeMillisecBeforeFadeOut = 2000;
      this.m_timDuringFadeOutTimer.Start();      
    }
    }

    private void m_timBeforeFadeOutTimer_Tick(object sender, EventArgs e)
    {
      this.m_timBeforeFadeOutTimer.Stop();
      if ( this.IsDisposed ) return;

      // Hovering or dragging postpones the fade-out by another full wait.
      if ( this.RectangleToScreen( this.DisplayRectangle ).Contains( Control.MousePosition ) || Dragged )
      {
        restartBeforeFadeOutTimer();
      }
      else
      {
        restartDuringFadeOutTimer();
      }
    }

    private void panCloseButton_Click(object sender, EventArgs e)
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "panCloseButton_Click" );

      // A CloseButtonClick handler can set Cancel to keep the window open.
      CancelEventArgs args = new CancelEventArgs( false );
      fireCloseButtonClickEvent( args );
      if ( !args.Cancel )
      {
        Close();
      }
    }

    private void panContextMenuButton_Click( object sender, EventArgs e )
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "panContextMenuButton_Click" );

      fireContextMenuButtonClickEvent();
    }

    /// <summary>
    /// Virtual so derived forms can change how the button click is reported.
    /// </summary>
    protected virtual void fireContextMenuButtonClickEvent()
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "fireContextMenuButtonClickEvent" );

      if ( ContextMenuButtonClick != null )
      {
        ContextMenuButtonClick( this, EventArgs.Empty );
      }
    }

    protected virtual void fireCloseButtonClickEvent( CancelEventArgs e )
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "fireCloseButtonClickEvent" );

      if ( CloseButtonClick != null )
      {
        CloseButtonClick( this, e );
      }
    }

    private void FrmNotifyWindowBase_Deactivate( object sender, EventArgs e )
    {
      Trace.LogEnter( "FrmNotifyWindowBase", "FrmNotifyWindowBase_Deactivate" );

      // Keeps the window top-most after another window is activated.
      TopMost = true;
    }
  }
}
