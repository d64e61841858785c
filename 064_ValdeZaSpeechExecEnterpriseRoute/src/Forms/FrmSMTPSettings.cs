/*
 * Edits an SMTP delivery profile and a list of notification recipients in a tabbed dialog. The
 * constructor fills the secure-connection choices from enSecureAuthenticationTypes and disables
 * the notification tab when the server reports no support for it. It then binds the editors
 * two-way to Profile, which is the caller's SmtpProfile itself or a new one. The OK and Test
 * buttons both run ValidateControls first; validation trims fields and stores the port on Profile.
 * Test then raises TestSMTPProfile and shows any exception text in a warning list.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Properties;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UIHelper.Relations;
using SpExec.Core.UI;
using SpeechExec.Core.UI.WinForms.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    public partial class FrmSMTPSettings : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {
        #region Constants
        /// <summary>
        /// Port shown at construction and chosen for every secure-connection entry except the one
        /// at index 3.
        /// </summary>
        private const ushort SMTP_STANDARD_PORT = 25;
        /// <summary>
        /// Port chosen only when the secure-connection combo has index 3 selected.
        /// </summary>
        private const ushort SMTP_SSL_PORT = 465;
        #endregion // Constants

        #region Fields
        /// <summary>
        /// Created in the constructor with the authentication checkbox and the user and password
        /// editors, and disposed in Dispose.
        /// </summary>
        private UICommon.UIHelper.ControlAccessHelper _controlAccessHelper;
        #endregion // Fields

        #region Properties
        /// <summary>
        /// Assigned once by InitializeSmtpProfileBindings; assigning another object later leaves
        /// the controls bound to the first one.
        /// </summary>
        public SmtpProfile Profile { get; set; }
        #endregion // Properties

        #region Constructor
        /// <summary>
        /// A profile that is an SmtpProfile is edited in place, so the caller's object changes; any
        /// other profile, or null, is replaced by a fresh SmtpProfile.
        /// </summary>
        public FrmSMTPSettings(DeliveryProfile profile, RouterServerCapabilities serverCaps)
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(FrmSMTPSettings), "{0}", serverCaps);

            InitializeComponent();

            // These defaults are set before binding; the bindings added at the end of the
            // constructor push the profile's own values over them.
            txtSmtpPassword.PasswordChar = '*';
            txtSmtpServer.Text = string.Empty;
            txtSmtpUser.Text = string.Empty;
            txtSmtpPassword.Text = string.Empty;
            txtSmtpSenderAddress.Text = string.Empty;
            editSmtpPort.Text = SMTP_STANDARD_PORT.ToString();
            chkUseSmtpAuthentication.Checked = false;

            HelpID = 13;

            _controlAccessHelper = new UICommon.UIHelper.ControlAccessHelper();
            _controlAccessHelper.AddWatch(WatchType.CheckedChanged, chkUseSmtpAuthentication, new Control[] { txtSmtpUser, txtSmtpPassword });

            // Items are added in enum order, and the selection handler casts SelectedIndex back to
            // the enum, so list position and enum value must stay aligned.
            var authTypes = new Infragistics.Win.ValueList();
            foreach (enSecureAuthenticationTypes item in Enum.GetValues(typeof(enSecureAuthenticationTypes)))
            {
                authTypes.ValueListItems.Add(item, UICommonStrings.ResourceManager.GetString("DELIVERY_SMTP_SECURE_AUTHENTICATION_" + item.ToString()));
            }
            cbSmtpSecureConnection.ValueList = authTypes;

            // The tab stays visible with a warning icon and tooltip but cannot be selected.
            if (!serverCaps.IsNotificationRecipientsSupported)
            {
                tpNotifSettings.Tab.Appearance.Image = UICommon.Properties.Resources.warning_16x16;
                tpNotifSettings.Tab.Enabled = false;
                tpNotifSettings.Tab.ToolTipText = RouterStrings.ServerFeatureIsNotSupported;
            }

            var smtpProfile = profile as SmtpProfile;
            if (smtpProfile == null)
            {
                smtpProfile = new SmtpProfile();
            }

            InitializeSmtpProfileBindings(smtpProfile);
        }
        #endregion // Constructor

        #region GUI

        public string NotificationRecipientList
        {
            get 
            {
                if (string.IsNullOrEmpty(txtRecipients.Text))
                {
                    return string.Empty;
                }

                string[] recipients = txtRecipients.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                return string.Join(";", recipients);
            }
            // "a;;b" becomes "a", newline, "b", newline; the trailing newline is harmless because
            // the getter drops empty entries.
            set 
            {
                txtRecipients.Text = "";
                string[] recipients = value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var recipient in recipients)
                    txtRecipients.Text += recipient + Environment.NewLine;
            }
         }

        /// <summary>
        /// Raised by TestConnection with Profile; any exception a handler throws is caught there
        /// and shown to the user.
        /// </summary>
        public event TestSMTPProfileEventHandler TestSMTPProfile;

        #endregion // GUI

        #region Private Methods
        /// <summary>
        /// OnPropertyChanged writes each edit into Profile while the user types, so the object
        /// already holds the changes before OK or Cancel is pressed.
        /// </summary>
        private void InitializeSmtpProfileBindings(SmtpProfile profile)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "InitializeSmtpProfileBindings");
            Profile = profile;                                                                                   
            txtSmtpServer.DataBindings.Add("Text", Profile, "Server", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSmtpUser.DataBindings.Add("Text", Profile, "User", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSmtpPassword.DataBindings.Add("Text", Profile, "Password", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSmtpSenderAddress.DataBindings.Add("Text", Profile, "SenderAddress", false, DataSourceUpdateMode.OnPropertyChanged);
            editSmtpPort.DataBindings.Add("Text", Profile, "PortNumber", false, DataSourceUpdateMode.OnPropertyChanged);
            chkUseSmtpAuthentication.DataBindings.Add("Checked", Profile, "UseAuthentication", false, DataSourceUpdateMode.OnPropertyChanged);
            cbSmtpSecureConnection.DataBindings.Add("Value", Profile, "SecureAuthentication", false, DataSourceUpdateMode.OnPropertyChanged);
                            
        }
        /// <summary>
        /// Disables the test button and shows a wait cursor while subscribers run synchronously. An
        /// exception's message is shown in a read-only modal FrmWarningList. The cursor is reset in
        /// finally, and the button is re-enabled once the method returns normally.
        /// </summary>
        private void TestConnection()
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(TestConnection));
            btnSMTPTestConnection.Enabled = false;
            try
            {
                Cursor = Cursors.WaitCursor;
                if (TestSMTPProfile != null)
                    TestSMTPProfile(Profile);
            }
            catch (Exception ex)
            {
                string message = ex != null ? ex.Message : ExecBaseException.GetExceptionMessages(ex);
                var resultsForm = new FrmWarningList
                {
                    Text = UICommonStrings.DELIVERY_SMTP_SETTINGS_TEST_RESULTS,
                    textWarnings = { ReadOnly = true, Text = message },
                    Icon = Icon
                };
                resultsForm.ShowDialog();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            btnSMTPTestConnection.Enabled = true;
        }
        #endregion // Private methods

        #region Event handler
        /// <summary>
        /// Selects the first secure-connection entry when entries exist but none is selected.
        /// </summary>
        private void FrmSMTPSettings_Load(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(FrmSMTPSettings_Load));
            if (cbSmtpSecureConnection.Items.Count > 0 && cbSmtpSecureConnection.SelectedIndex < 0)
                cbSmtpSecureConnection.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets the port to the default for the current selection: 465 for index 3, otherwise 25.
        /// </summary>
        private void btnSMTPDefaultPort_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(btnSMTPDefaultPort_Click));
            editSmtpPort.Text = ((cbSmtpSecureConnection.SelectedIndex == 3) ? SMTP_SSL_PORT : SMTP_STANDARD_PORT).ToString();
        }

        /// <summary>
        /// The dialog closes with OK only after validation passes; on failure ValidateControls has
        /// already shown the error and the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(btnOK_Click));
            //try to save the user input
            if (ValidateControls())
            {
                // the user is still here, data is valid
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Every selection change overwrites the port text, so a non-default port must be typed
        /// after the secure connection is chosen. The hint resource key ends with the enum name of
        /// the selected index.
        /// </summary>
        private void cmbSMTPSecureConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(cmbSMTPSecureConnection_SelectedIndexChanged));
            editSmtpPort.Text = ((cbSmtpSecureConnection.SelectedIndex == 3) ? SMTP_SSL_PORT : SMTP_STANDARD_PORT).ToString();
            lblSecureConnectionHint.Text = UICommonStrings.ResourceManager.GetString("DELIVERY_SMTP_TEXT_HINT_SECURE_AUTHENTICATION_" + ((enSecureAuthenticationTypes)cbSmtpSecureConnection.SelectedIndex).ToString());
        }

        /// <summary>
        /// Validation runs first, so handlers receive a profile with trimmed fields and a parsed
        /// PortNumber.
        /// </summary>
        private void btnSMTPTestConnection_Click(object sender, EventArgs e)
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(btnSMTPTestConnection_Click));
            if (ValidateControls())
                TestConnection();
        }
        #endregion // Event handler

        #region Validation Helpers
        private bool IsValidEmailFormat(string emailAddress)
        {
            return Regex.IsMatch(emailAddress, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,10}|[0-9]{1,3})(\]?)$");
        }

        /// <summary>
        /// Accepts 1 to 65535 and, as a side effect, stores the value in Profile.PortNumber. "587"
        /// sets 587, while "0", "70000" and "abc" fail and leave the profile unchanged.
        /// </summary>
        private bool IsValidSmtpPort()
        {
            int portNumber;
            bool isValidPort = int.TryParse(editSmtpPort.Text, out portNumber) && portNumber > 0 && portNumber <= UInt16.MaxValue;
            if (isValidPort)
            {
                Profile.PortNumber = (ushort)portNumber;
            }

            return isValidPort;
        }

        /// <summary>
        /// Empty or whitespace-only text is valid. Splitting on each newline character alone drops
        /// blank lines. Every remaining line goes to the regex untrimmed, so a line with stray
        /// spaces is rejected.
        /// </summary>
        private bool IsValidNotificationRecipientList()
        {
            if (txtRecipients.Text.Trim() == string.Empty)
            {
                return true;
            }

            char[] delimiters = Environment.NewLine.ToCharArray();
            string[] _recipients = txtRecipients.Text.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            if (_recipients.Length == 0)
            {
                return true;
            }

            foreach (string r in _recipients)
            {
                if (!IsValidEmailFormat(r))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is reported: server, sender
        /// presence, sender format, port, user name when authentication is on, then recipients. On
        /// success, server, sender and user are trimmed in Profile.
        /// </summary>
        private bool ValidateControls()
        {
            Trace.LogEnter(nameof(FrmSMTPSettings), nameof(ValidateControls));

            Infragistics.Win.UltraWinEditors.UltraTextEditor focusControl = null;
            string errorMessage = null;

            if (string.IsNullOrEmpty(Profile.Server) || Profile.Server.Trim() == string.Empty)
            {
                errorMessage = UICommonStrings.ERROR_SMTP_SERVER_NAME_EMPTY;
                focusControl = txtSmtpServer;
            }
            else if (string.IsNullOrEmpty(Profile.SenderAddress) || Profile.SenderAddress.Trim() == string.Empty)
            {
                errorMessage = UICommonStrings.ERROR_SMTP_SENDER_ADDRESS_EMPTY;
                focusControl = txtSmtpSenderAddress;
            }
            else if (!IsValidEmailFormat(Profile.SenderAddress.Trim()))
            {
                errorMessage = UICommonStrings.ERROR_INVALID_SENDER_ADDRESS;
                focusControl = txtSmtpSenderAddress;
            }
            else if (!IsValidSmtpPort())
            {
                errorMessage = UICommonStrings.ERROR_INVALID_PORT_NUMBER;
                focusControl = editSmtpPort;
            }
            else if (Profile.UseAuthentication && (string.IsNullOrEmpty(Profile.User) || Profile.User.Trim() == string.Empty))
            {
                errorMessage = UICommonStrings.ERROR_USER_NAME_EMPTY;
                focusControl = txtSmtpUser;
            }
            else if (!IsValidNotificationRecipientList())
            {
                errorMessage = RouterStrings.ErrorRecipientListContainsInvalidAddress;
                focusControl = txtRecipients;
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                // Only the recipients box lives on the notification tab, so every other failure
                // switches to the SMTP tab before focusing the control.
                tabControl.SelectedTab = focusControl == txtRecipients ? tpNotifSettings.Tab : tpSmtpSettings.Tab;
                focusControl.Focus();
                focusControl.SelectAll();

                MessageBox.Show(this, errorMessage, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //data is valid update profile
            Profile.Server = Profile.Server.Trim();
            Profile.SenderAddress = Profile.SenderAddress.Trim();
            if (!string.IsNullOrEmpty(Profile.User))
            {
                Profile.User = Profile.User.Trim();
            }

            return true;
        }
        #endregion Validation Helpers

        #region Nested Types

        public delegate void TestSMTPProfileEventHandler(SmtpProfile profile);

        #endregion //Nested Types
    }
}
