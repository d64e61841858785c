using System;
using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class: Contains.
	/// </summary>
	internal class ContainsFilterCond : FilterCondition
	{
		private bool	m_isMultiEnum;
		
		/// <summary>
		/// When isMultiEnum is set, the compare value is a bit mask, and a row matches when it has
		/// all of the mask's bits set.
		/// </summary>
		internal ContainsFilterCond(UltraGridColumn gridCol, object compareValue, bool isMultiEnum) :
			base (gridCol, FilterComparisionOperator.Custom, compareValue)
		{
			Trace.LogEnter("ContainsFilterCond","ContainsFilterCond","{0}", new object[]{isMultiEnum});
			m_isMultiEnum = isMultiEnum;
		} // internal ContainsFilterCond

		private ContainsFilterCond(UltraGridColumn gridCol, FilterComparisionOperator compOperator, object compareValue, bool isMultiEnum) :
			base (gridCol, compOperator, compareValue)
		{
			Trace.LogEnter("ContainsFilterCond","ContainsFilterCond","{0}", new object[]{isMultiEnum});
			m_isMultiEnum = isMultiEnum;
		} // private ContainsFilterCond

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
			Trace.LogEnter("ContainsFilterCond","MeetsCriteria");
			string strValue = null;
			try
			{
				strValue = row.Cells[base.Column].Value as string;
			} // try
			catch
			{}
			if (strValue != null)
			{
				//search a sub-string
				strValue = strValue.ToLower();
				// Substring search compares the lower-cased cell with the compare value as given,
				// so the compare value must be lower case.
				if(false == m_isMultiEnum)
					return (strValue.Contains(base.CompareValue.ToString()));
				else
				{
					//search a bit mask
					int n_strValue, n_compareValue;
					// A failed parse yields 0. A compare value of 0 matches every row, e.g. 5 & 0
					// == 0.
					int.TryParse(strValue, out n_strValue);
					int.TryParse(base.CompareValue.ToString(), out n_compareValue);
					// All bits must be present: for cell 6 and mask 4, 6 & 4 = 4 matches; for mask
					// 5, 6 & 5 = 4, so it does not.
					return ((n_strValue & n_compareValue) == n_compareValue);
				} // else
				
			} // if (strValue != ...
			// The cell is not a string, so an int cell value is tried directly. Any cast failure
			// falls through to false.
			if(true == m_isMultiEnum)
			{
				try
				{
					int value = (int)(row.Cells[base.Column].Value);
					int compareValue;
					int.TryParse(base.CompareValue.ToString(), out compareValue);
					return ((value & compareValue) == compareValue);
				} // try
				catch
				{}
			} // if
			return false;
		} // public override bool MeetsCriteria

		public bool IsMultiEnum
		{
			get { return m_isMultiEnum; }
		}
	} // internal class ContainsFilterCond
} // namespace
