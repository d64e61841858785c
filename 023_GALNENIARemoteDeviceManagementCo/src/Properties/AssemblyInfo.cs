using System.Runtime.CompilerServices;

// The server library applies SpeechAirPDRConfigurationUpdater to the configurations it sends to a SpeechAir.
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManager.ServerLib")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManager.Common.Tests")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManager.ServerLib.Tests")]
