using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class: NotContains.
	/// </summary>
	internal class NotContainsFilterCond : ContainsFilterCond
	{
		/// <summary>
		/// Keeps isMultiEnum, so in mask mode the negation matches rows missing at least one of the
		/// mask's bits.
		/// </summary>
		internal NotContainsFilterCond(UltraGridColumn gridCol, object compareValue, bool isMultiEnum) :
			base (gridCol, compareValue, isMultiEnum)
		{
			Trace.LogEnter("NotContainsFilterCond","NotContainsFilterCond","{0}", new object[]{isMultiEnum});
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
			Trace.LogEnter("NotContainsFilterCond","MeetsCriteria");
			return !base.MeetsCriteria(row);
		} // public override bool MeetsCriteria
	} // internal class NotContainsFilterCond
} // namespace
