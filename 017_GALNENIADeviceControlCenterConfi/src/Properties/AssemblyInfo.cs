using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GALNENIA.DeviceControlCenter.Tests")]
