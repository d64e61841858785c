using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Controls.Extensions;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.ViewModel;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// The state of the settings panel besides its controls: the view models of its pages, the pages
    /// made from the tree keys (by key name), the wrappers of the audio-format and e-mail-contents
    /// settings, and what the host tells the panel.
    /// </summary>
    public partial class SettingsPanel
    {
        /// <summary>Help topics of the links on the panel's pages.</summary>
        private static class LocalHelpID
        {
            /// <summary>The enterprise database of dictation properties (the auto-import note).</summary>
            public const int SEEDataBase = 2;
        }

        /// <summary>The text of the quick-send box for those who transcribe.</summary>
        private static string DELIVERY_QUICKSEND_FOR_TRANSCRIBE
        {
            get { return UICommonStrings.ResourceManager.GetString("DELIVERY_QUICKSEND_FOR_TRANSCRIBE") ?? UICommonStrings.DELIVERY_QUICKSEND; }
        }

        /// <summary>Raised when the user asks to synchronize the selected Dragon profile with the DPM.</summary>
        public event StringEventHandler SynchronizeDpm;

        /// <summary>Whether the Microsoft recognizer is installed.</summary>
        [System.ComponentModel.Browsable(false)]
        public bool MicrosoftRecognizerAvailable { get; set; }

        private bool m_bDPMConfigLocked;
        private bool _isDpmConnected;
        private string _dpmManualPath;
        private bool _dpmIsManualPath;
        private bool _isSrUITrackingTurnedOn;
        private int _extensionEncryptionWarningPanelHeight;

        private VisPropCheckItem[] m_visDictProperties;
        private ValdeZa.SpeechExec.UICommon.Filtering.GridColumnCollection m_dictListColumns;
        private string[] _selectableDictPropsForCommandLine;
        private ContextMenuStrip _contextMenuCommandLineProperties;
        private FrmInitSREngine _frmProgress;

        private SrViewModel _srViewModel;
        private ExtensibilitySettingsVM _extensibilitySettingsVM;
        private SpeechLiveServiceViewModel _speechLiveServiceViewModel;
        private InteroperabilitySettingsVM _interoperabilitySettingsVM;
        private AdaptationScheduleVM _vocabularyExtensionScheduleVM;
        private AdaptationScheduleVM _acousticAdaptationScheduleVM;
        private ProxySettingsVM _proxySettingsVM;
        private DeliveryViewModel _deliveryViewModel;
        private MasterDataSettingsVM _masterDataSettingsVM;
        private CarouselSettingsVM _carouselSettingsVM;
        private TranscriptionFinishViewModel _tranFinishViewModel;
        private RulesTemplatesViewModel _rulesTemplatesViewModel;

        /// <summary>The pages of the tree keys that have one (RelatedSettingsPanelPage), by key name.</summary>
        private readonly Dictionary<string, SettingsPanelPageBase> _tabPagesMapping = new Dictionary<string, SettingsPanelPageBase>();

        private readonly EmisTranscriptionModeControl _emisTranscriptionModeControl = new EmisTranscriptionModeControl();

        // The audio formats of new recordings and of the automatic conversions, and the e-mail contents
        // of the three kinds of sending; each stands for its setting among the panel's controls.
        private AudioSettingItemWrapperControl m_audPRNewDict;
        private AudioSettingItemWrapperControl m_audConvOpen;
        private AudioSettingItemWrapperControl m_audConvFinish;
        private AudioSettingItemWrapperControl m_audConvDPMDownload;
        private EmailContentsWrapperControl m_emailContDictFinish;
        private EmailContentsWrapperControl m_emailContManualDelivery;
        private EmailContentsWrapperControl m_emailContDPMDownload;

        /// <summary>A view-model bound control has the focus: the page scrolls it into view.</summary>
        private void HandleControlFocus(Control control)
        {
            ScrollableControl scrollable = control.Parent as ScrollableControl;
            if (scrollable != null)
            {
                scrollable.ScrollControlIntoView(control);
            }
        }

        /// <summary>A view-model bound control changed its setting: the panel's settings have changed.</summary>
        private void HandleControlChanged(Control control)
        {
            OnSettingsChanged(control, EventArgs.Empty);
        }
    }
}
