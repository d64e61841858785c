using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GALNENIA.RemoteDeviceManagement.Management.Tests")]
