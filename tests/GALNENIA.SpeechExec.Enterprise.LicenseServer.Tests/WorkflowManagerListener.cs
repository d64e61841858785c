/*
 * Publishes a SettingsManager object over .NET Remoting on a SOAP-formatted TCP channel bound to
 * the loopback address, under the URI that a Workflow Manager settings client connects to. The
 * constructor registers the channel and marshals the object. Dispose disconnects the object before
 * it unregisters the channel, so each listener must be disposed to free its port and channel name
 * for the next one. Only SettingsVersion answers; every other member throws NotSupportedException,
 * so a caller that goes further than the version fails.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasklogging;

namespace GALNENIA.SpeechExec.Enterprise.LicenseServer.Tests
{
    /// <summary>
    /// A remoting listener on 127.0.0.1 that publishes the Workflow Manager's settings interface, as the Health
    /// Scanner looks for it; it answers the settings version only.
    /// </summary>
    public sealed class WorkflowManagerListener : IDisposable
    {
        private readonly TcpServerChannel _channel;
        private readonly SettingsManager _settingsManager = new SettingsManager();

        public WorkflowManagerListener(int port)
        {
            // The channel name includes the port because Remoting refuses to register two channels
            // under the same name; this lets listeners on different ports exist side by side.
            IDictionary props = new Hashtable { { "name", "WorkflowManagerListener" + port }, { "port", port }, { "bindTo", "127.0.0.1" } };
            _channel = new TcpServerChannel(props, new SoapServerFormatterSinkProvider());
            // Passing false turns off channel security, so clients connect without authentication.
            ChannelServices.RegisterChannel(_channel, false);
            // Marshal binds this single instance to the well-known URI, so every client call
            // reaches the same object.
            RemotingServices.Marshal(_settingsManager, "SpeechExecWorkflowManagerSettingsInterface.rem");
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(_settingsManager);
            ChannelServices.UnregisterChannel(_channel);
        }

        private sealed class SettingsManager : MarshalByRefObject, ISettingsManager
        {
            /// <summary>
            /// A fixed value, and the only member that returns data.
            /// </summary>
            public long SettingsVersion => 7;
            public IWorkflowLicensing Licensing => throw new NotSupportedException();
            public DictPropConfigSettings DictationPropertyConfigurationSettings => throw new NotSupportedException();
            public void SetDictationPropertiesConfigurationPath(string dictPropConfigXmlPath) => throw new NotSupportedException();
            public byte[] GetDictationPropertiesConfiguration() => throw new NotSupportedException();
            public LogSettings GetLogSettings() => throw new NotSupportedException();
            public void SetLogSettings(LogSettings logSettings) => throw new NotSupportedException();
            public DeliverySettings GetDeliverySettings() => throw new NotSupportedException();
            public void SetDeliverySettings(DeliverySettings deliverySettings) => throw new NotSupportedException();
            public DateTimeFormatSettings GetDateTimeFormatSettings() => throw new NotSupportedException();
            public void SetDateTimeFormatSettings(DateTimeFormatSettings dateTimeFormatSettings) => throw new NotSupportedException();
            public string TestDeliveryProfile(DeliveryProfile profile) => throw new NotSupportedException();
            public bool GetEmailWarningEnabled() => throw new NotSupportedException();
            public void SetEmailWarningEnabled(bool enabled) => throw new NotSupportedException();
            public byte[] GetDestinationPathVariables() => throw new NotSupportedException();
            public string GetNotificationRecipientList() => throw new NotSupportedException();
            public void SetNotificationRecipientList(string recipientListAsSemicolonSeparatedString) => throw new NotSupportedException();
            /// <summary>
            /// Returning null gives the object an infinite lease, so Remoting never disconnects it
            /// while the listener is alive.
            /// </summary>
            public override object InitializeLifetimeService() => null;
        }
    }
}
