using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Collection of UltraGridColumns
    /// </summary>
    [ComVisible(false)]
    public class UltraGridColumnCollection : CollectionWithEvents
    {
        /// <summary>
        /// Adds a column to the collection
        /// </summary>
        /// <param name="value">value to add</param>
        /// <returns>Index of the new entry</returns>
        public int Add(Infragistics.Win.UltraWinGrid.UltraGridColumn value)
        {
            // Returns the position of the column in the list.
            Trace.LogEnter("UltraGridColumnCollection", "Add");
            return List.Add(value);
        }

        /// <summary>
        /// Removes a column from the collection
        /// </summary>
        /// <param name="value">value to remove</param>
        public void Remove(Infragistics.Win.UltraWinGrid.UltraGridColumn value)
        {
            Trace.LogEnter("UltraGridColumnCollection", "Remove");
            // Removing a column that is not in the list goes through List.Remove unchanged.
            List.Remove(value);
        }

        /// <summary>
        /// Inserts a column in the collection at a specific location
        /// </summary>
        /// <param name="index">place in collection</param>
        /// <param name="value">value to insert</param>
        public void Insert(int index, Infragistics.Win.UltraWinGrid.UltraGridColumn value)
        {
            Trace.LogEnter("UltraGridColumnCollection", "Insert", "{0}", index);
            List.Insert(index, value);
        }

        /// <summary>
        /// Check if a certain column is contained in the collection
        /// </summary>
        /// <param name="value">value to check</param>
        /// <returns>bool whether contained</returns>
        public bool Contains(Infragistics.Win.UltraWinGrid.UltraGridColumn value)
        {
            Trace.LogEnter("UltraGridColumnCollection", "Contains");
            return List.Contains(value);
        }

        /// <summary>
        /// Returns specified list entry
        /// </summary>
        public new Infragistics.Win.UltraWinGrid.UltraGridColumn this[int index]
        {
            get
            {
                // An entry of any other type comes back as null because of the as-cast; an index
                // out of range throws.
                return List[index] as Infragistics.Win.UltraWinGrid.UltraGridColumn;
            }
        }
    }
}
