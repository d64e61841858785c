/*
 * Checks how CommandLineParameters reads switches from one padded command line: single-letter
 * switches, a wait time attached or given as the next argument, whole-word switches, and
 * QuickLoad, which only counts when it stands alone.
 */
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    public class CommandLineTests
    {
        // Main joins the arguments with blanks and pads the line with one on each side.
        private static CommandLineParameters Parse(params string[] args)
        {
            var parameters = new CommandLineParameters();
            parameters.ParseCommandLineString(" " + string.Join(" ", args) + " ");
            return parameters;
        }

        [Fact]
        public void HiddenProtectedAndWaitSwitchesAreRead()
        {
            // The digits follow the wait switch directly, giving 5 seconds.
            var p = Parse("/h", "/p", "/v", "/w5");

            Assert.True(p.Hidden);
            Assert.True(p.DPMProtected);
            Assert.True(p.ViewProtected);
            Assert.True(p.WaitAtStartup);
            Assert.Equal(5, p.WaitAtStartupSeconds);
            Assert.False(p.ForcedHiddenMode);
            Assert.False(p.UserAdmin);
        }

        [Fact]
        public void WaitSecondsMayFollowAsTheNextArgumentAndOtherSwitchesDoNotMatchAsPrefixes()
        {
            // Upper-case /W works and its seconds may come as a separate argument; /forcedhidden
            // sets forced hidden mode but leaves Hidden unset.
            var p = Parse("/W", "30", "/forcedhidden", "/useradmin");

            Assert.True(p.WaitAtStartup);
            Assert.Equal(30, p.WaitAtStartupSeconds);
            Assert.True(p.ForcedHiddenMode);
            Assert.True(p.UserAdmin);
            Assert.False(p.Hidden);
        }

        [Fact]
        public void QuickLoadCountsOnlyAsTheOnlyArgument()
        {
            var alone = Parse("/QuickLoad");
            Assert.True(alone.QuickLoad);
            Assert.False(alone.Hidden);

            // Given together with any other argument, QuickLoad is ignored, while the other switch
            // still applies.
            var withOthers = Parse("/quickload", "/h");
            Assert.False(withOthers.QuickLoad);
            Assert.True(withOthers.Hidden);
        }
    }
}
