/*
 * Adapts a wrapped ISDKContext for configuration objects. Mode, AccessMode, ThrowIfNotMutable and
 * TrackCallCount all forward to the context handed to the constructor. Type, Direction, Id,
 * Version and FileVersion hold the object's own metadata. Subclasses reach the same context
 * through _SDKContext or the internal Context property.
 */
using NLog;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.SDK;
using System;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// <note>
    /// ** ALWAYS ** code following raw pattern for all thin layers
    /// </note>
    /// 
    /// </summary>
    /// <remarks>
    ///  No API involving sockets or threading
    /// </remarks>

    abstract class ConfigurationBase : ISDKContext
    {
        static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        #region Internal properties
        /// <summary>
        /// Set once by the constructor and never null-checked, so with a null context every
        /// forwarding member throws NullReferenceException.
        /// </summary>
        protected ISDKContext _SDKContext;

        public ConfigurationType Type { get; set; }
        public ConfigurationDirection Direction { get; set; }
        public string Id { get; set; }
        public string Version { get; set; }
        public string FileVersion { get; set; }

        #endregion Internal properties


        public GALNENIA.SpeechAir.SDK.SpeechAirControlMode Mode
        {
            get
            {
                SDKLog.Enter(logger, "Mode");
                return _SDKContext.Mode;
            }
        }

        public void ThrowIfNotMutable()
        {
            SDKLog.Enter(logger, "ThrowIfNotMutable");
            // Whether the object may change is decided by the wrapped context; this method only
            // forwards the call.
            _SDKContext.ThrowIfNotMutable();
        }

        public GALNENIA.SpeechAir.SDK.SpeechAirControlAccessMode AccessMode
        {
            get
            {
                SDKLog.Enter(logger, "AccessMode");
                return _SDKContext.AccessMode;
            }
        }

        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// ISDKContext reference. Unlike the other forwarders, it does not call SDKLog.Enter.
        /// </summary>
        void GALNENIA.SpeechAir.SDK.ISDKContext.TrackCallCount(string eventName)
        {
            _SDKContext.TrackCallCount(eventName);
        }

        public ConfigurationBase(ISDKContext context)
        {
            _SDKContext = context;
        }



        internal bool AnySettingLocked { get; set; }

        internal ISDKContext Context
        {
            get
            {
                return _SDKContext;
            }
        }
    }
}
