using System.Globalization;

namespace ValdeZa.SpeechExec.Common.Utility
{
	/// <summary>
	/// Numbers as stored in settings files and filter expressions: always in the invariant culture,
	/// so that a stored value reads back the same under any user locale.
	/// </summary>
	public static class NumberHelper
	{
		public static string intToInnerString(this int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		public static int innerStringToInt(this string value)
		{
			return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}

		public static string floatToInnerString(this double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static double innerStringToFloat(string value)
		{
			return double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A number as the user typed it, in the current culture.
		/// </summary>
		public static double stringToFloat(string value)
		{
			return double.Parse(value, NumberStyles.Float, CultureInfo.CurrentCulture);
		}
	}
}
