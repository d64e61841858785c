using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.BackEnd.BackEndProxy.Tests")]
