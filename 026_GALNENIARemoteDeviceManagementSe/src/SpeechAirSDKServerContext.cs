using GALNENIA.SpeechAir.Common.Configuration;
using GALNENIA.SpeechAir.SDK;

namespace GALNENIA.RemoteDeviceManagement.Server
{
    /// <summary>
    /// SDK context for server-side processing: values are used as fixed customer values.
    /// </summary>
    internal class SpeechAirSDKServerContext : ISDKContext
    {
        public SpeechAirSDKServerContext(SpeechAirControlAccessMode accessMode = SpeechAirControlAccessMode.PRDMServerMode)
        {
            AccessMode = accessMode;
        }

        public SpeechAirControlAccessMode AccessMode
        {
            get; private set;
        }

        public SpeechAirControlMode Mode => SpeechAirControlMode.MasterLockEnabled;

        /// <summary>
        /// Left empty, so the server context never blocks changes to the configuration objects.
        /// </summary>
        public void ThrowIfNotMutable()
        {
        }

        /// <summary>
        /// The server sends no usage tracking: the SDK's native library, which counts the calls, is not loaded here.
        /// </summary>
        public void TrackCallCount(string eventName)
        {
        }
    }
}
