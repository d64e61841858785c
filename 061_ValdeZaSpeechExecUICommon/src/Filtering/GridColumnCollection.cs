using System;
using System.Collections;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Collection of GridColumns.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GridColumnCollection : CollectionBase
	{
		public GridColumnCollection ()
		{
			Trace.LogEnter("GridColumnCollection","GridColumnCollection");
		} // GridColumnCollection

		/// <summary>
		/// Adds new column to the collection
		/// </summary>
		/// <param name="oNewCol">
		/// New <c>GridColumn</c> object to add.
		/// </param>
		/// <returns>
		/// Index of the position where new column was stored.
		/// </returns>
		public int Add (GridColumn oNewCol)
		{
			Trace.LogEnter("GridColumnCollection","Add");
			// Duplicate UniqueIDs are not rejected; string lookups then return the first match.
			if (oNewCol != null)
			{
				return List.Add (oNewCol);
			}
			else
			{
				throw new ArgumentNullException();
			}
		} // public int Add

		/// <summary>
		/// Adds columns at end of the collection.
		/// </summary>
		/// <param name="oNewColumns">
		/// Collection of columns.
		/// </param>
		public void AddRange (GridColumnCollection oNewColumns)
		{
			Trace.LogEnter("GridColumnCollection","AddRange");
			if (oNewColumns.Count > 0)
			{
				// Each column is added by reference, so both collections share the same GridColumn
				// objects.
				for(int i=0;i < oNewColumns.Count;i++)
				{
					List.Add(oNewColumns[i]);
				} // for
			} // if (oNewColumns.Count ...
		} // public void AddRange

		/// <summary>
		/// Index property of CollectionBase class.
		/// </summary>
		/// <param name="Index">
		/// Index starting at 0.
		/// </param>
		/// <returns>
		///	GridColumn object at position Index.
		/// </returns>
		/// <exception cref="System.IndexOutOfRangeException">
		///	if Index out of range.
		///	</exception>
		public GridColumn this [int Index]
		{
			get
			{
				// Check to see if the Index is within range
				// Throw an exception if it is invalid
				if (Index > Count - 1 || Index < 0)
				{
					// Throws IndexOutOfRangeException instead of the ArgumentOutOfRangeException
					// from CollectionBase, as the doc comment promises.
					throw new IndexOutOfRangeException();
				} // if (Index > ...
				return ((GridColumn) List[Index]);
			} // get
			set
			{
				// Check to see if the Index is within range
				// Throw an exception if it is invalid
				if (Index > Count - 1 || Index < 0)
				{
					throw new IndexOutOfRangeException();
				} // if (Index > ...
				List[Index] = value;
			} // set
		} // public GridColumn this [int Index]

		/// <summary>
		/// Index property - get only - for getting a column with a specific UniqueID.
		/// </summary>
		/// <param name="sUniqueID">
		/// Unique ID of the column. It must exist otherwise null is returned.
		/// </param>
		/// <returns>
		///	GridColumn object, uniq index: sUniqueID, null if there is no such column.
		///	</returns>
		public GridColumn this [string sUniqueID]
		{
			get
			{
				return getItemByUniqueID(sUniqueID);
			} // get
		} // public GridColumn this [string sUniqueID]

		/// <summary>
		/// True when at least one column has this id; the match is exact and case-sensitive.
		/// </summary>
		public bool UniqueIDExists (string sUniqueID)
		{
			Trace.LogEnter("GridColumnCollection","UniqueIDExists","{0}", new object[]{sUniqueID});
			return (getItemByUniqueID(sUniqueID) != null);
		} // public bool UniqueIDExists

		/// <summary>
		/// Function for getting a collection of only visible columns.
		/// </summary>
		/// <returns>
		/// Collection of GridColumn objects.
		/// </returns>
		public GridColumnCollection getVisibleItems ()
		{
			Trace.LogEnter("GridColumnCollection","getVisibleItems");
			GridColumnCollection collection = new GridColumnCollection();
			for (int i=0;i < List.Count; i++)
			{
				GridColumn column = (GridColumn) List[i];
				if (column.Visible)
				{
					collection.Add (column);
				} // if (column.Visible)
			} // for
			return collection;
		} // public GridColumnCollection getVisibleItems

		/// <summary>
		/// Function for finding an item within the collection using the UniqueID.
		/// </summary>
		/// <param name="sUniqueID">
		///	string with the unique id to lookup.
		/// </param>
		/// <returns>
		///	GridColumn object, uniq index: sUniqueID.
		/// </returns>
		private GridColumn getItemByUniqueID (string sUniqueID)
		{
			Trace.LogEnter("GridColumnCollection","getItemByUniqueID","{0}", new object[]{sUniqueID});
			// Linear scan that returns the first column whose UniqueID matches by ordinal
			// equality, or null when none does.
			for (int i=0;i < List.Count; i++)
			{
				GridColumn oColumn = (GridColumn) List[i];
				if (oColumn.UniqueID == sUniqueID)
				{
					// Found the column
					return oColumn;
				} // if (oColumn.UniqueID ==...
			} // for
			return null;
		} // private GridColumn getItemByUniqueID
	} // public class GridColumnCollection
} // namespace ValdeZa.SpeechExec.UICommon.Filtering
