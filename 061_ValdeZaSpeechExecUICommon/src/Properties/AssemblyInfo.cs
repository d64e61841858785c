using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ValdeZa.SpeechExec.UI.Common.Tests")]
