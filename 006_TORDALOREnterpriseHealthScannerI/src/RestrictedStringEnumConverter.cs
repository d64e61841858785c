using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ValdeZa.SpeechExec;

namespace TORDALOR.Enterprise.HealthScannerInterface
{
	/// <summary>
	///     JsonConverter disables 'Allow Integer Values' functionality of StringEnumConverter.
	/// </summary>
	internal class RestrictedStringEnumConverter : StringEnumConverter
	{
		/// <summary>
		///     Constructs an instance of RestrictedStringEnumConverter.
		/// </summary>
		public RestrictedStringEnumConverter()
		{
			// With integer values disallowed, JSON such as 1 for an enum is rejected, so only the
			// enum names are read and written.
			AllowIntegerValues = false;
		}
	}
}
