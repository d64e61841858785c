/*
 * Dialog that collects a license server host, port and admin password, then logs in to that
 * server. On load it fills the host and port from configuration. If no host is stored, it tries to
 * read an older combined "host:port" setting instead. On OK it first creates the licensing
 * interface and then logs in as admin, storing the returned client info. DialogResult becomes OK
 * only after both calls return.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using Infragistics.Win.Misc;
using System.Drawing;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
	public class ConnectServerForm : FormBase
	{
		private Infragistics.Win.Misc.UltraButton CancelBtn;
		private Infragistics.Win.Misc.UltraButton OKBtn;
		private Infragistics.Win.Misc.UltraLabel ServerAddressLbl;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor ServerAddressTxt;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor PasswordTxt;
		private Infragistics.Win.Misc.UltraLabel PasswordLbl;
		private System.Windows.Forms.Panel panUpperArea;
		private Infragistics.Win.Misc.UltraLabel lblLoginToEM;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraButton btnDefaultPort;
		private CheckGroupBox grpAdvSettings;
		private System.Windows.Forms.Label lblServerPort;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor nupdServerPort;
		private System.ComponentModel.IContainer components;

		public ConnectServerForm()
		{
			Trace.LogEnter("ConnectServerForm","ConnectServerForm");
			
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("ConnectServerForm","Dispose", "{0}", disposing);

			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectServerForm));
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            this.ServerAddressLbl = new Infragistics.Win.Misc.UltraLabel();
            this.ServerAddressTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PasswordTxt = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PasswordLbl = new Infragistics.Win.Misc.UltraLabel();
            this.CancelBtn = new Infragistics.Win.Misc.UltraButton();
            this.OKBtn = new Infragistics.Win.Misc.UltraButton();
            this.panUpperArea = new System.Windows.Forms.Panel();
            this.grpAdvSettings = new ValdeZa.SpeechExec.Enterprise.LicenseManager.CheckGroupBox();
            this.lblServerPort = new System.Windows.Forms.Label();
            this.btnDefaultPort = new Infragistics.Win.Misc.UltraButton();
            this.nupdServerPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblLoginToEM = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ServerAddressTxt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTxt)).BeginInit();
            this.panUpperArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvSettings)).BeginInit();
            this.grpAdvSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ServerAddressLbl
            // 
            resources.ApplyResources(appearance6, "appearance6");
            appearance6.ForceApplyResources = "";
            this.ServerAddressLbl.Appearance = appearance6;
            resources.ApplyResources(this.ServerAddressLbl, "ServerAddressLbl");
            this.ServerAddressLbl.Name = "ServerAddressLbl";
            this.ServerAddressLbl.StyleLibraryName = "SEE_EM";
            this.ServerAddressLbl.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // ServerAddressTxt
            // 
            resources.ApplyResources(this.ServerAddressTxt, "ServerAddressTxt");
            this.ServerAddressTxt.Name = "ServerAddressTxt";
            // 
            // PasswordTxt
            // 
            resources.ApplyResources(this.PasswordTxt, "PasswordTxt");
            this.PasswordTxt.Name = "PasswordTxt";
            this.PasswordTxt.PasswordChar = '*';
            // 
            // PasswordLbl
            // 
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "";
            this.PasswordLbl.Appearance = appearance9;
            resources.ApplyResources(this.PasswordLbl, "PasswordLbl");
            this.PasswordLbl.Name = "PasswordLbl";
            this.PasswordLbl.StyleLibraryName = "SEE_EM";
            this.PasswordLbl.StyleSetName = "SEE_EM_STATIC_LABELS";
            // 
            // CancelBtn
            // 
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.CancelBtn.Appearance = appearance15;
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            // 
            // OKBtn
            // 
            resources.ApplyResources(this.OKBtn, "OKBtn");
            appearance16.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance16, "appearance7");
            appearance16.ForceApplyResources = "";
            this.OKBtn.Appearance = appearance16;
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // panUpperArea
            // 
            resources.ApplyResources(this.panUpperArea, "panUpperArea");
            this.panUpperArea.BackColor = System.Drawing.Color.White;
            this.panUpperArea.Controls.Add(this.grpAdvSettings);
            this.panUpperArea.Controls.Add(this.pictureBox1);
            this.panUpperArea.Controls.Add(this.lblLoginToEM);
            this.panUpperArea.Controls.Add(this.PasswordTxt);
            this.panUpperArea.Controls.Add(this.ServerAddressTxt);
            this.panUpperArea.Controls.Add(this.PasswordLbl);
            this.panUpperArea.Controls.Add(this.ServerAddressLbl);
            this.panUpperArea.Name = "panUpperArea";
            // 
            // grpAdvSettings
            // 
            appearance17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance17.FontData, "appearance5.FontData");
            resources.ApplyResources(appearance17, "appearance5");
            appearance17.ForceApplyResources = "FontData|";
            this.grpAdvSettings.Appearance = appearance17;
            this.grpAdvSettings.Controls.Add(this.lblServerPort);
            this.grpAdvSettings.Controls.Add(this.btnDefaultPort);
            this.grpAdvSettings.Controls.Add(this.nupdServerPort);
            appearance18.ForeColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance18, "appearance4");
            resources.ApplyResources(appearance18.FontData, "appearance4.FontData");
            appearance18.ForceApplyResources = "|FontData";
            this.grpAdvSettings.HeaderAppearance = appearance18;
            resources.ApplyResources(this.grpAdvSettings, "grpAdvSettings");
            this.grpAdvSettings.Name = "grpAdvSettings";
            this.grpAdvSettings.ShowGroupBoxWhenUnchecked = false;
            this.grpAdvSettings.Style = ValdeZa.SpeechExec.Enterprise.LicenseManager.CheckGroupStyle.ExpandableWithForm;
            this.grpAdvSettings.UseMnemonic = false;
            this.grpAdvSettings.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // lblServerPort
            // 
            resources.ApplyResources(this.lblServerPort, "lblServerPort");
            this.lblServerPort.Name = "lblServerPort";
            // 
            // btnDefaultPort
            // 
            appearance19.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance19, "appearance2");
            resources.ApplyResources(appearance19.FontData, "appearance2.FontData");
            appearance19.ForceApplyResources = "|FontData";
            this.btnDefaultPort.Appearance = appearance19;
            resources.ApplyResources(this.btnDefaultPort, "btnDefaultPort");
            this.btnDefaultPort.Name = "btnDefaultPort";
            this.btnDefaultPort.Click += new System.EventHandler(this.btnDefaultPort_Click);
            // 
            // nupdServerPort
            // 
            resources.ApplyResources(this.nupdServerPort, "nupdServerPort");
            this.nupdServerPort.MaskInput = "nnnnn";
            this.nupdServerPort.MaxValue = 65535;
            this.nupdServerPort.MinValue = 1;
            this.nupdServerPort.Name = "nupdServerPort";
            this.nupdServerPort.PromptChar = ' ';
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ValdeZa.SpeechExec.Enterprise.LicenseManager.Properties.Resources.LICMAN_LOGIN_SCREEN_PICTURE;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblLoginToEM
            // 
            resources.ApplyResources(this.lblLoginToEM, "lblLoginToEM");
            resources.ApplyResources(appearance20.FontData, "appearance1.FontData");
            appearance20.ForceApplyResources = "FontData";
            this.lblLoginToEM.Appearance = appearance20;
            this.lblLoginToEM.Name = "lblLoginToEM";
            this.lblLoginToEM.StyleLibraryName = "SEE_EM";
            this.lblLoginToEM.StyleSetName = "SEE_EM_HEADER_LABELS_RECT_BORDER";
            // 
            // ConnectServerForm
            // 
            this.AcceptButton = this.OKBtn;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.CancelBtn;
            this.Controls.Add(this.panUpperArea);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConnectServerForm";
            this.Load += new System.EventHandler(this.ConnectServerForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ServerAddressTxt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTxt)).EndInit();
            this.panUpperArea.ResumeLayout(false);
            this.panUpperArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAdvSettings)).EndInit();
            this.grpAdvSettings.ResumeLayout(false);
            this.grpAdvSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupdServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		private void ConnectServerForm_Load(object sender, EventArgs e)
		{
			Trace.LogEnter("ConnectServerForm","ConnectServerForm_Load");
			
			ServerAddressTxt.Text = LicensingGlobals.GetConfigValue("ServerNameWithoutPort");

			int serverPort;
			// A missing or non-numeric "ServerPort" value falls back to 13667, the same default
			// that btnDefaultPort_Click sets.
			if (!Int32.TryParse(LicensingGlobals.GetConfigValue("ServerPort"), out serverPort))
				serverPort = 13667;

			nupdServerPort.Value = serverPort;

			// The older setting is read only when the new-style host name is empty, so it never
			// overwrites a stored host.
			if (ServerAddressTxt.TextLength == 0)
				ImportLicenseServerSettingFromOldSetting();

			// With a host already known, focus goes straight to the password box.
			if (ServerAddressTxt.TextLength > 0)
				this.PasswordTxt.Select();
		}
		
		/// <summary>
		/// One time only, upgrades from an old to a new style setting
		/// </summary>
		private void ImportLicenseServerSettingFromOldSetting()
		{
			string oldSetting = LicensingGlobals.GetConfigValue("ServerName");

			if (oldSetting == null) 
				return;
            
			string hostname;
			int port;
			// Only the first colon is used. "srv:8080" gives host "srv" and port 8080. "srv:"
			// fails TryParse and gives 13667. ":80" has its colon at 0, so the whole string
			// becomes the host and the port is 13667.
			int colonPosition = oldSetting.IndexOf(":");

			if (colonPosition > 0)
			{
				hostname = oldSetting.Substring(0, colonPosition);
				
				if (!Int32.TryParse(oldSetting.Substring(colonPosition + 1), out port))
					port = 13667;
			}
			else
			{
				hostname = oldSetting;
				port = 13667;
			}

			ServerAddressTxt.Value = hostname;
			nupdServerPort.Value = port;
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("ConnectServerForm", "OKBtn_Click");
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// There is no catch here, so if either call throws, the DialogResult line is
				// skipped and the click yields no OK result. The finally block still restores the
				// cursor.
				LicensingGlobals.CreateLicensingInterface(ServerAddressTxt.Text, (int)nupdServerPort.Value, null);
				ManagerGlobals.ClientInfo = LicensingGlobals.AdminLogin(PasswordTxt.Text);

				this.DialogResult = DialogResult.OK;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void btnDefaultPort_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("ConnectServerForm", "btnDefaultPort_Click");
			nupdServerPort.Value = 13667;
		}
    }
}
