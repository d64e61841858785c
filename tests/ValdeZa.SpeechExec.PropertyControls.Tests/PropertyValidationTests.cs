/*
 * Checks the static validation helpers that run over property collections: one checks required
 * values, the other checks folder names and paths. Each test builds a small collection with Prop,
 * which makes every property editable and uses the ID as its display name. The test then changes a
 * single value or Required flag to show the result flip.
 */
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.PropertyControls.Classes;
using ValdeZa.SpeechExec.Shared;
using Xunit;

namespace ValdeZa.SpeechExec.PropertyControls.Tests
{
    public class PropertyValidationTests
    {
        /// <summary>
        /// The ID doubles as the display name, while the value and the required flag are the inputs
        /// the validators read.
        /// </summary>
        private static Property Prop(string id, enBasicTypes type, string value, bool required)
        {
            return new Property(id, id, type) { Value = value, Required = required, Editable = true };
        }

        [Fact]
        public void RequiredPropertiesMustBeFilledButOnOffNeverBlocks()
        {
            var coll = new PropertyColl();
            coll.Add(Prop("AUTHOR", enBasicTypes.STRING, "", true));
            coll.Add(Prop("URGENT", enBasicTypes.BOOL, "", true));
            // The check fails because the required string AUTHOR is empty. The required BOOL,
            // which is also empty, is expected not to count, as the next check shows.
            Assert.False(PropertyControlHelperFunctions.validateAllRequiredAttributes(coll));

            coll[0].Value = "Smith";
            // Once AUTHOR has a value, the collection passes even though the BOOL property is
            // still empty.
            Assert.True(PropertyControlHelperFunctions.validateAllRequiredAttributes(coll));
        }

        [Fact]
        public void FolderPropertiesCheckNamesAndPaths()
        {
            var coll = new PropertyColl();
            coll.Add(Prop("DISPLAY_NAME", enBasicTypes.STRING, "Work\\Urgent", true));
            // A display name that contains a backslash fails when it stands alone in the
            // collection.
            Assert.False(PropertyControlHelperFunctions.validateDirectoryAndFileAttributes(coll, false));

            var dpm = new PropertyColl();
            dpm.Add(Prop("TYPE", enBasicTypes.STRING, "DPM", false));
            dpm.Add(Prop("DISPLAY_NAME", enBasicTypes.STRING, "Work\\Urgent", true));
            dpm.Add(Prop("PATH", enBasicTypes.DIRECTORY, "", false));
            // The same name passes once TYPE is DPM and an empty PATH is present but not required.
            Assert.True(PropertyControlHelperFunctions.validateDirectoryAndFileAttributes(dpm, false));

            dpm[2].Required = true;
            // Making the empty PATH required makes the same collection fail.
            Assert.False(PropertyControlHelperFunctions.validateDirectoryAndFileAttributes(dpm, false));
        }
    }
}
