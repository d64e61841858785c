/*
 * Implements a group box whose header is a check box. Toggling the check either enables and
 * disables the child controls, or collapses the box down to the check box and expands it back. A
 * change of Checked reaches ResizeGroupBox through the check box's CheckedChanged handler, and the
 * first paint calls it once without animation. Collapsing remembers the current size in
 * m_expandedSize, and expanding only restores that size, so a box must collapse before it can
 * expand. An animated resize stores a target in m_targetSizeSettings and lets a 10 ms timer step
 * toward it, optionally growing or shrinking the enclosing form by the same height.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ValdeZa.SpeechExec.Internal;
using Infragistics.Win;
using Infragistics.Win.Misc;
using SpeechExec.Core.UI.WinForms.Styling;
using SpeechExec.Core.UI.WinForms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
  /// <summary>
  /// Derives from the Infragistics UltraGroupBox; the box's caption is shown by the check box
  /// rather than the group box header.
  /// </summary>
  public class CheckGroupBox: UltraGroupBox
  {
    #region Private structures
    /// <summary>
    /// Target of a running animated resize. The tick handler steps toward Size, restores Anchors
    /// and applies Visible when it arrives, and changes ParentForm's height alongside when
    /// ResizeParent is set.
    /// </summary>
    private class TargetSizeSettings
    {
      public Size Size;
      /// <summary>
      /// Position the check box is nudged toward one pixel per tick: (8,0) when expanding, (0,0)
      /// when collapsing.
      /// </summary>
      public Point CheckBoxLocation;
      /// <summary>
      /// Visibility applied when the target is reached; false also moves the check box onto the
      /// parent.
      /// </summary>
      public bool Visible;
      public bool ResizeParent;
      /// <summary>
      /// Original anchors of the children, held while they are pinned to Top|Left during the
      /// resize.
      /// </summary>
      public Dictionary<Control, AnchorStyles> Anchors   = new Dictionary<Control, AnchorStyles>();
      public Form                              ParentForm;
      /// <summary>
      /// Pixels per tick; both are forced to at least 1.
      /// </summary>
      public int                               WidthStep;
      public int                               HeightStep;
    }

    /// <summary>
    /// Header check box; its checked state is this control's Checked value and its caption is Text.
    /// </summary>
    protected ExecCheckBoxCommonStyle checkBox;
    #endregion

    #region Private fields

    private bool               m_animated;
    private int                m_animationTime;
    private CheckGroupStyle    m_style;
    private bool               m_showGroupBoxWhenUnchecked;
    /// <summary>
    /// True until the first Paint, which measures the caption and performs the initial unanimated
    /// resize.
    /// </summary>
    private bool               m_firstPaint;
    /// <summary>
    /// Size recorded at the last collapse; it stays empty until then, which blocks expanding.
    /// </summary>
    private Size               m_expandedSize;
    /// <summary>
    /// Non-null only while an animated resize is in progress.
    /// </summary>
    private TargetSizeSettings m_targetSizeSettings;

    /// <summary>
    /// Heights saved by Hidden so that unhiding restores them.
    /// </summary>
    private int                _oldGroupBoxHeight;
    private int                _oldCheckBoxHeight;
    private bool               _hidden;
    #endregion

    /// <summary>
    /// Event generated, when the value of the Check cahnged.
    /// </summary>
    [Browsable( true )]
    [Description( "Occurs whenever the Check property is changed." )]
    public event System.EventHandler CheckedChanged;
    /// <summary>
    /// Event generated, when the value of the CheckGroupBoxSize cahnged.
    /// </summary>
    [Browsable( true )]
    [Description( "Occurs whenever the CheckGroupBox grow/shrink because of its checked state is changed." )]
    public event SizeChangedEventHandler CheckGroupBoxSizeChanged;

    #region Construction
    /// <summary>
    /// Initializes a new instance of the CheckedGroupBox 
    /// class with default setting.
    /// </summary>
    public CheckGroupBox()
    {
      Trace.LogEnter("TargetSizeSettings", "CheckGroupBox");
      InitializeComponent();

      // The check box's designer size (120x20) is multiplied by the factor
      // DpiHelper.GetScaleFactor returns, truncated to whole pixels.
      float scaleFactor              = DpiHelper.GetScaleFactor( true );
      checkBox.Width                 = (int) ( checkBox.Width * scaleFactor );
      checkBox.Height                = (int) ( checkBox.Height * scaleFactor );

      // These defaults match the DefaultValue attributes of the properties below.
      m_animated                     = true;
      m_animationTime                = 100;
      m_style                        = CheckGroupStyle.Expandable;
      m_showGroupBoxWhenUnchecked    = true;
      m_firstPaint                   = true;
    }
    #endregion

    #region Public properties
    [Browsable( true )]
    [DefaultValue( true )]
    [Description( "Indicates whether show the groupbox when it is unchecked." )]
    public bool ShowGroupBoxWhenUnchecked
    {
      set { m_showGroupBoxWhenUnchecked = value; }
      get { return m_showGroupBoxWhenUnchecked; }
    }
    [Browsable( true )]
    [DefaultValue( false )]
    [Description( "Indicates whether the component is in Checked state." )]
    public bool Checked
    {
      // Setting this changes the check box, whose CheckedChanged handler resizes the group box and
      // raises this control's CheckedChanged.
      set { checkBox.Checked = value; }
      get { return checkBox.Checked; }
    }
    [Browsable( true )]
    [Localizable( true )]
    public new string Text
    {
      // Hides the inherited Text, so the caption lives on the check box.
      set { checkBox.Text = value; }
      get { return checkBox.Text; }
    }
    /// <summary>
    /// Gets or sets the CheckGroupStyle of the CheckGroupBox.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( CheckGroupStyle.Expandable )]
    [Description("CheckGroupStyle of the GroupBox.")]
    public CheckGroupStyle Style
    {
      // Read only when ResizeGroupBox runs, so a change takes effect at the next check change.
      set { m_style = value; }
      get { return m_style; }
    }
    /// <summary>
    /// Gets or sets whether the control grows/shrinks with animation if in Expandable style.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( true )]
    [Description("Indicates whether the control grows/shrinks with animation if in Expandable style.")]
    public bool Animated
    {
      set { m_animated = value; }
      get { return m_animated; }
    }
    /// <summary>
    /// Gets or sets the animation time in ms of grow/shrink.
    /// </summary>
    [Browsable( true )]
    [DefaultValue( 100 )]
    [Description("Specifies the animation time (in ms) of grow/shrink. Must be multiply of 10.")]
    public int AnimationTime
    {
      set 
      { 
        // Rounds down to a multiple of the 10 ms timer interval; for example, 155 becomes 150.
        // Anything below 10 becomes 0 and switches animation off.
        m_animationTime = value - (value % 10);
        m_animated      = m_animationTime > 0;
      }
      get { return m_animationTime; }
    }
    public bool Hidden
    {
      get { return _hidden; }
      set
      {
        // Setting the same value twice does nothing, so the saved heights are not overwritten with
        // zero.
        if ( value != _hidden )
        {
          Size oldSize = Size;
          if ( value )
          {
            // Both heights drop to zero and are remembered for unhiding.
            _oldGroupBoxHeight = Height;
            Height = 0;
            _oldCheckBoxHeight = checkBox.Height;
            checkBox.Height = 0;
          }
          else
          {
            Height          = _oldGroupBoxHeight;
            checkBox.Height = _oldCheckBoxHeight;    
          }
          _hidden = value;
          // Listeners receive the size before and after the change.
          if ( CheckGroupBoxSizeChanged != null )
            CheckGroupBoxSizeChanged( oldSize, Size );
        }
      }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Resizes the groupbox with/without animation, according the style of the 
    /// checked state of it.
    /// </summary>
    private void ResizeGroupBox( bool firstPaint )
    {
      Trace.LogEnter("TargetSizeSettings", "ResizeGroupBox", "{0}", firstPaint);

      // No resizing happens in the designer, so the designed size is kept.
      if ( base.DesignMode )
        return;
      // Styles other than the two expandable ones and NonExpandable leave everything unchanged.
      if ( ( m_style != CheckGroupStyle.Expandable ) 
        && ( m_style != CheckGroupStyle.ExpandableWithForm ) )
      {
        if ( m_style != CheckGroupStyle.NonExpandable )
          return;
        // NonExpandable: children other than the check box follow the checked state, and the size
        // never changes.
        bool isEnabled = checkBox.Checked;
        foreach ( Control c in Controls )
        {
          if ( !c.Equals( checkBox ) )
            c.Enabled = isEnabled;
        }
        return;
      }
      if ( checkBox.Checked )
      {
        // Expanding: the check box becomes first in the tab order inside the box.
        checkBox.TabIndex = 0;

        // Only expand when the expanded size is known
        if( m_expandedSize.Width > 0 && m_expandedSize.Height > 0 ) 
        {
          // Move the check box back into the group box if it was placed on the parent
          //
          if ( !m_showGroupBoxWhenUnchecked )
          {
            // Remove and Add failures are swallowed, so the box still becomes visible.
            try
            {
              Parent.Controls.Remove( this.checkBox );
            }
            catch {}
            try
            {
              checkBox.Location = new System.Drawing.Point( 0, 0 );
              this.Controls.Add( this.checkBox );
            }
            catch {}
            this.Visible = true;
          }
          // Only ExpandableWithForm looks for the form, and only while the box is shorter than its
          // expanded height; the loop climbs parents until it finds a Form or reaches null.
          Control parentForm = null;
          if ( ( m_style == CheckGroupStyle.ExpandableWithForm) && ( Height < m_expandedSize.Height ) )
          {
            parentForm = Parent;
            for ( ; !( parentForm is Form ) && parentForm != null; parentForm = parentForm.Parent ) ;
          }
          // Animation is skipped on the first paint and when it is disabled.
          if ( !firstPaint && m_animated && m_animationTime > 0 )
          {            
            m_targetSizeSettings                 = new TargetSizeSettings();
            m_targetSizeSettings.Size            = m_expandedSize;
            m_targetSizeSettings.ResizeParent    = ( m_style == CheckGroupStyle.ExpandableWithForm );
            m_targetSizeSettings.Visible         = true;
            m_targetSizeSettings.CheckBoxLocation= new System.Drawing.Point( 8, 0 );
            // Example: expanding from height 23 to 120 with 100 ms over a 10 ms interval gives
            // (120-23)/(100/10) = 9.7, truncated to 9 pixels per tick.
            m_targetSizeSettings.HeightStep      = (int) ( (float) ( m_expandedSize.Height - this.Height ) / ( (float) m_animationTime / (float) timerGrowShrink.Interval ) );
            m_targetSizeSettings.HeightStep      = m_targetSizeSettings.HeightStep > 0 ? m_targetSizeSettings.HeightStep : 1;
            // The width gap is divided by a fifth of the height gap. With the box going from 120
            // to 200 wide across a 97 pixel height gap, 80/19.4 truncates to 4 pixels per tick.
            m_targetSizeSettings.WidthStep       = (int) ( (float) ( m_expandedSize.Width - this.Width ) / ( (float) ( m_expandedSize.Height - this.Height ) / 5.0f ) );
            m_targetSizeSettings.WidthStep       = m_targetSizeSettings.WidthStep > 0 ? m_targetSizeSettings.WidthStep : 1;
            m_targetSizeSettings.ParentForm      = parentForm as Form;
            foreach ( Control c in Controls )
            {
              //
              // skip the check box because it should not be resized
              if ( !c.Equals( checkBox ) )
              {
                // Pinned to Top|Left so the resizing box does not stretch or move anchored
                // children; the timer restores the saved anchors at the end.
                m_targetSizeSettings.Anchors.Add( c, c.Anchor );
                c.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) );
              }
            }
            // The tick handler takes over from here, so the size changes later.
            timerGrowShrink.Enabled = true;
          }
          else
          {
            // Immediate path: the same anchor pinning, but the anchors are restored right after
            // the one-step resize.
            Dictionary< Control, AnchorStyles > anchors = new Dictionary< Control, AnchorStyles >();
            foreach ( Control c in Controls )
            {
              //
              // skip the check box because it should not be resized
              if ( !c.Equals( checkBox ) )
              {
                anchors.Add( c, c.Anchor );
                c.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) );
              }
            }
            Size oldSize = Size;
            Size         = m_expandedSize;
            if ( parentForm != null )
              parentForm.Height += Size.Height - oldSize.Height;
            checkBox.Location = new System.Drawing.Point( 8, 0 );
            foreach ( Control c in anchors.Keys )
              c.Anchor = anchors[ c ];
            if ( CheckGroupBoxSizeChanged != null )
              CheckGroupBoxSizeChanged( oldSize, Size );
          }
        }
      }
      else
      {
        // Collapsing: the check box takes the box's own TabIndex, the value that counts once it
        // sits on the parent.
        checkBox.TabIndex = TabIndex;
        //
        // down-sizing
        int roundFix = m_showGroupBoxWhenUnchecked ? 3 : 0;
        // roundFix leaves 3 extra pixels of the box below the check box when the box stays
        // visible. Collapse runs only if the box is larger than that; for example, a box 23 high
        // around a 20 high check box counts as already collapsed.
        if ( ( Height > ( checkBox.Height + roundFix ) ) || ( Width > checkBox.Width ) )
        {
          // The current size is remembered so the next expand restores it.
          m_expandedSize      = this.Size;
          Control parentForm  = null;
          if ( m_style == CheckGroupStyle.ExpandableWithForm)
          {
            parentForm = Parent;
            for ( ; !( parentForm is Form ) && parentForm != null; parentForm = parentForm.Parent ) ;
          }
          if ( !firstPaint && m_animated && m_animationTime > 0 )
          {            
            m_targetSizeSettings = new TargetSizeSettings();
            // Target: exactly the check box's size, plus roundFix in height.
            m_targetSizeSettings.Size = new Size( checkBox.Width, checkBox.Height + roundFix );
            m_targetSizeSettings.ResizeParent = ( m_style == CheckGroupStyle.ExpandableWithForm );
            // If the box hides when unchecked, the check box is moved to the parent once the
            // animation ends.
            m_targetSizeSettings.Visible = m_showGroupBoxWhenUnchecked;
            m_targetSizeSettings.CheckBoxLocation = new System.Drawing.Point( 0, 0 );
            // Same step arithmetic as expanding, computed from the distance down to the check box
            // size.
            m_targetSizeSettings.HeightStep = (int) ( (float) ( this.Height - checkBox.Height ) / ( (float) m_animationTime / (float) timerGrowShrink.Interval ) );
            m_targetSizeSettings.HeightStep = m_targetSizeSettings.HeightStep > 0 ? m_targetSizeSettings.HeightStep : 1;
            m_targetSizeSettings.WidthStep = (int) ( (float) ( this.Width - checkBox.Width ) / ( (float) ( this.Height - checkBox.Height - roundFix ) / 5.0f ) );
            m_targetSizeSettings.WidthStep = m_targetSizeSettings.WidthStep > 0 ? m_targetSizeSettings.WidthStep : 1;
            m_targetSizeSettings.ParentForm = parentForm as Form;
            foreach ( Control c in Controls )
            {
              //
              // skip the check box because it should not be resized
              if ( !c.Equals( checkBox ) )
              {
                m_targetSizeSettings.Anchors.Add( c, c.Anchor ); 
                c.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) );
              }
            }
            timerGrowShrink.Enabled = true;
          }
          else
          {
            //
            // Move the check box onto the parent if the group box 
            // is hidden when unchecked
            //
            if ( !m_showGroupBoxWhenUnchecked )
            {
              try
              {
                Controls.Remove( this.checkBox );
              }
              catch{}
              try
              {
                // Placed at the box's own location on the parent, so the caption stays where it
                // was while the box is hidden.
                checkBox.Location = this.Location;
                Parent.Controls.Add( this.checkBox );
              }
              catch{}
              Visible = false;
            }
            Dictionary< Control, AnchorStyles > anchors = new Dictionary< Control, AnchorStyles >();
            foreach ( Control c in Controls )
            {
              //
              // skip the check box because it should not be resized
              if ( !c.Equals( checkBox ) )
              {
                anchors.Add( c, c.Anchor );                
                c.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) );
              }
            }
            Size oldSize = Size;
            Size = new Size( checkBox.Width, checkBox.Height + roundFix );
            if ( parentForm != null ) // shrink the form by the collapsed height
              parentForm.Height -= ( m_expandedSize.Height - this.Height );
            foreach ( Control c in anchors.Keys )
              c.Anchor = anchors[ c ];
            if ( CheckGroupBoxSizeChanged != null )
              CheckGroupBoxSizeChanged( oldSize, Size );
          }
        }
      }
    }

    /// <summary>
    /// Resizes first, then raises CheckedChanged with this control as sender, so handlers see the
    /// new size.
    /// </summary>
    private void checkBox_CheckedChanged( object sender, EventArgs e )
    {
      Trace.LogEnter("TargetSizeSettings", "checkBox_CheckedChanged");
      ResizeGroupBox( false );
      if ( CheckedChanged != null )
        CheckedChanged( this, e );
    }

    private void CheckGroupBox_Paint(object sender, PaintEventArgs e)
    {
      // Runs once. The caption is measured against the box width minus 20, and the check box width
      // is set to that width plus 20, rounded up; for example, 93.4 becomes 114.
      if ( m_firstPaint )
      {
        m_firstPaint = false;
        Graphics g = checkBox.CreateGraphics();
        //Resize the CheckBox width for showing the whole caption
        if(g != null)
        {
          SizeF sizeF = g.MeasureString(checkBox.Text, Font, Width - 20);
          checkBox.Width = (int)Math.Ceiling(sizeF.Width + 20);
        }
        // true suppresses animation, so the initial collapse or expand is immediate.
        ResizeGroupBox( true );
      }
    }

    private void timerGrowShrink_Tick(object sender, System.EventArgs e)
    {
      // Ticks with no target do nothing.
      if ( m_targetSizeSettings != null )
      {
        // Finished. Exact equality is reached because each last step is clamped to the remaining
        // distance.
        if ( m_targetSizeSettings.Size == Size )
        {
          timerGrowShrink.Enabled = false;
          foreach ( Control c in m_targetSizeSettings.Anchors.Keys )
            c.Anchor = m_targetSizeSettings.Anchors[ c ];
          // A box hidden when unchecked hands its check box to the parent at its own location.
          if ( !m_targetSizeSettings.Visible )
          {
            // Move the check box onto the parent
            //
            try
            {
              Controls.Remove( this.checkBox );
            }
            catch {}
            try
            {
              checkBox.Location = this.Location;
              Parent.Controls.Add( this.checkBox );
            }
            catch {}
          }
          // The check box is re-enabled only here, so it cannot be toggled during the animation.
          checkBox.Enabled  = true;
          checkBox.BringToFront();
          this.Visible      = m_targetSizeSettings.Visible;
          m_targetSizeSettings = null;
        }
        else
        {
          // The box stays visible during the animation even when its final state is hidden.
          this.Visible    = true;
          checkBox.Enabled= false;
          Size previousSize;
          previousSize = Size;
          // The check box moves one pixel per tick toward CheckBoxLocation.
          if ( m_targetSizeSettings.CheckBoxLocation.X > checkBox.Left )
            checkBox.Left++;
          if ( m_targetSizeSettings.CheckBoxLocation.Y > checkBox.Top )
            checkBox.Top++;
          if ( m_targetSizeSettings.Size.Width > Width )
          {
            // A full WidthStep unless less remains, so the last step lands exactly on the target
            // width.
            int diffH = ( m_targetSizeSettings.Size.Width >= ( Width + m_targetSizeSettings.WidthStep ) ) ? m_targetSizeSettings.WidthStep : m_targetSizeSettings.Size.Width - Width;
            Width = Width + diffH;
          }
          if ( m_targetSizeSettings.Size.Height > Size.Height )
          {
            int diff = ( m_targetSizeSettings.Size.Height >= ( this.Height + m_targetSizeSettings.HeightStep ) ) ? m_targetSizeSettings.HeightStep : m_targetSizeSettings.Size.Height - Height;
            Height = Height + diff;
            // The form's height moves by the same amount as the box on each tick.
            if ( m_targetSizeSettings.ResizeParent && ( m_targetSizeSettings.ParentForm != null ) )
              m_targetSizeSettings.ParentForm.Height += diff;
          }
          if ( m_targetSizeSettings.CheckBoxLocation.X < checkBox.Left )
            checkBox.Left--;
          if ( m_targetSizeSettings.CheckBoxLocation.Y > checkBox.Top )
            checkBox.Top--;
          if ( m_targetSizeSettings.Size.Width < Width )
          {
            // Shrinking mirrors growing and is clamped to the remaining distance.
            int diffw = ( ( m_targetSizeSettings.Size.Width + m_targetSizeSettings.WidthStep ) <= Width ) 
                        ? m_targetSizeSettings.WidthStep : ( Width - m_targetSizeSettings.Size.Width );
            Width = Width - diffw;
          }
          if ( m_targetSizeSettings.Size.Height < Height )
          {
            int diff = ( ( m_targetSizeSettings.Size.Height + m_targetSizeSettings.HeightStep ) <= Height ) 
                       ? m_targetSizeSettings.HeightStep : ( Height - m_targetSizeSettings.Size.Height ) ;
            Height = Height - diff;
            if ( m_targetSizeSettings.ResizeParent && ( m_targetSizeSettings.ParentForm != null ) )
              m_targetSizeSettings.ParentForm.Height -= diff;
          }
          // Raised on every tick with the size before and after that step.
          if ( CheckGroupBoxSizeChanged != null )
            CheckGroupBoxSizeChanged( previousSize, Size );
        }
      }
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Ticks every 10 ms, as set in InitializeComponent; AnimationTime is rounded to this step.
    /// </summary>
    private System.Windows.Forms.Timer timerGrowShrink;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>	
    protected override void Dispose( bool disposing )
    {
      // The container owns the timer, so disposing it also disposes the timer.
      if( disposing && components != null ) 
        components.Dispose();
      base.Dispose( disposing );
    }
	
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance headerApperance = new Infragistics.Win.Appearance();
      this.timerGrowShrink = new System.Windows.Forms.Timer( this.components );
      this.checkBox = new ValdeZa.SpeechExec.UICommon.Controls.ExecCheckBoxCommonStyle();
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
      this.checkBox.Location = new System.Drawing.Point(0, 0);
      this.checkBox.Name = "checkBox";
      this.checkBox.Size = new System.Drawing.Size(120, 20);
      this.checkBox.TabIndex = 0;
      this.checkBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // headerApperance
      // 
      headerApperance.ForeColor = System.Drawing.Color.Transparent;
      this.HeaderAppearance = headerApperance;
      // 
      // CheckGroupBox
      // 
      this.Size = new System.Drawing.Size(160, 58);
      this.UseMnemonic = false;
      this.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.CheckGroupBox_Paint);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
