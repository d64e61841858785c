using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.UICommon.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Creates grid filters and turns them into the Base64 text kept in the local preferences (FILTERING table),
	/// into the filter designer's rows (DSFILTER) and into filter files.
	/// </summary>
	[ComVisible(false)]
	public static class GridFilterManager
	{
		public static GridFilter createGridFilter(FilterLogicalOperatorEnum logicalOperator, GridFilterItem[] filterItems, string sName, string sGuid)
		{
			Trace.LogEnter("GridFilterManager", "createGridFilter", "{0}, {1}", sName, sGuid);
			return new GridFilter(logicalOperator, filterItems, sName, sGuid);
		}

		/// <summary>
		/// The serialized filter as Base64 text; no filter gives an empty text.
		/// </summary>
		public static string serializeGridFilterToBase64String(GridFilter gridFilter)
		{
			Trace.LogEnter("GridFilterManager", "serializeGridFilterToBase64String");
			if (gridFilter == null)
				return "";

			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, gridFilter);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		/// <summary>
		/// The filter from its Base64 text; throws when the text is no serialized filter.
		/// </summary>
		public static GridFilter deserializeGridFilterFromBase64String(string sBase64)
		{
			Trace.LogEnter("GridFilterManager", "deserializeGridFilterFromBase64String");
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(sBase64)))
			{
				return (GridFilter)new BinaryFormatter().Deserialize(stream);
			}
		}
	
		/// <summary>
		/// One filter item a designer row, in row order.
		/// </summary>
		public static GridFilterItem[] createGridFilterItems(DataRow[] rows)
		{
			Trace.LogEnter("GridFilterManager", "createGridFilterItems");
			GridFilterItem[] items = new GridFilterItem[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				DSFILTER.FILTERROWSRow row = (DSFILTER.FILTERROWSRow)rows[i];
				items[i] = new GridFilterItem(row.FIT_COLUMNID, row.FIT_TEXT, (FilterOperatorEnum)row.FIT_OPERATOR, row.FIT_VALUE);
			}
			return items;
		}

		/// <summary>
		/// Each item takes the data type of its column; items of unknown columns keep theirs.
		/// </summary>
		public static void updateFilterItemDatatypes(GridFilterItem[] filterItems, GridColumnCollection columns)
		{
			Trace.LogEnter("GridFilterManager", "updateFilterItemDatatypes");
			foreach (GridFilterItem item in filterItems)
			{
				GridColumn column = columns == null ? null : columns[item.UniqueID];
				if (column != null)
					item.Datatype = column.Datatype;
			}
		}

		/// <summary>
		/// A new, not yet added designer row holding the filter item.
		/// </summary>
		public static DSFILTER.FILTERROWSRow createFilterItemRow(GridFilterItem filterItem, DSFILTER.FILTERROWSDataTable table)
		{
			Trace.LogEnter("GridFilterManager", "createFilterItemRow");
			DSFILTER.FILTERROWSRow row = table.NewFILTERROWSRow();
			row.FIT_COLUMNID = filterItem.UniqueID;
			row.FIT_TEXT = filterItem.Text;
			row.FIT_OPERATOR = (int)filterItem.Operator;
			row.FIT_OPERATORNAME = FilteringHelper.getFilterOperatorStringLocalized(filterItem.Operator);
			row.FIT_VALUE = filterItem.Value;
			return row;
		}

		/// <summary>
		/// Writes the filter to an XML file; a file that can't be written throws ExIOError.
		/// </summary>
		public static void saveGridFilter(GridFilter filter, string sFileName)
		{
			Trace.LogEnter("GridFilterManager", "saveGridFilter", "{0}", sFileName);
			try
			{
				using (FileStream stream = File.Create(sFileName))
				{
					new XmlSerializer(typeof(GridFilter)).Serialize(stream, filter);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				throw new ExIOError(e.Message, e);
			}
		}

		/// <summary>
		/// Reads a filter file; a file that can't be read throws ExIOError, one that holds no filter ExCannotLoadDatasetFromXML.
		/// </summary>
		public static GridFilter loadGridFilter(string sFileName)
		{
			Trace.LogEnter("GridFilterManager", "loadGridFilter", "{0}", sFileName);
			try
			{
				using (FileStream stream = File.OpenRead(sFileName))
				{
					return (GridFilter)new XmlSerializer(typeof(GridFilter)).Deserialize(stream);
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				throw new ExIOError(e.Message, e);
			}
			catch (InvalidOperationException e)
			{
				throw new ExCannotLoadDatasetFromXML(e.Message);
			}
		}
	}
}
