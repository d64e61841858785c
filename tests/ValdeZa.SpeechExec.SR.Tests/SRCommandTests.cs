using ValdeZa.SpeechExec.SR.Resources;
using Xunit;

namespace ValdeZa.SpeechExec.SR.Tests
{
    /// <summary>The spoken commands the SR plug-ins recognize, and the messages, from the library's resources.</summary>
    public class SRCommandTests
    {
        [Fact]
        public void SpokenCommandsAndMessagesComeFromTheResources()
        {
            ResSRCommands.Language = "en-US";
            Assert.Equal("new line", ResSRCommands.SRCOMMAND_NEW_LINE);
            Assert.Equal("new paragraph", ResSRCommands.SRCOMMAND_NEW_PARAGRAPH);
            Assert.False(string.IsNullOrEmpty(ResSRStrings.ERROR_MESSAGE_ERROR_OCCURED_DURING_RECOGNITION));
        }
    }
}
