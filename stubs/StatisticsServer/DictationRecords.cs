// Statistics server stand-in (see Program.cs): the dictation records it computes the statistics from, one line per
// dictation in a text file (fields separated by ';', first line the field names, times as yyyy-MM-dd HH:mm:ss, lengths
// and online times in seconds, an empty field for a time that has not come yet).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SpeechExec.StatisticsServer
{
    public sealed class DictationRecord
    {
        public static readonly string[] Fields =
        {
            "DictationId", "Author", "Transcriptionist", "Department", "Computer", "TranscriptionComputer", "WorkType",
            "DictationMethod", "Creation", "DictationLength", "AuthorOnlineTime", "DpmDownloadDate", "TranscriptionBegin",
            "TranscriptionEnd", "TranscriptionOnlineTime"
        };

        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public string DictationId { get; set; }
        public string Author { get; set; }
        public string Transcriptionist { get; set; }
        public string Department { get; set; }
        public string Computer { get; set; }
        public string TranscriptionComputer { get; set; }
        public string WorkType { get; set; }
        public string DictationMethod { get; set; }
        public DateTime Creation { get; set; }
        public double DictationLength { get; set; }
        public double AuthorOnlineTime { get; set; }
        public DateTime? DpmDownloadDate { get; set; }
        public DateTime? TranscriptionBegin { get; set; }
        public DateTime? TranscriptionEnd { get; set; }
        public double TranscriptionOnlineTime { get; set; }

        public bool Transcribed => this.TranscriptionEnd.HasValue;

        /// <summary>From download (or creation when it was not downloaded) to the end of the transcription.</summary>
        public TimeSpan? TimeBeforeTranscribed => this.TranscriptionEnd - (this.DpmDownloadDate ?? this.Creation);

        public static List<DictationRecord> Read(string path)
        {
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            if (lines.Length == 0)
            {
                return new List<DictationRecord>();
            }
            string[] header = lines[0].Split(';');
            var records = new List<DictationRecord>();
            for (int n = 1; n < lines.Length; n++)
            {
                if (lines[n].Trim().Length == 0)
                {
                    continue;
                }
                string[] values = lines[n].Split(';');
                Func<string, string> v = name =>
                {
                    int i = Array.IndexOf(header, name);
                    return i >= 0 && i < values.Length ? values[i].Trim() : "";
                };
                try
                {
                    records.Add(new DictationRecord
                    {
                        DictationId = v("DictationId"), Author = v("Author"), Transcriptionist = v("Transcriptionist"),
                        Department = v("Department"), Computer = v("Computer"), TranscriptionComputer = v("TranscriptionComputer"),
                        WorkType = v("WorkType"), DictationMethod = v("DictationMethod"),
                        Creation = DateTime.ParseExact(v("Creation"), TimeFormat, CultureInfo.InvariantCulture),
                        DictationLength = Number(v("DictationLength")), AuthorOnlineTime = Number(v("AuthorOnlineTime")),
                        DpmDownloadDate = Time(v("DpmDownloadDate")), TranscriptionBegin = Time(v("TranscriptionBegin")),
                        TranscriptionEnd = Time(v("TranscriptionEnd")), TranscriptionOnlineTime = Number(v("TranscriptionOnlineTime")),
                    });
                }
                catch (FormatException ex)
                {
                    throw new FormatException(string.Format("{0}, line {1}: {2}", path, n + 1, ex.Message), ex);
                }
            }
            return records;
        }

        public static void Write(string path, IEnumerable<DictationRecord> records)
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Join(";", Fields));
            foreach (DictationRecord r in records)
            {
                sb.AppendLine(string.Join(";", new[]
                {
                    r.DictationId, r.Author, r.Transcriptionist, r.Department, r.Computer, r.TranscriptionComputer, r.WorkType,
                    r.DictationMethod, r.Creation.ToString(TimeFormat, CultureInfo.InvariantCulture),
                    r.DictationLength.ToString(CultureInfo.InvariantCulture), r.AuthorOnlineTime.ToString(CultureInfo.InvariantCulture),
                    Text(r.DpmDownloadDate), Text(r.TranscriptionBegin), Text(r.TranscriptionEnd),
                    r.TranscriptionOnlineTime.ToString(CultureInfo.InvariantCulture)
                }));
            }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        private static double Number(string s)
        {
            return s.Length == 0 ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
        }

        private static DateTime? Time(string s)
        {
            return s.Length == 0 ? (DateTime?)null : DateTime.ParseExact(s, TimeFormat, CultureInfo.InvariantCulture);
        }

        private static string Text(DateTime? t)
        {
            return t.HasValue ? t.Value.ToString(TimeFormat, CultureInfo.InvariantCulture) : "";
        }
    }
}
