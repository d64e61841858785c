using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

using ValdeZa.SpeechExec.Common.Filtering;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Creates grid filters and turns them into the Base64 text kept in the local preferences (FILTERING table).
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
	}
}
