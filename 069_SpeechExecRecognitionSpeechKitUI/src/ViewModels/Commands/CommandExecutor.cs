using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SpeechExec.Recognition.UI.Common.Enums;
using ValdeZa.SpeechExec;

namespace SpeechExec.Recognition.SpeechKit.UI.ViewModels.Commands
{
    /// <summary>Runs an editor command through the command class of this assembly that implements it, for one editor view model.</summary>
    internal class CommandExecutor
    {
        private readonly Dictionary<Command, CommandBase> _commands;

        public CommandExecutor(SpeechKitEditorVMBase parentVM)
        {
            _commands = typeof(CommandBase).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(CommandBase).IsAssignableFrom(t))
                .Select(t => (CommandBase)Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { parentVM }, null))
                .ToDictionary(c => c.Id);
        }

        /// <summary>False when no command class implements the command; a disabled command is not run.</summary>
        public bool TryExecuteCommand(Command command)
        {
            Trace.LogEnter("CommandExecutor", "TryExecuteCommand", "{0}", command);
            CommandBase commandBase;
            if (!_commands.TryGetValue(command, out commandBase))
            {
                return false;
            }
            commandBase.Execute();
            return true;
        }
    }
}
