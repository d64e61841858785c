using System.Runtime.CompilerServices;

// The SDK's internal configuration, XML and logging classes are used directly by these assemblies.
[assembly: InternalsVisibleTo("GALNENIA.SpeechAir.Management")]
[assembly: InternalsVisibleTo("GALNENIA.ConfigurationEditor")]
[assembly: InternalsVisibleTo("GALNENIA.ConfigurationEditor.SpeechAir")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManager.Common")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManager.ServerLib")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.ManagementConsole")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.UpdaterClient.Devices")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.UpdaterClient")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.WebService")]
[assembly: InternalsVisibleTo("GALNENIA.SpeechAir.SDK.Tests")]
[assembly: InternalsVisibleTo("GALNENIA.ConfigurationEditor.SpeechAir.Tests")]
