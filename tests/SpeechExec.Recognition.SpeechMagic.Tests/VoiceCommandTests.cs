/*
 * Checks the vocal-command layer through its public entry points. CommandsMapping turns a
 * VocalCommandId into a handler object, and the handler calls the matching navigation method on an
 * ISpeechMagicSession. CommandExecutor reports whether each command is available, based on the
 * core session's state and the recognizer that RecognizerUtilizer has made active. The executor
 * and the utilizer must be built on the same core session. InitializeVocalCommands must run before
 * any state is read or any command is fed in. NavigatorSession logs every call as text, so a test
 * can compare the exact sequence.
 */
using System.Collections.Generic;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;
using SpeechExec.Recognition.Common.Interfaces.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.Commands;
using SpeechExec.Recognition.SpeechMagic.Commands.Vocal;
using SpeechExec.Recognition.SpeechMagic.Enums;
using SpeechExec.Recognition.SpeechMagic.Session.Recognizers;
using SpeechMagic.Interop.SmIa;
using Xunit;
using CoreSession = SpeechMagic.Interop.SmIaCore.Session;

namespace SpeechExec.Recognition.SpeechMagic.Tests
{
    /// <summary>
    /// Vocal commands map to their handlers, which act on the session, and are available only in the states their
    /// descriptions allow.
    /// </summary>
    public class VoiceCommandTests
    {
        [Fact]
        public void ARecognizedCommandMapsToItsHandlerWhichRunsOnTheSession()
        {
            var mapping = new CommandsMapping();
            var session = new NavigatorSession();

            Assert.True(mapping.TryGetCommand(VocalCommandId.GotoJumppoint, out var handler));
            Assert.IsType<GotoJumppoint>(handler);
            // The handler reads the jump point name from the attribute called name and passes it
            // unchanged to GotoJumpPoint.
            handler.Execute(session, new[] { new SSemanticAttribute { name = "name", value = "findings" } });

            // Exactly one logged call is expected, so the handler makes no other navigation call
            // and does not close the session.
            Assert.Equal(new[] { "GotoJumpPoint findings" }, session.Calls);
        }

        [Fact]
        public void EveryDescribedCommandHasAHandlerAndUndescribedOnesNone()
        {
            var mapping = new CommandsMapping();

            Assert.True(mapping.TryGetCommand(VocalCommandId.ScratchThat, out var scratch));
            Assert.IsType<ScratchThat>(scratch);
            Assert.True(mapping.TryGetCommand(VocalCommandId.ShowCorrectionWindow, out var ui));
            Assert.IsType<UICommandHandler>(ui);
            // Bold is a valid id with no handler; the mapping reports this by returning false, not
            // by throwing.
            Assert.False(mapping.TryGetCommand(VocalCommandId.Bold, out _));
        }

        [Fact]
        public void CommandStateFollowsTheSessionStateAndTheActiveRecognizer()
        {
            var core = new CoreSession();
            var executor = new CommandExecutor(core);
            var recognizers = new RecognizerUtilizer(core);
            // The command list passed in is empty, yet GotoJumppoint still gets a state below, so
            // these states come from the handler mapping and not from this list.
            executor.InitializeVocalCommands(recognizers, new Common.Data.SpeechMagic.VocalCommand[0]);

            // Idle: nothing is available.
            Assert.False(executor.GetVocalCommandState(VocalCommandId.GotoJumppoint));
            // No handler: no state at all.
            Assert.Null(executor.GetVocalCommandState(VocalCommandId.Bold));

            // Recording moves the core session out of idle, which is enough to make GotoJumppoint
            // available before any recognizer is chosen.
            core.Record();
            Assert.True(executor.GetVocalCommandState(VocalCommandId.GotoJumppoint));
            // Not available while dictating, only in command mode.
            Assert.False(executor.GetVocalCommandState(VocalCommandId.ShowCommandLists));

            // The executor sees this switch because the same utilizer was passed to
            // InitializeVocalCommands and both objects share one core session.
            recognizers.SetActiveRecognizer(SpeechMagicRecognizerTypes.Command);
            Assert.True(executor.GetVocalCommandState(VocalCommandId.ShowCommandLists));
        }

        [Fact]
        public void LowConfidenceCommandsAreDroppedInCommandMode()
        {
            var core = new CoreSession();
            var executor = new CommandExecutor(core);
            var recognizers = new RecognizerUtilizer(core);
            executor.InitializeVocalCommands(recognizers, new Common.Data.SpeechMagic.VocalCommand[0]);
            recognizers.SetActiveRecognizer(SpeechMagicRecognizerTypes.Command);
            var recognized = new List<VocalCommandId>();
            executor.CommandRecognized += recognized.Add;
            var attributes = new[] { new SSemanticAttribute { name = "id", value = ((int)VocalCommandId.ShowCorrectionWindow).ToString() } };
            string[] texts = new string[0];

            // The id attribute carries the command number as decimal text, here the value of
            // ShowCorrectionWindow; 0.5 is the confidence given for the result.
            executor.CoreSession_OnCommand("Command", "command", "show correction window", 0.5, ref attributes, ref texts, null);

            // A dropped command raises no CommandRecognized event and leaves
            // IsVocalCommandRecognized false.
            Assert.Empty(recognized);
            Assert.False(executor.IsVocalCommandRecognized);
        }

        /// <summary>
        /// Stub session that only logs calls; Dispose logs nothing, so Calls holds only navigation
        /// calls and Close.
        /// </summary>
        private class NavigatorSession : ISpeechMagicSession
        {
            public readonly List<string> Calls = new List<string>();

            public SessionType SessionType { get { return SessionType.Recorder; } }
            public void Close() { Calls.Add("Close"); }
            public void Dispose() { }
            public void GotoPreviousJumpPoint() { Calls.Add("GotoPreviousJumpPoint"); }
            public void GotoNextJumpPoint() { Calls.Add("GotoNextJumpPoint"); }
            public void GotoJumpPoint(string name) { Calls.Add("GotoJumpPoint " + name); }
            public void GotoBeginningOfJumpPoint() { Calls.Add("GotoBeginningOfJumpPoint"); }
            public void GotoEndOfJumpPoint() { Calls.Add("GotoEndOfJumpPoint"); }
            public void GotoEndOfAutotext() { Calls.Add("GotoEndOfAutotext"); }
        }
    }
}
