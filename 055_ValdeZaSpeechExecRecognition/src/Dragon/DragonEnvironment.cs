using System;
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Dragon.ProductInfo;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// The installed Dragon: whether it is there and supported, its major version and product, and the kind of
    /// recognition the program uses it for.
    /// </summary>
    public class DragonEnvironment
    {
        /// <summary>The oldest Dragon version the program supports.</summary>
        public const short MinimumSupportedMajorVersion = 12;

        public DragonEnvironment()
        {
            DragonProductInfo = new DragonProductInfo(DragonProductType.NONE);
            DragonMajorVersion = -1;
        }

        public RecognitionType RecognitionType { get; set; }

        public bool IsDragonAvailable { get; private set; }

        public short DragonMajorVersion { get; private set; }

        public DragonProductInfo DragonProductInfo { get; private set; }

        /// <summary>
        /// Asks the engine for its version; a missing engine leaves Dragon unavailable.
        /// </summary>
        public virtual void GetDragonInformation()
        {
            Trace.LogEnter("DragonEnvironment", "GetDragonInformation");
            try
            {
                var info = new DragonEngineInfoProvider(new DgnEngineControlClass());
                DragonMajorVersion = info.DragonMajorVersion;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                DragonMajorVersion = -1;
            }
            IsDragonAvailable = DragonMajorVersion >= MinimumSupportedMajorVersion;
            DragonProductInfo = new DragonProductInfo(ToProductType(DragonMajorVersion));
        }

        private static DragonProductType ToProductType(short majorVersion)
        {
            return Enum.IsDefined(typeof(DragonProductType), (int)majorVersion) ? (DragonProductType)majorVersion : DragonProductType.NONE;
        }

        /// <summary>
        /// Whether a supported Dragon is installed; if not, and throwException is set, a localized exception says so.
        /// </summary>
        public virtual bool CheckDragon(bool throwException)
        {
            Trace.LogEnter("DragonEnvironment", "CheckDragon", "{0}", throwException);
            if (!IsDragonAvailable && throwException)
            {
                throw new DragonNotSupportedException("No supported Dragon NaturallySpeaking is installed (version " + DragonMajorVersion + ").",
                                                      RecognitionErrorStrings.MESSAGE_WARNING_CURRENT_DRAGON_NOT_SUPPORTED_REFER_TO_README);
            }
            return IsDragonAvailable;
        }
    }
}
