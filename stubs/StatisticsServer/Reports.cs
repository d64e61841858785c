// Statistics server stand-in (see Program.cs): the reports it offers and how each is computed from the dictation
// records that pass its filters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using C = ValdeZa.SpeechExec.Enterprise.StatisticsInterface.Constants;

namespace SpeechExec.StatisticsServer
{
    /// <summary>Whose name the user name filter and the period refer to.</summary>
    public enum ReportRole { Author, Transcriptionist, Any }

    public sealed class Report
    {
        public StatisticsId Id;
        public StatisticsType Type;
        public ViewType View = ViewType.SQL;
        public ReportRole Role = ReportRole.Author;
        public string Name;
        public bool HasChart = true;
        public string[] Filters = { "BeginPeriod", "EndPeriod", "UserName", "Department", "WorkType" };
        public OptionalColumn[] OptionalColumns = new OptionalColumn[0];
        public Func<List<DictationRecord>, DataTable> Compute;
    }

    public static class Reports
    {
        private const string Count = "NUMBEROFDICTATIONS";
        private const string Days = "NUMBEROFDAYS";
        private const string Transcribed = "TRANSCRIBED";
        private const string NotTranscribed = "NOTTRANSCRIBED";

        public static readonly List<Report> All = new List<Report>
        {
            // Author reports: the author's dictations created in the period
            Author(StatisticsId.AUTHOR_SUMMARY, "Author summary", AuthorSummary, ViewType.SUMMARY),
            Author(StatisticsId.AUTHOR_NUMBER_OF_DICTATION_DAYS, "Number of dictation days",
                g => PerUser(g, r => r.Author, Col(Days, g2 => g2.Select(r => r.Creation.Date).Distinct().Count()))),
            Author(StatisticsId.AUTHOR_TOTAL_AMOUNT_OF_DICTATIONS, "Total amount of dictations",
                g => PerUser(g, r => r.Author, Col(Count, g2 => g2.Count))),
            Author(StatisticsId.AUTHOR_TOTAL_DICTATION_HOURS, "Total dictation hours",
                g => PerUser(g, r => r.Author, Col(C.COLUMN_DICTATIONHOURS, g2 => Dec(g2.Sum(r => r.DictationLength) / 3600)))),
            Author(StatisticsId.AUTHOR_AVERAGE_DICTATION_LENGTH_IN_SECONDS, "Average dictation length in seconds",
                g => PerUser(g, r => r.Author, Col(C.COLUMN_AVGDICTATIONLENGTH, g2 => Dec(g2.Average(r => r.DictationLength))))),
            Author(StatisticsId.AUTHOR_TOTAL_ONLINE_TIME_PER_AUTHOR, "Total online time per author",
                g => PerUser(g, r => r.Author, Col(C.COLUMN_ONLINETIMEHOURS, g2 => Dec(g2.Sum(r => r.AuthorOnlineTime))))),
            Author(StatisticsId.AUTHOR_DICTATION_FACTOR, "Dictation factor",
                g => PerUser(g, r => r.Author, Col(C.COLUMN_FACTOR, g2 => Percent(g2.Sum(r => r.DictationLength), g2.Sum(r => r.AuthorOnlineTime))))),
            Author(StatisticsId.AUTHOR_AVERAGE_NUMBER_OF_DICTATIONS_PER_DAY, "Average number of dictations per day",
                g => PerUser(g, r => r.Author, Col(C.COLUMN_AVERAGE, g2 => Dec((double)g2.Count / g2.Select(r => r.Creation.Date).Distinct().Count())))),
            Author(StatisticsId.AUTHOR_AVERAGE_DICTATION_TIME_AND_ONLINE_TIME_PER_DAY_IN_HOURS, "Average dictation time and online time per day in hours",
                g => PerUser(g, r => r.Author,
                    Col(C.COLUMN_AVGDICTTIME, g2 => Dec(g2.Sum(r => r.DictationLength) / 3600 / g2.Select(r => r.Creation.Date).Distinct().Count())),
                    Col(C.COLUMN_AVGONLINETIME, g2 => Dec(g2.Sum(r => r.AuthorOnlineTime) / 3600 / g2.Select(r => r.Creation.Date).Distinct().Count())))),
            Author(StatisticsId.AUTHOR_AVERAGE_ONLINE_TIME_PER_DICTATION_IN_MINUTES, "Average online time per dictation",
                g => PerUser(g, r => r.Author, Col(C.COLUMN_AVERAGE, g2 => Dec(g2.Average(r => r.AuthorOnlineTime))))),

            // Transcriptionist reports: the dictations the transcriptionist finished in the period
            Typist(StatisticsId.TRANSCRIPTIONIST_SUMMARY, "Transcriptionist summary", TranscriptionistSummary, ViewType.SUMMARY),
            Typist(StatisticsId.TRANSCRIPTIONIST_NUMBER_OF_TRANSCRIPTION_DAYS, "Number of transcription days",
                g => PerUser(g, r => r.Transcriptionist, Col(Days, g2 => TypistDays(g2)))),
            Typist(StatisticsId.TRANSCRIPTIONIST_NUMBER_OF_TRANSCRIBED_DICTATIONS, "Number of transcribed dictations",
                g => PerUser(g, r => r.Transcriptionist, Col(Count, g2 => g2.Count))),
            Typist(StatisticsId.TRANSCRIPTIONIST_TOTAL_DICTATION_LENGTH_OF_TRANSCRIBED_DICTATIONS_IN_HOURS, "Total dictation length of transcribed dictations in hours",
                g => PerUser(g, r => r.Transcriptionist, Col(C.COLUMN_TOTALDICTATIONLENGTHHOURS, g2 => Dec(g2.Sum(r => r.DictationLength) / 3600)))),
            Typist(StatisticsId.TRANSCRIPTIONIST_AVERAGE_TIME_BEFORE_A_DICTATION_WAS_TRANSCRIBED, "Average time before a dictation was transcribed",
                g => PerUser(g, r => r.Transcriptionist, Col(C.COLUMN_AVGHOURS, g2 => Dec(g2.Average(r => r.TimeBeforeTranscribed.Value.TotalHours))))),
            Typist(StatisticsId.TRANSCRIPTIONIST_TOTAL_ONLINE_TIME_PER_TRANSCRIPTIONIST, "Total online time per transcriptionist",
                g => PerUser(g, r => r.Transcriptionist, Col(C.COLUMN_ONLINETIMEHOURS, g2 => Dec(g2.Sum(r => r.TranscriptionOnlineTime))))),
            Typist(StatisticsId.TRANSCRIPTIONIST_FACTOR, "Transcription factor",
                g => PerUser(g, r => r.Transcriptionist, Col(C.COLUMN_FACTOR, g2 => Percent(g2.Sum(r => r.DictationLength), g2.Sum(r => r.TranscriptionOnlineTime))))),
            Typist(StatisticsId.TRANSCRIPTIONIST_AVERAGE_NUMBER_OF_TRANSCRIBED_DICTATION_PER_DAY, "Average number of transcribed dictations per day",
                g => PerUser(g, r => r.Transcriptionist, Col(C.COLUMN_AVERAGE, g2 => Dec((double)g2.Count / TypistDays(g2))))),
            Typist(StatisticsId.TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_TRANSCRIBED_AND_TRANSCRIPTION_TIME_PER_DAY, "Average dictation time transcribed and transcription time per day",
                g => PerUser(g, r => r.Transcriptionist,
                    Col(C.COLUMN_AVGDICTTIME, g2 => Dec(g2.Sum(r => r.DictationLength) / 3600 / TypistDays(g2))),
                    Col(C.COLUMN_AVGONLINETIME, g2 => Dec(g2.Sum(r => r.TranscriptionOnlineTime) / 3600 / TypistDays(g2))))),
            Typist(StatisticsId.TRANSCRIPTIONIST_AVERAGE_TRANSCRIPTION_TIME_PER_DICTATION, "Average transcription time per dictation",
                g => PerUser(g, r => r.Transcriptionist, Col(C.COLUMN_AVERAGE, g2 => Dec(g2.Average(r => r.TranscriptionOnlineTime))))),

            // Other reports
            Other(StatisticsId.OTHER_DICTATION_BUSY_HOURS, "Dictation busy hours",
                g => Grouped(g, r => Hour(r.Creation), C.COLUMN_HOUR, typeof(DateTime), Col(Count, g2 => g2.Count))),
            Other(StatisticsId.OTHER_TRANSCRIPTION_BUSY_HOURS, "Transcription busy hours",
                g => Grouped(g.Where(r => r.Transcribed), r => Hour(r.TranscriptionEnd.Value), C.COLUMN_HOUR, typeof(DateTime), Col(Count, g2 => g2.Count)), ReportRole.Transcriptionist),
            Other(StatisticsId.OTHER_NUMBER_OF_DICTATIONS_AND_TRANSCRIPTIONS_FOR_EVERY_DAY_OF_THE_PERIOD, "Number of dictations and transcriptions for every day of the period",
                g => Grouped(g, r => r.Creation.Date, C.COLUMN_DAY_OF_PERIOD, typeof(DateTime), Col(Count, g2 => g2.Count), Col(Transcribed, g2 => g2.Count(r => r.Transcribed)))),
            Other(StatisticsId.OTHER_NUMBER_OF_DICTATIONS_AND_TRANSCRIPTIONS_FOR_EVERY_MONTH_OF_THE_PERIOD, "Number of dictations and transcriptions for every month of the period",
                g => Grouped(g, r => r.Creation.ToString("yyyy-MM"), C.COLUMN_MONTH_OF_PERIOD, typeof(string), Col(Count, g2 => g2.Count), Col(Transcribed, g2 => g2.Count(r => r.Transcribed)))),
            Other(StatisticsId.OTHER_PLACE_OF_DICTATION, "Place of dictation",
                g => Grouped(g, r => r.Computer, C.COLUMN_COMPUTER, typeof(string), Col(Count, g2 => g2.Count))),
            Other(StatisticsId.OTHER_PLACE_OF_TRANSCRIPTION, "Place of transcription",
                g => Grouped(g.Where(r => r.Transcribed), r => r.TranscriptionComputer, C.COLUMN_COMPUTER, typeof(string), Col(Count, g2 => g2.Count))),
            Other(StatisticsId.OTHER_NUMBER_OF_DAYS_BEFORE_THE_DICTATION_WAS_TRANSCRIBED, "Number of days before the dictation was transcribed",
                g => PerUser(g.Where(r => r.Transcribed), r => r.Author, Col(C.COLUMN_AVGDAYS, g2 => Dec(g2.Average(r => r.TimeBeforeTranscribed.Value.TotalDays))))),
            Other(StatisticsId.OTHER_NUMBER_OF_TRANSCRIBED_AND_NON_TRANSCRIBED_DICTATIONS_PER_WORKTYPE, "Number of transcribed and non-transcribed dictations per worktype",
                g => Grouped(g, r => r.WorkType, C.COLUMN_WORKTYPE, typeof(string), Col(Transcribed, g2 => g2.Count(r => r.Transcribed)), Col(NotTranscribed, g2 => g2.Count(r => !r.Transcribed)))),
            Other(StatisticsId.OTHER_TOTAL_DICTATION_LENGTH_PER_WORKTYPE, "Total dictation length per worktype",
                g => Grouped(g, r => r.WorkType, C.COLUMN_WORKTYPE, typeof(string), Col(C.COLUMN_TOTALDICTATIONLENGTH, g2 => Dec(g2.Sum(r => r.DictationLength))))),
            Other(StatisticsId.OTHER_THE_LIST_OF_NON_TRANSCRIBED_DICTATIONS_WITH_CORRESPONDING_INFORMATION, "List of non-transcribed dictations",
                g => DictationList(g.Where(r => !r.Transcribed)), ReportRole.Author, false),
            Other(StatisticsId.OTHER_NUMBER_LENGTH_ONLINETIME, "Number, length and online time",
                g => PerUser(g, r => r.Author, Col(Count, g2 => g2.Count), Col(C.COLUMN_TOTALDICTATIONLENGTH, g2 => Dec(g2.Sum(r => r.DictationLength))),
                    Col(C.COLUMN_ONLINETIMEHOURS, g2 => Dec(g2.Sum(r => r.AuthorOnlineTime))))),
            Other(StatisticsId.OTHER_DELAY, "Delay", Delays, ReportRole.Author, false),
            Other(StatisticsId.OTHER_TOTAL_LENGTH_AND_COUNT_OF_UNTRANSCRIBED_DICTATIONS, "Total length and count of untranscribed dictations",
                g => PerUser(g.Where(r => !r.Transcribed), r => r.Author, Col(Count, g2 => g2.Count), Col(C.COLUMN_TOTALDICTATIONLENGTH, g2 => Dec(g2.Sum(r => r.DictationLength))))),

            // Dictation reports: the dictations themselves
            new Report
            {
                Id = StatisticsId.DICTATION_JOB, Type = StatisticsType.DICTATION, Role = ReportRole.Any, Name = "Dictation jobs", HasChart = false,
                Compute = DictationList,
                OptionalColumns = new[] { new OptionalColumn(C.COLUMN_DEPARTMENT, "OPTCOL_DEPARTMENT"), new OptionalColumn(C.COLUMN_COMPUTER, "OPTCOL_COMPUTER"),
                    new OptionalColumn(C.COLUMN_DICTATIONSUBTYPE, "OPTCOL_DICTATIONSUBTYPE") },
            },
            new Report
            {
                Id = StatisticsId.DICTATION_DETAILED, Type = StatisticsType.DICTATION, Role = ReportRole.Any, Name = "Detailed dictation job", HasChart = false,
                Filters = new[] { C.COLUMN_DICTATION_ID }, Compute = Detailed,
                OptionalColumns = new[] { new OptionalColumn(C.COLUMN_COMPUTER, "OPTCOL_COMPUTER") },
            },

            // Special: the default statistics, which the client asks for by the invalid id when none is chosen (the authors' dictation count)
            new Report { Id = StatisticsId.UNKNOWN, Type = StatisticsType.SPECIAL, Name = "Total amount of dictations", Compute = g => PerUser(g, r => r.Author, Col(Count, g2 => g2.Count)) },

            // Special: removes the records of the period from the statistics
            new Report
            {
                Id = StatisticsId.PURGE_STATISTICS, Type = StatisticsType.SPECIAL, View = ViewType.STAT_DELETE, Role = ReportRole.Any,
                Name = "Delete statistics", HasChart = false, Filters = new[] { "BeginPeriod", "EndPeriod" },
            },

            // Dictation methods (IStatistics2)
            Method(StatisticsId.DICTMETHODS_AVG_TURNAROUNDTIME_PER_DICT_METHOD, "Average turnaround time per dictation method",
                g => Grouped(g.Where(r => r.Transcribed), r => r.DictationMethod, C.COLUMN_DICTATIONSUBTYPE, typeof(string),
                    Col(C.COLUMN_AVGTURNAROUNDTIMEINSECONDS, g2 => Dec(g2.Average(r => (r.TranscriptionEnd.Value - r.Creation).TotalSeconds))))),
            Method(StatisticsId.DICTMETHODS_TYPIST_EFFICIENCY_PER_DICT_METHOD, "Typist efficiency per dictation method",
                g => TwoLevel(g, r => r.DictationMethod, C.COLUMN_DICTATIONSUBTYPE, Col(C.COLUMN_AVGDICTATIONLENGTH, g2 => Dec(g2.Average(r => r.DictationLength))),
                    Col(C.COLUMN_FACTOR, g2 => Percent(g2.Sum(r => r.DictationLength), g2.Sum(r => r.TranscriptionOnlineTime))))),
            Method(StatisticsId.DICTMETHODS_TYPIST_STATISTICS_PER_DEPARTMENT, "Typist statistics per department",
                g => TwoLevel(g, r => r.Department, C.COLUMN_DEPARTMENT, TypistColumns())),
            Method(StatisticsId.DICTMETHODS_TYPIST_STATISTICS_PER_AUTHOR, "Typist statistics per author",
                g => TwoLevel(g, r => r.Author, C.COLUMN_AUTHORNAME, TypistColumns())),
            Method(StatisticsId.DICTMETHODS_TYPIST_STATISTICS_PER_WORKTYPE, "Typist statistics per worktype",
                g => TwoLevel(g, r => r.WorkType, C.COLUMN_WORKTYPE, TypistColumns())),
        };

        public static Report Get(StatisticsId id)
        {
            return All.FirstOrDefault(r => r.Id == id);
        }

        #region report kinds

        private static Report Author(StatisticsId id, string name, Func<List<DictationRecord>, DataTable> compute, ViewType view = ViewType.SQL)
        {
            return new Report { Id = id, Type = StatisticsType.AUTHOR, Name = name, Compute = compute, View = view };
        }

        private static Report Typist(StatisticsId id, string name, Func<List<DictationRecord>, DataTable> compute, ViewType view = ViewType.SQL)
        {
            return new Report { Id = id, Type = StatisticsType.TRANSCRIPTIONIST, Role = ReportRole.Transcriptionist, Name = name, Compute = g => compute(g.Where(r => r.Transcribed).ToList()), View = view };
        }

        private static Report Other(StatisticsId id, string name, Func<List<DictationRecord>, DataTable> compute, ReportRole role = ReportRole.Author, bool hasChart = true)
        {
            return new Report { Id = id, Type = StatisticsType.OTHER, Role = role, Name = name, Compute = compute, HasChart = hasChart };
        }

        private static Report Method(StatisticsId id, string name, Func<List<DictationRecord>, DataTable> compute)
        {
            return new Report { Id = id, Type = StatisticsType.DICTATION_METHODS, Role = ReportRole.Transcriptionist, Name = name, Compute = g => compute(g.Where(r => r.Transcribed).ToList()) };
        }

        #endregion

        #region computations

        private sealed class Column
        {
            public string Name;
            public Func<List<DictationRecord>, object> Value;
        }

        private static Column Col(string name, Func<List<DictationRecord>, object> value)
        {
            return new Column { Name = name, Value = value };
        }

        private static Column[] TypistColumns()
        {
            return new[]
            {
                Col(Count, g => g.Count), Col(C.COLUMN_TOTALDICTATIONLENGTH, g => Dec(g.Sum(r => r.DictationLength))),
                Col(C.COLUMN_AVGTURNAROUNDTIMEINSECONDS, g => Dec(g.Average(r => (r.TranscriptionEnd.Value - r.Creation).TotalSeconds))),
            };
        }

        private static decimal Dec(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? 0m : Math.Round((decimal)value, C.DECIMAL_PRECISION);
        }

        private static decimal Percent(double part, double whole)
        {
            return whole == 0 ? 0m : Dec(part / whole * 100);
        }

        /// <summary>The hour of the day that the time lies in (the client shows it as date and hour).</summary>
        private static DateTime Hour(DateTime time)
        {
            return time.Date.AddHours(time.Hour);
        }

        private static int TypistDays(List<DictationRecord> g)
        {
            return g.Select(r => r.TranscriptionEnd.Value.Date).Distinct().Count();
        }

        /// <summary>A table whose columns have the names the client looks them up by (as caption, too).</summary>
        private static DataTable NewTable(params (string name, Type type)[] columns)
        {
            var table = new DataTable("Statistics");
            foreach (var c in columns)
            {
                table.Columns.Add(c.name, c.type).Caption = c.name == C.COLUMN_USER_NAME ? C.COLUMN_USER_NAME.ToUpper() : c.name;
            }
            return table;
        }

        private static DataTable Grouped<TKey>(IEnumerable<DictationRecord> records, Func<DictationRecord, TKey> key, string keyColumn, Type keyType, params Column[] columns)
        {
            var rows = records.GroupBy(key).OrderBy(g => g.Key).Select(g => g.ToList()).ToList();
            if (rows.Count == 0)
            {
                return NewTable(new[] { (keyColumn, keyType) }.Concat(columns.Select(c => (c.Name, typeof(object)))).ToArray());
            }
            DataTable table = NewTable(new[] { (keyColumn, keyType) }.Concat(columns.Select(c => (c.Name, c.Value(rows[0]).GetType()))).ToArray());
            foreach (List<DictationRecord> g in rows)
            {
                table.Rows.Add(new object[] { key(g[0]) }.Concat(columns.Select(c => c.Value(g))).ToArray());
            }
            return table;
        }

        private static DataTable PerUser(IEnumerable<DictationRecord> records, Func<DictationRecord, string> user, params Column[] columns)
        {
            return Grouped(records, user, C.COLUMN_USER_NAME, typeof(string), columns);
        }

        /// <summary>Per value of the first key and transcriptionist.</summary>
        private static DataTable TwoLevel(List<DictationRecord> records, Func<DictationRecord, string> key, string keyColumn, params Column[] columns)
        {
            DataTable table = Grouped(records, r => key(r) + "\u0001" + r.Transcriptionist, keyColumn, typeof(string), columns);
            table.Columns.Add(C.COLUMN_TRANSCRIPTIONISTNAME, typeof(string)).SetOrdinal(1);
            foreach (DataRow row in table.Rows)
            {
                string[] parts = ((string)row[0]).Split('\u0001');
                row[0] = parts[0];
                row[1] = parts[1];
            }
            return table;
        }

        private static DataTable AuthorSummary(List<DictationRecord> records)
        {
            Func<List<DictationRecord>, object[]> values = g =>
            {
                int days = g.Select(r => r.Creation.Date).Distinct().Count();
                double length = g.Sum(r => r.DictationLength), online = g.Sum(r => r.AuthorOnlineTime);
                return new object[]
                {
                    Dec((double)g.Count / days), Dec(length / 3600), Dec(length / g.Count), Dec(online), Percent(length, online),
                    Dec(online / g.Count), Dec(length / 3600 / days), Dec(online / 3600 / days)
                };
            };
            return Summary(records, r => r.Author, values,
                C.COLUMN_SUMMARY_AUTHOR_AVERAGE_NUMBER_OF_DICTATION_PER_DAY, C.COLUMN_SUMMARY_AUTHOR_THE_TOTAL_AMOUNT_OF_DICTATION_HOURS,
                C.COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_LENGTH_IN_SECONDS, C.COLUMN_SUMMARY_AUTHOR_TOTAL_ONLINE_TIME_PER_AUTHOR,
                C.COLUMN_SUMMARY_AUTHOR_DICTATION_FACTOR, C.COLUMN_SUMMARY_AUTHOR_AVERAGE_ONLINE_TIME_PER_DICTATION_IN_MINUTES,
                C.COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME, C.COLUMN_SUMMARY_AUTHOR_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME);
        }

        private static DataTable TranscriptionistSummary(List<DictationRecord> records)
        {
            Func<List<DictationRecord>, object[]> values = g =>
            {
                int days = TypistDays(g);
                double length = g.Sum(r => r.DictationLength), online = g.Sum(r => r.TranscriptionOnlineTime);
                return new object[]
                {
                    Dec((double)g.Count / days), Dec(g.Average(r => r.TimeBeforeTranscribed.Value.TotalHours)), Dec(length), Dec(online),
                    Percent(length, online), Dec(online / g.Count), Dec(length / 3600 / days), Dec(online / 3600 / days)
                };
            };
            return Summary(records, r => r.Transcriptionist, values,
                C.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_NUMBER_OF_TRANSCRIBED_DICTATION_DAYS, C.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVG_TIME_BEFORE_DICTATION_HAS_BEEN_TRANSCRIBED,
                C.COLUMN_SUMMARY_TRANSCRIPTIONIST_TOTAL_DICTATIONS_LENGTH, C.COLUMN_SUMMARY_TRANSCRIPTIONIST_TOTAL_ONLINE_TIME,
                C.COLUMN_SUMMARY_TRANSCRIPTIONIST_TRANSCRIPTION_FACTOR, C.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_TRANSCRIPTION_TIME_PER_DICTATION,
                C.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_DICT_TIME, C.COLUMN_SUMMARY_TRANSCRIPTIONIST_AVERAGE_DICTATION_TIME_ONLINE_TIME_ONLINE_TIME);
        }

        /// <summary>One row per user and a last row (marked as summary row) over all of them.</summary>
        private static DataTable Summary(List<DictationRecord> records, Func<DictationRecord, string> user, Func<List<DictationRecord>, object[]> values, params string[] columns)
        {
            DataTable table = NewTable(new[] { (C.COLUMN_AVGTOTAL, typeof(string)), (C.COLUMN_USER_NAME, typeof(string)) }
                .Concat(columns.Select(c => (c, typeof(decimal)))).Concat(new[] { (C.COLUMN_ISSUMMARYROW, typeof(bool)) }).ToArray());
            foreach (var g in records.GroupBy(user).OrderBy(g => g.Key))
            {
                table.Rows.Add(new object[] { "", g.Key }.Concat(values(g.ToList())).Concat(new object[] { false }).ToArray());
            }
            if (records.Count > 0)
            {
                table.Rows.Add(new object[] { "Total", "" }.Concat(values(records)).Concat(new object[] { true }).ToArray());
            }
            return table;
        }

        private static DataTable DictationList(IEnumerable<DictationRecord> records)
        {
            DataTable table = NewTable((C.COLUMN_DICTATION_ID, typeof(string)), (C.COLUMN_AUTHORNAME, typeof(string)), (C.COLUMN_TRANSCRIPTIONISTNAME, typeof(string)),
                (C.COLUMN_WORKTYPE, typeof(string)), (C.COLUMN_CREATION, typeof(DateTime)), (C.COLUMN_DICTATIONLENGTH, typeof(decimal)), (C.COLUMN_STATE, typeof(string)),
                (C.COLUMN_DEPARTMENT, typeof(string)), (C.COLUMN_COMPUTER, typeof(string)), (C.COLUMN_DICTATIONSUBTYPE, typeof(string)));
            foreach (DictationRecord r in records.OrderBy(r => r.Creation))
            {
                table.Rows.Add(r.DictationId, r.Author, r.Transcriptionist, r.WorkType, r.Creation, Dec(r.DictationLength),
                    r.Transcribed ? "Transcribed" : r.TranscriptionBegin.HasValue ? "In transcription" : "Pending", r.Department, r.Computer, r.DictationMethod);
            }
            return table;
        }

        private static DataTable Detailed(List<DictationRecord> records)
        {
            DataTable table = NewTable((C.COLUMN_DICTATION_ID, typeof(string)), (C.COLUMN_AUTHORNAME, typeof(string)), (C.COLUMN_CREATION, typeof(DateTime)),
                (C.COLUMN_DPMDOWNLOADDATE, typeof(DateTime)), (C.COLUMN_LASTUSER, typeof(string)), (C.COLUMN_BEGINTIME, typeof(DateTime)), (C.COLUMN_ENDTIME, typeof(DateTime)),
                (C.COLUMN_DICTATIONLENGTH, typeof(decimal)), (C.COLUMN_ONLINETIME, typeof(decimal)), (C.COLUMN_COMPUTER, typeof(string)));
            foreach (DictationRecord r in records)
            {
                table.Rows.Add(r.DictationId, r.Author, r.Creation, (object)r.DpmDownloadDate ?? DBNull.Value, r.Transcriptionist,
                    (object)r.TranscriptionBegin ?? DBNull.Value, (object)r.TranscriptionEnd ?? DBNull.Value, Dec(r.DictationLength),
                    Dec(r.TranscriptionOnlineTime), r.TranscriptionComputer);
            }
            return table;
        }

        /// <summary>Per transcribed dictation: the waits from creation and from download, and the time it took beyond its length.</summary>
        private static DataTable Delays(List<DictationRecord> records)
        {
            DataTable table = NewTable((C.COLUMN_DICTATION_ID, typeof(string)), (C.COLUMN_AUTHORNAME, typeof(string)), (C.COLUMN_TRANSCRIPTIONISTNAME, typeof(string)),
                (C.COLUMN_DELAY_FROM_CREATION, typeof(TimeSpan)), (C.COLUMN_DELAY_FROM_DPM_DOWNLOAD, typeof(TimeSpan)), (C.COLUMN_DELAYINSEC, typeof(TimeSpan)));
            foreach (DictationRecord r in records.Where(r => r.Transcribed).OrderBy(r => r.Creation))
            {
                table.Rows.Add(r.DictationId, r.Author, r.Transcriptionist, r.TranscriptionEnd.Value - r.Creation,
                    r.TranscriptionEnd.Value - (r.DpmDownloadDate ?? r.Creation), TimeSpan.FromSeconds(r.TranscriptionOnlineTime - r.DictationLength));
            }
            return table;
        }

        #endregion
    }
}
