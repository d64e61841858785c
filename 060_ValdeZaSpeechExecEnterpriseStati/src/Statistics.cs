/*
 * Describes one statistic report as a serializable object: its id, display resource, filters, view
 * type, chart flag, optional columns and client parameters. Callers fill it through the full
 * constructor or through setters. Besides the per-instance data, it holds two static lookup tables
 * that the static constructor builds once. The first is the set of statistic ids whose result
 * tables contain time values stored as floats. The second maps result column names to the unit
 * those floats are in. HasTimeValueColumnInFloat checks the first table against the instance's Id,
 * so changing Id changes its answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Enterprise.StatisticsInterface
{
    /// <summary>
    /// Summary description for Statistics.
    /// </summary>
    [Serializable]
    public sealed class Statistics
    {
        /// <summary>
        /// Leaves every field at its initializer: Name and NameResId are empty strings,
        /// StatisticsType is AUTHOR, OptionalColumns is an empty array, ClientParameters is an
        /// empty Hashtable and Filters stays null.
        /// </summary>
        public Statistics()
        {
        }

        /// <summary>
        /// Copies each argument as given, so null arrays or a null Hashtable replace the non-null
        /// defaults, and the arrays and Hashtable are shared with the caller rather than copied.
        /// Name is not set here and stays empty.
        /// </summary>
        public Statistics(string nameResId, ViewType viewType,
            ParamItem[] paramItems, StatisticsType statType, StatisticsId statID,
            OptionalColumn[] optionalColumns, bool hasChart, Hashtable clientParameters)
        {
            m_nameResId = nameResId;
            m_viewType = viewType;
            m_paramItems = paramItems;
            m_statType = statType;
            m_statId = statID;
            m_optionalColumns = optionalColumns;
            m_hasChart = hasChart;
            m_clientParameters = clientParameters;
        }

        /// <summary>
        /// Name is independent of NameResId; nothing in this class derives one from the other.
        /// </summary>
        public string Name
        {
            set { m_name = value; }
            get { return m_name; }
        }

        public StatisticsId Id
        {
            set { m_statId = value; }
            get { return m_statId; }
        }

        /// <summary>
        /// NameResId, ViewType, OptionalColumns and HasChart have no setter, so after construction
        /// only the full constructor can give them non-default values.
        /// </summary>
        public string NameResId
        {
            get { return m_nameResId; }
        }

        public ParamItem[] Filters
        {
            set { m_paramItems = value; }
            get { return m_paramItems; }
        }

        public ViewType ViewType
        {
            get { return m_viewType; }
        }

        public StatisticsType StatisticsType
        {
            set { m_statType = value; }
            get { return m_statType; }
        }

        public OptionalColumn[] OptionalColumns
        {
            get { return m_optionalColumns; }
        }

        public bool HasChart
        {
            get { return m_hasChart; }
        }

        public Hashtable ClientParameters
        {
            get
            {
                return m_clientParameters;
            }
            set
            {
                m_clientParameters = value;
            }
        }

        /// <summary>
        /// This will return true if the statistic has time value columns in float 
        /// </summary>
        public bool HasTimeValueColumnInFloat
        {
            get
            {
                // Looks up the current Id in the static id list. For example, an instance whose Id
                // is AUTHOR_SUMMARY returns true, and setting Id to an id absent from the list
                // makes it return false.
                return StatisticsWithTimeValueColumnInFloat.Contains(this.Id);
            }
        }

        /// <summary>
        /// Filled once in the static constructor with seventeen ids and not changed afterwards
        /// within this class.
        /// </summary>
        private static List<StatisticsId> StatisticsWithTimeValueColumnInFloat;

        /// <summary>
        /// This property will give the locations which has the time value columns.
        /// </summary>
        public static Dictionary<string, TimeColumnValueType> TimeValueColumnsInFloat;

        /// <summary>
        /// Runs before the first use of the class; if it throws, every later access to Statistics
        /// fails with a TypeInitializationException.
        /// </summary>
        static Statistics()
        {
            StatisticsWithTimeValueColumnInFloat = new List<StatisticsId>();
            StatisticsWithTimeValueColumnInFloat.AddRange(new StatisticsId[]
                {
                   StatisticsId.AUTHOR_SUMMARY,
                   StatisticsId.TRANSCRIPTIONIST_SUMMARY,
                   StatisticsId.AUTHOR_AVERAGE_DICTATION_LENGTH_IN_SECONDS,
                   StatisticsId.AUTHOR_AVERAGE_DICTATION_TIME_AND_ONLINE_TIME_PER_DAY_IN_HOURS,
                   StatisticsId.AUTHOR_AVERAGE_ONLINE_TIME_PER_DICTATION_IN_MINUTES,
                   StatisticsId.AUTHOR_TOTAL_DICTATION_HOURS,
                   StatisticsId.AUTHOR_TOTAL_ONLINE_TIME_PER_AUTHOR,
                   StatisticsId.OTHER_NUMBER_LENGTH_ONLINETIME,
                   StatisticsId.OTHER_TOTAL_DICTATION_LENGTH_PER_WORKTYPE,
                   StatisticsId.OTHER_NUMBER_OF_DAYS_BEFORE_THE_DICTATION_WAS_TRANSCRIBED,
                   StatisticsId.TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_TRANSCRIBED_AND_TRANSCRIPTION_TIME_PER_DAY,
                   StatisticsId.TRANSCRIPTIONIST_AVERAGE_TIME_BEFORE_A_DICTATION_WAS_TRANSCRIBED,
                   StatisticsId.TRANSCRIPTIONIST_AVERAGE_TRANSCRIPTION_TIME_PER_DICTATION,
                   StatisticsId.TRANSCRIPTIONIST_TOTAL_DICTATION_LENGTH_OF_TRANSCRIBED_DICTATIONS_IN_HOURS,
                   StatisticsId.TRANSCRIPTIONIST_TOTAL_ONLINE_TIME_PER_TRANSCRIPTIONIST,
                   StatisticsId.DICTMETHODS_AVG_TURNAROUNDTIME_PER_DICT_METHOD,
                   StatisticsId.DICTMETHODS_TYPIST_EFFICIENCY_PER_DICT_METHOD
                });
            // Dictionary.Add throws on a duplicate key, so if two of the column-name constants
            // below share a value the static constructor fails; each key must be distinct. Lookups
            // use the default case-sensitive comparer. Because the field is public and static, any
            // caller can add or remove entries for the whole process.
            TimeValueColumnsInFloat = new Dictionary<string, TimeColumnValueType>();
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_LENGTH_IN_SECONDS, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_AUTHOR_AVERAGE_ONLINE_TIME_PER_DICTATION_IN_MINUTES, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_AUTHOR_THE_TOTAL_AMOUNT_OF_DICTATION_HOURS, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_AUTHOR_TOTAL_ONLINE_TIME_PER_AUTHOR, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_TRANSCRIPTION_TIME_PER_DICTATION, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_TOTAL_DICTATIONS_LENGTH, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_SUMMARY_TRANSCRIPTIONIST_TOTAL_ONLINE_TIME, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVGDICTATIONLENGTH, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVGTURNAROUNDTIMEINSECONDS, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVGDICTTIME, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVGONLINETIME, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVERAGE, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_DICTATIONHOURS, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_ONLINETIMEHOURS, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVGHOURS, TimeColumnValueType.Hours);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_TOTALDICTATIONLENGTH, TimeColumnValueType.Seconds);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_AVGDAYS, TimeColumnValueType.Days);
            TimeValueColumnsInFloat.Add(Constants.COLUMN_TOTALDICTATIONLENGTHHOURS, TimeColumnValueType.Hours);
        }

        /// <summary>
        /// The field initializers below are the defaults the parameterless constructor exposes;
        /// m_viewType and m_statId take their enum's zero value.
        /// </summary>
        private ViewType m_viewType;
        private string m_nameResId = "";
        protected ParamItem[] m_paramItems;
        private string m_name = "";
        private StatisticsId m_statId;
        private StatisticsType m_statType = StatisticsType.AUTHOR;
        private OptionalColumn[] m_optionalColumns = new OptionalColumn[0];
        private bool m_hasChart = false;
        private Hashtable m_clientParameters = new Hashtable();
    }
}
