using System.IO;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.Help
{
    /// <summary>
    /// One compiled help file of the program: shows the topic of a help ID from it.
    /// </summary>
    public class HelpWrapper
    {
        public HelpWrapper(string sHelpFileDirectory, string sHelpFileName)
        {
            HelpFileDirectory = sHelpFileDirectory ?? "";
            HelpFileName = sHelpFileName ?? "";
        }

        public string HelpFileDirectory { get; }
        public string HelpFileName { get; private set; }
        public string HelpFilePath => Path.Combine(HelpFileDirectory, HelpFileName);

        /// <summary>
        /// Shows the topics of another help file in the same folder.
        /// </summary>
        public void SetHelpFileName(string sHelpFileName)
        {
            HelpFileName = sHelpFileName ?? "";
        }

        /// <summary>
        /// Opens the topic of the help ID; false when the help file is not there.
        /// </summary>
        public bool Help(int helpID)
        {
            if (!File.Exists(HelpFilePath))
            {
                return false;
            }
            System.Windows.Forms.Help.ShowHelp(null, HelpFilePath, HelpNavigator.TopicId, helpID.ToString());
            return true;
        }
    }
}
