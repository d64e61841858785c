/*
 * Fixed-size ring buffer of 11 items used as a bounded undo/redo history: adding to a full buffer
 * overwrites the oldest entry. m_LastIdx points at the newest slot and m_Count says how many slots
 * back from it are valid, so the oldest slot is computed rather than stored. Items can be read or
 * removed at either end.
 */
using System;

namespace ValdeZa.SpeechExec.Recognition
{
    /// <summary>
    /// Simple queue data structure.
    /// </summary>
    public sealed class TemplatedQueue<T>
    {
        #region Private Fields

        const int UNDO_REDO_COUNT = 11; 
     
        T[] m_Items;
        int m_Count;

        const int m_Length = UNDO_REDO_COUNT;
        const int m_LengthMinus1 = UNDO_REDO_COUNT - 1;

        #endregion
                        
        /// <summary>
        /// -1 means empty; otherwise this is the newest item's slot, in the range 0 to 10.
        /// </summary>
        int m_LastIdx = -1;

        #region Constructor

        public TemplatedQueue()
        {
            m_Items = new T[UNDO_REDO_COUNT];
        }

        #endregion

        #region Public Properties

        public int Count
        {
            get { return m_Count; }
            set { m_Count = value; }
        }
        
        /// <summary>
        /// Return the items as strings. Used in logging.
        /// </summary>
        public string[] GetItems()
        {
            string[] strItems = new string[UNDO_REDO_COUNT];
            int i = 0;
            // Walks all 11 backing slots in array order, quoting slots whose index is below the
            // count and writing "null" for the rest. A ToString call that throws, including on a
            // null item, also gives "null".
            foreach(T item in m_Items)
            {
                try
                {
                    if (i < m_Count)
                        strItems[i] = "-" + item.ToString() + "-";
                    else
                        strItems[i] = "null";
                }
                catch
                {
                    strItems[i] = "null";
                }
                i++;
            }
            return strItems;
        }

        #endregion

        #region Public Methods

        public void Clear()
        {
            m_Count = 0;
            m_LastIdx = -1;
        }

        /// <summary>
        /// Advances the newest index with wrap-around and stores the item. The count stops at 11,
        /// so once the buffer is full the slot written is the oldest one. For example, after 12
        /// adds the index wraps to 0, the count stays 11 and the first item has been overwritten.
        /// </summary>
        public void AddLast(T item)
        {
            if (m_Count < UNDO_REDO_COUNT)
                ++m_Count;

            ++m_LastIdx;

            if (m_LastIdx > m_LengthMinus1)
                m_LastIdx = 0;

            m_Items[m_LastIdx] = item;
        }

        public bool PeekLast(out T item)
        {
            if (m_Count == 0)
            {
                item = default(T);
                return false;
            }
            item = m_Items[m_LastIdx];
            return true;
        }

        public bool PeekFirst(out T item)
        {
            if (m_Count == 0)
            {
                item = default(T);
                return false;
            }
            
            // The oldest slot is count-1 slots before the newest, wrapped. For example, newest at
            // 1 with count 11 gives 1-11+1 = -9, plus 11 = slot 2.
            int first = m_LastIdx - m_Count + 1;
            if (first < 0)
                first += m_Length; 
            item = m_Items[first];
            return true;
        }

        public bool DeleteLast(out T item)
        {
            if (!PeekLast(out item))
                return false;

            --m_Count;
            
            // Moves the newest index back one slot, wrapping from 0 to 10, or sets it to -1 when
            // the buffer becomes empty.
            if (m_Count == 0)
                m_LastIdx = -1;
            else if (m_LastIdx == 0)
                m_LastIdx = m_LengthMinus1;
            else
                --m_LastIdx;
            
            return true;
        }

        public bool DeleteFirst(out T item)
        {
            if (!PeekFirst(out item))
                return false;

            // Lowering the count alone drops the oldest item, because the first slot is derived
            // from the newest index and the count.
            --m_Count;
            if (m_Count == 0)
                m_LastIdx = -1;
            return true;
        }

        #endregion

        #region Public Overridden Methods

        public override string ToString()
        {
            if (m_Count == 0)
                return "<empty>";

            string strResult = string.Empty;
            foreach (T item in m_Items)
            {
                // An array item is written as ";[n]" followed by its comma-separated values; for
                // example, an int[] holding 1 and 2 gives ";[2]1,2".
                if (item is System.Array)
                {
                    Array itemArray = item as Array;

                    int itemCount = itemArray.GetLength(0);

                    string secondPart = string.Empty;
                    for(int i = 0 ; i < itemCount; ++i)
                        secondPart += "," + (itemArray.GetValue(i)==null?"null":itemArray.GetValue(i));
                    strResult += (itemCount == 0 ? ";[0]" : ";[" + itemCount.ToString() + "]" + secondPart.Substring(1));
                }
                else
                {
                    try
                    {
                        strResult += ";" + item.ToString();
                    }
                    catch
                    {
                        strResult += ";null";
                    }
                }
            }
            return "(" + m_Count.ToString() + ")" + strResult.Substring(1);
        }

        #endregion
    } // class
}
