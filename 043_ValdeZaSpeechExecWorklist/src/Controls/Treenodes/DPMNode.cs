namespace ValdeZa.SpeechExec.Worklist.Controls.Treenodes
{
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.IDs;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
    using ValdeZa.SpeechExec.Core.Attributes;
    using ValdeZa.SpeechExec.Worklist.Controllers;
    #region DPMNode class
    internal sealed class DPMNode : PhysFolderNode
    {
        #region Private const/field vars
        private const string CLASS_NAME = "DPMNode";
        private readonly string DPM_NODE_TEXT = Resources.WLStrings.DPM_NODE_TEXT;
        private readonly string DPM_DISCONNECTED_NODE_TEXT = Resources.WLStrings.DPM_DISCONNECTED_NODE_TEXT;
        #endregion Private const/field vars

        #region Static vars
        /// <summary>
        /// Built during type initialization with a fresh key from FolderItem.createFolderKey;
        /// callers reach it through I.
        /// </summary>
        private static DPMNode m_I = new DPMNode(FolderItem.createFolderKey());
        #endregion Static vars

        #region Constructors & Destructors
        public DPMNode(string sKey) : base(sKey, "", FolderType.DPM_FOLDER)
        {
            Trace.LogEnter(CLASS_NAME, CLASS_NAME, "{0}", sKey);

            // The node cannot be deleted or renamed, and its path cannot be edited by the user. It
            // can be removed, and it lists subfolder contents in the file list instead of showing
            // subfolders in the tree.
            this.Deletable = false;
            this.m_bRemovable = true;
            this.m_bShowSubfolderContentsInFileList = true;
            this.m_bCanShowSubfolderContentsInFileList = true;
            this.m_bShowSubfoldersInTree = false;
            this.m_bRenamable = false;
            this.FolderPathModifiableByUser = false;
            // Goes through this class's one-argument override, so the device checks in setNodeText
            // already run during construction and can replace the disconnected text.
            setNodeText(DPM_DISCONNECTED_NODE_TEXT);
        }
        #endregion Constructors & Destructors

        #region Properties

        internal static DPMNode I
        {
            get
            {
                return m_I;
            }
        }
        #endregion Properties

        #region Private/protected/internal methods
        internal bool refreshInfoWithReselect(bool? doesFolderExist = null)
        {
            Trace.LogEnterC("", CLASS_NAME, "refreshInfoWithReselect");
            Trace.LogCBegin("refreshInfoWithReselect");

            bool result = refreshInfo(doesFolderExist);

            // Only a node that is already selected is deselected and selected again, so the
            // selection is applied anew to the refreshed node.
            if (this.Selected == true)
            {
                this.Selected = false;
                this.Selected = true;
            }

            Trace.LogCEnd("refreshInfoWithReselect");
            return result;
        }

        internal override bool refreshInfo(bool? doesFolderExist)
        {
            Trace.LogEnterC("", CLASS_NAME, "refreshInfo");

            Trace.LogC(string.Format("  BEGIN {0} - {1}", CLASS_NAME, doesFolderExist), "refreshInfo");

            bool result = base.refreshInfo(doesFolderExist);

            Trace.LogC("  END   DPMNode", "refreshInfo");

            return result;
        }

        /// <summary>
        /// Passes null for the existence flag and leaves that decision to the base class.
        /// </summary>
        protected override void setNodeText(string sText)
        {
            setNodeText(sText, null);
        }
        #endregion Private/protected/internal methods

        #region Public methods
        protected override void setNodeText(string sText, bool? doesFolderExist)
        {
            Trace.LogEnter(CLASS_NAME, "setNodeText", "{0}", sText);

            // A connected SpeechAir device takes priority over the DPM controller. Its path
            // replaces any folder path set earlier.
            if (SpeechAirController.I != null && SpeechAirController.I.IsConnected
                                              && SpeechAirController.I.IsLastConnected)
            {
                sText = SpeechAirController.I.DeviceType.GetLocalizedDescriptionForField();

                if (m_sFolderPath != SpeechAirController.I.DevicePath)
                {
                    m_sFolderPath = SpeechAirController.I.DevicePath;
                }
            }
            else if (DPMController.I != null)
            {
                // When a DPM controller exists, the manual path setting wins over its drive
                // letter.
                if (UserSettController.QuickAccess.DPM_AssignPathManuallyEnabled)
                {
                    sText = Resources.WLStrings.DPM_MANUAL_PATH_TEXT;
                    m_sFolderPath = UserSettController.QuickAccess.DPM_ManuallyAssignedPath;
                }
                else
                {
                    string driveLetter = DPMController.I.DriveLetter;
                    // SpeechAir was the last device connected but is not connected now, since the
                    // first branch was skipped. Blanking the drive letter shows the disconnected
                    // text instead of falling back to the DPM drive. In that case m_sFolderPath
                    // keeps its previous value.
                    if (SpeechAirController.I != null && SpeechAirController.I.IsLastConnected)
                    {
                        driveLetter = "";
                    }

                    if (string.IsNullOrEmpty(driveLetter))
                    {
                        sText = this.DPM_DISCONNECTED_NODE_TEXT;
                    }
                    else
                    {
                        sText = DPMController.I.UIDeviceTypeString;
                        m_sFolderPath = driveLetter;
                    }
                }
            }
            // The base class receives the chosen label, while the path chosen above is already
            // stored in m_sFolderPath.
            base.setNodeText(sText, doesFolderExist);
        }
        #endregion
    }
    #endregion DPMNode class
}
