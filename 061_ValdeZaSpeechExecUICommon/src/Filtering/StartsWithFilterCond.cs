using System;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class: StartsWith.
	/// </summary>
	internal class StartsWithFilterCond : FilterCondition
	{
		internal StartsWithFilterCond(UltraGridColumn gridCol, object compareValue) :
			base (gridCol, FilterComparisionOperator.Custom, compareValue)
		{
			Trace.LogEnter("StartsWithFilterCond","StartsWithFilterCond");
		}

		/// <summary>
		/// Method to determine whether a given row meets current filter criteria.
		/// </summary>
		/// <param name="row">
		/// Row being evaluated.
		/// </param>
		/// <returns>
		/// True if match is found.
		/// </returns>
		public override bool MeetsCriteria(UltraGridRow row)
		{
			Trace.LogEnter("StartsWithFilterCond","MeetsCriteria");
			string strValue = null;
			try
			{
				// Cells that are not strings, or whose lookup throws, leave strValue null, and the
				// row does not match.
				strValue = row.Cells[base.Column].Value as string;
			} // try
			catch
			{}
			if (strValue != null)
			{
				strValue = strValue.ToLower();
				return strValue.StartsWith(base.CompareValue.ToString());
			} // if (strValue != ...
			return false;
		} // public override bool MeetsCriteria
	} // internal class StartsWithFilterCond
} // namespace
