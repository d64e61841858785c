namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System;

  using NLog;

  /// <summary>Validates an URL.</summary>
  internal class URLValidator : ISettingValidator<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Validate an URL.</summary>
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
      // Both checks must pass, so a value starting with "ftp:" fails the prefix test. A null value
      // throws on StartsWith instead of returning URLIsInvalid.
      if ( ( !value.StartsWith( "http:" ) && !value.StartsWith( "https://" ) ) || ( !Uri.IsWellFormedUriString( value , UriKind.Absolute ) ) )
      {
        return ValidationResult.URLIsInvalid;
      }

      return ValidationResult.OK;
    }
  }
}
