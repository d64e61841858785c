/*
 * Builds a table from vocal command id to handler by scanning the assembly that defines
 * ICommandHandler for concrete classes implementing it, and answers lookups from that table. Each
 * such class is instantiated through its parameterless constructor once for every id that
 * GetImplementedCommands returns for it.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Interfaces;

using System;
using System.Collections.Generic;
using System.Reflection;

namespace SpeechExec.Recognition.SpeechMagic.Commands
{
    internal class CommandsMapping
    {
        private readonly Dictionary<VocalCommandId, ICommandHandler> _mapping;

        public CommandsMapping()
        {
            Trace.LogEnter("CommandMappings", "CommandMappings");

            _mapping = new Dictionary<VocalCommandId, ICommandHandler>();

            var assembly = Assembly.GetAssembly(typeof(ICommandHandler));

            if (assembly != null)
            {
                var commands = assembly.GetTypes();

                foreach (var command in commands)
                {
                    if (command.IsClass && !command.IsAbstract && typeof(ICommandHandler).IsAssignableFrom(command))
                    {
                        var idList = command.GetImplementedCommands();

                        foreach (var id in idList)
                        {
                            // Indexer assignment lets a later type that claims the same id replace
                            // an earlier one rather than throw.
                            _mapping[id] = Activator.CreateInstance(command) as ICommandHandler;
                        }
                    }
                }
            }
        }

        public virtual bool TryGetCommand(VocalCommandId commandId, out ICommandHandler? command)
        {
            Trace.LogEnter("CommandMappings", nameof(TryGetCommand));

            // An unmapped id gives false, with command set to null.
            return _mapping.TryGetValue(commandId, out command);
        }
    }
}
