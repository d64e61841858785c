/*
 * Tests GetLocalizedDescriptionForField, which takes an enum field's LocalizableDescription
 * attribute and looks its name up on the given resource type.
 */
using ValdeZa.SpeechExec.Core.Attributes;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class LocalizableDescriptionTests
    {
        private static class Strings
        {
            internal static string RecordModeDictate { get { return "Dictate"; } }
        }

        private enum RecordMode
        {
            [LocalizableDescription("RecordModeDictate", typeof(Strings))]
            Dictate,
            [LocalizableDescription("RecordModeMissing", typeof(Strings))]
            Meeting,
            Personal
        }

        [Fact]
        public void FieldDescriptionComesFromTheResourceClass()
        {
            // A name found on the resource class gives that property's value. An unknown name
            // gives the name itself, and a field without the attribute gives its own name.
            Assert.Equal("Dictate", RecordMode.Dictate.GetLocalizedDescriptionForField());
            Assert.Equal("RecordModeMissing", RecordMode.Meeting.GetLocalizedDescriptionForField());
            Assert.Equal("Personal", RecordMode.Personal.GetLocalizedDescriptionForField());
        }
    }
}
