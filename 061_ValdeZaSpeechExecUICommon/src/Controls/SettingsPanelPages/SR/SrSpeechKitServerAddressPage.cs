/*
 * Settings page where the user enters a speech-recognition server URL, port and organization
 * token, and can test the connection. The token is encrypted when written to the settings panel
 * and decrypted when loaded back. The test path validates the URL scheme, opens a modal marquee
 * progress dialog and raises SpeechKitTestServerConnection with a Progress reporter. The
 * subscriber reports status back through that reporter. A terminal status closes the dialog, and
 * the result box is shown once the dialog is disposed. The progress form field and the
 * URL-with-port string are shared between the starter method and the progress callback.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
    /// <summary>
    /// Binds three setting IDs to editors through the base page. It adds explicit token encryption,
    /// role-based read-only locking and the connection-test workflow.
    /// </summary>
    internal class SrSpeechKitServerAddressPage : SettingsPanelPageBase, ISpeechKitServerAddressPage
    {
        /// <summary>
        /// Raised once per test with the server name, port and progress reporter. The subscriber
        /// does the network check and must report a terminal status to close the progress dialog.
        /// </summary>
        public event Action<SpeechKitTestServerConnectionEventArgs> SpeechKitTestServerConnection;

        /// <summary>
        /// Set at the start of each test and only read to fill the "checking" message shown in the
        /// progress dialog.
        /// </summary>
        private string checkedURLWithPort = "";
        /// <summary>
        /// Non-null only while a test is running. The progress callback reaches the open dialog
        /// through this field.
        /// </summary>
        private FrmProgress serverConnectionTestProgressForm;

        #region Constructors

        /// <summary>
        /// The two example labels get sample values appended to their resource text. The
        /// default-port button is styled as a link.
        /// </summary>
        public SrSpeechKitServerAddressPage(ISettingsPanel settingsPanel) : base(settingsPanel)
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "SrSpeechKitServerAddressPage");
            _settingsPanel = settingsPanel;
            InitializeComponent();
            lblServerNameExample.Text += " https://myspeechrecognitionserver.com";
            lblOrgTokenExample.Text += " 12345678-1234-1234-1234-123456789012";
            TemplateFormWrapper.I.InitLinkButtonAppearance(btnSpeechKitDefaultPort);
        }

        #endregion Constructors

        #region ISettingPanelPage implementation

        /// <summary>
        /// The token is registered without the extra true argument given to name and port. Of the
        /// three, only the token has explicit transfer code below.
        /// </summary>
        public override SettingControlDescriptionList GetSettingControlDescriptionList()
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "GetSettingControlDescriptionList");
            SettingControlDescriptionList res = new SettingControlDescriptionList();
            res.AddNew(SettingIDs.SR_SpeechKit_ServerName, txtSpeechKitServerName, true)
                .LockData.AddLockRelatedControl(lblSpeechKitServerName);
            res.AddNew(SettingIDs.SR_SpeechKit_ServerPort, nupdSpeechKitServerPort, true)
                .LockData.AddLockRelatedControl(lblSpeechKitServerPort);
            res.AddNew(SettingIDs.SR_SpeechKit_OrganizationToken, txtSpeechKitOrganizationToken)
                .LockData.AddLockRelatedControl(lblSpeechKitOrganizationToken);

             return res;
        }

        public override void TransferSettingsFromControls()
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "TransferSettingsFromControls");
            // A blank or whitespace-only token is stored as an empty string rather than encrypted.
            // Input "   " therefore saves "", and loading can treat empty as "no token".
            string tokenValue = string.IsNullOrWhiteSpace(txtSpeechKitOrganizationToken.Text) ? "" : Encryption.I.EncryptString(txtSpeechKitOrganizationToken.Text);
            SettingsPanel.SetStringValue(SettingIDs.SR_SpeechKit_OrganizationToken, tokenValue);
        }
        public override void TransferSettingsToControls()
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "TransferSettingsToControls");
            // Mirrors the save rule: a blank stored value is shown as empty and not passed to
            // DecryptString.
            string tokenValue = SettingsPanel.GetStringValue(SettingIDs.SR_SpeechKit_OrganizationToken);
            txtSpeechKitOrganizationToken.Text = string.IsNullOrWhiteSpace(tokenValue) ? "" : Encryption.I.DecryptString(tokenValue);
        }

        public override void PageSelected()
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "PageSelected");
            // Network users and single-user admins get all three inputs read-only and the
            // default-port button disabled. No branch here turns them back on, so other working
            // styles keep the designer state.
            if ((_settingsPanel.WorkingStyle == SettingsWorkingStyleEnum.NETWORK_USER ||
                _settingsPanel.WorkingStyle == SettingsWorkingStyleEnum.SINGLE_USER_ADMIN))
            {
                txtSpeechKitServerName.ReadOnly = true;
                nupdSpeechKitServerPort.ReadOnly = true;
                btnSpeechKitDefaultPort.Enabled = false;
                txtSpeechKitOrganizationToken.ReadOnly = true;
            }
           
        }

        /// <summary>
        /// Only logs. The connection test runs inside a modal dialog and is not cancelled from
        /// here.
        /// </summary>
        public override void CancelAnyRunningTask()
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "CancelAnyRunningTask");
        }

        #endregion ISettingPanelPage implementation

        #region SpeechKit URL Configuration

        private void btnSpeechKitDefaultPort_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "btnSpeechKitDefaultPort_Click");
            try
            {
                // getDefaultPort returns 443 or 3712, both inside the editor's 1–65535 range, so
                // the int cast and assignment stay in bounds.
                nupdSpeechKitServerPort.Value = (int)getDefaultPort(txtSpeechKitServerName.Text);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }

        }

        private uint getDefaultPort(string currentServerURL)
        {
            uint port = 3712;
            try
            {
                if (currentServerURL.ToLower().Trim().StartsWith("https"))
                { port = 443; }
            }
            catch (Exception ex) { Trace.LogErrorC(ex, "getDefaultPort"); }
            Trace.LogC($"{currentServerURL}, determined port{port}", "getDefaultPort");
            return port;
        }

        private void btnSpeechKitTestServerConnection_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "btnSpeechKitTestServerConnection_Click");
            try
            {
                // Disabled for the whole test. Because ShowDialog blocks, the finally re-enables
                // it only after the dialog closes, and also after the early return on bad input.
                this.btnSpeechKitTestServerConnection.Enabled = false;
                var serverNameRawText = txtSpeechKitServerName.Text.Trim();
                if (string.IsNullOrWhiteSpace(serverNameRawText) || (!serverNameRawText.StartsWith("http://") && !serverNameRawText.StartsWith("https://")))
                {
                    MessageBox.Show(this.FindForm(), UICommonStrings.SPEECHKIT_SERVER_URL_SYNTAX_ERROR_MESSAGE, UICommonStrings.SPEECHKIT_CHECKING_SERVER_STATUS_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                StartSpeechKitServerConnectionTest();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                this.btnSpeechKitTestServerConnection.Enabled = true;
            }
        }

        #region InitSpeechKitServerConnectionTest
        private void StartSpeechKitServerConnectionTest()
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "btnSpeechKitTestServerConnection_Click");
            try
            {
                // The Progress object is built on the UI thread and captures its synchronization
                // context. Reports from the subscriber are therefore posted back to the UI thread,
                // where the handler can touch the dialog.
                var testServerProgress = new Progress<SpeechKitTestServerConnectionProgress>(SpeechKitTestServerConnection_EventHanlder);
                SpeechKitTestServerConnectionEventArgs eventArgs =
                    new SpeechKitTestServerConnectionEventArgs(txtSpeechKitServerName.Text, (int)nupdSpeechKitServerPort.Value, testServerProgress);

                checkedURLWithPort = eventArgs.ServerName.Trim().TrimEnd(new char[] { '/', '\\' }) + ":" + eventArgs.ServerPort.ToString();

               
                // ShowDialog returns when a terminal status closes the form. Leaving the using
                // block then disposes it, which fires the Disposed handler that shows the result
                // box.
                using (serverConnectionTestProgressForm = new FrmProgress())
                {
                    EventHandler RaiseSpeechKitTestServerConnection = null;
                    // Declared as null first so the lambda can refer to itself and detach in its
                    // finally. The test is raised at most once even if SecondPaint fires again.
                    RaiseSpeechKitTestServerConnection = (e_sender, e_e) =>
                    {
                        try
                        {
                            Trace.LogEnter("SrSpeechKitServerAddressPage", "RaiseSpeechKitTestServerConnection");
                            if (eventArgs != null)
                                SpeechKitTestServerConnection?.Invoke(eventArgs);
                            else
                                Trace.LogError("eventArgs is NULL in RaiseSpeechKitTestServerConnection");
                        }
                        finally
                        {
                            try { serverConnectionTestProgressForm.SecondPaint -= RaiseSpeechKitTestServerConnection; } catch { }
                        }
                    };
                    serverConnectionTestProgressForm.IsProgressVisible = true;
                    serverConnectionTestProgressForm.IsProgressMarquee = true;
                    serverConnectionTestProgressForm.Text = UICommonStrings.SPEECHKIT_CHECKING_SERVER_STATUS_TITLE;
                    // Subscribed before ShowDialog, so the handler is in place by the time the
                    // dialog raises SecondPaint.
                    serverConnectionTestProgressForm.SecondPaint += RaiseSpeechKitTestServerConnection;
                    serverConnectionTestProgressForm.ShowDialog(this.ParentForm);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                // The form is closed, disposed and cleared here as well, so each test starts with
                // a fresh FrmProgress.
                try { serverConnectionTestProgressForm?.Close(); } catch { }
                try { serverConnectionTestProgressForm?.Dispose(); } catch { }
                serverConnectionTestProgressForm = null;
            }
        }

        /// <summary>
        /// Runs on the UI thread via the Progress object. Success, Error and Timeout end the
        /// dialog; CheckingServerStatus only updates its text. Any other status throws.
        /// </summary>
        private void SpeechKitTestServerConnection_EventHanlder(SpeechKitTestServerConnectionProgress progress)
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "SpeechKitTestServerConnection_EventHanlder");

            switch (progress.ProgressStatus)
            {
                case SpeechKitTestServerConnectionProgressStatus.Success:
                case SpeechKitTestServerConnectionProgressStatus.Error:
                case SpeechKitTestServerConnectionProgressStatus.Timeout:
                    try
                    {
                        serverConnectionTestProgressForm.Close(); // Close on UI thread

                        // Closing a modal dialog does not dispose it. The Disposed handler can
                        // still be attached after Close and fires when the using block in
                        // StartSpeechKitServerConnectionTest ends.
                        EventHandler ShowSpeechKitTestServerConnectionResultsEventHandler = null;
                        ShowSpeechKitTestServerConnectionResultsEventHandler = (e_sender, e_e) =>
                        {
                            // Detaches first so the result box is shown only once for this form.
                            try { serverConnectionTestProgressForm.Disposed -= ShowSpeechKitTestServerConnectionResultsEventHandler; } catch { }
                            ShowSpeechKitTestServerConnectionResults(progress);
                        };
                        serverConnectionTestProgressForm.Disposed += ShowSpeechKitTestServerConnectionResultsEventHandler;

                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                    break;
                case SpeechKitTestServerConnectionProgressStatus.CheckingServerStatus:
                    serverConnectionTestProgressForm.ProgressText =
                     string.Format(UICommonStrings.SPEECHKIT_CHECKING_SERVER_STATUS_MESSAGE, checkedURLWithPort);
                    break;
                default:
                    throw new NotSupportedException($"ProgressStatus not supported in {nameof(SpeechKitTestServerConnection_EventHanlder)}");
            }
        }

        /// <summary>
        /// Success puts the reported status into the message and adds running details only when the
        /// trimmed status is exactly "Running". Error passes the error text as details. Timeout has
        /// no details.
        /// </summary>
        private void ShowSpeechKitTestServerConnectionResults(SpeechKitTestServerConnectionProgress progress)
        {
            Trace.LogEnter("SrSpeechKitServerAddressPage", "ShowSpeechKitTestServerConnectionResults");

            var title = UICommonStrings.SPEECHKIT_CHECKING_SERVER_STATUS_TITLE;
            var message = "";
            var details = "";
            Icon icon = SystemIcons.Information;
            switch (progress.ProgressStatus)
            {
                case SpeechKitTestServerConnectionProgressStatus.Success:
                    message = string.Format(UICommonStrings.SPEECHKIT_SERVER_STATUS_MESSAGE, progress.Status);
                    details = (progress.Status.Trim()=="Running") ?
                        UICommonStrings.SPEECHKIT_SERVER_RUNNING_MESSAGE :
                        "";
                    icon = SystemIcons.Information;
                    break;
                case SpeechKitTestServerConnectionProgressStatus.Error:
                    message = UICommonStrings.SPEECHKIT_SERVER_FAILED_TO_CONNECT_MESSAGE;
                    details = progress.ErrorMessage;
                    icon = SystemIcons.Error;
                    break;
                case SpeechKitTestServerConnectionProgressStatus.Timeout:
                    message = UICommonStrings.SPEECHKIT_SERVER_CONNECTION_TIMEOUT_MESSAGE;
                    icon = SystemIcons.Error;
                    break;
                default:
                    throw new NotSupportedException($"ProgressStatus not supported in {nameof(ShowSpeechKitTestServerConnectionResults)}");
            }

            using (FrmDetailedMessageBox messageBox = new FrmDetailedMessageBox(title, message, details))
            {
                messageBox.ShowIcon = true;
                messageBox.Icon = icon;
                // Details mode is switched on only when there is detail text, so Timeout and
                // non-running Success show the plain message.
                if (!string.IsNullOrWhiteSpace(details))
                    messageBox.SetDetailsMode(true);
                // Saved position and size are ignored, so the box is centred over the page's form.
                messageBox.RestorePositionInFirstPaint = false;
                messageBox.RestoreSizeInFirstPaint = false;
                messageBox.StartPosition = FormStartPosition.CenterParent;
                messageBox.ShowDialog(this.FindForm());
            }
        }
        #endregion InitSpeechKitServerConnectionTest
        #endregion SpeechKit URL Configuration

        #region OTher Events

        private void txtSpeechKitOrganizationToken_TextChanged(object sender, EventArgs e)
        {
            // Only the token editor has a TextChanged hook here that notifies the panel of
            // changes.
            OnSettingsChanged();
        }
        #endregion

        #region Generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container, if one was created, before the base
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrSpeechKitServerAddressPage));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.grbSrSpeechKitServerAddress = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGroupBoxCommonStyle();
            this.lblSpeechKitServerImportant = new System.Windows.Forms.Label();
            this.lblSpeechKitServerCompatibilityWarning = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblServerNameExample = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblOrgTokenExample = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnSpeechKitTestServerConnection = new Infragistics.Win.Misc.UltraButton();
            this.txtSpeechKitOrganizationToken = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.lblSpeechKitOrganizationToken = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.btnSpeechKitDefaultPort = new Infragistics.Win.Misc.UltraButton();
            this.nupdSpeechKitServerPort = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraNumEditorCommonStyle();
            this.lblSpeechKitServerPort = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.txtSpeechKitServerName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTextEditorCommonStyle();
            this.lblSpeechKitServerName = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.lblPleaseSpecifySpeechKitServerAddress = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            ((System.ComponentModel.ISupportInitialize)(this.grbSrSpeechKitServerAddress)).BeginInit();
            this.grbSrSpeechKitServerAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechKitOrganizationToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdSpeechKitServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechKitServerName)).BeginInit();
            this.SuspendLayout();
            // 
            // grbSrSpeechKitServerAddress
            // 
            resources.ApplyResources(this.grbSrSpeechKitServerAddress, "grbSrSpeechKitServerAddress");
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblSpeechKitServerImportant);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblSpeechKitServerCompatibilityWarning);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblServerNameExample);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblOrgTokenExample);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.btnSpeechKitTestServerConnection);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.txtSpeechKitOrganizationToken);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblSpeechKitOrganizationToken);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.btnSpeechKitDefaultPort);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.nupdSpeechKitServerPort);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblSpeechKitServerPort);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.txtSpeechKitServerName);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblSpeechKitServerName);
            this.grbSrSpeechKitServerAddress.Controls.Add(this.lblPleaseSpecifySpeechKitServerAddress);
            this.grbSrSpeechKitServerAddress.Name = "grbSrSpeechKitServerAddress";
            this.grbSrSpeechKitServerAddress.StyleLibraryName = "NEWSTYLESET";
            this.grbSrSpeechKitServerAddress.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSpeechKitServerImportant
            // 
            resources.ApplyResources(this.lblSpeechKitServerImportant, "lblSpeechKitServerImportant");
            this.lblSpeechKitServerImportant.ForeColor = System.Drawing.Color.Red;
            this.lblSpeechKitServerImportant.Name = "lblSpeechKitServerImportant";
            // 
            // lblSpeechKitServerCompatibilityWarning
            // 
            resources.ApplyResources(this.lblSpeechKitServerCompatibilityWarning, "lblSpeechKitServerCompatibilityWarning");
            this.lblSpeechKitServerCompatibilityWarning.Name = "lblSpeechKitServerCompatibilityWarning";
            this.lblSpeechKitServerCompatibilityWarning.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechKitServerCompatibilityWarning.StyleSetName = "ULTRALABEL";
            // 
            // lblServerNameExample
            // 
            resources.ApplyResources(this.lblServerNameExample, "lblServerNameExample");
            this.lblServerNameExample.Name = "lblServerNameExample";
            this.lblServerNameExample.StyleLibraryName = "NEWSTYLESET";
            this.lblServerNameExample.StyleSetName = "ULTRALABEL";
            // 
            // lblOrgTokenExample
            // 
            resources.ApplyResources(this.lblOrgTokenExample, "lblOrgTokenExample");
            this.lblOrgTokenExample.Name = "lblOrgTokenExample";
            this.lblOrgTokenExample.StyleLibraryName = "NEWSTYLESET";
            this.lblOrgTokenExample.StyleSetName = "ULTRALABEL";
            // 
            // btnSpeechKitTestServerConnection
            // 
            resources.ApplyResources(this.btnSpeechKitTestServerConnection, "btnSpeechKitTestServerConnection");
            this.btnSpeechKitTestServerConnection.Name = "btnSpeechKitTestServerConnection";
            this.btnSpeechKitTestServerConnection.Click += new System.EventHandler(this.btnSpeechKitTestServerConnection_Click);
            // 
            // txtSpeechKitOrganizationToken
            // 
            resources.ApplyResources(this.txtSpeechKitOrganizationToken, "txtSpeechKitOrganizationToken");
            this.txtSpeechKitOrganizationToken.Name = "txtSpeechKitOrganizationToken";
            this.txtSpeechKitOrganizationToken.StyleLibraryName = "NEWSTYLESET";
            this.txtSpeechKitOrganizationToken.StyleSetName = "ULTRATEXTEDITOR";
            this.txtSpeechKitOrganizationToken.TextChanged += new System.EventHandler(this.txtSpeechKitOrganizationToken_TextChanged);
            // 
            // lblSpeechKitOrganizationToken
            // 
            resources.ApplyResources(this.lblSpeechKitOrganizationToken, "lblSpeechKitOrganizationToken");
            this.lblSpeechKitOrganizationToken.Name = "lblSpeechKitOrganizationToken";
            this.lblSpeechKitOrganizationToken.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechKitOrganizationToken.StyleSetName = "ULTRALABEL";
            // 
            // btnSpeechKitDefaultPort
            // 
            resources.ApplyResources(this.btnSpeechKitDefaultPort, "btnSpeechKitDefaultPort");
            this.btnSpeechKitDefaultPort.Name = "btnSpeechKitDefaultPort";
            this.btnSpeechKitDefaultPort.Click += new System.EventHandler(this.btnSpeechKitDefaultPort_Click);
            // 
            // nupdSpeechKitServerPort
            // 
            appearance2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "|FontData";
            this.nupdSpeechKitServerPort.Appearance = appearance2;
            this.nupdSpeechKitServerPort.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.nupdSpeechKitServerPort, "nupdSpeechKitServerPort");
            this.nupdSpeechKitServerPort.MaskInput = "nnnnn";
            this.nupdSpeechKitServerPort.MaxValue = 65535;
            this.nupdSpeechKitServerPort.MinValue = 1;
            this.nupdSpeechKitServerPort.Name = "nupdSpeechKitServerPort";
            this.nupdSpeechKitServerPort.PromptChar = ' ';
            this.nupdSpeechKitServerPort.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.nupdSpeechKitServerPort.StyleLibraryName = "NEWSTYLESET";
            this.nupdSpeechKitServerPort.StyleSetName = "ULTRANUMEDITOR";
            this.nupdSpeechKitServerPort.TabNavigation = Infragistics.Win.UltraWinMaskedEdit.MaskedEditTabNavigation.NextControl;
            this.nupdSpeechKitServerPort.Value = 443;
            // 
            // lblSpeechKitServerPort
            // 
            resources.ApplyResources(this.lblSpeechKitServerPort, "lblSpeechKitServerPort");
            this.lblSpeechKitServerPort.Name = "lblSpeechKitServerPort";
            this.lblSpeechKitServerPort.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechKitServerPort.StyleSetName = "ULTRALABEL";
            // 
            // txtSpeechKitServerName
            // 
            resources.ApplyResources(this.txtSpeechKitServerName, "txtSpeechKitServerName");
            this.txtSpeechKitServerName.Name = "txtSpeechKitServerName";
            this.txtSpeechKitServerName.StyleLibraryName = "NEWSTYLESET";
            this.txtSpeechKitServerName.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblSpeechKitServerName
            // 
            resources.ApplyResources(this.lblSpeechKitServerName, "lblSpeechKitServerName");
            this.lblSpeechKitServerName.Name = "lblSpeechKitServerName";
            this.lblSpeechKitServerName.StyleLibraryName = "NEWSTYLESET";
            this.lblSpeechKitServerName.StyleSetName = "ULTRALABEL";
            // 
            // lblPleaseSpecifySpeechKitServerAddress
            // 
            resources.ApplyResources(this.lblPleaseSpecifySpeechKitServerAddress, "lblPleaseSpecifySpeechKitServerAddress");
            this.lblPleaseSpecifySpeechKitServerAddress.Name = "lblPleaseSpecifySpeechKitServerAddress";
            this.lblPleaseSpecifySpeechKitServerAddress.StyleLibraryName = "NEWSTYLESET";
            this.lblPleaseSpecifySpeechKitServerAddress.StyleSetName = "ULTRALABEL";
            // 
            // SrSpeechKitServerAddressPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbSrSpeechKitServerAddress);
            this.Name = "SrSpeechKitServerAddressPage";
            ((System.ComponentModel.ISupportInitialize)(this.grbSrSpeechKitServerAddress)).EndInit();
            this.grbSrSpeechKitServerAddress.ResumeLayout(false);
            this.grbSrSpeechKitServerAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechKitOrganizationToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdSpeechKitServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpeechKitServerName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion //Component Designer generated code
        #endregion //Generated code

        #region Member Variables

        private IContainer components;
        /// <summary>
        /// Kept alongside the base SettingsPanel property; PageSelected reads WorkingStyle from it.
        /// </summary>
        private ISettingsPanel _settingsPanel;
        private ExecUltraGroupBoxCommonStyle grbSrSpeechKitServerAddress;
        private ExecUltraLabelCommonStyle lblPleaseSpecifySpeechKitServerAddress;
        private ExecUltraLabelCommonStyle lblSpeechKitServerName;
        private ExecUltraTextEditorCommonStyle txtSpeechKitServerName;
        private ExecUltraLabelCommonStyle lblSpeechKitServerPort;
        /// <summary>
        /// InitializeComponent sets a five-digit mask, a range of 1 to 65535 and a default value of
        /// 443.
        /// </summary>
        protected ExecUltraNumEditorCommonStyle nupdSpeechKitServerPort;
        private UltraButton btnSpeechKitDefaultPort;
        /// <summary>
        /// Holds the token in plain text while editing; it is encrypted only in
        /// TransferSettingsFromControls.
        /// </summary>
        private ExecUltraTextEditorCommonStyle txtSpeechKitOrganizationToken;
        private ExecUltraLabelCommonStyle lblSpeechKitOrganizationToken;
        private UltraButton btnSpeechKitTestServerConnection;
        private ExecUltraLabelCommonStyle lblOrgTokenExample;
        private ExecUltraLabelCommonStyle lblServerNameExample;
        private ExecUltraLabelCommonStyle lblSpeechKitServerCompatibilityWarning;
        /// <summary>
        /// A plain WinForms label with red text, unlike the styled labels above.
        /// </summary>
        private Label lblSpeechKitServerImportant;

        #endregion //Member Variables                        
    }
}
