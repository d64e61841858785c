using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.UICommon.Controls.FolderList
{
    /// <summary>
    /// The folders of a role in a grid (FolderListGrid over a FolderSettings table): name, path and
    /// whether the worklist shows the folder. Edits in the grid change the folders that Folders gives
    /// back; a read-only panel (e.g. folders locked by the administrator) only shows them.
    /// </summary>
    public class FolderListPanel : UserControl
    {
        /// <summary>A menu item that creates a folder of its type.</summary>
        public class NewFolderMenuItem : ToolStripMenuItem
        {
            public NewFolderMenuItem(FolderType folderType, Image image) : base(folderType.Text, image)
            {
                FolderType = folderType;
            }

            public FolderType FolderType { get; }
        }

        private readonly FolderListGrid gri;
        private FolderSettings m_settings = new FolderSettings();
        private bool m_readOnly;
        private bool m_filling;

        /// <summary>Raised when the user changes a folder.</summary>
        public event EventHandler FolderSettingsChanged;

        /// <summary>Raised when a change starts, before the folders are changed.</summary>
        public event EventHandler SettingsChanging;

        public FolderListPanel()
        {
            gri = new FolderListGrid { Name = "gri", Dock = DockStyle.Fill };
            gri.AfterCellUpdate += gri_AfterCellUpdate;
            Controls.Add(gri);
            UserRole = enWorklistUserRoleEnum.Undefined;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WorklistAppType AppType { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public enWorklistUserRoleEnum UserRole { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public enOperatingMode OperatingMode { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SettingsWorkingStyleEnum WorkingStyle
        {
            get { return gri.WorkingStyle; }
            set { gri.WorkingStyle = value; }
        }

        /// <summary>The icons of the folder types, shown before the folder names.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<FolderType, Image> FolderIcons { get; set; }

        /// <summary>IDs of folders that others (e.g. author profiles) point at.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringCollection RelationshipFolderIDs { get; set; }

        /// <summary>Whether the user has changed a folder since the folders were set.</summary>
        [Browsable(false)]
        public bool SettingsChanged { get; private set; }

        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                m_readOnly = value;
                gri.DisplayLayout.Override.AllowUpdate = value ? Infragistics.Win.DefaultableBoolean.False : Infragistics.Win.DefaultableBoolean.True;
            }
        }

        private int Role
        {
            get { return (int)UserRole; }
        }

        /// <summary>The folders of the role, as edited.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FolderItem[] Folders
        {
            get { return m_settings.getFolderItems(Role); }
            set
            {
                m_settings = new FolderSettings();
                if (value != null)
                {
                    m_settings.setAllFolderItems(value, true, Role);
                }
                SettingsChanged = false;
                Fill();
            }
        }

        /// <summary>Replaces the folders, as a change of the user.</summary>
        public void ChangeFolderList(FolderItem[] folderItems)
        {
            SettingsChanging?.Invoke(this, EventArgs.Empty);
            Folders = folderItems;
            OnFolderSettingsChanged();
        }

        /// <summary>Selects the row of the folder.</summary>
        public void SelectFolder(FolderItem folder)
        {
            foreach (UltraGridRow row in gri.Rows)
            {
                DataRow dataRow = gri.getDataRowOfGridRow(row);
                if (dataRow != null && (string)dataRow["ID"] == folder.ID)
                {
                    gri.ActiveRow = row;
                    row.Selected = true;
                    return;
                }
            }
        }

        private void Fill()
        {
            m_filling = true;
            try
            {
                DataView view = new DataView(m_settings.FoldersDataTable, "ROLE = " + Role, "DISPLAY_NAME", DataViewRowState.CurrentRows);
                gri.DataSource = view;
                foreach (UltraGridColumn column in gri.Columns)
                {
                    column.Hidden = column.Key != "DISPLAY_NAME" && column.Key != "PATH" && column.Key != "VISIBLE";
                }
                GridHelper.setGridDBColumnCaptions(gri, UICommonStrings.ResourceManager, "DBCOL_NAME_FLDR_");
            }
            finally
            {
                m_filling = false;
            }
        }

        private void gri_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (!m_filling)
            {
                OnFolderSettingsChanged();
            }
        }

        private void OnFolderSettingsChanged()
        {
            SettingsChanged = true;
            FolderSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows a menu under the control with one item for each folder type that can be created; a
        /// click on an item goes to the handler, whose sender's ClickedItem is the NewFolderMenuItem.
        /// </summary>
        public static void showSelectedNewFolderDialog(Control owner, ToolStripItemClickedEventHandler onItemClicked, FolderType[] creatableFolderTypes, FolderItem[] existingFolders, Dictionary<FolderType, Image> folderIcons)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (FolderType folderType in creatableFolderTypes)
            {
                Image icon = null;
                folderIcons?.TryGetValue(folderType, out icon);
                menu.Items.Add(new NewFolderMenuItem(folderType, icon));
            }
            menu.ItemClicked += onItemClicked;
            menu.Closed += (sender, e) => owner.BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(owner, owner.PointToClient(Cursor.Position));
        }
    }
}
