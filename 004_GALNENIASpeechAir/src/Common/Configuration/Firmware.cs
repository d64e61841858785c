using System;
using NLog;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// The device's firmware: the installed version as read from the configuration, and the path of a .SAFW file to
    /// install with the next write.
    /// </summary>
    internal class Firmware : IFirmware
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        private readonly ISDKContext _Context;
        private string _Path;

        public Firmware(ISDKContext context)
        {
            _Context = context;
        }

        public string Version { get; internal set; }

        /// <summary>
        /// Checked like the wallpaper path: the file is validated in SDK access mode only; the server modes set names
        /// of stored files.
        /// </summary>
        public string Path
        {
            get
            {
                SDKLog.Enter(logger, "Path");
                return _Path;
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "set_Path", null, value);
                    _Context.ThrowIfNotMutable();
                    if (_Context.AccessMode == SpeechAirControlAccessMode.SDKMode)
                    {
                        ConfigurationSettingValidator.I.ValidateWithThrow("Firmware", value);
                    }
                    _Path = value;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
        }
    }
}
