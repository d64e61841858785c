/*
 * A modal settings dialog for FTP delivery. It keeps its own copy of the settings in private
 * fields behind public properties. The caller sets the properties, calls
 * TransferSettingsToControls to fill the controls, and after OK calls TransferControlsToSettings
 * to read them back. OK closes the dialog only when validateControls passes. The test button runs
 * the same checks, then copies the control values into a new FTPPlugIn without touching the
 * dialog's own fields, and runs that plug-in's connection test. Port text that does not parse
 * falls back to the standard or SSL default, chosen by the SSL checkbox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Shared.ExternalResources;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.COMControlWrappers;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Interfaces;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>Implements the Generic FTP Settings dialog.</summary>
	public class FTPSettingsDlg : ValdeZa.SpeechExec.UICommon.Forms.FrmBase, 
																ValdeZa.SpeechExec.Delivery.Interfaces.ISettingsDlg
	{
		#region Control accessor helper

		/// <summary>
		/// Created in the constructor and disposed in Dispose before the designer components.
		/// </summary>
		private ControlAccessHelper _controlAccessHelper;		// Control access/status helper
		#endregion		
		#region private members

		/// <summary>
		/// These fields are separate from the controls: they change only through the properties or
		/// TransferControlsToSettings, so edits in the controls are lost unless that method runs.
		/// </summary>
		private string m_sFTPServer;
		private string m_sMainPath;
		private string m_sUserName;
		private string m_sPassword;
		private ushort m_usPortNumber;
		private bool m_passiveModeEnabled;
		private bool m_bUseSSL;
		private bool m_bUseProxyServer;
		private string m_sProxyServer;
		private ushort m_usProxyPortNumber;
		private bool m_bDeleteAudioFilesAfterDownload;
		private bool m_createIndividualDirectoriesForUpload;
		#endregion

		#region public interface
		/// <summary>Default constructor.</summary>
		public FTPSettingsDlg()
		{
			Trace.LogEnter("FTPSettingsDlg", "FTPSettingsDlg");			

			// This must run first, because every control referenced below is created here.
			InitializeComponent();

			//in case of author, "Create individual sub-directories for upload shall be shown"

			if (Common.SystemSettings.AppType.I.IsAuthor)
			{
				// Authors get the upload sub-directory option, and all other application types get
				// the delete-after-download option instead.
				this.chkCreateIndividualUploadDirectories.Visible = true;
				this.chkbDeleteFilesAfterDownload.Visible = false;
			}
			else
			{
				this.chkCreateIndividualUploadDirectories.Visible = false;
				this.chkbDeleteFilesAfterDownload.Visible = true;
			}

			// Both checkboxes share one position, which works because exactly one of them is
			// visible.
			this.chkCreateIndividualUploadDirectories.Location = this.chkbDeleteFilesAfterDownload.Location;
            RestoreSizeInFirstPaint = false;
			editFTPPassword.PasswordChar = '*';

			m_sFTPServer = "";
			m_sMainPath = "";
			m_sUserName = "";
			m_sPassword = "";
			// This reads the SSL checkbox in its designer state, since no settings have been
			// transferred yet.
			m_usPortNumber = chkUseSSL.Checked ? FTPPlugIn.FTP_SSL_PORT : FTPPlugIn.FTP_STANDARD_PORT;
			m_bUseProxyServer = false;
			m_sProxyServer = "";
			m_usProxyPortNumber = FTPPlugIn.PROXY_STANDARD_PORT;
			m_bDeleteAudioFilesAfterDownload = false;
			// This is the only boolean setting that defaults to true.
			m_createIndividualDirectoriesForUpload = true;

			this.HelpID = Common.SystemSettings.AppType.I.IsAdmin ? (int)HelpIDs.HID_DELIVERY_FTP_PAGE_ADMIN :
															 (int)HelpIDs.HID_DELIVERY_FTP_PAGE;

			//create access/status helper
			this._controlAccessHelper = new ControlAccessHelper();
			// The proxy server box, proxy port box and proxy default-port button are registered
			// with the helper as watchers of the proxy checkbox.
			this._controlAccessHelper.AddCheckWatch(this.chkbUseProxyServer,
							new System.Windows.Forms.Control[]{this.editProxyServer,
															   this.editProxyPort, 
															   this.btnProxyDefaultPort});
		}

		/// <summary>Transfers current settings values to the corresponding controls.</summary>
		public void TransferSettingsToControls()
		{
			Trace.LogEnter("FTPSettingsDlg", "TransferSettingsToControls");

			this.editFTPServer.Text = this.FTPServer;
			this.editMainPath.Text = this.MainPath;
			this.editFTPUserName.Text = this.UserName;
			this.editFTPPassword.Text = this.Password;
			this.chkPassiveMode.Checked = this.PassiveModeEnabled;
			// Setting Checked to a new value fires chkUseSSL_CheckedChanged, which overwrites the
			// port box with a default port, so the stored port must be written on the next line,
			// after this one.
			this.chkUseSSL.Checked = this.UseSSL;
			this.editFTPPort.Text = this.PortNumber.ToString();
			this.chkbUseProxyServer.Checked = this.UseProxyServer;
			this.editProxyServer.Text = this.ProxyServer;
			this.editProxyPort.Text = this.ProxyPortNumber.ToString();
			this.chkbDeleteFilesAfterDownload.Checked = this.DeleteAudioFilesAfterDownload;
			this.chkCreateIndividualUploadDirectories.Checked = this.CreateIndividualDirectoriesForUploadedDictations;
		}

		/// <summary>Transfers control values to the corresponding current settings.</summary>
		public void TransferControlsToSettings()
		{
			Trace.LogEnter("FTPSettingsDlg", "TransferControlsToSettings");

			this.FTPServer = this.editFTPServer.Text;
			this.MainPath = this.editMainPath.Text;
			this.UserName = this.editFTPUserName.Text;
			this.Password = this.editFTPPassword.Text;
			this.PassiveModeEnabled = this.chkPassiveMode.Checked;
			this.UseSSL = this.chkUseSSL.Checked;
			try
			{
				// Convert throws for text that is not a base-10 number in 0..65535, for example
				// "abc" or "70000", and the default port for the current SSL state is stored
				// instead. "0" parses and is stored here as it is; only validateControls rejects
				// it.
				this.PortNumber = Convert.ToUInt16(this.editFTPPort.Text, 10);
			}
			catch
			{
				this.PortNumber = chkUseSSL.Checked ? FTPPlugIn.FTP_SSL_PORT : FTPPlugIn.FTP_STANDARD_PORT;
			}			
			this.UseProxyServer = this.chkbUseProxyServer.Checked;
			this.ProxyServer = this.editProxyServer.Text;
			try
			{
				// As with the FTP port, unparsable text falls back to PROXY_STANDARD_PORT. This
				// happens even when the proxy is off, because validateControls checks the proxy
				// port only while the proxy box is checked.
				this.ProxyPortNumber = Convert.ToUInt16(this.editProxyPort.Text, 10);
			}
			catch
			{
				this.ProxyPortNumber = FTPPlugIn.PROXY_STANDARD_PORT;
			}
			this.DeleteAudioFilesAfterDownload = this.chkbDeleteFilesAfterDownload.Checked;
			this.CreateIndividualDirectoriesForUploadedDictations = this.chkCreateIndividualUploadDirectories.Checked;
		}
		/// <summary>
		/// This mirrors TransferControlsToSettings but writes straight into the given plug-in and
		/// leaves the dialog's fields unchanged, so a test run does not alter the settings the
		/// caller reads back.
		/// </summary>
		private void TransferControlsToPlugin(FTPPlugIn ftpPlugin)
		{
			Trace.LogEnter("FTPSettingsDlg", "TransferControlsToPlugin");

			ftpPlugin.FTPServer = this.editFTPServer.Text;
			ftpPlugin.MainPath = this.editMainPath.Text;
			ftpPlugin.UserName = this.editFTPUserName.Text;
			ftpPlugin.Password = this.editFTPPassword.Text;
			ftpPlugin.PassiveModeEnabled = this.chkPassiveMode.Checked;
			ftpPlugin.UseSSL = this.chkUseSSL.Checked;
			try
			{
				ftpPlugin.PortNumber = Convert.ToUInt16(this.editFTPPort.Text, 10);
			}
			catch
			{
				ftpPlugin.PortNumber = this.chkUseSSL.Checked ? FTPPlugIn.FTP_SSL_PORT : FTPPlugIn.FTP_STANDARD_PORT;
			}
			ftpPlugin.UseProxyServer = this.chkbUseProxyServer.Checked;
			ftpPlugin.ProxyServer = this.editProxyServer.Text;
			ushort proxyPort = FTPPlugIn.PROXY_STANDARD_PORT;
			try
			{
				// The port is parsed into a local variable first, so the plug-in receives exactly
				// one assignment: either the parsed value or the default.
				proxyPort = Convert.ToUInt16(this.editProxyPort.Text, 10);
			}
			catch
			{
				proxyPort = FTPPlugIn.PROXY_STANDARD_PORT;
			}
			ftpPlugin.ProxyPortNumber = proxyPort;
			// The plug-in's DeleteItemAfterReceiving and
			// CreateIndividualDirsForDictationDuringUpload are fed from the two checkboxes that
			// share one position. Both are copied whichever one is visible.
			ftpPlugin.DeleteItemAfterReceiving = this.chkbDeleteFilesAfterDownload.Checked;
			ftpPlugin.CreateIndividualDirsForDictationDuringUpload = this.chkCreateIndividualUploadDirectories.Checked;
		}

		/// <summary>Validates user inputs.</summary>
		public bool DoValidate()
		{
			Trace.LogEnter("FTPSettingsDlg", "DoValidate");
			return false;
		}

		/// <summary>Initializes dialog.</summary>
		public void Initialize()
		{
			Trace.LogEnter("FTPSettingsDlg", "Initialize");
		}

		#region properties
		/// <summary>Gets/sets FTP server name.</summary>
		public string FTPServer
		{
			get { return this.m_sFTPServer; }
			set { this.m_sFTPServer = value; }
		}

		/// <summary>Gets/sets main path.</summary>
		public string MainPath
		{
			get { return this.m_sMainPath; }
			set { this.m_sMainPath = value; }
		}

		/// <summary>Gets/sets user ID.</summary>
		public string UserName
		{
			get { return this.m_sUserName; }
			set { this.m_sUserName = value; }
		}

		/// <summary>Gets/sets user password.</summary>
		public string Password
		{
			get { return this.m_sPassword; }
			set { this.m_sPassword = value; }
		}

		/// <summary>Gets/sets port number.</summary>
		public ushort PortNumber
		{
			get { return this.m_usPortNumber; }
			set { this.m_usPortNumber = value; }
		}

		/// <summary>Gets/sets passive mode enabled.</summary>
		public bool PassiveModeEnabled
		{
			get { return this.m_passiveModeEnabled; }
			set { this.m_passiveModeEnabled = value; }
		}

		/// <summary>Gets/sets whether to use SSL connection.</summary>
		public bool UseSSL
		{
			get { return m_bUseSSL; }
			set { m_bUseSSL = value; }
		}

		/// <summary>Gets/sets whether to use proxy server or not.</summary>
		public bool UseProxyServer
		{
			get { return this.m_bUseProxyServer; }
			set { this.m_bUseProxyServer = value; }
		}

		/// <summary>Gets/sets proxy server name.</summary>
		public string ProxyServer
		{
			get { return this.m_sProxyServer; }
			set { this.m_sProxyServer = value; }
		}

		/// <summary>Gets/sets proxy port number.</summary>
		public ushort ProxyPortNumber
		{
			get { return this.m_usProxyPortNumber; }
			set { this.m_usProxyPortNumber = value; }
		}

		/// <summary>Gets/sets if the FTP delivery audio files should be deleted after downloading them.</summary>
		public bool DeleteAudioFilesAfterDownload
		{
			get { return this.m_bDeleteAudioFilesAfterDownload; }
			set { this.m_bDeleteAudioFilesAfterDownload = value; }
		}

		/// <summary>Gets/sets whether to create individual sub-directories for upload.</summary>
		public bool CreateIndividualDirectoriesForUploadedDictations
		{
			get { return m_createIndividualDirectoriesForUpload; }
			set { m_createIndividualDirectoriesForUpload = value; }
		}
		#endregion
		#endregion

		#region private implementation
		#region eventhandlers
		private void btnFTPPortDefault_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FTPSettingsDlg", "btnFTPPortDefault_Click");

			// This picks the default that matches the current SSL state, the same rule that
			// chkUseSSL_CheckedChanged uses.
			this.editFTPPort.Text = (this.chkUseSSL.Checked == false) ? FTPPlugIn.FTP_STANDARD_PORT.ToString() : FTPPlugIn.FTP_SSL_PORT.ToString();
		}

		private void btnProxyDefaultPort_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FTPSettingsDlg", "btnProxyDefaultPort_Click");

			this.editProxyPort.Text = FTPPlugIn.PROXY_STANDARD_PORT.ToString();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FTPSettingsDlg", "btnOK_Click");

			// btnOK has no designer DialogResult, so on a failed check the dialog stays open with
			// the offending control focused.
			if (validateControls() == true)
			{
				this.DialogResult  = DialogResult.OK;
			}
		}
		/// <summary>
		/// The checks run in a fixed order: server name, user name, FTP port, then proxy server and
		/// proxy port only when the proxy is checked. Once bInvalidInput is set, each later check
		/// is skipped, so only the first failure is reported. For example, an empty server name
		/// with port "abc" reports only the server. The main path and password are never checked.
		/// </summary>
		private bool validateControls()
		{
			Trace.LogEnter("FTPSettingsDlg", "validateControls");

			bool bInvalidInput = false;
			string sMsg = "";
			System.Windows.Forms.Control problematicControl = null;

			if (bInvalidInput == false && this.editFTPServer.Text.Trim() == "")
			{
				bInvalidInput = true;
				problematicControl = this.editFTPServer;
				sMsg = UICommonStrings.ERROR_FTP_SERVER_NAME_EMPTY;
			}

			if (bInvalidInput == false && this.editFTPUserName.Text.Trim() == "")
			{
				bInvalidInput = true;
				problematicControl = this.editFTPUserName;
				sMsg = UICommonStrings.ERROR_USER_NAME_EMPTY;
			}

			if (bInvalidInput == false)
			{
				try
				{
					// Text that is non-numeric or above 65535 already throws inside Convert. "0"
					// parses, then fails the lower bound, and is routed to the same catch by the
					// throw below.
					int ftpPort = Convert.ToUInt16(this.editFTPPort.Text, 10);
					if ((ftpPort < 1) || (ftpPort > 65535))
					{
						throw new Exception();
					}
				}
				catch
				{
					problematicControl = this.editFTPPort;
					sMsg = UICommonStrings.ERROR_INVALID_PORT_NUMBER;
					bInvalidInput = true;
				}
			}

			// Whitespace-only text counts as empty because of Trim.
			if (bInvalidInput == false && this.chkbUseProxyServer.Checked && this.editProxyServer.Text.Trim() == "")
			{
				bInvalidInput = true;
				problematicControl = this.editProxyServer;
				sMsg = UICommonStrings.ERROR_PROXY_SERVER_NAME_EMPTY;
			}

			if (bInvalidInput == false && this.chkbUseProxyServer.Checked)
			{
				try
				{
					int proxyPort = Convert.ToUInt16(this.editProxyPort.Text, 10);
					if ((proxyPort < 1) || (proxyPort > 65535))
					{
						throw new Exception();
					}
				}
				catch
				{
					problematicControl = this.editProxyPort;
					sMsg = UICommonStrings.ERROR_INVALID_PORT_NUMBER;
					bInvalidInput = true;
				}
			}

			// Every failing branch sets both problematicControl and sMsg, so the Focus call below
			// has a control to act on. The generic text is used only if the chosen resource string
			// is itself empty.
			if (bInvalidInput == true)
			{
				if (sMsg == "")
				{
					sMsg = UICommonStrings.ERROR_GENERIC_EMPTY_CONTROL;
				}

				problematicControl.Focus();
				// Selecting all of the text lets the user type over the bad value directly.
				if (problematicControl is System.Windows.Forms.TextBox)
				{
					(problematicControl as System.Windows.Forms.TextBox).SelectAll();
				}

				System.Windows.Forms.MessageBox.Show(this, 
													  sMsg,
													  SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE,
													  System.Windows.Forms.MessageBoxButtons.OK, 
													  System.Windows.Forms.MessageBoxIcon.Hand);
			}
			return (bInvalidInput == false);
		}

		private void btnTestFtpSettings_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FTPSettingsDlg", "btnTestFtpSettings_Click");

			// This uses the same checks as OK, so a test never runs with an empty server or user
			// name or an invalid port.
			if (!validateControls())
			{
				return;
			}

			// Call TestFtpSettings() implemented in FTPPlugIn.	
			FTPPlugIn ftpPlugin = new FTPPlugIn();
			ftpPlugin.Initialize("PlugInFTP", "");
			this.TransferControlsToPlugin(ftpPlugin);

			bool testSuccessful = false;

			this.btnTestFtpSettings.Enabled = false;
			try
			{
				testSuccessful = ftpPlugin.TestFtpSettings();
			}
			catch (Exception ex)
			{
				// The message of the deepest ExBaseDeliveryException in the chain is shown if
				// there is one. Otherwise all the messages collected by GetExceptionMessages are
				// shown.
				ExBaseDeliveryException exBaseDeliveryEx = ValdeZa.SpeechExec.Shared.Exceptions.ExecBaseException.GetDeepestInnerException(ex, typeof(ExBaseDeliveryException)) as ExBaseDeliveryException;
				
				string errorMessage = "";
				if (exBaseDeliveryEx != null)
				{
					errorMessage = exBaseDeliveryEx.Message;
				}
				else
				{
					errorMessage = ValdeZa.SpeechExec.Shared.Exceptions.ExecBaseException.GetExceptionMessages(ex);
				}
				FrmWarningList warningList = new FrmWarningList();
				warningList.Text = UICommonStrings.DELIVERY_FTP_SETTINGS_TEST_RESULTS;
				warningList.textWarnings.ReadOnly = true;
				warningList.textWarnings.Text = errorMessage;
				warningList.Icon = this.Icon;

				warningList.ShowDialog(this);
			}
			
			this.btnTestFtpSettings.Enabled = true;
			this.btnTestFtpSettings.Focus();

			// The success box appears only when TestFtpSettings returns true. A false return
			// without an exception shows nothing.
			if (testSuccessful)
			{
				System.Windows.Forms.MessageBox.Show(UICommonStrings.DELIVERY_FTP_SETTINGS_TEST_SUCCESSFUL, UICommonStrings.DELIVERY_FTP_SETTINGS_TEST, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void chkUseSSL_CheckedChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FTPSettingsDlg", "chkUseSSL_CheckedChanged");

			// Each toggle replaces any custom port with the default for the new state. It also
			// fires when TransferSettingsToControls changes the checkbox.
			this.editFTPPort.Text = (this.chkUseSSL.Checked == false) ? FTPPlugIn.FTP_STANDARD_PORT.ToString() : FTPPlugIn.FTP_SSL_PORT.ToString();
		}
		#endregion
		#region Windows.Forms stuff
		/// <summary>Releases the unmanaged resources used by the Form and optionally releases the managed resources.</summary>
		protected override void Dispose( bool disposing )
		{
			Trace.LogEnter("FTPSettingsDlg", "Dispose", "{0}", disposing);

			// The helper and the designer components are released only on explicit disposal. The
			// base class always runs last.
			if( disposing )
			{
				if (_controlAccessHelper != null)
				{
					_controlAccessHelper.Dispose();
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// All controls are created here, and their text and layout are applied from the form's
		/// resources. This also wires the event handlers: CheckedChanged for SSL and Click for the
		/// test, default-port and OK buttons. Only Cancel gets a designer DialogResult, so OK's
		/// close depends on btnOK_Click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTPSettingsDlg));
			this.lblFTPServer = new System.Windows.Forms.Label();
			this.lblMainPath = new System.Windows.Forms.Label();
			this.lblFTPPort = new System.Windows.Forms.Label();
			this.lblFTPPassword = new System.Windows.Forms.Label();
			this.lblFTPuserName = new System.Windows.Forms.Label();
			this.chkbUseProxyServer = new System.Windows.Forms.CheckBox();
			this.lblProxyServer = new System.Windows.Forms.Label();
			this.lblProxyPort = new System.Windows.Forms.Label();
			this.chkbDeleteFilesAfterDownload = new System.Windows.Forms.CheckBox();
			this.grBoxFTPSettingsGeneral = new System.Windows.Forms.GroupBox();
			this.chkUseSSL = new System.Windows.Forms.CheckBox();
			this.chkPassiveMode = new System.Windows.Forms.CheckBox();
			this.btnTestFtpSettings = new System.Windows.Forms.Button();
			this.btnFTPPortDefault = new System.Windows.Forms.Button();
			this.editFTPPassword = new System.Windows.Forms.TextBox();
			this.editFTPUserName = new System.Windows.Forms.TextBox();
			this.editFTPPort = new System.Windows.Forms.TextBox();
			this.editMainPath = new System.Windows.Forms.TextBox();
			this.editFTPServer = new System.Windows.Forms.TextBox();
			this.grBoxProxy = new System.Windows.Forms.GroupBox();
			this.editProxyServer = new System.Windows.Forms.TextBox();
			this.editProxyPort = new System.Windows.Forms.TextBox();
			this.btnProxyDefaultPort = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.grbDictationSettings = new System.Windows.Forms.GroupBox();
			this.chkCreateIndividualUploadDirectories = new System.Windows.Forms.CheckBox();
			this.grBoxFTPSettingsGeneral.SuspendLayout();
			this.grBoxProxy.SuspendLayout();
			this.grbDictationSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFTPServer
			// 
			resources.ApplyResources(this.lblFTPServer, "lblFTPServer");
			this.lblFTPServer.Name = "lblFTPServer";
			// 
			// lblMainPath
			// 
			resources.ApplyResources(this.lblMainPath, "lblMainPath");
			this.lblMainPath.Name = "lblMainPath";
			// 
			// lblFTPPort
			// 
			resources.ApplyResources(this.lblFTPPort, "lblFTPPort");
			this.lblFTPPort.Name = "lblFTPPort";
			// 
			// lblFTPPassword
			// 
			resources.ApplyResources(this.lblFTPPassword, "lblFTPPassword");
			this.lblFTPPassword.Name = "lblFTPPassword";
			// 
			// lblFTPuserName
			// 
			resources.ApplyResources(this.lblFTPuserName, "lblFTPuserName");
			this.lblFTPuserName.Name = "lblFTPuserName";
			// 
			// chkbUseProxyServer
			// 
			resources.ApplyResources(this.chkbUseProxyServer, "chkbUseProxyServer");
			this.chkbUseProxyServer.Name = "chkbUseProxyServer";
			// 
			// lblProxyServer
			// 
			resources.ApplyResources(this.lblProxyServer, "lblProxyServer");
			this.lblProxyServer.Name = "lblProxyServer";
			// 
			// lblProxyPort
			// 
			resources.ApplyResources(this.lblProxyPort, "lblProxyPort");
			this.lblProxyPort.Name = "lblProxyPort";
			// 
			// chkbDeleteFilesAfterDownload
			// 
			resources.ApplyResources(this.chkbDeleteFilesAfterDownload, "chkbDeleteFilesAfterDownload");
			this.chkbDeleteFilesAfterDownload.Name = "chkbDeleteFilesAfterDownload";
			// 
			// grBoxFTPSettingsGeneral
			// 
			resources.ApplyResources(this.grBoxFTPSettingsGeneral, "grBoxFTPSettingsGeneral");
			this.grBoxFTPSettingsGeneral.Controls.Add(this.chkUseSSL);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.chkPassiveMode);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.btnTestFtpSettings);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.btnFTPPortDefault);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.editFTPPassword);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.editFTPUserName);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.editFTPPort);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.editMainPath);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.editFTPServer);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.lblFTPuserName);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.lblFTPPassword);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.lblFTPPort);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.lblFTPServer);
			this.grBoxFTPSettingsGeneral.Controls.Add(this.lblMainPath);
			this.grBoxFTPSettingsGeneral.Name = "grBoxFTPSettingsGeneral";
			this.grBoxFTPSettingsGeneral.TabStop = false;
			// 
			// chkUseSSL
			// 
			resources.ApplyResources(this.chkUseSSL, "chkUseSSL");
			this.chkUseSSL.Name = "chkUseSSL";
			this.chkUseSSL.UseVisualStyleBackColor = true;
			this.chkUseSSL.CheckedChanged += new System.EventHandler(this.chkUseSSL_CheckedChanged);
			// 
			// chkPassiveMode
			// 
			resources.ApplyResources(this.chkPassiveMode, "chkPassiveMode");
			this.chkPassiveMode.Name = "chkPassiveMode";
			// 
			// btnTestFtpSettings
			// 
			resources.ApplyResources(this.btnTestFtpSettings, "btnTestFtpSettings");
			this.btnTestFtpSettings.Name = "btnTestFtpSettings";
			this.btnTestFtpSettings.Click += new System.EventHandler(this.btnTestFtpSettings_Click);
			// 
			// btnFTPPortDefault
			// 
			resources.ApplyResources(this.btnFTPPortDefault, "btnFTPPortDefault");
			this.btnFTPPortDefault.Name = "btnFTPPortDefault";
			this.btnFTPPortDefault.Click += new System.EventHandler(this.btnFTPPortDefault_Click);
			// 
			// editFTPPassword
			// 
			resources.ApplyResources(this.editFTPPassword, "editFTPPassword");
			this.editFTPPassword.Name = "editFTPPassword";
			// 
			// editFTPUserName
			// 
			resources.ApplyResources(this.editFTPUserName, "editFTPUserName");
			this.editFTPUserName.Name = "editFTPUserName";
			// 
			// editFTPPort
			// 
			resources.ApplyResources(this.editFTPPort, "editFTPPort");
			this.editFTPPort.Name = "editFTPPort";
			// 
			// editMainPath
			// 
			resources.ApplyResources(this.editMainPath, "editMainPath");
			this.editMainPath.Name = "editMainPath";
			// 
			// editFTPServer
			// 
			resources.ApplyResources(this.editFTPServer, "editFTPServer");
			this.editFTPServer.Name = "editFTPServer";
			// 
			// grBoxProxy
			// 
			resources.ApplyResources(this.grBoxProxy, "grBoxProxy");
			this.grBoxProxy.Controls.Add(this.lblProxyPort);
			this.grBoxProxy.Controls.Add(this.lblProxyServer);
			this.grBoxProxy.Controls.Add(this.chkbUseProxyServer);
			this.grBoxProxy.Controls.Add(this.editProxyServer);
			this.grBoxProxy.Controls.Add(this.editProxyPort);
			this.grBoxProxy.Controls.Add(this.btnProxyDefaultPort);
			this.grBoxProxy.Name = "grBoxProxy";
			this.grBoxProxy.TabStop = false;
			// 
			// editProxyServer
			// 
			resources.ApplyResources(this.editProxyServer, "editProxyServer");
			this.editProxyServer.Name = "editProxyServer";
			// 
			// editProxyPort
			// 
			resources.ApplyResources(this.editProxyPort, "editProxyPort");
			this.editProxyPort.Name = "editProxyPort";
			// 
			// btnProxyDefaultPort
			// 
			resources.ApplyResources(this.btnProxyDefaultPort, "btnProxyDefaultPort");
			this.btnProxyDefaultPort.Name = "btnProxyDefaultPort";
			this.btnProxyDefaultPort.Click += new System.EventHandler(this.btnProxyDefaultPort_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			// 
			// grbDictationSettings
			// 
			resources.ApplyResources(this.grbDictationSettings, "grbDictationSettings");
			this.grbDictationSettings.Controls.Add(this.chkCreateIndividualUploadDirectories);
			this.grbDictationSettings.Controls.Add(this.chkbDeleteFilesAfterDownload);
			this.grbDictationSettings.Name = "grbDictationSettings";
			this.grbDictationSettings.TabStop = false;
			// 
			// chkCreateIndividualUploadDirectories
			// 
			resources.ApplyResources(this.chkCreateIndividualUploadDirectories, "chkCreateIndividualUploadDirectories");
			this.chkCreateIndividualUploadDirectories.Name = "chkCreateIndividualUploadDirectories";
			// 
			// FTPSettingsDlg
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.grbDictationSettings);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grBoxProxy);
			this.Controls.Add(this.grBoxFTPSettingsGeneral);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FTPSettingsDlg";
			this.grBoxFTPSettingsGeneral.ResumeLayout(false);
			this.grBoxFTPSettingsGeneral.PerformLayout();
			this.grBoxProxy.ResumeLayout(false);
			this.grBoxProxy.PerformLayout();
			this.grbDictationSettings.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The designer controls are all assigned in InitializeComponent, so they are null until
		/// the constructor has called it.
		/// </summary>
		private System.Windows.Forms.Label lblFTPServer;
		private System.Windows.Forms.Label lblMainPath;
		private System.Windows.Forms.Label lblFTPPort;
		private System.Windows.Forms.Label lblFTPPassword;
		private System.Windows.Forms.Label lblFTPuserName;
		private System.Windows.Forms.CheckBox chkbUseProxyServer;
		private System.Windows.Forms.Label lblProxyServer;
		private System.Windows.Forms.Label lblProxyPort;
		private System.Windows.Forms.CheckBox chkbDeleteFilesAfterDownload;
		private System.Windows.Forms.GroupBox grBoxFTPSettingsGeneral;
		private System.Windows.Forms.GroupBox grBoxProxy;
		private System.Windows.Forms.TextBox editFTPServer;
		private System.Windows.Forms.TextBox editMainPath;
		private System.Windows.Forms.TextBox editFTPPort;
		private System.Windows.Forms.TextBox editFTPUserName;
		private System.Windows.Forms.TextBox editFTPPassword;
		private System.Windows.Forms.Button btnFTPPortDefault;
		private System.Windows.Forms.TextBox editProxyServer;
		private System.Windows.Forms.Button btnProxyDefaultPort;
		private System.Windows.Forms.TextBox editProxyPort;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.GroupBox grbDictationSettings;
		private System.Windows.Forms.CheckBox chkCreateIndividualUploadDirectories;
		private System.Windows.Forms.Button btnTestFtpSettings;
		private System.Windows.Forms.CheckBox chkPassiveMode;		
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		/// <summary>Use SSL connection.</summary>
		private System.Windows.Forms.CheckBox chkUseSSL;		
		#endregion
		#endregion
	}
}
