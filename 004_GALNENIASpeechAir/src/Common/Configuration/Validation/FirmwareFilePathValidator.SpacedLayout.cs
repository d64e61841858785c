namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
  using System;
  using System.IO;
  using NLog;

  /// <summary>Validates the path to a firmware file.</summary>
  internal class FirmwareFilePathValidator : ISettingValidator<string>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Validates the path to a firmware file.</summary>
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
      // An empty or null path means no firmware file and is accepted without any file-system
      // check.
      if ( string.IsNullOrEmpty( value ) )
      {
        return ValidationResult.OK;
      }

      try
      {
        // The extension check ignores case. After it, GetAttributes checks that the file exists,
        // and any exception from it becomes PathIsInvalid.
        if ( String.Compare( Path.GetExtension( value ) , ".safw" , true ) != 0 )
        {
          return ValidationResult.FirmwareFileExtensionIsInvalid;
        }

        File.GetAttributes( value );
      }
      catch ( Exception e )
      {
        logger.Error( "Firmware file path is invalid. Exception: " + e.ToString() );
        return ValidationResult.PathIsInvalid;
      }

      return ValidationResult.OK;
    }
  }
}
