using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class: NotStartsWith.
	/// </summary>
	internal class NotStartsWithFilterCond : StartsWithFilterCond
	{
		internal NotStartsWithFilterCond(UltraGridColumn gridCol, object compareValue) :
			base (gridCol, compareValue)
		{
			Trace.LogEnter("NotStartsWithFilterCond","NotStartsWithFilterCond");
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
			Trace.LogEnter("NotStartsWithFilterCond","MeetsCriteria");
			// Negates the prefix test, which inherits its lower-case rule for the compare value.
			return !base.MeetsCriteria(row);
		} // public override bool MeetsCriteria
	} // internal class NotStartsWithFilterCond
} // namespace
