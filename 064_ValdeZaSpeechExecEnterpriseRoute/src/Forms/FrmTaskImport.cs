/*
 * Runs a dialog that replaces the router's task list with one read from a file. It can stop the
 * executor first, save the current list as a backup, and restart the executor afterwards. The two
 * text boxes and the backup group box feed textFileChanged, which enables Import only when the
 * inputs are consistent. Import starts a thread whose ImportThread marshals itself back to the UI
 * thread, builds the step list from the current settings, and then runs StopExecution,
 * CreateBackup, ImportTask and StartExecution in that order. Cancel and the window's close command
 * set a flag that is checked between these stages.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    #region Imported Namespaces

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinProgressBar;
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.EventHandling;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface;
    using ValdeZa.SpeechExec.UICommon.Forms;

    #endregion

    /// <summary>
    /// Creates a Import Task form.
    /// </summary>
    public class FrmTaskImport : FrmBase
    {
        /// <summary>
        /// The instance of the RouterManager.
        /// </summary>
        private static IRouterManager m_manager;

        /// <summary>
        /// The instance of the import thread.
        /// </summary>
        private Thread m_thrLicenseRequest = null;

        /// <summary>
        /// Whether the user wants the cancellation of the import.
        /// </summary>
        private bool m_cancelImport;

        #region Controls

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the list of import stages; each stage method calls NextStep when it actually does
        /// its work, so the list built in ImportThread must match the conditions those methods
        /// test.
        /// </summary>
        private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.StepControl stepControl;
        private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupBox chkgrpCreateBackup;
        private System.Windows.Forms.Panel panProgress;
        private System.Windows.Forms.ErrorProvider errProvider;
        private System.Windows.Forms.Panel panRestoreFileSettings;
        private System.Windows.Forms.Panel panSettings;
        private Infragistics.Win.Misc.UltraGroupBox grbStyle;
        private Infragistics.Win.Misc.UltraLabel lblTaskListFile;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkStartExecutionAfterImport;
        private Infragistics.Win.Misc.UltraButton btnTaskListBrowse;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTaskListFile;
        private Infragistics.Win.Misc.UltraButton btnImport;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnBackupBrowse;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBackupFile;
        private Infragistics.Win.Misc.UltraLabel lblDescription;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the FrmTaskImport class.
        /// </summary>
        /// <param name="_manager">The router manager to be used.</param>
        public FrmTaskImport(IRouterManager _manager)
        {
            // m_manager is static, so every instance of this form shares it, and each new instance
            // overwrites the manager used by any form already open.
            Trace.LogEnter("FrmTaskImport", "FrmTaskImport");
            InitializeComponent();
            m_manager = _manager;
            this.HelpID = 12;

            // Before an import starts, only the settings step is shown; ImportThread later clears
            // the list and rebuilds it from the chosen options.
            this.stepControl.Steps.Add(RouterStrings.ImportTasksStepSettings);
            this.stepControl.Recalculate();
            // Import stays disabled until textFileChanged finds an existing task list file (and a
            // valid backup path when a backup is requested).
            this.btnImport.Enabled = false;
        }

        #endregion

        #region MethodsPrivate

        /// <summary>
        /// Stops the execution if required.
        /// </summary>
        private void StopExecution()
        {
            Trace.LogEnter("FrmTaskImport", "StopExecution");
            // Nothing is done and the step indicator is not advanced when the executor is idle;
            // this matches ImportThread, which adds the stop step only in that case.
            if (m_manager.IsExecutorRunning)
            {
                m_manager.StopExecutor();
                // Polls every 100 ms until the executor reports it has stopped, pumping messages
                // so the form keeps repainting and a Cancel click can still set m_cancelImport;
                // there is no timeout.
                while (m_manager.IsExecutorRunning)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                this.stepControl.NextStep();
            }
        }

        /// <summary>
        /// Creates a backup.
        /// </summary>
        /// <param name="filePath">The path and filename where the backup will be stored.</param>
        private void CreateBackup(string filePath)
        {
            Trace.LogEnter("FrmTaskImport", "CreateBackup", "{0}", filePath);
            try
            {
                // With the backup option off, the method writes nothing and does not advance the
                // indicator, matching the step list in ImportThread.
                if (this.chkgrpCreateBackup.Checked)
                {
                    byte[] buffer = m_manager.GetSerializedTaskList();
                    // File.Create overwrites an existing file at this path, so a previous backup
                    // with the same name is replaced by the current serialized task list.
                    using (var fileStream = new BinaryWriter(File.Create(filePath)))
                    {
                        fileStream.Write(buffer);
                        fileStream.Flush();
                    }

                    this.stepControl.NextStep();
                }
            }
            catch (DirectoryNotFoundException)
            {
                // The exception is replaced with one whose localized message names the containing
                // directory rather than the full file path.
                string path = Path.GetDirectoryName(filePath);
                throw new DirectoryNotFoundException(string.Format(Common.Resources.CommonStrings.MESSAGE_ERROR_DIRECTORY_CANNOT_BE_FOUND, path));
            }
            catch (UnauthorizedAccessException)
            {
                string path = Path.GetDirectoryName(filePath);
                throw new UnauthorizedAccessException(string.Format(Common.Resources.CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, path));
            }
        }

        /// <summary>
        /// Imports a task.
        /// </summary>
        /// <param name="filePath">The path and filename from where the data will be imported.</param>
        private void ImportTask(string filePath)
        {
            Trace.LogEnter("FrmTaskImport", "ImportTask", "{0}", filePath);
            try
            {
                // Reading info.Length on a file that does not exist throws FileNotFoundException,
                // which is turned into a localized message below.
                FileInfo info = new FileInfo(filePath);

                using (var fileStream = new BinaryReader(File.OpenRead(filePath)))
                {
                    // The whole file is read into one buffer and handed to the manager unchanged;
                    // the length comes from the FileInfo taken before opening.
                    byte[] buffer = fileStream.ReadBytes((int)info.Length);
                    m_manager.SetSerializedTaskList(buffer);
                }

                this.stepControl.NextStep();
            }
            catch (DirectoryNotFoundException)
            {
                string path = Path.GetDirectoryName(filePath);
                throw new DirectoryNotFoundException(string.Format(Common.Resources.CommonStrings.MESSAGE_ERROR_DIRECTORY_CANNOT_BE_FOUND, path));
            }
            catch (FileNotFoundException)
            {
                // Unlike CreateBackup, the not-found and access-denied messages here carry the
                // full file path, not only its directory.
                throw new FileNotFoundException(string.Format(Common.Resources.CommonErrorStrings.ERROR_FILE_NOT_FOUND, filePath));
            }
            catch (UnauthorizedAccessException)
            {
                throw new UnauthorizedAccessException(string.Format(Common.Resources.CommonStrings.MESSAGE_ERROR_FILE_ACCESS_DENIED, filePath));
            }
        }

        /// <summary>
        /// Starts an execution.
        /// </summary>
        private void StartExecution()
        {
            Trace.LogEnter("FrmTaskImport", "StartExecution");
            // The executor is started only when the option is checked and it is not already
            // running; the indicator advances only when this method actually started it.
            if (chkStartExecutionAfterImport.Checked && !m_manager.IsExecutorRunning)
            {
                m_manager.StartExecutor();
                // Waits in 100 ms intervals, pumping messages, until the executor reports it is
                // running; there is no timeout.
                while (!m_manager.IsExecutorRunning)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                this.stepControl.NextStep();
            }
        }

        /// <summary>
        /// Performs the task import in a background thread.
        /// </summary>
        private void ImportThread()
        {
            Trace.LogEnter("FrmTaskImport", "ImportThread");

            // When called on the worker thread, the method re-invokes itself on the UI thread and
            // returns, so all the work below runs on the UI thread while the worker blocks in
            // Invoke. The worker therefore stays alive until the import ends, which is what
            // btnCancel_Click checks.
            if (this.InvokeRequired)
            {
                this.Invoke(new VoidDelegate(ImportThread));
                return;
            }

            this.btnImport.Visible = false;
            this.btnCancel.Focus();

            // Add import steps.
            this.stepControl.Steps.Clear();
            this.stepControl.Steps.Add(RouterStrings.ImportTasksStepSettings);

            if (m_manager.IsExecutorRunning)
            {
                this.stepControl.Steps.Add(RouterStrings.ImportTasksStepStopExecution);
            }

            if (this.chkgrpCreateBackup.Checked)
            {
                this.stepControl.Steps.Add(RouterStrings.ImportTasksStepCreateBackup);
            }

            this.stepControl.Steps.Add(RouterStrings.ImportTasksStepImport);

            if (this.chkStartExecutionAfterImport.Checked)
            {
                this.stepControl.Steps.Add(RouterStrings.ImportTasksStepStartExecution);
            }

            this.stepControl.Steps.Add(RouterStrings.ImportTasksStepFinished);
            this.stepControl.Recalculate();

            this.panProgress.BringToFront();
            this.panSettings.Hide();
            this.lblDescription.Text = RouterStrings.ImportTasksInfoPleaseWait;
            // Moves the indicator past the settings step before the first stage runs.
            this.stepControl.NextStep();

            try
            {
                // Cancellation is only checked between stages, so a request made during a stage
                // takes effect after it finishes; ThreadInterruptedException is used only to jump
                // to the cancel branch.
                if (m_cancelImport)
                {
                    throw new ThreadInterruptedException();
                }

                this.StopExecution();

                if (m_cancelImport)
                {
                    throw new ThreadInterruptedException();
                }

                this.CreateBackup(this.txtBackupFile.Text);

                if (m_cancelImport)
                {
                    throw new ThreadInterruptedException();
                }

                this.ImportTask(this.txtTaskListFile.Text);

                if (m_cancelImport)
                {
                    throw new ThreadInterruptedException();
                }

                // Reached only if no cancel was requested after the import itself, so the new task
                // list is already in place when execution is restarted.
                this.StartExecution();
                this.lblDescription.Text = RouterStrings.ImportTasksInfoSuccessfullyFinished;
            }
            catch (ThreadInterruptedException)
            {
                this.lblDescription.Text = RouterStrings.ImportTasksErrorUserCanceled;
            }
            catch (Exception ex)
            {
                // Any other failure, including the rewrapped file errors from CreateBackup and
                // ImportTask, ends the run with a formatted error message instead of propagating.
                this.lblDescription.Text = string.Format(RouterStrings.ImportTasksErrorFinishedWithError, RouterAdminHelper.GetErrorMessage(ex));
            }
            finally
            {
                // Runs on success, cancel and error alike, turning Cancel into an enabled exit
                // button; it also re-enables the button after a cancel request disabled it.
                this.panProgress.Hide();
                this.btnCancel.Text = RouterStrings.ButtonTextExit;
                this.btnCancel.Enabled = true;
            }
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Handles size changed events of the backup check group box.
        /// </summary>
        /// <param name="sender">The sending instance of this method.</param>
        /// <param name="e">Contains event data.</param>
        private void chkgrpCreateBackup_SizeChanged(object sender, EventArgs e)
        {
            // Only records a trace entry; it does no layout work.
            Trace.LogEnter("FrmTaskImport", "chkgrpCreateBackup_SizeChanged");
        }

        /// <summary>
        /// Handles clicks of the cancel button.
        /// </summary>
        /// <param name="sender">The sending instance of this method.</param>
        /// <param name="e">Contains event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskImport", "btnCancel_Click");
            // While the import thread is alive, the click only requests cancellation and disables
            // the button so it cannot be requested twice; the form closes only when no import is
            // running. The button is also the form's CancelButton, and WndProc routes the close
            // command here.
            if (m_thrLicenseRequest != null &&
                (m_thrLicenseRequest.IsAlive))
            {
                this.btnCancel.Enabled = false;
                m_cancelImport = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Handles clicks of the import button.
        /// </summary>
        /// <param name="sender">The sending instance of this method.</param>
        /// <param name="e">Contains event data.</param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskImport", "btnImport_Click");
            // A new thread is created on every click; the Import button is hidden once
            // ImportThread starts, so a second click is not expected.
            m_thrLicenseRequest = new Thread(ImportThread);
            m_thrLicenseRequest.Start();
        }

        /// <summary>
        /// Handles clicks of browse for file clicks.
        /// </summary>
        /// <param name="sender">The sending instance of this method.</param>
        /// <param name="e">Contains event data.</param>
        private void browseForFileClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskImport", "browseForFileClicked");
            // Both browse buttons share this handler and are told apart by the sender. Setting a
            // text box's Text raises TextChanged, which re-runs the validation in textFileChanged.
            if (sender.Equals(this.btnTaskListBrowse))
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = RouterStrings.FileFilterTaskList;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        this.txtTaskListFile.Text = dlg.FileName;
                    }
                }
            }
            else if (sender.Equals(this.btnBackupBrowse))
            {
                // A save dialog is used for the backup because that file is written, while the
                // task list is only read.
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = RouterStrings.FileFilterTaskList;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        this.txtBackupFile.Text = dlg.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// Handles changes of the filenames.
        /// </summary>
        /// <param name="sender">The sending instance of this method.</param>
        /// <param name="e">Contains event data.</param>
        private void textFileChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskImport", "textFileChanged");

            // The paths are compared without regard to case after both pass through
            // addMissingBackslash. For example, "C:\Tasks\a.lst" as backup and "c:\tasks\A.LST" as
            // source match, so Import is disabled and an error is shown. Without this check the
            // backup would overwrite the file about to be imported.
            if (this.chkgrpCreateBackup.Checked &&
                this.txtBackupFile.Text != string.Empty &&
                this.txtTaskListFile.Text != string.Empty &&
                DirectoryHelper.addMissingBackslash(this.txtBackupFile.Text).ToLower() ==
                DirectoryHelper.addMissingBackslash(this.txtTaskListFile.Text).ToLower())
            {
                this.btnImport.Enabled = false;
                this.errProvider.SetError(this.txtBackupFile, RouterStrings.ImportTasksErrorSameImportBackupFile);
                return;
            }

            // An empty string clears the error icon set by the branch above.
            this.errProvider.SetError(this.txtBackupFile, string.Empty);
            // Without a backup, only the source file must exist; with a backup, the backup path
            // must also pass validateUNCPath. This handler also runs when the group box is checked
            // or unchecked.
            this.btnImport.Enabled = this.chkgrpCreateBackup.Checked 
                ? DirectoryHelper.CommonFastFileExists(this.txtTaskListFile.Text, FileExistsCheckMethod.FileExists) && DirectoryHelper.validateUNCPath(this.txtBackupFile.Text) 
                : DirectoryHelper.CommonFastFileExists(this.txtTaskListFile.Text, FileExistsCheckMethod.FileExists);
        }

        /// <summary>
        /// Handles size changed events of the check group box.
        /// </summary>
        /// <param name="sizeBefore">The size before the changes.</param>
        /// <param name="sizeAfter">The size after the changes.</param>
        private void chkgrpCreateBackup_CheckGroupBoxSizeChanged(Size sizeBefore, Size sizeAfter)
        {
            Trace.LogEnter("FrmTaskImport", "chkgrpCreateBackup_CheckGroupBoxSizeChanged");
            // The difference is before minus after, so a box that shrinks from a height of 100 to
            // 40 gives 60 and moves the panel up by 60; a box that grows gives a negative value
            // and moves it down.
            Size size = sizeBefore - sizeAfter;
            this.panRestoreFileSettings.Top -= size.Height;
        }
        #endregion

        /// <summary>
        /// Intercepts known messages.
        /// </summary>
        /// <param name="m">The message.</param>
        protected override void WndProc(ref Message m)
        {
            // A close request from the system menu or title bar is sent to the Cancel handler.
            // During an import this becomes a cancel request and the form stays open; otherwise
            // btnCancel_Click closes the form.
            if (m.Msg == WinAPIHelper.WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == WinAPIHelper.SC_CLOSE)
                {
                    this.btnCancel_Click(null, null);
                    // Returning without calling the base procedure keeps the default close
                    // handling from running.
                    return;
                }
            }

            base.WndProc(ref m);
        }

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True, if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns components registered with it such as
            // errProvider.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTaskImport));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.panRestoreFileSettings = new System.Windows.Forms.Panel();
            this.grbStyle = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtTaskListFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnTaskListBrowse = new Infragistics.Win.Misc.UltraButton();
            this.chkStartExecutionAfterImport = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblTaskListFile = new Infragistics.Win.Misc.UltraLabel();
            this.panProgress = new System.Windows.Forms.Panel();
            this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panSettings = new System.Windows.Forms.Panel();
            this.btnImport = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
            this.stepControl = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.StepControl();
            this.chkgrpCreateBackup = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupBox();
            this.txtBackupFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnBackupBrowse = new Infragistics.Win.Misc.UltraButton();
            this.panRestoreFileSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbStyle)).BeginInit();
            this.grbStyle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskListFile)).BeginInit();
            this.panProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            this.panSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkgrpCreateBackup)).BeginInit();
            this.chkgrpCreateBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupFile)).BeginInit();
            this.SuspendLayout();
            // 
            // panRestoreFileSettings
            // 
            this.panRestoreFileSettings.Controls.Add(this.grbStyle);
            resources.ApplyResources(this.panRestoreFileSettings, "panRestoreFileSettings");
            this.panRestoreFileSettings.Name = "panRestoreFileSettings";
            // 
            // grbStyle
            // 
            this.grbStyle.Controls.Add(this.txtTaskListFile);
            this.grbStyle.Controls.Add(this.btnTaskListBrowse);
            this.grbStyle.Controls.Add(this.chkStartExecutionAfterImport);
            this.grbStyle.Controls.Add(this.lblTaskListFile);
            resources.ApplyResources(this.grbStyle, "grbStyle");
            this.grbStyle.Name = "grbStyle";
            this.grbStyle.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // txtTaskListFile
            // 
            resources.ApplyResources(this.txtTaskListFile, "txtTaskListFile");
            this.txtTaskListFile.Name = "txtTaskListFile";
            this.txtTaskListFile.TextChanged += new System.EventHandler(this.textFileChanged);
            // 
            // btnTaskListBrowse
            // 
            resources.ApplyResources(this.btnTaskListBrowse, "btnTaskListBrowse");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.btnTaskListBrowse.Appearance = appearance3;
            this.btnTaskListBrowse.Name = "btnTaskListBrowse";
            this.btnTaskListBrowse.Click += new System.EventHandler(this.browseForFileClicked);
            // 
            // chkStartExecutionAfterImport
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BackColor2 = System.Drawing.Color.Transparent;
            this.chkStartExecutionAfterImport.Appearance = appearance5;
            this.chkStartExecutionAfterImport.BackColor = System.Drawing.Color.Transparent;
            this.chkStartExecutionAfterImport.BackColorInternal = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chkStartExecutionAfterImport, "chkStartExecutionAfterImport");
            this.chkStartExecutionAfterImport.Name = "chkStartExecutionAfterImport";
            this.chkStartExecutionAfterImport.UseMnemonics = true;
            // 
            // lblTaskListFile
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.lblTaskListFile.Appearance = appearance6;
            resources.ApplyResources(this.lblTaskListFile, "lblTaskListFile");
            this.lblTaskListFile.Name = "lblTaskListFile";
            // 
            // panProgress
            // 
            this.panProgress.Controls.Add(this.progressBar);
            resources.ApplyResources(this.panProgress, "panProgress");
            this.panProgress.Name = "panProgress";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Marquee;
            // 
            // errProvider
            // 
            this.errProvider.ContainerControl = this;
            // 
            // panSettings
            // 
            this.panSettings.Controls.Add(this.panRestoreFileSettings);
            this.panSettings.Controls.Add(this.chkgrpCreateBackup);
            resources.ApplyResources(this.panSettings, "panSettings");
            this.panSettings.Name = "panSettings";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // stepControl
            // 
            resources.ApplyResources(this.stepControl, "stepControl");
            this.stepControl.BackColor = System.Drawing.Color.Transparent;
            this.stepControl.IndicatorColor1 = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(22)))), ((int)(((byte)(0)))));
            this.stepControl.IndicatorColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(16)))), ((int)(((byte)(2)))));
            this.stepControl.IndicatorSize = 50;
            this.stepControl.Name = "stepControl";
            this.stepControl.TabStop = false;
            // 
            // chkgrpCreateBackup
            // 
            this.chkgrpCreateBackup.Controls.Add(this.txtBackupFile);
            this.chkgrpCreateBackup.Controls.Add(this.btnBackupBrowse);
            appearance7.ForeColor = System.Drawing.Color.Transparent;
            this.chkgrpCreateBackup.HeaderAppearance = appearance7;
            resources.ApplyResources(this.chkgrpCreateBackup, "chkgrpCreateBackup");
            this.chkgrpCreateBackup.Name = "chkgrpCreateBackup";
            this.chkgrpCreateBackup.ShowGroupBoxWhenUnchecked = false;
            this.chkgrpCreateBackup.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            this.chkgrpCreateBackup.CheckGroupBoxSizeChanged += new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.SizeChangedEventHandler(this.chkgrpCreateBackup_CheckGroupBoxSizeChanged);
            this.chkgrpCreateBackup.CheckedChanged += new System.EventHandler(this.textFileChanged);
            // 
            // txtBackupFile
            // 
            resources.ApplyResources(this.txtBackupFile, "txtBackupFile");
            this.txtBackupFile.Name = "txtBackupFile";
            this.txtBackupFile.TextChanged += new System.EventHandler(this.textFileChanged);
            // 
            // btnBackupBrowse
            // 
            resources.ApplyResources(this.btnBackupBrowse, "btnBackupBrowse");
            appearance8.BackColor = System.Drawing.Color.Transparent;
            this.btnBackupBrowse.Appearance = appearance8;
            this.btnBackupBrowse.Name = "btnBackupBrowse";
            this.btnBackupBrowse.Click += new System.EventHandler(this.browseForFileClicked);
            // 
            // FrmTaskImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.stepControl);
            this.Controls.Add(this.panSettings);
            this.Controls.Add(this.panProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmTaskImport";
            this.panRestoreFileSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbStyle)).EndInit();
            this.grbStyle.ResumeLayout(false);
            this.grbStyle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTaskListFile)).EndInit();
            this.panProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            this.panSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkgrpCreateBackup)).EndInit();
            this.chkgrpCreateBackup.ResumeLayout(false);
            this.chkgrpCreateBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBackupFile)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
