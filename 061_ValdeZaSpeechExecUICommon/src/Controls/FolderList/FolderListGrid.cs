/*
 * Draws lock icons into the name column of a folder grid and defines a property type whose display
 * name is read from string resources. When the grid initializes a row, the base handling runs
 * first, and any exception it throws is logged instead of rethrown. UpdateRowAppearance then maps
 * the grid row back to its FOLDERS data row and uses the three lock checks to pick icons for the
 * current WorkingStyle. A working style outside the three handled cases sets no image.
 */
namespace ValdeZa.SpeechExec.UICommon.Controls.FolderList
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    using ValdeZa.SpeechExec.Common.SystemSettings;
    using ValdeZa.SpeechExec.UICommon.Properties;
    using ValdeZa.SpeechExec.Common.Property;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.UICommon.Resources;

    /// <summary>
    /// Folder list grid class
    /// </summary>
    public class FolderListGrid : ExecUltraGrid
    {
        /// <summary>
        /// Read on each row update, so a change affects only rows updated afterwards; rows already
        /// drawn keep their images.
        /// </summary>
        private SettingsWorkingStyleEnum m_enWorkingStyle;

        [Browsable(false)]
        internal SettingsWorkingStyleEnum WorkingStyle
        {
            get { return this.m_enWorkingStyle; }
            set { this.m_enWorkingStyle = value; }
        }

        /// <summary>
        /// Handles the InitializeRow event.
        /// </summary>
        /// <param name="e">
        /// The <see cref="Infragistics.Win.UltraWinGrid.InitializeRowEventArgs"/> instance containing the event data.
        /// </param>
        /// <remarks>
        /// This event is raised by the grid each time it needs to display a data row.
        /// </remarks>
        protected override void OnInitializeRow(InitializeRowEventArgs e)
        {
            Trace.LogEnter("FolderListGrid", "OnInitializeRow");
            // In design mode only the base handling runs, so no lock icons are applied and base
            // exceptions are not caught.
            if (this.DesignMode)
            {
                base.OnInitializeRow(e);
                return;
            }

            // The base call is guarded so that a failure in base row initialization still lets the
            // lock icon be applied below.
            try
            {
                // Let the base class do any initialization.
                //
                base.OnInitializeRow(e);
            }
            catch (Exception ex)
            {
                Trace.LogError("FileListGrid.OnInitializeRow: " + ex.ToString());
            }

            this.UpdateRowAppearance(e.Row);
        }

        internal bool IsFolderLockedByAdminForNewUser(global::ValdeZa.SpeechExec.Common.SystemSettings.DSSYSSETT.FOLDERSRow row)
        {
            Trace.LogEnter("FolderListGrid", "IsFolderLockedByAdminForNewUser");

            if (row == null)
            {
                return false;
            }

            // A null flag counts as unlocked: the value must be non-null and true, so a DBNull
            // column yields false.
            return ((false == row.IsLOCKED_BY_ADMIN_FOR_NEW_USERNull()) && (row.LOCKED_BY_ADMIN_FOR_NEW_USER == true));
        }

        internal bool IsFolderLockedByAdminForExistingUser(global::ValdeZa.SpeechExec.Common.SystemSettings.DSSYSSETT.FOLDERSRow row)
        {
            Trace.LogEnter("FolderListGrid", "IsFolderLockedByAdminForExistingUser");

            if (row == null)
            {
                return false;
            }

            return ((false == row.IsLOCKED_BY_ADMIN_FOR_EXISTING_USERNull()) && (row.LOCKED_BY_ADMIN_FOR_EXISTING_USER == true));
        }

        internal bool IsFolderLockedForUser(global::ValdeZa.SpeechExec.Common.SystemSettings.DSSYSSETT.FOLDERSRow row)
        {
            Trace.LogEnter("FolderListGrid", "IsFolderLockedForUser");

            if (row == null)
            {
                return false;
            }

            // Uses the same null-as-false rule as the two admin checks above.
            return ((false == row.IsLOCKED_FOR_CURRENT_USERNull()) && (row.LOCKED_FOR_CURRENT_USER == true));
        }

        internal virtual void UpdateRowAppearance(UltraGridRow gridRow)
        {
            Trace.LogEnter("FileListGrid", "UpdateRowAppearance");

            // Null or disposed rows are skipped because their cells can no longer be styled.
            if (null == gridRow || gridRow.Disposed)
            {
                return;
            }

            global::ValdeZa.SpeechExec.Common.SystemSettings.DSSYSSETT.FOLDERSRow myRow = this.getDataRowOfGridRow(gridRow) as global::ValdeZa.SpeechExec.Common.SystemSettings.DSSYSSETT.FOLDERSRow;
            // Rows not backed by a FOLDERS data row are left unchanged.
            if (null == myRow)
            {
                return;
            }

            foreach (UltraGridColumn col in this.Columns)
            {
                //
                // We only want to show lock image in the name column
                //
                if (!col.Hidden)
                {
                    // This sets the column-wide CellAppearance, not just this row's cells.
                    col.CellAppearance.TextVAlign = VAlign.Middle;

                    // Only the first visible column whose key contains "NAME" gets an icon, for
                    // example "FOLDER_NAME". The break after the switch ends the loop there, so
                    // visible columns after it are not aligned by this call.
                    if (col.Key.IndexOf("NAME") > -1)
                    {
                        switch (this.WorkingStyle)
                        {
                            case SettingsWorkingStyleEnum.USER:
                                // Unlocked rows get no image here, so any image already set on the
                                // cell stays.
                                if (this.IsFolderLockedForUser(myRow))
                                {
                                    // The admin icon wins over the user icon if either admin flag
                                    // is set alongside the user lock.
                                    if (this.IsFolderLockedByAdminForNewUser(myRow) || this.IsFolderLockedByAdminForExistingUser(myRow))
                                    {
                                        gridRow.Cells[col].Appearance.Image = Resources.AdminLocked;
                                    }
                                    else
                                    {
                                        gridRow.Cells[col].Appearance.Image = Resources.UserLocked;
                                    }
                                }
                                break;
                            case SettingsWorkingStyleEnum.SYSTEM_ADMIN:
                                // Administrators see two icons side by side: the first shows the
                                // lock for new users and the second the lock for existing users. A
                                // folder locked only for new users shows AdminLocked followed by
                                // AdminNotLocked.
                                Bitmap adminLockedImg = this.IsFolderLockedByAdminForNewUser(myRow) ? Resources.AdminLocked.ToBitmap() : Resources.AdminNotLocked.ToBitmap();
                                Bitmap adminLockedImg2 = this.IsFolderLockedByAdminForExistingUser(myRow) ? Resources.AdminLocked.ToBitmap() : Resources.AdminNotLocked.ToBitmap();

                                gridRow.Cells[col].Appearance.Image = ImageHelper.CombineImages(adminLockedImg, adminLockedImg2);
                                break;
                            case SettingsWorkingStyleEnum.SINGLE_USER_ADMIN:
                                // Unlike USER style, an image is always set here, including the
                                // not-locked one.
                                Bitmap userLockedImg = this.IsFolderLockedForUser(myRow) ? Resources.UserLocked.ToBitmap() : Resources.UserNotLocked.ToBitmap();

                                gridRow.Cells[col].Appearance.Image = userLockedImg;
                                break;
                            default:
                                break;
                        }

                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// <see cref="FolderNode"/> Property
    /// </summary>
    [ComVisible(false)]
    public class FolderNodeProperty : Property
    {
        /// <summary>
        /// ResourcePrefix for string lookup
        /// </summary>
        public static string ResourcePrefix = "DBCOL_NAME_FLDR_";

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderNodeProperty"/> class. 
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        public FolderNodeProperty(string id) : base(id)
        {
            Trace.LogEnter("FolderNodeProperty", "FolderNodeProperty", "{0}", new object[] { id });
            // The name resource key is the prefix plus the id, so an id "SIZE" looks up
            // "DBCOL_NAME_FLDR_SIZE". ResourceManager.GetString returns null when no such key
            // exists. The description defaults to the name.
            this.Name = UICommonStrings.ResourceManager.GetString(ResourcePrefix + id);
            Description = Name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FolderNodeProperty"/> class. 
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="description">
        /// The description.
        /// </param>
        public FolderNodeProperty(string id, string description)
            : this(id)
        {
            Trace.LogEnter("FolderNodeProperty", "FolderNodeProperty", "{0}, {1}", new object[] { id, description });
            // The chained constructor has already set Name and Description, so this call only
            // replaces the description.
            Description = description;
        }
    }
}
