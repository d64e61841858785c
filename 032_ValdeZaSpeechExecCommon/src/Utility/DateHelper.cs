using System;
using System.Globalization;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Dates as stored in dictation properties, settings, history files and filter expressions:
	/// "yyyy-MM-dd" and "yyyy-MM-dd HH:mm:ss" in the invariant culture, so that a stored value reads back
	/// the same under any user locale, sorts as text, and a date followed by " 00:00" is a date-time.
	/// </summary>
	public static class DateHelper
	{
		private const string InnerDateFormat = "yyyy-MM-dd";
		private const string InnerDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
		private static readonly string[] InnerFormats = { InnerDateTimeFormat, "yyyy-MM-dd HH:mm", InnerDateFormat };

		/// <summary>
		/// The current culture's short date pattern (date pickers, grid columns).
		/// </summary>
		public static string SystemShortDateFormat
		{
			get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern; }
		}

		/// <summary>
		/// The current culture's short date and short time patterns.
		/// </summary>
		public static string SystemShortDateTimeFormat
		{
			get { return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern; }
		}

		public static string dateTimeToInnerString(DateTime value)
		{
			return value.ToString(InnerDateTimeFormat, CultureInfo.InvariantCulture);
		}

		public static string dateToInnerString(DateTime value)
		{
			return value.ToString(InnerDateFormat, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reads an inner date or date-time text; a text in neither form throws FormatException.
		/// </summary>
		public static DateTime innerDateTimeStringToDateTime(string value)
		{
			return DateTime.ParseExact(value.Trim(), InnerFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
		}

		/// <summary>
		/// The date of an inner date or date-time text.
		/// </summary>
		public static DateTime innerDateStringToDate(string value)
		{
			return innerDateTimeStringToDateTime(value).Date;
		}

		/// <summary>
		/// A date-time as shown to the user: the short date and time of the current culture.
		/// </summary>
		public static string dateTimeToDisplayedDateTimeString(DateTime value)
		{
			return value.ToString("g", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// A date as shown to the user: the short date of the current culture.
		/// </summary>
		public static string dateTimeToDisplayedDateString(DateTime value)
		{
			return value.ToString("d", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// A length in milliseconds (a dictation's) as a time span of whole seconds, rounded.
		/// </summary>
		public static TimeSpan intMillisecToTimeSpanSecondRounded(int milliseconds)
		{
			return TimeSpan.FromSeconds(Math.Round(milliseconds / 1000.0, MidpointRounding.AwayFromZero));
		}

		/// <summary>
		/// The date is not set (DateTime's default or minimum).
		/// </summary>
		public static bool isEmptyDate(DateTime value)
		{
			return value == DateTime.MinValue;
		}
	}
}
