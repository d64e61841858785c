/*
 * Shows a grid of dictation files picked for import, bound to the DPMFILES table of a DSDPMDL
 * dataset. browseForFiles opens a multi-select dialog and passes the chosen paths to
 * addBrowsedFilesToDS. That method queues a thread-pool worker to read each file's dictation
 * properties while a modal progress window is shown. The worker builds rows and hands them to the
 * UI thread through addNewRowsToDS, which skips rows that break a table constraint. Adding,
 * changing or deleting rows raises FileListCountChanged, selecting exactly one row enables the
 * playback panel, and SelectedFiles returns the file spec of every current row.
 */
#pragma warning disable 1570, 1591

namespace ValdeZa.SpeechExec.Worklist.Controls.Import
{
    using System;
    using System.IO;
    using System.Data;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Threading;

    using Infragistics.Win.Misc;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using ValdeZa.SpeechExec.Worklist.Forms;
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.EventHandling;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Worklist.Controllers;
    using ValdeZa.SpeechExec.Worklist.Helpers;
    using ValdeZa.SpeechExec.Worklist.Resources;
    using ValdeZa.SpeechExec.DictController;
    using ValdeZa.SpeechExec.UICommon;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.UICommon.UIHelper;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.UICommon.Controls.Playback;

    /// <summary>
    /// summary description for ImportPanel.
    /// </summary>
    public class ImportPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Private members
        /// </summary>
        private DSDPMDL m_dsFiles;
        private UltraButton btnBrowse;
        /// <summary>
        /// Bound to m_dsFiles.DPMFILES in InitializeComponent, so rows added to that table appear
        /// here.
        /// </summary>
        private ExecUltraGrid griFiles;
        private System.Windows.Forms.GroupBox grpFiles;
        /// <summary>
        /// Designer component container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private PlaybackPanel playbackPanel;
        /// <summary>
        /// Static, so the last browsed folder is shared by every ImportPanel in the process. It
        /// stays null until the first browse that returns files.
        /// </summary>
        private static string m_lastSourcePath = null;

        /// <summary>
        /// Event will be raised each time the file list changed
        /// </summary>
        internal event EventHandler FileListCountChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        public ImportPanel()
        {
            Trace.LogEnter("ImportPanel", "ImportPanel");
            InitializeComponent();          
            if (this.DesignMode)
            {
                return;
            }

            // The shared grid template is copied first, so the column settings made below are
            // applied on top of it.
            TemplateFormWrapper.I.CopyGridTemplate(griFiles);

            //tweak UI components
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnBrowse);
            btnBrowse.Appearance.Image = WLResources.AddNewFiles;            
            // Puts the button's right edge on the group box's right edge.
            btnBrowse.Left = grpFiles.Right - (btnBrowse.Width);            

            ValdeZa.SpeechExec.UICommon.UIHelper.GridHelper.setGridDBColumnCaptions(griFiles, UICommonStrings.ResourceManager);
            UltraGridLayout layout = this.griFiles.DisplayLayout;
            layout.Override.TipStyleCell = TipStyle.ShowAlways;
            DSDPMDL.DPMFILESDataTable tableFiles = this.m_dsFiles.DPMFILES;

            // RowChanged is routed to the same handler as RowDeleted, because adding a row fires
            // RowChanged; listeners therefore hear about additions as well as deletions.
            tableFiles.RowDeleted +=new DataRowChangeEventHandler(IMPORTFILE_RowDeleted);
            tableFiles.RowChanged +=new DataRowChangeEventHandler(IMPORTFILE_RowDeleted);

            UltraGridColumn colEncrypted = layout.Bands[0].Columns[tableFiles.DPMDL_ISENCRYPTEDColumn.ColumnName];
            colEncrypted.Hidden = false;
            colEncrypted.CellActivation = Activation.AllowEdit;
            colEncrypted.Header.Caption = WLStrings.SR_EXCL_REASON_ENCRYPTED_FILE;
            colEncrypted.Header.Appearance.Image = WLResources.ColumnDictationEncrypted;
            colEncrypted.Header.Appearance.ImageHAlign = HAlign.Center;
            colEncrypted.Header.Appearance.ForeColor= Color.Transparent;
            try
            {
                // Fixes the column to one width derived from the header icon, for example a 16 px
                // icon gives (int)(16 × 2.3) + 10 = 36 + 10 = 46. Setting MinWidth and MaxWidth to
                // the same value stops the user resizing it. If the header image is missing, the
                // cast or Width throws, and the column keeps its designer width.
                colEncrypted.Width = colEncrypted.MinWidth = colEncrypted.MaxWidth = (int)(((Image)colEncrypted.Header.Appearance.Image).Width * 2.3f) + 10;
            }
            catch
            {
            }

            // Maps false to no image and true to the encrypted icon. With DisplayIcon, an
            // unencrypted file shows an empty cell and an encrypted one shows only the icon.
            ValueList vl = new ValueList();
            ValueListItem vli = vl.ValueListItems.Add(false);
            vli.Appearance.Image = null;
            vli = vl.ValueListItems.Add(true);
            try
            {
                vli.Appearance.Image = WLResources.ColumnDictationEncrypted;
                vli.Appearance.ImageHAlign = HAlign.Center;
            }
            catch
            {
            }
            vl.DisplayStyle = ValueListDisplayStyle.DisplayIcon;
            colEncrypted.ValueList = vl;

            layout.Bands[0].Columns[tableFiles.DPMDL_FILENAMEColumn.ColumnName].PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
            layout.Bands[0].Columns[tableFiles.DPMDL_DICTLENGTHColumn.ColumnName].PerformAutoResize(PerformAutoSizeType.VisibleRows, true);
            // EllipsisPath shortens long directory paths in the middle, so both the start and the
            // end of the path stay visible.
            layout.Bands[0].Columns[tableFiles.DPMDL_FILEDIRECTORYColumn.ColumnName].CellAppearance.TextTrimming = TextTrimming.EllipsisPath;

            //hide unnecessary columns
            layout.Bands[0].Columns[tableFiles.DPMDL_TODOWNLOADColumn.ColumnName].Hidden = true;
            layout.Bands[0].Columns[tableFiles.DPMDL_FILESPECColumn.ColumnName].Hidden = true;
            layout.Bands[0].Columns[tableFiles.DPMDL_SPECINSTR_FILENAMEColumn.ColumnName].Hidden = true;
            layout.Bands[0].Columns[tableFiles.DPMDL_AUTOINCREMENTColumn.ColumnName].Hidden = true;
            layout.Bands[0].Columns[tableFiles.DPMDL_ISFILELONGERTHANMAXColumn.ColumnName].Hidden = true;
            layout.Bands[0].Columns[tableFiles.DPMDL_SENDTOSRColumn.ColumnName].Hidden = true;
            layout.Bands[0].Columns[tableFiles.DPMDL_DESTINATIONFOLDERColumn.ColumnName].Hidden = true;

            // The play button passes a flag that chooses the dictation or its special instruction;
            // stop goes straight to the shared PlayStopToggleHelper.
            this.playbackPanel.CommonPlayButtonClick += new TemplatedVoidDelegate<bool>(OnCommonPlayBtnClick);
            this.playbackPanel.StopPlayback += new VoidDelegate(PlayStopToggleHelper.stop);

            this.playbackPanel.Initialize(false);
        }

        #region properties

        /// <summary>
        /// Used in importing only.
        /// Get all file specifications in the list
        /// </summary>
        internal string[] SelectedFiles
        {
            get
            {
                // Select() with no filter returns only current rows, so deleted rows not yet
                // accepted are left out. An empty table gives an empty array.
                DataRow[] rows = this.m_dsFiles.DPMFILES.Select();
                string[] specs = new string[rows.Length];
                DSDPMDL.DPMFILESRow filesRow = null;
                for (int i = 0; i < rows.Length; i++)
                {
                    filesRow = rows[i] as DSDPMDL.DPMFILESRow;
                    specs[i] = filesRow.DPMDL_FILESPEC;
                }
                return specs;
            }
        }

        #endregion

        #region event handlers

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("ImportPanel", "btnBrowse_Click");
            browseForFiles();
        }

        private void griFiles_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter("ImportPanel", "griFiles_BeforeRowsDeleted");
            // Turns off the grid's own delete confirmation, so the selected rows are removed
            // without a prompt.
            e.DisplayPromptMsg = false;
        }

        private void griFiles_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("ImportPanel", "griFiles_AfterSelectChange");
            // Playback is offered only when exactly one row is selected as a row. No selection,
            // several rows or a cell selection disable the whole playback group.
            if (e.Type == typeof(UltraGridRow) && griFiles.SelectedRows.Count == 1)
            {
                playbackPanel.PlaybackGroupEnabled = true;
                bool playDictEnabled = false;
                bool playInstrEnabled = false;
                
                DSDPMDL.DPMFILESRow row = griFiles.SelectedDataRow as DSDPMDL.DPMFILESRow;
                // Both buttons stay disabled unless the dictation file exists on disk.
                if (row != null && DirectoryHelper.CommonFastFileExists(row.DPMDL_FILESPEC, FileExistsCheckMethod.FileExists))
                {
                    // Dragon dictations depend on IsDraPlayEnabled and never enable instruction
                    // playback.
                    if (DirectoryHelper.IsDragonDictation(row.DPMDL_FILESPEC))
                    {
                        playDictEnabled = PlayStopToggleHelper.IsDraPlayEnabled();
                    }
                    else
                    {
                        playDictEnabled = true;
                        // For other files, dictation playback is always allowed. Instruction
                        // playback is allowed only if the instruction file exists; the worker
                        // stores an empty string when there is none.
                        playInstrEnabled = DirectoryHelper.CommonFastFileExists(row.DPMDL_SPECINSTR_FILENAME, FileExistsCheckMethod.FileExists);
                    }
                }
                playbackPanel.PlayDictationEnabled = playDictEnabled;
                playbackPanel.PlayInstructionEnabled = playInstrEnabled;
            }
            else
            {
                playbackPanel.PlaybackGroupEnabled = false;
            }
        }

        private void OnCommonPlayBtnClick(bool specialInst)
        {

            Trace.LogEnter("ImportPanel", "OnCommonPlayBtnClick", "{0}", specialInst);
            DSDPMDL.DPMFILESRow row = griFiles.SelectedDataRow as DSDPMDL.DPMFILESRow;
            // Does nothing when no data row is selected.
            if (row != null)
            {
                PlayStopToggleHelper.playSelectedDictation(row.DPMDL_FILESPEC, specialInst);
            }
        }

        private void btnBrowse_SizeChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("ImportPanel", "btnBrowse_SizeChanged");
            // Places the button 10 px past the grid's right edge minus its width, measured against
            // the grid rather than the group box.
            btnBrowse.Left = griFiles.Width - btnBrowse.Width + 10;
        }

        private void addBrowsedFilesToDS(string[] arrFiles)
        {
            Trace.LogEnter("ImportPanel", "addBrowsedFilesToDS");

            ImportBrowsedFilesThreadParam param = new ImportBrowsedFilesThreadParam();
            param.FileSpecs = arrFiles;

            // The work item is queued before ShowDialog. ShowDialog blocks here but keeps pumping
            // messages, so the worker's Invoke into addNewRowsToDS can run on this thread while
            // the dialog is open. The using block disposes the form once the dialog returns.
            using (FrmProgressWindow frmImportProgress = new FrmProgressWindow())
            {
                // The worker reads ProgressCallback and BeginEndCallback from this parameter
                // object.
                param.CallbackObject = frmImportProgress;

                frmImportProgress.Text = WLStrings.PROGRESS_TITLE_PROCESSING_FOR_IMPORT;
                ThreadPool.QueueUserWorkItem(this.addBrowsedFilesToDSinThread, param);

                frmImportProgress.ShowDialog(this.FindForm());
            }
        }

        private void addBrowsedFilesToDSinThread(Object oThreadParam)
        {
            Trace.LogEnter("ImportPanel", "addBrowsedFilesToDSinThread");
            ImportBrowsedFilesThreadParam param = oThreadParam as ImportBrowsedFilesThreadParam;
            // The range is the total number of selected paths. Instruction files and rejected
            // files are skipped without an Increment, so with five paths of which one is an
            // instruction, progress stops at 4 of 5.
            param.ProgressCallback.Begin(0, param.FileSpecs.Length);
            try
            {
                IDictationProperty dictProp;
                DSDPMDL.DPMFILESRow row;
                ArrayList newRowList = new ArrayList(param.FileSpecs.Length);
                foreach (string fileSpec in param.FileSpecs)
                {
                    // Instruction files are not listed on their own; they are reached through the
                    // SpecialInstructionFileName of their dictation.
                    if (DictContWrapper.isSpecInstrFile(fileSpec))
                    {
                        continue;
                    }
                    param.ProgressCallback.SetProgressLabel(fileSpec);

                    dictProp = DictContWrapper.getDictationPropertyObject(fileSpec);
                    // Drops unreadable files and files whose state is one of the two instruction
                    // states.
                    if (dictProp == null || dictProp.State == enDictationState.InstructionDownloaded || dictProp.State == enDictationState.InstructionMaxLengthExceeded)
                    {
                        continue;
                    }
                    // A detached row is created on the worker thread; it joins the table only
                    // later, on the UI thread.
                    row = this.m_dsFiles.DPMFILES.NewDPMFILESRow();

                    row.DPMDL_FILESPEC = dictProp.DictationFileName;
                    row.DPMDL_SPECINSTR_FILENAME = (dictProp.SpecialInstructionFileName == null) ? "" : dictProp.SpecialInstructionFileName;
                    row.DPMDL_FILENAME = DirectoryHelper.getFileName(dictProp.DictationFileName);
                    row.DPMDL_FILEDIRECTORY = DirectoryHelper.getDirectory(dictProp.DictationFileName);
                    row.DPMDL_ISENCRYPTED = dictProp.Encrypted;

                    // If the length conversion throws, DICTLENGTH keeps its column default and the
                    // row is still added.
                    try
                    {
                        row.DPMDL_DICTLENGTH = DateHelper.intMillisecToTimeSpanSecondRounded(dictProp.DictationLength);
                    }
                    catch
                    {
                    }
                    newRowList.Add(row);

                    param.ProgressCallback.Increment(1);
                }
                DSDPMDL.DPMFILESRow[] arrNewRows = new DSDPMDL.DPMFILESRow[newRowList.Count];
                newRowList.CopyTo(arrNewRows);

                // Rows are collected first and handed over in one batch, so the UI thread is
                // entered once rather than once per file.
                addNewRowsToDS(arrNewRows);
            }
            finally
            {
                // The progress window is ended in finally, so it also ends when an exception
                // escapes the loop.
                param.BeginEndCallback.End();
            }
        }

        private delegate void DelAddNewRowsToDS(DSDPMDL.DPMFILESRow[] arrNewRows);
        private void addNewRowsToDS(DSDPMDL.DPMFILESRow[] arrNewRows)
        {
            // Invoke blocks the worker until the UI thread has added the rows. The call re-enters
            // this method on the UI thread, where InvokeRequired is false.
            if (this.InvokeRequired)
            {
                this.Invoke(new DelAddNewRowsToDS(this.addNewRowsToDS), new object[] { arrNewRows });
            }
            else
            {
                foreach (DSDPMDL.DPMFILESRow row in arrNewRows)
                {
                    try
                    {
                        // A row that breaks a table constraint, such as a file already in the
                        // list, is skipped, and the rest of the batch is still added.
                        this.m_dsFiles.DPMFILES.AddDPMFILESRow(row);
                    }
                    catch (System.Data.ConstraintException)
                    {
                        //catch without doing anything, in order to
                        //ignore adding of existing files
                    }
                }
            }
        }

        #endregion event handlers

        #region public interface

        /// <summary>
        /// Browse for file specifications of dictations or instructions using open file dialog window
        /// </summary>
        internal void browseForFiles()
        {
            Trace.LogEnter("ImportPanel", "browseForFiles");

            // The helper is built from the user settings; SaveLastBrowsedPath below writes the
            // chosen folder back through it.
            CommonFileDialogHelper browseDlgHelper = new CommonFileDialogHelper(UserSettController.I.SettingsObject);
            using (OpenFileDialog dlgFileBrowse = browseDlgHelper.getOpenFileDialogMultiSelect())
            {
                dlgFileBrowse.Filter = WLStrings.IMPORT_FILE_FILTERS;

                // if previous browse destination available - restore initial path
                if (Directory.Exists(m_lastSourcePath))
                {
                    dlgFileBrowse.InitialDirectory = m_lastSourcePath;
                }

                if (dlgFileBrowse.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        if (dlgFileBrowse.FileNames != null && dlgFileBrowse.FileNames.Length > 0)
                        {
                            // Stores the folder of the first selected file with a trailing
                            // backslash, for the next browse in this process.
                            m_lastSourcePath = DirectoryHelper.addMissingBackslash(Path.GetDirectoryName(dlgFileBrowse.FileNames[0]));                            
                        }
                        
                        // This call returns only after the progress dialog closes, so the new rows
                        // are already in the table when the grid is checked below.
                        addBrowsedFilesToDS(dlgFileBrowse.FileNames);

                        // Select first item to enable button availability
                        if (griFiles.Rows.Count > 0)
                        {
                            // Selecting the first row raises AfterSelectChange, which enables
                            // playback for it.
                            griFiles.Rows[0].Selected = true;
                        }
                        try
                        {
                            // Save the last browsed folder
                            browseDlgHelper.SaveLastBrowsedPath(DirectoryHelper.getDirectory(dlgFileBrowse.FileNames[0]));
                        }
                        catch (Exception ex)
                        {
                            // A failure to save the folder is logged only at debug level and does
                            // not stop the import.
                            Trace.LogDebug(ex);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex.Message, null);
                    }
                    finally
                    {
                        // Runs even after an error. It commits the added rows so they count as
                        // unchanged, and it removes deleted rows from the table.
                        this.m_dsFiles.AcceptChanges();

                        this.griFiles.Focus();
                    }
                }
            }
        }

        #endregion

        #region overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("ImportPanel", "Dispose", "{0}", disposing);
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region delegates

        /// <summary>
        /// Adds no members. The FileSpecs, CallbackObject and callback properties used by the
        /// worker come from ProgressOpThreadParamBase.
        /// </summary>
        private class ImportBrowsedFilesThreadParam : ProgressOpThreadParamBase
        {
            public ImportBrowsedFilesThreadParam()
            { }
        }
        #endregion

        #region events raise
        protected virtual void OnFileListCountChanged()
        {
            Trace.LogEnter("ImportPanel", "OnFileListCountChanged");
            // Skipped when nothing has subscribed.
            if (FileListCountChanged != null)
            {
                FileListCountChanged(this, EventArgs.Empty);
            }
        }
        #endregion events raise

        #region events internal
        /// <summary>
        /// Handles both RowDeleted and RowChanged, as wired in the constructor.
        /// </summary>
        private void IMPORTFILE_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            Trace.LogEnter("ImportPanel", "IMPORTFILE_RowDeleted");
            OnFileListCountChanged();
        }
        #endregion events raise

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPanel));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DPMFILES", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_TODOWNLOAD");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_ISENCRYPTED");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_FILESPEC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_FILENAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_DICTLENGTH");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_SPECINSTR_FILENAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_AUTOINCREMENT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_ISFILELONGERTHANMAX");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DPMDL_FILEDIRECTORY");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.m_dsFiles = new ValdeZa.SpeechExec.Worklist.Forms.DSDPMDL();
            this.btnBrowse = new Infragistics.Win.Misc.UltraButton();
            this.grpFiles = new System.Windows.Forms.GroupBox();
            this.playbackPanel = new ValdeZa.SpeechExec.UICommon.Controls.Playback.PlaybackPanel();
            this.griFiles = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_dsFiles)).BeginInit();
            this.grpFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // m_dsFiles
            // 
            this.m_dsFiles.DataSetName = "DSIMPORT";
            this.m_dsFiles.Locale = new System.Globalization.CultureInfo("en-US");
            this.m_dsFiles.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnBrowse.SizeChanged += new System.EventHandler(this.btnBrowse_SizeChanged);
            // 
            // grpFiles
            // 
            this.grpFiles.Controls.Add(this.playbackPanel);
            this.grpFiles.Controls.Add(this.griFiles);
            this.grpFiles.Controls.Add(this.btnBrowse);
            resources.ApplyResources(this.grpFiles, "grpFiles");
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.TabStop = false;
            // 
            // playbackPanel
            // 
            resources.ApplyResources(this.playbackPanel, "playbackPanel");
            this.playbackPanel.Name = "playbackPanel";
            // 
            // griFiles
            // 
            resources.ApplyResources(this.griFiles, "griFiles");
            this.griFiles.AutoApplySorting = true;
            this.griFiles.DataSource = this.m_dsFiles.DPMFILES;
            ultraGridColumn19.Header.VisiblePosition = 0;
            ultraGridColumn19.Width = 17;
            ultraGridColumn20.Header.VisiblePosition = 1;
            ultraGridColumn20.Width = 17;
            ultraGridColumn21.Header.VisiblePosition = 2;
            ultraGridColumn21.Width = 8;
            ultraGridColumn22.Header.VisiblePosition = 3;
            ultraGridColumn22.Width = 8;
            ultraGridColumn23.Header.VisiblePosition = 4;
            ultraGridColumn23.Width = 12;
            ultraGridColumn24.Header.VisiblePosition = 5;
            ultraGridColumn24.Width = 20;
            ultraGridColumn25.Header.VisiblePosition = 6;
            ultraGridColumn25.Width = 17;
            ultraGridColumn26.Header.VisiblePosition = 7;
            ultraGridColumn26.Width = 21;
            ultraGridColumn27.Header.VisiblePosition = 8;
            ultraGridColumn27.Width = 89;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27});
            resources.ApplyResources(ultraGridBand1, "ultraGridBand1");
            this.griFiles.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.griFiles.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.griFiles.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            this.griFiles.DisplayLayout.Override.CellAppearance = appearance1;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.griFiles.DisplayLayout.Override.RowAppearance = appearance2;
            this.griFiles.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.griFiles.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.griFiles.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.ShowAlways;
            this.griFiles.GridLinesVisible = false;
            this.griFiles.Name = "griFiles";
            this.griFiles.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griFiles_AfterSelectChange);
            this.griFiles.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.griFiles_BeforeRowsDeleted);
            this.griFiles.AfterColPosChanged += new Infragistics.Win.UltraWinGrid.AfterColPosChangedEventHandler(this.griFiles_AfterColPosChanged);
            // 
            // ImportPanel
            // 
            this.Controls.Add(this.grpFiles);
            this.Name = "ImportPanel";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ((System.ComponentModel.ISupportInitialize)(this.m_dsFiles)).EndInit();
            this.grpFiles.ResumeLayout(false);
            this.grpFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.griFiles)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Keeps the encrypted column as the first visible column: if any column move shifts it, it
        /// is put back at position 0.
        /// </summary>
        private void griFiles_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
			Trace.LogEnter("ImportBrowsedFilesThreadParam", "griFiles_AfterColPosChanged");

            UltraGridColumn colEncrypted = griFiles.DisplayLayout.Bands[0].Columns[this.m_dsFiles.DPMFILES.DPMDL_ISENCRYPTEDColumn.ColumnName];
            if (colEncrypted.Header.VisiblePosition != 0)
            {
                colEncrypted.Header.VisiblePosition = 0;
            }
        }
    }
}
