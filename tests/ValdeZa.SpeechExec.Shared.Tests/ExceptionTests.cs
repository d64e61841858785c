/*
 * Checks the exception types shared across SpeechExec. An error code set through SetErrorCode must
 * survive a BinaryFormatter round trip together with the message, the machine name and the
 * additional information. Specific exception classes carry their own HRESULT, and the base class
 * defaults to E_FAIL. The helpers walk the inner-exception chain to find the innermost message,
 * the deepest exception of a given type, and a joined list of messages. GetMessageForUI shows only
 * localized texts.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Shared.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.Shared.Tests
{
    public class ExceptionTests
    {
        /// <summary>
        /// Subclass used to reach SpeechExecLocalizedException's constructor with a localized
        /// message and an inner exception.
        /// </summary>
        private class UiException : SpeechExecLocalizedException
        {
            public UiException(string message, string localizedMessage, Exception inner = null) : base(message, localizedMessage, inner) { }
        }

        /// <summary>
        /// The attribute and the protected serialization constructor are both needed for
        /// BinaryFormatter to write and rebuild this subclass.
        /// </summary>
        [Serializable]
        private class ExSent : ExecBaseException
        {
            public ExSent(string message) : base(message) { SetErrorCode(_HResults.SPX_E_FILEXISTS); }
            protected ExSent(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        [Fact]
        public void ExceptionCarriesItsHResultThroughBinarySerialization()
        {
            Assert.Equal((int)_HResults.SPX_E_FILEXISTS, new ExFileExists("a.dss exists").HResult);

            var ex = new ExSent("a.dss exists");
            ex.AdditionalInformation.Add("File", "a.dss");
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, ex);
            // The stream is rewound so that deserialization reads from the start.
            stream.Position = 0;

            var copy = (ExSent)formatter.Deserialize(stream);
            Assert.Equal((int)_HResults.SPX_E_FILEXISTS, copy.HResult);
            Assert.Equal("a.dss exists", copy.Message);
            // The round trip happens on the same machine, so the copy's MachineName equals the
            // current one.
            Assert.Equal(Environment.MachineName, copy.MachineName);
            Assert.Equal("a.dss", copy.AdditionalInformation["File"]);
        }

        [Fact]
        public void IdenticalAudioFormatHasItsOwnCode()
        {
            Assert.Equal((int)_HResults.SPX_E_WAVFMT_IDENTICAL, new ExAudioFormatIdentical().HResult);
            Assert.Equal((int)_HResults.E_FAIL, new ExecBaseException().HResult);
        }

        [Fact]
        public void InnermostExceptionIsFound()
        {
            var ex = new ExIOError("outer", new ExFileNotFound("middle", new IOException("inner")));

            Assert.Equal("inner", ExecBaseException.getInmostExceptionMessage(ex));
            // The search stops at "middle" because the IOException inside it is not an
            // ExecBaseException.
            Assert.Equal("middle", ExecBaseException.GetDeepestInnerException(ex, typeof(ExecBaseException)).Message);
            // Each message, from outer to inner, is preceded by a newline, so the result starts
            // with one.
            Assert.Equal(Environment.NewLine + "outer" + Environment.NewLine + "middle" + Environment.NewLine + "inner",
                ExecBaseException.GetExceptionMessages(ex));
        }

        [Fact]
        public void MessageForUiShowsLocalizedTexts()
        {
            // The inner localized text follows the outer one on a new line, in parentheses.
            Assert.Equal("Save failed\n(Disk full)",
                ExceptionHelper.GetMessageForUI(new UiException("save", "Save failed", new UiException("disk", "Disk full"))));
            // An inner exception without a localized text adds nothing.
            Assert.Equal("Save failed", ExceptionHelper.GetMessageForUI(new UiException("save", "Save failed", new IOException("disk"))));
            Assert.Equal("plain", ExceptionHelper.GetMessageForUI(new IOException("plain")));
            // A null exception gives an empty string rather than an error.
            Assert.Equal("", ExceptionHelper.GetMessageForUI(null));
        }
    }
}
