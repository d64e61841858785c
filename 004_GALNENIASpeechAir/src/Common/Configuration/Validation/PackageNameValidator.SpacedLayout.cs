namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System.Text.RegularExpressions;

  using NLog;

  /// <summary>Validates a package name.</summary>
  internal class PackageNameValidator : ISettingValidator<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Validates a package name.</summary>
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
      // Names are dot-separated segments. Each segment starts with a lowercase letter or an
      // underscore and continues with lowercase letters, digits or underscores. For example,
      // "com.example_app" passes, while "Com.app" and "com..app" fail.
      var regex = new Regex( @"^[a-z_][a-z0-9_]*(\.[a-z_][a-z0-9_]*)*$" , RegexOptions.Singleline );
      if ( !regex.IsMatch( value ) )
      {
        return ValidationResult.PackageNameIsInvalid;
      }

      return ValidationResult.OK;
    }
  }
}
