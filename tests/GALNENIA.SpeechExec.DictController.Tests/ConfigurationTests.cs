/*
 * Tests the dictation property configuration. A default file made by
 * DictationPropertyConfigUpdater loads with its properties and enumerations. A file lacking a
 * mandatory property makes the controller's Initialize throw, and Update puts missing properties
 * back. A locked file makes saving fail, and IsOlderVersion compares version strings.
 * RemoveProperty edits the XML directly, deleting the tblPropertyConfigInfo element whose
 * colIdentifier matches.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class ConfigurationTests
    {
        /// <summary>Takes a property out of the configuration file, as an older configuration would lack it.</summary>
        private static void RemoveProperty(string configFile, string identifier)
        {
            XDocument doc = XDocument.Load(configFile);
            // First throws if no tblPropertyConfigInfo element carries that identifier, so a
            // misspelt name fails the test here.
            doc.Root.Elements("tblPropertyConfigInfo").First(e => (string)e.Element("colIdentifier") == identifier).Remove();
            doc.Save(configFile);
        }

        [Fact]
        public void Default_configuration_is_loaded_with_its_enumerations()
        {
            using (var files = new DictationFiles())
            {
                IDictationPropertyConfiguration config = null;
                // The configuration comes back through the ref argument, which starts as null.
                files.NewControl().GetDictationPropertyConfiguration(ref config);
                IDictationPropertyInformation status = null;
                config.GetDictationPropertyInformation("Status", ref status);

                Assert.True(config.HasDictationProperty("Author"));
                Assert.Equal("TStatusItems", status.EnumIdentifier);
                // The enumeration value's identifier and its number must both match, the number
                // being the enDictationState value.
                Assert.Contains(status.EnumValues, v => v.Identifier == "Transcription pending" && v.Value == (int)enDictationState.TRANSCRIPTION_PENDING);
            }
        }

        [Fact]
        public void Configuration_that_lacks_a_mandatory_property_is_refused()
        {
            using (var files = new DictationFiles())
            {
                RemoveProperty(files.ConfigFile, "Comments");

                // NewControl calls Initialize on the edited file, and that is where
                // ExInvalidPropertyConfig is raised.
                Assert.Throws<ExInvalidPropertyConfig>(() => files.NewControl());
            }
        }

        [Fact]
        public void Update_adds_the_properties_the_configuration_lacks()
        {
            using (var files = new DictationFiles())
            {
                RemoveProperty(files.ConfigFile, "Comments");
                RemoveProperty(files.ConfigFile, "SpeechKit_DocumentID");

                StringCollection addedProps, addedEnums;
                // Update rewrites the file in place and reports the identifiers it added;
                // addedEnums is not checked.
                new DictationPropertyConfigUpdater().Update(files.ConfigFile, "en", out addedProps, out addedEnums);

                IDictationPropertyConfiguration config = null;
                files.NewControl().GetDictationPropertyConfiguration(ref config);
                // Sorted before comparing, since the order in which Update adds properties is not
                // asserted.
                Assert.Equal(new[] { "Comments", "SpeechKit_DocumentID" }, addedProps.Cast<string>().OrderBy(s => s));
                Assert.True(config.HasDictationProperty("Comments"));
            }
        }

        [Fact]
        public void Saving_a_configuration_whose_file_is_locked_fails()
        {
            using (var files = new DictationFiles())
            {
                IDictationPropertyConfiguration config = null;
                files.NewControl().GetDictationPropertyConfiguration(ref config);

                // The file is held open with FileShare.None for the whole save, so no other open
                // of it can succeed.
                using (new System.IO.FileStream(files.ConfigFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None))
                {
                    // The failure is raised as ExIOError, not as a bare IOException.
                    Assert.Throws<ExIOError>(() => config.SavePropertyConfiguration());
                }
            }
        }

        [Fact]
        public void Version_is_older_only_below_the_default_configuration_version()
        {
            Assert.True(DictationPropertyConfigUpdater.IsOlderVersion("0.9"));
            Assert.False(DictationPropertyConfigUpdater.IsOlderVersion("1.0"));
            // A string that is not a version at all counts as older.
            Assert.True(DictationPropertyConfigUpdater.IsOlderVersion("not a version"));
        }
    }
}
