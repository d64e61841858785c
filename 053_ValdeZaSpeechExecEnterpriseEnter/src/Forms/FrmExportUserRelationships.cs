/*
 * Dialog that exports user relationships to a delimited .csv file. Initialize picks the default
 * delimiter from the current culture, scales the browse image and error icon for DPI, and
 * validates the starting path. Every later text change re-validates, and OK stays disabled while
 * the path is invalid. Browse fills the text box from a save dialog. OK runs the exporter on a
 * BackgroundWorker behind a modal marquee progress form, then shows an error and keeps the dialog
 * open on failure, or closes the dialog on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserRelationshipManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal partial class FrmExportUserRelationships : FrmBase
    {
        #region Data members

        /// <summary>
        /// Maps each radio-button choice to the character written between fields; both Initialize
        /// and the Delimiter property look up values here.
        /// </summary>
        private static readonly Dictionary<DelimiterType, string> Delimiters = new Dictionary<DelimiterType, string>
                                                                                  {
                                                                                      {DelimiterType.Comma, ","},
                                                                                      {DelimiterType.Semicolon, ";"}
                                                                                  };
        /// <summary>
        /// Created and configured on the first Browse click; later clicks skip the setup while this
        /// field is non-null.
        /// </summary>
        private SaveFileDialog _saveFileDialog;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmExportUserRelationships"/> class.
        /// </summary>
        internal FrmExportUserRelationships()
        {
            Trace.LogEnter("FrmExportUserRelationships", "FrmExportUserRelationships");

            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Initialize, show help

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void Initialize()
        {
            Trace.LogEnter("FrmExportUserRelationships", "Initialize");

            // Comma is preselected only when the culture's list separator is exactly ","; any
            // other separator, such as ";", selects semicolon instead.
            radComma.Checked = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator == Delimiters[DelimiterType.Comma];
            radSemicolon.Checked = !radComma.Checked;

            //apply dpi
            float scaleFactor = DpiHelper.GetScaleFactor(true);
            Size imageSize = btnBrowse.ImageSize;
            // The designer's 20x20 image size is multiplied by the scale factor and truncated,
            // e.g. 1.5 gives 30x30.
            btnBrowse.ImageSize = new Size((int)(imageSize.Width * scaleFactor), (int)(imageSize.Height * scaleFactor));

            // The error icon is rebuilt at 16 pixels times the scale factor, e.g. 20x20 at a scale
            // of 1.25.
            Bitmap errorBitmap = new Bitmap(errorProvider.Icon.ToBitmap(),  new Size((int)(16 * scaleFactor), (int)(16 * scaleFactor)));
            errorProvider.Icon = Icon.FromHandle(errorBitmap.GetHicon());

            // Runs once at start-up, so the error mark and OK's enabled state match the initial
            // text before the user types.
            ValidateFilePath();
        }

        private void ValidateFilePath()
        {
            Trace.LogEnter("FrmExportUserRelationships", "ValidateFilePath");

            // Null is treated as empty and surrounding spaces are removed, so padding alone does
            // not fail validation.
            string filePath = (txtFilePath.Text ?? "").Trim();

            // Both the path check and a non-blank file name are required, so a path with no
            // file-name part is rejected.
            if (!DirectoryHelper.validateUNCPath(filePath) || String.IsNullOrWhiteSpace(DirectoryHelper.getFileNameWithoutExtension(filePath)))
            {
                // Shows the error mark beside the text box and disables OK, so the export cannot
                // start with this path.
                CommonErrorHelper.SetErrorProvider(errorProvider, txtFilePath, UICommonStrings.ERROR_DIR_OR_FILE_PATH_IS_INVALID, ErrorIconAlignment.MiddleLeft, 5);
                btnOK.Enabled = false;
            }
            else
            {
                CommonErrorHelper.ClearErrorProvider(errorProvider, txtFilePath);
                btnOK.Enabled = true;
            }
        }

        #endregion

        #region Event handlers

        private void txtFilePath_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmExportUserRelationships", "txtFilePath_TextChanged");

            // Re-validates on every edit, including the edit made when Browse writes a chosen file
            // name.
            ValidateFilePath();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmExportUserRelationships", "btnBrowse_Click");

            if (_saveFileDialog == null)
            {
                _saveFileDialog = new SaveFileDialog();
                _saveFileDialog.CheckPathExists = true;
                _saveFileDialog.CheckFileExists = false;
                _saveFileDialog.RestoreDirectory = false;
                // Until a usable path is typed, the dialog opens in the user's Documents folder.
                _saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);                
                _saveFileDialog.Filter = EMStrings.COMMA_SEPARATED_TEXT_FILES_FILTER;
            }

            // When the typed path is valid, the dialog starts in that path if it is an existing
            // directory, otherwise in its parent directory if that exists; if neither exists, the
            // previous folder is kept.
            if (DirectoryHelper.validateUNCPath(txtFilePath.Text))
            {
                if (DirectoryHelper.directoryExistsWithTimeout(txtFilePath.Text))
                {
                    _saveFileDialog.InitialDirectory = txtFilePath.Text; 
                }
                else if (DirectoryHelper.directoryExistsWithTimeout(DirectoryHelper.getDirectory(txtFilePath.Text)))
                {
                    _saveFileDialog.InitialDirectory = DirectoryHelper.getDirectory(txtFilePath.Text);
                }
            }

            using (_saveFileDialog)
            {
                if (_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writing the chosen name raises TextChanged, which validates it and updates
                    // OK.
                    txtFilePath.Text = _saveFileDialog.FileName;  
                }
            }
        }
        private void btnOK_Click(object sender, EventArgs eventArgs)
        {
            Trace.LogEnter("FrmExportUserRelationships", "btnOK_Click");

            // Captured by the lambdas and set in RunWorkerCompleted before ShowDialog returns, so
            // it holds the result when checked after the using block.
            bool errorOccured = false;

            using (FrmProgress frmProgress = new FrmProgress())
            {
                frmProgress.Text = EMStrings.TEXT_EXPORTING_USER_RELATIONSHIPS;
                frmProgress.IsProgressTextVisible = false;
                frmProgress.IsProgressVisible = true;
                frmProgress.IsProgressMarquee = true;
                frmProgress.IsCancelVisible = false;

                // The worker is created and started from the progress form's SecondPaint handler,
                // so the export begins only once that event fires while the modal progress form is
                // showing.
                frmProgress.SecondPaint += (se, ea) =>
                                                 {
                    BackgroundWorker backgroundWorker = new BackgroundWorker();

                    backgroundWorker.DoWork += (s, e) =>
                                                {
                        // The exporter receives the selected delimiter and the path normalized to
                        // end in .csv.
                        UserRelationshipExporter exporter = new UserRelationshipExporter(Delimiter, FilePath);
                        exporter.ExportRelationships();
                    };
                    backgroundWorker.RunWorkerCompleted += (s, e) =>
                                                       {

                                                           // An exception thrown in DoWork arrives here in
                                                           // e.Error instead of propagating, so it is reduced
                                                           // to this flag.
                                                           errorOccured = e.Error != null;

                                                           // Closing the progress form ends its ShowDialog
                                                           // call, which lets the result check below run.
                                                           frmProgress.Close();
                                                       };

                    backgroundWorker.RunWorkerAsync();
                };

                frmProgress.ShowDialog(this);
            }

            // On failure the message names the target path and this dialog stays open so another
            // path can be tried.
            if (errorOccured)
            {
                MessageBox.Show(this, String.Format(CommonErrorStrings.ERROR_FILE_COULD_NOT_BE_CREATED, FilePath), CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {                
                this.Close();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the delimiter.
        /// </summary>
        private string Delimiter
        {
            // Semicolon is used whenever the comma button is not checked.
            get { return radComma.Checked ? Delimiters[DelimiterType.Comma] : Delimiters[DelimiterType.Semicolon]; }
        }

        /// <summary>
        /// Gets the file path
        /// </summary>
        private string FilePath
        {
            get
            {
                string filePath = txtFilePath.Text.Trim();

                // Appends ".csv" unless the text already ends with it, e.g. "C:\exp\rel" becomes
                // "C:\exp\rel.csv". The check is case-sensitive, so "rel.CSV" becomes
                // "rel.CSV.csv".
                return filePath.EndsWith(".csv") ? filePath : filePath + ".csv";
            }
        }

        #endregion
    }
}
