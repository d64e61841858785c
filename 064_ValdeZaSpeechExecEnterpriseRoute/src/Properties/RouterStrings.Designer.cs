// Strongly typed access to the RouterStrings resources (RouterStrings.resx beside this file): the names the code reads.
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class RouterStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.RouterStrings", typeof(RouterStrings).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ActionType_EmailWarningShort
        {
            get { return ResourceManager.GetString("ActionType_EmailWarningShort", resourceCulture); }
        }

        internal static string ApplicationName
        {
            get { return ResourceManager.GetString("ApplicationName", resourceCulture); }
        }

        internal static string ButtonTextExit
        {
            get { return ResourceManager.GetString("ButtonTextExit", resourceCulture); }
        }

        internal static string CorePropDictLengthSeconds
        {
            get { return ResourceManager.GetString("CorePropDictLengthSeconds", resourceCulture); }
        }

        internal static string CorePropFileName
        {
            get { return ResourceManager.GetString("CorePropFileName", resourceCulture); }
        }

        internal static string CorePropHasSpecIntr
        {
            get { return ResourceManager.GetString("CorePropHasSpecIntr", resourceCulture); }
        }

        internal static string CorePropMediaType
        {
            get { return ResourceManager.GetString("CorePropMediaType", resourceCulture); }
        }

        internal static string EnumValueNone
        {
            get { return ResourceManager.GetString("EnumValueNone", resourceCulture); }
        }

        internal static string ErroDictPropXmlCannotBeSentWhileServerIsRunning
        {
            get { return ResourceManager.GetString("ErroDictPropXmlCannotBeSentWhileServerIsRunning", resourceCulture); }
        }

        internal static string ErrorCouldntSaveDictPropXml
        {
            get { return ResourceManager.GetString("ErrorCouldntSaveDictPropXml", resourceCulture); }
        }

        internal static string ErrorExistingSourceFolder
        {
            get { return ResourceManager.GetString("ErrorExistingSourceFolder", resourceCulture); }
        }

        internal static string ErrorInvalidDestinationFolder
        {
            get { return ResourceManager.GetString("ErrorInvalidDestinationFolder", resourceCulture); }
        }

        internal static string ErrorInvalidEmailRecipient
        {
            get { return ResourceManager.GetString("ErrorInvalidEmailRecipient", resourceCulture); }
        }

        internal static string ErrorInvalidLogFolder
        {
            get { return ResourceManager.GetString("ErrorInvalidLogFolder", resourceCulture); }
        }

        internal static string ErrorInvalidSourceFolder
        {
            get { return ResourceManager.GetString("ErrorInvalidSourceFolder", resourceCulture); }
        }

        internal static string ErrorMandatoryFieldCannotBeEmpty
        {
            get { return ResourceManager.GetString("ErrorMandatoryFieldCannotBeEmpty", resourceCulture); }
        }

        internal static string ErrorNoDictPropConfigFile
        {
            get { return ResourceManager.GetString("ErrorNoDictPropConfigFile", resourceCulture); }
        }

        internal static string ErrorNoLicenseServer
        {
            get { return ResourceManager.GetString("ErrorNoLicenseServer", resourceCulture); }
        }

        internal static string ErrorRecipientListContainsInvalidAddress
        {
            get { return ResourceManager.GetString("ErrorRecipientListContainsInvalidAddress", resourceCulture); }
        }

        internal static string ErrorRouterServerConnectionClosed
        {
            get { return ResourceManager.GetString("ErrorRouterServerConnectionClosed", resourceCulture); }
        }

        internal static string ErrorRouterServerConnectionFailed
        {
            get { return ResourceManager.GetString("ErrorRouterServerConnectionFailed", resourceCulture); }
        }

        internal static string ErrorScheduleInvalidEndDate
        {
            get { return ResourceManager.GetString("ErrorScheduleInvalidEndDate", resourceCulture); }
        }

        internal static string ErrorScheduleInvalidTimeRange
        {
            get { return ResourceManager.GetString("ErrorScheduleInvalidTimeRange", resourceCulture); }
        }

        internal static string ErrorScheduleNoDaySelected
        {
            get { return ResourceManager.GetString("ErrorScheduleNoDaySelected", resourceCulture); }
        }

        internal static string ErrorTaskInvalidSourceAndDestinationFolder
        {
            get { return ResourceManager.GetString("ErrorTaskInvalidSourceAndDestinationFolder", resourceCulture); }
        }

        internal static string ErrorTaskNoAction
        {
            get { return ResourceManager.GetString("ErrorTaskNoAction", resourceCulture); }
        }

        internal static string ErrorTaskNoEmailSettings
        {
            get { return ResourceManager.GetString("ErrorTaskNoEmailSettings", resourceCulture); }
        }

        internal static string ErrorTaskNoSchedule
        {
            get { return ResourceManager.GetString("ErrorTaskNoSchedule", resourceCulture); }
        }

        internal static string ErrorTaskNoSourceFolder
        {
            get { return ResourceManager.GetString("ErrorTaskNoSourceFolder", resourceCulture); }
        }

        internal static string ErrorTaskSameSourceAndDestinationFolder
        {
            get { return ResourceManager.GetString("ErrorTaskSameSourceAndDestinationFolder", resourceCulture); }
        }

        internal static string FileFilterTaskList
        {
            get { return ResourceManager.GetString("FileFilterTaskList", resourceCulture); }
        }

        internal static string ImportTasksErrorFinishedWithError
        {
            get { return ResourceManager.GetString("ImportTasksErrorFinishedWithError", resourceCulture); }
        }

        internal static string ImportTasksErrorSameImportBackupFile
        {
            get { return ResourceManager.GetString("ImportTasksErrorSameImportBackupFile", resourceCulture); }
        }

        internal static string ImportTasksErrorUserCanceled
        {
            get { return ResourceManager.GetString("ImportTasksErrorUserCanceled", resourceCulture); }
        }

        internal static string ImportTasksInfoPleaseWait
        {
            get { return ResourceManager.GetString("ImportTasksInfoPleaseWait", resourceCulture); }
        }

        internal static string ImportTasksInfoSuccessfullyFinished
        {
            get { return ResourceManager.GetString("ImportTasksInfoSuccessfullyFinished", resourceCulture); }
        }

        internal static string ImportTasksStepCreateBackup
        {
            get { return ResourceManager.GetString("ImportTasksStepCreateBackup", resourceCulture); }
        }

        internal static string ImportTasksStepFinished
        {
            get { return ResourceManager.GetString("ImportTasksStepFinished", resourceCulture); }
        }

        internal static string ImportTasksStepImport
        {
            get { return ResourceManager.GetString("ImportTasksStepImport", resourceCulture); }
        }

        internal static string ImportTasksStepSettings
        {
            get { return ResourceManager.GetString("ImportTasksStepSettings", resourceCulture); }
        }

        internal static string ImportTasksStepStartExecution
        {
            get { return ResourceManager.GetString("ImportTasksStepStartExecution", resourceCulture); }
        }

        internal static string ImportTasksStepStopExecution
        {
            get { return ResourceManager.GetString("ImportTasksStepStopExecution", resourceCulture); }
        }

        internal static string InfoActionTypeCopy
        {
            get { return ResourceManager.GetString("InfoActionTypeCopy", resourceCulture); }
        }

        internal static string InfoActionTypeDelete
        {
            get { return ResourceManager.GetString("InfoActionTypeDelete", resourceCulture); }
        }

        internal static string InfoActionTypeEmailWarning
        {
            get { return ResourceManager.GetString("InfoActionTypeEmailWarning", resourceCulture); }
        }

        internal static string InfoActionTypeMaintainCache
        {
            get { return ResourceManager.GetString("InfoActionTypeMaintainCache", resourceCulture); }
        }

        internal static string InfoActionTypeMove
        {
            get { return ResourceManager.GetString("InfoActionTypeMove", resourceCulture); }
        }

        internal static string InfoActionTypeNone
        {
            get { return ResourceManager.GetString("InfoActionTypeNone", resourceCulture); }
        }

        internal static string InfoConnectedToServer
        {
            get { return ResourceManager.GetString("InfoConnectedToServer", resourceCulture); }
        }

        internal static string MenuFile
        {
            get { return ResourceManager.GetString("MenuFile", resourceCulture); }
        }

        internal static string MenuFileBackup
        {
            get { return ResourceManager.GetString("MenuFileBackup", resourceCulture); }
        }

        internal static string MenuFileExit
        {
            get { return ResourceManager.GetString("MenuFileExit", resourceCulture); }
        }

        internal static string MenuFileHelp
        {
            get { return ResourceManager.GetString("MenuFileHelp", resourceCulture); }
        }

        internal static string MenuFileRestore
        {
            get { return ResourceManager.GetString("MenuFileRestore", resourceCulture); }
        }

        internal static string MenuHelpAbout
        {
            get { return ResourceManager.GetString("MenuHelpAbout", resourceCulture); }
        }

        internal static string MenuHelpContents
        {
            get { return ResourceManager.GetString("MenuHelpContents", resourceCulture); }
        }

        internal static string MenuTask
        {
            get { return ResourceManager.GetString("MenuTask", resourceCulture); }
        }

        internal static string MenuTaskCopy
        {
            get { return ResourceManager.GetString("MenuTaskCopy", resourceCulture); }
        }

        internal static string MenuTaskCreate
        {
            get { return ResourceManager.GetString("MenuTaskCreate", resourceCulture); }
        }

        internal static string MenuTaskDecreaseOrder
        {
            get { return ResourceManager.GetString("MenuTaskDecreaseOrder", resourceCulture); }
        }

        internal static string MenuTaskDelete
        {
            get { return ResourceManager.GetString("MenuTaskDelete", resourceCulture); }
        }

        internal static string MenuTaskDisable
        {
            get { return ResourceManager.GetString("MenuTaskDisable", resourceCulture); }
        }

        internal static string MenuTaskEdit
        {
            get { return ResourceManager.GetString("MenuTaskEdit", resourceCulture); }
        }

        internal static string MenuTaskEnable
        {
            get { return ResourceManager.GetString("MenuTaskEnable", resourceCulture); }
        }

        internal static string MenuTaskIncreaseOrder
        {
            get { return ResourceManager.GetString("MenuTaskIncreaseOrder", resourceCulture); }
        }

        internal static string MessageDictPropConfigFileSaved
        {
            get { return ResourceManager.GetString("MessageDictPropConfigFileSaved", resourceCulture); }
        }

        internal static string MessageTaskListExported
        {
            get { return ResourceManager.GetString("MessageTaskListExported", resourceCulture); }
        }

        internal static string RelativeSpecificTimeType_PostFix
        {
            get { return ResourceManager.GetString("RelativeSpecificTimeType_PostFix", resourceCulture); }
        }

        internal static string ScheduleAtTime
        {
            get { return ResourceManager.GetString("ScheduleAtTime", resourceCulture); }
        }

        internal static string ScheduleDay
        {
            get { return ResourceManager.GetString("ScheduleDay", resourceCulture); }
        }

        internal static string ScheduleDays
        {
            get { return ResourceManager.GetString("ScheduleDays", resourceCulture); }
        }

        internal static string ScheduleEvery
        {
            get { return ResourceManager.GetString("ScheduleEvery", resourceCulture); }
        }

        internal static string ScheduleFromTo
        {
            get { return ResourceManager.GetString("ScheduleFromTo", resourceCulture); }
        }

        internal static string ScheduleWeeks
        {
            get { return ResourceManager.GetString("ScheduleWeeks", resourceCulture); }
        }

        internal static string ServerFeatureIsNotSupported
        {
            get { return ResourceManager.GetString("ServerFeatureIsNotSupported", resourceCulture); }
        }

        internal static string ShowHelpForThisTopic
        {
            get { return ResourceManager.GetString("ShowHelpForThisTopic", resourceCulture); }
        }

        internal static string SplashInfoPleaseWait
        {
            get { return ResourceManager.GetString("SplashInfoPleaseWait", resourceCulture); }
        }

        internal static string StartExecution
        {
            get { return ResourceManager.GetString("StartExecution", resourceCulture); }
        }

        internal static string StopExecution
        {
            get { return ResourceManager.GetString("StopExecution", resourceCulture); }
        }

        internal static string TimeRangeFrequencyType_Hour
        {
            get { return ResourceManager.GetString("TimeRangeFrequencyType_Hour", resourceCulture); }
        }

        internal static string TimeRangeFrequencyType_Minute
        {
            get { return ResourceManager.GetString("TimeRangeFrequencyType_Minute", resourceCulture); }
        }

        internal static string UpdatingTaskDefinitions
        {
            get { return ResourceManager.GetString("UpdatingTaskDefinitions", resourceCulture); }
        }

        internal static string WarningACriteriaValueIsEmpty
        {
            get { return ResourceManager.GetString("WarningACriteriaValueIsEmpty", resourceCulture); }
        }

        internal static string WarningAddRootFolder
        {
            get { return ResourceManager.GetString("WarningAddRootFolder", resourceCulture); }
        }

        internal static string WarningOfflineLicenseUsed
        {
            get { return ResourceManager.GetString("WarningOfflineLicenseUsed", resourceCulture); }
        }

        internal static string WarningSaveCriteriaWithWarning
        {
            get { return ResourceManager.GetString("WarningSaveCriteriaWithWarning", resourceCulture); }
        }

        internal static string CaptionDeleteTasks
        {
            get { return ResourceManager.GetString("CaptionDeleteTasks", resourceCulture); }
        }

        internal static string QuestionDeleteTasks
        {
            get { return ResourceManager.GetString("QuestionDeleteTasks", resourceCulture); }
        }

        internal static string WarningSettingsNeedToBeApplied
        {
            get { return ResourceManager.GetString("WarningSettingsNeedToBeApplied", resourceCulture); }
        }

        internal static string MessageLogSettingsSaved
        {
            get { return ResourceManager.GetString("MessageLogSettingsSaved", resourceCulture); }
        }

        internal static string CancelRunningTasks
        {
            get { return ResourceManager.GetString("CancelRunningTasks", resourceCulture); }
        }
    }
}
