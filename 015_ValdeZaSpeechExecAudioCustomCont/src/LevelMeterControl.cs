using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace ValdeZa.SpeechExec.AudioCustomControls
{
   /// <summary>
   /// Logic container for the level that sets the LevelMeter user control and the MultiLevelMeter user control.
   /// </summary>
   public class LevelMeterControl : System.Windows.Forms.UserControl
    {
      #region Members
      private System.ComponentModel.Container   components;
      /// <summary>
      /// Current level position for the Logic container
      /// </summary>
      private int                               m_iCurrentPos;
      /// <summary>
      /// Logic container range, higher limit
      /// </summary>
      private int                               m_iRange;
      /// <summary>
      /// Number of segments for the LevelMeter user control.
      /// </summary>
      private int                               m_iNrOfSegments;
      /// <summary>
      /// Logic container orientation
      /// </summary>
      private enOrientation                     m_orientation;
      /// <summary>
      /// The direction of the segment in the level meter control
      /// </summary>
      private bool                              m_bInvertDirection;
      /// <summary>
      /// Logic container horizontal border, used to draw the LevelMeter user control.
      /// </summary>
      private int                               m_xBorder;
      /// <summary>
      /// Logic container vertical border, used to draw the LevelMeter user control.
      /// </summary>
      private int                               m_yBorder;
      /// <summary>
      /// Spacing for segments, used to dram the LevelMeter user control.
      /// </summary>
      private int                               m_iSpacing;
      /// <summary>
      /// Specifies the m_xBorder and the m_yBorder as percents(used to draw the LevelMeter control)
      /// </summary>
      private bool                              m_bBorderInPercent;
      /// <summary>
      /// Background mode for the level meter user control.
      /// </summary>
      private enBackgroundMode                  m_enBackgroundMode;
      /// <summary>
      /// A colection of LevelMeterSection, used to draw the segments of the LevelMeter user control.
      /// </summary>
      private ArrayList                         sectionList;
      /// <summary>
      /// Background color in specified mode.(used to draw the LevelMeter control)
      /// </summary>
      private System.Drawing.Color              m_cBackground;
      /// <summary>
      /// Text visible for the LevelMeter user control.
      /// </summary>
      private bool                              m_bTextVisible     ;

      /// <summary>
      /// False until the measured caption width has been passed to a parent MultiLevelMeterControl.
      /// </summary>
      private bool                              m_bTextSynchronized;
      /// <summary>
      /// Set through TextWidth. The body is indented by the larger of this value and the measured
      /// caption width, so meters given the same value start their segments at the same X.
      /// </summary>
      private float                             m_fTextWidth       ;
      #endregion

      #region Properties for the user control
      /// <summary>
      /// Level position for the logic container
      /// </summary>
      public int Level
      {
         set
         {
            // Repaints only on a real change. Values are not clamped: a level of 0 or below lights
            // no segment, and one at or above the range lights all of them.
            if( m_iCurrentPos != value )
            {
               m_iCurrentPos = value;
               Invalidate();
            }
         }
         get
         {
            return m_iCurrentPos;
         }
      }
      /// <summary>
      /// Orientation for the Logic container.
      /// </summary>
      public enOrientation Orientation
      {
         set
         {
            m_orientation = value;
            Invalidate();
         }
         get
         {
            return m_orientation;
         }
      }
      /// <summary>
      /// Direction for the LevelMeter user control
      /// </summary>
      public bool InvertDirection
      {
         set
         {
            m_bInvertDirection = value;
            Invalidate();
         }
         get
         {
            return m_bInvertDirection;
         }
      }
      /// <summary>
      /// Spacing for the segments for the LevelMeter user control.
      /// </summary>
      public int Spacing
      {
         set
         {
            m_iSpacing = value;
            Invalidate();
         }
         get
         {
            return m_iSpacing;
         }
      }
      /// <summary>
      /// Number of segments for the LevelMeter user control.
      /// </summary>
      public int Segments
      {
         set
         {
            m_iNrOfSegments = value;
            Invalidate();
         }
         get
         {
            return m_iNrOfSegments;
         }
      }
      /// <summary>
      /// Background mode for the LevelMeter user control.
      /// </summary>
      public enBackgroundMode BackgroundMode
      {
         set
         {
            m_enBackgroundMode = value;
            Invalidate();
         }
         get
         {
            return m_enBackgroundMode;
         }
      }
      /// <summary>
      /// Background color for the LevelMeter user control.
      /// </summary>
      public Color BackgroundColor
      {
         set
         {
            m_cBackground = value;
            Invalidate();
         }
         get
         {
            return m_cBackground;
         }
      }
      /// <summary>
      /// Horizontal border for the LevelMeter user control.
      /// </summary>
      public int XBorder
      {
         set
         {
            m_xBorder = value;
            Invalidate();
         }
         get
         {
            return m_xBorder;
         }
      }
      /// <summary>
      /// Vertical border for the LevelMeter user control. 
      /// </summary>
      public int YBorder
      {
         set
         {
            m_yBorder = value;
            Invalidate();
         }
         get
         {
            return m_yBorder;
         }
      }
      /// <summary>
      /// Specifies the m_xBorder and the m_yBorder as percents(used to draw the LevelMeter control)
      /// </summary>
      public bool BorderInPercent
      {
         set
         {
            m_bBorderInPercent = value;
            Invalidate();
         }
         get
         {
            return m_bBorderInPercent;
         }
      }

      /// <summary>
      /// Clearing m_bTextSynchronized makes the next paint report the new caption's width to a
      /// parent MultiLevelMeterControl.
      /// </summary>
      public override string Text
      {
         get
         {
            return base.Text;
         }
         set
         {
            base.Text = value;
            m_bTextSynchronized = false;
         }
      }

      public bool TextVisible
      {
         get
         {
            return m_bTextVisible;
         }
         set
         {
            // No Invalidate here, so the change shows only at the next repaint.
            m_bTextVisible = value;
         }
      }

      [System.ComponentModel.Browsable( false )]
      internal float TextWidth
      {
         get
         {
            return m_fTextWidth;
         }
         set
         {
            m_fTextWidth = value;
         }
      }
      #endregion

      #region Constructor
      /// <summary>
      /// Class constructor
      /// </summary>
      public LevelMeterControl()
      {
         InitializeComponent();
         m_enBackgroundMode = enBackgroundMode.SystemColor;
         m_iCurrentPos      = 0;
         m_orientation      = enOrientation.Horizontal;
         m_bInvertDirection = false;
         // No member changes the range after this, so Level is always read on a 0 to 100 scale.
         m_iRange           = 100;
         m_iNrOfSegments    = 21;
         m_xBorder          = 0;
         // One pixel top and bottom, so at the default 240 x 16 size the segments are 14 pixels
         // tall.
         m_yBorder          = 1;
         m_bBorderInPercent = false;
         m_iSpacing         = 2;
         m_cBackground      = Color.GhostWhite;
         
         SetDefaultSections();
         
         // Set styles for better performance
         SetStyle( ControlStyles.DoubleBuffer         , true  );
         // Combined with drawing into an off-screen bitmap, these skip the separate background
         // erase and avoid flicker when Level is repainted.
         SetStyle( ControlStyles.AllPaintingInWmPaint , true  );
         SetStyle( ControlStyles.UserPaint            , true  );
         SetStyle( ControlStyles.Selectable           , false );
      }
      /// <summary>
      /// Creates 5 default sections for logic contaioner. Refreshes the control.
      /// </summary>
      private void SetDefaultSections()
      {
         sectionList = new ArrayList();
         LevelMeterSection section;

         // The first section whose EndPosition lies beyond a segment's start is used, so end
         // positions must ascend. With 21 segments this gives 11 green, 4 yellow-green, 2 yellow,
         // 2 orange and 2 red segments. Each inactive colour is the active one at half strength.
         section = new LevelMeterSection( Color.FromArgb( 0, 255, 0  ), Color.FromArgb( 0, 128, 0  ), 50 );
         sectionList.Add( section );
         
         section = new LevelMeterSection( Color.FromArgb( 128, 255, 0 ), Color.FromArgb( 64, 128, 0 ), 70 );
         sectionList.Add( section );
         
         section = new LevelMeterSection( Color.FromArgb( 255, 255, 0 ), Color.FromArgb( 128, 128, 0), 80 );
         sectionList.Add( section );
         
         section = new LevelMeterSection( Color.FromArgb( 255, 128, 0 ), Color.FromArgb( 128, 64, 0 ), 90 );
         sectionList.Add( section );
         
         section = new LevelMeterSection( Color.FromArgb( 255, 0, 0   ), Color.FromArgb( 128, 0, 0  ), 100 );
         sectionList.Add( section );

         Refresh();
       }
      #endregion
      #region Segment dimension calculation method.
      /// <summary>
      /// Calculates the bigger segments that were remaining from the Segment Width[(Segment Count * Segment Width) - (iControlWidth + Spacing) / Segment Count]
      /// </summary>
      /// <param refname="iControlWidth">Control width or control height depending on the orientation.</param>
      /// <param refname="iSegmentWidth">Segment width or segment height depending on the orientation.</param>
      /// <param refname="iNrOfBiggerSegments">Number of bigger segments.</param>
      /// <param refname="iSpacing">Actual spacing, Spacing property or 0 if no other option exists.</param>
      private void CalculateSegmentDimension( int      iControlWidth, 
                                              ref int  iSegmentWidth, 
                                              ref int  iNrOfBiggerSegments, 
                                              ref int  iSpacing )
      {
         // Spacing is used only if the gaps between segments plus one pixel per segment fit.
         // Otherwise iSpacing keeps the caller's 0 and segments touch.
         if( (m_iNrOfSegments - 1) * (m_iSpacing + 1 ) <= iControlWidth )
         {
            iSpacing               = m_iSpacing;
         }
         long lRemainder;
         // Adding one spacing lets n slots of segment plus gap fill the length exactly. Example:
         // 240 wide, spacing 2, 21 segments gives 242 / 21 = 11 remainder 11, so 11 slots are 12
         // pixels and 10 are 11.
         iSegmentWidth             = (int)Math.DivRem( (long)( iControlWidth + iSpacing ), (long)m_iNrOfSegments, out lRemainder );
         iNrOfBiggerSegments       = (int) lRemainder;
      }
      /// <summary>
      /// Dims a color based on the given percent.
      /// </summary>
      /// <param name="crColor">Color to be dimmed</param>
      /// <param name="iPercent">Percentage to dim with.</param>
      /// <returns>Returns dimmed color</returns>
      private Color DimColor( Color crColor, int iPercent )
      {
         // Alpha is not carried over, so the result is always opaque. At 50 percent, (255, 128, 0)
         // becomes (127, 64, 0).
         double dPercent = (double)iPercent / 100.0;

         return Color.FromArgb( (int)( (double)crColor.R * dPercent),
                                (int)( (double)crColor.G * dPercent),
                                (int)( (double)crColor.B * dPercent) );
      }
      #endregion
      /// <summary>
      /// Paints the user control.
      /// </summary>
      /// <param name="e">Paint Event Argument</param>
      protected override void OnPaint(PaintEventArgs e)
      {
         Rectangle bounds              = new Rectangle( 0, 0, 0, 0); // The bounds for the control
         Rectangle body                = new Rectangle( 0, 0, 0, 0); // The body rectangle is where
                                                                     // the LED segments are drawn
         int       iControlHeight      = 0; // Control height
         int       iControlWidth       = 0; // Control width
         int       iSegmentHeight      = 0; // Height of LED segment
         int       iSegmentWidth       = 0; // Width of LED segment
         int       iNrOfBiggerSegments = 0;
         int       iSpacing            = 0;
         int       iBiggerSegmentCount = 0;

         // Doesn't use the e.ClipRectangle property as this might clip a border pixel when the control
         // is scaled
         bounds        = ClientRectangle;
         iControlHeight   = ClientRectangle.Height;
         iControlWidth    = ClientRectangle.Width;

         Graphics graphDC = e.Graphics;

         // Create a device context with the same dimensions as the control
         Bitmap bitmap  = new Bitmap( iControlWidth, iControlHeight);
         Graphics graph = Graphics.FromImage( bitmap );


         // Clear background
         graph.Clear( BackColor );

         // Get border as integer
         int yBorder = 0;
         int xBorder = 0;

         if( m_bBorderInPercent )
         {
            // Truncated to whole pixels: a 16 pixel height with YBorder 10 gives a 1 pixel border.
            yBorder = (int)( iControlHeight * ( m_yBorder / 100.0 ) );
            xBorder = (int)( iControlWidth  * ( m_xBorder / 100.0 ) );
         }
         else
         {
            yBorder = m_yBorder;
            xBorder = m_xBorder;
         }
         
         // Get body rectangle
         body           = bounds;
         // Set margins
         body.X        += xBorder;
         body.Y        += yBorder;
         // Each border is removed from both sides.
         body.Height   -= yBorder*2;
         body.Width    -= xBorder*2;

         // Determine what brush to use for background, transparent, specified
         // colour or system colour (gray)
         Brush backgroundBrush = SystemBrushes.Control;
         switch( m_enBackgroundMode )
         {
            case enBackgroundMode.Transparent    :
               // Filling with a fully transparent brush leaves the pixels unchanged, so the
               // BackColor cleared above shows through.
               backgroundBrush = new SolidBrush( Color.Transparent );
               break;
            case enBackgroundMode.SpecifiedColor :
               backgroundBrush = new SolidBrush( m_cBackground     );
               break;
            case enBackgroundMode.SystemColor    : // fall through
            default                              :
               backgroundBrush = SystemBrushes.Control               ;
               break;
         }
         if( backgroundBrush != null )
         {
            graph.FillRectangle( backgroundBrush, bounds );
         }
         // Text calculations -- >
         // Get width needed to draw text.
         if( ( m_bTextVisible) && ( Text != "" ) )
         {
            Font drawFont        = Font;
            SizeF textSize       = graph.MeasureString( Text, drawFont );

            // Shrinks the font in 0.25 point steps until the caption fits the height minus one
            // border.
            while( textSize.Height > bounds.Height - yBorder && drawFont.SizeInPoints > 0.25f )
            {
               drawFont        = new Font( drawFont.Name, drawFont.SizeInPoints - 0.25f, drawFont.Style );
               textSize        = graph.MeasureString( this.Text, drawFont );
            }

            // Reported only once per caption. The Text setter clears the flag.
            if( !m_bTextSynchronized )
            {
               m_bTextSynchronized             = true;
               MultiLevelMeterControl multiLevelMeter = Parent as MultiLevelMeterControl;
               if( multiLevelMeter != null )
               {
                  multiLevelMeter.SynchronizeTextWidth( textSize.Width );
               }
            }

            // A caption at least as wide as the body is neither drawn nor given room.
            if( textSize.Width < body.Width )
            {
               SolidBrush textBrush  = new SolidBrush( ForeColor );
               // Starts after the left border and is centred over the full control height, not the
               // body.
               RectangleF textRect   = new RectangleF( body.X, 0, textSize.Width, bounds.Height );
               // Create a StringFormat that will center the text vertically
               StringFormat format   = new StringFormat();
               format.LineAlignment  = StringAlignment.Center;

            // Draw text
               graph.DrawString( Text, drawFont, textBrush, textRect, format );
               // Body margin
               body.X     += ( m_fTextWidth < textSize.Width ? (int) Math.Ceiling( textSize.Width ) : (int) Math.Ceiling( m_fTextWidth ) );
               // Same amount as the X shift, so the right border is kept.
               body.Width -= ( m_fTextWidth < textSize.Width ? (int) Math.Ceiling( textSize.Width ) : (int) Math.Ceiling( m_fTextWidth ) );
            }
         }
         // Zero segments would divide by zero in CalculateSegmentDimension.
         if( m_iNrOfSegments == 0 )
         {
            return;
         }
         // Get user control dimensions (width or height depending on the orientation)
         if( m_orientation == enOrientation.Horizontal )
         {
            CalculateSegmentDimension( body.Width, ref iSegmentWidth, ref iNrOfBiggerSegments, ref iSpacing );
            iSegmentHeight  = body.Height;                                 // Real height
         }
         else
         {
            CalculateSegmentDimension( body.Height, ref iSegmentHeight, ref iNrOfBiggerSegments, ref iSpacing );
            iSegmentWidth   = body.Width;                                 // Real width
         }

         for( int i = 0 ; i < m_iNrOfSegments ; i ++ )
         {
         // Get brushes to use when painting segments based on active/inactive state
            SolidBrush eraseBrush = null; // Background colour brush
            Rectangle segmentRect = new Rectangle( 0, 0, 0, 0);

            // The remainder pixels go to the first segments, one extra pixel each.
            bool bGreater         = i < iNrOfBiggerSegments;

            if( m_orientation == enOrientation.Horizontal )
            {

               segmentRect.Y       = body.Y;
               segmentRect.Height  = body.Height;
               // iBiggerSegmentCount adds the extra pixels of the earlier wider segments. In the
               // 240 pixel example, segment 12 starts at 12 * 11 + 11 = 143.
               segmentRect.X       = body.X + ( i * iSegmentWidth ) + iBiggerSegmentCount;
               // The slot width minus the gap, so the last segment ends flush with the body.
               segmentRect.Width   = iSegmentWidth + ( bGreater ? 1 : 0 ) - iSpacing;

               // Check if we are painting even segments from right to left (only if inverted direction is set).
               if( m_bInvertDirection )
               {
                  // Mirrors across the body width, putting segment 0 at the right. The row stays
                  // inside the body, right of any caption.
                  segmentRect.X    = ( body.X + body.Right - segmentRect.Right );
               }
            }
            else
            {
               segmentRect.X       = body.X;
               segmentRect.Width   = body.Width;
               segmentRect.Y       = body.Y + ( i * iSegmentHeight ) + iBiggerSegmentCount;
               segmentRect.Height  = iSegmentHeight + ( bGreater ? 1 : 0 ) - iSpacing;

               // Check if we are painting even segments from bottom to top (only if inverted direction is set).
               if( m_bInvertDirection )
               {
                  // Without inversion segment 0 is at the top. Mirroring puts it at the bottom so
                  // the meter grows upwards.
                  segmentRect.Y    = ( iControlHeight - segmentRect.Bottom );
               }
            }

            // Counted after this segment is placed, because its own extra pixel belongs only to
            // the segments after it.
            if( i < iNrOfBiggerSegments )
            {
               iBiggerSegmentCount += 1;
            }
            // no sections -> return
            if( sectionList.Count == 0 )
            {
               return;
            }
            if( Enabled )
            {
               foreach( LevelMeterSection section in sectionList )
               {
                  // Compares start positions in percent of the row, scaled by the segment count to
                  // stay in integers.
                  long l = i * 100;
                  // Segment i starts at i/n of the row. With 21 segments, segment 10 gives 1000 <
                  // 50 * 21 = 1050 (green), and segment 11 gives 1100, so it falls to the 70
                  // section.
                  if( section.EndPosition * m_iNrOfSegments > l )
                  {
                     Color color;
                     // Lit when the segment's start i/n lies below Level/range. Level 50 with 21
                     // segments lights segments 0 to 10, since 10 * 100 < 1050.
                     if( i  * m_iRange < m_iCurrentPos * m_iNrOfSegments )
                     {
                        color =  section.ActiveColor;
                     }
                     else
                     {
                        color =  section.InactiveColor;
                     }
                     if( !Enabled )
                     {
                        color = DimColor( color, 50 );
                     }
                     eraseBrush = new SolidBrush( color );
                     break;
                  }
               }
            }
            else
            {
               // A disabled meter shows every segment in the system dark colour, whatever the
               // level.
               eraseBrush = new SolidBrush( SystemColors.ControlDark );
            }
            // Stays null when no section ends beyond this segment, and the segment then shows the
            // body background.
            if( eraseBrush != null )
            {
               graph.FillRectangle( eraseBrush, segmentRect );
            }
         }
         // Copy bitmap to screen
         graphDC.DrawImage( bitmap, 0, 0 );
         // Clean up
         graph.Dispose();
         bitmap.Dispose();

         base.OnPaint( e );

      }

      private void LevelMeterControl_SizeChanged(object sender, System.EventArgs e)
      {
         // Segment sizes depend on the client size, so a resize needs a full repaint.
         this.Invalidate();
      }
      #region Cleanup
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
      #endregion
      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // LevelMeterControl
         // 
         this.Name = "LevelMeterControl";
         this.Size = new System.Drawing.Size(240, 16);
         this.SizeChanged += new System.EventHandler(this.LevelMeterControl_SizeChanged);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
