using System.Runtime.CompilerServices;

// The editor's rows, cells and repositories are used by the SpeechAir editor strings part, the management software
// and the remote device management console.
[assembly: InternalsVisibleTo("GALNENIA.ConfigurationEditor.SpeechAir")]
[assembly: InternalsVisibleTo("GALNENIA.SpeechAir.Management")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.ManagementConsole")]
[assembly: InternalsVisibleTo("GALNENIA.ConfigurationEditor.SpeechAir.Tests")]
