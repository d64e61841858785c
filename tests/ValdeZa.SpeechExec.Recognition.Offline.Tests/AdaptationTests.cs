using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Data;
using ValdeZa.SpeechExec.Recognition.Data.DSUnknownWords;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation;
using ValdeZa.SpeechExec.Recognition.RecognitionInformation;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Offline.Tests
{
    /// <summary>
    /// Profile adaptation from finished dictations: a dictation is copied into the adaptation folder under a name
    /// not used there, and it is taken for adaptation when its state, its age, its recognition information, its
    /// document and its Dragon profile fit. The unknown words found are grouped per profile.
    /// </summary>
    public class AdaptationTests : DragonStandIn
    {
        private readonly DictationFolder _dictations = new DictationFolder();

        /// <summary>
        /// Makes a dictation in the given state and stores the profile's recognition information in
        /// it as SRInformation. It then reloads the dictation from the controller, so the caller
        /// sees only what was saved.
        /// </summary>
        private IDictationProperty RecognizedDictation(string name, enDictationState state, DragonProfile profile, bool withDocument = true, bool online = false)
        {
            IDictationProperty prop = _dictations.Dictation(name, state);
            // Serializes the online flag, user name, topic, dictation source and roaming folder of
            // the given profile. These are the values the suitability check compares against the
            // profile it is asked about.
            prop.SRInformation = new DragonRecognitionProperties(online, profile.UserName, profile.Topic, profile.DictationSource, profile.RoamingFolderPath).Serialize();
            if (withDocument)
            {
                // Two documents are written. One is at the dictation name plus ".rtf"
                // ("waiting.wav.rtf"), and one has the extension replaced ("waiting.rtf"). Only
                // the bare file name of the latter goes into MainDocumentFileName.
                string document = Path.ChangeExtension(prop.DictationFileName, ".rtf");
                File.WriteAllText(prop.DictationFileName + ".rtf", @"{\rtf1 text\par }");
                File.WriteAllText(document, @"{\rtf1 text\par }");
                prop.MainDocumentFileName = Path.GetFileName(document);
            }
            // Saved before the reload below; otherwise the returned properties would lack
            // SRInformation and the document.
            prop.SaveDictationProperties();
            return _dictations.Control.GetDictationProperty(prop.DictationFileName);
        }

        [Fact]
        public void AnAdaptationFolderThatCannotBeReachedIsReported()
        {
            // The dictation's own path is used below as a parent folder, so the adaptation folder
            // would have to be made under a file.
            string dictation = _dictations.Dictation("Letter.wav", enDictationState.TRANSCRIPTION_FINISHED).DictationFileName;
            var copyManager = new AdaptationCopyManager { DictPropControl = _dictations.Control };

            // A folder that cannot be made (its parent is a file).
            Assert.Throws<AdaptationCopyException>(() => copyManager.CopyDictationForAdaptation(dictation, Path.Combine(dictation, "adaptation")));
        }

        [Fact]
        public void AnAuthorsDictationIsTakenWhenStateDocumentAndProfileFit()
        {
            // Sets the first role flag to true for this test; Dispose sets it back to false.
            AppType.I.SetAppTypeAndRoleForCommon(Common.Enums.WorklistAppType.PRO, true, false, false);
            var helper = new AdaptationManagerHelper();
            // This profile differs from Profile in its user name, so the recognition information
            // saved with it does not match.
            DragonProfile other = new DragonProfile("someone else", "General", Profile.DictationSource, Profile.DictationSource, "");

            IDictationProperty waiting = RecognizedDictation("waiting.wav", enDictationState.WAITING_FOR_ADAPTATION, Profile);
            IDictationProperty transcribing = RecognizedDictation("transcribing.wav", enDictationState.TRANSCRIPTION_INPROGRESS, Profile);
            IDictationProperty noDocument = RecognizedDictation("no document.wav", enDictationState.WAITING_FOR_ADAPTATION, Profile, withDocument: false);
            IDictationProperty otherProfile = RecognizedDictation("other.wav", enDictationState.WAITING_FOR_ADAPTATION, other);
            // Just being adapted: taken again only when its properties were not written for two days.
            IDictationProperty inProgress = RecognizedDictation("in progress.wav", enDictationState.ADAPTATION_IN_PROGRESS, Profile);

            // Every check asks about Profile, offline, with empty strings and no Dragon users, so
            // only the dictation differs between the checks.
            Func<IDictationProperty, bool> suitable = p => helper.IsDictationSuitableForAdaptation(p, Profile, false, "", "", new DragonUser[0]);
            Assert.True(suitable(waiting));
            Assert.False(suitable(transcribing));
            Assert.False(suitable(noDocument));
            Assert.False(suitable(otherProfile));
            Assert.False(suitable(inProgress));
            // Moving the property file's last write three days back puts it beyond the two-day
            // limit, so the stale in-progress dictation is taken again.
            File.SetLastWriteTime(inProgress.XMLFileName, DateTime.Now.AddDays(-3));
            Assert.True(suitable(inProgress));

            // Not yet analysed for unknown words: vocabulary extension first.
            AdaptationInformation info = helper.CreateAdaptationInformation(waiting, Profile, false, "", "", new DragonUser[0],
                                                                            AdaptationMode.VocabularyExtension | AdaptationMode.AcousticsAdaptation);
            // Both modes were asked for, but only vocabulary extension is chosen, because the
            // dictation has not been analysed yet.
            Assert.Equal(AdaptationMode.VocabularyExtension, info.AdaptationMode);
            Assert.Equal("waiting.wav", info.FileName);
            Assert.True(info.DictDragonProfile == Profile);
            // When only acoustics adaptation is allowed, nothing fits the unanalysed dictation, so
            // no information is made.
            Assert.Null(helper.CreateAdaptationInformation(waiting, Profile, false, "", "", new DragonUser[0], AdaptationMode.AcousticsAdaptation));
        }

        [Fact]
        public void TheDictationsOfTheActiveProfileComeFirst()
        {
            OpenProfile();
            var helper = new AdaptationManagerHelper();
            DragonProfile a = new DragonProfile("a", "General", 1, -1, ""), b = new DragonProfile("b", "General", 1, -1, "");
            // Its second dictation source is -1, not the microphone, yet the result shows it is
            // still ordered as the active profile.
            DragonProfile active = new DragonProfile(UserName, "General", Profile.DictationSource, -1, "");
            var infos = new List<AdaptationInformation>
            {
                new AdaptationInformation("1", AdaptationMode.VocabularyExtension, a),
                new AdaptationInformation("2", AdaptationMode.VocabularyExtension, b),
                new AdaptationInformation("3", AdaptationMode.VocabularyExtension, active),
                new AdaptationInformation("4", AdaptationMode.VocabularyExtension, a),
                new AdaptationInformation("5", AdaptationMode.VocabularyExtension, active),
            };

            // The list is reordered in place. The active profile's entries come first, the later
            // one ahead ("5", "3"). The rest follow grouped by profile in order of first
            // appearance: a with "1" and "4", then b with "2".
            helper.GroupDictationsByDragonProfile(infos);

            Assert.Equal(new[] { "5", "3", "1", "4", "2" }, infos.Select(x => x.FilePath).ToArray());
        }

        [Fact]
        public void UnknownWordsAreGroupedByTheProfilesTheyAreAddedTo()
        {
            var helper = new AdaptationManagerHelper();
            DragonProfile anna = new DragonProfile("anna", "General", 1, -1, ""), ben = new DragonProfile("ben", "General", 1, -1, "");
            var words = new UnknownWordsDataTable();
            words.AddUnknownWordsRow(new VocabularyEntry("Zentevik"), 1, anna);
            words.AddUnknownWordsRow(new VocabularyEntry("Galnenia"), 1, anna, ben);
            words.AddUnknownWordsRow(new VocabularyEntry("skip"), 0, ben);
            // The number decides the reach. The row with 0 lands in no group, and the row with 2
            // lands in ben's group although only anna is listed.
            words.AddUnknownWordsRow(new VocabularyEntry("everyone"), 2, anna);

            Dictionary<DragonProfile, VocabularyExtensionData> grouped = helper.GroupWordsByProfile(words);

            Assert.Equal(new[] { "Zentevik", "Galnenia", "everyone" }, grouped[anna].UnknownWords.Select(x => x.WrittenForm).ToArray());
            Assert.Equal(new[] { "Galnenia", "everyone" }, grouped[ben].UnknownWords.Select(x => x.WrittenForm).ToArray());
            // Row 1 ("Galnenia") lists ben; row 0 ("Zentevik") lists only anna.
            Assert.True(words[1].IsRelevantForProfile(ben));
            Assert.False(words[0].IsRelevantForProfile(ben));
        }

        public override void Dispose()
        {
            // Undoes the role flag set in the test before the base class resets its singletons.
            AppType.I.SetAppTypeAndRoleForCommon(Common.Enums.WorklistAppType.PRO, false, false, false);
            _dictations.Dispose();
            base.Dispose();
        }
    }
}
