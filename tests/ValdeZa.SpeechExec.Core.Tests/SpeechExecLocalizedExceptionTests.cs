/*
 * Checks that an exception derived from SpeechExecLocalizedException keeps a plain message and a
 * separate localized one, and carries an AdditionalInformation dictionary. It also checks that a
 * resource text is used when no localized text is given, and that the localized text survives a
 * BinaryFormatter round trip.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ValdeZa.SpeechExec.Core.Exceptions;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class SpeechExecLocalizedExceptionTests
    {
        /// <summary>
        /// BinaryFormatter only writes types marked Serializable. It rebuilds this one through the
        /// private (SerializationInfo, StreamingContext) constructor, which hands the stored values
        /// to the base class.
        /// </summary>
        [Serializable]
        private class SaveFailedException : SpeechExecLocalizedException
        {
            public SaveFailedException(string message) : base(message) { }
            public SaveFailedException(string message, string localizedMessage) : base(message, localizedMessage) { }
            private SaveFailedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        }

        [Fact]
        public void CarriesLocalizedMessageAndAdditionalInformation()
        {
            var ex = new SaveFailedException("save failed", "Speichern fehlgeschlagen");
            ex.AdditionalInformation.Add("File", "a.dss");

            Assert.Equal("save failed", ex.Message);
            Assert.Equal("Speichern fehlgeschlagen", ex.LocalizedMessage);
            Assert.Equal("a.dss", ex.AdditionalInformation["File"]);
        }

        [Fact]
        public void WithoutLocalizedTextTheResourceMessageIsUsed()
        {
            Assert.Equal("Zentevik SpeechExec", new SaveFailedException("save failed").LocalizedMessage);
        }

        [Fact]
        public void LocalizedMessageSurvivesBinarySerialization()
        {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, new SaveFailedException("save failed", "Speichern fehlgeschlagen"));
            stream.Position = 0;

            // The copy is a new object, so matching texts show that the base class writes and
            // reads LocalizedMessage itself, not only Message.
            var copy = (SaveFailedException)formatter.Deserialize(stream);
            Assert.Equal("save failed", copy.Message);
            Assert.Equal("Speichern fehlgeschlagen", copy.LocalizedMessage);
        }
    }
}
