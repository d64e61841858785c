using ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool
{
    /// <summary>
    /// Class reponsible to call dictation property configuration tool
    /// </summary>
    /// <example>
    /// DictationPropertyConfigurationToolManager dpconfigMgr = new DictationPropertyConfigurationToolManager(false);
    ///	dpconfigMgr.DictationPropertyConfigurationFrm.Show(this);
    ///	dpconfigMgr.DictationPropertyConfigurationFrm.Activate();
    /// </example>
    public class DictationPropertyConfigurationToolManager
    {
        #region Attributes
        //Dictationn Properties configuration form
        internal FrmMain m_frmDictationPropertyConfiguration;
        /// <summary>
        /// The menu choice is kept so that each new form made by show or showDialog gets the same
        /// setting.
        /// </summary>
        private readonly bool m_noMenu;

        #endregion

        /// <summary>
        /// Loads the Infragistics style library and creates the configuration form
        /// </summary>
        public DictationPropertyConfigurationToolManager(bool noMenu)
        {
            Trace.LogEnter("DictationPropertyConfigurationToolManager", "DictationPropertyConfigurationToolManager", "{0}", noMenu);
            // The style library is loaded before any form is created, so the first form is built
            // with it.
            InfragisticsStyleLibLoader.tryLoadInfragisticsStyleLibraryFromExecutingAssembly();
            
            m_noMenu = noMenu;
            // The constructor already builds a form, so DictationPropertyConfigurationFrm is never
            // null, even before show or showDialog is called.
            m_frmDictationPropertyConfiguration = new FrmMain(m_noMenu);
        }

        /// <summary>
        /// Call dictation property configuration tool as an independent application
        /// </summary>
        public void show()
        {
            Trace.LogEnter("DictationPropertyConfigurationToolManager", "show");
            // Each call replaces the exposed form with a fresh instance; a reference read earlier
            // from DictationPropertyConfigurationFrm keeps pointing to the old form.
            m_frmDictationPropertyConfiguration = new FrmMain(m_noMenu);
            m_frmDictationPropertyConfiguration.Show();
        }

        /// <summary>
        /// Call dictation property configuration tool as a modal dialog
        /// </summary>
        public DialogResult showDialog(IWin32Window parent, string dictPropConfigFile, bool showInTaskbar)
        {
            Trace.LogEnter("DictationPropertyConfigurationToolManager", "showDialog", "{0}, {1}", dictPropConfigFile, showInTaskbar);
            m_frmDictationPropertyConfiguration = new FrmMain(m_noMenu);
            // The file name is assigned before ShowDialog so the form already has it when it
            // opens.
            m_frmDictationPropertyConfiguration.DictPropertyConfFileName = dictPropConfigFile;
            m_frmDictationPropertyConfiguration.ShowInTaskbar = showInTaskbar;
            return m_frmDictationPropertyConfiguration.ShowDialog(parent);
        }

        #region Properties

        public FrmMain DictationPropertyConfigurationFrm
        {
            get
            {
                return m_frmDictationPropertyConfiguration;
            }
        }

        #endregion
    }
}
