using Infragistics.Win.UltraWinGrid;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	/// <summary>
	/// Non standard filter condition class for enumarations: NotEquals.
	/// </summary>
	internal class EnumNotEqualsFilterCond : EnumEqualsFilterCond
	{
		internal EnumNotEqualsFilterCond(UltraGridColumn gridCol, object compareValue) :
			base (gridCol, compareValue)
		{
			Trace.LogEnter("EnumNotEqualsFilterCond","EnumNotEqualsFilterCond");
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
			Trace.LogEnter("EnumNotEqualsFilterCond","MeetsCriteria");
			// Every row that EnumEquals fails matches here, including rows whose cell value could
			// not be read.
			return !base.MeetsCriteria(row);
		} // public override bool MeetsCriteria
	} // internal class EnumNotEqualsFilterCond
} // namespace ValdeZa.SpeechExec.UICommon.Filtering
