/*
 * Keeps a list of validators for each property and runs them against a value. A non-OK result
 * becomes an ArgumentException with a message taken from resources. Properties in
 * PasswordProperties have their values kept out of logs, both here and in each validator.
 */
namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System;
  using System.Collections.Generic;
  using System.Resources;

  using NLog;

  using GALNENIA.SpeechAir.Properties;

  internal abstract class ConfigurationSettingValidatorBase
  {
    public static List<String> PasswordProperties = new List<string>() { "WLAN.WEPPassword" , "WLAN.WPAPassword" , "ScreenLockPassword" , "ScreenLockPIN" , "NetworkShare.Password" , "MobileServer.Password" , "EncryptionKey" , "ApplicationCode" };

    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Private members</summary>
    protected Dictionary<string , IList<Object>> _SettingValidators = new Dictionary<string , IList<object>>();

    public ValidationResult Validate<T>( string propertyId , T value )
    {
      SDKLog.Enter( logger , "Validate" , null );
      // A property with no registered validators is accepted without any check.
      if ( !_SettingValidators.ContainsKey( propertyId ) )
      {
        return ValidationResult.OK;
      }

      foreach ( var validator in _SettingValidators[ propertyId ] )
      {
        // Validators run in list order and the first non-OK result is returned, so later ones are
        // skipped. The cast throws InvalidCastException if T does not match the validator's type.
        ValidationResult result = ( ( ISettingValidator<T> )validator ).Validate( value , !PasswordProperties.Contains( propertyId ) );
        if ( result != ValidationResult.OK )
        {
          return result;
        }
      }

      return ValidationResult.OK;
    }

    public void ValidateWithThrow<T>( string propertyId , T value )
    {
      if ( PasswordProperties.Contains( propertyId ) )
      {
        SDKLog.Enter( logger , "ValidateWithThrow" , null , propertyId );
      }
      else
      {
        SDKLog.Enter( logger , "ValidateWithThrow" , null , propertyId , value );
      }

      ValidationResult result = Validate( propertyId , value );
      ThrowValidationErrorIfInvalid( result , propertyId );
    }

    public void ThrowValidationErrorIfInvalid( ValidationResult result , string propertyId )
    {
      SDKLog.Enter( logger , "ThrowValidationErrorIfInvalid" , null , result , propertyId );
      if ( result != ValidationResult.OK )
      {
        // The resource key is built from the enum name, so NumberIsOutOfRange looks up
        // ValidationError_NumberIsOutOfRange. The propertyId becomes the exception's parameter
        // name.
        throw new ArgumentException( Resources.ResourceManager.GetString( String.Format( "ValidationError_{0}" , result ) ) , propertyId );
      }
    }
  }
}
