using System.ComponentModel;
using System.Windows.Forms;
using System;
using Constants = ValdeZa.SpeechExec.Common.Constants;
using EnterpriseManager = ValdeZa.SpeechExec.Enterprise.EnterpriseManager;
using GroupSettings = ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.Worklist.Helpers.Login;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    /// <summary>
    /// Displays the advanced LDAP authentication settings.
    /// </summary>
    internal class FrmAdvancedLDAPSettings : UICommon.Forms.FrmBase
    {
        #region Non-Designer Class Members

        System.Windows.Forms.TextBox txtConnectionString;
        System.Windows.Forms.TextBox txtServer;
        System.Windows.Forms.ComboBox cmbConnectionStringPrefix;
        Label lblConnectionStringPrefix;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmAdvancedLDAPSettings"/> class.
        /// </summary>
        internal FrmAdvancedLDAPSettings(GroupSettings.LoginSettings loginSettings)
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "FrmAdvancedLDAPSettings");

            InitializeComponent();

            Initialize(loginSettings);
        }

        #region Private Methods

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void Initialize(GroupSettings.LoginSettings loginSettings)
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "Initialize");

            try
            {
                _loginSettings = loginSettings;
                if (_loginSettings == null)
                {
                    _loginSettings = new GroupSettings.LoginSettings();
                }

                FillLDAPAuthenticationTypesCombobox();

                toolTipManager.SetUltraToolTip(picAuthenticationTypeInfo, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
                {
                    ToolTipTextFormatted = String.Format(EMStrings.LDAP_AUTHENTICATION_TYPE_INFO_TOOLTIP_TEXT, EMStrings.LDAP_AUTHENTICATION_TYPE_BASIC, EMStrings.LDAP_AUTHENTICATION_TYPE_NTLM)
                });

                SetSettingsToControls();

                ActiveControl = cmbLDAPAuthenticationType;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Fills the LDAP authentication types combobox.
        /// </summary>
        private void FillLDAPAuthenticationTypesCombobox()
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "FillLDAPAuthenticationTypesCombobox");

            List<LDAPAuthenticationTypeItem> dataSource = new List<LDAPAuthenticationTypeItem>
            {
                new LDAPAuthenticationTypeItem(GroupSettings.LDAPAuthenticationType.Basic, EMStrings.LDAP_AUTHENTICATION_TYPE_BASIC),
                new LDAPAuthenticationTypeItem(GroupSettings.LDAPAuthenticationType.BasicLDAPv3, EMStrings.LDAP_AUTHENTICATION_TYPE_BASIC_LDAPv3),
                new LDAPAuthenticationTypeItem(GroupSettings.LDAPAuthenticationType.Ntlm, EMStrings.LDAP_AUTHENTICATION_TYPE_NTLM),
                new LDAPAuthenticationTypeItem(GroupSettings.LDAPAuthenticationType.NtlmLDAPv3, EMStrings.LDAP_AUTHENTICATION_TYPE_NTLM_LDAPv3)
            };

            cmbLDAPAuthenticationType.DataSource = dataSource;
            cmbLDAPAuthenticationType.ValueMember = "AuthenticationType";
            cmbLDAPAuthenticationType.DisplayMember = "DisplayName";
        }

        /// <summary>
        /// Sets the settings to the controls.
        /// </summary>
        private void SetSettingsToControls()
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "SetSettingsToControls");

            try
            {
                // Advanced Settings
                txtServer.Text = _loginSettings.LoginServer;
                txtConnectionString.Text = _loginSettings.LoginConnectionString;
                ConnectionStringPrefix = _loginSettings.LDAPParam;

                cmbLDAPAuthenticationType.SelectedValue = _loginSettings.LDAPAuthenticationType;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Transfers the control values to settings.
        /// </summary>
        private void TransferControlValuesToSettings()
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "TransferControlValuesToSettings");

            try
            {
                // Advanced Settings
                _loginSettings.LoginServer = Server;
                _loginSettings.LoginConnectionString = ConnectionString;
                _loginSettings.LDAPParam = ConnectionStringPrefix;

                _loginSettings.LDAPAuthenticationType = AuthenticationType;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        #endregion

        #region Override

        /// <summary>
        /// Shows the help.
        /// </summary>
        public override void ShowHelp()
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "ShowHelp");

            HelpID = 10;

            base.ShowHelp();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the login settings.
        /// </summary>
        /// <value>The login settings.</value>
        internal GroupSettings.LoginSettings LoginSettings
        {
            get
            {
                return _loginSettings;
            }
        }

        /// <summary>
        /// Gets the server
        /// </summary>
        private string Server
        {
            get
            {
                return txtServer.Text.Trim();
            }
        }

        /// <summary>
        /// Gets the connection string
        /// </summary>
        private string ConnectionString
        {
            get
            {
                return txtConnectionString.Text.Trim();
            }
        }

        /// <summary>
        /// Gets or sets the prefix for the connection string.
        /// </summary>
        private string ConnectionStringPrefix
        {
            get
            {
                return cmbConnectionStringPrefix.Text.Trim();
            }
            set
            {
                StringCollection items = new StringCollection();
                items.AddRange(new string[] { Constants.StringConstants.AD_CN, Constants.StringConstants.AD_UID, Constants.StringConstants.AD_USERID });
                    
                if (!string.IsNullOrEmpty(value) && !items.Contains(value))
                {
                    items.Add(value);
                    cmbConnectionStringPrefix.DataSource = items;
                    cmbConnectionStringPrefix.Text = value.Trim();
                }
                else
                {
                    cmbConnectionStringPrefix.DataSource = items;
                    if (!string.IsNullOrEmpty(value))
                    {
                        cmbConnectionStringPrefix.Text = value.Trim();
                    }
                    else
                    {
                        cmbConnectionStringPrefix.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the LDAP authentication type.
        /// </summary>
        /// <value>The LDAP authentication type.</value>
        private GroupSettings.LDAPAuthenticationType AuthenticationType
        {
            get
            {
                LDAPAuthenticationTypeItem item = cmbLDAPAuthenticationType.SelectedItem as LDAPAuthenticationTypeItem;
                return item == null ? GroupSettings.LDAPAuthenticationType.Basic : item.AuthenticationType;
            }
        }

        #endregion
                
        #region Event Handlers

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbLDAPAuthenticationType control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmbLDAPAuthenticationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "cmbLDAPAuthenticationType_SelectedIndexChanged");

            try
            {
                lblConnectionStringPrefix.Enabled = cmbConnectionStringPrefix.Enabled = AuthenticationType == GroupSettings.LDAPAuthenticationType.Basic;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the linkTestConnection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkTestConnection_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "linkTestConnection_LinkClicked");

            try
            {
                LoginAuthenticationHelper.doLDAPLogin(Server, ConnectionString, ConnectionStringPrefix, AuthenticationType);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmAdvancedLDAPSettings", "btnOK_Click");

            try
            {
                TransferControlValuesToSettings();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAdvancedLDAPSettings));
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.lblConnectionString = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblTestConnectionDescription = new System.Windows.Forms.Label();
            this.linkTestConnection = new System.Windows.Forms.LinkLabel();
            this.cmbConnectionStringPrefix = new System.Windows.Forms.ComboBox();
            this.lblConnectionStringPrefix = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpLDAPAdvanced = new Infragistics.Win.Misc.UltraGroupBox();
            this.picAuthenticationTypeInfo = new System.Windows.Forms.PictureBox();
            this.cmbLDAPAuthenticationType = new System.Windows.Forms.ComboBox();
            this.lblLDAPAuthenticationType = new System.Windows.Forms.Label();
            this.infoProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTipManager = new ValdeZa.SpeechExec.UICommon.Controls.ExecToolTipManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grpLDAPAdvanced)).BeginInit();
            this.grpLDAPAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAuthenticationTypeInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtConnectionString
            // 
            resources.ApplyResources(this.txtConnectionString, "txtConnectionString");
            this.txtConnectionString.Name = "txtConnectionString";
            // 
            // lblConnectionString
            // 
            resources.ApplyResources(this.lblConnectionString, "lblConnectionString");
            this.lblConnectionString.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionString.Name = "lblConnectionString";
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.Name = "lblServer";
            // 
            // txtServer
            // 
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.Name = "txtServer";
            // 
            // lblTestConnectionDescription
            // 
            resources.ApplyResources(this.lblTestConnectionDescription, "lblTestConnectionDescription");
            this.lblTestConnectionDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblTestConnectionDescription.Name = "lblTestConnectionDescription";
            // 
            // linkTestConnection
            // 
            this.linkTestConnection.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.linkTestConnection, "linkTestConnection");
            this.linkTestConnection.Name = "linkTestConnection";
            this.linkTestConnection.TabStop = true;
            this.linkTestConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTestConnection_LinkClicked);
            // 
            // cmbConnectionStringPrefix
            // 
            this.cmbConnectionStringPrefix.FormattingEnabled = true;
            resources.ApplyResources(this.cmbConnectionStringPrefix, "cmbConnectionStringPrefix");
            this.cmbConnectionStringPrefix.Name = "cmbConnectionStringPrefix";
            // 
            // lblConnectionStringPrefix
            // 
            resources.ApplyResources(this.lblConnectionStringPrefix, "lblConnectionStringPrefix");
            this.lblConnectionStringPrefix.BackColor = System.Drawing.Color.Transparent;
            this.lblConnectionStringPrefix.Name = "lblConnectionStringPrefix";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpLDAPAdvanced
            // 
            resources.ApplyResources(this.grpLDAPAdvanced, "grpLDAPAdvanced");
            this.grpLDAPAdvanced.Controls.Add(this.picAuthenticationTypeInfo);
            this.grpLDAPAdvanced.Controls.Add(this.cmbLDAPAuthenticationType);
            this.grpLDAPAdvanced.Controls.Add(this.lblTestConnectionDescription);
            this.grpLDAPAdvanced.Controls.Add(this.lblLDAPAuthenticationType);
            this.grpLDAPAdvanced.Controls.Add(this.linkTestConnection);
            this.grpLDAPAdvanced.Controls.Add(this.lblConnectionString);
            this.grpLDAPAdvanced.Controls.Add(this.cmbConnectionStringPrefix);
            this.grpLDAPAdvanced.Controls.Add(this.txtServer);
            this.grpLDAPAdvanced.Controls.Add(this.lblConnectionStringPrefix);
            this.grpLDAPAdvanced.Controls.Add(this.txtConnectionString);
            this.grpLDAPAdvanced.Controls.Add(this.lblServer);
            this.grpLDAPAdvanced.Name = "grpLDAPAdvanced";
            this.grpLDAPAdvanced.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // picAuthenticationTypeInfo
            // 
            this.picAuthenticationTypeInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.picAuthenticationTypeInfo, "picAuthenticationTypeInfo");
            this.picAuthenticationTypeInfo.Name = "picAuthenticationTypeInfo";
            this.picAuthenticationTypeInfo.TabStop = false;
            // 
            // cmbLDAPAuthenticationType
            // 
            this.cmbLDAPAuthenticationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLDAPAuthenticationType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbLDAPAuthenticationType, "cmbLDAPAuthenticationType");
            this.cmbLDAPAuthenticationType.Name = "cmbLDAPAuthenticationType";
            this.cmbLDAPAuthenticationType.SelectedIndexChanged += new System.EventHandler(this.cmbLDAPAuthenticationType_SelectedIndexChanged);
            // 
            // lblLDAPAuthenticationType
            // 
            resources.ApplyResources(this.lblLDAPAuthenticationType, "lblLDAPAuthenticationType");
            this.lblLDAPAuthenticationType.BackColor = System.Drawing.Color.Transparent;
            this.lblLDAPAuthenticationType.Name = "lblLDAPAuthenticationType";
            // 
            // infoProvider
            // 
            this.infoProvider.ContainerControl = this;
            // 
            // toolTipManager
            // 
            this.toolTipManager.AutoPopDelay = 15000;
            this.toolTipManager.ContainingControl = this;
            this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Borderless;
            this.toolTipManager.MaxLength = 100;
            // 
            // FrmAdvancedLDAPSettings
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpLDAPAdvanced);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmAdvancedLDAPSettings";
            ((System.ComponentModel.ISupportInitialize)(this.grpLDAPAdvanced)).EndInit();
            this.grpLDAPAdvanced.ResumeLayout(false);
            this.grpLDAPAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAuthenticationTypeInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Designer Class Members

        private GroupSettings.LoginSettings _loginSettings;
        private IContainer components;
        Label lblTestConnectionDescription;
        LinkLabel linkTestConnection;
        Label lblConnectionString;
        Label lblServer;
        Button btnCancel;
        Button btnOK;
        Infragistics.Win.Misc.UltraGroupBox grpLDAPAdvanced;
        private ComboBox cmbLDAPAuthenticationType;
        private Label lblLDAPAuthenticationType;
        private ErrorProvider infoProvider;
        private PictureBox picAuthenticationTypeInfo;
        private ExecToolTipManager toolTipManager;

        private class LDAPAuthenticationTypeItem
        {
            public LDAPAuthenticationTypeItem(GroupSettings.LDAPAuthenticationType type, string displayName)
            {
                AuthenticationType = type;
                DisplayName = displayName;
            }

            public GroupSettings.LDAPAuthenticationType AuthenticationType
            {
                get;
                private set;
            }
            public string DisplayName
            {
                get;
                private set;
            }
        }

        #endregion

    }
}
