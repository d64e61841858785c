using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using Infragistics.Win;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    /// <summary>
    /// This form is used to let user to input a file name to save.
    /// </summary>
    public partial class FrmFileSave : FrmBase
    {
        /// <summary>
        /// Delegate of check whether file path is valid.
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="errorMessage">error message</param>
        /// <returns>if true means valid else false means invalid.</returns>
        public delegate bool FilePathValidator(string filePath, out string errorMessage);

        private FilePathValidator m_dlgtFilePathChecker = null;

        private string m_sPath = "";
        private string m_sFilter = "";
        
        /// <summary>
        /// The saveFileDialog of the form.
        /// </summary>
        private SaveFileDialog m_dlgSaveFile = null;
        private bool m_bOverwritePrompt = true;

        public FrmFileSave(string formTitle, string pathTitle)
        {
            Trace.LogEnter("FrmFileSave", "FrmFileSave", "{0}, {1}", formTitle, pathTitle);
            InitializeComponent();
            FormTitle = formTitle;

            PathTitle = pathTitle;
            this.btnOK.Text = CommonStrings.OK;
            this.btnCancel.Text = CommonStrings.CANCEL;
            llblBrowse.Text = CommonStrings.BROWSE;
            // The empty starting text keeps OK disabled until the user types or browses.
            FilePath = "";
            this.btnOK.Enabled = false;

            ToolTipHelper.CreateToolTip(lblPath);
            ToolTipHelper.CreateToolTip(txtPath);

            // In case of high DPI machine btnOK in default font cut off. To resolve this
            // maximize height of form to 171 scaled for high DPI machine.
            float dpiFactor = DpiHelper.GetScaleFactor(true);
            // For example, a factor of 1.5 gives a limit of 1500 x 256 pixels.
            MaximumSize = new System.Drawing.Size((int)(1000 * dpiFactor), (int)(171 * dpiFactor));
        }

        #region properties
        public string FilePath
        {
            get { return m_sPath; }
            set 
            {
                m_sPath = value;
                txtPath.Text = value;
            }
        }

        public string Filter
        {
            get { return m_sFilter; }
            set { m_sFilter = value; }
        }

        public bool OverwritePrompt
        {
            get { return m_bOverwritePrompt; }
            set { m_bOverwritePrompt = value; }
        }
        
        public FilePathValidator FilePathChecker
        {
            get { return m_dlgtFilePathChecker; }
            set { m_dlgtFilePathChecker = value; }
        }

        public string FormTitle
        {
            set { Text = value; }
        }

        public string PathTitle
        {
            set { lblPath.Text = value; }
        }
        #endregion

        private void FrmFileSave_Shown(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmFileSave", "FrmFileSave_Shown");
            m_dlgSaveFile = new SaveFileDialog();
            // Filter is copied here only once, so it must be set before the form is shown. Later
            // changes reach only the extension logic.
            m_dlgSaveFile.Filter = Filter;


            // We need to do the overwrite check through MS Windows overwrite confirmation while OverwritePrompt is enabled 
            // We can do this by setting CheckFileExists = CheckPathExists = Overwriteprompt = false and RestoreDirectory = true;
            // http://connect.microsoft.com/VisualStudio/feedback/details/94311/opensavefiledialog-confirm-file-overwrite-not-remember-last-folder#
            m_dlgSaveFile.CheckFileExists = false;
            m_dlgSaveFile.CheckPathExists = false;
            // Overwrite confirmation is left to btnOK_Click, which asks only when OverwritePrompt
            // is true.
            m_dlgSaveFile.OverwritePrompt = false;
            m_dlgSaveFile.RestoreDirectory = true;
        }

        private void txtPath_ValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmFileSave", "txtPath_ValueChanged");
            // Any non-empty text, even spaces, enables OK. The path itself is checked on click.
            btnOK.Enabled = !string.IsNullOrEmpty(txtPath.Text);
        }

        /// <summary>
        /// To perform the browse button click action.
        /// </summary>
        /// <param name="sender">The object of the control.</param>
        /// <param name="e">Event arguments.</param>
        private void llblBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmFileSave", "llblBrowse_Click");
            try
            {
                if (m_dlgSaveFile.ShowDialog() == DialogResult.OK)
                {
                    FilePath = m_dlgSaveFile.FileName;
                    // Browsing never asks about overwriting; that happens on OK.
                    UpdateFileExtensionByFilterIfNeeded();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// To perform the ok button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmFileSave", "btnOK_Click");

            String sMessage = "";
            // The checker is optional. When set it runs first, and a false result keeps the dialog
            // open and shows its message.
            if (FilePathChecker != null && !FilePathChecker(txtPath.Text, out sMessage))
            {
               MessageBox.Show(sMessage, CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
               return;
            }

            // The path is accepted if either IsPath call succeeds.
            if (!RegExHelper.IsPath(txtPath.Text, true, false) && !RegExHelper.IsPath(txtPath.Text, true, true)) //SPCHEXC-5308 - While we are giving relative path the "IsPath" method not handling
            {
                MessageBox.Show(string.Format(CommonStrings.MESSAGE_ERROR_INVALID_FILE_PATH, txtPath.Text), CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The extension is added before the existence check so the overwrite prompt tests the
            // final file name. The custom checker above sees the text as typed, without it.
            UpdateFileExtensionByFilterIfNeeded();

            if (OverwritePrompt && System.IO.File.Exists(txtPath.Text) && 
                MessageBox.Show(Resources.UICommonStrings.WARNING_FILE_OVERWRITE, CommonStrings.CONFIRMATION, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            // FilePath is committed only after every check passes. Any early return leaves the
            // form open and FilePath unchanged.
            FilePath = txtPath.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void UpdateFileExtensionByFilterIfNeeded()
        {
            try
            {
                // A null or empty Filter leaves the typed path as it is.
                if (!string.IsNullOrEmpty(Filter))
                {
                    String inputFileExtension = System.IO.Path.GetExtension(txtPath.Text);
                    
                    string anyFilter = ".*";

                    string filterExtensions = "";
                    string extension;
                    bool extensionMatched = false;
                    string[] splits = Filter.Split('|');

                    // Filter strings alternate description|pattern, so odd indexes hold the
                    // patterns. For example, "Audio|*.dss|All files|*.*" gives "*.dss" and "*.*".
                    // The loop stops at the first pattern whose extension is ".*" or equals the
                    // typed extension. The comparison uses ==, so case must match.
                    for (int i = 1; i < splits.Length; i += 2)
                    {
                        extension = System.IO.Path.GetExtension(splits[i]);
                        if (extension == anyFilter || inputFileExtension == extension) // matches with .* OR value exist in filter
                        {
                            extensionMatched = true;
                            break;
                        }
                        else
                        {
                            if (filterExtensions.Length != 0)
                            {
                                filterExtensions += " ";
                            }
                            filterExtensions += extension;
                        }
                    }

                    if (!extensionMatched)
                    {
                        // When no pattern matched, the first pattern's extension is appended, so
                        // "C:\rec\memo" with "*.dss" listed first becomes "C:\rec\memo.dss". A
                        // Filter without '|' makes splits[1] throw; the catch below logs it and
                        // leaves the text unchanged.
                        extension = System.IO.Path.GetExtension(splits[1]);
                        if (extension != anyFilter) // not matches with .*
                        {
                            txtPath.Text += extension;
                        }
                        extensionMatched = true;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }
    }
}
