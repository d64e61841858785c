namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
  using System;

  using GALNENIA.SpeechAir.Common.Configuration.Validation;
  using GALNENIA.SpeechAir.SDK;

  using LogUtilities;

  using NLog;

  using Validation;

  /// <summary>
  /// Every assignment through Value is checked for mutability and lock state and validated before
  /// it is stored.
  /// </summary>
  internal class SimpleSetting<TYPE> : SettingBase<TYPE> , ISimpleSetting<TYPE>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Private members</summary>
    private TYPE _Value;

    /// <summary>gets or sets the value</summary>
    public TYPE Value
    {
      get
      {
        try
        {
          SDKLog.Enter( logger , "Value" , null );
          return _Value;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
      set
      {
        try
        {
          // For password properties, the value is left out of the log entry.
          if ( ConfigurationSettingValidatorBase.PasswordProperties.Contains( PropertyId ) )
          {
            SDKLog.Enter( logger , "set_Value" , null );
          }
          else
          {
            SDKLog.Enter( logger , "set_Value" , null , value );
          }

          ThrowIfModificationIsNotEnabled();
          // Unlike the list and the path, this validation runs in every access mode, not only
          // FORCE_VALIDATE.
          ConfigurationSettingValidator.I.ValidateWithThrow( PropertyId , value );
          _Value = value;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
    }

    /// <summary>Initializes an new instance of the <see cref="SimpleSetting" /> class.</summary>
    /// <param name="propertyId">The property id of this setting.</param>
    /// <param name="defaultValue">The default value of this setting.</param>
    /// <param name="context">The context of this setting.</param>
    public SimpleSetting( string propertyId , TYPE defaultValue , ISDKContext context )
      : base( propertyId , defaultValue , context )
    {
    }

    /// <summary>sets the value of this setting without checking if its allowed to do so (only for export)</summary>
    public void SetValue( TYPE value )
    {
      // This skips the mutability, lock and validation checks but keeps password values out of the
      // log.
      if ( ConfigurationSettingValidatorBase.PasswordProperties.Contains( PropertyId ) )
      {
        SDKLog.Enter( logger , "SetValue" , null );
      }
      else
      {
        SDKLog.Enter( logger , "SetValue" , null , value );
      }
      _Value = value;
    }
  }
}
