namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System;
  using System.IO;

  using NLog;

  /// <summary>Validates the path to an Apk file.</summary>
  internal class ApkPathValidator : ISettingValidator<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Validates the path to an Apk file.</summary>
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
      try
      {
        // The extension check ignores case, so "APP.APK" passes. A failed check returns before the
        // file system is touched.
        if ( String.Compare( Path.GetExtension( value ) , ".apk" , true ) != 0 )
        {
          return ValidationResult.ApkExtensionIsInvalid;
        }

        // This call only checks that the path exists. A missing file or a malformed path throws,
        // and the exception is turned into PathIsInvalid.
        File.GetAttributes( value );
      }
      catch ( Exception e )
      {
        logger.Error( "Apk file path is invalid. Exception: " + e.ToString() );
        return ValidationResult.PathIsInvalid;
      }

      return ValidationResult.OK;
    }
  }
}
