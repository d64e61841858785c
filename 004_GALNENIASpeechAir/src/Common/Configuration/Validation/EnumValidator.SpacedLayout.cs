namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System;

  using NLog;

  /// <summary>generic validator for Mode-Enums</summary>
  internal class EnumValidator<T> : ISettingValidator<T>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Validate an enum value.</summary>
    /// <param name="value">The value which should be validated.</param>
    public ValidationResult Validate( T value , bool logPropertyValue = true )
    {
      if ( logPropertyValue )
      {
        SDKLog.Enter( logger , "Validate" , null , value );
      }
      else
      {
        SDKLog.Enter( logger , "Validate" , null );
      }
      // Only values that have a name in T pass. For example, the number 5 cast to an enum with
      // values 0 to 2 fails.
      if ( !Enum.IsDefined( typeof( T ) , value ) )
      {
        return ValidationResult.EnumValueIsInvalid;
      }

      return ValidationResult.OK;
    }
  }
}
