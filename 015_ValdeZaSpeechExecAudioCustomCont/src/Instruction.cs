/*
 * Stores one instruction span as a start and end position, together with a selection flag and the
 * rectangle it was last drawn in. It answers two position tests: whether a position lies within a
 * fixed distance of the start, and whether it lies strictly inside the span.
 */
namespace ValdeZa.SpeechExec.AudioCustomControls
{
    using System;
    using System.Drawing;
    
    public class Instruction
	{
        #region Member Variables

        private int m_iStartPos;
        private int m_iEndPos;
        private bool m_bSelected;
        private System.Drawing.Rectangle m_rectangle;
        /// <summary>
        /// Inclusive distance on either side of the start; for a start of 1000, positions 800
        /// through 1200 count as near.
        /// </summary>
        const int NEAR_STARTPOS_RANGE = 200;

        #endregion

        #region Properties

        public int StartPosition
        {
            get {return m_iStartPos;}
            set {m_iStartPos = value;}
        }

        public int EndPosition
        {
            get{return m_iEndPos;}
            set {m_iEndPos = value;}
        }

        public System.Drawing.Rectangle Rect
        {
            get{return m_rectangle;}
            set {m_rectangle = value;}
        }


        public bool Selected
        {
            get{return m_bSelected;}
            set {m_bSelected = value;}
        }

        #endregion
        #region Construction

        public Instruction() : this (0, 0)
        {}

        public Instruction(int iStartPos, int iEndPos)
        {
            m_iStartPos = iStartPos;
            m_iEndPos = iEndPos;
            m_bSelected = false;
            
        }

        #endregion

        #region Member Functions

        internal bool isPositionNearToStartPosition(long lPosition)
        {
            // The long difference is made absolute before the int cast; for a start of 1000 and a
            // position of 1250 the distance is 250, which is not near.
            return (int)Math.Abs(this.StartPosition - lPosition) <= NEAR_STARTPOS_RANGE;
        }

        public bool containsPosition(long lPosition)
        {
            // Both bounds are exclusive: for a span 1000..2000, positions 1000 and 2000 are not
            // contained, while 1001 is.
            return this.StartPosition < lPosition && lPosition < this.EndPosition;
        }

        #endregion
    }
}
