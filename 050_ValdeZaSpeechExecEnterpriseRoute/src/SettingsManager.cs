namespace ValdeZa.SpeechExec.Enterprise.Router
{
    using System;
    using System.IO;
    using System.Threading;
    using ValdeZa.SpeechExec.Core.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.Router.Delivery;
    using ValdeZa.SpeechExec.Enterprise.Router.DestinationPath;
    using ValdeZa.SpeechExec.Enterprise.Router.Properties;
    using ValdeZa.SpeechExec.Enterprise.Router.Settings;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;

    /// <summary>
    /// Central object for the settings manager for this service
    /// There is only one instance of this object.
    /// NOTE: Since this object derives from MarshalByRef and has methods that can process several concurrent requests,
    /// the class must guarantee that the class members must be consumed in tread safe way.
    /// </summary>
    public sealed class SettingsManager : MarshalByRefObject, ISettingsManager
    {
        /// <summary>Published by the Workflow Manager service for its whole life: no lease (Mono expires a zero-time one).</summary>
        public override object InitializeLifetimeService() => null;

        /// <summary>
        /// The one and only instance
        /// </summary>
        private static SettingsManager m_instance;

        /// <summary>
        /// Grows by one for each settings change; clients compare it to decide when to refetch.
        /// Reads are not interlocked, which is atomic for a long only in a 64-bit process.
        /// </summary>
        private long m_settingsVersion;

        private DictPropConfigSettings m_dictPropSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsManager" /> class.
        /// </summary>
        internal SettingsManager()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SettingsManager));
            // The settings are built before the static instance is published, so every client sees
            // a loaded configuration.
            m_dictPropSettings = new DictPropConfigSettings(AppSettings.I.DictPropConfigXmlPath);
            ReinitializeDestinationPathVariableFactory();
        }

        /// <summary>
        /// The factory is only reinitialized when the configured file exists; otherwise it keeps
        /// its previous variables.
        /// </summary>
        private void ReinitializeDestinationPathVariableFactory()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(ReinitializeDestinationPathVariableFactory));

            bool fileFound = false;

            string xmlFilePath = AppSettings.I.DictPropConfigXmlPath;
            if (!string.IsNullOrEmpty(xmlFilePath))
            {
                xmlFilePath = xmlFilePath.Trim();

                // Check if exists.
                try
                {
                    fileFound = File.Exists(xmlFilePath);
                }
                catch (Exception ex)
                {
                    Trace.LogError("An error occured when trying to load the DictPropCfg.xml: " + ex.Message);
                }

                if (fileFound)
                {
                    // The raw configured path is passed here, not the trimmed one that was checked
                    // for existence.
                    DestinationPathVariableFactory.Initialize(AppSettings.I.DictPropConfigXmlPath);
                }
            }
        }

        /// <summary>
        /// Explicit static constructor to tell C# compiler
        /// not to mark type as beforefieldinit
        /// </summary>
        static SettingsManager()
        {
            // The instance is created eagerly in the static constructor, which gives a thread-safe
            // singleton without explicit locking.
            m_instance = new SettingsManager();
        }

        /// <summary>
        /// This will be used to communicate to the clients, that the settings have changed and the clients should refetch the settings.
        /// </summary>
        private void IncrementSettingsVersion()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(IncrementSettingsVersion));
            Interlocked.Increment(ref m_settingsVersion);
        }

        internal void SetDictPropErrorMessage(Exception ex)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetDictPropErrorMessage));
            // A localized exception already carries a user-facing text, so its inner exception is
            // not appended.
            SpeechExecLocalizedException localizedException = ex as SpeechExecLocalizedException;
            if (localizedException != null)
            {
                SetDictPropErrorMessage(localizedException.LocalizedMessage, string.Empty);
                return;
            }

            SetDictPropErrorMessage(ex.Message, ex.InnerException != null ? ex.InnerException.Message : string.Empty);
        }

        private void SetDictPropErrorMessage(string errorMessage, string innerErrorMessage)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetDictPropErrorMessage), "{0}, {1}", errorMessage, innerErrorMessage);

            string dictPropErrorMessage = errorMessage;
            if (!string.IsNullOrEmpty(innerErrorMessage))
            {
                // Example: "Load failed" with inner "File not found" becomes "Load failed (File
                // not found)".
                dictPropErrorMessage += string.Format(" ({0})", innerErrorMessage);
            }

            m_dictPropSettings.ErrorMessage = dictPropErrorMessage;
        }

        private void ClearDictPropErrorMessage()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(ClearDictPropErrorMessage));
            m_dictPropSettings.ErrorMessage = null;
        }

        internal void SendEmailNotificationIfEnabled(string subject, string body)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SendEmailNotificationIfEnabled), "{0}, {1}", subject, body);
            bool emailWarningEnabled = GetEmailWarningEnabled();
            string recipientList = GetNotificationRecipientList();

            // The mail is sent only when warnings are enabled and at least one non-empty address
            // remains after splitting on ';'; for example ";;" yields no recipients and nothing is
            // sent.
            if (emailWarningEnabled && !string.IsNullOrEmpty(recipientList))
            {
                try
                {
                    string[] recipients = recipientList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (recipients.Length != 0)
                    {
                        DeliverySettings deliverySettings = I.GetDeliverySettings();
                        if (deliverySettings != null)
                        {
                            // Only the SMTP profile is used, so if none is configured the
                            // notification is dropped without logging.
                            SmtpProfile smptProfile = deliverySettings.GetProfileByType(DeliveryProfileType.EmailSmtp) as SmtpProfile;
                            if (smptProfile != null)
                            {
                                DeliveryManager.I.SendMail(smptProfile, recipients, new string[0], new string[0], subject, body);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // A mail failure is logged and not rethrown, so a notification can never break
                    // the operation that triggered it.
                    Trace.LogError("Sending email notification failed.", exception);
                }
            }
        }

        #region ISettingsManager Members

        /// <summary>
        /// Returns version of the settings. When any settings are changed, this will get incremented.
        /// This will enable the clients to know when to refetch the new settings.
        /// </summary>
        public long SettingsVersion
        {
            get
            {
                return m_settingsVersion;
            }
        }

        public IWorkflowLicensing Licensing
        {
            get
            {
                return WorkflowLicenseManager.I;
            }
        }

        /// <summary>
        /// Sets the dictation properties configuration.
        /// </summary>
        /// <param name="dictPropConfigXmlPath">The string containing the path to the XML file with the configuration.</param>
        public void SetDictationPropertiesConfigurationPath(string dictPropConfigXmlPath)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetDictationPropertiesConfigurationPath), "{0}", dictPropConfigXmlPath);

            // The lock on this serializes all settings changes and reads in this class, because
            // concurrent remoting calls can reach this object.
            lock (this)
            {
                try
                {
                    // A missing licence throws here, before anything is changed; the finally block
                    // still increments the version.
                    WorkflowLicenseManager.I.CheckLicensing(true);

                    AppSettings.I.DictPropConfigXmlPath = dictPropConfigXmlPath;

                    // A new settings object replaces the old one, so readers holding the previous
                    // reference keep a consistent but stale copy.
                    m_dictPropSettings = new DictPropConfigSettings(AppSettings.I.DictPropConfigXmlPath);
                    RouterManager.I.UpdateDictationPropertiesConfiguration();

                    ReinitializeDestinationPathVariableFactory();

                    ClearDictPropErrorMessage();
                }
                catch (RouterException rex)
                {
                    Trace.LogError(rex);
                    SetDictPropErrorMessage(rex.LocalizedMessage, string.Empty);
                    // Failures are reported through the settings' error message instead of being
                    // thrown to the remote caller; the path already stored in AppSettings is not
                    // rolled back.
                    return;
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                    SetDictPropErrorMessage(ex);
                    return;
                }
                finally
                {
                    // The version is incremented on failure as well, so clients refetch and see
                    // the error message.
                    IncrementSettingsVersion();
                }
            }
        }

        /// <summary>
        /// Gets the dictation properties configuration.
        /// </summary>
        /// <value>The dictation property configuration settings.</value>
        public DictPropConfigSettings DictationPropertyConfigurationSettings
        {
            get
            {
                lock (this)
                {
                    return m_dictPropSettings;
                }
            }
        }

        /// <summary>
        /// Gets the dictation properties configuration.
        /// </summary>
        /// <returns>Dictaion property cofniguration as byte array</returns>
        public byte[] GetDictationPropertiesConfiguration()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetDictationPropertiesConfiguration));

            lock (this)
            {
                try
                {
                    FileStream stream = new FileStream(AppSettings.I.DictPropConfigXmlPath, FileMode.Open, FileAccess.Read);
                    byte[] bytes = new byte[stream.Length];
                    // The whole file is read in one call, which assumes a single read fills the
                    // buffer.
                    stream.Read(bytes, 0, bytes.Length);
                    stream.Close();
                    return bytes;
                }
                catch (Exception ex)
                {
                    // The first message is fetched in "en" for logging and the second in the
                    // session language for display.
                    throw new RouterInterface.Exceptions.Runtime.InvalidOperationException(
                        Resources.SessionResourceManager.I.GetString(Common.Resources.RouterCommonStringIDs.ERROR_SOME_ERROR_DURING_READING_DICTPROP_XML, "en"),
                        Resources.SessionResourceManager.I.GetString(Common.Resources.RouterCommonStringIDs.ERROR_SOME_ERROR_DURING_READING_DICTPROP_XML),
                        ex);
                }
            }
        }

        /// <summary>
        /// Sets the log settings.
        /// </summary>
        /// <param name="logSettings">The log settings.</param>
        public void SetLogSettings(LogSettings logSettings)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetLogSettings));

            lock (this)
            {
                WorkflowLicenseManager.I.CheckLicensing(true);

                TaskLogging.LogManager.I.ApplyLogSettings(logSettings);
                IncrementSettingsVersion();
            }
        }

        /// <summary>
        /// Returns a clone of the log settings.
        /// </summary>
        /// <returns>LogSettings</returns>
        public LogSettings GetLogSettings()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetLogSettings));

            lock (this)
            {
                return TaskLogging.LogManager.I.GetSettingsClone();
            }
        }

        /// <summary>
        /// Gets a DeliverySettings object containing the current deliver settings.
        /// </summary>
        /// <returns>An instance of <see cref="DeliverySettings" />.</returns>
        public DeliverySettings GetDeliverySettings()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetDeliverySettings));

            lock (this)
            {
                DeliverySettings deliverySettings = new DeliverySettings();
                // A new object is decoded from the persisted Base64 on every call, so callers get
                // an independent copy.
                deliverySettings.FromBase64(Properties.Settings.Default.DeliverySettings);
                return deliverySettings;
            }
        }

        /// <summary>
        /// Gets the date time format settings.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="DateTimeFormatSettings" />.
        /// </returns>
        public DateTimeFormatSettings GetDateTimeFormatSettings()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetDateTimeFormatSettings));

            lock (this)
            {
                return DateTimeFormat.DateTimeFormatManager.I.GetSettingsClone();
            }
        }

        /// <summary>
        /// Sets the date time format settings.
        /// This will also refresh the day related task template variables.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void SetDateTimeFormatSettings(DateTimeFormatSettings settings)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetDateTimeFormatSettings));

            lock (this)
            {
                DateTimeFormat.DateTimeFormatManager.I.ApplyDateTimeFormatSettings(settings);
                IncrementSettingsVersion();

                // The date-based path variables are refreshed after the version increment but
                // still inside the lock, so they match the new format before another call can run;
                // this setter requires no licence.
                DestinationPathVariableFactory.I.RefreshDateAndDateTimeTypeDestinationPathVariables();
            }
        }

        /// <summary>
        /// Sets the delivery settings.
        /// </summary>
        /// <param name="deliverySettings">The delivery settings.</param>
        public void SetDeliverySettings(DeliverySettings deliverySettings)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetDeliverySettings));

            lock (this)
            {
                WorkflowLicenseManager.I.CheckLicensing(true);

                DeliveryManager.I.ApplyDeliverySettings(deliverySettings);
                IncrementSettingsVersion();
            }
        }

        /// <summary>
        /// Tests the settings of a specified delivery profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns>The result of the delivery profile test.</returns>
        public string TestDeliveryProfile(DeliveryProfile profile)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(TestDeliveryProfile), "{0}", profile);

            lock (this)
            {
                WorkflowLicenseManager.I.CheckLicensing(true);

                return DeliveryManager.I.TestDeliverySettings(profile);
            }
        }

        /// <summary>
        /// Gets a value indicating whether email warnings shall be sent in case of errors.
        /// </summary>
        /// <returns>True, if emails shall be sent, otherwise false.</returns>
        public bool GetEmailWarningEnabled()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetEmailWarningEnabled));

            lock (this)
            {
                // Old user settings are migrated before reading, so values from an earlier
                // settings store are picked up.
                Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();
                return Properties.Settings.Default.EmailSendingEnabled;
            }
        }

        /// <summary>
        /// Sets the email warning enabled.
        /// </summary>
        /// <param name="enabled">if set to <c>true</c> [enabled].</param>
        public void SetEmailWarningEnabled(bool enabled)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetEmailWarningEnabled), "{0}", enabled);

            lock (this)
            {
                WorkflowLicenseManager.I.CheckLicensing(true);

                Properties.Settings.Default.EmailSendingEnabled = enabled;
                Properties.Settings.Default.Save();
                IncrementSettingsVersion();
            }
        }

        /// <summary>
        /// Gets the destination path variables.
        /// This is used by SE.NET client
        /// </summary>
        /// <returns>serialized stream of DestinationPathVariableCollection</returns>
        public byte[] GetDestinationPathVariables()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetDestinationPathVariables));

            lock (this)
            {
                return DestinationPathVariableCollectionSerializer.SerializeDestinationPathVariableCollection(PathVariableCollection);
            }
        }

        /// <summary>
        /// Gets the email notification recipient list.
        /// </summary>
        /// <returns>a semicolon separated list of email addresses</returns>
        public string GetNotificationRecipientList()
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(GetNotificationRecipientList));

            lock (this)
            {
                Properties.Settings.Default.MigrateOldUserSettingsIfNeeded();
                return Properties.Settings.Default.NotificationRecipients;
            }
        }

        /// <summary>
        /// Sets the email notification recipient list.
        /// </summary>
        /// <param name="recipientListAsSemicolonSeparatedString">a semicolon separated list of email addresses</param>
        public void SetNotificationRecipientList(string recipientListAsSemicolonSeparatedString)
        {
            Trace.LogEnter(nameof(SettingsManager), nameof(SetNotificationRecipientList), "{0}", recipientListAsSemicolonSeparatedString);

            lock (this)
            {
                // Unlike the other setters, this one performs no licence check.
                Properties.Settings.Default.NotificationRecipients = recipientListAsSemicolonSeparatedString;
                Properties.Settings.Default.Save();
                IncrementSettingsVersion();
            }
        }

        #endregion ISettingsManager Members

        /// <summary>
        /// Gets the one and only instance of this class
        /// </summary>
        public static SettingsManager I
        {
            get
            {
                return m_instance;
            }
        }

        internal DestinationPathVariableCollection PathVariableCollection
        {
            get
            {
                return DestinationPathVariableFactory.I.VariableCollection;
            }
        }
    }
}
