using System.Reflection;

[assembly: AssemblyTitle("SpExec.Controls.Wpf.Toolbar")]
[assembly: AssemblyVersion("1.0.0.0")]
