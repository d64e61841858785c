using System;
using System.Linq;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpExec.Core.UI.Resources;


namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmFolderProperties : FrmBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmFolderProperties"/> class.
        /// </summary>
        internal FrmFolderProperties(PropertyColl propertyColl)
        {
            Trace.LogEnter("FrmFolderProperties", "FrmFolderProperties");

            InitializeComponent();
            Initialize(propertyColl);
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes the specified property coll.
        /// </summary>
        /// <param name="propertyColl">The property coll.</param>
        private void Initialize(PropertyColl propertyColl)
        {
            Trace.LogEnter("FrmFolderProperties", "Initialize");

            try
            {
                // Add the properties
                if (propertyColl == null || propertyColl.Count <= 0)
                {
                    // With a null or empty collection the handlers are never attached, so neither
                    // the custom browse nor the resolved-path update is active.
                    return;
                }

                // Handlers are attached after filling the control, so change events raised while
                // properties are added never reach prop_PropertyChanged.
                propertyControl.AddProperty(propertyColl);

                // Add the custom delegates to the property control
                propertyControl.BeforeDirectoryPropertyBrowse += prop_BeforeDirectoryPropertyBrowse;
                propertyControl.PropertyChanged += prop_PropertyChanged;
            }
            catch (Exception exception)
            {
                // The error is logged and shown, but the form still opens with whatever was added
                // before the failure.
                Trace.LogError(exception);
                ErrorHelper.ShowAndLogErrorMessage(this, exception);
            }
        }

        #endregion

        #region Display





        #region ShowHelp

        /// <summary>
        /// Show help for the form.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmFolderProperties", "ShowHelp");

            //Set the Help ID
            this.HelpID = 11;

            base.ShowHelp();
        }
        #endregion

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the BeforeDirectoryPropertyBrowse event of the prop control
        /// control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.PropertyControls.Classes.FilePropertyViewEventArgs"/> instance
        /// containing the event data.</param>
        internal void prop_BeforeDirectoryPropertyBrowse(object sender, FilePropertyViewEventArgs e)
        {
            Trace.LogEnter("FrmFolderProperties", "prop_BeforeDirectoryPropertyBrowse");

            // Cancel is set whether or not the user confirmed, so the control's own browsing never
            // follows. If an exception is thrown first, Cancel stays unset.
            try
            {
                // Show directory browser window
                using (FrmPathBrowser objFrmPathBrowser = new FrmPathBrowser())
                {
                    // The browser opens on the value currently being edited.
                    objFrmPathBrowser.FullPath = e.NewValue;

                    if (objFrmPathBrowser.ShowDialog(this) == DialogResult.OK)
                    {
                        // Put the new value into the property
                        propertyControl.SetPropertyValue(e.ViewedProperty.UniqueID, objFrmPathBrowser.FullPath, true);
                        // The chosen path goes into the control directly and into e.NewValue as
                        // well.
                        e.NewValue = objFrmPathBrowser.FullPath;
                    }
                }

                // Cancel the event
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the prop control
        /// control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ValdeZa.SpeechExec.PropertyControls.Classes.ExecPropertyChangedEventArgs"/> instance containing the event data.</param>
        internal void prop_PropertyChanged(object sender, ExecPropertyChangedEventArgs e)
        {
            Trace.LogEnter("FrmFolderProperties", "prop_PropertyChanged");

            try
            {
                // A fresh typed dataset is used only to obtain the PATH column name, which is also
                // the property's UniqueID.
                DSSYSSETT.FOLDERSDataTable soundFoldersTable = new DSSYSSETT().FOLDERS;
                // Only a PATH change recalculates the companion property named "RESOLVED_" plus
                // that column name, using the trimmed value.
                Property changedProperty = e.ChangedProperty;

                // Find resolved path field
                if (changedProperty.UniqueID == soundFoldersTable.PATHColumn.ColumnName)
                {
                    // Reflect the change by a recalculation of the RESOLVED_PATH property too
                    propertyControl.SetPropertyValue("RESOLVED_" + soundFoldersTable.PATHColumn.ColumnName, DirectoryHelper.resolvePath(changedProperty.Value.Trim()));
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmFolderProperties", "btnOK_Click");

            try
            {
                // Required fields are checked first: focus moves to the first empty one and the
                // dialog stays open.
                if (!propertyControl.ValidateRequiredProperties())
                {
                    propertyControl.SelectFirstEmptyRequiredProperty();
                    return;
                }

                DSSYSSETT.FOLDERSDataTable soundFoldersTable = new DSSYSSETT().FOLDERS;
                Property property = propertyControl.getProperty(soundFoldersTable.PATHColumn.ColumnName);

                // A missing PATH property or null value leaves the path empty, and it is then
                // checked like any other value.
                string path = "";
                if (property != null && property.Value != null)
                {
                    path = DirectoryHelper.resolvePath(property.Value);
                }

                // Validation applies to the resolved form of the path, not the raw entry, and
                // editing reopens on PATH.
                if (!DirectoryHelper.validateUNCPath(path))
                {
                    MessageBox.Show(this, UICommon.Resources.UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    propertyControl.EditProperty(soundFoldersTable.PATHColumn.ColumnName);

                    return;
                }

                // btnOK has no designer DialogResult, so this assignment after both checks is what
                // closes the dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the property coll.
        /// </summary>
        /// <value>The property coll.</value>
        internal PropertyColl PropertyColl
        {
            // Callers read the edited properties through this after the dialog returns OK.
            get { return propertyControl.Properties; }
        }

        #endregion

    }
}
