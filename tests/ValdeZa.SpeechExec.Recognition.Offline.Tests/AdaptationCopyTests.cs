/*
 * Copies one finished dictation into an adaptation folder twice. The first copy takes the plain
 * file name and the second gets a countered name. The copy's properties are set to waiting for
 * adaptation, while the source dictation keeps its finished state.
 */
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>A finished dictation is copied into the adaptation folder under a name not used there.</summary>
    public class AdaptationCopyTests : System.IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary dictation folder and controller, which Dispose
        /// removes.
        /// </summary>
        private readonly DictationFolder _dictations = new DictationFolder();

        [Fact]
        public void ACopiedDictationGetsAFreeNameAndWaitsForAdaptation()
        {
            string adaptationFolder = _dictations.SubFolder("adaptation");
            string dictation = _dictations.Dictation("Letter.wav", enDictationState.TRANSCRIPTION_FINISHED).DictationFileName;
            var copyManager = new AdaptationCopyManager { DictPropControl = _dictations.Control };

            // DestinationFilePath holds only the latest copy's path, so it is read between the two
            // calls.
            copyManager.CopyDictationForAdaptation(dictation, adaptationFolder);
            string first = copyManager.DestinationFilePath;
            // The same source and folder again: "Letter.wav" is already taken there, so this copy
            // has to take a countered name.
            copyManager.CopyDictationForAdaptation(dictation, adaptationFolder);

            Assert.Equal(Path.Combine(adaptationFolder, "Letter.wav"), first);
            // The countered name is built with 032's addMissingBackslash ("...adaptation\Letter_0002.wav"), which MONO_IOMAP maps.
            Assert.Equal("Letter_0002.wav", DirectoryHelper.getFileName(copyManager.DestinationFilePath));
            Assert.True(File.Exists(Path.Combine(adaptationFolder, "Letter_0002.wav")));
            Assert.Equal(enDictationState.WAITING_FOR_ADAPTATION, _dictations.Control.GetDictationProperty(copyManager.DestinationFilePath).State);
            Assert.Equal(enDictationState.TRANSCRIPTION_FINISHED, _dictations.Control.GetDictationProperty(dictation).State);
            // The counter is padded to four digits and added to the base path before the
            // extension: 12 becomes "_0012", which gives "C:\d\letter_0012.dss".
            Assert.Equal(@"C:\d\letter_0012.dss", AdaptationCopyManager.GenerateCounteredDictationName(@"C:\d\letter", ".dss", 12));
        }

        public void Dispose()
        {
            // Deinitializes the controller and deletes the temporary folder with every dictation
            // in it.
            _dictations.Dispose();
        }
    }
}
