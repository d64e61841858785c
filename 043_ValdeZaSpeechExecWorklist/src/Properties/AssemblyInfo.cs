using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.Worklist.Tests")]
