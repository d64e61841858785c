using System;
using System.Linq;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool
{
    /// <summary>
    /// Start of the tool: opens the main form with the configuration file that /DictPropConfigShortcut names
    /// (or the first other argument); without one the form opens empty and File/Open chooses the file.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var options = new CommandLineOptions(string.Join(" ", args.Select(a => "\"" + a + "\"")));
            Trace.Log("Command line:" + options);
            string file = options.getValueOfKeyword("DictPropConfigShortcut");
            if (file == "" && options.getParameters().Length > 0)
            {
                file = options.getParameters()[0];
            }
            Application.EnableVisualStyles();
            new DictationPropertyConfigurationToolManager(false).showDialog(null, file, true);
        }
    }
}
