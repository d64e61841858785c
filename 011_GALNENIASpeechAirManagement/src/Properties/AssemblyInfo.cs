using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("SpeechAir Management Software")]
[assembly: AssemblyProduct("SpeechAir Management Software")]
[assembly: AssemblyCompany("Zentevik Speech")]
[assembly: AssemblyCopyright("Copyright © Zentevik Speech")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("GALNENIA.SpeechAir.Management.Tests")]
