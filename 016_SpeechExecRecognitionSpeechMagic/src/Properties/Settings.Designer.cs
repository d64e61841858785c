namespace SpeechExec.Recognition.SpeechMagic.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        private const char OneUserInputChannelSeparator = '|';

        private const string MultipleUserInputChannelsSeparator = "\r\n";

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Allows performing initialization.
        /// </summary>
        public Settings()
        {
            ValdeZa.SpeechExec.Trace.LogEnter(nameof(Settings), nameof(Settings));
            SpeechMagicSettingsProvider provider = new SpeechMagicSettingsProvider(SpExec.Common.Environment.ApplicationInfo.I.Role);
            Providers.Add(provider);
            foreach (System.Configuration.SettingsProperty setting in Properties)
            {
                setting.Provider = provider;
            }
        }

        #region User private settings

        /// <summary>
        /// Determines if user was trained for the input channel (audio) in the past.
        /// </summary>
        /// <param name="username">User session identification.</param>
        /// <param name="inputChannel">The input channel in question.</param>
        /// <returns> TRUE if user is already trained for the channel, FALSE otherwise.</returns>
        public bool IsTrained(string username, SpeechExec.Recognition.Common.Data.SpeechMagic.InputChannel inputChannel)
        {
            ValdeZa.SpeechExec.Trace.LogEnter(nameof(Settings), nameof(IsTrained), "username = {0}, inputChannel = {1}", username, inputChannel);

            if (string.IsNullOrEmpty(TrainedUserInputChannels))
            {
                return false;
            }

            foreach (string channels in TrainedUserInputChannels.Split(new string[] { MultipleUserInputChannelsSeparator }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] values = channels.Split(OneUserInputChannelSeparator);
                if (values.Length == 2 && values[0] == username && values[1] == inputChannel.SettingStringValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Marks the specified user and input channel pair as trained.
        /// </summary>
        /// <param name="username">User session identification.</param>
        /// <param name="inputChannel">The input channel in question.</param>
        public void AddTrainedUserInputChannel(string username, SpeechExec.Recognition.Common.Data.SpeechMagic.InputChannel inputChannel)
        {
            ValdeZa.SpeechExec.Trace.LogEnter(nameof(Settings), nameof(AddTrainedUserInputChannel), "username = {0}, inputChannel = {1}", username, inputChannel);

            if (string.IsNullOrEmpty(TrainedUserInputChannels))
            {
                TrainedUserInputChannels = username + OneUserInputChannelSeparator + inputChannel.SettingStringValue;
            }
            else
            {
                TrainedUserInputChannels = TrainedUserInputChannels + MultipleUserInputChannelsSeparator + username + OneUserInputChannelSeparator + inputChannel.SettingStringValue;
            }
            Save();
        }
        #endregion

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsManageabilityAttribute(global::System.Configuration.SettingsManageability.Roaming)]
            public string PlaybackDeviceSettings {
            get {
                return ((string)(this["PlaybackDeviceSettings"]));
            }
            set {
                this["PlaybackDeviceSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsManageabilityAttribute(global::System.Configuration.SettingsManageability.Roaming)]
        public string RecordingDeviceSettings {
            get {
                return ((string)(this["RecordingDeviceSettings"]));
            }
            set {
                this["RecordingDeviceSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Configuration.SettingsManageabilityAttribute(global::System.Configuration.SettingsManageability.Roaming)]
        public int VoiceActivationLevel {
            get {
                return ((int)(this["VoiceActivationLevel"]));
            }
            set {
                this["VoiceActivationLevel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsManageabilityAttribute(global::System.Configuration.SettingsManageability.Roaming)]
        public string TrainedUserInputChannels {
            get {
                return ((string)(this["TrainedUserInputChannels"]));
            }
            set {
                this["TrainedUserInputChannels"] = value;
            }
        }
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
    }
}
