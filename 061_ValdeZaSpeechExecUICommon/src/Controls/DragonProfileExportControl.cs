/*
 * Lets the user pick a local Dragon profile and export it to a roaming location through a shared
 * export manager, and lists the roaming profiles the manager reports. Data bindings tie the export
 * button and the local list to the manager, and a selection in the list is written back to it. A
 * click starts Export on a worker thread, which retries while the user accepts a new name after a
 * collision; every dialog is marshalled onto the UI thread. ExportStarted shows the modal progress
 * form and HideExportProgressForm closes it, and a shared flag between them tells the worker when
 * the form has appeared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Recognition.Dragon.Exceptions.Roaming.Export;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.UICommon.Forms.Recognition;
using Infragistics.Win.Misc;
using Thread = System.Threading.Thread;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Summary description for DragonProfileExportControl.
    /// </summary>
    public class DragonProfileExportControl : UserControl
    {
        /// <summary>
        /// Taken from SingletonManager in Initialize. The bindings and the DragonProfileChanged
        /// handler attach to the instance present at that time.
        /// </summary>
        private DragonProfileExportManager            _exportManager;
        /// <summary>
        /// Created lazily on the UI thread in ExportManger_ExportStarted and set back to null by
        /// HideExportProgressForm, so each export uses a fresh form.
        /// </summary>
        private FrmSRProfileExportProgress            _progressForm;
        /// <summary>
        /// Cleared by DoExportInThread before each attempt and set only when the rename dialog ends
        /// with OK, so it decides whether Export runs again.
        /// </summary>
        private bool                                  _renameDialogShallBeDisplayed;
        /// <summary>
        /// Set by the progress form's Shown handler and cleared in HideExportProgressForm. The
        /// worker polls it until the modal form is on screen.
        /// </summary>
        private bool                                  _exportProgressFormDisplayed;
        /// <summary>
        /// Set on click and cleared only in the worker's outer finally, so one export runs at a
        /// time.
        /// </summary>
        private bool                                  _exportGoingOn;
        private System.ComponentModel.IContainer components;
        private UltraButton btnExport;
        private ListBox lbLocalUsers;
        private ListBox lbRoamingUsers;
        private ExecUltraLabelCommonStyle lblExportDescription;
        private ExecUltraLabelCommonStyle lblLocalProfiles;
        private ExecUltraLabelCommonStyle lblCentralProfiles;
        private UltraLabel lblExportTitle;
        private ExecUltraPanelAsFrame panFrame;

        public DragonProfileExportControl()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(DragonProfileExportControl));
            //
            // Required for Designer support
            //
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(Initialize));
            // In design mode no manager is fetched, and no bindings or handlers are attached.
            if (DesignMode)
            {
                return;
            }

            _exportManager = SingletonManager.DragonProfileExportManager;

            // The button is enabled only while the manager reports a selected local user, and it
            // updates as soon as that property changes.
            btnExport.DataBindings.Add("Enabled", _exportManager, "HasSelectedLocalUser", false, DataSourceUpdateMode.OnPropertyChanged);
            lbLocalUsers.DataBindings.Add("DataSource", _exportManager, "LocalUsers", false, DataSourceUpdateMode.Never);
            lbLocalUsers.SelectedIndexChanged += (a, b) =>
                                                 {
                                                     // With no selection, SelectedItem is null and
                                                     // SelectedLocalUser becomes null.
                                                     _exportManager.SelectedLocalUser = lbLocalUsers.SelectedItem?.ToString();
                                                 };

            // The roaming list is filled only from this event, not during Initialize.
            _exportManager.DragonProfileChanged += ExportManager_DragonProfileChanged;
        }

        #region Destructor

        public void DeInitialize()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(DeInitialize));

            try
            {
                _exportManager.DragonProfileChanged -= ExportManager_DragonProfileChanged;
            }
            catch
            {
                // ignored: Must be ignored if no delegate is registered
            }
        }
        #endregion

        #region Callback functions

        /// <summary>
        /// Is called when dragond profile changed
        /// </summary>
        private void ExportManager_DragonProfileChanged()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(ExportManager_DragonProfileChanged));

            //In case this class is being uninitialized the parent form is null, therefore abort update
            if (ParentForm == null)
                return;

            // Re-enters itself on the UI thread through a synchronous Invoke, so the list is only
            // touched from that thread.
            if (ParentForm.InvokeRequired)
            {
                ParentForm.Invoke(new Common.EventHandling.VoidDelegate(ExportManager_DragonProfileChanged));
                return;
            }

            Trace.LogDebug($"{nameof(DragonProfileExportControl)}.ExportManager_DragonProfileChanged start");
            lbRoamingUsers.DataSource = _exportManager.RoamingUsers;
        }

        private void DisplayNameCollisionForm()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(DisplayNameCollisionForm));

            if (InvokeRequired)
            {
                Invoke(new Common.EventHandling.VoidDelegate(DisplayNameCollisionForm));
                return;
            }

            Trace.LogDebug($"{nameof(DragonProfileExportControl)}.DisplayNameCollisionForm start");
            // The validation handler pushes each proposed name into the manager and sets Cancel
            // while HasNameCollision reports a clash.
            using (FrmProfileExportRename form = new FrmProfileExportRename(ParentForm))
            {
                form.ValidateNewProfileName += (sender2, args) =>
                                               {
                                                   _exportManager.NewProfileName = form.NewProfileName;
                                                   args.Cancel = _exportManager.HasNameCollision();
                                               };
                form.OldProfileName = _exportManager.SelectedLocalUser;
                // Only OK sets the retry flag. Any other result leaves it false, so the export
                // loop ends without another attempt.
                if (DialogResult.OK == form.ShowDialog(this))
                {
                    _exportManager.NewProfileName = form.NewProfileName;
                    _renameDialogShallBeDisplayed = true;
                }
            }
        }

        private void DisplayExportErrorMessage(string errorMessage)
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(DisplayExportErrorMessage), "{0}", errorMessage);

            if (InvokeRequired)
            {
                Invoke(new Action<string>(DisplayExportErrorMessage), errorMessage);
                return;
            }

            Trace.LogDebug($"{nameof(DragonProfileExportControl)}.DisplayExportErrorMessage start");
            MessageBox.Show(errorMessage, Common.Resources.CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void DoExportInThread()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(DoExportInThread));
            try
            {
                // Example: Export throws RenameRequiredException, the user enters a new name and
                // presses OK. The flag becomes true and Export runs again with that name; if the
                // user cancels, the loop exits.
                do
                {
                    _renameDialogShallBeDisplayed = false;
                    try
                    {
                        _exportManager.Export();
                    }
                    catch (RenameRequiredException)
                    {
                        // Closing the progress form first also resets
                        // _exportProgressFormDisplayed, so a retried ExportStarted waits for its
                        // new form.
                        HideExportProgressForm();

                        DisplayNameCollisionForm();
                    }
                    catch (ExportBaseException exception)
                    {
                        HideExportProgressForm();

                        DisplayExportErrorMessage(exception.LocalizedMessage);
                    }
                    finally // exception safe code 
                    {
                        // Runs after every attempt, including a successful one. When a catch block
                        // already closed the form, _progressForm is null and only the flag is
                        // reset.
                        HideExportProgressForm();
                    }
                } while (_renameDialogShallBeDisplayed);
            }
            finally
            {
                // Whatever Export throws, the handler is removed and a new click is accepted
                // again.
                UnRegisterExportEvents();
                _exportGoingOn = false;
            }
        }

        #endregion

        #region Control events

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(btnExport_Click));

            if (_exportGoingOn)
            {
                return;
            }

            _exportGoingOn = true;
            // The export starts under the selected local name, and only a rename after a collision
            // changes it.
            _exportManager.NewProfileName = _exportManager.SelectedLocalUser;

            // The handler is attached before the thread starts, so an ExportStarted raised by
            // Export is always caught.
            RegisterExportEvents();

            // The worker uses the UI thread's culture for anything it formats or localizes.
            Thread exportThread = new Thread(DoExportInThread)
                                             {
                                                 CurrentCulture = Thread.CurrentThread.CurrentCulture,
                                                 CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                                             };
            exportThread.Start();
        }

        #endregion

        #region PUBLIC PROPERTIES

        public string RoamingPath
        {
            set
            {
                // Forwards the path to the manager, so _exportManager must already be set.
                _exportManager.RoamingPath = value;
            }
        }

        public DragonProfileExportManager ExportManager
        {
            // Replaces the manager without re-binding controls or moving the DragonProfileChanged
            // handler.
            set { _exportManager = value; }
        }

        #endregion

        #region Private methods

        private void RegisterExportEvents()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(RegisterExportEvents));
            // Added once per click and removed when the worker finishes, so one handler is
            // attached per running export.
            _exportManager.ExportStarted += ExportManger_ExportStarted;
        }

        private void UnRegisterExportEvents()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(UnRegisterExportEvents));

            try
            {
                _exportManager.ExportStarted -= ExportManger_ExportStarted;
            }
            catch
            {
                // No handler attached; ignore exception
            }
        }

        private void ExportManger_ExportStarted()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(ExportManger_ExportStarted));
            // BeginInvoke is used because ShowDialog blocks until the form closes; the worker then
            // polls every 200 ms until Shown has fired, so Export continues only after the dialog
            // is visible.
            if (ParentForm.InvokeRequired)
            {
                ParentForm.BeginInvoke(new Common.EventHandling.VoidDelegate(ExportManger_ExportStarted));

                //Wait for dialog to be shown up/returned
                while (!_exportProgressFormDisplayed)
                {
                    System.Threading.Thread.Sleep(200);
                }
                return;
            }

            Trace.LogDebug($"{nameof(DragonProfileExportControl)}.ExportManger_ExportStarted start");
            try
            {
                // Reuses a form created by an earlier call in the same export;
                // HideExportProgressForm nulls it afterwards.
                if (_progressForm == null)
                {
                    _progressForm = new FrmSRProfileExportProgress();
                    _progressForm.Shown += (a, b) =>
                                           {
                                               _exportProgressFormDisplayed = true;
                                           };
                }

                // ShowDialog blocks this UI-thread call until HideExportProgressForm closes the
                // form. The Visible check prevents a second modal call on an open form.
                if (!_progressForm.Visible) // Check if not already visible
                {
                    _progressForm.ShowDialog(ParentForm);
                }
            }
            catch
            {
                // ignored
            }
        }

        private void HideExportProgressForm()
        {
            Trace.LogEnter(nameof(DragonProfileExportControl), nameof(HideExportProgressForm));

            // A synchronous Invoke ensures the form is closed before the worker goes on to a
            // rename or error dialog.
            if (ParentForm.InvokeRequired)
            {
                ParentForm.Invoke(new Common.EventHandling.VoidDelegate(HideExportProgressForm));
                return;
            }

            Trace.LogDebug($"{nameof(DragonProfileExportControl)}.HideExportProgressForm start");

            try
            {
                // A null form means it was already hidden, for example by a catch block before the
                // finally.
                if (_progressForm == null)
                {
                    return;
                }

                if (_progressForm.Visible)
                {
                    _progressForm.Close();
                }

                // Dropping the reference makes the next ExportStarted build a new form.
                _progressForm = null;
            }
            catch
            {
                // ignored
            }
            finally
            {
                // The flag is reset even when closing fails or the form was already gone.
                _exportProgressFormDisplayed = false;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only designer components are released here; the DragonProfileChanged handler is
            // detached by DeInitialize.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DragonProfileExportControl));
            this.lblExportTitle = new Infragistics.Win.Misc.UltraLabel();
            this.panFrame = new ExecUltraPanelAsFrame();
            this.lblExportDescription = new ExecUltraLabelCommonStyle();
            this.btnExport = new Infragistics.Win.Misc.UltraButton();
            this.lblCentralProfiles = new ExecUltraLabelCommonStyle();
            this.lbLocalUsers = new System.Windows.Forms.ListBox();
            this.lblLocalProfiles = new ExecUltraLabelCommonStyle();
            this.lbRoamingUsers = new System.Windows.Forms.ListBox();
            this.panFrame.ClientArea.SuspendLayout();
            this.panFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblExportTitle
            // 
            appearance1.ImageBackground = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.wizard_title_gradient;
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.lblExportTitle.Appearance = appearance1;
            resources.ApplyResources(this.lblExportTitle, "lblExportTitle");
            this.lblExportTitle.ForeColor = System.Drawing.Color.White;
            this.lblExportTitle.Name = "lblExportTitle";
            // 
            // panFrame
            // 
            resources.ApplyResources(this.panFrame, "panFrame");
            // 
            // panFrame.ClientArea
            // 
            this.panFrame.ClientArea.Controls.Add(this.lblExportDescription);
            this.panFrame.ClientArea.Controls.Add(this.btnExport);
            this.panFrame.ClientArea.Controls.Add(this.lblCentralProfiles);
            this.panFrame.ClientArea.Controls.Add(this.lbLocalUsers);
            this.panFrame.ClientArea.Controls.Add(this.lblLocalProfiles);
            this.panFrame.ClientArea.Controls.Add(this.lbRoamingUsers);
            this.panFrame.Name = "panFrame";
            this.panFrame.StyleLibraryName = "NEWSTYLESET";
            this.panFrame.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // lblExportDescription
            // 
            resources.ApplyResources(this.lblExportDescription, "lblExportDescription");
            this.lblExportDescription.Name = "lblExportDescription";
            this.lblExportDescription.StyleLibraryName = "NEWSTYLESET";
            this.lblExportDescription.StyleSetName = "ULTRALABEL";
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // lblCentralProfiles
            // 
            resources.ApplyResources(this.lblCentralProfiles, "lblCentralProfiles");
            this.lblCentralProfiles.Name = "lblCentralProfiles";
            this.lblCentralProfiles.StyleLibraryName = "NEWSTYLESET";
            this.lblCentralProfiles.StyleSetName = "ULTRALABEL";
            // 
            // lbLocalUsers
            // 
            this.lbLocalUsers.BackColor = System.Drawing.Color.White;
            this.lbLocalUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbLocalUsers.FormattingEnabled = true;
            resources.ApplyResources(this.lbLocalUsers, "lbLocalUsers");
            this.lbLocalUsers.Name = "lbLocalUsers";
            // 
            // lblLocalProfiles
            // 
            resources.ApplyResources(this.lblLocalProfiles, "lblLocalProfiles");
            this.lblLocalProfiles.Name = "lblLocalProfiles";
            this.lblLocalProfiles.StyleLibraryName = "NEWSTYLESET";
            this.lblLocalProfiles.StyleSetName = "ULTRALABEL";
            // 
            // lbRoamingUsers
            // 
            this.lbRoamingUsers.BackColor = System.Drawing.Color.White;
            this.lbRoamingUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbRoamingUsers.FormattingEnabled = true;
            resources.ApplyResources(this.lbRoamingUsers, "lbRoamingUsers");
            this.lbRoamingUsers.Name = "lbRoamingUsers";
            // 
            // DragonProfileExportControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panFrame);
            this.Controls.Add(this.lblExportTitle);
            this.Name = "DragonProfileExportControl";
            this.panFrame.ClientArea.ResumeLayout(false);
            this.panFrame.ClientArea.PerformLayout();
            this.panFrame.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
