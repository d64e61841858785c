using System.Windows.Input;
using SpeechExec.Core.UI.Help;

namespace SpExec.Core.UI.Wpf.Windows
{
    /// <summary>
    /// A window with a help topic: F1 shows the topic HelpId of the window's help file.
    /// </summary>
    public class WndBaseWithHelp : WndBase
    {
        public WndBaseWithHelp()
        {
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (s, e) => ShowHelp()));
        }

        /// <summary>The help file of the window; the worklist gives it the help of the window below when unset.</summary>
        public HelpWrapper Help { get; set; }

        public virtual int HelpId { get; set; }

        /// <summary>Shows the window's own topic; false when there is no help for it.</summary>
        public bool ShowHelp()
        {
            return ShowHelp(HelpId);
        }

        public bool ShowHelp(int helpId)
        {
            return Help != null && helpId != 0 && Help.Help(helpId);
        }
    }
}
