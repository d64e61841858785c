namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    /// <summary>
    /// <see cref="Constants"/> contains identifiers used internally by the StatisticsServer
    /// and the Statistics client library.
    /// </summary>
    public sealed class Constants
    {
        /// <summary>
        /// <c>StatisticsServerTcpPort</c> is the TCP port number the Statistics server listens to.
        /// It is used by the Statistics client library when connecting to the Statistics
        /// server.
        /// </summary>
        public const int StatisticsServerTcpPort = 49300;
        /// <summary>
        /// Used for SOAP requests to the web service hosted in IIS, separate from the raw TCP port
        /// above.
        /// </summary>
        public const int StatisticsServerHttpPort = 80; // default port for HTTP requests to our iis soap web service
        /// <summary>
        /// Key under which session data is stored.
        /// </summary>
        public const string SessionDataKey = "SessionData";
        /// <summary>
        /// Filter keys are upper case, while the dataset columns they filter use mixed case
        /// (compare COLUMN_USER_NAME), so the two sets cannot be used interchangeably.
        /// </summary>
        public const string FILTER_USERNAME = "USERNAME";
        public const string FILTER_DEPARTMENT = "DEPARTMENT";
        public const string FILTER_COMPUTER = "COMPUTER";
        public const string FILTER_WORKTYPE = "WORKTYPE";
        /// <summary>
        /// The period filter keys differ from both COLUMN_BEGINTIME and CONTROL_BEGINTIME, which
        /// are spelled differently again.
        /// </summary>
        public const string FILTER_BEGINTIME = "BEGINTIME";
        public const string FILTER_ENDTIME = "ENDTIME";

        // dataset column names shared between server implementation, backend sql database, and web client (php+sql)
        public static readonly string COLUMN_CREATION = "Creation";
        /// <summary>
        /// The number after the first underscore fixes the order of the derived creation columns:
        /// date, time, month name, day of week.
        /// </summary>
        public static readonly string COLUMN_CREATION_DATEPART = "CREATION_1_DATEPART";
        public static readonly string COLUMN_CREATION_TIMEPART = "CREATION_2_TIMEPART";
        public static readonly string COLUMN_CREATION_DATEMONTHNAME = "CREATION_3_DATEMONTHNAME";
        public static readonly string COLUMN_CREATION_DATEDAYOFWEEK = "CREATION_4_DATEDAYOFWEEK";
        public static readonly string COLUMN_DPMDOWNLOADDATE = "DpmDownloadDate";
        /// <summary>
        /// Follows the same numbered pattern as the creation date columns, so both dates split into
        /// parallel columns.
        /// </summary>
        public static readonly string COLUMN_DPMDOWNLOADDATE_DATEPART = "DPMDOWNLOADDATE_1_DATEPART";
        public static readonly string COLUMN_DPMDOWNLOADDATE_TIMEPART = "DPMDOWNLOADDATE_2_TIMEPART";
        public static readonly string COLUMN_DPMDOWNLOADDATE_DATEMONTHNAME = "DPMDOWNLOADDATE_3_DATEMONTHNAME";
        public static readonly string COLUMN_DPMDOWNLOADDATE_DATEDAYOFWEEK = "DPMDOWNLOADDATE_4_DATEDAYOFWEEK";
        public static readonly string COLUMN_LASTMODIFY = "LastModify";
        public static readonly string COLUMN_BEGINTIME = "BeginTime";
        public static readonly string COLUMN_ENDTIME = "EndTime";
        public static readonly string COLUMN_DAY = "DAY";
        public static readonly string COLUMN_HOUR = "HOUR";
        public static readonly string COLUMN_DAY_OF_PERIOD = "DAYOFTHEPERIOD";
        public static readonly string COLUMN_STATE = "STATE";
        public static readonly string COLUMN_ROLE = "ROLE";
        public static readonly string COLUMN_LAST_ROLE = "LASTROLE";
        public static readonly string COLUMN_DICTATION_ID = "DictationId";
        /// <summary>
        /// Built as PREFIX_DBCOL_NAME followed by the column name, giving "DBCOL_NAME_DICTATIONID";
        /// it must stay in step with that prefix.
        /// </summary>
        public static readonly string COLUMN_DICTATION_ID_BACKEND_SERVER = "DBCOL_NAME_DICTATIONID";
        public static readonly string COLUMN_DELAY_FROM_CREATION = "DELAY_FROM_CREATION";
        public static readonly string COLUMN_DELAY_FROM_DPM_DOWNLOAD = "DELAY_FROM_DPM_DOWNLOAD";
        public static readonly string COLUMN_DELAY_FROM_LAST_MODIFICATION = "DELAY_FROM_LAST_MODIFICATION";
        public static readonly string COLUMN_TOTAL_LIFE_CYCLE = "TOTAL_LIFE_CYCLE";
        public static readonly string COLUMN_TOTAL_LIFE_CYCLE_TIMESPAN = "TOTAL_LIFE_CYCLE_TIMESPAN";
        /// <summary>
        /// Unlike its neighbours this name is mixed case; any lookup that compares case exactly
        /// depends on this spelling.
        /// </summary>
        public static readonly string COLUMN_MONTH_OF_PERIOD = "MonthOfThePeriod";
        public static readonly string COLUMN_AVGDICTATIONLENGTH = "AVGDICTATIONLENGTH";
        public static readonly string COLUMN_ONLINETIMEHOURS = "ONLINETIMEHOURS";
        public static readonly string COLUMN_FACTOR = "FACTOR";
        public static readonly string COLUMN_AVERAGE = "AVERAGE";
        public static readonly string COLUMN_AVGDICTTIME = "AVGDICTTIME";
        public static readonly string COLUMN_AVGONLINETIME = "AVGONLINETIME";
        public static readonly string COLUMN_TOTALDICTATIONLENGTH = "TOTALDICTATIONLENGTH";
        public static readonly string COLUMN_AVGHOURS = "AVGHOURS";
        public static readonly string COLUMN_AVGDAYS = "AVGDAYS";
        public static readonly string COLUMN_TOTALDICTATIONLENGTHHOURS = "TOTALDICTATIONLENGTHHOURS";
        public static readonly string COLUMN_WORKTIMEINSECOND = "WORKTIMEINSECOND";
        public static readonly string COLUMN_DICTATIONHOURS = "DICTATIONHOURS";
        public static readonly string COLUMN_DELAYINSEC = "DELAYINSEC";
        /// <summary>
        /// Mixed case names here match the control names below character for character, so a
        /// control can be bound straight to its column.
        /// </summary>
        public static readonly string COLUMN_USER_NAME = "UserName";
        public static readonly string COLUMN_DEPARTMENT = "Department";
        public static readonly string COLUMN_COMPUTER = "Computer";
        public static readonly string COLUMN_WORKTYPE = "WorkType";
        /// <summary>
        /// Produced by the aggregation query of the web client backend rather than stored as such
        /// in the database.
        /// </summary>
        public static readonly string COLUMN_ONLINETIME = "ONLINETIME"; // defined in aggregation query of web client UI backend server
        public static readonly string COLUMN_DICTATIONLENGTH = "DICTATIONLENGTH";
        public static readonly string COLUMN_AVGTURNAROUNDTIMEINSECONDS = "AVGTURNAROUNDTIMEINSECONDS";
        public static readonly string COLUMN_DICTATIONSUBTYPE = "DICTATIONSUBTYPE";

        // summary columns
        /// <summary>
        /// The average dictation length in seconds (total dictation length / number of dictations)
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_LENGTH_IN_SECONDS = "SUMMARY_AUTHOR_AVERAGE_DICTATION_LENGTH_IN_SECONDS";
        /// <summary>
        /// The percentage of the time the author was online which he was actually using it to dictate
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME = "SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME";
        /// <summary>
        /// The percentage of the time the author was online which he was actually using it to online time
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME = "SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME";
        /// <summary>
        /// The number of dictations / dictation days
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_AVERAGE_NUMBER_OF_DICTATION_PER_DAY = "SUMMARY_AUTHOR_AVERAGE_NUMBER_OF_DICTATION_PER_DAY";
        /// <summary>
        /// The average online time per dictation in minutes
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_AVERAGE_ONLINE_TIME_PER_DICTATION_IN_MINUTES = "SUMMARY_AUTHOR_AVERAGE_ONLINE_TIME_PER_DICTATION_IN_MINUTES";
        /// <summary>
        /// The persentage of the online time which the user was actually using DM (dictation time / online time * 100
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_DICTATION_FACTOR = "SUMMARY_AUTHOR_DICTATION_FACTOR";
        /// <summary>
        /// The total amount of hours that this author has dictated for
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_THE_TOTAL_AMOUNT_OF_DICTATION_HOURS = "SUMMARY_AUTHOR_THE_TOTAL_AMOUNT_OF_DICTATION_HOURS";
        /// <summary>
        /// Total amount of the online time in hours
        /// </summary>
        public static readonly string COLUMN_SUMMARY_AUTHOR_TOTAL_ONLINE_TIME_PER_AUTHOR = "SUMMARY_AUTHOR_TOTAL_ONLINE_TIME_PER_AUTHOR";

        /// <summary>
        /// The percentage of the time the Transcriptionist was online which he was actually using it to dictate
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME = "SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME";
        /// <summary>
        /// The percentage of the time the Transcriptionist was online which he was actually using it to online time
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME = "SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME";
        /// <summary>
        /// The number of dictations / dictation days
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_NUMBER_OF_TRANSCRIBED_DICTATION_DAYS = "SUMMARY_TRANSCRIPTIONIST_AVERAGE_NUMBER_OF_TRANSCRIBED_DICTATION_DAYS";
        /// <summary>
        /// The average online time per dictation in minutes
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_TRANSCRIPTION_TIME_PER_DICTATION = "SUMMARY_TRANSCRIPTIONIST_AVERAGE_TRANSCRIPTION_TIME_PER_DICTATION";
        /// <summary>
        /// The average time that elapses between the time that the dictation has been downloaded
        /// to the first transcription and the actual finish of transcription
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_AVG_TIME_BEFORE_DICTATION_HAS_BEEN_TRANSCRIBED = "SUMMARY_TRANSCRIPTIONIST_AVG_TIME_BEFORE_DICTATION_HAS_BEEN_TRANSCRIBED";
        /// <summary>
        /// The total number of dictations that this transcriptionist has transcribed
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_TOTAL_DICTATIONS_LENGTH = "SUMMARY_TRANSCRIPTIONIST_TOTAL_DICTATIONS_LENGTH";
        /// <summary>
        /// The total amount of hours spent online by this transcriptionist
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_TOTAL_ONLINE_TIME = "SUMMARY_TRANSCRIPTIONIST_TOTAL_ONLINE_TIME";
        /// <summary>
        /// The persentage of the online time which the user was actually using DM
        /// </summary>
        public static readonly string COLUMN_SUMMARY_TRANSCRIPTIONIST_TRANSCRIPTION_FACTOR = "SUMMARY_TRANSCRIPTIONIST_TRANSCRIPTION_FACTOR";

        /// <summary>
        /// Marks rows that hold summary values rather than individual dictation data, so they can
        /// be told apart from ordinary rows.
        /// </summary>
        public static readonly string COLUMN_ISSUMMARYROW = "ISSUMMARYROW";
        public static readonly string COLUMN_AVGTOTAL = "AVGTOTAL";

        public static readonly string COLUMN_AUTHORNAME = "AuthorName";
        public static readonly string COLUMN_TRANSCRIPTIONISTNAME = "TranscriptionistName";
        public static readonly string COLUMN_LASTUSER = "LastUser";


        // dataset control names shared between server implementation, backend sql database, and web client (php+sql)
        public static readonly string CONTROL_USER_NAME = "UserName";
        /// <summary>
        /// Each control name equals the matching COLUMN_ value; changing one without the other
        /// breaks that pairing.
        /// </summary>
        public static readonly string CONTROL_DEPARTMENT = "Department";
        public static readonly string CONTROL_COMPUTER = "Computer";
        public static readonly string CONTROL_WORKTYPE = "WorkType";
        /// <summary>
        /// The period controls are named BeginPeriod and EndPeriod, not BeginTime and EndTime as
        /// the columns and filters are.
        /// </summary>
        public static readonly string CONTROL_BEGINTIME = "BeginPeriod";
        public static readonly string CONTROL_ENDTIME = "EndPeriod";
        public static readonly string CONTROL_DATE = "Date";
        public static readonly string CONTROL_DAY = "Day";
        public static readonly string CONTROL_LABEL = "label";

        /// <summary>
        /// Every summary column identifier above begins with this prefix, so the prefix can be used
        /// to pick out summary columns; a new summary column must keep it.
        /// </summary>
        public static readonly string PREFIX_SUMMARY = "SUMMARY_";
        /// <summary>
        /// Backend database column names carry this prefix, as in
        /// COLUMN_DICTATION_ID_BACKEND_SERVER.
        /// </summary>
        public static readonly string PREFIX_DBCOL_NAME = "DBCOL_NAME_";
        
        /// <summary>
        /// Two-letter language code used when no other language is given.
        /// </summary>
        public static readonly string DEFAULT_LANG_ID = "en";
      
        //
        // ClientParameters
        //
        #region ClientParameters keys
        //parameterkeys

        /// <summary>
        /// Provides the current date and time. All client application should be using this parameter 
        /// as the current time.
        /// </summary>
        public static readonly string PARAMETER_DATE_TIME_NOW = "DateTimeNow";

        /// <summary>
        /// Key used to specify optional columns to be included in the SpeechExec Enterprise Reports.
        /// Config files can specify this parameter to tweak existing reports.
        /// </summary>
        public static readonly string CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS = "CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS";

        /// <summary>
        /// Provides the current date and time. All client application should be using this parameter 
        /// as the current time.
        /// </summary>
        public static readonly string CLIENT_PARAMETERS_KEY_DATE_TIME_NOW = "CLIENT_PARAMETERS_KEY_DATE_TIME_NOW";
        #endregion //ClientParameters keys

        /// <summary>
        /// Appended where text is cut short for display.
        /// </summary>
        public static readonly string ELLIPSIS = "...";
        /// <summary>
        /// Role names in upper case, matching the AUTHOR and TRANSCRIPTIONIST parts of the summary
        /// column identifiers.
        /// </summary>
        public static readonly string AUTHOR = "AUTHOR";
        public static readonly string TRANSCRIPTIONIST = "TRANSCRIPTIONIST";

        // precision of numeric datatype used in database, c# dataset, and xml result file
        public static readonly int DECIMAL_PRECISION = 3;

        // denotes an empty value in database
        public static readonly string EMPTY_VALUE = "[Unknown]";
    }


}
