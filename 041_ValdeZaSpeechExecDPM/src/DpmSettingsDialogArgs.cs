/*
 * Gathers the values that the DPM settings dialog needs into one read-only object. The three
 * constructors chain in order: the parameterless one starts an empty author profile collection,
 * the next fills in the owner, device type and flags, and the last also swaps in a loaded profile
 * collection and an advanced settings page. Callers read everything back through getter-only
 * properties.
 */
using System.Windows.Forms;

using SpExec.Common.Profiles;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;

using CustomControl;
using Zentevik;

namespace ValdeZa.SpeechExec.DPM
{
    /// <summary>
    /// Class for holding together all the arguments required to 
    /// launch the DPM settings dialog.
    /// </summary>
    public class DpmSettingsDialogArgs
    {
        /// <summary>
        /// Constructor for DpmSettingsDialogArgs
        /// </summary>
        public DpmSettingsDialogArgs()
        {
            Trace.LogEnter("DpmSettingsDialogArgs", "DpmSettingsDialogArgs");
            
            // Starts with an empty collection so that AuthorProfileColl is not null after the
            // first two constructors. The profile-collection constructor overwrites it afterwards.
            m_authorProfColl = new ProfileCollection();
        }

        /// <summary>
        /// Constructor for DpmSettingsDialogArgs
        /// </summary>
        /// <param name="owner">The parent window for the settings dialog</param>
        /// <param name="deviceType">Types of the DPMs</param>
        public DpmSettingsDialogArgs(IWin32Window owner,enDpmDeviceType deviceType, bool bDSSProEnabledInSpeechExec, string[] kwMappings, string customAuthorName, bool isSpeechLiveUIHidden)
            : this ()
        {
            Trace.LogEnter("DpmSettingsDialogArgs", "DpmSettingsDialogArgs", "{0}", bDSSProEnabledInSpeechExec);

            m_owner             = owner;
            m_deviceType        = deviceType;
            m_DSSProEnabledInSpeechExec = bDSSProEnabledInSpeechExec;
            m_kwMappings        = kwMappings;
            // Only this constructor sets the name. The profile-collection constructor passes
            // string.Empty, and the parameterless one leaves it null.
            CustomAuthorName = customAuthorName;
            IsSpeechLiveUIHidden = isSpeechLiveUIHidden;
        }

        /// <summary>
        /// Constructor for DpmSettingsDialogArgs
        /// </summary>
        /// <param name="owner">The parent window for the settings dialog</param>
        /// <param name="deviceType">Types of the DPMs</param>
        /// <param name="profColl">The collection of authors loaded from a file.</param>
        public DpmSettingsDialogArgs(IWin32Window owner, enDpmDeviceType deviceType, bool bDSSProEnabledInSpeechExec, ProfileCollection profColl, DPMAdvancedSettingsPage advancedSettingsPage, string[] kwMappings, bool isSpeechLiveUIHidden)
            : this(owner, deviceType, bDSSProEnabledInSpeechExec, kwMappings, string.Empty, isSpeechLiveUIHidden)
        {
            Trace.LogEnter("DpmSettingsDialogArgs", "DpmSettingsDialogArgs", "{0}", bDSSProEnabledInSpeechExec);

            // Replaces the empty collection made by the parameterless constructor. Whatever is
            // passed, null included, is stored as given.
            m_authorProfColl = profColl;
            // No other constructor sets this, so it stays null unless this overload is used.
            m_advancedSettingsPage = advancedSettingsPage;
        }

        public IWin32Window Owner
        {
            get { return m_owner; }
        }

        public enDpmDeviceType DeviceType
        {
            get { return m_deviceType; }
        }

        public ProfileCollection AuthorProfileColl
        {
            get { return m_authorProfColl; }
        }

        public bool DSSProEnabledInSpeechExec
        {
            get { return m_DSSProEnabledInSpeechExec; }
        }

        public DPMAdvancedSettingsPage AdvancedSettingsPage
        {
            get { return m_advancedSettingsPage; }
        }

        public string[] KeywordMappings
        {
            // Returns the same array reference that was passed in, so later changes to that array
            // by the caller show up here.
            get { return m_kwMappings; }
        }

        public string CustomAuthorName
        {
            get;
            private set;
        }

        public bool IsSpeechLiveUIHidden
        {
            get;
            private set;
        }

        /// <summary>
        /// Fields are protected, so derived classes can change them even though the public
        /// properties only have getters.
        /// </summary>
        protected IWin32Window m_owner;
        protected enDpmDeviceType m_deviceType;
        protected ProfileCollection m_authorProfColl;

        protected bool m_DSSProEnabledInSpeechExec;
        protected DPMAdvancedSettingsPage m_advancedSettingsPage;

        protected string[] m_kwMappings;
    }
}
