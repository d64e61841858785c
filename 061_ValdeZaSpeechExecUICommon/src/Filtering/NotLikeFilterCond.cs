using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class: NotLike.
	/// </summary>
	internal class NotLikeFilterCond : FilterCondition
	{
		internal NotLikeFilterCond(UltraGridColumn gridCol, object compareValue) :
			base (gridCol, FilterComparisionOperator.Like, compareValue)
		{
			Trace.LogEnter("NotLikeFilterCond","NotLikeFilterCond");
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
			Trace.LogEnter("NotLikeFilterCond","MeetsCriteria");
			// Every row that the grid's Like check rejects passes here, and every row it accepts
			// fails.
			return !base.MeetsCriteria(row);
		} // public override bool MeetsCriteria
	} // internal class NotLikeFilterCond
} // namespace ValdeZa.SpeechExec.UICommon.Filtering
