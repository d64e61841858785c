namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System.Text.RegularExpressions;
  using NLog;

  /// <summary>Validates the PIN for an end-users screen lock.</summary>
  internal class PINValidator : ISettingValidator<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Validates the PIN for an end-users screen lock.</summary>
    /// <param name="value">The value which should be validated.</param>
    public ValidationResult Validate( string value , bool logPropertyValue = true )
    {
      if ( logPropertyValue )
      {
        SDKLog.Enter( logger , "Validate" , null , value );
      }
      else
      {
        SDKLog.Enter( logger , "Validate" , null );
      }
      // An empty string is accepted before the format check.
      if ( value== "" )
      {
        return ValidationResult.OK;
      }

      // Otherwise the PIN must be 4 to 16 digits. For example, "1234" passes, and "123" or "12a4"
      // fails.
      Regex regex = new Regex( @"^\d{4,16}$" , RegexOptions.IgnoreCase | RegexOptions.Singleline );
      if ( !regex.IsMatch( value ) )
      {
        return ValidationResult.PINFormatIsInvalid;
      }

      return ValidationResult.OK;
    }
  }
}
