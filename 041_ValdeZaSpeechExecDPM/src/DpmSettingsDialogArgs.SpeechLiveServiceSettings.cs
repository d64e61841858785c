/*
 * Bundles everything a DPM settings dialog needs into one read-only object: the owner window,
 * device type, a DSS Pro flag, author profiles, an advanced settings page, keyword mappings, a
 * custom author name and SpeechLive service settings. The constructors chain: the six-argument
 * ones both run the five-argument one, which first runs the parameterless one. Later constructors
 * overwrite what earlier ones set, and after construction nothing can change the values.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using SpExec.Common.Profiles;

namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// Contains all data required for showing DPM settings dialog.
    /// </summary>
    public class DpmSettingsDialogArgs
    {
        #region Fields

        /// <summary>
        /// Protected so derived classes can read or set them; in this class only the constructors
        /// assign them.
        /// </summary>
        protected IWin32Window              m_owner;
        protected enDpmDeviceType           m_deviceType;
        protected ProfileCollection         m_authorProfColl;
        protected bool                      m_DSSProEnabledInSpeechExec;
        protected DPMAdvancedSettingsPage   m_advancedSettingsPage;
        protected string[]                  m_kwMappings;

        #endregion

        #region Constructors

        public DpmSettingsDialogArgs()
        {
            Trace.LogEnter("DpmSettingsDialogArgs", "DpmSettingsDialogArgs");
            // Starts with an empty collection so AuthorProfileColl is not null when no profiles
            // are passed in.
            m_authorProfColl = new ProfileCollection();
        }

        /// <summary>
        /// Runs this() first, so the empty profile collection is already in place; the advanced
        /// settings page stays null here.
        /// </summary>
        public DpmSettingsDialogArgs(IWin32Window owner, enDpmDeviceType deviceType, bool bDSSProEnabledInSpeechExec, string[] kwMappings, string customAuthorName) : this()
        {
            Trace.LogEnter("DpmSettingsDialogArgs", "DpmSettingsDialogArgs", "{0}", bDSSProEnabledInSpeechExec);
            m_owner = owner;
            m_deviceType = deviceType;
            m_DSSProEnabledInSpeechExec = bDSSProEnabledInSpeechExec;
            m_kwMappings = kwMappings;

            CustomAuthorName = customAuthorName;
        }

        /// <summary>
        /// Passes String.Empty as the author name, then replaces the empty collection from this()
        /// with profColl, which may itself be null.
        /// </summary>
        public DpmSettingsDialogArgs(IWin32Window owner, enDpmDeviceType deviceType, bool bDSSProEnabledInSpeechExec, ProfileCollection profColl, DPMAdvancedSettingsPage advancedSettingsPage, string[] kwMappings) : this(owner, deviceType, bDSSProEnabledInSpeechExec, kwMappings, String.Empty)
        {
            Trace.LogEnter("DpmSettingsDialogArgs", "DpmSettingsDialogArgs", "{0}", bDSSProEnabledInSpeechExec);
            m_authorProfColl = profColl;
            m_advancedSettingsPage = advancedSettingsPage;
        }

        /// <summary>
        /// The wizard's arguments with the SpeechLive service settings that its delivery page offers.
        /// </summary>
        public DpmSettingsDialogArgs(IWin32Window owner, enDpmDeviceType deviceType, bool bDSSProEnabledInSpeechExec, string[] kwMappings, string customAuthorName, DpmSpeechLiveServiceSettings speechLiveServiceSettings)
            : this(owner, deviceType, bDSSProEnabledInSpeechExec, kwMappings, customAuthorName)
        {
            // Replaces the default instance from the property initializer; passing null leaves the
            // property null.
            SpeechLiveServiceSettings = speechLiveServiceSettings;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns handle of parent window.
        /// </summary>
        public IWin32Window Owner
        {
            get
            {
                return m_owner;
            }
        }

        /// <summary>
        /// Returns the type of the DPM device.
        /// </summary>
        public enDpmDeviceType DeviceType
        {
            get
            {
                return m_deviceType;
            }
        }

        /// <summary>
        /// Return all author profiles.
        /// </summary>
        public ProfileCollection AuthorProfileColl
        {
            get
            {
                return m_authorProfColl;
            }
        }

        public bool DSSProEnabledInSpeechExec
        {
            get
            {
                return m_DSSProEnabledInSpeechExec;
            }
        }

        public DPMAdvancedSettingsPage AdvancedSettingsPage
        {
            get
            {
                return m_advancedSettingsPage;
            }
        }

        public string[] KeywordMappings
        {
            get
            {
                // Returns the caller's array as is, so changes made through either reference show
                // in the other.
                return m_kwMappings;
            }
        }

        /// <summary>
        /// Only the constructors set this; the parameterless constructor leaves it null.
        /// </summary>
        public string CustomAuthorName { get; private set; }

        /// <summary>
        /// The initializer runs before any constructor body, so every constructor except the
        /// SpeechLive one ends with a fresh default instance.
        /// </summary>
        public DpmSpeechLiveServiceSettings SpeechLiveServiceSettings { get; private set; } = new DpmSpeechLiveServiceSettings();

        #endregion

    }
}
