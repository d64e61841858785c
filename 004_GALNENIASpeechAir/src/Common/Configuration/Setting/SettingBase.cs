namespace GALNENIA.SpeechAir.Common.Configuration.Setting
{
  using System;
  using GALNENIA.SpeechAir.SDK;

  using NLog;

  /// <summary>
  /// This is the shared state of every setting: property id, context, default value, lock flag and
  /// deserializer id. It also holds the rule for when a value may change.
  /// </summary>
  internal abstract class SettingBase<TYPE>
  {
    /// <summary>Logger for this class</summary>
    private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

    /// <summary>Private members</summary>
    protected bool _Locked;

    /// <summary>gets the property id as string</summary>
    public string PropertyId
    {
      get;
      private set;
    }

    /// <summary>gets the context of the setting</summary>
    public ISDKContext Context
    {
      get;
      private set;
    }

    /// <summary>sets or gets the locked state of the setting</summary>
    public bool Locked
    {
      get
      {
        try
        {
          SDKLog.Enter( logger , "Locked" , null );
          return _Locked;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
      // The lock can only be changed while the context is mutable and the mode is
      // MasterLockEnabled. Otherwise InvalidOperationException is thrown and the lock is left
      // unchanged.
      set
      {
        try
        {
          SDKLog.Enter( logger , "set_Locked" , null , value );
          Context.ThrowIfNotMutable();
          if ( ( Context.Mode != SpeechAirControlMode.MasterLockEnabled ) )
          {
            throw new InvalidOperationException( "Setting Lock is not allowed in MasterLockDisabled mode." );
          }

          _Locked = value;
        }
        catch ( Exception e )
        {
          SDKLog.Exception( logger , e , null );
          throw;
        }
      }
    }

    /// <summary>gets the default value</summary>
    public TYPE DefaultValue
    {
      get;
      private set;
    }

    /// <summary>The XmlId property is set by the deserializer</summary>
    public string XmlId
    {
      get;
      set;
    }

    protected SettingBase( string propertyId , TYPE defaultValue , ISDKContext context )
    {
      PropertyId = propertyId;
      DefaultValue = defaultValue;
      Context = context;
      // Every setting starts unlocked.
      _Locked = false;
    }

    /// <summary>sets the locked member of this setting without checking if its allowed to do so</summary>
    public void SetLocked( bool locked )
    {
      // This sets the lock without the mutability or mode checks, for callers that restore stored
      // state.
      SDKLog.Enter( logger , "SetLocked" , null , locked );
      _Locked = locked;
    }

    /// <summary>
    /// A change is refused when the context is not mutable. It is also refused when the setting is
    /// locked and the mode is not MasterLockEnabled. An unlocked setting passes in either mode.
    /// </summary>
    public void ThrowIfModificationIsNotEnabled()
    {
      SDKLog.Enter( logger , "ThrowIfModificationIsNotEnabled" , null );
      Context.ThrowIfNotMutable();
      if ( Locked && ( Context.Mode != SpeechAirControlMode.MasterLockEnabled ) )
      {
        throw new InvalidOperationException( "Setting the value is not possible, because setting is locked and SpeechAirControlMode is MasterLockDisabled." );
      }
    }
  }
}
