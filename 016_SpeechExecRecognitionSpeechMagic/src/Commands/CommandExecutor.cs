/*
 * Decides which vocal commands are offered and enabled, and runs a recognized command through its
 * handler. InitializeVocalCommands fills VocalCommands from the recognizers and carries over saved
 * weights. UpdateVocalCommandsState refreshes each available command's IsEnabled from
 * GetVocalCommandState and raises CommandsChanged once if any flag moved. CoreSession_OnCommand
 * filters by confidence and parses the command id, then runs the handler found in CommandsMapping,
 * raises CommandRecognized and bumps the weight. InitializeVocalCommands must set Recognizers
 * before GetVocalCommandState or CoreSession_OnCommand runs, and Session must be set before a
 * handler executes, because both are dereferenced with the null-forgiving operator.
 */
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Core;

using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Interfaces;
using SpeechExec.Recognition.SpeechMagic.Session.Recognizers;

using SpeechMagic.Interop.SmIa;
using SpeechMagic.Interop.SmIaCore;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SpeechExec.Recognition.SpeechMagic.Commands
{
    internal class CommandExecutor
    {
        public virtual event Action? CommandsChanged;
        public virtual event Action<VocalCommandId>? CommandRecognized;
        /// <summary>
        /// Handler lookup by command id, used both to judge a command's state and to execute it.
        /// </summary>
        private readonly CommandsMapping _commandsMapping;

        public CommandExecutor(global::SpeechMagic.Interop.SmIaCore.Session coreSession)
        {
            Trace.LogEnter(nameof(CommandExecutor), nameof(CommandExecutor));
            _commandsMapping = ObjectFactory.GetInstance<CommandsMapping>();
            CoreSession = coreSession;
            // Both collections start empty. SupportedCommands is only read in this class, and
            // GetAvailableCommands and CoreSession_OnCommand ignore any id that is not in it.
            VocalCommands = new Dictionary<VocalCommandId, VocalCommand>();
            SupportedCommands = new HashSet<VocalCommandId>();
        }

        protected global::SpeechMagic.Interop.SmIaCore.Session CoreSession { get; private set; }

        protected ISpeechMagicSession? Session { get; set; }

        protected RecognizerUtilizer? Recognizers { get; set; }

        protected Dictionary<VocalCommandId, VocalCommand> VocalCommands { get; set; }

        protected HashSet<VocalCommandId> SupportedCommands { get; set; }

        /// <summary>
        /// Becomes true when a recognized command is executed; nothing in this class sets it back
        /// to false.
        /// </summary>
        public virtual bool IsVocalCommandRecognized { get; private set; }

        public virtual void InitializeVocalCommands(RecognizerUtilizer recognizers, VocalCommand[] vocalCommandsOrder)
        {
            Trace.LogEnter(nameof(CommandExecutor), "Initialize");

            Recognizers = recognizers;
            // Clearing first drops commands from any earlier recognizer set, so only the commands
            // the current recognizers report remain.
            VocalCommands.Clear();

            foreach (var recognizedCommand in recognizers.GetInitializedVocalCommands())
            {
                // Get weight from saved values
                var obtainedCommand = vocalCommandsOrder.FirstOrDefault(x => x.Id == recognizedCommand.Id);
                // A saved entry with the same id supplies the weight, the first one if several
                // match. For example, a saved weight of 5 gives 5, and a command absent from
                // vocalCommandsOrder starts at 0.
                var weight = obtainedCommand is not null ? obtainedCommand.Weight : 0;

                // Update weight to command in initialized ones
                var targetCommand = new VocalCommand(recognizedCommand.Id, recognizedCommand.DisplayName, weight);
                // Indexer assignment means a duplicate id from the recognizers keeps the later
                // entry instead of throwing.
                VocalCommands[recognizedCommand.Id] = targetCommand;
            }
        }

        public virtual VocalCommand[] GetAvailableCommands()
        {
            Trace.LogEnter(nameof(CommandExecutor), nameof(GetAvailableCommands));
            return VocalCommands.Values.Where(x => SupportedCommands.Contains(x.Id)).ToArray();
        }

        public virtual void UpdateVocalCommandsState()
        {
            Trace.LogEnter(nameof(CommandExecutor), nameof(UpdateVocalCommandsState));
            var stateChanged = false;
            var commands = GetAvailableCommands();

            foreach (var command in commands)
            {
                // Null means no handler is mapped for the id, and the command is left unchanged.
                var commandState = GetVocalCommandState(command.Id);

                if (commandState != null && commandState != command.IsEnabled)
                {
                    // The array holds the same objects stored in VocalCommands, so this updates
                    // the stored command.
                    command.IsEnabled = (bool)commandState;
                    stateChanged = true;
                }
            }

            // One notification covers any number of changed commands, and none is raised when
            // nothing changed.
            if (stateChanged)
            {
                OnCommandsChanged();
            }
        }

        /// <summary>
        /// Returns null when no handler is mapped, false when any check fails and true otherwise.
        /// The checks run in this order: session state, autotext availability, then the handler's
        /// declared availability against the session type and the active recognizer.
        /// </summary>
        internal virtual bool? GetVocalCommandState(VocalCommandId commandId)
        {
            Trace.LogEnter(nameof(CommandExecutor), nameof(GetVocalCommandState), "id = {0}", commandId);
            if (_commandsMapping.TryGetCommand(commandId, out var command))
            {
                var currentSessionState = CoreSession.State;
                if (currentSessionState != SessionState.Transcribing &&
                    currentSessionState != SessionState.Recognizing)
                {
                    return false;
                }

                // Insert Autotext specific logic
                if (commandId == VocalCommandId.InsertAutotext)
                {
                    // A null Session, or one that is not a recorder session, also fails this
                    // pattern, so InsertAutotext needs a recorder session with at least one
                    // autotext.
                    if (Session is not IRecorderSession recorderSession || recorderSession.AvailableAutotexts.Length == 0)
                    {
                        return false;
                    }
                }

                // A handler type may carry several CommandDescription attributes, one per id, so
                // the one matching commandId is picked. If none matches, availabilityConditions
                // holds the enum's default value.
                var commandAttributes = (CommandDescriptionAttribute[])command!.GetType().GetCustomAttributes(typeof(CommandDescriptionAttribute), true);
                var availabilityConditions = commandAttributes.Where(x => x.VocalCommandId == commandId)
                                                              .Select(x => x.CommandAvailability)
                                                              .FirstOrDefault();

                var recognizer = Recognizers!.GetActiveRecognizer();

                // Check session mode
                if (!availabilityConditions.HasFlag(CommandAvailability.AutotextEditor) &&
                    Session!.SessionType == SessionType.AutotextEditor)
                {
                    return false;
                }

                // Check recorder command mode
                if (!availabilityConditions.HasFlag(CommandAvailability.RecorderCommandMode) &&
                    recognizer == SpeechMagicRecognizerTypes.Command)
                {
                    return false;
                }

                // Check recorder recoring mode
                if (!availabilityConditions.HasFlag(CommandAvailability.RecorderRecordingMode) &&
                    recognizer != SpeechMagicRecognizerTypes.Command)
                {
                    return false;
                }
                return true;
            }

            return null;
        }

        /// <summary>
        /// An id that is not in VocalCommands is ignored and raises nothing.
        /// </summary>
        internal virtual void UpdateVocalCommandUsage(VocalCommandId usedCommandId)
        {
            Trace.LogEnter(nameof(CommandExecutor), nameof(UpdateVocalCommandUsage), "usedCommandId = {0}", usedCommandId);
            if (VocalCommands.TryGetValue(usedCommandId, out var command))
            {
                command.IncrementWeight();
                OnCommandsChanged();
            }
        }

        private void OnCommandsChanged()
        {
            if (CommandsChanged != null)
            {
                CommandsChanged();
            }
        }

        private void OnCommandRecognized(VocalCommandId id)
        {
            CommandRecognized?.Invoke(id);
        }

        internal void CoreSession_OnCommand(string grammar, string symbol, string commandText, double confidence, ref SSemanticAttribute[] semanticAttributes, ref string[] textNonterminalTexts, ICommandManipulation commandManipulator)
        {
            Trace.LogEnter(nameof(CommandExecutor), "_session_OnCommand", "confidence = {0}", confidence);

            // The confidence floor applies only while the command recognizer is active. With the
            // 0.6 threshold, a 0.55 result is dropped there but accepted under other recognizers.
            if (Recognizers!.IsRecognizerActive(SpeechMagicRecognizerTypes.Command) &&
                confidence < Constants.SpeechMagicConstants.CommandRecognitionConfidenceThreshold)
            {
                return;
            }

            // First throws if there is no "id" attribute. Its value is converted to int with the
            // invariant culture and cast to the command id enum.
            var idString = semanticAttributes.First(x => x.name == "id").value;
            var recognizedCommand = (VocalCommandId)Convert.ToInt32(idString, CultureInfo.InvariantCulture);

            Trace.LogDebug("CommandRecognized: CommandId = {0}", recognizedCommand);

            // Ids that are unsupported or have no handler are dropped without any event.
            if (SupportedCommands.Contains(recognizedCommand) &&
                _commandsMapping.TryGetCommand(recognizedCommand, out var command))
            {
                IsVocalCommandRecognized = true;
                // The handler acts on the session first, then CommandRecognized fires, then the
                // weight increment raises CommandsChanged.
                command!.Execute(Session!, semanticAttributes);

                OnCommandRecognized(recognizedCommand);
                UpdateVocalCommandUsage(recognizedCommand);
            }
        }
    }
}
