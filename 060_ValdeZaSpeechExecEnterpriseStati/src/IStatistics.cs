using System.Data;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
	/// <summary>
	/// Contract for running reports, reading distinct column data and managing reports saved per
	/// user name.
	/// </summary>
	public interface IStatistics
	{
		bool IsConnected();

        /// <summary>
        /// Gets the statistics and renders the result in a datatable; to get the list of available statisticsid refer to StatisticsInterface.IStatistics
        /// </summary>
        DataTable RunStatistics(StatisticsId statId, ParamItem[] filters);

        /// <summary>
        /// Gets the statistics and renders the result in a datatable; to get the list of available statisticsid refer to StatisticsInterface.IStatistics
        /// </summary>
        /// <param name="page">Page no to get</param>
        /// <param name="rowsInPage">rows to display</param>
        DataTable RunStatistics(StatisticsId statId, ParamItem[] filters, int page, int rowsInPage);

        
        /// <summary>
        /// Executes the Statistics with filter and given page and no of rows
        /// </summary>
        DataTable RunStatistics(Statistics stat);
       

        /// Retrives all data from stats table for given column
        object[] GetDataByColumnName(StatisticsId statId, string columnName);

		Statistics[] AuthorStatistics { get; }
		Statistics[] TranscriptionistStatistics { get; }
		Statistics[] OtherStatistics { get; }
		Statistics[] DictationStatistics { get; }
		Statistics[] SpecialStatistics { get; }

		SavedReport[] GetSavedReports(string username);

        /// <summary>
        /// Gets the optional columns for a given statattype
        /// </summary>
        OptionalColumn[] GetOptionalColumns(StatisticsId statId);

		/// <summary>
		/// The report is identified by the passed SavedReport, and newReportName becomes its new
		/// name.
		/// </summary>
		void RenameSavedReport(string username, SavedReport report, string newReportName);
		/// <summary>
		/// overwrite decides whether an existing report with the same name may be replaced.
		/// </summary>
		void SaveReport(string username, SavedReport report, bool overwrite);
		void DeleteSavedReport(string username, SavedReport report);
		/// <summary>
		/// Gets the localized string for this resid.
		/// </summary>
		string GetLocalizedString(string resId, string languageId);
	}
}
