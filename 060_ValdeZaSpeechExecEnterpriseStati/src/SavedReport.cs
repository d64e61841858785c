/*
 * Holds a named report saved for one statistic: which statistic it is, its display name, the
 * filters applied and the columns shown, all as settable properties of a serializable object.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
	/// <summary>
	/// Summary description for SavedReport.
	/// </summary>
    [Serializable]
    public sealed class SavedReport
	{
        public SavedReport()
		{
		}

        /// <summary>
        /// Stores the filter and column arrays by reference, so later changes to the caller's
        /// arrays show through here.
        /// </summary>
        public SavedReport(string name, StatisticsId statId, string statisticsName, ParamItem[] filters, string[] visibleColumns)
		{
			Name = name;
            this.StatisticsId = statId;
			StatisticsName = statisticsName;
			Filters = filters;
			VisibleColumns = visibleColumns;
		}

        public string Name
        { get; set; }

		public StatisticsId StatisticsId
        { get; set; }

		public string StatisticsName
        { get; set; }

		public ParamItem[] Filters
        { get; set; }

		public string[] VisibleColumns
        { get; set; }
	}
}
