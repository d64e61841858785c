namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
  using System;

  using GALNENIA.SpeechAir.SDK;

  using LogUtilities;

  using NLog;

  using Validation;

  /// <summary>Settings used within the SpeechAir SDK.</summary>
  internal class CompositeSetting<TYPE> : SettingBase<TYPE> , ICompositeSetting<TYPE>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Private members</summary>
    private TYPE _Value;

    /// <summary>gets or sets the value</summary>
    public TYPE Value
    {
      // The value starts as default(TYPE), not as DefaultValue. The constructor stores
      // DefaultValue only in the base class.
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
      // The setter runs no mutability, lock or validation check, and any value is stored as given.
      set
      {
        SDKLog.Enter( logger , "set_Value" , null , value );
        _Value = value;
      }
    }

    /// <summary>Initializes an new instance of the <see cref="CompositeSetting" /> class.</summary>
    /// <param name="propertyId">The property id of this setting.</param>
    /// <param name="defaultValue">The default value of this setting.</param>
    /// <param name="context">The context of this setting.</param>
    public CompositeSetting( string propertyId , TYPE defaultValue , ISDKContext context )
      : base( propertyId , defaultValue , context )
    {
    }
  }
}
