using System;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class for strings: Equals.
	/// </summary>
	internal class EqualsFilterCond : FilterCondition
	{
		internal EqualsFilterCond(UltraGridColumn gridCol, object compareValue) :
			base (gridCol, FilterComparisionOperator.Custom, compareValue)
		{
			Trace.LogEnter("EqualsFilterCond","EqualsFilterCond");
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
			Trace.LogEnter("EqualsFilterCond","MeetsCriteria");

			string strValue = null;
			try
			{
				strValue = row.Cells[base.Column].Value as string;
			} // try
			catch
			{}

			if (strValue != null)
			{
				// Both sides are lower-cased, so unlike StartsWith and Contains the compare value
				// can have any case.
				return (strValue.ToLower().Equals(base.CompareValue.ToString().ToLower()));
			} // if (strValue != ...
			else
			{
				return base.MeetsCriteria(row);
			}
		} // public override bool MeetsCriteria
	} // internal class EqualsFilterCond
} // namespace
