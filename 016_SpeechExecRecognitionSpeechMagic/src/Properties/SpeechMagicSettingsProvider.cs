using System;
using System.IO;
using ValdeZa.SpeechExec.Core;
using SpExec.Common.Environment;

namespace SpeechExec.Recognition.SpeechMagic.Properties
{
    /// <summary>
    /// Keeps the per-user SpeechMagic settings (audio devices, trained input channels) of one role in
    /// SpeechMagic.settings in the user's application data folder.
    /// </summary>
    internal sealed class SpeechMagicSettingsProvider : CustomSettingsProviderWithRole
    {
        public SpeechMagicSettingsProvider(Role role)
            : base((int)role)
        {
        }

        public override string ApplicationName
        {
            get { return "SpeechMagic"; }
            set { }
        }

        public override string GetAppSettingsPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SpeechExec");
        }

        public override string GetAppSettingsFilename()
        {
            return "SpeechMagic.settings";
        }
    }
}
