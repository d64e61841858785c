using System;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class for enumarations: EnumEquals.
	/// </summary>
	internal class EnumEqualsFilterCond : FilterCondition
	{
		internal EnumEqualsFilterCond(UltraGridColumn gridCol, object compareValue) :
			base (gridCol, FilterComparisionOperator.Custom, compareValue)
		{
			Trace.LogEnter("EnumEqualsFilterCond","EnumEqualsFilterCond");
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
			Trace.LogEnter("EnumEqualsFilterCond","MeetsCriteria");

			string strValue = null;
			try
			{
				strValue = row.Cells[base.Column].Value as string;
			} // try
			catch
			{}

			if (strValue != null)
			{
				//try a simple enum value check:
				int row_value, compare_value;
				// Both sides must parse for a numeric comparison. With only one parsing, strings
				// are compared, so "1" never equals "One".
				if (int.TryParse(strValue, out row_value)
				    	&& int.TryParse(base.CompareValue.ToString(), out compare_value))
				{
					return (row_value == compare_value);
				}
				else //fallback to strings
				{
					return (strValue.ToLower().Equals(base.CompareValue.ToString().ToLower()));
				}
			} // if (strValue != ...
			else //just in case the enum is not a string value
			{
				//Note: the following must be done through a dummy exception handling
				//     since the underlying type is not known...:
				try
				{
					//get the row's value for cast:
					int row_value = (int)row.Cells[base.Column].Value;

					int compare_value;
					if (int.TryParse(base.CompareValue.ToString(), out compare_value))
					{
						//it's an int:
						return (row_value == compare_value);
					}
				} // try
				catch (Exception)
				{
					//okay -- could be other things than atomic enums
				}
			}
			// Reached when the cell is not an int or the compare value does not parse.
			return false;
		} // public override bool MeetsCriteria
	} // internal class EnumEqualsFilterCond
} // namespace
