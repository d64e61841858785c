namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
  using System;
  using System.IO;
  using System.Security.Cryptography;

  using GALNENIA.SpeechAir.SDK;

  using LogUtilities;

  using NLog;

  using Validation;

  /// <summary>Binary settings with a value hash used within the SpeechAir SDK.</summary>
  internal class BinaryWithHashSetting : SettingBase<byte []> , IBinaryWithHashSetting
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Private members</summary>
    private byte[] _ValueHash;
    /// <summary>Private members</summary>
    private string _Path;

    /// <summary>gets the calculated hash of the current setting value</summary>
    public byte[] ValueHash
    {
      // Returns the stored array itself, so changes to its contents affect this setting.
      get
      {
        try
        {
          SDKLog.Enter( logger , "ValueHash" , null );
          return _ValueHash;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
      // The hash may only be changed while the context is mutable and the lock rules allow it.
      set
      {
        SDKLog.Enter( logger , "set_ValueHash" , null , value );
        ThrowIfModificationIsNotEnabled();
        _ValueHash = value;
      }
    }

    public string Path
    {
      // The getter is internal, so outside callers can set the path but cannot read it back.
      internal get
      {
        SDKLog.Enter( logger , "Path" , null );
        return _Path;
      }
      set
      {
        try
        {
          SDKLog.Enter( logger , "set_Path" , null , value );
          ThrowIfModificationIsNotEnabled();

          String pathString = value as String;

          // The path is validated only in FORCE_VALIDATE mode. The value is stored only if the
          // checks before it pass.
          if ( Context.AccessMode == AccessMode.FORCE_VALIDATE )
          {
            ConfigurationSettingValidator.I.ValidateWithThrow( PropertyId , pathString );
          }

          _Path = value;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
    }

    /// <summary>Initializes an new instance of the <see cref="BinaryWithHashSetting" /> class.</summary>
    /// <param name="propertyId">The property id of this setting.</param>
    /// <param name="defaultValue">The default value of this setting.</param>
    /// <param name="context">The context of this setting.</param>
    public BinaryWithHashSetting( string propertyId , byte[] defaultValue , ISDKContext context )
      : base( propertyId , defaultValue , context )
    {
    }

    /// <summary>sets the value of ValueHash without checking if its allowed to do so (only for export)</summary>
    public void SetValueHash( byte[] valueHash )
    {
      // This sets the hash without the mutability and lock checks. It is only for the export path,
      // per its summary.
      SDKLog.Enter( logger , "SetValueHash" , null );
      _ValueHash = valueHash;
    }
  }
}
