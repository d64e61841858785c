/*
 * Loads device settings from the per-user settings file when the object is constructed, and builds
 * foot control and SpeechMike objects on them. A missing file leaves the DeviceSettings defaults,
 * and an unreadable one is replaced by fresh defaults and logged instead of thrown.
 * ShowPreferencesDialog lets the user edit the settings object. On OK the edited object is taken
 * over, and on OK or Apply the settings are written to disk when AutoOpenSave is on.
 * _DefaultSettings holds the default file names.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Dictation.Resources;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper;

using SpeechExec.Core.UI.Help;
using SpeechExec.Core.UI.WinForms.Forms;

namespace ValdeZa.SpeechExec.Settings
{
    internal class DeviceSettingsStorage
    {
        /// <summary>
        /// Current settings; replaced in the constructor on load failure and when the dialog closes
        /// with OK.
        /// </summary>
        private DeviceSettings m_devSettings;

        private SeFootControl m_seFootControl;

        private SeSpeechMike m_seSpeechMike;

        public DeviceSettingsStorage()
        {
            Trace.LogEnter("DeviceSettingsStorage", "DeviceSettingsStorage");

            m_devSettings = new DeviceSettings();

            // Loading is attempted only when the file exists; otherwise the constructor defaults
            // stay.
            if (DirectoryHelper.CommonFastFileExists(m_devSettings.File, FileExistsCheckMethod.GetAttributes))
            {
                try
                {
                    m_devSettings.Open();
                }
                catch (Exception e)
                {
                    // A new default instance discards any partly loaded values; its File is the
                    // same default path, so the log names the file that failed.
                    m_devSettings = new DeviceSettings();
                    Trace.LogError("failed to open default audio settings file: " + m_devSettings.File);
                    Trace.LogError(e);
                    
                    // do not throw, ignore faulty default settings file!
                }
            }

            // Built after loading, so both use the loaded or default settings instance.
            m_seFootControl = new SeFootControl(m_devSettings);
            m_seSpeechMike = new SeSpeechMike(m_devSettings);

            Trace.Log("Audiosettings file: " + m_devSettings.File);
            Trace.Log("AutoOpenSave = " + m_devSettings.AutoOpenSave);
        }

        public void Open()
        {
            Trace.LogEnter("DeviceSettingsStorage", "Open");
            m_devSettings.Open();
        }

        public void Save()
        {
            Trace.LogEnter("DeviceSettingsStorage", "Save");
            m_devSettings.Save();
        }

        public DialogResult ShowPreferencesDialog(IWin32Window owner, enWorklistUserRoleEnum userRole, bool calledFromSpeechExec)
        {
            Trace.LogEnter("DeviceSettingsStorage", "ShowPreferencesDialog");

            // Only the Author role counts as author; the flag only selects the dialog icon.
            bool bIsAuthor = true;
            if (userRole != enWorklistUserRoleEnum.Author)
                bIsAuthor = false;

            DialogResult dlgRes = DialogResult.Cancel;

            Application.EnableVisualStyles();
            Application.DoEvents(); // make this OS comply with XP theme setting

            // load Infragistics Style Library
            InfragisticsStyleLibLoader.tryLoadInfragisticsStyleLibraryFromExecutingAssembly();

            using (FrmPreferences preferences = new FrmPreferences()
            {
            })
            {
                //  See bug #4569 and #4577
                if (AppType.I != null)
                {
                    // Transcribe gets the player icon, and Pro chooses by enterprise flag and
                    // role; any other app type keeps the form's default icon.
                    if (AppType.I.WorklistAppType == WorklistAppType.TRANSCRIBE)
                        preferences.Icon = DictationIcons.Player;
                    else if (AppType.I.WorklistAppType == WorklistAppType.PRO)
                    {
                        if (AppType.I.IsEnterprise == true)
                            preferences.Icon = (bIsAuthor == true ? DictationIcons.Recorder_Ent : DictationIcons.Player_Ent);
                        else
                            preferences.Icon = (bIsAuthor == true ? DictationIcons.Recorder_Pro : DictationIcons.Player_Pro);
                    }
                }
                else
                {
                    if (bIsAuthor == true)
                        preferences.Icon = DictationIcons.Recorder;
                    else
                        preferences.Icon = DictationIcons.Player;
                }
                preferences.DisplayAudioSettingsInSpeechExec = calledFromSpeechExec;
                preferences.HelpWrapperObject = (HelpWrapper)Dictation.Help.I;
                preferences.HelpID = 2;

                preferences.Text = DictationStrings.TITLE_AUDIO_SETTINGS;
                preferences.UserRole = userRole;
                preferences.SettingsObject = m_devSettings as UserSettingsBase;

                // Bug 8435: To display the DS2's recording format from Foot control in recorder settings
                preferences.ShowDs2RecordingFormat = ShowDs2RecordingFormat;

                // Apply can save the settings while the dialog stays open.
                preferences.ApplyClicked += onPrefFormApplyClicked;

                dlgRes = preferences.ShowDialog(owner);
                // Only on OK is the dialog's settings object taken over and saved; any other
                // result returns without saving.
                if (dlgRes == DialogResult.OK)
                {
                    m_devSettings = (DeviceSettings)preferences.SettingsObject;

                    saveSettingsFromPrefForm();
                }
            }
            return dlgRes;
        }

        private void onPrefFormApplyClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("DeviceSettingsStorage", "onPrefFormApplyClicked");

            FrmPreferences frmPref = sender as FrmPreferences;
            // A sender other than FrmPreferences is ignored.
            if (frmPref != null)
            {
                // work around for service failure
                frmPref.transferSettings();

                // no further Apply possible
                frmPref.ApplyButtonEnabled = false;

                saveSettingsFromPrefForm();
            }
        }

        /// <summary>
        /// A read-only settings file makes DeviceSettings.Save throw ExFileReadOnly, which
        /// propagates out of this method to the dialog or the Apply handler.
        /// </summary>
        private void saveSettingsFromPrefForm()
        {
            Trace.LogEnter("DeviceSettingsStorage", "saveSettingsFromPrefForm");

            // Assigns the property to itself so its setter runs with the current value.
            m_devSettings.NewDict_WAVAudioFormatBinary = m_devSettings.NewDict_WAVAudioFormatBinary;

            // to force all settings now in the ExecDeviceSettings.xml (to be able to share the file)
            if (AutoOpenSave)
                Save();

        }

        internal DeviceSettings DeviceSettings
        {
            get { return m_devSettings; }
            private set { m_devSettings = value; }
        }

        /// <summary>
        /// Changes the path that later Open and Save calls use.
        /// </summary>
        public string File
        {
            get { return m_devSettings.File; }
            set { m_devSettings.File = value; }
        }

        /// <summary>
        /// Controls whether saveSettingsFromPrefForm and DeviceSettings.AutoSave write to disk.
        /// </summary>
        public bool AutoOpenSave
        {
            get { return m_devSettings.AutoOpenSave; }
            set { m_devSettings.AutoOpenSave = value; }
        }

        /// <summary>
        /// Created once in the constructor on the settings instance loaded there.
        /// </summary>
        public SeSpeechMike SpeechMike { get { return m_seSpeechMike; } }

        public SeFootControl FootControl { get { return m_seFootControl; } }

        // Bug 8435: Preference dialog to display Format always even in GALNENIA
        public bool ShowDs2RecordingFormat { get; set; }
    }

    /// <summary>
    /// DeviceSettings appends EXEC_DEFAULT_SETTINGS_FILE to the local user SpeechExec directory to
    /// form its default path.
    /// </summary>
    internal class _DefaultSettings
    {
        /// <summary>
        /// Name of app default audio settings xml file.
        /// </summary>
        public const string EXEC_DEFAULT_SETTINGS_FILE = "ExecDeviceSettings.xml";

        /// <summary>
        /// Name of app default config file.
        /// </summary>
        public const string EXEC_DEFAULT_CONFIG_FILE = "ExecDictation.config";
    }
}
