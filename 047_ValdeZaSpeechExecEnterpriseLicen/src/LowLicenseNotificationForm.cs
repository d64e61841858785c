/*
 * Edits the license manager's notification settings in a tabbed dialog: low-license and
 * license-expiration e-mail alerts, the SMTP profile used to send them, and health-scan targets
 * (one workflow-manager endpoint plus a grid of HTTP servers). The caller passes a
 * LowLicenseNotificationFormSettings to the constructor, and OnLoad binds its member objects to
 * the controls, so edits are written straight into those objects and exposed again through the
 * public properties. Checkbox, grid and button handlers keep a red SMTP warning panel current by
 * running validation silently. OK validates SMTP settings only when some enabled feature sends
 * e-mail, then validates each enabled health-scan target through the validator factory, and only
 * after all of that sets DialogResult.OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using SpExec.Core.Email.Profiles;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseManager.Properties;
using ValdeZa.SpeechExec.UICommon.Controls;
using TORDALOR.Enterprise.HealthScannerInterface;
using TORDALOR.Enterprise.HealthScannerInterface.Validation;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
	/// <summary>
	/// Modal settings dialog that binds the objects handed to it directly; the form keeps no copy
	/// of them to restore when Cancel is pressed.
	/// </summary>
	public class LowLicenseNotificationForm : FormBase
	{
		#region Constants and Fields

		/// <summary>
		/// The title text of the message box.
		/// </summary>
		private const string MESSAGEBOX_TITLE = "Zentevik SpeechExec Enterprise License Manager";

		/// <summary>
		/// Plain message box wrapper, captioned with MESSAGEBOX_TITLE in the constructor;
		/// health-scan validation errors are shown through it.
		/// </summary>
		private global::SpeechExec.Core.UI.WinForms.MessageBoxCustom.MsgBoxDisplay MsgBox;

		/// <summary>
		/// Message box that also takes a details string; PerformTest uses it to show per-step scan
		/// results or an exception's full text.
		/// </summary>
		private ValdeZa.SpeechExec.UICommon.MessageBoxDisplay.AdvMsgBoxDisplay AdvMsgBox;

		/// <summary>
		/// Contains the initial settings the form was opened with
		/// </summary>
		private LowLicenseNotificationFormSettings originalSettingsWhenOpeningDialog;

		/// <summary>
		/// Designer container; Dispose releases the components registered in it, such as the
		/// binding source and the data source.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		/// <summary>
		/// Hosts the four tabs; the health-scanner enabled and disabled pages are alternatives, one
		/// of which OnLoad hides.
		/// </summary>
		private UltraTabControl tabControl;
		private UltraTabPageControl tpNotifSettings;
		private UltraTabPageControl tpSmtpSettings;
		private UltraLabel lblThreshold;
		private UltraCheckEditor chkSendLowLicNotif;
		private Panel panSMTPTest;
		private UltraButton btnSmtpTestConnection;
		private UltraLabel lblSmtpTestConnection;
		private UltraGroupBox grpSmtpSecuritySettings;
		private Panel panSMTPSSL;
		private UltraLabel lblSecureConnection;
		private UltraLabel lblSecureConnectionHint;
		private UltraComboEditor cbSmtpSecureConnection;
		private UltraLabel lblSMTPUser;
		private UltraCheckEditor chkUseSmtpAuthentication;
		private UltraLabel lblSMTPPassword;
		private UltraTextEditor txtSmtpUser;
		private UltraTextEditor txtSmtpPassword;
		private UltraLabel lblSMTPServer;
		private UltraTextEditor txtSmtpServer;
		private UltraTextEditor txtSmtpSenderAddress;
		private UltraLabel lblSenderAddress;
		private UltraLabel lblPortNumber;
		private UltraButton btnSmtpDefaultPort;
		/// <summary>
		/// Bound to LicenseNotificationThreshold; the designer sets minimum 1 and initial value
		/// 100, and it is enabled only while the low-license checkbox is checked.
		/// </summary>
		private NumericUpDown nupdThreshold;
		private UltraLabel lblPercentage;
		private UltraTextEditor editSmtpPort;
		private UltraLabel lblRecipients;
		/// <summary>
		/// Editable recipient list, one address per line, bound to LicenseNotificationRecipients.
		/// </summary>
		private UltraTextEditor txtCustomRecipients;
		private UltraTabPageControl tpHealthScannerEnabled;
		private Label label_HSWFM_ServerAddress;
		private Label label_HSWFM_Port;
		private TextBox textBox_HSWFM_ServerAddress;
		private TextBox textBox_HSWFM_Port;
		private Button button_HSWFM_Default;
		private Button button_HSWFM_Test;
		private Label label_HSWFM_ProtocolType;
		private RadioButton radioButton_HSWFM_ProtocolType_TCP;
		private RadioButton radioButton_HSWFM_ProtocolType_HTTP;
		private UltraTabPageControl tpHealthScannerDisabled;
		private Label lblHealthScannerNotSupportedMessage;
		private Panel panel1;
		private GroupBox groupBoxWFM;
		private GroupBox groupBoxMS;
		private ExecLinkLabel ll_HS_Information;
		private Label label_WFM_Example;
		private UltraButton btnOK;
		private UltraButton btnCancel;
		private Label label_MS_bottom_note;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
		private Button btnRemoveSelectedHTTPSetting;
		private Button btnAddNewHTTPServerSetting;
		private BindingSource hTTPServerSettingsForHealthScanningBindingSource;
		/// <summary>
		/// Designer-created dataset behind the binding source; InitializeHTTPServerGrid points the
		/// grid at HTTPServerNotificationSettings instead, so edits land in that property's
		/// dataset.
		/// </summary>
		private HTTPServerSettingsForHealthScanning hTTPServerSettingsForHealthScanning;
		private ExecUltraGrid execUltraGridHTTPServerSettings;
		private ExecLinkLabel llNotificationPageNote;
		private Label llNumberOfLincensesNotifExplanation;
		private Label lblSendLicenseExpirationNotifExplanation;
		private UltraCheckEditor cbSendLicenseExpirationNotification;
		/// <summary>
		/// One of the shared controls, visible on every tab;
		/// UpdateInvalidSMTPConfigurationWarningVisibility shows or hides it.
		/// </summary>
		private Panel panInvalidSMTPConfigurationWarning;
		private PictureBox pbInvalidSMTPConfigurationWarningImage;
		private Label lbInvalidSMTPConfigurationWarning;
		private UltraCheckEditor chkHSWFMEnabled;
		private UltraLabel lblRecipientsHelpInstruction;
		private Label lbExampleHealthScanner;
		private Label lbExampleLegacyMobileServer;
		private Label lbExampleMobileService;
		private UltraLabel lblAddYourOwnRecipients;
		/// <summary>
		/// Read-only list of customer and dealer addresses, bound to CustomerAndDealerEmails.
		/// </summary>
		private UltraTextEditor txtRecipients;

		#endregion

		#region Constructor

		/// <summary>
		/// The constructor
		/// </summary>
		public LowLicenseNotificationForm(LowLicenseNotificationFormSettings LowLicenseNotificationFormSettings)
		{
			// Must run first: every control touched below is created here.
			InitializeComponent();

            // Kept by reference; OnLoad binds its member objects, so the caller's objects receive
            // the edits.
            originalSettingsWhenOpeningDialog = LowLicenseNotificationFormSettings;


			pbInvalidSMTPConfigurationWarningImage.Image = ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;

			// Escape closes through btnCancel, which the designer gives DialogResult.Cancel; Enter
			// presses btnOK, except inside the HTTP grid where ProcessCmdKey takes the key.
			CancelButton = btnCancel;
			AcceptButton = btnOK;

			MsgBox = new global::SpeechExec.Core.UI.WinForms.MessageBoxCustom.MsgBoxDisplay();
			MsgBox.DefaultErrorCaption = MESSAGEBOX_TITLE;
			MsgBox.DefaultInfoCaption = MESSAGEBOX_TITLE;

			AdvMsgBox = new ValdeZa.SpeechExec.UICommon.MessageBoxDisplay.AdvMsgBoxDisplay();
			AdvMsgBox.DefaultErrorCaption = MESSAGEBOX_TITLE;
			AdvMsgBox.DefaultInfoCaption = MESSAGEBOX_TITLE;
			
			//Disable userinterface's maximize-button
			MaximizeBox = false;

			//Hide passwords
			txtSmtpPassword.PasswordChar = '*';

			//Initialize default values
			txtSmtpServer.Text = string.Empty;
			txtSmtpUser.Text = string.Empty;
			txtSmtpPassword.Text = string.Empty;
			txtSmtpSenderAddress.Text = string.Empty;
			// Starting text is the profile's standard port; the binding added in OnLoad then shows
			// Profile.PortNumber instead.
			editSmtpPort.Text = SmtpProfile.STANDARD_PORT.ToString();
			chkUseSmtpAuthentication.Checked = false;

			// This is needed when the number of low licenses is more than one..
			llNumberOfLincensesNotifExplanation.Text += " " + Strings.LOW_LICENSE_MORE_THAN_ONE_EXPLANATION;

			//Initialize drop-down for SMTP secure connection
			var valueList = new ValueList();
			// One drop-down item per SmtpSecureAuthenticationType value, with the enum value
			// itself as data, so the Value binding to SecureAuthentication and the enum casts in
			// the port and hint handlers receive enum values; display text comes from resource key
			// DELIVERY_SMTP_SECURE_AUTHENTICATION_ plus the member name.
			foreach (var enumValue in Enum.GetValues(typeof(SmtpSecureAuthenticationType)))
			{
				valueList.ValueListItems.Add(enumValue, Strings.ResourceManager.GetString("DELIVERY_SMTP_SECURE_AUTHENTICATION_" + enumValue.ToString()));
			}

            cbSmtpSecureConnection.ValueList = valueList;
		}

		#endregion


		#region Event-Handlers

		/// <summary>
		/// Form's load event.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Trace.LogEnter("LowLicenseNotificationForm", "OnLoad");
			base.OnLoad(e);


            LowLicenseNotificationFormSettings settings = originalSettingsWhenOpeningDialog;

            // Order matters: this sets LowLicenseNotificationSettings, which
            // InitializeSmtpProfileBindings then uses for the two recipient text boxes.
            this.InitializeLowLicenseNotificationSettingsBindings(settings.LicenseNotificationSettings);
            this.InitializeSmtpProfileBindings(settings.SmtpProfile);

            // When unsupported, WorkFlowManagerNotificationSettings and
            // HTTPServerNotificationSettings stay unset; btnOK checks them for null and
            // NeedToValidateSMTPSettings checks this flag before reading them.
            if (settings.IsHealthScannerNotificationsSupported)
						{
                this.InitializeHealthScannerNotificationSettingsBindings(settings.HealthScannerNotificationSettings);
            }
            else
            {
                // Swaps the pages: the disabled page, hidden by the designer, shows the
                // not-supported message instead.
                tpHealthScannerEnabled.Tab.Visible = false;
                tpHealthScannerDisabled.Tab.Visible = true;
						}
					
            if (settings.IsLicenseExpirationNotificationsSupported)
            {
                InitializeLicenseExpirationNotificationSettingsBindings(settings);
                }
				else
				{
                // Without expiration support the checkbox is hidden and never bound, so
                // LicenseExpirationNotificationEnabled keeps whatever value it already had.
                cbSendLicenseExpirationNotification.Visible = false;
                lblSendLicenseExpirationNotifExplanation.Visible = false;
				}

			// Opens on the notification tab; the warning is computed only after all bindings
			// exist, because validation reads the bound objects.
			tpNotifSettings.Tab.Selected = true;
			UpdateInvalidSMTPConfigurationWarningVisibility();
        }

        /// <summary>
        /// Smtp profile shared between license manager and notification service.
        /// </summary>
        public SmtpProfile Profile { get; private set; }

        /// <summary>
        /// The properties of low license notification gets retrieved from this
        /// </summary>
        public LicenseNotificationSettings LowLicenseNotificationSettings { get; private set; }

        /// <summary>
        /// The property of License expiration notification is retrieved from this
        /// </summary>
        public bool LicenseExpirationNotificationEnabled { get; set; }

        /// <summary>
        /// Workflow-manager target edited on the health-scanner tab; not assigned when health
        /// scanning is unsupported.
        /// </summary>
        public HealthScanConfigurationItemVM WorkFlowManagerNotificationSettings { get; private set; }

        /// <summary>
        /// Dataset behind the HTTP server grid, one row per mobile server target with ID, Enabled,
        /// FriendlyName, ServerURLAndPort and the Test link text.
        /// </summary>
        public HTTPServerSettingsForHealthScanning HTTPServerNotificationSettings { get; private set; }

        /// <summary>
        /// Resets one service type to its defaults; the matching property object must exist first,
        /// because this writes into it.
        /// </summary>
        private void SetDefaultHSConfiguration(HealthScannerServiceType serviceType) {
            switch (serviceType) {
                case HealthScannerServiceType.WORKFLOWMANAGER:
                    WorkFlowManagerNotificationSettings.ServiceType = serviceType;
                    WorkFlowManagerNotificationSettings.IsEnabled = false;
                    WorkFlowManagerNotificationSettings.ProtocolType = HealthScannerProtocolType.TCP;
                    // 49256 is the TCP default; the protocol radio handlers and
                    // button_HSWFM_Default swap between it and 80.
                    WorkFlowManagerNotificationSettings.ServerPort = "49256";
                    WorkFlowManagerNotificationSettings.ServerURL = "";
                    break;
                case HealthScannerServiceType.MOBILESERVER:
                    // Mobile server targets have no single default object; this only wires the
                    // grid to the still empty dataset.
                    InitializeHTTPServerGrid();
                    break;
                default:
                    throw new NotSupportedException();//Should never come here since we only support WORKFLOWMANAGER and MOBILESERVER
            }
        }

        /// <summary>
        /// Binds the grid to HTTPServerNotificationSettings, which must already be assigned. Each
        /// call adds one more AfterCellUpdate handler and one more FormClosing handler; in this
        /// form it runs once, from OnLoad.
        /// </summary>
        private void InitializeHTTPServerGrid()
        {
            execUltraGridHTTPServerSettings.DataSource = this.HTTPServerNotificationSettings;

            this.execUltraGridHTTPServerSettings.AfterCellUpdate += ExecUltraGridHTTPServerSettings_AfterCellUpdate;

            // Detaches the grid handler when the form closes, so the grid no longer calls back
            // into it.
            this.FormClosing += (x, y) =>
            {
                if (this.execUltraGridHTTPServerSettings != null)
                {
                    this.execUltraGridHTTPServerSettings.AfterCellUpdate -= ExecUltraGridHTTPServerSettings_AfterCellUpdate;
                }
            };

            // Localized header captions set here replace those applied from the designer
            // resources.
            this.execUltraGridHTTPServerSettings.Columns["Enabled"].Header.Caption = Strings.COL_CAPTION_ENABLED;
            this.execUltraGridHTTPServerSettings.Columns["FriendlyName"].Header.Caption = Strings.COL_CAPTION_FRIENDLY_NAME;
            this.execUltraGridHTTPServerSettings.Columns["ServerURLAndPort"].Header.Caption = Strings.COL_CAPTION_SERVER_URL_AND_PORT;

            // Cell edits are committed to the data set when a cell changes or the grid loses focus,
            // not on every keystroke.
            execUltraGridHTTPServerSettings.UpdateMode = UpdateMode.OnCellChangeOrLostFocus;

            // Band 0 is the HTTPServerSettings table, the only band the grid shows.
            UltraGridBand band = this.execUltraGridHTTPServerSettings.DisplayLayout.Bands[0];

            // Replaces the designer's RowSelect click action so a click on a URL cell enters edit
            // mode.
            band.Columns["ServerURLAndPort"].CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;

            band.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;

            band.Layout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;

            UltraGridColumn friendlyNameColumn = band.Columns["FriendlyName"];

            friendlyNameColumn.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;

            // FriendlyName offers two fixed choices in a drop-down; btnAddNewHTTPServerSetting
            // opens it on new rows, with "Mobile service" already chosen.
            Infragistics.Win.ValueList friendlyNameValueList = new Infragistics.Win.ValueList();
            friendlyNameValueList.ValueListItems.Add(new ValueListItem { DataValue = "legacy MobileServer", DisplayText = "legacy MobileServer" });
            friendlyNameValueList.ValueListItems.Add(new ValueListItem { DataValue = "Mobile service", DisplayText = "Mobile service" });

            friendlyNameColumn.ValueList = friendlyNameValueList;
        }

        
        /// <summary>
        /// After an edit is committed, leaves edit mode and makes the row active and selected, so
        /// btnRemoveSelectedHTTPSetting finds it and the user does not need a second click.
        /// </summary>
        void ExecUltraGridHTTPServerSettings_AfterCellUpdate(object sender, CellEventArgs e)
        {
            e.Cell.Activated = false;

            e.Cell.Row.Activated = true;
            e.Cell.Row.Selected = true;
        }

        /// <summary>
        /// Builds both health-scan models from the stored items: defaults are applied first, then
        /// each item overwrites the workflow-manager model or adds a grid row, and finally the
        /// workflow-manager controls are bound.
        /// </summary>
        private void InitializeHealthScannerNotificationSettingsBindings(HealthScanConfigurationItem[] healthScannerNotificationSettings)
        {
            WorkFlowManagerNotificationSettings = new HealthScanConfigurationItemVM();

            this.SetDefaultHSConfiguration(HealthScannerServiceType.WORKFLOWMANAGER);

            HTTPServerNotificationSettings = new HTTPServerSettingsForHealthScanning();

            this.SetDefaultHSConfiguration(HealthScannerServiceType.MOBILESERVER);

            // With a null array the method returns here, before the workflow-manager controls are
            // bound.
            if (healthScannerNotificationSettings == null)
            {
                return;
            }

            foreach(HealthScanConfigurationItem settings in healthScannerNotificationSettings)
            {
                HealthScannerServiceType serviceType = settings.ServiceType;

                switch (serviceType)
                {
                    // With several workflow-manager items each one overwrites the model, so the
                    // last one wins.
                    case HealthScannerServiceType.WORKFLOWMANAGER:

                        // An empty ID is replaced with a new Guid; any other ID is kept.
                        WorkFlowManagerNotificationSettings.ID = settings.ID == Guid.Empty ? Guid.NewGuid() : settings.ID;
                        WorkFlowManagerNotificationSettings.IsEnabled = settings.IsEnabled;
                        WorkFlowManagerNotificationSettings.ProtocolType = settings.ProtocolType;
                        WorkFlowManagerNotificationSettings.ServerURL = settings.ServerURL;
                        WorkFlowManagerNotificationSettings.ServerPort = settings.ServerPort;

                        break;
                    case HealthScannerServiceType.MOBILESERVER:

                        // Row IDs are stored as strings; GetConfigurationVMFromDatasetRow parses
                        // them back into Guids and the Test click matches rows by them.
                        string id = settings.ID == Guid.Empty ? Guid.NewGuid().ToString() : settings.ID.ToString();
                        // Null or whitespace-only names become an empty string, so "  " is stored
                        // as "".
                        string friendlyName = string.IsNullOrWhiteSpace(settings.FriendlyName) ? "" : settings.FriendlyName;

                        this.HTTPServerNotificationSettings.HTTPServerSettings.AddHTTPServerSettingsRow(
                            id,
                            settings.IsEnabled,
                            friendlyName,
                            settings.ServerURL,
                            Strings.COL_TEST_LINK_TEXT);

                        //This selects the row, to avoid twice-press from user.
                        this.execUltraGridHTTPServerSettings.Rows[0].Activated = true;
                        // Row 0 is activated and selected on every pass, whichever row was just
                        // added.
                        this.execUltraGridHTTPServerSettings.Rows[0].Selected = true;

                        break;
                    default:
                        throw new NotSupportedException("Only WORKFLOWMANAGER and MOBILESERVER is currently supported as ServiceType!");
                }
            }

            // OnPropertyChanged mode writes each change into the model at once, so
            // NeedToValidateSMTPSettings reads the current IsEnabled.
            chkHSWFMEnabled.DataBindings.Add("Checked", WorkFlowManagerNotificationSettings, "IsEnabled", false, DataSourceUpdateMode.OnPropertyChanged); 
            textBox_HSWFM_ServerAddress.DataBindings.Add("Text", WorkFlowManagerNotificationSettings, "ServerURL", false, DataSourceUpdateMode.OnPropertyChanged);
            textBox_HSWFM_Port.DataBindings.Add("Text", WorkFlowManagerNotificationSettings, "ServerPort", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each radio button binds to its own flag on the model, not to ProtocolType.
            radioButton_HSWFM_ProtocolType_TCP.DataBindings.Add("Checked", WorkFlowManagerNotificationSettings, "IsTCPChecked", false, DataSourceUpdateMode.OnPropertyChanged);
            radioButton_HSWFM_ProtocolType_HTTP.DataBindings.Add("Checked", WorkFlowManagerNotificationSettings, "IsHTTPChecked", false, DataSourceUpdateMode.OnPropertyChanged);

        }

        /// <summary>
        /// Copies the flag into the form's own property and binds the checkbox to that property, so
        /// the edited value is read back from LicenseExpirationNotificationEnabled, not from the
        /// settings object.
        /// </summary>
        private void InitializeLicenseExpirationNotificationSettingsBindings(LowLicenseNotificationFormSettings settings)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "InitializeLicenseExpirationNotificationSettingsBindings");

            LicenseExpirationNotificationEnabled = settings.LicenseExpirationNotificationEnabled;
            cbSendLicenseExpirationNotification.DataBindings.Add("Checked", this, "LicenseExpirationNotificationEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Adopts the caller's settings object and rewrites two of its strings in place into the
        /// line-per-address form the multiline boxes show.
        /// </summary>
        private void InitializeLowLicenseNotificationSettingsBindings(LicenseNotificationSettings notificationSettings)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "InitializeNotificationSettingsBindings");

            LowLicenseNotificationSettings = notificationSettings;

            //fill multiline read-only textbox with e-mail addresses seperated by NewLine
            if (ManagerGlobals.ClientInfo != null && ManagerGlobals.ClientInfo.EmailAddresses != null && ManagerGlobals.ClientInfo.EmailAddresses.Count > 0)
            {
                // Addresses are appended to whatever CustomerAndDealerEmails already holds, each
                // followed by a newline.
                foreach (ClientInfoDS.EmailAddressesRow row in ManagerGlobals.ClientInfo.EmailAddresses)
                {
                    LowLicenseNotificationSettings.CustomerAndDealerEmails += row.EmailAddress + Environment.NewLine;
                }
            }

            if (notificationSettings.LicenseNotificationRecipients != null)
            {
                //fill multiline textbox with recipients seperated by NewLine
                string multiLineRecipients = string.Empty;
                foreach (string recipient in notificationSettings.LicenseNotificationRecipients.Split(';'))
                {
                    multiLineRecipients += recipient + Environment.NewLine;
                }

                LowLicenseNotificationSettings.LicenseNotificationRecipients = multiLineRecipients;
            }

            chkSendLowLicNotif.DataBindings.Add("Checked", LowLicenseNotificationSettings, "IsLicenseNotificationEnabled", false, DataSourceUpdateMode.OnPropertyChanged);
            nupdThreshold.DataBindings.Add("Value", LowLicenseNotificationSettings, "LicenseNotificationThreshold", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Binds the SMTP fields to the profile and the two recipient boxes to
        /// LowLicenseNotificationSettings, which must already be set.
        /// </summary>
        private void InitializeSmtpProfileBindings(SmtpProfile profile)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "InitializeSmtpProfileBindings");

            Profile = profile;

            txtSmtpServer.DataBindings.Add("Text", Profile, "Server", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSmtpUser.DataBindings.Add("Text", Profile, "User", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSmtpPassword.DataBindings.Add("Text", Profile, "Password", false, DataSourceUpdateMode.OnPropertyChanged);
            txtSmtpSenderAddress.DataBindings.Add("Text", Profile, "SenderAddress", false, DataSourceUpdateMode.OnPropertyChanged);
            // Port text binds to PortNumber; IsValidSmtpPort also writes PortNumber from the raw
            // text during validation.
            editSmtpPort.DataBindings.Add("Text", Profile, "PortNumber", false, DataSourceUpdateMode.OnPropertyChanged);
            chkUseSmtpAuthentication.DataBindings.Add("Checked", Profile, "UseAuthentication", false, DataSourceUpdateMode.OnPropertyChanged);
            // Value holds the enum item from the constructor's value list.
            cbSmtpSecureConnection.DataBindings.Add("Value", Profile, "SecureAuthentication", false, DataSourceUpdateMode.OnPropertyChanged);
            txtRecipients.DataBindings.Add("Text", LowLicenseNotificationSettings, "CustomerAndDealerEmails", false, DataSourceUpdateMode.OnPropertyChanged);
            txtCustomRecipients.DataBindings.Add("Text", LowLicenseNotificationSettings, "LicenseNotificationRecipients", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        
        /// <summary>
        /// Shows the warning panel when some enabled feature needs e-mail and the SMTP settings
        /// fail a silent check; any exception is logged and the panel keeps its previous
        /// visibility.
        /// </summary>
        private void UpdateInvalidSMTPConfigurationWarningVisibility()
        {
            Trace.LogEnter("LowLicenseNotificationForm", "UpdateInvalidSMTPConfigurationWarningVisibility");

            try
            {
                // The silent check still changes the profile: it may write the parsed port into
                // Profile.PortNumber, and on success it trims the server, sender and user values.
                panInvalidSMTPConfigurationWarning.Visible = this.NeedToValidateSMTPSettings() && !this.ValidateSMTPSettings(false);
            }
            catch (Exception e)
            {
                Trace.LogError(e);
            }
        }

        /// <summary>
        /// Runs the SMTP test through the TestSmtpProfile event; with no subscriber nothing is
        /// tested or shown. A null or empty result counts as success, and any other string is shown
        /// as the error text.
        /// </summary>
        private void TestSMTPConnection()
        {
            Trace.LogEnter("LowLicenseNotificationForm", "TestConnection");

            try
            {
                // Button and cursor are restored in finally even if the handler throws; the
                // exception itself still reaches the caller.
                btnSmtpTestConnection.Enabled = false;
                Cursor = Cursors.WaitCursor;

                string result = null;

                if (TestSmtpProfile != null)
                {
                    // With several subscribers, invoking the Func delegate returns only the last
                    // handler's result.
                    result = TestSmtpProfile(Profile);

                    MessageBox.Show(
                        string.IsNullOrEmpty(result) ? Strings.DELIVERY_SMTP_SETTINGS_TEST_SUCCESSFUL : result,
                        string.IsNullOrEmpty(result) ? Strings.DELIVERY_SMTP_SETTINGS_TEST : Strings.DELIVERY_SMTP_SETTINGS_TEST_RESULTS,
                        MessageBoxButtons.OK,
                        string.IsNullOrEmpty(result) ? MessageBoxIcon.Information : MessageBoxIcon.Hand);

                    // Only a passed test refreshes the warning panel.
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        UpdateInvalidSMTPConfigurationWarningVisibility();
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Default;
                btnSmtpTestConnection.Enabled = true;
            }
        }

        /// <summary>
        /// Maps one grid row to a model for validation or testing, fixed to mobile server, HTTP and
        /// port "80". new Guid throws FormatException when the row ID is not a Guid string.
        /// </summary>
        public HealthScanConfigurationItemVM GetConfigurationVMFromDatasetRow(HTTPServerSettingsForHealthScanning.HTTPServerSettingsRow row)
        {
            return new HealthScanConfigurationItemVM()
            {
                ID = new Guid(row.ID),
                IsEnabled = row.Enabled,
                ServerURL = row.ServerURLAndPort,
                ServiceType = HealthScannerServiceType.MOBILESERVER,
                IsHTTPChecked = true,
                IsTCPChecked = false,
                ProtocolType = HealthScannerProtocolType.HTTP,
                ServerPort = "80",
                FriendlyName = row.FriendlyName//Friendlyname must be send since serialized
            };
        }

        /// <summary>
        /// GetRecipientsAsCommaSeparatedString.
        /// </summary>
        public string GetRecipientsAsCommaSeparatedString()
        {
            // Joins the recipients with semicolons, the format
            // InitializeLowLicenseNotificationSettingsBindings splits on; null or empty gives an
            // empty string.
            if (string.IsNullOrEmpty(LowLicenseNotificationSettings.LicenseNotificationRecipients))
            {
                return string.Empty;
            }

            StringBuilder recipientsBuilder = new StringBuilder();
            string[] recipients = LowLicenseNotificationSettings.LicenseNotificationRecipients.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (string recipient in recipients)
            {
                // The separator goes before every entry but the first, so there is no trailing
                // semicolon.
                if (recipientsBuilder.Length != 0)
                {
                    recipientsBuilder.Append(";");
                }
                recipientsBuilder.Append(recipient);
            }

            return recipientsBuilder.ToString();
        }

        /// <summary>
        /// Formats one scan step as a text block; PerformTest joins these blocks into the details
        /// of its result box.
        /// </summary>
        public string CreateDetailedMessageString(ScanResult result)
        {
            string details = "";

            // One block per scan step. The non-localized message is added only for FAILED,
            // and the trailing blank line separates the blocks.
            details += Strings.TEST_STEP + result.ScanStep.GetLocalizedString() + Environment.NewLine;
            details += Strings.TEST_RESULT + result.ResultCode.GetLocalizedString() + Environment.NewLine;

            if (result.ResultCode == HealthScanResultCode.FAILED)
            {
                details += Strings.TEST_RESULT_MESSAGE + result.ResultDetails.MessageNonLocalized + Environment.NewLine;
            }

            details += Environment.NewLine;
            return details;
        }

        /// <summary>
        /// Checks the need to validate of smtp settings.
        /// </summary>
        private bool NeedToValidateSMTPSettings()
        {
            // True when an enabled feature would send e-mail: license expiration, an enabled
            // workflow-manager target or HTTP row, or low-license notification. Features are only
            // consulted when supported, which keeps unassigned health-scan models from being read.
            Trace.LogEnter("LowLicenseNotificationForm", "NeedToValidateSMTPSettings");

            if (this.originalSettingsWhenOpeningDialog.IsLicenseExpirationNotificationsSupported && LicenseExpirationNotificationEnabled)
            {
                return true;
            }

            //Check that there is at least one enabled service
            if (this.originalSettingsWhenOpeningDialog.IsHealthScannerNotificationsSupported)
            {
                if (this.WorkFlowManagerNotificationSettings.IsEnabled)
                {
                    return true;
                }

                // One enabled row is enough; disabled rows need no SMTP settings.
                foreach (HTTPServerSettingsForHealthScanning.HTTPServerSettingsRow settings in this.HTTPServerNotificationSettings.HTTPServerSettings)
                {
                    if (settings.Enabled)
                    {
                        return true;
                    }
                }
            }

            if (this.LowLicenseNotificationSettings.IsLicenseNotificationEnabled)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates the input from smtp fields.
        /// </summary>
        /// <param name="showError">if set to <c>true</c> [show error].</param>
        private bool ValidateSMTPSettings(bool showError = true)
        {
            // Checks run in a fixed order and only the first failure is reported: server, sender
            // present, sender format, port, user name when authentication is on, then recipients.
            Trace.LogEnter("LowLicenseNotificationForm", "ValidateSMTPSettings");

            UltraTextEditor controlWithError = null;
            string errorMessage = null;
            //Check SMTP server
            if (string.IsNullOrEmpty(Profile.Server) || Profile.Server.Trim() == String.Empty)
            {
                errorMessage = Strings.ERROR_SMTP_SERVER_NAME_EMPTY;
                controlWithError = txtSmtpServer;
            }
            //Check sender address
            else if (string.IsNullOrEmpty(Profile.SenderAddress) || Profile.SenderAddress.Trim() == String.Empty)
            {
                errorMessage = Strings.ERROR_SMTP_SENDER_ADDRESS_EMPTY;
                controlWithError = txtSmtpSenderAddress;
            }
            else if (!IsValidEmailFormat(Profile.SenderAddress.Trim()))
            {
                errorMessage = Strings.ERROR_INVALID_SENDER_ADDRESS;
                controlWithError = txtSmtpSenderAddress;
            }
            //Check defined port number (if invalid, set to standard port)
            else if (!IsValidSmtpPort())
            {
                errorMessage = Strings.ERROR_INVALID_PORT_NUMBER;
                controlWithError = editSmtpPort;
            }
            //Check user name in case authentication is on
            else if (Profile.UseAuthentication && (string.IsNullOrEmpty(Profile.User) || Profile.User.Trim() == string.Empty))
            {
                errorMessage = Strings.ERROR_USER_NAME_EMPTY;
                controlWithError = txtSmtpUser;
            }
            else if (this.LowLicenseNotificationSettings.LicenseNotificationRecipients == null)
            {
                errorMessage = Strings.ERROR_EMPTY_RECIPIENT_LIST;
                controlWithError = txtCustomRecipients;
            }
            else
            {
                // Both lists are split on CR and LF with blank lines dropped.
                string[] customerAndDealerAddresses = this.LowLicenseNotificationSettings.CustomerAndDealerEmails?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                string[] addresses = this.LowLicenseNotificationSettings.LicenseNotificationRecipients?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // Reported as empty only when both lists are empty. A null CustomerAndDealerEmails
                // makes the first test false, so an empty custom list then passes here.
                if (customerAndDealerAddresses?.Length == 0 && addresses != null && addresses.Length == 0)
                {
                    errorMessage = Strings.ERROR_EMPTY_RECIPIENT_LIST;
                    controlWithError = txtCustomRecipients;
                }
                else
                {
                    //Check if recipient list contain any errors
                    foreach (string address in addresses)
                    {
                        if (!this.IsValidEmailFormat(address))
                        {
                            errorMessage = Strings.ERROR_RECIPIENT_LIST_CONTAINS_INVALID_ADDRESS;
                            controlWithError = txtCustomRecipients;
                            break;
                        }
                    }
                }
            }

            // On success the stored values are trimmed, so " smtp.example.com " is kept as
            // "smtp.example.com".
            if (string.IsNullOrEmpty(errorMessage))
            {
                Profile.Server = Profile.Server.Trim();
                Profile.SenderAddress = Profile.SenderAddress.Trim();

                if (!string.IsNullOrEmpty(Profile.User))
                {
                    Profile.User = Profile.User.Trim();
                }

                return true;
            }

            if (showError)
            {
                // Switches to the SMTP tab and selects the failing field's text before the message
                // appears, so the user lands on the field to correct.
                tabControl.SelectedTab = this.tpSmtpSettings.Tab;
                controlWithError.Focus();
                controlWithError.SelectAll();

                MessageBox.Show(this, errorMessage, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return false;
        }

        private bool IsValidEmailFormat(string emailAddress)
        {
            return Regex.IsMatch(emailAddress, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,10}|[0-9]{1,3})(\]?)$");
        }

        /// <summary>
        /// Accepts 1 to 65535: "587" stores 587 in PortNumber, while "0", "70000" and "25a" fail.
        /// </summary>
        private bool IsValidSmtpPort()
        {
            int portNumber;

            bool success = int.TryParse(this.editSmtpPort.Text, out portNumber) && portNumber > 0 && portNumber < 65536; //some string conversion

            if (success)
            {
                // The range check keeps the value within ushort's 0 to 65535, so the cast does not
                // wrap.
                Profile.PortNumber = (ushort)portNumber;
            }

            return success;
        }

        /// <summary>
        /// Validates one health-scan model with the validator ValidatorFactory builds for it; shows
        /// an error and returns false when validation throws or reports invalid.
        /// </summary>
        private bool ValidateHealthScannerSettings(HealthScanConfigurationItemVM Settings)
        {

            Trace.LogEnter("LowLicenseNotificationForm", "ValidateHealthScannerSettings");

            IValidator validator = new ValidatorFactory().Create(Settings);

            ValidationResult validationResult = null;

            try
            {
                validationResult = validator.Validate();
            }
            catch (Exception ex)
            {
                // The exception text is inserted into the localized unknown-error message.
                MsgBox.ShowError(
                    this,
                    String.Format(ValidationErrorCode.VALIDATION_ERROR_UNKNOWN.GetLocalizedErrorMessage(), ex.ToString()));

                return false;
            }

            if (validationResult.Valid)
            {
                return true;
            }

            // The technical description goes to the trace log; the user sees only the localized
            // message for the error code.
            Trace.LogError(validationResult.ErrorDescription);

            MsgBox.ShowError(
                this,
                validationResult.ErrorCode.GetLocalizedErrorMessage());

            return false;
        }

        /// <summary>
        /// Validates, then asks the health scanner server at LicensingGlobals.ServerName and
        /// ServerPort to test the target; the model is sent as JSON and the reply parsed as a
        /// HealthScanResult. Invalid settings stop after the validation error.
        /// </summary>
        private void PerformTest(HealthScanConfigurationItemVM TestSettings)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "PerformTest");

            Cursor = Cursors.WaitCursor;

            if (ValidateHealthScannerSettings(TestSettings))
            {
                HealthScannerClient client = new HealthScannerClient();
                client.CreateHealthScannerInterface(LicensingGlobals.ServerName, LicensingGlobals.ServerPort);

                try
                {
                    HealthScanResult result = JsonConvert.DeserializeObject<HealthScanResult>(client.HealthScannerServer.TestHealthScanConnection(JsonConvert.SerializeObject(TestSettings)));

                    // Passes only when no step reports FAILED; the details list every step either
                    // way.
                    bool testSucceeded = true;
                    string messageDetails = "";
                    foreach (ScanResult singleResult in result.ScanResults)
                    {
                        messageDetails += this.CreateDetailedMessageString(singleResult);

                        if (singleResult.ResultCode == HealthScanResultCode.FAILED)
                        {
                            testSucceeded = false;
                        }
                    }

                    Cursor = Cursors.Default;

                    // The message starts with the caption of the group box the target belongs to.
                    string groupBoxText = TestSettings.ServiceType == HealthScannerServiceType.MOBILESERVER ? this.groupBoxMS.Text : this.groupBoxWFM.Text;

                    if (testSucceeded)
                    {
                        this.AdvMsgBox.ShowInfo(this, groupBoxText + Strings.CONFIGURATION_TEST_SUCCESSFUL, null, messageDetails);
                    }
                    else
                    {
                        this.AdvMsgBox.ShowError(this, groupBoxText + Strings.CONFIGURATION_TEST_FAILED, null, messageDetails);
                    }
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    this.AdvMsgBox.ShowError(this, ex.Message, MESSAGEBOX_TITLE, ex.ToString());
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }

            // Resets the cursor on every path, including a failed validation where the try block
            // never runs.
            Cursor = Cursors.Default;
        }


        private void chkSendLowLicNotif_CheckedValueChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "chkSendLowLicNotif_CheckedValueChanged");

            // The threshold is editable only while low-license notification is on.
            nupdThreshold.Enabled = chkSendLowLicNotif.Checked;
            UpdateInvalidSMTPConfigurationWarningVisibility();
        }

        private void cbSendLicenseExpirationNotification_CheckedValueChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "cbSendLicenseExpirationNotification_CheckedValueChanged");
            UpdateInvalidSMTPConfigurationWarningVisibility();
        }

        private void chkbUseSMTPAuthentication_CheckedChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "chkbUseSMTPAuthentication_CheckedChanged");

            // Chained assignment: the checkbox state enables or disables the password,
            // secure-connection and user controls together.
            txtSmtpPassword.Enabled = cbSmtpSecureConnection.Enabled = txtSmtpUser.Enabled = chkUseSmtpAuthentication.Checked;
        }

        private void btnSMTPDefaultPort_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "btnSMTPDefaultPort_Click");

            // SSL selects SmtpProfile.SSL_PORT; every other choice selects STANDARD_PORT.
            editSmtpPort.Text = (SmtpSecureAuthenticationType)cbSmtpSecureConnection.Value != SmtpSecureAuthenticationType.SSL
                ? SmtpProfile.STANDARD_PORT.ToString()
                : SmtpProfile.SSL_PORT.ToString();
        }

        /// <summary>
        /// Closes with OK only when every check passes; a failed check has already shown its
        /// message and leaves the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "btnOK_Click");
            if (NeedToValidateSMTPSettings())
            {
                if (ValidateSMTPSettings())
                {
                    // The recipients are converted to the semicolon form before the health-scan
                    // checks below run.
                    LowLicenseNotificationSettings.LicenseNotificationRecipients = GetRecipientsAsCommaSeparatedString();
                }
                else
                {
                    return;
                }
            }

            //Validate form fields of workflow manager
            if (WorkFlowManagerNotificationSettings != null && WorkFlowManagerNotificationSettings.IsEnabled &&
                !ValidateHealthScannerSettings(WorkFlowManagerNotificationSettings))
            {
                return;
            }

            //Validate form fields of http servers
            if (this.HTTPServerNotificationSettings != null)
            {
                // Each enabled row is turned into a model and validated; the first failure stops
                // the loop.
                foreach (HTTPServerSettingsForHealthScanning.HTTPServerSettingsRow settings in this.HTTPServerNotificationSettings.HTTPServerSettings)
                {
                    if (settings.Enabled && !this.ValidateHealthScannerSettings(GetConfigurationVMFromDatasetRow(settings)))
                    {
                        return;
                    }
                }
            }

            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void cmbSMTPSecureConnection_ValueChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "cmbSMTPSecureConnection_ValueChanged");

            // Hint text comes from resource key DELIVERY_SMTP_TEXT_HINT_SECURE_AUTHENTICATION_
            // plus the enum member name.
            lblSecureConnectionHint.Text = Strings.ResourceManager.GetString("DELIVERY_SMTP_TEXT_HINT_SECURE_AUTHENTICATION_" + ((SmtpSecureAuthenticationType)cbSmtpSecureConnection.Value).ToString());
        }

        private void btnSMTPTestConnection_Click(object sender, System.EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "btnSMTPTestConnection_Click");

            // Full validation with error display runs first; it also checks the recipient list, so
            // a bad recipient blocks the test.
            if (ValidateSMTPSettings())
            {
                //This only checks the SMTP server settings not the e-mail adresses.
                TestSMTPConnection();
            }
        }

        private void chkHSWFMEnabled_CheckedValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "chkHSWFMEnabled_CheckedValueChanged");

            // The workflow-manager checkbox can change whether SMTP settings are needed.
            UpdateInvalidSMTPConfigurationWarningVisibility();
        }


        /// <summary>
        /// Sets the correct port text when user changes protocol
        /// -80 when http is used
        /// -49256 when tcp is used
        /// </summary>
        private void radioButton_HSWFM_ProtocolType_HTTP_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "radioButton_HSWFM_ProtocolType_HTTP_CheckedChanged");

            // CheckedChanged also fires on the button being unchecked; only the newly checked one
            // acts.
            if (!(sender as RadioButton).Checked)
            {
                return;
            }

            //When HTTP is selected and port field contains default tcp port 49256 -> Change it to 80
            if (textBox_HSWFM_Port.Text == "49256")
            {
                // A port that is not the other default, such as 8080, is left as typed.
                textBox_HSWFM_Port.Text = "80";
            }
        }

        /// <summary>
        /// Sets the correct port text when user changes protocol
        /// -80 when http is used
        /// -49256 when tcp is used
        /// </summary>
        private void radioButton_HSWFM_ProtocolType_TCP_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "radioButton_HSWFM_ProtocolType_TCP_CheckedChanged");

            if (!(sender as RadioButton).Checked)
            {
                return;
            }

            //When TCP is selected and port field contains default http port 80 -> Change it to 49256
            if (textBox_HSWFM_Port.Text == "80")
            {
                // Mirror of the HTTP case: only the HTTP default is replaced.
                textBox_HSWFM_Port.Text = "49256";
            }
        }

        private void SMTP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "SMTP_LinkClicked");

            // Shared by the notification page note and the health-scanner information link; both
            // jump to the SMTP tab.
            tabControl.SelectedTab = tpSmtpSettings.Tab;
        }

        private void button_HSWFM_Default_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "button_HSWFM_Default_Click");

            // Reads the protocol from the model flag that the radio button binding updates.
            if (WorkFlowManagerNotificationSettings.IsHTTPChecked)
            {
                textBox_HSWFM_Port.Text = "80";
            }
            else
            {
                textBox_HSWFM_Port.Text = "49256";
            }
        }
        
        private void button_HSWFM_Test_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "button_HSWFM_Test_Click");

            // Tests the workflow-manager target as currently edited, whether or not it is enabled.
            this.PerformTest(WorkFlowManagerNotificationSettings);
        }

        private void btnAddNewHTTPServerSetting_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "btnAddNewHTTPServerSetting_Click");

            // New rows start disabled with an empty URL, so btnOK does not validate them until
            // they are enabled.
            this.HTTPServerNotificationSettings.HTTPServerSettings.AddHTTPServerSettingsRow(
                Guid.NewGuid().ToString(), 
                false, 
                "Mobile service", 
                "", 
                Strings.COL_TEST_LINK_TEXT);

            // The grid's last row is taken as the new one.
            int lastRowIndex = this.execUltraGridHTTPServerSettings.Rows.Count - 1;
            UltraGridRow lastRow = this.execUltraGridHTTPServerSettings.Rows[lastRowIndex];

            //This selects and activates the new row, so user can edit it without having to press twice
            lastRow.Activated = true;
            lastRow.Selected = true;

            // Opens the FriendlyName drop-down at once so the name can be picked.
            lastRow.Cells["FriendlyName"].DroppedDown = true;

            UpdateInvalidSMTPConfigurationWarningVisibility();
        }

        private void btnRemoveSelectedHTTPSetting_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "btnRemoveSelectedHTTPSetting_Click");

            // Deletes every row that is selected, activated or the active row; Delete(false)
            // removes it without a confirmation prompt.
            foreach (UltraGridRow row in this.execUltraGridHTTPServerSettings.Rows.All)
            {
                if (row.Selected || row.Activated || row.IsActiveRow)
                {
                    row.Delete(false);
                }
            }

            UpdateInvalidSMTPConfigurationWarningVisibility();
        }

        /// <summary>
        /// The designer gives the Enabled column the RowSelect click action, so its checkbox is
        /// flipped here by hand; the Test link column runs PerformTest for the clicked row.
        /// </summary>
        private void execUltraGridHTTPServerSettings_ClickCell(object sender, ClickCellEventArgs e)
        {
            Trace.LogEnter("LowLicenseNotificationForm", "execUltraGridHTTPServerSettings_ClickCell");

            if (e.Cell.Column == this.execUltraGridHTTPServerSettings.Columns["Enabled"])
            {
                // Flips the cell's bool, true to false and back.
                e.Cell.Value = !(Boolean)e.Cell.Value;
            }

            if (e.Cell.Column == this.execUltraGridHTTPServerSettings.Columns["Test"])
            {
                e.Cell.Activated = false;
                e.Cell.Row.Selected = true;

                // Finds the dataset row for the clicked grid row by the hidden ID column.
                string clickedRowID = e.Cell.Row.Cells["ID"].Value as string;

                if (!String.IsNullOrWhiteSpace(clickedRowID))
                {
                    foreach (object row in this.HTTPServerNotificationSettings.HTTPServerSettings.Rows)
                    {
                        HTTPServerSettingsForHealthScanning.HTTPServerSettingsRow settings = row as HTTPServerSettingsForHealthScanning.HTTPServerSettingsRow;

                        if (settings != null && settings.ID == clickedRowID)
                        {
                            this.PerformTest(GetConfigurationVMFromDatasetRow(settings));
                        }
                    }
                }
            }

            // Refreshes the warning, since an Enabled toggle changes whether SMTP settings are
            // needed.
            UpdateInvalidSMTPConfigurationWarningVisibility();
        }

        /// <summary>
        /// While a grid cell editor has focus, Enter moves to the next cell and is consumed, so it
        /// never reaches AcceptButton and does not press OK.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this.ActiveControl.Parent == this.execUltraGridHTTPServerSettings && keyData == Keys.Return)
            {
                this.execUltraGridHTTPServerSettings.PerformAction(UltraGridAction.NextCell);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Releases the component container when disposing, then lets the base form dispose itself.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LowLicenseNotificationForm));
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand HTTPServerSettingsHealthScanner = new Infragistics.Win.UltraWinGrid.UltraGridBand("HTTPServerSettings", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Enabled = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Enabled");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn FriendlyName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FriendlyName", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ServerURLAndPort = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ServerURLAndPort");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn TestLinkButton = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Test");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Enabled");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Server URL and port");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Test");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab3 = new UltraTab();
            UltraTab ultraTab4 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            tpNotifSettings = new UltraTabPageControl();
            lblSendLicenseExpirationNotifExplanation = new Label();
            cbSendLicenseExpirationNotification = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            llNumberOfLincensesNotifExplanation = new Label();
            llNotificationPageNote = new ValdeZa.SpeechExec.UICommon.Controls.ExecLinkLabel();
            lblPercentage = new Infragistics.Win.Misc.UltraLabel();
            nupdThreshold = new NumericUpDown();
            lblThreshold = new Infragistics.Win.Misc.UltraLabel();
            chkSendLowLicNotif = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            tpHealthScannerEnabled = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            ll_HS_Information = new ValdeZa.SpeechExec.UICommon.Controls.ExecLinkLabel();
            groupBoxMS = new GroupBox();
            lbExampleMobileService = new Label();
            lbExampleLegacyMobileServer = new Label();
            lbExampleHealthScanner = new Label();
            btnRemoveSelectedHTTPSetting = new Button();
            btnAddNewHTTPServerSetting = new Button();
            execUltraGridHTTPServerSettings = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraGrid();
            hTTPServerSettingsForHealthScanningBindingSource = new BindingSource(this.components);
            hTTPServerSettingsForHealthScanning = new HTTPServerSettingsForHealthScanning();
            label_MS_bottom_note = new Label();
            groupBoxWFM = new GroupBox();
            chkHSWFMEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            label_WFM_Example = new Label();
            panel1 = new Panel();
            radioButton_HSWFM_ProtocolType_HTTP = new RadioButton();
            label_HSWFM_ServerAddress = new Label();
            radioButton_HSWFM_ProtocolType_TCP = new RadioButton();
            label_HSWFM_Port = new Label();
            textBox_HSWFM_ServerAddress = new TextBox();
            textBox_HSWFM_Port = new TextBox();
            button_HSWFM_Default = new Button();
            button_HSWFM_Test = new Button();
            label_HSWFM_ProtocolType = new Label();
            tpHealthScannerDisabled = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            lblHealthScannerNotSupportedMessage = new Label();
            tpSmtpSettings = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            lblAddYourOwnRecipients = new Infragistics.Win.Misc.UltraLabel();
            txtRecipients = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblRecipientsHelpInstruction = new Infragistics.Win.Misc.UltraLabel();
            lblRecipients = new Infragistics.Win.Misc.UltraLabel();
            txtCustomRecipients = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            panSMTPTest = new Panel();
            btnSmtpTestConnection = new Infragistics.Win.Misc.UltraButton();
            lblSmtpTestConnection = new Infragistics.Win.Misc.UltraLabel();
            grpSmtpSecuritySettings = new Infragistics.Win.Misc.UltraGroupBox();
            panSMTPSSL = new Panel();
            lblSecureConnection = new Infragistics.Win.Misc.UltraLabel();
            lblSecureConnectionHint = new Infragistics.Win.Misc.UltraLabel();
            cbSmtpSecureConnection = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            lblSMTPUser = new Infragistics.Win.Misc.UltraLabel();
            chkUseSmtpAuthentication = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            lblSMTPPassword = new Infragistics.Win.Misc.UltraLabel();
            txtSmtpUser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtSmtpPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblSMTPServer = new Infragistics.Win.Misc.UltraLabel();
            txtSmtpServer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            txtSmtpSenderAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblSenderAddress = new Infragistics.Win.Misc.UltraLabel();
            lblPortNumber = new Infragistics.Win.Misc.UltraLabel();
            btnSmtpDefaultPort = new Infragistics.Win.Misc.UltraButton();
            editSmtpPort = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            panInvalidSMTPConfigurationWarning = new Panel();
            pbInvalidSMTPConfigurationWarningImage = new PictureBox();
            lbInvalidSMTPConfigurationWarning = new Label();
            btnOK = new Infragistics.Win.Misc.UltraButton();
            btnCancel = new Infragistics.Win.Misc.UltraButton();
            ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tpNotifSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSendLicenseExpirationNotification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendLowLicNotif)).BeginInit();
            this.tpHealthScannerEnabled.SuspendLayout();
            this.groupBoxMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.execUltraGridHTTPServerSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hTTPServerSettingsForHealthScanningBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hTTPServerSettingsForHealthScanning)).BeginInit();
            this.groupBoxWFM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHSWFMEnabled)).BeginInit();
            this.panel1.SuspendLayout();
            this.tpHealthScannerDisabled.SuspendLayout();
            this.tpSmtpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomRecipients)).BeginInit();
            this.panSMTPTest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSmtpSecuritySettings)).BeginInit();
            this.grpSmtpSecuritySettings.SuspendLayout();
            this.panSMTPSSL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmtpSecureConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSmtpAuthentication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpSenderAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSmtpPort)).BeginInit();
            this.panInvalidSMTPConfigurationWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInvalidSMTPConfigurationWarningImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
                        // 
                        // tpNotifSettings
                        // 
                        this.tpNotifSettings.Controls.Add(this.lblSendLicenseExpirationNotifExplanation);
                        this.tpNotifSettings.Controls.Add(this.cbSendLicenseExpirationNotification);
                        this.tpNotifSettings.Controls.Add(this.llNumberOfLincensesNotifExplanation);
                        this.tpNotifSettings.Controls.Add(this.llNotificationPageNote);
                        this.tpNotifSettings.Controls.Add(this.lblPercentage);
                        this.tpNotifSettings.Controls.Add(this.nupdThreshold);
                        this.tpNotifSettings.Controls.Add(this.lblThreshold);
                        this.tpNotifSettings.Controls.Add(this.chkSendLowLicNotif);
            resources.ApplyResources(this.tpNotifSettings, "tpNotifSettings");
            this.tpNotifSettings.Name = "tpNotifSettings";
                        // 
                        // lblSendLicenseExpirationNotifExplanation
                        // 
            resources.ApplyResources(this.lblSendLicenseExpirationNotifExplanation, "lblSendLicenseExpirationNotifExplanation");
            this.lblSendLicenseExpirationNotifExplanation.Name = "lblSendLicenseExpirationNotifExplanation";
                        // 
                        // cbSendLicenseExpirationNotification
                        // 
            resources.ApplyResources(this.cbSendLicenseExpirationNotification, "cbSendLicenseExpirationNotification");
            this.cbSendLicenseExpirationNotification.Name = "cbSendLicenseExpirationNotification";
            this.cbSendLicenseExpirationNotification.UseMnemonics = true;
            this.cbSendLicenseExpirationNotification.CheckedValueChanged += new System.EventHandler(this.cbSendLicenseExpirationNotification_CheckedValueChanged);
                        // 
                        // llNumberOfLincensesNotifExplanation
                        // 
            resources.ApplyResources(this.llNumberOfLincensesNotifExplanation, "llNumberOfLincensesNotifExplanation");
            this.llNumberOfLincensesNotifExplanation.Name = "llNumberOfLincensesNotifExplanation";
                        // 
                        // llNotificationPageNote
                        // 
            resources.ApplyResources(this.llNotificationPageNote, "llNotificationPageNote");
            this.llNotificationPageNote.Name = "llNotificationPageNote";
            this.llNotificationPageNote.TabStop = true;
            this.llNotificationPageNote.UseCompatibleTextRendering = true;
            this.llNotificationPageNote.UseLinkAreaTags = true;
            this.llNotificationPageNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SMTP_LinkClicked);
                        // 
                        // lblPercentage
                        // 
            resources.ApplyResources(this.lblPercentage, "lblPercentage");
            this.lblPercentage.Name = "lblPercentage";
                        // 
                        // nupdThreshold
                        // 
            resources.ApplyResources(this.nupdThreshold, "nupdThreshold");
                        this.nupdThreshold.Minimum = new decimal(new int[] {
                                1,
                                0,
                                0,
                                0});
                        this.nupdThreshold.Name = "nupdThreshold";
                        this.nupdThreshold.Value = new decimal(new int[] {
                                100,
                                0,
                                0,
                                0});
                        // 
                        // lblThreshold
                        // 
            resources.ApplyResources(this.lblThreshold, "lblThreshold");
            this.lblThreshold.Name = "lblThreshold";
                        // 
                        // chkSendLowLicNotif
                        // 
            resources.ApplyResources(this.chkSendLowLicNotif, "chkSendLowLicNotif");
            this.chkSendLowLicNotif.Name = "chkSendLowLicNotif";
            this.chkSendLowLicNotif.UseMnemonics = true;
            this.chkSendLowLicNotif.CheckedValueChanged += new System.EventHandler(this.chkSendLowLicNotif_CheckedValueChanged);
                        // 
                        // tpHealthScannerEnabled
                        // 
            this.tpHealthScannerEnabled.Controls.Add(this.ll_HS_Information);
            this.tpHealthScannerEnabled.Controls.Add(this.groupBoxMS);
            this.tpHealthScannerEnabled.Controls.Add(this.groupBoxWFM);            
           
                        

            resources.ApplyResources(this.tpHealthScannerEnabled, "tpHealthScannerEnabled");
            this.tpHealthScannerEnabled.Name = "tpHealthScannerEnabled";
            // 
            // ll_HS_Information
            // 
            resources.ApplyResources(this.ll_HS_Information, "ll_HS_Information");
            this.ll_HS_Information.Name = "ll_HS_Information";
            this.ll_HS_Information.TabStop = true;
            this.ll_HS_Information.UseCompatibleTextRendering = true;
            this.ll_HS_Information.UseLinkAreaTags = true;           
            this.ll_HS_Information.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SMTP_LinkClicked);
            // 
            // groupBoxMS
            // 
            resources.ApplyResources(this.groupBoxMS, "groupBoxMS");
            this.groupBoxMS.Controls.Add(this.lbExampleMobileService);
            this.groupBoxMS.Controls.Add(this.lbExampleLegacyMobileServer);
            this.groupBoxMS.Controls.Add(this.lbExampleHealthScanner);
            this.groupBoxMS.Controls.Add(this.btnRemoveSelectedHTTPSetting);
            this.groupBoxMS.Controls.Add(this.btnAddNewHTTPServerSetting);
            this.groupBoxMS.Controls.Add(this.execUltraGridHTTPServerSettings);
            this.groupBoxMS.Controls.Add(this.label_MS_bottom_note);
            this.groupBoxMS.Name = "groupBoxMS";
            this.groupBoxMS.TabStop = false;
            // 
            // lbExampleMobileService
            // 
            resources.ApplyResources(this.lbExampleMobileService, "lbExampleMobileService");
            this.lbExampleMobileService.Name = "lbExampleMobileService";
            // 
            // lbExampleLegacyMobileServer
            // 
            resources.ApplyResources(this.lbExampleLegacyMobileServer, "lbExampleLegacyMobileServer");
            this.lbExampleLegacyMobileServer.Name = "lbExampleLegacyMobileServer";
            // 
            // lbExampleHealthScanner
            //             
            resources.ApplyResources(this.lbExampleHealthScanner, "lbExampleHealthScanner");
            this.lbExampleHealthScanner.Name = "lbExampleHealthScanner";
            // 
            // btnRemoveSelectedHTTPSetting
            // 
            resources.ApplyResources(this.btnRemoveSelectedHTTPSetting, "btnRemoveSelectedHTTPSetting");
            this.btnRemoveSelectedHTTPSetting.Name = "btnRemoveSelectedHTTPSetting";
            this.btnRemoveSelectedHTTPSetting.UseVisualStyleBackColor = true;
            this.btnRemoveSelectedHTTPSetting.Click += new System.EventHandler(this.btnRemoveSelectedHTTPSetting_Click);
            // 
            // btnAddNewHTTPServerSetting
            // 
            resources.ApplyResources(this.btnAddNewHTTPServerSetting, "btnAddNewHTTPServerSetting");
            this.btnAddNewHTTPServerSetting.Name = "btnAddNewHTTPServerSetting";
            this.btnAddNewHTTPServerSetting.UseVisualStyleBackColor = true;
            this.btnAddNewHTTPServerSetting.Click += new System.EventHandler(this.btnAddNewHTTPServerSetting_Click);
            // 
            // execUltraGridHTTPServerSettings
            // 
            resources.ApplyResources(this.execUltraGridHTTPServerSettings, "execUltraGridHTTPServerSettings");
            this.execUltraGridHTTPServerSettings.AutoApplySorting = true;
            this.execUltraGridHTTPServerSettings.DataMember = "HTTPServerSettings";
            this.execUltraGridHTTPServerSettings.DataSource = this.hTTPServerSettingsForHealthScanningBindingSource;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            resources.ApplyResources(appearance9, "appearance9");
            appearance9.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Appearance = appearance9;
            this.execUltraGridHTTPServerSettings.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ID.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
            ID.DefaultCellValue = "";
            ID.Header.VisiblePosition = 0;
            ID.Hidden = true;
            resources.ApplyResources(appearance8, "appearance8");            
            appearance8.ForceApplyResources = "";            
            Enabled.CellAppearance = appearance8;
            Enabled.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            Enabled.DefaultCellValue = "False";
            resources.ApplyResources(appearance10, "appearance10");            
            appearance10.ForceApplyResources = "";
            Enabled.Header.Appearance = appearance10;
            resources.ApplyResources(Enabled.Header, "ultraGridColumn7.Header");
            Enabled.Header.CheckBoxAlignment = Infragistics.Win.UltraWinGrid.HeaderCheckBoxAlignment.Right;
            Enabled.Header.VisiblePosition = 1;
            Enabled.Width = 54; //Make it as small as possible but not to small.
            Enabled.ForceApplyResources = "Header";
            resources.ApplyResources(appearance11, "appearance11");            
            appearance11.ForceApplyResources = "";
            FriendlyName.CellAppearance = appearance11;
            FriendlyName.DefaultCellValue = "";
            FriendlyName.Header.VisiblePosition = 2;
            FriendlyName.MaxLength = 200;
            FriendlyName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(146, 0);
            FriendlyName.Width = 150;
            resources.ApplyResources(appearance12, "appearance12");            
            appearance12.ForceApplyResources = "";
            ServerURLAndPort.CellAppearance = appearance12;
            ServerURLAndPort.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            ServerURLAndPort.DefaultCellValue = "";
            resources.ApplyResources(ServerURLAndPort.Header, "ultraGridColumn9.Header");
            ServerURLAndPort.Header.VisiblePosition = 3;
            ServerURLAndPort.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(258, 0);
            ServerURLAndPort.Width = 150;
            ServerURLAndPort.ForceApplyResources = "Header";
            TestLinkButton.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            resources.ApplyResources(appearance13, "appearance13");            
            appearance13.ForceApplyResources = "";
            TestLinkButton.CellAppearance = appearance13;
            TestLinkButton.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            TestLinkButton.DefaultCellValue = "Test";
            resources.ApplyResources(TestLinkButton.Header, "ultraGridColumn10.Header");
            TestLinkButton.Header.VisiblePosition = 4;
            resources.ApplyResources(TestLinkButton, "ultraGridColumn10");
            TestLinkButton.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Link;
            TestLinkButton.Width = 70;
            TestLinkButton.ForceApplyResources = "Header|";
            HTTPServerSettingsHealthScanner.Columns.AddRange(new object[] {                                                                 
                                                                 ID,
                                                                 Enabled,
                                                                 FriendlyName,
                                                                 ServerURLAndPort,
                                                                 TestLinkButton});
            HTTPServerSettingsHealthScanner.GroupHeadersVisible = false;
            HTTPServerSettingsHealthScanner.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.ColumnLayout;
            this.execUltraGridHTTPServerSettings.DisplayLayout.BandsSerializer.Add(HTTPServerSettingsHealthScanner);
            this.execUltraGridHTTPServerSettings.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.execUltraGridHTTPServerSettings.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance26.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance26.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance26.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance26.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");            
            resources.ApplyResources(appearance26, "appearance26");
            appearance26.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.GroupByBox.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");            
            resources.ApplyResources(appearance27, "appearance27");
            appearance27.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.GroupByBox.BandLabelAppearance = appearance27;
            this.execUltraGridHTTPServerSettings.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");            
            resources.ApplyResources(appearance28, "appearance28");
            appearance28.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.GroupByBox.PromptAppearance = appearance28;
            this.execUltraGridHTTPServerSettings.DisplayLayout.MaxColScrollRegions = 1;
            this.execUltraGridHTTPServerSettings.DisplayLayout.MaxRowScrollRegions = 1;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");            
            resources.ApplyResources(appearance29, "appearance29");
            appearance29.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.ActiveCellAppearance = appearance29;
            appearance30.BackColor = System.Drawing.SystemColors.Highlight;
            appearance30.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");            
            resources.ApplyResources(appearance30, "appearance30");
            appearance30.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.ActiveRowAppearance = appearance30;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");            
            resources.ApplyResources(appearance31, "appearance31");
            appearance31.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.CardAreaAppearance = appearance31;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            appearance32.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");            
            resources.ApplyResources(appearance32, "appearance32");
            appearance32.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.CellAppearance = appearance32;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.CellPadding = 0;
            appearance33.BackColor = System.Drawing.SystemColors.Control;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");            
            resources.ApplyResources(appearance33, "appearance33");
            appearance33.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.GroupByRowAppearance = appearance33;
            resources.ApplyResources(appearance34, "appearance34");
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");            
            appearance34.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.HeaderAppearance = appearance34;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");            
            resources.ApplyResources(appearance35, "appearance35");
            appearance35.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.RowAppearance = appearance35;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            appearance36.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");            
            resources.ApplyResources(appearance36, "appearance36");
            appearance36.ForceApplyResources = "FontData|";
            this.execUltraGridHTTPServerSettings.DisplayLayout.Override.TemplateAddRowAppearance = appearance36;
            this.execUltraGridHTTPServerSettings.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.execUltraGridHTTPServerSettings.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.execUltraGridHTTPServerSettings.GridLinesVisible = true;
            this.execUltraGridHTTPServerSettings.Name = "execUltraGridHTTPServerSettings";
            this.execUltraGridHTTPServerSettings.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.execUltraGridHTTPServerSettings_ClickCell);
                        // 
                        // hTTPServerSettingsForHealthScanningBindingSource
                        // 
                        this.hTTPServerSettingsForHealthScanningBindingSource.DataSource = this.hTTPServerSettingsForHealthScanning;
                        this.hTTPServerSettingsForHealthScanningBindingSource.Position = 0;
                        // 
                        // hTTPServerSettingsForHealthScanning
                        // 
                        this.hTTPServerSettingsForHealthScanning.DataSetName = "HTTPServerSettingsForHealthScanning";
                        this.hTTPServerSettingsForHealthScanning.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label_MS_bottom_note
            // 
            resources.ApplyResources(this.label_MS_bottom_note, "label_MS_bottom_note");
            this.label_MS_bottom_note.Name = "label_MS_bottom_note";
            // 
            // groupBoxWFM
            // 
            resources.ApplyResources(this.groupBoxWFM, "groupBoxWFM");
            this.groupBoxWFM.Controls.Add(this.chkHSWFMEnabled);
            this.groupBoxWFM.Controls.Add(this.label_WFM_Example);
            this.groupBoxWFM.Controls.Add(this.panel1);
            this.groupBoxWFM.Controls.Add(this.label_HSWFM_ServerAddress);
            this.groupBoxWFM.Controls.Add(this.radioButton_HSWFM_ProtocolType_TCP);
            this.groupBoxWFM.Controls.Add(this.label_HSWFM_Port);
            this.groupBoxWFM.Controls.Add(this.textBox_HSWFM_ServerAddress);
            this.groupBoxWFM.Controls.Add(this.textBox_HSWFM_Port);
            this.groupBoxWFM.Controls.Add(this.button_HSWFM_Default);
            this.groupBoxWFM.Controls.Add(this.button_HSWFM_Test);
            this.groupBoxWFM.Controls.Add(this.label_HSWFM_ProtocolType);
            this.groupBoxWFM.Name = "groupBoxWFM";
            this.groupBoxWFM.TabStop = false;
            // 
            // chkHSWFMEnabled
            // 
            resources.ApplyResources(this.chkHSWFMEnabled, "chkHSWFMEnabled");
            this.chkHSWFMEnabled.Name = "chkHSWFMEnabled";
            this.chkHSWFMEnabled.UseMnemonics = true;
            this.chkHSWFMEnabled.CheckedValueChanged += new System.EventHandler(this.chkHSWFMEnabled_CheckedValueChanged);
            // 
            // label_WFM_Example
            // 
            resources.ApplyResources(this.label_WFM_Example, "label_WFM_Example");
            this.label_WFM_Example.Name = "label_WFM_Example";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton_HSWFM_ProtocolType_HTTP);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioButton_HSWFM_ProtocolType_HTTP
            // 
            resources.ApplyResources(this.radioButton_HSWFM_ProtocolType_HTTP, "radioButton_HSWFM_ProtocolType_HTTP");
            this.radioButton_HSWFM_ProtocolType_HTTP.Name = "radioButton_HSWFM_ProtocolType_HTTP";
            this.radioButton_HSWFM_ProtocolType_HTTP.UseVisualStyleBackColor = true;
            this.radioButton_HSWFM_ProtocolType_HTTP.CheckedChanged += new System.EventHandler(this.radioButton_HSWFM_ProtocolType_HTTP_CheckedChanged);
            // 
            // label_HSWFM_ServerAddress
            // 
            resources.ApplyResources(this.label_HSWFM_ServerAddress, "label_HSWFM_ServerAddress");
            this.label_HSWFM_ServerAddress.Name = "label_HSWFM_ServerAddress";
            // 
            // radioButton_HSWFM_ProtocolType_TCP
            // 
            resources.ApplyResources(this.radioButton_HSWFM_ProtocolType_TCP, "radioButton_HSWFM_ProtocolType_TCP");
            this.radioButton_HSWFM_ProtocolType_TCP.Checked = true;
            this.radioButton_HSWFM_ProtocolType_TCP.Name = "radioButton_HSWFM_ProtocolType_TCP";
            this.radioButton_HSWFM_ProtocolType_TCP.TabStop = true;
            this.radioButton_HSWFM_ProtocolType_TCP.UseVisualStyleBackColor = true;
            this.radioButton_HSWFM_ProtocolType_TCP.CheckedChanged += new System.EventHandler(this.radioButton_HSWFM_ProtocolType_TCP_CheckedChanged);
            // 
            // label_HSWFM_Port
            // 
            resources.ApplyResources(this.label_HSWFM_Port, "label_HSWFM_Port");
            this.label_HSWFM_Port.Name = "label_HSWFM_Port";
            // 
            // textBox_HSWFM_ServerAddress
            // 
            resources.ApplyResources(this.textBox_HSWFM_ServerAddress, "textBox_HSWFM_ServerAddress");
            this.textBox_HSWFM_ServerAddress.Name = "textBox_HSWFM_ServerAddress";
            // 
            // textBox_HSWFM_Port
            // 
            resources.ApplyResources(this.textBox_HSWFM_Port, "textBox_HSWFM_Port");
            this.textBox_HSWFM_Port.Name = "textBox_HSWFM_Port";
            // 
            // button_HSWFM_Default
            // 
            resources.ApplyResources(this.button_HSWFM_Default, "button_HSWFM_Default");
            this.button_HSWFM_Default.Name = "button_HSWFM_Default";
            this.button_HSWFM_Default.UseVisualStyleBackColor = true;
            this.button_HSWFM_Default.Click += new System.EventHandler(this.button_HSWFM_Default_Click);
            // 
            // button_HSWFM_Test
            // 
            resources.ApplyResources(this.button_HSWFM_Test, "button_HSWFM_Test");
            this.button_HSWFM_Test.Name = "button_HSWFM_Test";
            this.button_HSWFM_Test.UseVisualStyleBackColor = true;
            this.button_HSWFM_Test.Click += new System.EventHandler(this.button_HSWFM_Test_Click);
            // 
            // label_HSWFM_ProtocolType
            // 
            resources.ApplyResources(this.label_HSWFM_ProtocolType, "label_HSWFM_ProtocolType");
            this.label_HSWFM_ProtocolType.Name = "label_HSWFM_ProtocolType";
            // 
            // tpHealthScannerDisabled
            // 
            this.tpHealthScannerDisabled.Controls.Add(this.lblHealthScannerNotSupportedMessage);
            resources.ApplyResources(this.tpHealthScannerDisabled, "tpHealthScannerDisabled");
            this.tpHealthScannerDisabled.Name = "tpHealthScannerDisabled";
                        // 
                        // lblHealthScannerNotSupportedMessage
                        // 
            resources.ApplyResources(this.lblHealthScannerNotSupportedMessage, "lblHealthScannerNotSupportedMessage");
            this.lblHealthScannerNotSupportedMessage.ForeColor = System.Drawing.Color.Red;
            this.lblHealthScannerNotSupportedMessage.Name = "lblHealthScannerNotSupportedMessage";
                        // 
                        // tpSmtpSettings
                        // 
                        this.tpSmtpSettings.Controls.Add(this.lblAddYourOwnRecipients);
                        this.tpSmtpSettings.Controls.Add(this.txtRecipients);
                        this.tpSmtpSettings.Controls.Add(this.lblRecipientsHelpInstruction);
                        this.tpSmtpSettings.Controls.Add(this.lblRecipients);
                        this.tpSmtpSettings.Controls.Add(this.txtCustomRecipients);
                        this.tpSmtpSettings.Controls.Add(this.panSMTPTest);
                        this.tpSmtpSettings.Controls.Add(this.grpSmtpSecuritySettings);
                        this.tpSmtpSettings.Controls.Add(this.lblSMTPServer);
                        this.tpSmtpSettings.Controls.Add(this.txtSmtpServer);
                        this.tpSmtpSettings.Controls.Add(this.txtSmtpSenderAddress);
                        this.tpSmtpSettings.Controls.Add(this.lblSenderAddress);
                        this.tpSmtpSettings.Controls.Add(this.lblPortNumber);
                        this.tpSmtpSettings.Controls.Add(this.btnSmtpDefaultPort);
                        this.tpSmtpSettings.Controls.Add(this.editSmtpPort);
                        this.tpSmtpSettings.Controls.Add(this.panInvalidSMTPConfigurationWarning);
                        this.tpSmtpSettings.Controls.Add(this.btnOK);
                        this.tpSmtpSettings.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.tpSmtpSettings, "tpSmtpSettings");
            this.tpSmtpSettings.Name = "tpSmtpSettings";
                        // 
                        // lblAddYourOwnRecipients
                        // 
            resources.ApplyResources(this.lblAddYourOwnRecipients, "lblAddYourOwnRecipients");
            this.lblAddYourOwnRecipients.Name = "lblAddYourOwnRecipients";
                        // 
                        // txtRecipients
                        // 
            resources.ApplyResources(this.txtRecipients, "txtRecipients");
                        this.txtRecipients.Name = "txtRecipients";
                        this.txtRecipients.ReadOnly = true;
                        this.txtRecipients.Scrollbars = System.Windows.Forms.ScrollBars.Both;
                        // 
                        // lblRecipientsHelpInstruction
                        // 
            resources.ApplyResources(this.lblRecipientsHelpInstruction, "lblRecipientsHelpInstruction");
            this.lblRecipientsHelpInstruction.Name = "lblRecipientsHelpInstruction";
                        // 
                        // lblRecipients
                        // 
            resources.ApplyResources(this.lblRecipients, "lblRecipients");
            this.lblRecipients.Name = "lblRecipients";
                        // 
                        // txtCustomRecipients
                        // 
            resources.ApplyResources(this.txtCustomRecipients, "txtCustomRecipients");
                        this.txtCustomRecipients.Name = "txtCustomRecipients";
                        this.txtCustomRecipients.Scrollbars = System.Windows.Forms.ScrollBars.Both;
                        // 
                        // panSMTPTest
                        // 
            resources.ApplyResources(this.panSMTPTest, "panSMTPTest");
                        this.panSMTPTest.Controls.Add(this.btnSmtpTestConnection);
                        this.panSMTPTest.Controls.Add(this.lblSmtpTestConnection);
                        this.panSMTPTest.Name = "panSMTPTest";
                        // 
                        // btnSmtpTestConnection
                        // 
            resources.ApplyResources(this.btnSmtpTestConnection, "btnSmtpTestConnection");
            this.btnSmtpTestConnection.Name = "btnSmtpTestConnection";
            this.btnSmtpTestConnection.Click += new System.EventHandler(this.btnSMTPTestConnection_Click);
                        // 
                        // lblSmtpTestConnection
                        // 
            resources.ApplyResources(this.lblSmtpTestConnection, "lblSmtpTestConnection");
            this.lblSmtpTestConnection.Name = "lblSmtpTestConnection";
                        // 
                        // grpSmtpSecuritySettings
                        // 
            resources.ApplyResources(this.grpSmtpSecuritySettings, "grpSmtpSecuritySettings");
                        appearance2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");            
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            this.grpSmtpSecuritySettings.Appearance = appearance2;
                        this.grpSmtpSecuritySettings.Controls.Add(this.panSMTPSSL);
                        this.grpSmtpSecuritySettings.Controls.Add(this.lblSMTPUser);
                        this.grpSmtpSecuritySettings.Controls.Add(this.chkUseSmtpAuthentication);
                        this.grpSmtpSecuritySettings.Controls.Add(this.lblSMTPPassword);
                        this.grpSmtpSecuritySettings.Controls.Add(this.txtSmtpUser);
                        this.grpSmtpSecuritySettings.Controls.Add(this.txtSmtpPassword);
                        this.grpSmtpSecuritySettings.Name = "grpSmtpSecuritySettings";
                        // 
                        // panSMTPSSL
                        // 
            resources.ApplyResources(this.panSMTPSSL, "panSMTPSSL");
                        this.panSMTPSSL.Controls.Add(this.lblSecureConnection);
                        this.panSMTPSSL.Controls.Add(this.lblSecureConnectionHint);
                        this.panSMTPSSL.Controls.Add(this.cbSmtpSecureConnection);
                        this.panSMTPSSL.Name = "panSMTPSSL";
                        // 
                        // lblSecureConnection
                        // 
            resources.ApplyResources(this.lblSecureConnection, "lblSecureConnection");
            this.lblSecureConnection.Name = "lblSecureConnection";
                        // 
                        // lblSecureConnectionHint
                        // 
            resources.ApplyResources(this.lblSecureConnectionHint, "lblSecureConnectionHint");
            this.lblSecureConnectionHint.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblSecureConnectionHint.Name = "lblSecureConnectionHint";
                        // 
                        // cbSmtpSecureConnection
                        // 
            resources.ApplyResources(this.cbSmtpSecureConnection, "cbSmtpSecureConnection");
                        this.cbSmtpSecureConnection.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
                        valueListItem1.DataValue = "ValueListItem0";
            resources.ApplyResources(valueListItem1, "valueListItem1");            
            valueListItem1.ForceApplyResources = "";
            this.cbSmtpSecureConnection.Items.AddRange(new Infragistics.Win.ValueListItem[] {
                                                                             valueListItem1});
            this.cbSmtpSecureConnection.Name = "cbSmtpSecureConnection";
            this.cbSmtpSecureConnection.ValueChanged += new System.EventHandler(this.cmbSMTPSecureConnection_ValueChanged);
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
            this.chkUseSmtpAuthentication.CheckedChanged += new System.EventHandler(this.chkbUseSMTPAuthentication_CheckedChanged);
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
                        // lblSenderAddress
                        // 
            resources.ApplyResources(this.lblSenderAddress, "lblSenderAddress");
            this.lblSenderAddress.Name = "lblSenderAddress";
                        // 
                        // lblPortNumber
                        // 
            resources.ApplyResources(this.lblPortNumber, "lblPortNumber");
            this.lblPortNumber.Name = "lblPortNumber";
                        // 
                        // btnSmtpDefaultPort
                        // 
            resources.ApplyResources(this.btnSmtpDefaultPort, "btnSmtpDefaultPort");
            this.btnSmtpDefaultPort.Name = "btnSmtpDefaultPort";
            this.btnSmtpDefaultPort.Click += new System.EventHandler(this.btnSMTPDefaultPort_Click);
                        // 
                        // editSmtpPort
                        // 
            resources.ApplyResources(this.editSmtpPort, "editSmtpPort");
            this.editSmtpPort.Name = "editSmtpPort";
                        // 
                        // panInvalidSMTPConfigurationWarning
                        // 
            resources.ApplyResources(this.panInvalidSMTPConfigurationWarning, "panInvalidSMTPConfigurationWarning");
                        this.panInvalidSMTPConfigurationWarning.Controls.Add(this.pbInvalidSMTPConfigurationWarningImage);
                        this.panInvalidSMTPConfigurationWarning.Controls.Add(this.lbInvalidSMTPConfigurationWarning);
                        this.panInvalidSMTPConfigurationWarning.Name = "panInvalidSMTPConfigurationWarning";
                        // 
                        // pbInvalidSMTPConfigurationWarningImage
                        // 
            resources.ApplyResources(this.pbInvalidSMTPConfigurationWarningImage, "pbInvalidSMTPConfigurationWarningImage");
                        this.pbInvalidSMTPConfigurationWarningImage.Name = "pbInvalidSMTPConfigurationWarningImage";
                        this.pbInvalidSMTPConfigurationWarningImage.TabStop = false;
                        // 
                        // lbInvalidSMTPConfigurationWarning
                        // 
            resources.ApplyResources(this.lbInvalidSMTPConfigurationWarning, "lbInvalidSMTPConfigurationWarning");
                        this.lbInvalidSMTPConfigurationWarning.ForeColor = System.Drawing.Color.Red;
                        this.lbInvalidSMTPConfigurationWarning.Name = "lbInvalidSMTPConfigurationWarning";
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
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
                        // 
                        // ultraDataSource1
                        // 
                        ultraDataColumn1.DataType = typeof(bool);
                        ultraDataColumn1.DefaultValue = false;
            this.ultraDataSource1.Band.Columns.AddRange(new object[] {
                                                                                    ultraDataColumn1,
                                                                                    ultraDataColumn2,
                                                                                    ultraDataColumn3});
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // tabControl
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");            
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.tabControl.Appearance = appearance1;
            this.tabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabControl.Controls.Add(this.tpNotifSettings);
            this.tabControl.Controls.Add(this.tpSmtpSettings);
            this.tabControl.Controls.Add(this.tpHealthScannerEnabled);
            this.tabControl.Controls.Add(this.tpHealthScannerDisabled);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.panInvalidSMTPConfigurationWarning,
            this.btnOK,
            this.btnCancel});
            this.tabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.TabPage = this.tpNotifSettings;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab3.TabPage = this.tpHealthScannerEnabled;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            ultraTab4.TabPage = this.tpHealthScannerDisabled;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.Visible = false;
            ultraTab4.ForceApplyResources = "";
            ultraTab2.TabPage = this.tpSmtpSettings;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            this.tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab3,
            ultraTab4,
            ultraTab2});
                        // 
                        // LowLicenseNotificationForm
                        // 
            resources.ApplyResources(this, "$this");
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.BackColor = System.Drawing.Color.White;
                        this.Controls.Add(this.tabControl);
                        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                        this.Name = "LowLicenseNotificationForm";
            this.tpNotifSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSendLicenseExpirationNotification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendLowLicNotif)).EndInit();
            this.tpHealthScannerEnabled.ResumeLayout(false);
            this.groupBoxMS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.execUltraGridHTTPServerSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hTTPServerSettingsForHealthScanningBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hTTPServerSettingsForHealthScanning)).EndInit();
            this.groupBoxWFM.ResumeLayout(false);
            this.groupBoxWFM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHSWFMEnabled)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tpHealthScannerDisabled.ResumeLayout(false);
            this.tpSmtpSettings.ResumeLayout(false);
            this.tpSmtpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCustomRecipients)).EndInit();
            this.panSMTPTest.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSmtpSecuritySettings)).EndInit();
            this.grpSmtpSecuritySettings.ResumeLayout(false);
            this.grpSmtpSecuritySettings.PerformLayout();
            this.panSMTPSSL.ResumeLayout(false);
            this.panSMTPSSL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSmtpSecureConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseSmtpAuthentication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmtpSenderAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSmtpPort)).EndInit();
            this.panInvalidSMTPConfigurationWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbInvalidSMTPConfigurationWarningImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		#endregion	

		#region Events
		/// <summary>
		/// The TestSmtpProfile delegate is a Func calling a function taking a SmtpProfile object as an argument
        /// and returning a string.
		/// </summary>
		public event Func<SmtpProfile, string> TestSmtpProfile;
		#endregion Events


      
    }

}
