/*
 * Contract for reading and changing server settings. Log, delivery, date-time format, e-mail
 * warning and notification recipients each have a get and set pair, alongside the dictation
 * property configuration, a settings version and licensing.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface
{
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;

    public interface ISettingsManager
    {
        long SettingsVersion { get;}
        IWorkflowLicensing Licensing  { get;}


        // Settings XML file
        void                    SetDictationPropertiesConfigurationPath( string dictPropConfigXmlPath);
        /// <summary>
        /// The configuration path is supplied through SetDictationPropertiesConfigurationPath. The
        /// settings object is exposed here, and GetDictationPropertiesConfiguration returns the
        /// configuration as bytes.
        /// </summary>
        DictPropConfigSettings  DictationPropertyConfigurationSettings { get;}
        byte[]                  GetDictationPropertiesConfiguration();


        // Settings
        LogSettings             GetLogSettings();
        void                    SetLogSettings( LogSettings logSettings);
        
        
        DeliverySettings        GetDeliverySettings();
        void                    SetDeliverySettings( DeliverySettings deliverySettings);


        DateTimeFormatSettings  GetDateTimeFormatSettings();
        void                    SetDateTimeFormatSettings( DateTimeFormatSettings dateTimeFormatSettings);

        /// <summary>
        /// Takes a profile as an argument instead of one from the stored DeliverySettings, and
        /// returns its outcome as a string.
        /// </summary>
        string                  TestDeliveryProfile( DeliveryProfile profile);

        bool                    GetEmailWarningEnabled();
        void                    SetEmailWarningEnabled( bool enabled);

        byte[]                  GetDestinationPathVariables();

        string                  GetNotificationRecipientList();
        void                    SetNotificationRecipientList(string recipientListAsSemicolonSeparatedString);
    }
}
