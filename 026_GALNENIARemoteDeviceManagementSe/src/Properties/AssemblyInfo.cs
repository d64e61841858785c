using System.Runtime.CompilerServices;

// The web service (029) hosts this library and calls its internal classes (Database, ServerFileManager,
// SpeechAirPDRConfigurationManager, ...).
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.WebService")]
[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManager.ServerLib.Tests")]
