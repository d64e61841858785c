/*
 * Checks that the SpeechMagic functionality controller, given a server-status request, reports one
 * progress result per server and collects the available contexts. The constructor builds a
 * temporary folder tree and points the SPEECHMAGIC_STANDIN_ROOT environment variable at it, and
 * Dispose clears the variable and deletes the tree. The test expects the server with no folder to
 * report an error, the two servers with folders to succeed, and the single .ctx file to come back
 * as one context. The nested Steps class records each finished step in one shared list, in the
 * order the steps finish.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Worklist.SR.SpeechMagic;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    public class SpeechMagicServerStatusTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, and a new Guid per instance keeps
        /// each test's tree apart.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sm-" + Guid.NewGuid().ToString("N"));

        public SpeechMagicServerStatusTests()
        {
            // The variable is process-wide, so any code reading it sees this root until Dispose
            // resets it.
            Environment.SetEnvironmentVariable("SPEECHMAGIC_STANDIN_ROOT", _root);
            string contexts = Path.Combine(_root, "Servers", "smapi_24701", "Contexts");
            Directory.CreateDirectory(contexts);
            // The test expects the context name to be this file's name without its extension.
            File.WriteAllText(Path.Combine(contexts, "Cardiology.ctx"), "language=DE\n");
            // This server has no Contexts folder and 24700 has no folder at all, so exactly one
            // context is expected.
            Directory.CreateDirectory(Path.Combine(_root, "Servers", "smsync_24702"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SPEECHMAGIC_STANDIN_ROOT", null);
            Directory.Delete(_root, true);
        }

        [Fact]
        public void ServerStatusCheckReportsEachServerAndReadsTheContexts()
        {
            var progress = new Steps();
            // The ports match the folder suffixes, smapi_24701 and smsync_24702, and down:24700
            // matches none.
            var args = new GetServersStatusArgs(new[] { "down:24700", "smapi:24701" }, new[] { "smsync:24702" }, progress);

            Assert.True(SpeechMagicFunctionalityController.I.CanExecuteFunctionality(args.FunctionalityType));
            SpeechMagicFunctionalityController.I.ExecuteFunctionality(args);

            // Three servers give three results, and the indexes below assume the results arrive in
            // the order the servers were passed in.
            Assert.Equal(3, progress.Results.Count);
            Assert.StartsWith("error", progress.Results[0]);
            Assert.Equal("Success", progress.Results[1]);
            Assert.Equal("Success", progress.Results[2]);
            var context = Assert.Single(args.AvailableContexts);
            Assert.Equal("Cardiology", context.Name);
        }

        private sealed class Steps : IStepProgressCallback
        {
            internal readonly List<string> Results = new List<string>();

            public bool IsCancellationRequested => false;
            public void ThrowIfCancellationRequested() { }
            public void Begin() { }
            public void End() { }
            public IStepProgress AddNewStep(string displayText) => new Step(this);
            public IStepProgress AddNewStep(string inProgressText, string finalText) => new Step(this);

            private sealed class Step : IStepProgress
            {
                private readonly Steps _owner;
                internal Step(Steps owner) { _owner = owner; }
                public bool IsFinished { get; private set; }
                public void SetDisplayText(string text) { }
                /// <summary>
                /// ToString yields the enum member's name, so a successful step adds "Success".
                /// </summary>
                public void SetState(StepState state) { _owner.Results.Add(state.ToString()); IsFinished = true; }
                public void SetProgress(int progress) { }
                /// <summary>
                /// The "error " prefix lets the test match any failure message with StartsWith.
                /// </summary>
                public void SetError(string error) { _owner.Results.Add("error " + error); IsFinished = true; }
                public void Dispose() { }
            }
        }
    }
}
