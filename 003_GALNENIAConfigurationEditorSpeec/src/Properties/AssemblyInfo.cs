using System.Runtime.CompilerServices;

// The SpeechAir editor repository is subclassed by the management software and the remote device management console.
[assembly: InternalsVisibleTo("GALNENIA.SpeechAir.Management")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.ManagementConsole")]
[assembly: InternalsVisibleTo("GALNENIA.ConfigurationEditor.SpeechAir.Tests")]
