using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using ValdeZa.SpeechExec.Enterprise.LicenseClient;
using ValdeZa.SpeechExec.Enterprise.LicenseManager.Properties;
using ValdeZa.SpeechExec.UICommon.Forms;
using SpExec.Core.Email.Profiles;
using SpExec.Core.Email.Settings;
using TORDALOR.Enterprise.HealthScannerInterface;

namespace ValdeZa.SpeechExec.Enterprise.LicenseManager
{
    /// <summary>
    /// Methods to help server support low license notification.
    /// </summary>
    internal class LowLicenseNotificationFormManager
    {
        private readonly Form _parent;

        private DeliverySettings _deliverySettings;
        private LowLicenseNotificationFormSettings _lowLicenseNotificationFormSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="LowLicenseNotificationFormManager"/> class.
        /// </summary>
        /// <param name="Parent">Parent form.</param>
        public LowLicenseNotificationFormManager(Form Parent)
        {
            // The parent form owns every dialog this manager opens, so message boxes stay modal to
            // it.
            _parent = Parent;

            // Both settings objects start empty so Show can run even if GetSettingsFromServer was
            // never called or failed part way.
            _deliverySettings = new DeliverySettings();
            _lowLicenseNotificationFormSettings = new LowLicenseNotificationFormSettings();
        }

        /// <summary>
        /// Get required settings from server.
        /// </summary>
        public void GetSettingsFromServer()
        {
            try
            {
                // Settings are loaded in order; an exception at any step leaves the later fields
                // at their previous values.
                _lowLicenseNotificationFormSettings.LicenseNotificationSettings =
                    LicensingGlobals.LicenseServer.GetLicenseNotificationSettings();

                // Only the first delivery profile is edited; an empty list gets a fresh SMTP
                // profile instead. If that first profile is not an SmtpProfile, the as cast yields
                // null.
                _deliverySettings = DeliverySettings.FromByteArray(LicensingGlobals.LicenseServer.GetDeliverySettings());

                _lowLicenseNotificationFormSettings.SmtpProfile = _deliverySettings.DeliveryProfiles.Count == 0
                    ? new SmtpProfile()
                    : _deliverySettings.DeliveryProfiles[0] as SmtpProfile;

                // health scanner notifications need server major version 2 or later
                if (LicensingGlobals.LicenseServer.Version.Major >= 2)
                {
                    // The flag is set before the health scanner is contacted, so a failure below
                    // still leaves it true while the item list stays unset.
                    _lowLicenseNotificationFormSettings.IsHealthScannerNotificationsSupported = true;

                    // create the health scanner interface
                    HealthScannerClient healthScannerClient = new HealthScannerClient();
                    // A separate health scanner connection is opened to the same server name and
                    // port as the license server.
                    healthScannerClient.CreateHealthScannerInterface(LicensingGlobals.ServerName, LicensingGlobals.ServerPort);
                    // The server returns the health scan items as a JSON array of
                    // HealthScanConfigurationItem.
                    var healthScanConfigurationItems = JsonConvert.DeserializeObject<HealthScanConfigurationItem[]>(healthScannerClient.HealthScannerServer.GetHealthScanItems());

                    _lowLicenseNotificationFormSettings.HealthScannerNotificationSettings =
                        healthScanConfigurationItems;
                }

                // license expiration notifications need server major version 3 or later
                if (LicensingGlobals.LicenseServer.Version.Major >= 3)
                {
                    // Both expiration values are only read on servers of major version 3 or later;
                    // on older servers the enabled flag keeps its default false.
                    _lowLicenseNotificationFormSettings.IsLicenseExpirationNotificationsSupported = true;
                    _lowLicenseNotificationFormSettings.LicenseExpirationNotificationEnabled =
                        LicensingGlobals.LicenseServer.GetLicenseExpirationNotificationSetting();
                }
            }
            catch (Exception ex)
            {
                // The error is logged here and rethrown so the caller decides how to report it.
                Trace.LogError(ex);
                throw;
            }
        }

        /// <summary>
        /// Show error message box.
        /// </summary>
        /// <param name="ex">Exception.</param>
        /// <param name="message">Message.</param>
        /// <returns>Dialog result.</returns>
        internal DialogResult ShowErrorMessage(Exception ex, string message)
        {
            // The exception may be null; then no detail text is shown.
            return new FrmDetailedMessageBox(
                    Strings.ERROR_GENERIC_TITLE,
                    message,
                    ex?.Message)
            {
                ShowIcon = true,
                MessageBoxIcon = System.Drawing.SystemIcons.Error
            }.ShowDialog(_parent);
        }

        /// <summary>
        /// Show the form.
        /// </summary>
        public void Show()
        {
            // The form reads the settings gathered by GetSettingsFromServer, so call that first to
            // show server values.
            using (LowLicenseNotificationForm
                   lowLicenseNotificationForm = new LowLicenseNotificationForm(_lowLicenseNotificationFormSettings))
            {
                // set test smtp profile method 
                lowLicenseNotificationForm.TestSmtpProfile += smtpProfile =>
                    // invoke on the server
                    LicensingGlobals.LicenseServer.TestDeliveryProfile(smtpProfile.ToByteArray());

                // Nothing is sent to the server unless the dialog closes with OK.
                if (lowLicenseNotificationForm.ShowDialog(_parent) == DialogResult.OK)
                {
                    // replace the delivery profiles with the edited one
                    _deliverySettings.DeliveryProfiles.Clear();
                    // After the Clear above, the settings hold exactly one profile: the one edited
                    // in the form.
                    _deliverySettings.Add(lowLicenseNotificationForm.Profile);

                    // create the health scanner notification configuration object
                    var healthScannerForms = new System.Collections.Generic.List<HealthScanConfigurationItem>();

                    // add the workflow manager notification setting
                    healthScannerForms.Add(lowLicenseNotificationForm.WorkFlowManagerNotificationSettings);

                    // add all the configured HTTP servers
                    foreach (HTTPServerSettingsForHealthScanning.HTTPServerSettingsRow httpSetting in lowLicenseNotificationForm.HTTPServerNotificationSettings.HTTPServerSettings)
                    {
                        // Blank or missing server URL rows are skipped so empty grid lines are not
                        // saved as health scan items.
                        if (httpSetting != null && !string.IsNullOrWhiteSpace(httpSetting.ServerURLAndPort))
                        {
                            healthScannerForms.Add(lowLicenseNotificationForm.GetConfigurationVMFromDatasetRow(httpSetting));
                        }
                    }

                    // Saves run in order and stop at the first failure, so earlier settings may
                    // already be stored when a later one fails.
                    try
                    {
                        // save the licensing notification settings
                        LicensingGlobals.LicenseServer.SetLicenseNotificationSettings(
                            lowLicenseNotificationForm.LowLicenseNotificationSettings);

                        // save the email delivery settings
                        LicensingGlobals.LicenseServer.SetDeliverySettings(_deliverySettings.ToByteArray());

                        // set the health scanner notification settings
                        if (_lowLicenseNotificationFormSettings.IsHealthScannerNotificationsSupported)
                        {
                            // create the health scanner interface
                            HealthScannerClient healthScannerClient = new HealthScannerClient();
                            // The health scanner connection is opened again for saving because the
                            // one used for loading was not kept.
                            healthScannerClient.CreateHealthScannerInterface(LicensingGlobals.ServerName, LicensingGlobals.ServerPort);
                            // The full item list replaces the server's set: the workflow manager
                            // entry first, then each HTTP server.
                            healthScannerClient.HealthScannerServer.SetHealthScanItems(JsonConvert.SerializeObject(healthScannerForms.ToArray()));
                        }

                        // set the license expiration notification settings
                        if (_lowLicenseNotificationFormSettings.IsLicenseExpirationNotificationsSupported)
                        {
                            // Only sent to servers that reported support when loading, since older
                            // servers lack this call.
                            LicensingGlobals.LicenseServer.SetLicenseExpirationNotificationSetting(lowLicenseNotificationForm.LicenseExpirationNotificationEnabled);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);

                        // Save failures are reported to the user but not rethrown, so the dialog
                        // flow ends normally.
                        MessageBox.Show(
                            _parent,
                            string.Format(Strings.ERROR_COULD_NOT_SAVE_NOTIFICATION_SETTINGS,
                                LicensingGlobals.GetString(@"SERVICE_DISPLAY_NAME")),
                            LicensingGlobals.GetString(@"MANAGER_MSGBOX_CAPTION"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Low license notification form settings.
    /// </summary>
    public class LowLicenseNotificationFormSettings
    {
        /// <summary>
        /// SMTP profile.
        /// </summary>
        public SmtpProfile SmtpProfile { get; set; }

        /// <summary>
        ///  License notification settings.
        /// </summary>
        public LicenseNotificationSettings LicenseNotificationSettings { get; set; }

        /// <summary>
        ///  Health scanner notification settings.
        /// </summary>
        public HealthScanConfigurationItem[] HealthScannerNotificationSettings { get; set; }

        /// <summary>
        ///  License expiration notification settings.
        /// </summary>
        public bool LicenseExpirationNotificationEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether HealthScanner notifications are supported.
        /// </summary>
        public bool IsHealthScannerNotificationsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether license expiration notifications are supported.
        /// </summary>
        public bool IsLicenseExpirationNotificationsSupported { get; set; }
    }
}
