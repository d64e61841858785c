/*
 * Draws a horizontal position bar for a sound, showing instruction spans, an optional selection, a
 * triangular slider and optional tick marks, all painted into an off-screen bitmap and then copied
 * to the screen. OnPaint recomputes m_innerRect and m_iRange (the inner bar width in pixels) on
 * every paint. The pixel/position conversions, the slider hit path and the instruction rectangles
 * all come from the last paint, so mouse handling and SelectInstruction depend on a paint having
 * happened first. The position changes through the SoundPosition setter, slider drag, a click in
 * the bar, the Left/Right keys or the next/previous instruction methods, and these then raise
 * PositionEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;

namespace ValdeZa.SpeechExec.AudioCustomControls
{
	/// <summary>
	///	Summary description for PositionInstructionControl.
	/// </summary>
	public class PositionInstructionControl : UserControl
	{
		#region Constants
		private const int MIN_SELECTION_WIDTH = 1;
		private const int MAX_SELECTION_WIDTH = 3;
		private const int INDICATOR_DISTANCE = 3;
		#endregion Constants


        #region Member Variables

        private bool m_bShowSlider = false;
        private bool m_bDragModeEnabled = false;
        private bool m_bMouseDownInRect = false;
        private bool m_bControlFocus = false;
        private bool m_bShowIndicators = false;
        private bool m_bAllowSelection = false;
        private bool m_bFillSelection = false;

        /// <summary>
        /// Set to 1 by the SoundLength setter when the length increases, and cleared at the end of
        /// OnPaint. During that one paint, instruction rectangles cannot grow wider than their
        /// previous width, and the slider can only move right.
        /// </summary>
        private int m_iGrowing = 0;

        private long m_lSoundPosition = 0;
        private long m_lSoundLength = 0;
        /// <summary>
        /// -1 means no selection start. When a start is set but the end is -1, OnPaint draws the
        /// selection up to the current sound position.
        /// </summary>
        private long m_lSelectionStart = -1;
        private long m_lSelectionEnd = -1;

        /// <summary>
        /// Pixel x of the slider tip; it is kept between paints so the growing-length case can
        /// compare against it.
        /// </summary>
        private int m_iTrackPos = 0;
        private int m_iSliderWidth = 14;
        private int m_iSliderHeight = 13;
        private int m_iBarHeight = 20;
        /// <summary>
        /// Inner bar width in pixels, set only in OnPaint; until the first paint it is 0, and
        /// CalculateMSPosFromXPosition then returns 0.
        /// </summary>
        private int m_iRange = 0;
        private int m_iBorderWidth = 0;
        private int m_iSelectionWidth = 1;
        /// <summary>
        /// Pixel x supplied by the mouse handlers; when it is above -1, the next paint places the
        /// slider exactly there instead of recomputing from the position, then resets it to -1.
        /// </summary>
        private int m_iXPos = -1;
        /// <summary>
        /// Offset between the grab point and the slider tip, so the slider does not jump to the
        /// cursor when a drag starts.
        /// </summary>
        private int m_iDiff = 0;
        private int m_iIndicatorHeight = 10;
        private int m_iNrOfIndicators = 20;

        /// <summary>
        /// Corners of the slider triangle: two on the bar's top edge and the apex below the tip.
        /// </summary>
        private Point m_sliderPoint1 = Point.Empty;
        private Point m_sliderPoint2 = Point.Empty;
        private Point m_sliderPoint3 = Point.Empty;

        private Color m_cFill = Color.FromArgb(0, 51, 102);
        private Color m_cInstructions = Color.FromArgb(0, 153, 204);
        private Color m_cBorderInactive = Color.AntiqueWhite;
        private Color m_cBorderActive = Color.White;
        private Color m_cSelection = Color.Red;
        private Color m_cSlider = Color.White;
        private Color m_cSliderDarkShadow = Color.Black;
        private Color m_cSliderLightShadow = Color.LightGray;
        private Color m_cIndicators = Color.Black;

        private Point m_startDragPoint;

        /// <summary>
        /// Null until Instructions is first set; every reader checks for null before use.
        /// </summary>
        private ArrayList m_listInstructions = null;

        private Rectangle m_innerRect;
        /// <summary>
        /// Rebuilt from the slider points on each paint and used by OnMouseDown for hit-testing; it
        /// starts empty, so a press before the first paint never starts a drag.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath m_gpSlider;

        private System.ComponentModel.Container components = null;

        #endregion Member Variables

        #region Process Related Members

        /// <summary>
        /// Looked up lazily by PositionValidate; a failed lookup leaves it null, so the lookup is
        /// repeated on each call.
        /// </summary>
        private MethodInfo methodValidatePosition = null;
        public bool PositionValidateNeed = false;

        #endregion Process Related Members


        #region Events
		public event PositionDelegate PositionEvent;
		public event SelectionDelegate SelectionEvent;
		public event SpokenInstructionIndicationDelegate SpokenInstructionIndicationEvent;
		#endregion Events


        #region Properties

        [Category("Appearance"), Description("Color used to display the position bar")]
        public Color FillColor
        {
            get
            {
                return m_cFill;
            }

            set
            {
                m_cFill = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display the instructions")]
        public Color InstructionsColor
        {
            get
            {
                return m_cInstructions;
            }

            set
            {
                m_cInstructions = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display a selection")]
        public Color SelectionColor
        {
            get
            {
                return m_cSelection;
            }

            set
            {
                m_cSelection = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display the slider")]
        public Color SliderColor
        {
            get
            {
                return m_cSlider;
            }

            set
            {
                m_cSlider = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display the light shadow of the slider")]
        public Color SliderLightShadowColor
        {
            get
            {
                return m_cSliderLightShadow;
            }

            set
            {
                m_cSliderLightShadow = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display the dark shadow of the slider")]
        public Color SliderDarkShadowColor
        {
            get
            {
                return m_cSliderDarkShadow;
            }

            set
            {
                m_cSliderDarkShadow = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display the indicators beneath the position bar")]
        public Color IndicatorsColor
        {
            get
            {
                return m_cIndicators;
            }

            set
            {
                m_cIndicators = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display a border of the position bar when the control has no focus")]
        public Color InactiveBorderColor
        {
            get
            {
                return m_cBorderInactive;
            }

            set
            {
                m_cBorderInactive = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Color used to display a border of the position bar when it has the focus")]
        public Color ActiveBorderColor
        {
            get
            {
                return m_cBorderActive;
            }

            set
            {
                m_cBorderActive = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates the width of the border to display around the position bar")]
        public int BorderWidth
        {
            get
            {
                return m_iBorderWidth;
            }

            set
            {
                m_iBorderWidth = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates the width of the selection border to display a selection")]
        public int SelectionWidth
        {
            // Clamped to the range MIN_SELECTION_WIDTH..MAX_SELECTION_WIDTH (1..3); for example, 5
            // is stored as 3 and 0 as 1.
            get
            {
                return m_iSelectionWidth;
            }
            set
            {
                if (value > MAX_SELECTION_WIDTH)
                {
                    m_iSelectionWidth = MAX_SELECTION_WIDTH;
                }
                else if (value < MIN_SELECTION_WIDTH)
                {
                    m_iSelectionWidth = MIN_SELECTION_WIDTH;
                }
                else
                {
                    m_iSelectionWidth = value;
                }
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates whether a slider should be displayed or not")]
        public bool ShowSlider
        {
            get
            {
                return m_bShowSlider;
            }

            set
            {
                m_bShowSlider = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates the width of the slider")]
        public int SliderWidth
        {
            get
            {
                return m_iSliderWidth;
            }

            set
            {
                // The limit is the control's height, not its width; the value is capped at
                // this.Height at the time it is set.
                if (value > this.Height)
                {
                    m_iSliderWidth = this.Height;
                }
                else
                {
                    m_iSliderWidth = value;
                }
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates the height of the slider")]
        public int SliderHeight
        {
            get
            {
                return m_iSliderHeight;
            }

            set
            {
                if (value > this.Height)
                {
                    m_iSliderHeight = this.Height;
                }
                else
                {
                    m_iSliderHeight = value;
                }
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates whether indicators should be displayed or not")]
        public bool ShowIndicators
        {
            get
            {
                return m_bShowIndicators;
            }

            set
            {
                m_bShowIndicators = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates the height of the position bar")]
        public int BarHeight
        {
            get { return m_iBarHeight; }
            set
            {
                m_iBarHeight = value;
                if (m_iBarHeight > this.Height)
                {
                    m_iBarHeight = this.Height;
                }
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Indicates the height of the indicators")]
        public int IndicatorHeight
        {
            get { return m_iIndicatorHeight; }
            set
            {
                m_iIndicatorHeight = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Number of indicators to display beneath the position bar")]
        public int NrOfIndicators
        {
            get { return m_iNrOfIndicators; }
            set
            {
                m_iNrOfIndicators = value;
                Invalidate();
            }
        }

        /// <summary>
        /// After FullRedrawSoundPosition, the next six SoundPosition sets each force a synchronous
        /// Update; the count is incremented before the test, so the sixth call clears the flag and
        /// the counter.
        /// </summary>
        private bool fullRedraw = false;
        private int fullRedrawCount = 0;

        public void FullRedrawSoundPosition()
        {
            fullRedraw = true;
        }

        [Browsable(false), Description("Indicates the actual sound position")]
        public Int64 SoundPosition
        {
            get
            {
                return m_lSoundPosition;
            }

            set
            {
                // Clamps to 0..SoundLength; with a length of 0, every value becomes 0.
                if (value > m_lSoundLength)
                {
                    m_lSoundPosition = m_lSoundLength;
                }
                else if (value < 0)
                {
                    m_lSoundPosition = 0;
                }
                else
                {
                    m_lSoundPosition = value;
                }

                // for triggering spoken instruction event for deselect of the spoken instruction
                int index = -1;
                // Runs on every set, even when the value is unchanged, so
                // SpokenInstructionIndicationEvent fires each time with the current instruction
                // state.
                bool isStart = IsInstructionStart(out index);
                OnSpokenInstructionIndicationEvent(index, isStart);

                Invalidate();

                // prevent flicker problem
                if (fullRedraw)
                {
                    this.Update();
                    fullRedrawCount++;
                    if (fullRedrawCount > 5) // determine the flickering range pixels from 0 to > 5
                    {
                        fullRedraw = false;
                        fullRedrawCount = 0;
                    }
                }

            }

        }

        [Category("Behavior"), Description("Indicates whether instructions can be selected by mouse-click or not")]
        public bool AllowSelection
        {
            get
            {
                return m_bAllowSelection;
            }

            set
            {
                m_bAllowSelection = value;
            }

        }


        [Category("Behavior"), Description("Indicates the sound length")]
        public Int64 SoundLength
        {
            get
            {
                return m_lSoundLength;
            }

            set
            {
                // Only an increase sets the growing flag; the position is not clamped here, but
                // OnPaint clamps it when the slider is shown.
                if (value > m_lSoundLength)
                {
                    // Length has grown
                    m_iGrowing = 1;
                }
                m_lSoundLength = value;
            }
        }


        [Browsable(false), Description("List of instructions to display")]
        public int[,] Instructions
        {
            // Expects a 2×n array: row 0 holds start positions and row 1 holds end positions, with
            // column i becoming instruction i in that order. The existing list is cleared and
            // reused rather than replaced, and the next/previous searches scan in this order.
            set
            {
                if (m_listInstructions != null)
                {
                    m_listInstructions.Clear();
                }
                else
                {
                    m_listInstructions = new ArrayList();
                }

                for (int i = 0; i < value.GetLength(1); i++)
                {
                    Instruction instruction = new Instruction();
                    instruction.StartPosition = value[0, i];
                    instruction.EndPosition = value[1, i];
                    m_listInstructions.Add(instruction);
                }
                Invalidate();
            }
        }

        public int NrOfInstructions
        {
            get
            {
                if (m_listInstructions != null)
                {
                    return m_listInstructions.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        #endregion Properties

        #region Construction and Destruction

		public PositionInstructionControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Double buffering, user painting and painting only in WM_PAINT work together with the
			// bitmap in OnPaint to avoid flicker.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// start with some default settings
			m_bShowSlider = true;
			m_bShowIndicators = false;
			m_bAllowSelection = true;
			m_iNrOfIndicators = 20;
			m_bDragModeEnabled = false;
			m_iBorderWidth = 0;
			m_iSelectionWidth = 1;
			m_iSliderWidth = 14;
			m_iSliderHeight = 13;
			m_iBarHeight = 20;
			m_iIndicatorHeight = 10;
			m_iRange = 0;
			m_iXPos = -1;
			m_bControlFocus = false;

			m_lSelectionStart = -1;
			m_lSelectionEnd = -1;
			m_lSoundPosition = 0;
			m_lSoundLength = 0;
			m_bFillSelection = false;

			m_cFill = Color.FromArgb(0, 51, 102);
			m_cInstructions = Color.FromArgb(0, 153, 204);

			m_cBorderInactive = Color.AntiqueWhite;
			m_cBorderActive = Color.White;
			m_cSelection = Color.Red;
			m_cSlider = Color.White;
			m_cSliderLightShadow = Color.LightGray;
			m_cSliderDarkShadow = Color.Black;
			m_cIndicators = Color.Black;

			m_listInstructions = null;
			m_gpSlider = new System.Drawing.Drawing2D.GraphicsPath();
			m_sliderPoint1 = Point.Empty;
			m_sliderPoint2 = Point.Empty;
			m_sliderPoint3 = Point.Empty;
		}

		~PositionInstructionControl()
        {
		}
		#endregion Construction and Destruction


		#region Public Interface
		/// <summary>
		/// Clears the end and the fill, so until MarkEnd the selection is drawn as an unfilled
		/// outline that follows the current sound position.
		/// </summary>
		public void MarkBegin()
		{
			m_lSelectionStart = m_lSoundPosition;
			m_lSelectionEnd = -1;
			m_bFillSelection = false;
			Invalidate();
		}
		public void MarkEnd()
		{
			m_lSelectionEnd = m_lSoundPosition;
			m_bFillSelection = true;
			Invalidate();
		}
		/// <summary>
		/// The arguments need not be ordered; OnPaint swaps the pixel ends if the end lies left of
		/// the start.
		/// </summary>
		public void Mark(long lStart, long lEnd)
		{
			m_lSelectionStart = lStart;
			m_lSelectionEnd = lEnd;
			m_bFillSelection = true;
			Invalidate();
		}
		/// <summary>
		/// m_bFillSelection is left as it is; a start of -1 is enough to stop the selection from
		/// being drawn.
		/// </summary>
		public void RemoveSelection()
		{
			m_lSelectionStart = -1;
			m_lSelectionEnd = -1;
			Invalidate();
		}
        #endregion Public Interface

        #region Process Related Methods

        /// <summary>
        /// Only when PositionValidateNeed is true, it looks up a public method named
        /// ValidatePosition on the parent form's type, invokes it with the int position, and casts
        /// the result to int. If the method is not found, or validation is off, pos is returned
        /// unchanged.
        /// </summary>
        private int PositionValidate(int pos)
        {
            if (PositionValidateNeed)
            {
                if (methodValidatePosition == null)
                {
                    methodValidatePosition = ParentForm.GetType().GetMethod("ValidatePosition");
                }

                if (methodValidatePosition != null)
                {
                    return (int)methodValidatePosition.Invoke(ParentForm, new object[] {pos});
                }
            }
            return pos;
        }

        public void GotoNextSpokenInstruction()
        {
            if (m_listInstructions == null)
            {
                return;
            }

            for (int i = 0; i < m_listInstructions.Count; i++)
            {
                Instruction instruction = (Instruction)m_listInstructions[i];
                // Takes the first instruction, in list order, that starts after the current
                // position and not beyond the length.
                if (m_lSoundPosition < instruction.StartPosition && instruction.StartPosition <= m_lSoundLength)
                {
                    // The validated start is written back into the instruction. The position field
                    // is assigned directly, bypassing the setter, so there is no clamping and no
                    // spoken-instruction event.
                    instruction.StartPosition = PositionValidate(instruction.StartPosition);
                    m_lSoundPosition = instruction.StartPosition;
                    OnPositionEvent(SoundPosition);
                    Invalidate();
                    break;
                }
            }
        }

        public void GotoPreviousSpokenInstruction()
        {
            if (m_listInstructions == null)
            {
                return;
            }

            // Scans from the end for the first start strictly before the position. With starts
            // 1000 and 3000 and a position of 3000, it moves to 1000 rather than staying put.
            for (int i = m_listInstructions.Count; i > 0; i--)
            {
                Instruction instruction = (Instruction)m_listInstructions[i-1];
                if (m_lSoundPosition > instruction.StartPosition)
                {
                    instruction.StartPosition = PositionValidate(instruction.StartPosition);
                    m_lSoundPosition = instruction.StartPosition;
                    OnPositionEvent(SoundPosition);
                    Invalidate();
                    break;
                }
            }
        }

		/// <summary>
		/// The selection and the display settings are kept; only the instructions, position and
		/// length are cleared.
		/// </summary>
		public void Reset()
		{
			if(m_listInstructions != null)
			{
				m_listInstructions.Clear();
			}
			m_lSoundPosition = 0;
			m_lSoundLength = 0;
			Invalidate();
		}

		/// <summary>
		/// Returns a 1-based index, with 0 meaning no instruction matches.
		/// </summary>
		public int GetInstructionIndex()
		{
			if (m_listInstructions == null || m_listInstructions.Count == 0)
			{
				return 0;
			}
			Console.WriteLine("{0}", m_lSoundPosition);

			for (int i=0;i<m_listInstructions.Count;i++)
			{
				Instruction instruction = (Instruction)m_listInstructions[i];
				// An instruction matches when its start lies from the position up to 120 beyond
				// it, or when the position lies inside start..end inclusive. For a position of 950
				// and a start of 1000, the first test matches because 1000 ≤ 1070.
				if (instruction.StartPosition >= m_lSoundPosition &&
					instruction.StartPosition <= m_lSoundPosition+120)
				{
					return i+1;
				}
				else
				{
					if (m_lSoundPosition >= instruction.StartPosition &&
						m_lSoundPosition <= instruction.EndPosition)
					{
						return i+1;
					}
				}
			}//for
			return 0;
		}

		public void SelectInstruction( Point mouseClickLocation )
		{
			if(m_listInstructions == null)
			{
				return;
			}

            //scan instructions if the mouse click was within the box of any instruction
            foreach (Instruction instruction in m_listInstructions)
			if (mouseClickLocation.X >= instruction.Rect.X)
			{
				if (mouseClickLocation.X <= instruction.Rect.Right)
				{
					if (mouseClickLocation.Y >= instruction.Rect.Y)
					{
						if (mouseClickLocation.Y <= instruction.Rect.Bottom)
						{
							m_lSelectionStart = instruction.StartPosition;
							m_lSelectionEnd = instruction.EndPosition;
							m_bFillSelection = true;
							OnSelectionEvent(m_lSelectionStart, m_lSelectionEnd);
							Invalidate();
						}
					}
				}
			}
		}//SelectInstruction


        #endregion Process Related Methods


        #region OnMethods

        protected override void OnPaint(PaintEventArgs e)
		{
			//start to draw on an own GDI buffer

			Rectangle borderRect = this.ClientRectangle;

			// The bar is inset by half the slider width on each side, so a slider centred on
			// either end still fits. For a 300-pixel client, a slider width of 14 and a border of
			// 0, the bar spans x = 7..293 and m_iRange is 286.
			Rectangle barRect = new Rectangle(borderRect.X, borderRect.Y, borderRect.Width, m_iBarHeight);

			barRect.X += m_iSliderWidth/2;
			barRect.Width -= m_iSliderWidth;

			m_innerRect = new Rectangle(0, 0, 0, 0);
			m_innerRect.X = barRect.X+m_iBorderWidth;
			m_innerRect.Y = barRect.Y+m_iBorderWidth;
			m_innerRect.Width = barRect.Width-(m_iBorderWidth*2);
			m_innerRect.Height = barRect.Height-(m_iBorderWidth*2);

			m_iRange = m_innerRect.Width;

			Brush barBrushInstructions = new SolidBrush(m_cInstructions);
			Brush barBrushSelection = new SolidBrush(m_cSelection);

			Graphics gr = e.Graphics;
			//create an own GDI buffer
			Bitmap img = new Bitmap(borderRect.Width ,borderRect.Height);
			Graphics grs = Graphics.FromImage(img);
			//clear own GDI buffer in backColor
			grs.Clear( BackColor );

			//draw requested control to own buffer

			if (m_bControlFocus)
			{
				//draw  border in active color
				Brush borderBrush = new SolidBrush(m_cBorderActive);
				grs.FillRectangle(borderBrush, barRect);
			}
			else
			{
				//draw  border in inactive color
				Brush borderBrush = new SolidBrush(m_cBorderInactive);
				grs.FillRectangle(borderBrush, barRect);
			}

			//draw background in fill color
			Brush barBrushFill = new SolidBrush(m_cFill);
			grs.FillRectangle(barBrushFill, m_innerRect);

			//draw instructions if any
			if (m_listInstructions != null)
			{
				foreach (Instruction instruction in m_listInstructions)
				{
					// Instructions starting beyond the current length are skipped; their Rect
					// keeps its previous value, which SelectInstruction can still hit.
					if (instruction.StartPosition <= m_lSoundLength)
					{
						int iLeft = CalculateXPosFromMSPosition(instruction.StartPosition);
						if (iLeft < m_innerRect.Left)
						{
							iLeft = m_innerRect.Left;
						}

						int iRight = CalculateXPosFromMSPosition(instruction.EndPosition);
						if (iRight > m_innerRect.Right)
						{
							iRight = m_innerRect.Right;
						}

						int iWidth = iRight-iLeft;

						// While the length is growing, a non-empty previous rectangle caps the
						// width, so a span does not visibly widen while data is still arriving.
						if (m_iGrowing == 1)
						{
                            if ((iWidth > instruction.Rect.Width) && (!instruction.Rect.IsEmpty))
							{
								iWidth = instruction.Rect.Width;
							}
						}

						// A width of at least 1 keeps very short or inverted spans visible.
						if (iWidth <= 0)
						{
							iWidth = 1;
						}
						Rectangle rect = new Rectangle(iLeft, m_innerRect.Top, iWidth, m_innerRect.Height);
						instruction.Rect = rect;

						if (!instruction.Rect.IsEmpty)
						{
							grs.FillRectangle(barBrushInstructions, instruction.Rect);
						}
					}
				}
			}

			if (m_bAllowSelection)
			{
				// draw selection if any
				if (m_lSelectionStart > -1)
				{
					Rectangle selectionRect = Rectangle.Empty;
					// The rectangle is inset vertically by half the pen width, so the pen stroke
					// stays inside the inner bar.
					selectionRect.Y = m_innerRect.Top+m_iSelectionWidth/2;
					selectionRect.Height = m_innerRect.Height-m_iSelectionWidth;

					int iPosSelectionStart = CalculateXPosFromMSPosition(m_lSelectionStart);
					// Each selection end is clamped into the bar and pulled in by half the pen
					// width (or by 1 pixel for a 1-pixel pen), so the outline is not clipped at
					// the edges.
					if (iPosSelectionStart <= m_innerRect.Left)
					{
						iPosSelectionStart = m_innerRect.Left+m_iSelectionWidth/2;
					}
					else
					{
						if (iPosSelectionStart >= m_innerRect.Right)
						{
							iPosSelectionStart = m_innerRect.Right-(m_iSelectionWidth > 1 ? m_iSelectionWidth/2 : 1);
						}
					}
					int iPosSelectionEnd = -1;
					if (m_lSelectionEnd > -1)
					{
						iPosSelectionEnd = CalculateXPosFromMSPosition(m_lSelectionEnd);
					}
					else
					{
						// take sound position for selection end
						iPosSelectionEnd = CalculateXPosFromMSPosition(m_lSoundPosition);
					}

					if (iPosSelectionEnd <= m_innerRect.Left)
					{
						iPosSelectionEnd = m_innerRect.Left+m_iSelectionWidth/2;
					}
					else
					{
						if (iPosSelectionEnd >= m_innerRect.Right)
						{
							iPosSelectionEnd = m_innerRect.Right-(m_iSelectionWidth > 1 ? m_iSelectionWidth/2 : 1);
						}
					}

					if (iPosSelectionEnd < iPosSelectionStart)
					{
						int temp = iPosSelectionStart;
						iPosSelectionStart = iPosSelectionEnd;
						iPosSelectionEnd = temp;
					}

					selectionRect.X = iPosSelectionStart;
					selectionRect.Width = iPosSelectionEnd-selectionRect.X;

					Pen selectionPen = new Pen(barBrushSelection, m_iSelectionWidth);
					// When both ends land on the same pixel, a vertical line is drawn instead of
					// an empty rectangle.
					if (selectionRect.Width <= 0)
					{
						grs.DrawLine(selectionPen,
							new Point(selectionRect.X,selectionRect.Top),
							new Point(selectionRect.X,selectionRect.Bottom+m_iSelectionWidth/2));
					}
					else
					{
						grs.DrawRectangle(selectionPen, selectionRect);
						if (m_bFillSelection)
						{
							// The fill uses the selection colour at alpha 100, so the instruction
							// spans beneath it remain visible.
							System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(100, SelectionColor));
							grs.FillRectangle(br, selectionRect);
						}
					}
				}
			}

			// draw slider
			if (m_bShowSlider)
			{
				// Painting writes the clamp back into the position field; it does not go through
				// the setter, so no event is raised.
				if (m_lSoundPosition > m_lSoundLength)
				{
					m_lSoundPosition = m_lSoundLength;
				}

				if (m_iXPos > -1)
				{
					m_iTrackPos = m_iXPos;
					m_iXPos = -1;
				}
				else
				{
					if (m_lSoundLength > 0 && m_lSoundPosition > 0)
					{
						int x = CalculateXPosFromMSPosition(m_lSoundPosition);
						// While the length grows and playback is not at the end, the slider only
						// moves right, which hides rounding jitter as m_lSoundLength changes the
						// scale.
						if (m_iGrowing == 1 && m_lSoundPosition < m_lSoundLength)
						{
							if (x > m_iTrackPos)
							{
								m_iTrackPos = x;
							}
						}
						else
						{
							m_iTrackPos = x;
						}
					}
					else
					{
						m_iTrackPos = 0;
					}
				}

				// Position 0 or length 0 yields a track position of 0, which is pulled here to the
				// inner left edge; the right edge is kept one pixel inside.
				if (m_iTrackPos < m_innerRect.Left)
				{
					m_iTrackPos = m_innerRect.Left;
				}
				if (m_iTrackPos >= m_innerRect.Right)
				{
					m_iTrackPos = m_innerRect.Right-1;
				}

				m_sliderPoint1.X = m_iTrackPos-(m_iSliderWidth/2);
				m_sliderPoint1.Y = m_innerRect.Top;

				m_sliderPoint2.X = m_sliderPoint1.X+m_iSliderWidth;
				m_sliderPoint2.Y = m_sliderPoint1.Y;

				m_sliderPoint3.X = m_iTrackPos;
				m_sliderPoint3.Y = m_innerRect.Top+m_iSliderHeight;

				System.Drawing.Pen penSliderLightShadow = new System.Drawing.Pen(m_cSliderLightShadow);
				System.Drawing.Pen penSliderDarkShadow = new System.Drawing.Pen(m_cSliderDarkShadow);

				System.Drawing.SolidBrush brush = new SolidBrush(m_cSlider);
				m_gpSlider.Reset();
				m_gpSlider.AddLine(m_sliderPoint1.X, m_sliderPoint1.Y, m_sliderPoint2.X, m_sliderPoint2.Y);
				m_gpSlider.AddLine(m_sliderPoint2.X, m_sliderPoint2.Y, m_sliderPoint3.X, m_sliderPoint3.Y);
				m_gpSlider.AddLine(m_sliderPoint3.X, m_sliderPoint3.Y, m_sliderPoint1.X, m_sliderPoint1.Y);

                grs.FillPath(brush, m_gpSlider);
				grs.DrawLine(penSliderLightShadow, m_sliderPoint1, m_sliderPoint2);
                grs.DrawLine(penSliderLightShadow, m_sliderPoint3, m_sliderPoint1);
				grs.DrawLine(penSliderDarkShadow, m_sliderPoint2, m_sliderPoint3);
			}

			//draw indicators
			if (m_bShowIndicators == true)
			{
				if (m_iNrOfIndicators > 1)
				{
					int restHeight = this.ClientRectangle.Height-m_iBarHeight;

					// has to fit in this control
					if (restHeight < m_iIndicatorHeight+INDICATOR_DISTANCE)
					{
						// Shrinks the stored indicator height itself, not just for this paint,
						// when the space below the bar is too small.
						m_iIndicatorHeight = restHeight-INDICATOR_DISTANCE;
					}

					long remainder = 0;
					// Spaces n ticks across n-1 gaps. The first 'remainder' gaps get one extra
					// pixel, so the last tick lands on m_innerRect.Right. For a range of 286 and
					// 20 ticks: 286 / 19 = 15 remainder 1, so x = 7, 23, 38, …, 293.
					int numIndicatorDistance = (int)Math.DivRem(m_iRange, m_iNrOfIndicators-1, out remainder);
					int iIndicatorRemainderDistance = (int)remainder;

                    int yTicksStart = barRect.Bottom + INDICATOR_DISTANCE;
					int yTicksEnd = yTicksStart+m_iIndicatorHeight;

					Pen indicatorPen = new Pen(m_cIndicators, 1);
					for (int i = 0; i < m_iNrOfIndicators; i++)
					{
						int x = m_innerRect.X+i*numIndicatorDistance+(remainder > 0 ? i : iIndicatorRemainderDistance);
						grs.DrawLine(indicatorPen,
							new Point(x,yTicksStart),
							new Point(x,yTicksEnd));
						remainder--;
					}
				}
			}//if show indicators

			m_iGrowing = 0;
			
			gr.DrawImage(img, 0, 0);

			// dispose the buffers
			grs.Dispose();
			img.Dispose();
			
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Hit-tests against the slider path from the last paint. Any mouse button can start a
			// drag, but a click-to-seek is armed only by the left button inside the inner bar.
			Region sliderRegion = new Region(m_gpSlider);
			if (sliderRegion.IsVisible(new Point(e.X, e.Y)))
			{
				m_bDragModeEnabled = true;
				m_startDragPoint = new Point(e.X, e.Y);
				// The offset is measured from the slider tip, which equals the track position.
				m_iDiff = e.X-m_sliderPoint3.X;
			}
			else if (e.Button == MouseButtons.Left
					&& PointIsInRect(e.X, e.Y, m_innerRect))
			{
				m_bMouseDownInRect = true;
			}

			base.OnMouseDown (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{

			if (m_bDragModeEnabled == false)
			{
				base.OnMouseMove (e);
				return;
			}

			// The drag offset is removed before clamping, so the tip, not the cursor, follows the
			// drag within the inner bar.
			int sliderPos = e.X - m_iDiff;

			if (sliderPos <= m_innerRect.Left)
			{
				sliderPos = m_innerRect.Left;
			}
			else if (sliderPos >= m_innerRect.Right)
			{
				sliderPos = m_innerRect.Right;
			}

			Int64 lSampleNum = CalculateMSPosFromXPosition(sliderPos);
			// Updates only when the rounded position changes. m_iXPos is set after the setter's
			// Invalidate, so the coming paint draws the slider at the exact drag pixel.
			if ( lSampleNum != m_lSoundPosition)
			{
				SoundPosition = lSampleNum;
				m_iXPos = sliderPos;
				OnPositionEvent(SoundPosition);
			}

			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (m_bDragModeEnabled == true)
			{
				m_bDragModeEnabled = false;
			}
			else
			{
				if (m_bMouseDownInRect == true)
				{
					// The seek happens only if the button is also released inside the inner bar;
					// releasing outside just disarms it.
					if (PointIsInRect(e.X, e.Y, m_innerRect))
					{
						Int64 lSampleNum = 0;
						int sliderPos = e.X;
						if (sliderPos <= m_innerRect.Left)
						{
							sliderPos = m_innerRect.Left;
						}
						else if (sliderPos >= m_innerRect.Right)
						{
							sliderPos = m_innerRect.Right;
						}

						lSampleNum = CalculateMSPosFromXPosition(sliderPos);
						if ( lSampleNum != m_lSoundPosition)
						{
							SoundPosition = lSampleNum;
							// The raw mouse x is stored, and OnPaint clamps it into the bar when
							// placing the slider.
							m_iXPos = e.X;
							OnPositionEvent(lSampleNum);
						}
					}
					m_bMouseDownInRect = false;
				}
			}

			base.OnMouseUp (e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// The keystrokes 
			if( msg.Msg == 0x100 ||		// WM_KEYDOWN
				msg.Msg == 0x104 )		// WM_SYSKEYDOWN
			{
				switch( keyData )
				{
					case Keys.Left:
						// Steps by 100 through the setter, which clamps to 0..length.
						// PositionEvent is raised even when the clamp left the position unchanged.
						SoundPosition -= 100; 
						OnPositionEvent(SoundPosition);
						return true;
					case Keys.Right:
						SoundPosition += 100;
						OnPositionEvent(SoundPosition);
						return true;
				}
			}

			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			base.OnResize (e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			m_bControlFocus = true;
			Invalidate();
			base.OnGotFocus (e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			m_bControlFocus = false;
			Invalidate();
			base.OnLostFocus (e);
		}

		protected virtual void OnPositionEvent(long lNewPosition)
		{
			if (PositionEvent != null)
			{
				PositionEvent(lNewPosition);
			}
		}

		protected virtual void OnSelectionEvent(long lStartPos, long lEndPos)
		{
			if (SelectionEvent != null)
			{
				SelectionEvent(lStartPos, lEndPos);
			}
		}

		protected virtual void OnSpokenInstructionIndicationEvent(int iIndex, bool bStart)
		{
			if( SpokenInstructionIndicationEvent != null )
			{
				SpokenInstructionIndicationEvent( iIndex, bStart );
			}
		}

		#endregion OnMethods


		#region Helper Methods
		private void Log(string logMessage)
		{
		}

		private bool PointIsInRect(int x, int y, Rectangle r)
		{
			// Unlike Rectangle.Contains, both the right and bottom edges count as inside.
			if (x >= r.X && x <= r.Right && y >= r.Y && y <= r.Bottom)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private int CalculateXPosFromMSPosition(long msPos)
		{
			// With no length, this returns 0 rather than the inner left edge.
			if (m_lSoundLength == 0)
			{
				return 0;
			}


			// Scales the position to pixels, rounds by adding 0.5, then offsets by the inner left
			// edge. For a length of 10000, a range of 286 and a position of 5000: 5000 × 286 /
			// 10000 = 143, plus 7 gives 150.
			return (int)((((float)msPos*(float)m_iRange)/(float)m_lSoundLength)+(float)0.5)+m_innerRect.Left;

		}


		private Int64 CalculateMSPosFromXPosition(int iSliderPos)
		{
			// The inverse of CalculateXPosFromMSPosition. For x = 150 with the inner left at 7:
			// 143 × 10000 / 286 = 5000.
			iSliderPos -= m_innerRect.Left;

			if (m_iRange == 0 || m_lSoundLength == 0)
			{
				return 0;
			}

			// check if long got overflow
			long limit = (long)4294967295 / m_iRange;

			float msPosition;
			// For large lengths relative to the range, it divides before multiplying; otherwise it
			// multiplies first. Both branches use float and round by adding 0.5.
			if (m_lSoundLength >= limit)
			{
				msPosition = (((float)m_lSoundLength / (float)m_iRange)) * iSliderPos;
			}
			else
			{
				msPosition = ((((float)m_lSoundLength) * iSliderPos) / m_iRange);
			}
			return (long)(msPosition + 0.5f);
		}

		private bool IsInstructionStart(out int iIndex)
		{
			iIndex = -1;
			if (m_listInstructions == null)
				return false;
			if (m_listInstructions.Count == 0 )
				return false;
			bool nearToStartPosition = false;
			// Checks instructions in list order. A position near a start returns true at once,
			// with iIndex set only if the position is also strictly inside that span. A position
			// inside a span but not near its start returns false with that index. If nothing
			// matches, the result is false with -1. For a span 1000..5000: 1100 gives (true, i),
			// 3000 gives (false, i), and 900 gives (true, -1).
			for (int i=0; i<m_listInstructions.Count; i++)
			{
				Instruction instruction = (Instruction)m_listInstructions[i];
				nearToStartPosition = instruction.isPositionNearToStartPosition(m_lSoundPosition);
				iIndex = instruction.containsPosition(m_lSoundPosition) ? i : -1;
				if (nearToStartPosition)
				{
					return true;
				}
				if (iIndex > -1)
				{
					return false;
				}
			}
			return nearToStartPosition;
		}

		#endregion Helper Methods


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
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
			// 
			// PositionInstructionControl
			// 
			this.Name = "PositionInstructionControl";
			this.Size = new System.Drawing.Size(300, 30);

		}
		#endregion Component Designer generated code
	}
}
