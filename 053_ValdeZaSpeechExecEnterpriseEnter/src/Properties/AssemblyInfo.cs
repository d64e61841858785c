using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests")]
