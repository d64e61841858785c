namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    partial class FrmSMTPSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Panel panSMTPTest;
        private Infragistics.Win.Misc.UltraButton btnSMTPTestConnection;
        private Infragistics.Win.Misc.UltraLabel lblSMTPTestConnection;
        private Infragistics.Win.Misc.UltraGroupBox grpSMTPSecuritySettings;
        private System.Windows.Forms.Panel panSMTPSSL;
        private Infragistics.Win.Misc.UltraLabel lblSecureConnection;
        private Infragistics.Win.Misc.UltraLabel lblSecureConnectionHint;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cbSmtpSecureConnection;
        private Infragistics.Win.Misc.UltraLabel lblSMTPUser;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkUseSmtpAuthentication;
        private Infragistics.Win.Misc.UltraLabel lblSMTPPassword;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSmtpUser;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSmtpPassword;
        private Infragistics.Win.Misc.UltraLabel lblSMTPServer;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSmtpServer;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSmtpSenderAddress;
        private Infragistics.Win.Misc.UltraLabel lblSenderAddress;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor editSmtpPort;
        private Infragistics.Win.Misc.UltraLabel lblPortNumber;
        private Infragistics.Win.Misc.UltraButton btnSMTPDefaultPort;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpNotifSettings;
        private Infragistics.Win.Misc.UltraLabel lblNotifExplanation;
        private Infragistics.Win.Misc.UltraLabel lblRecipients;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtRecipients;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tpSmtpSettings;
        private Infragistics.Win.Misc.UltraButton btnHelp;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOK;

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form designer support. Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSMTPSettings));
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.tpSmtpSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panSMTPTest = new System.Windows.Forms.Panel();
            this.btnSMTPTestConnection = new Infragistics.Win.Misc.UltraButton();
            this.lblSMTPTestConnection = new Infragistics.Win.Misc.UltraLabel();
            this.grpSMTPSecuritySettings = new Infragistics.Win.Misc.UltraGroupBox();
            this.panSMTPSSL = new System.Windows.Forms.Panel();
            this.lblSecureConnection = new Infragistics.Win.Misc.UltraLabel();
            this.lblSecureConnectionHint = new Infragistics.Win.Misc.UltraLabel();
            this.cbSmtpSecureConnection = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblSMTPUser = new Infragistics.Win.Misc.UltraLabel();
            this.chkUseSmtpAuthentication = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblSMTPPassword = new Infragistics.Win.Misc.UltraLabel();
            this.txtSmtpUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtSmtpPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSMTPServer = new Infragistics.Win.Misc.UltraLabel();
            this.txtSmtpServer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtSmtpSenderAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnSMTPDefaultPort = new Infragistics.Win.Misc.UltraButton();
            this.lblSenderAddress = new Infragistics.Win.Misc.UltraLabel();
            this.lblPortNumber = new Infragistics.Win.Misc.UltraLabel();
            this.editSmtpPort = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.tpNotifSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblNotifExplanation = new Infragistics.Win.Misc.UltraLabel();
            this.lblRecipients = new Infragistics.Win.Misc.UltraLabel();
            this.txtRecipients = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnHelp = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tpSmtpSettings.SuspendLayout();
            this.panSMTPTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSMTPSecuritySettings)).BeginInit();
            this.grpSMTPSecuritySettings.SuspendLayout();
            this.panSMTPSSL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmtpSecureConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSmtpAuthentication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpSenderAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSmtpPort)).BeginInit();
            this.tpNotifSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpSmtpSettings
            // 
            this.tpSmtpSettings.Controls.Add(this.panSMTPTest);
            this.tpSmtpSettings.Controls.Add(this.grpSMTPSecuritySettings);
            this.tpSmtpSettings.Controls.Add(this.lblSMTPServer);
            this.tpSmtpSettings.Controls.Add(this.txtSmtpServer);
            this.tpSmtpSettings.Controls.Add(this.txtSmtpSenderAddress);
            this.tpSmtpSettings.Controls.Add(this.btnSMTPDefaultPort);
            this.tpSmtpSettings.Controls.Add(this.lblSenderAddress);
            this.tpSmtpSettings.Controls.Add(this.lblPortNumber);
            this.tpSmtpSettings.Controls.Add(this.editSmtpPort);
            resources.ApplyResources(this.tpSmtpSettings, "tpSmtpSettings");
            this.tpSmtpSettings.Name = "tpSmtpSettings";
            // 
            // panSMTPTest
            // 
            this.panSMTPTest.BackColor = System.Drawing.Color.Transparent;
            this.panSMTPTest.Controls.Add(this.btnSMTPTestConnection);
            this.panSMTPTest.Controls.Add(this.lblSMTPTestConnection);
            resources.ApplyResources(this.panSMTPTest, "panSMTPTest");
            this.panSMTPTest.Name = "panSMTPTest";
            // 
            // btnSMTPTestConnection
            // 
            resources.ApplyResources(this.btnSMTPTestConnection, "btnSMTPTestConnection");
            this.btnSMTPTestConnection.Name = "btnSMTPTestConnection";
            this.btnSMTPTestConnection.Click += new System.EventHandler(this.btnSMTPTestConnection_Click);
            // 
            // lblSMTPTestConnection
            // 
            appearance8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            resources.ApplyResources(appearance8, "appearance8");
            appearance8.ForceApplyResources = "FontData|";
            this.lblSMTPTestConnection.Appearance = appearance8;
            resources.ApplyResources(this.lblSMTPTestConnection, "lblSMTPTestConnection");
            this.lblSMTPTestConnection.Name = "lblSMTPTestConnection";
            // 
            // grpSMTPSecuritySettings
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.grpSMTPSecuritySettings.Appearance = appearance1;
            this.grpSMTPSecuritySettings.Controls.Add(this.panSMTPSSL);
            this.grpSMTPSecuritySettings.Controls.Add(this.lblSMTPUser);
            this.grpSMTPSecuritySettings.Controls.Add(this.chkUseSmtpAuthentication);
            this.grpSMTPSecuritySettings.Controls.Add(this.lblSMTPPassword);
            this.grpSMTPSecuritySettings.Controls.Add(this.txtSmtpUser);
            this.grpSMTPSecuritySettings.Controls.Add(this.txtSmtpPassword);
            resources.ApplyResources(this.grpSMTPSecuritySettings, "grpSMTPSecuritySettings");
            this.grpSMTPSecuritySettings.Name = "grpSMTPSecuritySettings";
            // 
            // panSMTPSSL
            // 
            this.panSMTPSSL.Controls.Add(this.lblSecureConnection);
            this.panSMTPSSL.Controls.Add(this.lblSecureConnectionHint);
            this.panSMTPSSL.Controls.Add(this.cbSmtpSecureConnection);
            resources.ApplyResources(this.panSMTPSSL, "panSMTPSSL");
            this.panSMTPSSL.Name = "panSMTPSSL";
            // 
            // lblSecureConnection
            // 
            resources.ApplyResources(this.lblSecureConnection, "lblSecureConnection");
            this.lblSecureConnection.Name = "lblSecureConnection";
            // 
            // lblSecureConnectionHint
            // 
            this.lblSecureConnectionHint.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            resources.ApplyResources(this.lblSecureConnectionHint, "lblSecureConnectionHint");
            this.lblSecureConnectionHint.Name = "lblSecureConnectionHint";
            // 
            // cbSmtpSecureConnection
            // 
            this.cbSmtpSecureConnection.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cbSmtpSecureConnection, "cbSmtpSecureConnection");
            this.cbSmtpSecureConnection.Name = "cbSmtpSecureConnection";
            this.cbSmtpSecureConnection.SelectionChanged += new System.EventHandler(this.cmbSMTPSecureConnection_SelectedIndexChanged);
            // 
            // lblSMTPUser
            // 
            resources.ApplyResources(this.lblSMTPUser, "lblSMTPUser");
            this.lblSMTPUser.Name = "lblSMTPUser";
            // 
            // chkUseSmtpAuthentication
            // 
            resources.ApplyResources(this.chkUseSmtpAuthentication, "chkUseSmtpAuthentication");
            this.chkUseSmtpAuthentication.Name = "chkUseSmtpAuthentication";
            this.chkUseSmtpAuthentication.UseMnemonics = true;
            // 
            // lblSMTPPassword
            // 
            resources.ApplyResources(this.lblSMTPPassword, "lblSMTPPassword");
            this.lblSMTPPassword.Name = "lblSMTPPassword";
            // 
            // txtSmtpUser
            // 
            resources.ApplyResources(this.txtSmtpUser, "txtSmtpUser");
            this.txtSmtpUser.Name = "txtSmtpUser";
            // 
            // txtSmtpPassword
            // 
            resources.ApplyResources(this.txtSmtpPassword, "txtSmtpPassword");
            this.txtSmtpPassword.Name = "txtSmtpPassword";
            this.txtSmtpPassword.PasswordChar = '*';
            // 
            // lblSMTPServer
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "FontData|";
            this.lblSMTPServer.Appearance = appearance6;
            resources.ApplyResources(this.lblSMTPServer, "lblSMTPServer");
            this.lblSMTPServer.Name = "lblSMTPServer";
            // 
            // txtSmtpServer
            // 
            resources.ApplyResources(this.txtSmtpServer, "txtSmtpServer");
            this.txtSmtpServer.Name = "txtSmtpServer";
            // 
            // txtSmtpSenderAddress
            // 
            resources.ApplyResources(this.txtSmtpSenderAddress, "txtSmtpSenderAddress");
            this.txtSmtpSenderAddress.Name = "txtSmtpSenderAddress";
            // 
            // btnSMTPDefaultPort
            // 
            resources.ApplyResources(this.btnSMTPDefaultPort, "btnSMTPDefaultPort");
            this.btnSMTPDefaultPort.Name = "btnSMTPDefaultPort";
            this.btnSMTPDefaultPort.Click += new System.EventHandler(this.btnSMTPDefaultPort_Click);
            // 
            // lblSenderAddress
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance5, "appearance5");
            appearance5.ForceApplyResources = "FontData|";
            this.lblSenderAddress.Appearance = appearance5;
            resources.ApplyResources(this.lblSenderAddress, "lblSenderAddress");
            this.lblSenderAddress.Name = "lblSenderAddress";
            // 
            // lblPortNumber
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            resources.ApplyResources(appearance7, "appearance7");
            appearance7.ForceApplyResources = "FontData|";
            this.lblPortNumber.Appearance = appearance7;
            resources.ApplyResources(this.lblPortNumber, "lblPortNumber");
            this.lblPortNumber.Name = "lblPortNumber";
            // 
            // editSmtpPort
            // 
            resources.ApplyResources(this.editSmtpPort, "editSmtpPort");
            this.editSmtpPort.Name = "editSmtpPort";
            // 
            // tpNotifSettings
            // 
            this.tpNotifSettings.Controls.Add(this.lblNotifExplanation);
            this.tpNotifSettings.Controls.Add(this.lblRecipients);
            this.tpNotifSettings.Controls.Add(this.txtRecipients);
            this.tpNotifSettings.Controls.Add(this.btnHelp);
            this.tpNotifSettings.Controls.Add(this.btnCancel);
            this.tpNotifSettings.Controls.Add(this.btnOK);
            resources.ApplyResources(this.tpNotifSettings, "tpNotifSettings");
            this.tpNotifSettings.Name = "tpNotifSettings";
            // 
            // lblNotifExplanation
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.lblNotifExplanation.Appearance = appearance2;
            resources.ApplyResources(this.lblNotifExplanation, "lblNotifExplanation");
            this.lblNotifExplanation.Name = "lblNotifExplanation";
            // 
            // lblRecipients
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "FontData|";
            this.lblRecipients.Appearance = appearance3;
            resources.ApplyResources(this.lblRecipients, "lblRecipients");
            this.lblRecipients.Name = "lblRecipients";
            // 
            // txtRecipients
            // 
            resources.ApplyResources(this.txtRecipients, "txtRecipients");
            this.txtRecipients.Name = "txtRecipients";
            this.txtRecipients.Scrollbars = System.Windows.Forms.ScrollBars.Both;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl
            // 
            appearance9.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance9.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance9, "appearance1");
            appearance9.ForceApplyResources = "FontData|";
            this.tabControl.Appearance = appearance9;
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.tpNotifSettings);
            this.tabControl.Controls.Add(this.tpSmtpSettings);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.btnHelp,
            this.btnCancel,
            this.btnOK});
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab2.TabPage = this.tpSmtpSettings;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab1.TabPage = this.tpNotifSettings;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab1});
            this.tabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnHelp);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnCancel);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // FrmSMTPSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSMTPSettings";
            this.tpSmtpSettings.ResumeLayout(false);
            this.tpSmtpSettings.PerformLayout();
            this.panSMTPTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSMTPSecuritySettings)).EndInit();
            this.grpSMTPSecuritySettings.ResumeLayout(false);
            this.grpSMTPSecuritySettings.PerformLayout();
            this.panSMTPSSL.ResumeLayout(false);
            this.panSMTPSSL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmtpSecureConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSmtpAuthentication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpSenderAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSmtpPort)).EndInit();
            this.tpNotifSettings.ResumeLayout(false);
            this.tpNotifSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected override void Dispose(bool disposing )
        {
            Trace.LogEnter("FrmPOPSMTPSettings", "Dispose", "{0}", disposing);
            if (disposing )
            {
                if(_controlAccessHelper != null)
                    _controlAccessHelper.Dispose();
                
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
