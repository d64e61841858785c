// Strongly typed access to the EMStatisticsStrings resources (EMStatisticsStrings.resx beside this file): the names the code reads.
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources
{
    using System.Globalization;
    using System.Resources;

    public class EMStatisticsStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources.EMStatisticsStrings", typeof(EMStatisticsStrings).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string CHK_EXACT_MATCH
        {
            get { return ResourceManager.GetString("CHK_EXACT_MATCH", resourceCulture); }
        }

        public static string CHK_EXACT_MATCH_TOOLTIP
        {
            get { return ResourceManager.GetString("CHK_EXACT_MATCH_TOOLTIP", resourceCulture); }
        }

        public static string CMB_ITEM_ALL
        {
            get { return ResourceManager.GetString("CMB_ITEM_ALL", resourceCulture); }
        }

        public static string CMB_ITEM_FILTER
        {
            get { return ResourceManager.GetString("CMB_ITEM_FILTER", resourceCulture); }
        }

        public static string DOCK_PANEL_BUTTON_TOOLTIP_AUTO_HIDE
        {
            get { return ResourceManager.GetString("DOCK_PANEL_BUTTON_TOOLTIP_AUTO_HIDE", resourceCulture); }
        }

        public static string DOCK_PANEL_BUTTON_TOOLTIP_CLOSE
        {
            get { return ResourceManager.GetString("DOCK_PANEL_BUTTON_TOOLTIP_CLOSE", resourceCulture); }
        }

        public static string DOCK_PANEL_CONTEXT_MENU_AUTO_HIDE
        {
            get { return ResourceManager.GetString("DOCK_PANEL_CONTEXT_MENU_AUTO_HIDE", resourceCulture); }
        }

        public static string DOCK_PANEL_CONTEXT_MENU_FLOATING
        {
            get { return ResourceManager.GetString("DOCK_PANEL_CONTEXT_MENU_FLOATING", resourceCulture); }
        }

        public static string DOCK_PANEL_CONTEXT_MENU_HIDE
        {
            get { return ResourceManager.GetString("DOCK_PANEL_CONTEXT_MENU_HIDE", resourceCulture); }
        }

        public static string DeleteReport
        {
            get { return ResourceManager.GetString("DeleteReport", resourceCulture); }
        }

        public static string DeleteReportConfirmation
        {
            get { return ResourceManager.GetString("DeleteReportConfirmation", resourceCulture); }
        }

        public static string DeleteReportFailed
        {
            get { return ResourceManager.GetString("DeleteReportFailed", resourceCulture); }
        }

        public static string ErrorDuringRetrievingStatistics
        {
            get { return ResourceManager.GetString("ErrorDuringRetrievingStatistics", resourceCulture); }
        }

        public static string InDays
        {
            get { return ResourceManager.GetString("InDays", resourceCulture); }
        }

        public static string InHours
        {
            get { return ResourceManager.GetString("InHours", resourceCulture); }
        }

        public static string InMinutes
        {
            get { return ResourceManager.GetString("InMinutes", resourceCulture); }
        }

        public static string InSeconds
        {
            get { return ResourceManager.GetString("InSeconds", resourceCulture); }
        }

        public static string MESSAGE_CAPTION
        {
            get { return ResourceManager.GetString("MESSAGE_CAPTION", resourceCulture); }
        }

        public static string MESSAGE_DELETE_STATISTICS
        {
            get { return ResourceManager.GetString("MESSAGE_DELETE_STATISTICS", resourceCulture); }
        }

        public static string MESSAGE_FILTER_DOESNOT_CONTAIN_DATA
        {
            get { return ResourceManager.GetString("MESSAGE_FILTER_DOESNOT_CONTAIN_DATA", resourceCulture); }
        }

        public static string MESSAGE_INVALID_BEGIN_END_PERIOD
        {
            get { return ResourceManager.GetString("MESSAGE_INVALID_BEGIN_END_PERIOD", resourceCulture); }
        }

        public static string MenuAbout
        {
            get { return ResourceManager.GetString("MenuAbout", resourceCulture); }
        }

        public static string MenuAuthor
        {
            get { return ResourceManager.GetString("MenuAuthor", resourceCulture); }
        }

        public static string MenuConfiguration
        {
            get { return ResourceManager.GetString("MenuConfiguration", resourceCulture); }
        }

        public static string MenuContents
        {
            get { return ResourceManager.GetString("MenuContents", resourceCulture); }
        }

        public static string MenuDefaultTimeFormat
        {
            get { return ResourceManager.GetString("MenuDefaultTimeFormat", resourceCulture); }
        }

        public static string MenuDictations
        {
            get { return ResourceManager.GetString("MenuDictations", resourceCulture); }
        }

        public static string MenuExecute
        {
            get { return ResourceManager.GetString("MenuExecute", resourceCulture); }
        }

        public static string MenuExit
        {
            get { return ResourceManager.GetString("MenuExit", resourceCulture); }
        }

        public static string MenuExport
        {
            get { return ResourceManager.GetString("MenuExport", resourceCulture); }
        }

        public static string MenuFilters
        {
            get { return ResourceManager.GetString("MenuFilters", resourceCulture); }
        }

        public static string MenuHelp
        {
            get { return ResourceManager.GetString("MenuHelp", resourceCulture); }
        }

        public static string MenuOther
        {
            get { return ResourceManager.GetString("MenuOther", resourceCulture); }
        }

        public static string MenuRefreshResult
        {
            get { return ResourceManager.GetString("MenuRefreshResult", resourceCulture); }
        }

        public static string MenuShowHideSavedReports
        {
            get { return ResourceManager.GetString("MenuShowHideSavedReports", resourceCulture); }
        }

        public static string MenuSpecialTimeFormat
        {
            get { return ResourceManager.GetString("MenuSpecialTimeFormat", resourceCulture); }
        }

        public static string MenuStatistics
        {
            get { return ResourceManager.GetString("MenuStatistics", resourceCulture); }
        }

        public static string MenuTimeFormat
        {
            get { return ResourceManager.GetString("MenuTimeFormat", resourceCulture); }
        }

        public static string MenuTranscription
        {
            get { return ResourceManager.GetString("MenuTranscription", resourceCulture); }
        }

        public static string MenuView
        {
            get { return ResourceManager.GetString("MenuView", resourceCulture); }
        }

        public static string MenuViewChart
        {
            get { return ResourceManager.GetString("MenuViewChart", resourceCulture); }
        }

        public static string MenuViewDetails
        {
            get { return ResourceManager.GetString("MenuViewDetails", resourceCulture); }
        }

        public static string MenuViewVisibleProperty
        {
            get { return ResourceManager.GetString("MenuViewVisibleProperty", resourceCulture); }
        }

        public static string PAGE_WIDTH
        {
            get { return ResourceManager.GetString("PAGE_WIDTH", resourceCulture); }
        }

        public static string PROGRESS_INITIALIZE_STATISTICS
        {
            get { return ResourceManager.GetString("PROGRESS_INITIALIZE_STATISTICS", resourceCulture); }
        }

        public static string PROGRESS_RUN_STATISTICS
        {
            get { return ResourceManager.GetString("PROGRESS_RUN_STATISTICS", resourceCulture); }
        }

        public static string RenameReport
        {
            get { return ResourceManager.GetString("RenameReport", resourceCulture); }
        }

        public static string RenameReportAlreadyExists
        {
            get { return ResourceManager.GetString("RenameReportAlreadyExists", resourceCulture); }
        }

        public static string RenameReportFailed
        {
            get { return ResourceManager.GetString("RenameReportFailed", resourceCulture); }
        }

        public static string SEARCH_RESULT_RECORD
        {
            get { return ResourceManager.GetString("SEARCH_RESULT_RECORD", resourceCulture); }
        }

        public static string SEARCH_RESULT_RECORDS
        {
            get { return ResourceManager.GetString("SEARCH_RESULT_RECORDS", resourceCulture); }
        }

        public static string SEARCH_RESULT_TEXT
        {
            get { return ResourceManager.GetString("SEARCH_RESULT_TEXT", resourceCulture); }
        }

        public static string SaveReport
        {
            get { return ResourceManager.GetString("SaveReport", resourceCulture); }
        }

        public static string SaveReportAlreadyExists
        {
            get { return ResourceManager.GetString("SaveReportAlreadyExists", resourceCulture); }
        }

        public static string SaveReportCancel
        {
            get { return ResourceManager.GetString("SaveReportCancel", resourceCulture); }
        }

        public static string SaveReportCancelDescrption
        {
            get { return ResourceManager.GetString("SaveReportCancelDescrption", resourceCulture); }
        }

        public static string SaveReportFailed
        {
            get { return ResourceManager.GetString("SaveReportFailed", resourceCulture); }
        }

        public static string SaveReportOverwrite
        {
            get { return ResourceManager.GetString("SaveReportOverwrite", resourceCulture); }
        }

        public static string SaveReportOverwriteDescription
        {
            get { return ResourceManager.GetString("SaveReportOverwriteDescription", resourceCulture); }
        }

        public static string SaveReportSpecifyNewName
        {
            get { return ResourceManager.GetString("SaveReportSpecifyNewName", resourceCulture); }
        }

        public static string SaveReportSpecifyNewNameDescription
        {
            get { return ResourceManager.GetString("SaveReportSpecifyNewNameDescription", resourceCulture); }
        }

        public static string SavedReports
        {
            get { return ResourceManager.GetString("SavedReports", resourceCulture); }
        }

        public static string SavedReportsCannotBeDisplayedBecauseServerDoesNotSupportIt
        {
            get { return ResourceManager.GetString("SavedReportsCannotBeDisplayedBecauseServerDoesNotSupportIt", resourceCulture); }
        }

        public static string StatisticsName
        {
            get { return ResourceManager.GetString("StatisticsName", resourceCulture); }
        }

        public static string TEST_CONNECTION_SUCCESSFUL
        {
            get { return ResourceManager.GetString("TEST_CONNECTION_SUCCESSFUL", resourceCulture); }
        }

        public static string TEST_CONNECTION_UNSUCCESSFUL
        {
            get { return ResourceManager.GetString("TEST_CONNECTION_UNSUCCESSFUL", resourceCulture); }
        }

        public static string WHOLE_PAGE
        {
            get { return ResourceManager.GetString("WHOLE_PAGE", resourceCulture); }
        }

        public static string ZOOM_FACTOR
        {
            get { return ResourceManager.GetString("ZOOM_FACTOR", resourceCulture); }
        }
    }
}
