/*
 * Adapts an ISDKContext so a configuration object can be passed wherever a context is expected.
 * Mode, AccessMode, ThrowIfNotMutable and TrackCallCount forward to the context given to the
 * constructor, and the first three log entry first. It also carries the configuration's identity,
 * versions, type and direction.
 */
using NLog;
using GALNENIA.SpeechAir.SDK;
using System;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal abstract class ConfigurationBase : ISDKContext
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        protected ISDKContext _SDKContext;
        internal bool AnySettingLocked { get; set; }
        internal ISDKContext Context { get { return _SDKContext; } }
        public ConfigurationType Type { get; set; }
        public ConfigurationDirection Direction { get; set; }

        public string Id { get; set; }
        public string Version { get; set; }
        public string FileVersion { get; set; }

        public SpeechAirControlMode Mode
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
            _SDKContext.ThrowIfNotMutable();
        }


        public SpeechAirControlAccessMode AccessMode
        {
            get
            {
                SDKLog.Enter(logger, "AccessMode");
                return _SDKContext.AccessMode;
            }
        }

        /// <summary>
        /// Explicit implementation, so this is only callable through an ISDKContext reference and,
        /// unlike the other forwarders, logs nothing.
        /// </summary>
        void ISDKContext.TrackCallCount(string eventName)
        {
            _SDKContext.TrackCallCount(eventName);
        }
        public ConfigurationBase(ISDKContext context)
        {
            _SDKContext = context;
        }
    }
}
