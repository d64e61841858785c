/*
 * Static helpers for a Windows Forms client built on UltraGrid. ListEnumValues turns each value of
 * an enumeration into an id plus a localized caption, and gets each caption from GetEnumValueText.
 * GetScheduleText reuses those captions and the time conversions to describe a schedule as one
 * line of text. Exceptions are turned into message text and shown in message boxes. Grid column
 * headers are filled from resource strings, based on the grid's data source. The only shared state
 * is the lazily built row appearance.
 */
using System;
using System.Data;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using System.Resources;
using System.Windows.Forms;
using System.Collections;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Core.Exceptions;


namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
    /// <summary>
    /// Class with static methods to be used in RouterAdmin
    /// </summary>
    internal sealed class RouterAdminHelper
    {
        internal const int DEFAULT_LICENSE_SERVER_PORT = 13667;
        internal const char SEPARATOR_CHAR = ';';
        /// <summary>
        /// Default prefix for the resource keys of column captions. For example, a column named
        /// Status is looked up as DBCOL_NAME_Status.
        /// </summary>
        private const string DBCOL_NAME_PREFIX = "DBCOL_NAME_";

        private static Infragistics.Win.Appearance gridRowAppearance;
        internal static Infragistics.Win.Appearance GridRowAppearance
        {
            get
            {
                // The appearance is built on the first read only, and later reads return the same
                // instance. A change made to it by one caller is therefore seen by every other
                // caller.
                if (gridRowAppearance == null)
                {
                    gridRowAppearance = new Infragistics.Win.Appearance();
                    gridRowAppearance.BorderColor = System.Drawing.SystemColors.Control;
                }

                return gridRowAppearance;
            }
        }

        /// <summary>
        /// Creates and populates a collection holding the values of the specified
        /// enumeration. Every value will hold a user readable text (captions)
        /// in the language of the current UI Culture.
        /// </summary>
        /// <remarks>
        /// This method uses a resource file to provide the readable texts for
        /// the supported enumerations. The name of the resource is formed using the name
        /// of the enumeration. Every resource is structured as follows: string key:
        /// the name of the enumeration, an underscore and the name of the value;
        /// string value: the readable text.
        /// Example: TimeRangeFrequencyType --> TimeRangeFrequencyType_Hour
        /// </remarks>
        internal static EnumValueCollection ListEnumValues(Type enumType, bool emptyRow)
        {
            Trace.LogEnter("RouterAdminHelper", "ListEnumValues");
            EnumValueCollection values = new EnumValueCollection();

            // A type that is not an enumeration yields an empty collection, even when emptyRow is
            // true, because the empty row is added only inside this check.
            if (enumType.IsEnum)
            {
                if (emptyRow)
                {
                    // The empty row comes first, with id -1 and the "none" caption.
                    EnumValue ev1 = new EnumValue(-1, Properties.RouterStrings.EnumValueNone);
                    values.Add(ev1);
                }

                foreach (object enumValue in Enum.GetValues(enumType))
                {
                    // The unboxing cast to int needs the enumeration's underlying type to be int;
                    // any other underlying type throws InvalidCastException.
                    EnumValue ev = new EnumValue((int)enumValue, GetEnumValueText(enumType, enumValue));
                    values.Add(ev);
                }
            }
            return values;
        }
        internal static string GetEnumValueText(Type enumType, object enumValue)
        {
            Trace.LogEnter("RouterAdminHelper", "GetEnumValueText");
            // Looks the caption up with no suffix on the key.
            return GetEnumValueText(enumType, enumValue, string.Empty);
        }
        internal static string GetEnumValueText(Type enumType, object enumValue, string postFix)
        {
            Trace.LogEnter("RouterAdminHelper", "GetEnumValueText");
            string value = string.Empty;

            // Values with no name of their own in the enumeration, such as a combination of flags,
            // give an empty string.
            if (Enum.IsDefined(enumType, enumValue))
            {
                // With a postfix P, the key becomes TypeName_ValueNameP, with no separator before
                // P.
                value = Properties.RouterStrings.ResourceManager.GetString(enumType.Name + "_" + enumValue.ToString() + postFix);

                if (value == null)
                {
                    // When the resource is missing, the value's name is returned behind a marker,
                    // so a caption is still shown.
                    value = "TODO!" + enumValue.ToString();
                }
            }

            return value;
        }
        internal static string GetScheduleText(ISchedule schedule)
        {
            Trace.LogEnter("RouterAdminHelper", "GetScheduleText");
            string value = string.Empty;

            // A null schedule, or one with neither an interval nor a daily frequency, yields an
            // empty string. Interval text always comes before frequency text.
            if (schedule != null)
            {
                if (schedule.ScheduleInterval != null)
                {
                    // Interval types other than Daily and Weekly add no text.
                    switch (schedule.ScheduleInterval.ScheduleIntervalType)
                    {
                        case ScheduleIntervalType.Daily:
                            // An interval N above 1 adds "N. " and ScheduleDays; otherwise
                            // ScheduleDay is added. Either way the text ends in a comma and space
                            // so the frequency part can follow. For example, interval 3 gives
                            // ScheduleEvery + " 3. " + ScheduleDays + ", ".
                            DailySchedule ds = (DailySchedule)(schedule.ScheduleInterval);

                            value += Properties.RouterStrings.ScheduleEvery + " ";

                            if ((ds).RecurranceInterval > 1)
                            {
                                value += (ds).RecurranceInterval + ". " + Properties.RouterStrings.ScheduleDays + ", ";
                            }
                            else
                            {
                                value += Properties.RouterStrings.ScheduleDay + ", ";
                            }
                            break;
                        case ScheduleIntervalType.Weekly:
                            WeeklySchedule ws = (WeeklySchedule)(schedule.ScheduleInterval);

                            value += Properties.RouterStrings.ScheduleEvery + " ";

                            // An interval of 1 adds no number, so ScheduleEvery is followed
                            // directly by the day names.
                            if ((ws).RecurranceInterval > 1)
                            {
                                value += (ws).RecurranceInterval + ". " + Properties.RouterStrings.ScheduleWeeks + " ";
                            }

                            // The day captions come from ListEnumValues without the empty row. The
                            // first enumeration value is then dropped, so only the rest are
                            // tested; a value of zero would pass the bit test below for any mask.
                            CollectionBase allDays = (CollectionBase)ListEnumValues(typeof(ScheduleDays), false);
                            allDays.RemoveAt(0);
                            foreach (EnumValue enumValue in allDays)
                            {
                                // A day is listed when all of its bits are set in ScheduledDays.
                                // With Id 2 and mask 6, 2 & 6 is 2, so that day is listed; with Id
                                // 1, 1 & 6 is 0, so it is not. Each listed name ends in a comma
                                // and space.
                                if ((enumValue.Value.Id & (int)ws.ScheduledDays) == enumValue.Value.Id)
                                {
                                    value += enumValue.Text + ", ";
                                }
                            }

                            break;
                    }
                }

                if (schedule.DailyFrequency != null)
                {
                    switch (schedule.DailyFrequency.DailyFrequencyType)
                    {
                        case DailyFrequencyType.Fixed:
                            {
                                FixedTimeDailyFrequency tdf = (FixedTimeDailyFrequency)(schedule.DailyFrequency);

                                // The fixed run time is placed on today's date so it can be shown
                                // as a short time string.
                                value += Properties.RouterStrings.ScheduleAtTime + " " + TimeFromTimeSpan(tdf.FixedRunTime).ToShortTimeString();
                                break;
                            }
                        case DailyFrequencyType.TimeRange:
                            {
                                TimeRangeDailyFrequency trdf = (TimeRangeDailyFrequency)(schedule.DailyFrequency);

                                // ScheduleEvery is lowercased here because it follows the interval
                                // text. The unit is the Hour caption for Hour and the Minute
                                // caption for any other frequency type.
                                value += Properties.RouterStrings.ScheduleEvery.ToLower() + " " + trdf.Frequency.ToString() + " ";
                                value += trdf.FrequencyType == TimeRangeFrequencyType.Hour ? Properties.RouterStrings.TimeRangeFrequencyType_Hour : Properties.RouterStrings.TimeRangeFrequencyType_Minute;
                                // ScheduleFromTo is used as a format string, with the range start
                                // as {0} and the range end as {1}.
                                value += " " + string.Format(Properties.RouterStrings.ScheduleFromTo, TimeFromTimeSpan(trdf.RangeStartTime).ToShortTimeString(), TimeFromTimeSpan(trdf.RangeEndTime).ToShortTimeString());
                                break;
                            }
                    }
                }
            }

            return value;
        }
        internal static DateTime TimeFromTimeSpan(TimeSpan timeSpan)
        {
            Trace.LogEnter("RouterAdminHelper", "TimeFromTimeSpan");
            // Only hours, minutes and seconds are kept; whole days and milliseconds are dropped.
            // For example, 1.02:30:15.500 becomes today at 02:30:15.
            return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        }
        internal static TimeSpan TimeSpanFromTime(DateTime time)
        {
            Trace.LogEnter("RouterAdminHelper", "TimeSpanFromTime");
            // This reverses TimeFromTimeSpan: the date and milliseconds are discarded, so any day
            // at 14:05:09.250 gives 14:05:09.
            return new TimeSpan(time.Hour, time.Minute, time.Second);
        }
        internal static string GetErrorMessage(Exception exc)
        {
            Trace.LogEnter("RouterAdminHelper", "GetErrorMessage");
            string _ErrorMessage = string.Empty;

            // exc must not be null: a null fails this test and then throws at exc.Message.
            if (exc is SpeechExecLocalizedException)
            {
                _ErrorMessage = (exc as SpeechExecLocalizedException).LocalizedMessage;
                // Only one level of inner exception is added, and only when it is the same kind
                // (localized or not) as the outer one; mixed pairs show the outer message alone.
                // For example, outer "A" with inner "B" gives "A\n(B)".
                if (exc.InnerException != null && exc.InnerException is SpeechExecLocalizedException)
                {
                    _ErrorMessage += string.Format("\n({0})", (exc.InnerException as SpeechExecLocalizedException).LocalizedMessage);
                }
            }
            else
            {
                _ErrorMessage = exc.Message;
                if (exc.InnerException != null && !(exc.InnerException is SpeechExecLocalizedException))
                {
                    _ErrorMessage += string.Format("\n({0})", exc.InnerException.Message);
                }
            }
            return _ErrorMessage;
        }
        internal static void ShowInfo(System.Windows.Forms.IWin32Window owner, string message, string caption)
        {
            Trace.LogEnter("RouterAdminHelper", "ShowInfo");
            MessageBox.Show(owner, message, caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }
        internal static void ShowError(System.Windows.Forms.IWin32Window owner, Exception exc)
        {
            Trace.LogEnter("RouterAdminHelper", "ShowError");
            // Uses the generic error title from the shared UI resources as the caption.
            RouterAdminHelper.ShowError(owner, exc, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE);
        }

        internal static void ShowError(System.Windows.Forms.IWin32Window owner, Exception exc, string caption)
        {
            Trace.LogEnter("RouterAdminHelper", "ShowError");
            // The message text comes from GetErrorMessage, so its rules for inner exceptions apply
            // here too.
            MessageBox.Show(owner, RouterAdminHelper.GetErrorMessage(exc), caption,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Sets the captions of the grid columns from the resource strings
        /// keyed by the prefixed DB column names.
        /// </summary>
        internal static void SetGridDBColumnCaptions(UltraGrid g, ResourceManager resMan)
        {
            SetGridDBColumnCaptions(g, resMan, DBCOL_NAME_PREFIX);
        }
        internal static void SetGridDBColumnCaptions(UltraGrid g, ResourceManager resMan, string sColPrefix)
        {
            // Nothing happens without a data source or a resource manager, or when the data source
            // is none of the three types below.
            if ((g.DataSource == null) || (resMan == null))
            {
                return;
            }

            // It can either be a DataTable or a DataSet or DataView
            if (g.DataSource as DataTable != null)
            {
                SetGridDBColumnCaptions(g, (DataTable)g.DataSource, resMan, sColPrefix);
            }
            else if (g.DataSource as DataView != null)
            {
                SetGridDBColumnCaptions(g, ((DataView)g.DataSource).Table, resMan, sColPrefix);
            }
            else if (g.DataSource as DataSet != null)
            {
                // A DataSet uses the table named by DataMember, or else its first table; a DataSet
                // with no tables throws at Tables[0].
                if (g.DataMember != string.Empty)
                {
                    SetGridDBColumnCaptions(g, ((DataSet)g.DataSource).Tables[g.DataMember], resMan, sColPrefix);
                }
                else
                {
                    SetGridDBColumnCaptions(g, ((DataSet)g.DataSource).Tables[0], resMan, sColPrefix);
                }
            }
        }
        private static void SetGridDBColumnCaptions(UltraGrid g, DataTable dt, ResourceManager resMan, string sColPrefix)
        {
            // Only the first band gets captions, so columns of any other band are left unchanged.
            UltraGridBand band = g.DisplayLayout.Bands[0];
            //
            // set a caption for each column of the grid
            //      
            foreach (DataColumn dc in dt.Columns)
            {
                // Table columns missing from the band are skipped. A missing resource key makes
                // GetString return null, and that null becomes the caption.
                if (band.Columns.Exists(dc.ColumnName))
                {
                    band.Columns[dc.ColumnName].Header.Caption = resMan.GetString(sColPrefix + dc.ColumnName);
                }
            }
        }
    }
}
