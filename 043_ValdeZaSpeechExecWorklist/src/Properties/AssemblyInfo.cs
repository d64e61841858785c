using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.Worklist.Tests")]
[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.Enterprise.EnterpriseManager")]
