/*
 * Shows a login dialog that either authenticates an administrator against Active Directory
 * (cmbLoginType index 0) or connects to a license server (index 1). On load it sets the license
 * client language, fills the server combo and a name-to-port dictionary from the saved
 * configuration, and restores the last login type. After that, text changes keep the OK button and
 * the port editor in step. Choosing index 0 starts a background check of the AD root, whose result
 * is shown as an icon with a tooltip. OK routes to LoginWithActiveDirectory or
 * LoginViaLicenseServer; on success these set DialogResult, save the settings and close. In
 * EMS-license mode, OK only returns OK, with the server fixed from system settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Resources;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers.Login;
using ValdeZa.SpeechExec.Worklist.Helpers.Login.Exceptions;
using SpExec.Enterprise.ADSync.Common;

#pragma warning disable 1591

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    public class LicenceRequestFrm : FrmBase
    {
        private Label lblEnterpriseLicenseServer;
        private ComboBox cmbEnterpriseLicenseServer;
        private PictureBox picBanner;
        private Label lblPassword;
        private TextBox txtPassword;
        private Panel panUpperArea;
        private UltraLabel lblLoginToEM;
        private Label lblEnterpriseLicenseServerPort;
        private UltraButton btnDefaultPort;
        private UltraNumericEditor nupdEnterpriseLicenseServerPort;
        private UltraButton btnOK;
        private UltraButton btnCancel;
        private CheckGroupBox grpAdvSettings;
        private ComboBox cmbLoginType;
        private TextBox txtUsername;
        /// <summary>
        /// Maps each known license server name to its port. LoadSettings builds it, and
        /// EnableOkButtonBasedOnControls reads it to fill the port editor whenever the server text
        /// changes.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> serverPortDictionary;
        private BackgroundWorker workerADRootCheck;
        private PictureBox picADRootChecking;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager tooltipManager;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// When true, the dialog only confirms a preset server. The server combo, login type and
        /// advanced settings are locked. LoadSettings takes the server from system settings, and OK
        /// closes without contacting the server.
        /// </summary>
        private bool _requestEMSLicense;

        public LicenceRequestFrm(bool requestEMSLicense = false)
        {
            Trace.LogEnter("LicenceRequestFrm", "LicenceRequestFrm");
            InitializeComponent();
            this._requestEMSLicense = requestEMSLicense;
            // The order of these items is relied on everywhere: index 0 means Active Directory
            // login and index 1 means license server login.
            this.cmbLoginType.Items.Add(EMStrings.LOGIN_WITH_AD);
            this.cmbLoginType.Items.Add(EMStrings.LOGIN_VIA_LICENSE_SERVER);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.RestorePositionInFirstPaint = false;
            this.RestoreSizeInFirstPaint = false;
            // Setting index 1 raises cmbLoginType_SelectedIndexChanged, which re-enables
            // grpAdvSettings. grpAdvSettings must therefore be disabled after the index is set, or
            // it would end up enabled.
            if (this._requestEMSLicense)
            {
                this.cmbEnterpriseLicenseServer.Enabled = false;
                this.cmbLoginType.SelectedIndex = 1;
                this.cmbLoginType.Enabled = false;
                this.grpAdvSettings.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("LicenceRequestFrm", "Dispose", "{0}", disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceRequestFrm));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.lblEnterpriseLicenseServer = new System.Windows.Forms.Label();
            this.cmbEnterpriseLicenseServer = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.panUpperArea = new System.Windows.Forms.Panel();
            this.picADRootChecking = new System.Windows.Forms.PictureBox();
            this.cmbLoginType = new System.Windows.Forms.ComboBox();
            this.grpAdvSettings = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupBox();
            this.lblEnterpriseLicenseServerPort = new System.Windows.Forms.Label();
            this.nupdEnterpriseLicenseServerPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btnDefaultPort = new Infragistics.Win.Misc.UltraButton();
            this.lblLoginToEM = new Infragistics.Win.Misc.UltraLabel();
            this.picBanner = new System.Windows.Forms.PictureBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.workerADRootCheck = new System.ComponentModel.BackgroundWorker();
            this.tooltipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.panUpperArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picADRootChecking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvSettings)).BeginInit();
            this.grpAdvSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdEnterpriseLicenseServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEnterpriseLicenseServer
            // 
            resources.ApplyResources(this.lblEnterpriseLicenseServer, "lblEnterpriseLicenseServer");
            this.lblEnterpriseLicenseServer.Name = "lblEnterpriseLicenseServer";
            // 
            // cmbEnterpriseLicenseServer
            // 
            resources.ApplyResources(this.cmbEnterpriseLicenseServer, "cmbEnterpriseLicenseServer");
            this.cmbEnterpriseLicenseServer.Name = "cmbEnterpriseLicenseServer";
            this.cmbEnterpriseLicenseServer.TextChanged += new System.EventHandler(this.EnterpriseLicenseServerOrUserNameTextChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // panUpperArea
            // 
            resources.ApplyResources(this.panUpperArea, "panUpperArea");
            this.panUpperArea.BackColor = System.Drawing.Color.White;
            this.panUpperArea.Controls.Add(this.picADRootChecking);
            this.panUpperArea.Controls.Add(this.cmbLoginType);
            this.panUpperArea.Controls.Add(this.grpAdvSettings);
            this.panUpperArea.Controls.Add(this.lblLoginToEM);
            this.panUpperArea.Controls.Add(this.picBanner);
            this.panUpperArea.Controls.Add(this.txtPassword);
            this.panUpperArea.Controls.Add(this.lblPassword);
            this.panUpperArea.Controls.Add(this.cmbEnterpriseLicenseServer);
            this.panUpperArea.Controls.Add(this.lblEnterpriseLicenseServer);
            this.panUpperArea.Controls.Add(this.txtUsername);
            this.panUpperArea.Name = "panUpperArea";
            // 
            // picADRootChecking
            // 
            resources.ApplyResources(this.picADRootChecking, "picADRootChecking");
            this.picADRootChecking.BackColor = System.Drawing.Color.Transparent;
            this.picADRootChecking.Name = "picADRootChecking";
            this.picADRootChecking.TabStop = false;
            // 
            // cmbLoginType
            // 
            resources.ApplyResources(this.cmbLoginType, "cmbLoginType");
            this.cmbLoginType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLoginType.Name = "cmbLoginType";
            this.cmbLoginType.SelectedIndexChanged += new System.EventHandler(this.cmbLoginType_SelectedIndexChanged);
            // 
            // grpAdvSettings
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance8, "appearance8");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "|FontData";
            this.grpAdvSettings.Appearance = appearance8;
            this.grpAdvSettings.Controls.Add(this.lblEnterpriseLicenseServerPort);
            this.grpAdvSettings.Controls.Add(this.nupdEnterpriseLicenseServerPort);
            this.grpAdvSettings.Controls.Add(this.btnDefaultPort);
            appearance10.ForeColor = System.Drawing.Color.Transparent;
            appearance10.ForeColorDisabled = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "|FontData";
            this.grpAdvSettings.HeaderAppearance = appearance10;
            resources.ApplyResources(this.grpAdvSettings, "grpAdvSettings");
            this.grpAdvSettings.Name = "grpAdvSettings";
            this.grpAdvSettings.ShowGroupBoxWhenUnchecked = false;
            this.grpAdvSettings.Style = ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupStyle.ExpandableWithForm;
            this.grpAdvSettings.UseMnemonic = false;
            this.grpAdvSettings.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblEnterpriseLicenseServerPort
            // 
            resources.ApplyResources(this.lblEnterpriseLicenseServerPort, "lblEnterpriseLicenseServerPort");
            this.lblEnterpriseLicenseServerPort.Name = "lblEnterpriseLicenseServerPort";
            // 
            // nupdEnterpriseLicenseServerPort
            // 
            resources.ApplyResources(this.nupdEnterpriseLicenseServerPort, "nupdEnterpriseLicenseServerPort");
            this.nupdEnterpriseLicenseServerPort.MaskInput = "nnnnn";
            this.nupdEnterpriseLicenseServerPort.MaxValue = 65535;
            this.nupdEnterpriseLicenseServerPort.MinValue = 1;
            this.nupdEnterpriseLicenseServerPort.Name = "nupdEnterpriseLicenseServerPort";
            this.nupdEnterpriseLicenseServerPort.PromptChar = ' ';
            this.nupdEnterpriseLicenseServerPort.Value = 1;
            // 
            // btnDefaultPort
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "|FontData";
            this.btnDefaultPort.Appearance = appearance4;
            resources.ApplyResources(this.btnDefaultPort, "btnDefaultPort");
            this.btnDefaultPort.Name = "btnDefaultPort";
            this.btnDefaultPort.Click += new System.EventHandler(this.btnDefaultPort_Click);
            // 
            // lblLoginToEM
            // 
            resources.ApplyResources(this.lblLoginToEM, "lblLoginToEM");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "FontData";
            this.lblLoginToEM.Appearance = appearance6;
            this.lblLoginToEM.Name = "lblLoginToEM";
            this.lblLoginToEM.StyleLibraryName = "SEE_EM";
            this.lblLoginToEM.StyleSetName = "SEE_EM_HEADER_LABELS_RECT_BORDER";
            // 
            // picBanner
            // 
            resources.ApplyResources(this.picBanner, "picBanner");
            this.picBanner.Image = global::ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties.Resources.EM_LOGIN_SCREEN_PICTURE;
            this.picBanner.Name = "picBanner";
            this.picBanner.TabStop = false;
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.TextChanged += new System.EventHandler(this.EnterpriseLicenseServerOrUserNameTextChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "|FontData";
            this.btnOK.Appearance = appearance3;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "|FontData";
            this.btnCancel.Appearance = appearance2;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // workerADRootCheck
            // 
            this.workerADRootCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerADRootCheck_DoWork);
            this.workerADRootCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerADRootCheck_RunWorkerCompleted);
            // 
            // tooltipManager
            // 
            this.tooltipManager.ContainingControl = this;
            this.tooltipManager.InitialDelay = 0;
            // 
            // LicenceRequestFrm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panUpperArea);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LicenceRequestFrm";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.LicenceRequestFrm_Load);
            this.panUpperArea.ResumeLayout(false);
            this.panUpperArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picADRootChecking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvSettings)).EndInit();
            this.grpAdvSettings.ResumeLayout(false);
            this.grpAdvSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdEnterpriseLicenseServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBanner)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gets or sets the authenticated administrator.
        /// </summary>
        /// <value>
        /// The authenticated administrator.
        /// </value>
        public ADUser AuthenticatedAdmin { get; private set; }

        /// <summary>
        /// Gets if the login type can be selected by the user in case that the user logs in via Licensing Server.
        /// </summary>
        /// <value>
        /// <c>true</c> if the login type can be selected; otherwise, <c>false</c> .
        /// </value>
        public bool IsLoginTypeSelectable
        {
            get
            {
                return this.cmbLoginType.Enabled;
            }
            // The combo's Enabled state is the stored value, and the setter acts only on a real
            // change. This keeps the form from growing or shrinking twice when the same value is
            // set repeatedly.
            internal set
            {
                if (value)
                {
                    if (!this.cmbLoginType.Enabled)
                    {
                        this.cmbLoginType.Enabled = this.cmbLoginType.Visible = picADRootChecking.Visible = true;
                        // Showing the combo adds its height plus 4 pixels to the form, and hiding
                        // it subtracts the same amount, so a show/hide pair leaves the size
                        // unchanged.
                        this.Height += this.cmbLoginType.Height + 4;
                        // Reloads the designer's heading text from the form resources, replacing
                        // the license-server heading set by the false branch.
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceRequestFrm));
                        this.lblLoginToEM.Text = resources.GetString("lblLoginToEM.Text");
                    }
                }
                else
                {
                    if (this.cmbLoginType.Enabled)
                    {
                        // Forces license-server login before the combo is hidden, because the user
                        // can no longer switch away from whatever index it held.
                        this.cmbLoginType.SelectedIndex = 1;
                        this.cmbLoginType.Enabled = this.cmbLoginType.Visible = picADRootChecking.Visible = false;
                        this.Height -= this.cmbLoginType.Height + 4;
						this.lblLoginToEM.Text = " " + EMStrings.TEXT_LOGIN_TO_LICENSE_SERVER;
					}
                }
            }
        }

        /// <summary>
        /// Gets if the password is needed for Licensing Server.
        /// </summary>
        /// <value>
        /// <c>true</c> if the password is needed; otherwise, <c>false</c>.
        /// </value>
        public bool IsPasswordRequiredForLicenseServer
        {
            get
            {
                return this.txtPassword.Enabled;
            }
            // txtPassword.Enabled is the stored value. The heading text is written both here and
            // in IsLoginTypeSelectable, so the order in which a caller sets the two properties
            // decides the final heading.
            internal set
            {
                if (value)
                {
                    if (!this.txtPassword.Enabled)
                    {
                        this.txtPassword.Enabled = true;
                        if (this.IsLoginTypeSelectable)
                        {
                            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceRequestFrm));
                            this.lblLoginToEM.Text = resources.GetString("lblLoginToEM.Text");
                        }
                        else
                        {
                            this.lblLoginToEM.Text = " " + EMStrings.TEXT_LOGIN_TO_LICENSE_SERVER;
                        }
                    }
                }
                else
                {
                    if (this.txtPassword.Enabled)
                    {
                        this.txtPassword.Enabled = false;
                        this.lblLoginToEM.Text = " " + EMStrings.TEXT_LICENSE_REQUEST;
                    }
                }
            }
        }

        /// <summary>
        /// When true, OnShown triggers the OK logic once, without user input, after the form
        /// appears.
        /// </summary>
        public bool LoginAutomatically { get; set; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get
            {
                return this.txtPassword.Text;
            }
        }

        #region Methods

        private void LicenceRequestFrm_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "LicenceRequestFrm_Load");
            Trace.Log("Forms.LicenceRequestFrm.LicenceRequestFrm_Load");
            try
            {
                // Passes the two-letter code of the current UI culture, for example "en" or "de".
                LicenseClient.LicenseClient.SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                LoadSettings();
                // A saved login type outside 0..1 makes the ComboBox throw
                // ArgumentOutOfRangeException; the catch then falls back to Active Directory
                // login.
                try
                {
                    if (this.IsLoginTypeSelectable)
                    {
                        this.cmbLoginType.SelectedIndex = ConfigurationManager.Instance.SelectedLoginType;
                    }
                }
                catch
                {
                    this.cmbLoginType.SelectedIndex = 0;
                }
                // Moves focus to the next tab-stop control after the server label, wrapping and
                // searching nested containers, so the field beside that label receives the caret.
                this.SelectNextControl(this.lblEnterpriseLicenseServer, true, true, true, true);
            }
            catch (Exception ex)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "btnOK_Click");
            // In EMS-license mode nothing is validated or contacted here; the caller reads the
            // result and the preset server.
            if (this._requestEMSLicense)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                if (this.cmbLoginType.SelectedIndex == 0)
                {
                    LoginWithActiveDirectory();
                }
                else
                {
                    LoginViaLicenseServer();
                }
            }
        }

        private void EnterpriseLicenseServerOrUserNameTextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "EnterpriseLicenseServerOrUserNameTextChanged");
            this.EnableOkButtonBasedOnControls();
        }

        private void btnDefaultPort_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "btnDefaultPort_Click");
            // Uses the same default port that LoadSettings, EnableOkButtonBasedOnControls and
            // SaveLicenseServerSettings fall back to.
            this.nupdEnterpriseLicenseServerPort.Value = 13667;
        }

        #endregion

        /// <summary>
        /// Runs on a worker thread. The boolean from the root check travels through e.Result to
        /// RunWorkerCompleted, which runs back on the UI thread.
        /// </summary>
        private void workerADRootCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "workerADRootCheck_DoWork");
            e.Result = ObjectFactory.GetInstance<ADFunctionality>().IsSEEADRootValid(false);
        }

        private void workerADRootCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "workerADRootCheck_RunWorkerCompleted");
            // A valid root always shows the green tick. An invalid root shows the error icon only
            // if Active Directory login is still selected; otherwise the icon stays hidden by
            // cmbLoginType_SelectedIndexChanged.
            if (((bool)e.Result))
            {
                this.picADRootChecking.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.GreenTick;
                this.tooltipManager.SetUltraToolTip(this.picADRootChecking, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
                {
                    ToolTipTextFormatted = EMStrings.TEXT_AD_ROOT_IS_VALID
                });
            }
            else
            {
                if (this.cmbLoginType.SelectedIndex == 0)
                {
                    this.picADRootChecking.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_16x16;
                    // Lists Root and AdminRoot on separate lines. The newlines become <br/>
                    // because the tooltip renders formatted text.
                    this.tooltipManager.SetUltraToolTip(this.picADRootChecking, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
                    {
                        ToolTipTextFormatted = string.Format(
                            EMStrings.ERROR_AD_ADMIN_ROOT_STRUCTURE_IS_INVALID,
                            " -" + ADFunctionality.Root + Environment.NewLine + " -" + ADFunctionality.AdminRoot)
                            .Replace(Environment.NewLine, "<br/>")
                    });
                }
            }
        }

        /// <summary>
        /// Swaps the input shown under one shared label: the username box for index 0, or the
        /// server combo for index 1. The port settings are usable only for index 1.
        /// </summary>
        private void cmbLoginType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("LicenceRequestFrm", "cmbLoginType_SelectedIndexChanged");
            if (this.cmbLoginType.SelectedIndex == 0)
            {
                this.lblEnterpriseLicenseServer.Text = EMStrings.TEXT_USERNAME_WITH_SHORTCUT + ":";
                this.txtUsername.Visible = true;
                this.cmbEnterpriseLicenseServer.Visible = false;
                this.grpAdvSettings.Enabled = false;
                // The root icon appears only when the user can choose the login type.
                this.picADRootChecking.Visible = this.cmbLoginType.Enabled;
                // RunWorkerAsync throws while a check is running. When the user switches back to
                // index 0 during a check, the pending check's result is simply awaited instead.
                if (!this.workerADRootCheck.IsBusy)
                {
                    this.picADRootChecking.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.LoadingSmall;
                    this.tooltipManager.SetUltraToolTip(this.picADRootChecking, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
                    {
                        ToolTipTextFormatted = EMStrings.TEXT_VALIDATING_AD_ROOT
                    });
                    this.picADRootChecking.Visible = this.cmbLoginType.Enabled;
                    this.workerADRootCheck.RunWorkerAsync();
                }
            }
            else
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceRequestFrm));
                this.lblEnterpriseLicenseServer.Text = resources.GetString("lblEnterpriseLicenseServer.Text");
                this.cmbEnterpriseLicenseServer.Visible = true;
                this.txtUsername.Visible = false;
                this.grpAdvSettings.Enabled = true;
                this.picADRootChecking.Visible = false;
            }
            // The required field has just changed between username and server, so the OK button
            // state is recomputed.
            this.EnableOkButtonBasedOnControls();
        }

        /// <summary>
        /// For index 0, OK needs only a non-empty username. For index 1, a non-empty server name
        /// enables OK and also overwrites the port with the stored one. For example, a saved "srv1"
        /// with port 8080 gives 8080, while a newly typed "host2" gives 13667. Any manual port edit
        /// is therefore replaced whenever the server text changes.
        /// </summary>
        private void EnableOkButtonBasedOnControls()
        {
            if (this.cmbLoginType.SelectedIndex == 0)
            {
                this.btnOK.Enabled = txtUsername.Text != "";
            }
            else
            {
                if (this.cmbEnterpriseLicenseServer.Text != "")
                {
                    this.nupdEnterpriseLicenseServerPort.Value =
                        this.serverPortDictionary.ContainsKey(this.cmbEnterpriseLicenseServer.Text)
                        ? this.serverPortDictionary[this.cmbEnterpriseLicenseServer.Text]
                        : 13667;
                    this.btnOK.Enabled = true;
                }
                else
                {
                    this.nupdEnterpriseLicenseServerPort.Value = 13667;
                    this.btnOK.Enabled = false;
                }
            }
        }
        

        /// <summary>
        /// Checks the name/IP of a server.
        /// If the name contains an IPv6 address, [] will be removed.
        /// </summary>
        /// <param name="serverAddress">The server address.</param>
        /// <returns></returns>
        private bool ValidateServerAddress(ref string serverAddress)
        {
            // Returns true and writes the trimmed address back through ref only when it is valid.
            // For example, "  host-1.local  " becomes "host-1.local" and returns true. "host_1"
            // returns false because of the underscore, and "my host" returns false because of the
            // inner space.
            Trace.LogEnter("LicenceRequestFrm", "ValidateServerAddress", "{0}", serverAddress);
            try
            {
                if (string.IsNullOrWhiteSpace(serverAddress))
                {
                    return false;
                }

                string address = serverAddress.Trim();

                // Allowed characters for DNS names and IPv6: '-', '.', [a-zA-Z], [0-9], ':', '-'
                // Regular expression: [^a-zA-Z0-9-:%\.]
                if (address == "" || System.Text.RegularExpressions.Regex.IsMatch(address, @"[^a-zA-Z0-9-:%\.]"))
                {
                    return false;
                }

                serverAddress = address;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and treated as an invalid address.
                Trace.LogError(ex);
            }
            return false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // A task thread waits about 50 ms and then marshals the OK click onto the UI thread
            // with Invoke, since InvokeRequired is true on that thread. The click runs with a null
            // sender, which btnOK_Click does not use.
            if (this.LoginAutomatically)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => {
                    System.Threading.Thread.Sleep(50);
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() => btnOK_Click(null, EventArgs.Empty)));
                    }
                });
            }
        }

        /// <summary>
        /// Rebuilds the server combo and the dictionary from scratch. The server list and the port
        /// list are parallel delimited strings paired by position. For example, names a, b, c with
        /// ports 100 and x give a=100, b=13667 and c=13667. A duplicate name appears twice in the
        /// combo, but the dictionary keeps the later port.
        /// </summary>
        private void LoadSettings()
        {
            Trace.LogEnter("LicenceRequestFrm", "LoadSettings");
            cmbEnterpriseLicenseServer.Items.Clear();
            serverPortDictionary = new System.Collections.Generic.Dictionary<string, int>();
            if (this._requestEMSLicense)
            {
                var licenseServerName = EMSystemManagementCenter.I.Settings.EMSLicenseServerAddress;
                var licenseServerPort = EMSystemManagementCenter.I.Settings.EMSLicenseServerPort;
                cmbEnterpriseLicenseServer.Items.Add(licenseServerName);
                serverPortDictionary[licenseServerName] = licenseServerPort;
                // Setting Text raises TextChanged, and the dictionary is already filled at that
                // point, so the port editor picks up the EMS port.
                cmbEnterpriseLicenseServer.Text = licenseServerName;
            }
            else
            {
                var licenseServers = ConfigurationManager.Instance.LicenceServerNameList.Split(ConfigurationManager.LIST_DELIMITER);
                var licensePorts = ConfigurationManager.Instance.LicenceServerPortList.Split(ConfigurationManager.LIST_DELIMITER);
                for (int i = 0; i < licenseServers.Length; ++i)
                {
                    cmbEnterpriseLicenseServer.Items.Add(licenseServers[i]);
                    int port;
                    if (i >= licensePorts.Length || !Int32.TryParse(licensePorts[i], out port))
                    {
                        port = 13667;
                    }
                    serverPortDictionary[licenseServers[i]] = port;
                }

                // Setting Text raises TextChanged, which copies the dictionary port into the
                // editor. The next assignment runs afterwards, so the saved selected port wins.
                cmbEnterpriseLicenseServer.Text = ConfigurationManager.Instance.SelectedLicenseServerName;
                cmbEnterpriseLicenseServer.SelectAll();
                nupdEnterpriseLicenseServerPort.Value = ConfigurationManager.Instance.SelectedLicenseServerPort;

                // This also raises TextChanged, re-evaluating the OK button for Active Directory
                // login.
                txtUsername.Text = ConfigurationManager.Instance.SelectedUsername;
                txtUsername.SelectAll();
            }
        }

        /// <summary>
        /// First stores the selected server, port, login type and assembly version, and saves them.
        /// It then merges the server into the stored parallel name and port lists and saves again.
        /// </summary>
        private void SaveLicenseServerSettings(string serverName, int serverPort)
        {
            Trace.LogEnter("LicenceRequestFrm", "SaveLicenseServerSettings", "{0}, {1}", serverName, serverPort);

            //Set Server name and port
            ConfigurationManager.Instance.SelectedLicenseServerName = serverName;
            ConfigurationManager.Instance.SelectedLicenseServerPort = serverPort;
            // The login type is stored only when the user could choose it, so a forced choice does
            // not replace the remembered preference.
            if (cmbLoginType.Enabled)
            {
                ConfigurationManager.Instance.SelectedLoginType = this.cmbLoginType.SelectedIndex;
            }

            //Set EM Version
            ConfigurationManager.Instance.Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            //Save all settings
            ConfigurationManager.Instance.SaveConfig();

            //Save LicenseServerList and ports to file, separated by ConfigurationManager.LIST_DELIMITER
            bool newEntry = true;
            bool needSaving = true;
            var licenseServers = ConfigurationManager.Instance.LicenceServerNameList.Split(ConfigurationManager.LIST_DELIMITER);
            var licensePorts = ConfigurationManager.Instance.LicenceServerPortList.Split(ConfigurationManager.LIST_DELIMITER);

            //Fill up list if it does not exist or it has missing ports
            if (licenseServers.Length != licensePorts.Length)
            {
                var tmp = new string[licenseServers.Length];
                for (int i = 0; i < licenseServers.Length; ++i)
                {
                    tmp[i] = (i < licensePorts.Length) ? licensePorts[i] : 13667.ToString();
                }
                licensePorts = tmp;
            }

            //Test if already saved
            for (int i = 0; i < licenseServers.Length; ++i)
            {
                // Exact, case-sensitive match on the first equal name. A known server keeps its
                // position, and only its port is replaced.
                if (licenseServers[i] == serverName)
                {
                    //Element exists, check if port is different
                    if (licensePorts[i] != serverPort.ToString())
                    {
                        licensePorts[i] = serverPort.ToString();
                        needSaving = true;
                    }
                    newEntry = false;
                    break;
                }
            }

            // save new Server+Port list
            if (newEntry || needSaving)
            {
                string serverList = StringHelper.ConcatenateArray(licenseServers, ConfigurationManager.LIST_DELIMITER);
                string portList = StringHelper.ConcatenateArray(licensePorts, ConfigurationManager.LIST_DELIMITER);

                // An unknown server is appended to the end of both lists, so positions stay paired
                // for the next LoadSettings.
                if (newEntry)
                {
                    StringHelper.addPostfixIfNotEmpty(ref serverList, ConfigurationManager.LIST_DELIMITER.ToString());
                    serverList += serverName;
                    StringHelper.addPostfixIfNotEmpty(ref portList, ConfigurationManager.LIST_DELIMITER.ToString());
                    portList += serverPort.ToString();
                }

                ConfigurationManager.Instance.LicenceServerNameList = serverList;
                ConfigurationManager.Instance.LicenceServerPortList = portList;
                ConfigurationManager.Instance.SaveConfig();
            }
        }

        /// <summary>
        /// Stores the username, the password and the login type, then saves the configuration.
        /// </summary>
        private void SaveUsername(string username, string password)
        {
            Trace.LogEnter("LicenceRequestFrm", "SaveUsername", "{0}", username);
            ConfigurationManager.Instance.SelectedUsername = username;
            ConfigurationManager.Instance.Password = password;
            ConfigurationManager.Instance.SelectedLoginType = this.cmbLoginType.SelectedIndex;
            ConfigurationManager.Instance.SaveConfig();
        }

        private void LoginViaLicenseServer()
        {
            Trace.LogEnter("LicenceRequestFrm", "LoginViaLicenseServer");
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string licenseServerName = cmbEnterpriseLicenseServer.Text;
                int licenseServerPort = (int)nupdEnterpriseLicenseServerPort.Value;

                // A blank server name does nothing and leaves the dialog open.
                // EnableOkButtonBasedOnControls normally keeps OK disabled in that case.
                if (!System.String.IsNullOrWhiteSpace(licenseServerName))
                {
                    if (!this.ValidateServerAddress(ref licenseServerName))
                    {
                        throw new Exception(
                            String.Format(
                                EMCommonStrings.MESSAGE_ERROR_INVALID_HOSTNAME_SPECIFICATION,
                                licenseServerName));
                    }

                    // Uses the trimmed name that ValidateServerAddress wrote back, together with
                    // the port from the editor.
                    LicensingGlobals.CreateLicensingInterface(licenseServerName, licenseServerPort, null);

                    // An admin login happens only when the password field is enabled. The password
                    // is also handed to EMLicenseHelper.
                    if (IsPasswordRequiredForLicenseServer)
                    {
                        // Do admin login
                        LicensingGlobals.AdminLogin(txtPassword.Text);
                        EMLicenseHelper.I.Password = txtPassword.Text;
                    }

                    // After a successful connection, the session opened by the login is released
                    // again.
                    LicensingGlobals.LicenseServer.FreeSession(LicensingGlobals.SessionId);

                    this.DialogResult = DialogResult.OK;

                    SaveLicenseServerSettings(licenseServerName, licenseServerPort);

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an invalid host name thrown above, marks the license
                // request as unsuccessful and leaves the dialog open.
                EMLicenseHelper.I.LicenseRequestSuccessfull = false;
                ErrorHelper.ShowLicenceException(this, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void LoginWithActiveDirectory()
        {
            Trace.LogEnter("FrmADLogin", "LoginWithActiveDirectory");
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string username = this.txtUsername.Text;

                ADFunctionality adFunctionality = ObjectFactory.GetInstance<ADFunctionality>();
                // Checks the root again synchronously rather than relying on the background check,
                // whose result may still be pending. On failure, the icon and tooltip are updated
                // to match.
                if (!adFunctionality.IsSEEADRootValid(false))
                {
                    string errorMessage = String.Format(EMStrings.ERROR_AD_ADMIN_ROOT_STRUCTURE_IS_INVALID,
                            " -" + ADFunctionality.Root + Environment.NewLine + " -" + ADFunctionality.AdminRoot);
                    this.picADRootChecking.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_16x16;
                    this.tooltipManager.SetUltraToolTip(this.picADRootChecking, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
                    {
                        ToolTipTextFormatted = errorMessage.Replace(Environment.NewLine, "<br/>")
                    });
                    ErrorHelper.ShowError(this, errorMessage);
                    return;
                }

                ADUser admin = adFunctionality.AuthenticateUser(username, this.txtPassword.Text);

                // Authentication succeeded, but a user with no admin role is refused, and the
                // dialog stays open.
                if (admin.Role == ADUserRole.None)
                {
                    ErrorHelper.ShowError(this, String.Format(EMStrings.ERROR_USER_IS_NOT_ADMIN, username));
                    return;
                }

                this.AuthenticatedAdmin = admin;
                this.DialogResult = DialogResult.OK;

                this.SaveUsername(username, this.txtPassword.Text);

                this.Close();
            }
            catch (Exception ex)
            {
                // When the exception cannot be converted to a login exception, this is null, and
                // the raw exception and its message are used instead.
                LoginBaseException loginEx = LoginAuthenticationHelper.ConvertCOMExceptionToLoginException(ex);

                Trace.LogError(loginEx ?? ex);

                ErrorHelper.ShowError(this, loginEx != null ? loginEx.LocalizedMessage : ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
