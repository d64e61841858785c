using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GALNENIA.SpeechExec.Dictation.Tests")]
[assembly: InternalsVisibleTo("GALNENIA.SpeechExec.Dictation.Extensibility")]
