using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SpeechExec.Recognition.SpeechMagic.Tests")]
