/*
 * Edits the outgoing (SMTP) and incoming (POP) mail settings in a two-tab WinForms dialog. A
 * caller sets the public properties or calls Initialize for defaults, then calls
 * TransferSettingsToControls to show them; after an OK result it calls TransferControlsToSettings
 * to read the edited values back into the same properties. The OK button and both test buttons run
 * validateControls, which checks one tab and stops at the first bad field. A connection test
 * copies the current control values into a temporary POPSMTPPlugIn through
 * TransferControlsToPlugin, so the properties stay unchanged. Choosing an SMTP security mode or
 * toggling POP SSL rewrites the matching port box with that mode's default.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Delivery.Interfaces;
using ValdeZa.SpeechExec.Delivery.PlugIns;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
	/// <summary>
	/// POPSMTPSettingsDlg is the form for changing the Standard POP/SMTP plugin 
	/// </summary>
	public class POPSMTPSettingsDlg : ValdeZa.SpeechExec.UICommon.Forms.FrmBase, ISettingsDlg
	{
		// the possible secure authentication types
		private static EnumValueCollection m_collSecureAuthenticationTypes = null;

		/// <summary>
		/// Links the SMTP authentication checkbox to the user and password boxes; it is created in
		/// the constructor and disposed in Dispose.
		/// </summary>
		private UICommon.UIHelper.ControlAccessHelper _controlAccessHelper = null;

		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblPOPPwd;
		private System.Windows.Forms.Label lblPOPUser;
		private System.Windows.Forms.Label lblPOPServer;
		private System.Windows.Forms.GroupBox grboxSMTP;
		private System.Windows.Forms.CheckBox chkbUseSMTPAuthentication;
		private System.Windows.Forms.Label lblPortNumber;
		private System.Windows.Forms.Label lblSenderAddress;
		private System.Windows.Forms.Label lblSMTPPassword;
		private System.Windows.Forms.Label lblSMTPUser;
		private System.Windows.Forms.Label lblSMTPServer;
		private System.Windows.Forms.GroupBox grBoxPOP;
		private System.Windows.Forms.TextBox editPOPPassword;
		private System.Windows.Forms.TextBox editPOPUser;
		private System.Windows.Forms.TextBox editPOPServer;
		private System.Windows.Forms.Button btnPOPDefaultPort;
		private System.Windows.Forms.TextBox editPOPPort;
		private System.Windows.Forms.Button btnSMTPDefaultPort;
		private System.Windows.Forms.TextBox editSMTPPort;
		private System.Windows.Forms.TextBox editSMTPSenderAddress;
		private System.Windows.Forms.TextBox editSMTPPassword;
		private System.Windows.Forms.TextBox editSMTPUser;
		private System.Windows.Forms.TextBox editSMTPServer;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.GroupBox grpSMTPSecuritySettings;
		private System.Windows.Forms.ComboBox cmbSMTPSecureConnection;
		private System.Windows.Forms.Label lblSecureConnection;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Button btnSMTPTestConnection;
		private System.Windows.Forms.Label lblSMTPTestConnection;

		private System.Windows.Forms.TabControl tcPOPSMTPSettings;
		private System.Windows.Forms.TabPage tpSMTPSettings;
		private System.Windows.Forms.TabPage tpPOPSettings;
		private System.Windows.Forms.CheckBox chkUseSSLAuthentication;
		private System.Windows.Forms.Button btnPOPTestConnection;
		private System.Windows.Forms.Label lblPOPTestSettings;
		private System.Windows.Forms.Panel panSMTPTest;
		private System.Windows.Forms.Panel panSMTPSSL;
		private System.Windows.Forms.Panel panSSLAndPOPTest;
		private Label lblSecureConnectionHint;

		/// <summary>
		/// Private Class Variables with initialisation  
		/// </summary>
		#region Standard POP/SMTP Variables
		private string m_sSMTPServer = "";
		private string m_sSMTPUser = "";
		private string m_sSMTPPassword = "";
		private string m_sSenderAddress = "";
		/// <summary>
		/// Stays 0 until Initialize sets the standard port or a caller assigns SMTPPortNumber, so
		/// calling TransferSettingsToControls first would show "0".
		/// </summary>
		private UInt16 m_usSMTPPortNumber = 0;
		private bool m_bUseSMTPAuthentication = false;
		/// <summary>
		/// Holds the position of the chosen entry in cmbSMTPSecureConnection, which the code
		/// compares directly with enSecureAuthenticationTypes values.
		/// </summary>
		private int m_iSMTPSecureAuthentication = 0;
		private string m_sPOPServer = "";
		private string m_sPOPUser = "";
		private string m_sPOPPassword = "";
		private UInt16 m_usPOPPortNumber = 0;
		private bool m_bUsePOPSSLAuthentication = false;
		/// <summary>
		/// Defaults to true and is not reset by Initialize; when false, TransferSettingsToControls
		/// hides the SMTP tab.
		/// </summary>
		private bool m_bSendSpecificSettingsEnabled = true;
		#endregion

		#region constructor/destructor
		/// <summary>
		/// Builds the controls, masks both password boxes, picks a help topic by whether the app
		/// runs as admin, and fills the security combo from the shared lazily built list.
		/// </summary>
		public POPSMTPSettingsDlg()
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "POPSMTPSettingsDlg");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// masked passwordfield
			this.editSMTPPassword.PasswordChar = '*';
			this.editPOPPassword.PasswordChar = '*';

			this.HelpID = Common.SystemSettings.AppType.I.IsAdmin ? 2 : 55;

			this._controlAccessHelper = new UICommon.UIHelper.ControlAccessHelper();

			// Registers the authentication checkbox as the watched control for the SMTP user and
			// password boxes.
			_controlAccessHelper.AddCheckWatch(this.chkbUseSMTPAuthentication, new Control[] { this.editSMTPUser, this.editSMTPPassword });
			
			// append the secure authentication type options
			this.cmbSMTPSecureConnection.DataSource = getSecureAuthenticationTypes();
        }
		#endregion

		#region variable access methods
		/// <summary>
		/// returns and if required creates the possible secure authentication types
		/// (a lazy loading construction)
		/// </summary>
		/// <returns></returns>
		private static EnumValueCollection getSecureAuthenticationTypes()
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "getSecureAuthenticationTypes");

			// return the secure authentication types collection if already present
			if (m_collSecureAuthenticationTypes != null) return m_collSecureAuthenticationTypes;

			// construct the secure authentication types collection
			m_collSecureAuthenticationTypes = new EnumValueCollection();

			// Enum.GetValues returns members ordered by value, so the combo positions follow that
			// order and position N is treated elsewhere as the member whose integer value is N.
			foreach (enSecureAuthenticationTypes eType in Enum.GetValues(typeof(enSecureAuthenticationTypes)))
			{
				// The display text is looked up by resource key, e.g. a member named SSL gives the
				// key "DELIVERY_SMTP_SECURE_AUTHENTICATION_SSL".
				m_collSecureAuthenticationTypes.Add(new EnumValue((int)eType, UICommonStrings.ResourceManager.GetString(string.Concat("DELIVERY_SMTP_SECURE_AUTHENTICATION_", eType))));
			}

			// The list is built once and kept in a static field, so every dialog instance binds to
			// the same collection.
			return m_collSecureAuthenticationTypes;
		}
		#endregion

		#region methods
		/// <summary>
		/// This method is used for transferring properties of the mail profile
		/// settings to the controls of the dialog
		/// </summary>
		public void TransferSettingsToControls()
		{
			// Copies the buffered properties into the controls; call it after the properties are
			// set and before the dialog is shown.
			Trace.LogEnter("POPSMTPSettingsDlg", "TransferSettingsToControls");

			this.editSMTPServer.Text = SMTPServer;
			this.editSMTPUser.Text = SMTPUser;
			this.editSMTPPassword.Text = SMTPPassword;
			this.editSMTPSenderAddress.Text = SenderAddress;
			this.chkbUseSMTPAuthentication.Checked = UseSMTPAuthentication;
			// Changing the index raises cmbSMTPSecureConnection_SelectedIndexChanged, which
			// overwrites the port box with a default; the saved port is therefore written on the
			// next line, after this assignment. The value must lie within the combo's item range,
			// or WinForms throws.
			this.cmbSMTPSecureConnection.SelectedIndex = SMTPSecureAuthentication;
			this.editSMTPPort.Text = SMTPPortNumber.ToString();

			this.editPOPServer.Text = POPServer;
			this.editPOPUser.Text = POPUser;
			// Same ordering reason as the SMTP port: the CheckedChanged handler resets
			// editPOPPort, so the stored POP port is written only after the checkbox.
			this.chkUseSSLAuthentication.Checked = UsePOPSSLAuthentication;
			this.editPOPPort.Text = POPPortNumber.ToString();
			this.editPOPPassword.Text = POPPassword;

			// if there is no SMTP Server, remove SMTP Tab control
			if (!SendSpecificSettingsEnabled && this.tcPOPSMTPSettings.TabPages.Contains(this.tpSMTPSettings))
			{
				// The Contains check lets this run more than once without failing on a tab that is
				// already gone.
				this.tcPOPSMTPSettings.TabPages.Remove(this.tpSMTPSettings);
			}
		}

		/// <summary>
		/// This method is used for transferring controls of dialog to the 
		/// properties of the mail profile
		/// </summary>
		public void TransferControlsToSettings()
		{
			// Reads the controls back into the properties only; no plugin is touched. Port boxes
			// that do not parse fall back to the mode's default instead of raising an error.
			Trace.LogEnter("POPSMTPSettingsDlg", "TransferControlsToSettings");

			this.SMTPServer = this.editSMTPServer.Text;
			this.SMTPUser = this.editSMTPUser.Text;
			this.SMTPPassword = this.editSMTPPassword.Text;
			this.SenderAddress = this.editSMTPSenderAddress.Text;

			try
			{
				this.SMTPPortNumber = Convert.ToUInt16(this.editSMTPPort.Text, 10);
			}
			catch
			{
				// Convert.ToUInt16 throws on empty, non-numeric or out-of-range text (e.g. "70000"
				// or "-1"). The catch then falls back to the default port for the chosen security
				// mode: 465 for SSL, otherwise 25.
				this.SMTPPortNumber = (this.cmbSMTPSecureConnection.SelectedIndex == (int)enSecureAuthenticationTypes.SSL) ? POPSMTPPlugIn.SMTP_SSL_PORT : POPSMTPPlugIn.SMTP_STANDARD_PORT;
			}

			this.UseSMTPAuthentication = this.chkbUseSMTPAuthentication.Checked;
			// The raw combo position is stored, matching what TransferSettingsToControls expects
			// to put back into SelectedIndex.
			this.SMTPSecureAuthentication = this.cmbSMTPSecureConnection.SelectedIndex;
			
			this.POPServer = this.editPOPServer.Text;
			this.POPUser = this.editPOPUser.Text;
			try
			{
				this.POPPortNumber = Convert.ToUInt16(this.editPOPPort.Text, 10);
			}
			catch
			{
				// As with SMTP, unparsable POP port text becomes the SSL or standard POP port
				// constant, depending on the SSL checkbox at this moment.
				this.POPPortNumber = this.chkUseSSLAuthentication.Checked ? POPSMTPPlugIn.POP_SSL_PORT : POPSMTPPlugIn.POP_STANDARD_PORT;
			}
			
			this.POPPassword = this.editPOPPassword.Text;
			this.UsePOPSSLAuthentication = this.chkUseSSLAuthentication.Checked;
		}

		/// <summary>
		/// This method is used for transferring controls of dialog to the 
		/// properties of the mail profile
		/// </summary>
		public void TransferControlsToPlugin(POPSMTPPlugIn popSmtpPlugin)
		{
			// Mirrors TransferControlsToSettings field for field, including the port fallbacks,
			// but writes into the given plugin and leaves the dialog's own properties unchanged;
			// TestConnection relies on this so that a test does not commit edits.
			Trace.LogEnter("POPSMTPSettingsDlg", "TransferControlsToPlugin");

			popSmtpPlugin.SMTPServer = this.editSMTPServer.Text;
			popSmtpPlugin.SMTPUser = this.editSMTPUser.Text;
			popSmtpPlugin.SMTPPassword = this.editSMTPPassword.Text;
			popSmtpPlugin.SenderAddress = this.editSMTPSenderAddress.Text;
         
			try
			{
				popSmtpPlugin.SMTPPortNumber = Convert.ToUInt16(this.editSMTPPort.Text, 10);
			}
			catch
			{
                popSmtpPlugin.SMTPPortNumber = (this.cmbSMTPSecureConnection.SelectedIndex == (int)enSecureAuthenticationTypes.SSL)?POPSMTPPlugIn.SMTP_SSL_PORT:POPSMTPPlugIn.SMTP_STANDARD_PORT;
			}

            popSmtpPlugin.UseSMTPAuthentication = this.chkbUseSMTPAuthentication.Checked;

            popSmtpPlugin.SMTPSecureAuthentication = this.cmbSMTPSecureConnection.SelectedIndex;
			
			popSmtpPlugin.POPServer = this.editPOPServer.Text;
			popSmtpPlugin.POPUser = this.editPOPUser.Text;
			try
			{
                popSmtpPlugin.POPPortNumber = Convert.ToUInt16(this.editPOPPort.Text, 10);
			}
            catch
            {
                popSmtpPlugin.POPPortNumber = this.chkUseSSLAuthentication.Checked ? POPSMTPPlugIn.POP_SSL_PORT : POPSMTPPlugIn.POP_STANDARD_PORT;
            }

            popSmtpPlugin.POPPassword = this.editPOPPassword.Text;
            popSmtpPlugin.UsePOPSSLAuthentication = this.chkUseSSLAuthentication.Checked;
		}

		/// <summary>
		///		<para>This method validates the dialog</para>
		///		<para>Returns:</para>
		///		<list type="">
        ///			<item>bool true</item>
        ///			<item>bool false</item>
        ///		</list>
		/// </summary>
		public bool DoValidate()
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "DoValidate");
			return false;
		}


		/// <summary>
		///		<para>This method initializes the SMTP settings</para>
		///		<para>Returns:</para>
		///		<list type="">
        ///			<item>No return value.</item>
        ///		</list>
		/// </summary>
		public void Initialize()
		{
			// Resets every buffered property to empty text, standard ports, no authentication and
			// security position 0; the controls are not updated until TransferSettingsToControls
			// runs, and SendSpecificSettingsEnabled is left as it is.
			Trace.LogEnter("POPSMTPSettingsDlg", "Initialize");

			m_sSMTPServer = "";
			m_sSMTPUser = "";
			m_sSMTPPassword = "";
			m_sSenderAddress = "";
			m_usSMTPPortNumber = POPSMTPPlugIn.SMTP_STANDARD_PORT;
			m_bUseSMTPAuthentication = false;
			m_iSMTPSecureAuthentication = 0;
			m_sPOPServer = "";
			m_sPOPUser = "";
			m_sPOPPassword = "";
			m_usPOPPortNumber = POPSMTPPlugIn.POP_STANDARD_PORT;
			m_bUsePOPSSLAuthentication = false;
		}
		#endregion

		#region public properties
		/// <summary>
		/// The properties from here on are plain field accessors with no checks; they only touch
		/// the controls through the Transfer methods.
		/// </summary>
		public string SMTPServer
		{
			set
			{
				m_sSMTPServer = value;
			}
			get
			{
				return m_sSMTPServer;
			}
		}

		public string SMTPUser
		{
			set
			{
				m_sSMTPUser = value;
			}
			get
			{
				return m_sSMTPUser;
			}
		}

		public string SMTPPassword
		{
			set
			{
				m_sSMTPPassword = value;
			}
			get
			{
				return m_sSMTPPassword;
			}
		}

		public string SenderAddress
		{
			set
			{
				m_sSenderAddress = value;
			}
			get
			{
				return m_sSenderAddress;
			}
		}

		public UInt16 SMTPPortNumber
		{
			set
			{
				m_usSMTPPortNumber = value;
			}
			get
			{
				return m_usSMTPPortNumber;
			}
		}	

		public bool UseSMTPAuthentication
		{
			set
			{
				m_bUseSMTPAuthentication = value;
			}
			get
			{
				return m_bUseSMTPAuthentication;
			}
		}

		/// <summary>
		/// This is the combo position, not a separate code; a value outside the list's range would
		/// make TransferSettingsToControls throw when it assigns SelectedIndex.
		/// </summary>
		public int SMTPSecureAuthentication
		{
			set
			{
				m_iSMTPSecureAuthentication = value;
			}
			get
			{
				return m_iSMTPSecureAuthentication;
			}
		}

		public string POPServer
		{
			set
			{
				m_sPOPServer = value;
			}
			get
			{
				return m_sPOPServer;
			}
		}

		public string POPUser
		{
			set
			{
				m_sPOPUser = value;
			}
			get
			{
				return m_sPOPUser;
			}
		}

		public string POPPassword
		{
			set
			{
				m_sPOPPassword = value;
			}
			get
			{
				return m_sPOPPassword;
			}
		}

		public UInt16 POPPortNumber
		{
			set
			{
				m_usPOPPortNumber = value;
			}
			get
			{
				return m_usPOPPortNumber;
			}
		}

		public bool UsePOPSSLAuthentication
		{
			set
			{
				m_bUsePOPSSLAuthentication = value;
			}
			get
			{
				return m_bUsePOPSSLAuthentication;
			}
		}

		/// <summary>
		/// Read only by TransferSettingsToControls, so it has to be set before that call to decide
		/// whether the SMTP tab is shown.
		/// </summary>
		public bool SendSpecificSettingsEnabled
		{
			set
			{
				m_bSendSpecificSettingsEnabled = value;
			}
			get
			{
				return m_bSendSpecificSettingsEnabled;
			}
		}
		#endregion public properties

		#region event handlers
		/// <summary>
		/// The event handler btnSMTPDefaultPort_Click is called when the user clicked on 
		/// the button for changing the default Port Number to the common value (25 or 465).
		/// </summary>
		private void btnSMTPDefaultPort_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "btnSMTPDefaultPort_Click");
			// Matches the fallback used when the port text cannot be parsed: 465 for SSL,
			// otherwise 25.
			editSMTPPort.Text = (cmbSMTPSecureConnection.SelectedIndex != (int)enSecureAuthenticationTypes.SSL)? POPSMTPPlugIn.SMTP_STANDARD_PORT.ToString():POPSMTPPlugIn.SMTP_SSL_PORT.ToString();
		}

		/// <summary>
		/// The event handler btnPOPDefaultPort_Click is called when the user clicked on 
		/// the button for changing the default Port Number to the common value (110 or 995).
		/// </summary>
		private void btnPOPDefaultPort_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "btnPOPDefaultPort_Click");
			// Same rule as the SMTP button: the SSL constant when the checkbox is ticked, else the
			// standard POP constant.
			editPOPPort.Text = !chkUseSSLAuthentication.Checked ? POPSMTPPlugIn.POP_STANDARD_PORT.ToString() : POPSMTPPlugIn.POP_SSL_PORT.ToString();
		}

		/// <summary>
		/// The event handler btnOK_Click is called when the user clicked on 
		/// the button OK. This to validate the dialog and to set the DialogResult 
		/// to OK if the validate succeed.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The && short-circuits, so the POP tab is checked only if the SMTP tab passes and at
			// most one error box appears; on any failure DialogResult stays unset and the form
			// remains open.
			Trace.LogEnter("POPSMTPSettingsDlg", "btnOK_Click");

			// validating both tabs..
			if (this.validateControls(true) && this.validateControls(false))
				this.DialogResult = DialogResult.OK;
		}

		private void cmbSMTPSecureConnection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "cmbSMTPSecureConnection_SelectedIndexChanged");

			// Any port the user typed is replaced whenever the security mode changes, e.g.
			// switching to SSL puts the SSL port constant in the box.
			this.editSMTPPort.Text = (this.cmbSMTPSecureConnection.SelectedIndex != (int)enSecureAuthenticationTypes.SSL)? POPSMTPPlugIn.SMTP_STANDARD_PORT.ToString() : POPSMTPPlugIn.SMTP_SSL_PORT.ToString();

			// The hint key is built from the member name of the selected position, e.g. position
			// of SSL gives "DELIVERY_SMTP_TEXT_HINT_SECURE_AUTHENTICATION_SSL".
			this.lblSecureConnectionHint.Text = UICommonStrings.ResourceManager.GetString(string.Concat("DELIVERY_SMTP_TEXT_HINT_SECURE_AUTHENTICATION_", ((enSecureAuthenticationTypes)this.cmbSMTPSecureConnection.SelectedIndex).ToString()));
		}

		private void chkUseSSLAuthentication_CheckedChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "chkUseSSLAuthentication_CheckedChanged");

			// Toggling SSL replaces the POP port text with the matching default, discarding a
			// custom port.
			this.editPOPPort.Text = !this.chkUseSSLAuthentication.Checked ? POPSMTPPlugIn.POP_STANDARD_PORT.ToString() : POPSMTPPlugIn.POP_SSL_PORT.ToString();
        }

		private void btnSMTPTestConnection_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "btnSMTPTestConnection_Click");

			// Only the SMTP tab is validated here; POP fields may still be empty when an SMTP test
			// runs.
			if (this.validateControls(true)) TestConnection(true); 
		}

		private void btnPOPTestConnection_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "btnPOPTestConnection_Click");

			if (this.validateControls(false)) TestConnection(false);
		}

		private void TestConnection(bool bTestSMTP)
		{
			// Runs one test on a fresh plugin built from the current, unsaved control values and
			// reports the outcome in a message box or a warning list.
			Trace.LogEnter("POPSMTPSettingsDlg", "TestConnection", "{0}", bTestSMTP);

			// create SMTP class temporary
			POPSMTPPlugIn popSMTPPlugIn = new POPSMTPPlugIn();
			// The plugin is initialized under a fixed name before the settings are copied in, so
			// the copied values are not overwritten by that initialization.
			popSMTPPlugIn.Initialize("PlugInPOPSMTP", "");
		
			// Transfer the new SMTP settings
			this.TransferControlsToPlugin(popSMTPPlugIn);

			// The button that started the test is disabled while it runs and re-enabled after the
			// try block.
			if (bTestSMTP) this.btnSMTPTestConnection.Enabled = false;
			else this.btnPOPTestConnection.Enabled = false;

			try
			{			
				this.Cursor = Cursors.WaitCursor;

				if (bTestSMTP)
				{
					popSMTPPlugIn.TestSMTPSettings();
					MessageBox.Show(UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST_SUCCESSFUL, UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					popSMTPPlugIn.TestPOPSettings();
					MessageBox.Show(UICommonStrings.DELIVERY_POP_SETTINGS_TEST_SUCCESSFUL, UICommonStrings.DELIVERY_POP_SETTINGS_TEST, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch (Exception ex)
			{
				// try to cast to ExBaseDeliveryException
				ExBaseDeliveryException error = ExecBaseException.GetDeepestInnerException(ex, typeof(ExBaseDeliveryException)) as ExBaseDeliveryException;

				string sErrorText = "";

				if (error != null)
				{
					sErrorText = error.Message;
				}
				else
				{
					// no Delivery Exception found : get all exception messages
					sErrorText = ExecBaseException.GetExceptionMessages(ex);
				}

				// show the warningslist dialog so the user can read the messages
				UICommon.Forms.FrmWarningList frmWarningList = new UICommon.Forms.FrmWarningList();

				// The warning list title names the protocol that was tested.
				frmWarningList.Text = (bTestSMTP) ? UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST_RESULTS : UICommonStrings.DELIVERY_POP_SETTINGS_TEST_RESULTS;

				frmWarningList.textWarnings.ReadOnly = true;
				frmWarningList.textWarnings.Text = sErrorText;
				frmWarningList.Icon = this.Icon;
				frmWarningList.ShowDialog(this);
			}
			finally
			{
				// The finally block restores the cursor on both success and failure, before the
				// button is re-enabled.
				this.Cursor = Cursors.Default;
			}

			if (bTestSMTP) this.btnSMTPTestConnection.Enabled = true;
			else this.btnPOPTestConnection.Enabled = true;
		}
		#endregion event handlers

		private bool validateControls(bool bTestSMTP)
		{
			// Checks either the SMTP tab (true) or the POP tab (false); each check runs only while
			// nothing has failed yet, so the first failing field decides the message and the
			// focused control. Returns true when the tab is valid.
			Trace.LogEnter("POPSMTPSettingsDlg", "validateControls", "{0}", bTestSMTP);

			bool isInValid = false;
			string errorMessage = "";
			Control problematicControl = null;

			// Read once per call; only the SMTP branch uses it.
			bool bIsTranscriptionModel = Common.SystemSettings.AppType.I.WorklistAppType == WorklistAppType.TRANSCRIBE;

			if (bTestSMTP)
			{
				// In the TRANSCRIBE work-list type every SMTP check is skipped, so OK
				// and the SMTP test succeed even with empty fields.
				if (!bIsTranscriptionModel)
				{

					if (!isInValid && this.editSMTPServer.Text.Trim() == "")
					{
						isInValid = true;
						errorMessage = UICommonStrings.ERROR_SMTP_SERVER_NAME_EMPTY;
						problematicControl = editSMTPServer;
					}

					// A sender address is required once a server name is present.
					if (!isInValid && (this.editSMTPServer.Text.Trim() != "") && (this.editSMTPSenderAddress.Text.Trim() == ""))
					{
						isInValid = true;
						errorMessage = UICommonStrings.ERROR_SMTP_SENDER_ADDRESS_EMPTY;
						problematicControl = editSMTPSenderAddress;
					}

					if (!isInValid)
					{
						try
						{
							// The port must parse as base-10 UInt16 and be at least 1: "25"
							// passes, "0" fails the range test, "abc" or "70000" fails in Convert,
							// and each lands in the catch.
							int intValue = Convert.ToUInt16(this.editSMTPPort.Text, 10);
							if ((intValue < 1) || (intValue > 65535))
								throw new Exception();
						}
						catch
						{
							problematicControl = editSMTPPort;
							errorMessage = UICommonStrings.ERROR_INVALID_PORT_NUMBER;
							isInValid = true;
						}
					}

					if (!isInValid)
					{
						string email = this.editSMTPSenderAddress.Text.Trim();
						if ((email != "") && !StringHelper.IsEmailFormat(email))
						{
							problematicControl = editSMTPSenderAddress;
							errorMessage = UICommonStrings.ERROR_INVALID_SENDER_ADDRESS;
							isInValid = true;
						}
					}

					if (!isInValid)
					{
						// A user name is required only when SMTP authentication is ticked; the
						// password is never checked.
						if (this.chkbUseSMTPAuthentication.Checked && this.editSMTPUser.Text.Trim() == "")
						{
							isInValid = true;
							errorMessage = UICommonStrings.ERROR_USER_NAME_EMPTY;
							problematicControl = editSMTPUser;
						}
					}

				}

				// if error, show the SMTP tab
				if (isInValid && this.tcPOPSMTPSettings.SelectedTab != this.tpSMTPSettings)
					this.tcPOPSMTPSettings.SelectedTab = this.tpSMTPSettings;

			}
			else
			{
				// POP checks run in this order: server, user, port; the password is not checked.
				if (!isInValid && this.editPOPServer.Text.Trim() == "")
				{
					isInValid = true;
					errorMessage = UICommonStrings.ERROR_POP_SERVER_NAME_EMPTY;
					problematicControl = editPOPServer;
				}

				if (!isInValid && this.editPOPUser.Text.Trim() == "")
				{
					isInValid = true;
					errorMessage = UICommonStrings.ERROR_USER_NAME_EMPTY;
					problematicControl = editPOPUser;
				}

				if (!isInValid)
				{
					try
					{
						int intValue = Convert.ToUInt16(this.editPOPPort.Text, 10);
						if ((intValue < 1) || (intValue > 65535))
							throw new Exception();
					}
					catch
					{
						problematicControl = editPOPPort;
						errorMessage = UICommonStrings.ERROR_INVALID_PORT_NUMBER;
						isInValid = true;
					}
				}

				// Switches to the POP tab so the focused control is visible.
				if (isInValid && this.tcPOPSMTPSettings.SelectedTab != this.tpPOPSettings)
					this.tcPOPSMTPSettings.SelectedTab = this.tpPOPSettings;
			}

			// validate
			if (isInValid)
			{
				// Falls back to a generic message if a check set no text.
				if (errorMessage == "")
					errorMessage = UICommonStrings.ERROR_GENERIC_EMPTY_CONTROL;

				// problematicControl is set in every branch that sets isInValid, so it is non-null whenever this
				// block runs.
				problematicControl.Focus();			
				// Selecting the whole text lets the user retype the bad value at once.
				if (problematicControl is TextBox)
				{
					((TextBox)problematicControl).SelectAll();
				}
				MessageBox.Show(this, errorMessage, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// Inverted so that true means the tab passed all checks.
			return !isInValid;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Trace.LogEnter("POPSMTPSettingsDlg", "Dispose", "{0}", disposing);
			if( disposing )
			{
				// The access helper is disposed along with the designer components only on an
				// explicit dispose, not from a finalizer.
				if (this._controlAccessHelper != null)
					this._controlAccessHelper.Dispose();

				if (components != null)				
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(POPSMTPSettingsDlg));
            this.editPOPPassword = new System.Windows.Forms.TextBox();
            this.editPOPUser = new System.Windows.Forms.TextBox();
            this.editPOPServer = new System.Windows.Forms.TextBox();
            this.lblPOPPwd = new System.Windows.Forms.Label();
            this.lblPOPUser = new System.Windows.Forms.Label();
            this.lblPOPServer = new System.Windows.Forms.Label();
            this.btnPOPDefaultPort = new System.Windows.Forms.Button();
            this.editPOPPort = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.grboxSMTP = new System.Windows.Forms.GroupBox();
            this.panSMTPTest = new System.Windows.Forms.Panel();
            this.btnSMTPTestConnection = new System.Windows.Forms.Button();
            this.lblSMTPTestConnection = new System.Windows.Forms.Label();
            this.grpSMTPSecuritySettings = new System.Windows.Forms.GroupBox();
            this.panSMTPSSL = new System.Windows.Forms.Panel();
            this.lblSecureConnection = new System.Windows.Forms.Label();
            this.lblSecureConnectionHint = new System.Windows.Forms.Label();
            this.cmbSMTPSecureConnection = new System.Windows.Forms.ComboBox();
            this.lblSMTPUser = new System.Windows.Forms.Label();
            this.chkbUseSMTPAuthentication = new System.Windows.Forms.CheckBox();
            this.lblSMTPPassword = new System.Windows.Forms.Label();
            this.editSMTPUser = new System.Windows.Forms.TextBox();
            this.editSMTPPassword = new System.Windows.Forms.TextBox();
            this.lblSMTPServer = new System.Windows.Forms.Label();
            this.editSMTPServer = new System.Windows.Forms.TextBox();
            this.editSMTPSenderAddress = new System.Windows.Forms.TextBox();
            this.lblSenderAddress = new System.Windows.Forms.Label();
            this.editSMTPPort = new System.Windows.Forms.TextBox();
            this.lblPortNumber = new System.Windows.Forms.Label();
            this.btnSMTPDefaultPort = new System.Windows.Forms.Button();
            this.grBoxPOP = new System.Windows.Forms.GroupBox();
            this.panSSLAndPOPTest = new System.Windows.Forms.Panel();
            this.chkUseSSLAuthentication = new System.Windows.Forms.CheckBox();
            this.btnPOPTestConnection = new System.Windows.Forms.Button();
            this.lblPOPTestSettings = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tcPOPSMTPSettings = new System.Windows.Forms.TabControl();
            this.tpSMTPSettings = new System.Windows.Forms.TabPage();
            this.tpPOPSettings = new System.Windows.Forms.TabPage();
            this.grboxSMTP.SuspendLayout();
            this.panSMTPTest.SuspendLayout();
            this.grpSMTPSecuritySettings.SuspendLayout();
            this.panSMTPSSL.SuspendLayout();
            this.grBoxPOP.SuspendLayout();
            this.panSSLAndPOPTest.SuspendLayout();
            this.tcPOPSMTPSettings.SuspendLayout();
            this.tpSMTPSettings.SuspendLayout();
            this.tpPOPSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // editPOPPassword
            // 
            resources.ApplyResources(this.editPOPPassword, "editPOPPassword");
            this.editPOPPassword.Name = "editPOPPassword";
            // 
            // editPOPUser
            // 
            resources.ApplyResources(this.editPOPUser, "editPOPUser");
            this.editPOPUser.Name = "editPOPUser";
            // 
            // editPOPServer
            // 
            resources.ApplyResources(this.editPOPServer, "editPOPServer");
            this.editPOPServer.Name = "editPOPServer";
            // 
            // lblPOPPwd
            // 
            resources.ApplyResources(this.lblPOPPwd, "lblPOPPwd");
            this.lblPOPPwd.Name = "lblPOPPwd";
            // 
            // lblPOPUser
            // 
            resources.ApplyResources(this.lblPOPUser, "lblPOPUser");
            this.lblPOPUser.Name = "lblPOPUser";
            // 
            // lblPOPServer
            // 
            resources.ApplyResources(this.lblPOPServer, "lblPOPServer");
            this.lblPOPServer.Name = "lblPOPServer";
            // 
            // btnPOPDefaultPort
            // 
            resources.ApplyResources(this.btnPOPDefaultPort, "btnPOPDefaultPort");
            this.btnPOPDefaultPort.Name = "btnPOPDefaultPort";
            this.btnPOPDefaultPort.Click += new System.EventHandler(this.btnPOPDefaultPort_Click);
            // 
            // editPOPPort
            // 
            resources.ApplyResources(this.editPOPPort, "editPOPPort");
            this.editPOPPort.Name = "editPOPPort";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // grboxSMTP
            // 
            this.grboxSMTP.Controls.Add(this.panSMTPTest);
            this.grboxSMTP.Controls.Add(this.grpSMTPSecuritySettings);
            this.grboxSMTP.Controls.Add(this.lblSMTPServer);
            this.grboxSMTP.Controls.Add(this.editSMTPServer);
            this.grboxSMTP.Controls.Add(this.editSMTPSenderAddress);
            this.grboxSMTP.Controls.Add(this.lblSenderAddress);
            this.grboxSMTP.Controls.Add(this.editSMTPPort);
            this.grboxSMTP.Controls.Add(this.lblPortNumber);
            this.grboxSMTP.Controls.Add(this.btnSMTPDefaultPort);
            resources.ApplyResources(this.grboxSMTP, "grboxSMTP");
            this.grboxSMTP.Name = "grboxSMTP";
            this.grboxSMTP.TabStop = false;
            // 
            // panSMTPTest
            // 
            this.panSMTPTest.Controls.Add(this.btnSMTPTestConnection);
            this.panSMTPTest.Controls.Add(this.lblSMTPTestConnection);
            resources.ApplyResources(this.panSMTPTest, "panSMTPTest");
            this.panSMTPTest.Name = "panSMTPTest";
            // 
            // btnSMTPTestConnection
            // 
            resources.ApplyResources(this.btnSMTPTestConnection, "btnSMTPTestConnection");
            this.btnSMTPTestConnection.Name = "btnSMTPTestConnection";
            this.btnSMTPTestConnection.UseVisualStyleBackColor = true;
            this.btnSMTPTestConnection.Click += new System.EventHandler(this.btnSMTPTestConnection_Click);
            // 
            // lblSMTPTestConnection
            // 
            resources.ApplyResources(this.lblSMTPTestConnection, "lblSMTPTestConnection");
            this.lblSMTPTestConnection.Name = "lblSMTPTestConnection";
            // 
            // grpSMTPSecuritySettings
            // 
            this.grpSMTPSecuritySettings.Controls.Add(this.panSMTPSSL);
            this.grpSMTPSecuritySettings.Controls.Add(this.lblSMTPUser);
            this.grpSMTPSecuritySettings.Controls.Add(this.chkbUseSMTPAuthentication);
            this.grpSMTPSecuritySettings.Controls.Add(this.lblSMTPPassword);
            this.grpSMTPSecuritySettings.Controls.Add(this.editSMTPUser);
            this.grpSMTPSecuritySettings.Controls.Add(this.editSMTPPassword);
            resources.ApplyResources(this.grpSMTPSecuritySettings, "grpSMTPSecuritySettings");
            this.grpSMTPSecuritySettings.Name = "grpSMTPSecuritySettings";
            this.grpSMTPSecuritySettings.TabStop = false;
            // 
            // panSMTPSSL
            // 
            this.panSMTPSSL.Controls.Add(this.lblSecureConnection);
            this.panSMTPSSL.Controls.Add(this.lblSecureConnectionHint);
            this.panSMTPSSL.Controls.Add(this.cmbSMTPSecureConnection);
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
            this.lblSecureConnectionHint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSecureConnectionHint, "lblSecureConnectionHint");
            this.lblSecureConnectionHint.Name = "lblSecureConnectionHint";
            // 
            // cmbSMTPSecureConnection
            // 
            this.cmbSMTPSecureConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSMTPSecureConnection.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSMTPSecureConnection, "cmbSMTPSecureConnection");
            this.cmbSMTPSecureConnection.Name = "cmbSMTPSecureConnection";
            this.cmbSMTPSecureConnection.SelectedIndexChanged += new System.EventHandler(this.cmbSMTPSecureConnection_SelectedIndexChanged);
            // 
            // lblSMTPUser
            // 
            resources.ApplyResources(this.lblSMTPUser, "lblSMTPUser");
            this.lblSMTPUser.Name = "lblSMTPUser";
            // 
            // chkbUseSMTPAuthentication
            // 
            resources.ApplyResources(this.chkbUseSMTPAuthentication, "chkbUseSMTPAuthentication");
            this.chkbUseSMTPAuthentication.Name = "chkbUseSMTPAuthentication";
            // 
            // lblSMTPPassword
            // 
            resources.ApplyResources(this.lblSMTPPassword, "lblSMTPPassword");
            this.lblSMTPPassword.Name = "lblSMTPPassword";
            // 
            // editSMTPUser
            // 
            resources.ApplyResources(this.editSMTPUser, "editSMTPUser");
            this.editSMTPUser.Name = "editSMTPUser";
            // 
            // editSMTPPassword
            // 
            resources.ApplyResources(this.editSMTPPassword, "editSMTPPassword");
            this.editSMTPPassword.Name = "editSMTPPassword";
            // 
            // lblSMTPServer
            // 
            resources.ApplyResources(this.lblSMTPServer, "lblSMTPServer");
            this.lblSMTPServer.Name = "lblSMTPServer";
            // 
            // editSMTPServer
            // 
            resources.ApplyResources(this.editSMTPServer, "editSMTPServer");
            this.editSMTPServer.Name = "editSMTPServer";
            // 
            // editSMTPSenderAddress
            // 
            resources.ApplyResources(this.editSMTPSenderAddress, "editSMTPSenderAddress");
            this.editSMTPSenderAddress.Name = "editSMTPSenderAddress";
            // 
            // lblSenderAddress
            // 
            resources.ApplyResources(this.lblSenderAddress, "lblSenderAddress");
            this.lblSenderAddress.Name = "lblSenderAddress";
            // 
            // editSMTPPort
            // 
            resources.ApplyResources(this.editSMTPPort, "editSMTPPort");
            this.editSMTPPort.Name = "editSMTPPort";
            // 
            // lblPortNumber
            // 
            resources.ApplyResources(this.lblPortNumber, "lblPortNumber");
            this.lblPortNumber.Name = "lblPortNumber";
            // 
            // btnSMTPDefaultPort
            // 
            resources.ApplyResources(this.btnSMTPDefaultPort, "btnSMTPDefaultPort");
            this.btnSMTPDefaultPort.Name = "btnSMTPDefaultPort";
            this.btnSMTPDefaultPort.Click += new System.EventHandler(this.btnSMTPDefaultPort_Click);
            // 
            // grBoxPOP
            // 
            this.grBoxPOP.Controls.Add(this.panSSLAndPOPTest);
            this.grBoxPOP.Controls.Add(this.editPOPServer);
            this.grBoxPOP.Controls.Add(this.editPOPUser);
            this.grBoxPOP.Controls.Add(this.editPOPPassword);
            this.grBoxPOP.Controls.Add(this.btnPOPDefaultPort);
            this.grBoxPOP.Controls.Add(this.label4);
            this.grBoxPOP.Controls.Add(this.editPOPPort);
            this.grBoxPOP.Controls.Add(this.lblPOPServer);
            this.grBoxPOP.Controls.Add(this.lblPOPUser);
            this.grBoxPOP.Controls.Add(this.lblPOPPwd);
            resources.ApplyResources(this.grBoxPOP, "grBoxPOP");
            this.grBoxPOP.Name = "grBoxPOP";
            this.grBoxPOP.TabStop = false;
            // 
            // panSSLAndPOPTest
            // 
            this.panSSLAndPOPTest.Controls.Add(this.chkUseSSLAuthentication);
            this.panSSLAndPOPTest.Controls.Add(this.btnPOPTestConnection);
            this.panSSLAndPOPTest.Controls.Add(this.lblPOPTestSettings);
            resources.ApplyResources(this.panSSLAndPOPTest, "panSSLAndPOPTest");
            this.panSSLAndPOPTest.Name = "panSSLAndPOPTest";
            // 
            // chkUseSSLAuthentication
            // 
            resources.ApplyResources(this.chkUseSSLAuthentication, "chkUseSSLAuthentication");
            this.chkUseSSLAuthentication.Name = "chkUseSSLAuthentication";
            this.chkUseSSLAuthentication.UseVisualStyleBackColor = true;
            this.chkUseSSLAuthentication.CheckedChanged += new System.EventHandler(this.chkUseSSLAuthentication_CheckedChanged);
            // 
            // btnPOPTestConnection
            // 
            resources.ApplyResources(this.btnPOPTestConnection, "btnPOPTestConnection");
            this.btnPOPTestConnection.Name = "btnPOPTestConnection";
            this.btnPOPTestConnection.UseVisualStyleBackColor = true;
            this.btnPOPTestConnection.Click += new System.EventHandler(this.btnPOPTestConnection_Click);
            // 
            // lblPOPTestSettings
            // 
            resources.ApplyResources(this.lblPOPTestSettings, "lblPOPTestSettings");
            this.lblPOPTestSettings.Name = "lblPOPTestSettings";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            // 
            // tcPOPSMTPSettings
            // 
            this.tcPOPSMTPSettings.Controls.Add(this.tpSMTPSettings);
            this.tcPOPSMTPSettings.Controls.Add(this.tpPOPSettings);
            resources.ApplyResources(this.tcPOPSMTPSettings, "tcPOPSMTPSettings");
            this.tcPOPSMTPSettings.Name = "tcPOPSMTPSettings";
            this.tcPOPSMTPSettings.SelectedIndex = 0;
            // 
            // tpSMTPSettings
            // 
            this.tpSMTPSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tpSMTPSettings.Controls.Add(this.grboxSMTP);
            resources.ApplyResources(this.tpSMTPSettings, "tpSMTPSettings");
            this.tpSMTPSettings.Name = "tpSMTPSettings";
            // 
            // tpPOPSettings
            // 
            this.tpPOPSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tpPOPSettings.Controls.Add(this.grBoxPOP);
            resources.ApplyResources(this.tpPOPSettings, "tpPOPSettings");
            this.tpPOPSettings.Name = "tpPOPSettings";
            // 
            // POPSMTPSettingsDlg
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tcPOPSMTPSettings);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "POPSMTPSettingsDlg";
            this.grboxSMTP.ResumeLayout(false);
            this.grboxSMTP.PerformLayout();
            this.panSMTPTest.ResumeLayout(false);
            this.grpSMTPSecuritySettings.ResumeLayout(false);
            this.grpSMTPSecuritySettings.PerformLayout();
            this.panSMTPSSL.ResumeLayout(false);
            this.grBoxPOP.ResumeLayout(false);
            this.grBoxPOP.PerformLayout();
            this.panSSLAndPOPTest.ResumeLayout(false);
            this.tcPOPSMTPSettings.ResumeLayout(false);
            this.tpSMTPSettings.ResumeLayout(false);
            this.tpPOPSettings.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion		
	}
}
