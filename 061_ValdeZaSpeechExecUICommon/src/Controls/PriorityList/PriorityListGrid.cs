using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Controls.PriorityList
{
	//*****************************************************************************
	/// <summary>
	///  Stores the priority levels associated with <see cref="ValdeZa.Contracts.IDictationItem" />
	/// </summary>
	[Serializable(), System.Runtime.InteropServices.ComVisible(false)]
	public class DictationPriority
	{
        //--------------------------
        #region Private Members
        //--------------------------

        private int m_iLowerBound;
		private int m_iUpperBound;
		/// <summary>
		/// Both bounds start read-only until a caller enables editing.
		/// </summary>
		private bool m_bLowerBoundEditable = false;
		private bool m_bUpperBoundEditable = false;
        private int m_iWin32Color;
        private string m_sColorName = null;
        private bool m_bUrgent;

        #endregion Private Members

        //--------------------------
        #region Constructors
        //--------------------------

        public DictationPriority()
        {
            Trace.LogEnter("DictationPriority", "DictationPriority");
        }

        public DictationPriority(int iLowerBound, int iUpperBound, Color color)
		{
			Trace.LogEnter("DictationPriority", "DictationPriority", "{0}, {1}", iLowerBound, iUpperBound);
			m_iLowerBound = iLowerBound;
			m_iUpperBound = iUpperBound;
            // Both the Win32 value and the name are stored so that the Color getter can rebuild
            // either a known or a custom color after serialization.
            m_iWin32Color = ColorTranslator.ToWin32(color);
            m_sColorName = color.Name;
		}

		/// <summary>
		/// Chains to the Color constructor, so the entry is traced once there and again here.
		/// </summary>
		public DictationPriority(int iLowerBound, int iUpperBound, KnownColor color)
            : this(iLowerBound, iUpperBound, Color.FromKnownColor(color))
		{
			Trace.LogEnter("DictationPriority", "DictationPriority", "{0}, {1}", iLowerBound, iUpperBound);
		}

        #endregion Constructors

        #region Properties
        public int LowerBound
        {
            set { m_iLowerBound = value; }
            get { return m_iLowerBound; }
        }
        public int UpperBound
        {
            set {  m_iUpperBound = value; }
            get { return m_iUpperBound; }
        }
        public bool LowerBoundEditable
        {
            set { m_bLowerBoundEditable = value; }
            get { return m_bLowerBoundEditable; }
        }
        public bool UpperBoundEditable
        {
            set { m_bUpperBoundEditable = value; }
            get { return m_bUpperBoundEditable; }
        }
        // The color which is associated with this priority class
        public int Win32Color
        {
            set { m_iWin32Color = value; }
            get { return m_iWin32Color; }
        }
        public string ColorName
        {
            set { m_sColorName = value; }
            get { return m_sColorName; }
        }
        public Color Color
        {
            get
            {
                // Color.FromName on a name it does not recognise gives a color that is not a known
                // color, so such names fall through to the stored Win32 value.
                Color col = Color.FromName(m_sColorName);
                if (col.IsKnownColor)
                {
                    return col;
                }
                else
                {
                    // Reached for custom colors, which carry their value only in m_iWin32Color; a
                    // palette entry built from a known color is rebuilt by name instead.
                    return ColorTranslator.FromWin32(m_iWin32Color);
                }
            }
        }
        // This property tells if the dictation item with this priority must be handled urgently
        public bool IsUrgent
        {
            set { m_bUrgent = value; }
            get { return m_bUrgent; }
        }
        #endregion Properties
    }

    /// <summary>
    /// Implements UltraWinGrid for PriorityList
    /// </summary>
    public class PriorityListGrid : ExecUltraGrid
    {
        /// <summary>
        /// Initializes a row’s appearance and other properties when it is added to UltraGridRowsCollection.
        /// Strictly speaking, this is about synchronizing a UI widget’s state with the underlying data.
        /// Is a wrapper around an existing method.
        /// </summary>
        protected override void OnInitializeRow(InitializeRowEventArgs e)
        {
            Trace.LogEnter("PriorityListGrid", "OnInitializeRow");

            // In the designer no data rows exist, so only the base handling runs and exceptions
            // are not caught.
            if (DesignMode)
            {
                base.OnInitializeRow(e);
                return;
            }

            try
            {
                // Failures in the base handler are logged and swallowed so that the urgency cell
                // is still styled for this row.
                base.OnInitializeRow(e);
            }
            catch (Exception ex)
            {
                Trace.LogError("PriorityListGrid.OnInitializeRow: " + ex, (Exception)null);
            }

            UpdateRowAppearance(e.Row);
        }

        /// <summary>
        /// Changes the display of the urgency cell in rows whose item is not urgent.
        /// </summary>
        internal virtual void UpdateRowAppearance(UltraGridRow gridRow)
        {
            Trace.LogEnter("PriorityListGrid", "UpdateRowAppearance");

            // Disposed rows are skipped; touching their cells would throw.
            if(gridRow == null || gridRow.Disposed == true)
            {
                // A Dispose() may occur at any time. Return without any work in this case. 
                return;
            }

            // Rows with no backing DataRow have no urgency value to read, so they are left
            // unchanged.
            DataRow dictRow = getDataRowOfGridRow(gridRow);
            if (dictRow == null)
            {
                return;
            }


            foreach (UltraGridColumn col in Columns)
            {
                
                // The cast expects a non-null bool in the urgency column; a DBNull value would
                // throw here.
                if (col.Key == PriorityListPanel.Col_IsUrgent && !(bool)dictRow[PriorityListPanel.Col_IsUrgent])
                {
                    gridRow.Cells[col].CellDisplayStyle = CellDisplayStyle.FullEditorDisplay;
                    // A transparent disabled fore color together with the full editor display
                    // leaves the non-urgent rows with no visible urgency mark.
                    gridRow.Cells[col].Appearance.ForeColorDisabled = Color.Transparent;
                }
            }
        }
    }
}
