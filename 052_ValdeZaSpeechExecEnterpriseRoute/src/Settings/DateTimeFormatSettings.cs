/*
 * Holds a date format, a time format and a separator string, each falling back to a constant
 * default. The two formats treat both null and empty as unset. The separator treats only null as
 * unset, so an explicitly empty or whitespace separator is kept.
 */
using System;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings
{
    [Serializable]
    public sealed class DateTimeFormatSettings
    {
        public const string DEFAULT_DATE_FORMAT = "yyyyMMdd";
        public const string DEFAULT_TIME_FORMAT = "HHmm";
        public const string DEFAULT_DATETIME_SEPARATOR = "";

        private string _dateFormat;
        private string _timeFormat;
        private string _dateTimeSeparator;

        #region Constructors

        /// <summary>
        /// Leaves every field null; the getters then report the defaults.
        /// </summary>
        public DateTimeFormatSettings()
        {
            Trace.LogEnter("DateTimeFormatSettings", "DateTimeFormatSettings");
        }

        public DateTimeFormatSettings(string dateFormat, string timeFormat, string dateTimeSeparator)
        {
            Trace.LogEnter("DateTimeFormatSettings", "DateTimeFormatSettings", "{0}, {1}, {2}", dateFormat, timeFormat, dateTimeSeparator);
            DateFormat = dateFormat;
            TimeFormat = timeFormat;
            DateTimeSeparator = dateTimeSeparator;
        }

        #endregion

        public string DateFormat
        {
            get
            {
                // The getter also checks for an empty value, because the parameterless constructor
                // never runs the setter.
                return string.IsNullOrEmpty(_dateFormat) ? DEFAULT_DATE_FORMAT : _dateFormat;
            }
            set
            {
                _dateFormat = string.IsNullOrEmpty(value) ? DEFAULT_DATE_FORMAT : value;
            }
        }

        public string TimeFormat
        {
            get
            {
                return string.IsNullOrEmpty(_timeFormat) ? DEFAULT_TIME_FORMAT : _timeFormat;
            }
            set
            {
                _timeFormat = string.IsNullOrEmpty(value) ? DEFAULT_TIME_FORMAT : value;
            }
        }

        public string DateTimeSeparator
        {
            get
            {
                // Only null maps to the default here; any other string is returned as stored.
                return (_dateTimeSeparator == null) ? DEFAULT_DATETIME_SEPARATOR : _dateTimeSeparator;
            }
            set
            {
                _dateTimeSeparator = value ?? DEFAULT_DATETIME_SEPARATOR;
            }
        }

        public DateTimeFormatSettings Clone()
        {
            Trace.LogEnter("DateTimeFormatSettings", "Clone");
            // Copies through the getters, so cloning a default-built instance stores the default
            // values explicitly in the copy.
            return new DateTimeFormatSettings(this.DateFormat, this.TimeFormat, this.DateTimeSeparator);
        }
    }
}
