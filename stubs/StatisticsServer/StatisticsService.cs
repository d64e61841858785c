// Statistics server stand-in (see Program.cs): the remote object behind IStatistics2. Each call reads the dictation
// records file again, keeps the records that pass the report's filters and computes the report from them; saved
// reports are kept per user in a folder beside the records file.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using C = ValdeZa.SpeechExec.Enterprise.StatisticsInterface.Constants;

namespace SpeechExec.StatisticsServer
{
    public sealed class StatisticsService : MarshalByRefObject, IStatistics2
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "BeginPeriod", "Begin of period:" }, { "EndPeriod", "End of period:" }, { "UserName", "User name:" },
            { "Department", "Department:" }, { "WorkType", "Worktype:" }, { C.COLUMN_DICTATION_ID, "Dictation ID:" },
            { C.PREFIX_DBCOL_NAME + C.COLUMN_AVGTOTAL, "Average/Total" },
            { "OPTCOL_DEPARTMENT", "Department" }, { "OPTCOL_COMPUTER", "Computer" }, { "OPTCOL_DICTATIONSUBTYPE", "Dictation method" },
        };

        private readonly string _recordsFile;
        private readonly string _reportsFolder;
        private readonly object _lock = new object();

        public StatisticsService(string recordsFile)
        {
            this._recordsFile = Path.GetFullPath(recordsFile);
            this._reportsFolder = this._recordsFile + ".reports";
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public bool IsConnected()
        {
            this.ReadRecords();
            return true;
        }

        public Statistics[] AuthorStatistics => this.List(StatisticsType.AUTHOR);
        public Statistics[] TranscriptionistStatistics => this.List(StatisticsType.TRANSCRIPTIONIST);
        public Statistics[] OtherStatistics => this.List(StatisticsType.OTHER);
        public Statistics[] DictationStatistics => this.List(StatisticsType.DICTATION);
        public Statistics[] SpecialStatistics => this.List(StatisticsType.SPECIAL);
        public Statistics[] DictationMethodStatistics => this.List(StatisticsType.DICTATION_METHODS);

        public DataTable RunStatistics(StatisticsId statId, ParamItem[] filters)
        {
            return this.RunStatistics(new Statistics { Id = statId, Filters = filters });
        }

        public DataTable RunStatistics(StatisticsId statId, ParamItem[] filters, int page, int rowsInPage)
        {
            DataTable all = this.RunStatistics(statId, filters);
            DataTable result = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(Math.Max(0, page - 1) * rowsInPage).Take(rowsInPage))
            {
                result.ImportRow(row);
            }
            return result;
        }

        public DataTable RunStatistics(Statistics stat)
        {
            Report report = Reports.Get(stat.Id);
            if (report == null)
            {
                throw new ArgumentException("Unknown statistics " + stat.Id);
            }
            ParamItem[] filters = stat.Filters ?? new ParamItem[0];
            lock (this._lock)
            {
                List<DictationRecord> records = this.ReadRecords();
                List<DictationRecord> selected = records.Where(r => Matches(r, report, filters)).ToList();
                if (report.View == ViewType.STAT_DELETE)
                {
                    DictationRecord.Write(this._recordsFile, records.Except(selected));
                    DataTable deleted = new DataTable("Statistics");
                    deleted.Columns.Add("DELETEDRECORDS", typeof(int));
                    deleted.Rows.Add(selected.Count);
                    return deleted;
                }
                DataTable table = report.Compute(selected);
                this.ApplyOptionalColumns(report, stat.ClientParameters, table);
                return table;
            }
        }

        public object[] GetDataByColumnName(StatisticsId statId, string columnName)
        {
            Func<DictationRecord, string> field = Field(columnName);
            if (field == null)
            {
                return new object[0];
            }
            return this.ReadRecords().Select(field).Where(v => !string.IsNullOrEmpty(v)).Distinct(StringComparer.OrdinalIgnoreCase)
                .OrderBy(v => v, StringComparer.OrdinalIgnoreCase).Cast<object>().ToArray();
        }

        public OptionalColumn[] GetOptionalColumns(StatisticsId statId)
        {
            return Reports.Get(statId)?.OptionalColumns ?? new OptionalColumn[0];
        }

        public string GetLocalizedString(string resId, string languageId)
        {
            string text;
            if (resId != null && Texts.TryGetValue(resId, out text))
            {
                return text;
            }
            Report report = Reports.All.FirstOrDefault(r => r.Id.ToString() == resId);
            if (report != null)
            {
                return report.Name;
            }
            string words = (resId ?? "").Replace(C.PREFIX_DBCOL_NAME, "").Replace('_', ' ').Trim().ToLowerInvariant();
            return words.Length == 0 ? "" : char.ToUpperInvariant(words[0]) + words.Substring(1);
        }

        public SavedReport[] GetSavedReports(string username)
        {
            lock (this._lock)
            {
                return this.LoadReports(username).ToArray();
            }
        }

        public void SaveReport(string username, SavedReport report, bool overwrite)
        {
            lock (this._lock)
            {
                List<SavedReport> reports = this.LoadReports(username);
                SavedReport existing = reports.FirstOrDefault(r => string.Equals(r.Name, report.Name, StringComparison.OrdinalIgnoreCase));
                if (existing != null && !overwrite)
                {
                    throw new InvalidOperationException("A report named " + report.Name + " exists already.");
                }
                reports.Remove(existing);
                reports.Add(report);
                this.StoreReports(username, reports);
            }
        }

        public void RenameSavedReport(string username, SavedReport report, string newReportName)
        {
            lock (this._lock)
            {
                List<SavedReport> reports = this.LoadReports(username);
                if (reports.Any(r => string.Equals(r.Name, newReportName, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new InvalidOperationException("A report named " + newReportName + " exists already.");
                }
                SavedReport existing = reports.First(r => string.Equals(r.Name, report.Name, StringComparison.OrdinalIgnoreCase));
                existing.Name = newReportName;
                this.StoreReports(username, reports);
            }
        }

        public void DeleteSavedReport(string username, SavedReport report)
        {
            lock (this._lock)
            {
                List<SavedReport> reports = this.LoadReports(username);
                reports.RemoveAll(r => string.Equals(r.Name, report.Name, StringComparison.OrdinalIgnoreCase));
                this.StoreReports(username, reports);
            }
        }

        private Statistics[] List(StatisticsType type)
        {
            return Reports.All.Where(r => r.Type == type).Select(r =>
            {
                ParamItem[] filters = r.Filters.Select(NewFilter).ToArray();
                return new Statistics(r.Id.ToString(), r.View, filters, r.Type, r.Id, r.OptionalColumns, r.HasChart, new System.Collections.Hashtable()) { Name = r.Name };
            }).ToArray();
        }

        private static ParamItem NewFilter(string placeHolder)
        {
            string label = Texts.ContainsKey(placeHolder) ? Texts[placeHolder] : placeHolder;
            switch (placeHolder)
            {
                case "BeginPeriod":
                    return new ParamItem(placeHolder, label, FilterType.DATE, DateTime.Today.AddMonths(-1), C.COLUMN_BEGINTIME, "FILTER_" + placeHolder);
                case "EndPeriod":
                    return new ParamItem(placeHolder, label, FilterType.DATE, DateTime.Today, C.COLUMN_ENDTIME, "FILTER_" + placeHolder) { Descriptor = DateTimeDescriptor.TODAY_END };
                default:
                    return new ParamItem(placeHolder, label, FilterType.COMBO, placeHolder, "FILTER_" + placeHolder);
            }
        }

        /// <summary>The record lies in the period (on the date the report counts it) and has one of each filter's chosen values.</summary>
        private static bool Matches(DictationRecord record, Report report, ParamItem[] filters)
        {
            DateTime? when = report.Role == ReportRole.Transcriptionist ? record.TranscriptionEnd : record.Creation;
            foreach (ParamItem filter in filters)
            {
                object[] values = filter.ActualValue ?? (filter.DefaultValue == null ? null : new[] { filter.DefaultValue });
                if (values == null || values.Length == 0 || values.All(v => v == null || v as string == ""))
                {
                    continue;
                }
                switch (filter.PlaceHolderName)
                {
                    case "BeginPeriod":
                        if (when.HasValue && when.Value < Convert.ToDateTime(values[0]).Date)
                            return false;
                        break;
                    case "EndPeriod":
                        if (when.HasValue && when.Value >= Convert.ToDateTime(values[0]).Date.AddDays(1))
                            return false;
                        break;
                    case "UserName":
                        string[] names = report.Role == ReportRole.Author ? new[] { record.Author }
                            : report.Role == ReportRole.Transcriptionist ? new[] { record.Transcriptionist } : new[] { record.Author, record.Transcriptionist };
                        if (!names.Any(n => OneOf(n, values, filter.IsExactMatch)))
                            return false;
                        break;
                    default:
                        Func<DictationRecord, string> field = Field(filter.ColumnName ?? filter.PlaceHolderName) ?? Field(filter.PlaceHolderName);
                        if (field != null && !OneOf(field(record), values, filter.IsExactMatch))
                            return false;
                        break;
                }
            }
            return true;
        }

        private static bool OneOf(string value, object[] values, bool exact)
        {
            value = value ?? "";
            return values.Any(v => exact ? string.Equals(value, Convert.ToString(v), StringComparison.OrdinalIgnoreCase)
                : value.IndexOf(Convert.ToString(v), StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static Func<DictationRecord, string> Field(string columnName)
        {
            if (columnName == C.COLUMN_AUTHORNAME) return r => r.Author;
            if (columnName == C.COLUMN_TRANSCRIPTIONISTNAME) return r => r.Transcriptionist;
            if (columnName == C.COLUMN_DEPARTMENT) return r => r.Department;
            if (columnName == C.COLUMN_WORKTYPE) return r => r.WorkType;
            if (columnName == C.COLUMN_COMPUTER) return r => r.Computer;
            if (columnName == C.COLUMN_DICTATION_ID) return r => r.DictationId;
            if (columnName == C.COLUMN_DICTATIONSUBTYPE) return r => r.DictationMethod;
            return null;
        }

        /// <summary>Optional columns the client turned off (CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS: resource id to visible) are left out.</summary>
        private void ApplyOptionalColumns(Report report, System.Collections.Hashtable clientParameters, DataTable table)
        {
            var visibility = clientParameters?[C.CLIENT_PARAMETERS_KEY_OPTIONAL_COLUMNS] as System.Collections.Hashtable;
            if (visibility == null)
            {
                return;
            }
            foreach (OptionalColumn column in report.OptionalColumns)
            {
                if (visibility.ContainsKey(column.ResId) && !Convert.ToBoolean(visibility[column.ResId]) && table.Columns.Contains(column.Name))
                {
                    table.Columns.Remove(column.Name);
                }
            }
        }

        private List<DictationRecord> ReadRecords()
        {
            try
            {
                return DictationRecord.Read(this._recordsFile);
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is UnauthorizedAccessException)
            {
                throw new BackEndException(ex.Message, "The statistics server cannot read its dictation records: " + ex.Message);
            }
        }

        private string ReportsFile(string username)
        {
            return Path.Combine(this._reportsFolder, Regex.Replace(username ?? "", @"[^\w.@-]", "_") + ".reports");
        }

        private List<SavedReport> LoadReports(string username)
        {
            string file = this.ReportsFile(username);
            if (!File.Exists(file))
            {
                return new List<SavedReport>();
            }
            using (FileStream stream = File.OpenRead(file))
            {
                return new List<SavedReport>((SavedReport[])new BinaryFormatter().Deserialize(stream));
            }
        }

        private void StoreReports(string username, List<SavedReport> reports)
        {
            Directory.CreateDirectory(this._reportsFolder);
            using (FileStream stream = File.Create(this.ReportsFile(username)))
            {
                new BinaryFormatter().Serialize(stream, reports.ToArray());
            }
        }
    }
}
