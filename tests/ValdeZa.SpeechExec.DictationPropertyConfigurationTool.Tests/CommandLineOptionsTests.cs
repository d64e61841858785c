/*
 * Checks how CommandLineOptions splits a command line string into keyword values and leftover
 * parameters. A slash switch takes the next argument as its value, and LogFileName counts as a
 * switch only right after another switch.
 */
using System;
using ValdeZa.SpeechExec.DictationPropertyConfigurationTool;
using Xunit;

namespace ValdeZa.SpeechExec.DictationPropertyConfigurationTool.Tests
{
    /// <summary>The configuration tool's command line: its two switches and the other arguments.</summary>
    public class CommandLineOptionsTests
    {
        [Fact]
        public void ShortcutTakesTheArgumentAfterItAndTheRestAreParameters()
        {
            // The quoted path holds a space, so the quotes must keep it together as one argument.
            var options = new CommandLineOptions("/DictPropConfigShortcut \"C:\\Config\\Dict Prop.xml\" extra");

            Assert.Equal("C:\\Config\\Dict Prop.xml", options.getValueOfKeyword("DictPropConfigShortcut"));
            Assert.Equal(new[] { "extra" }, options.getParameters());
        }

        [Fact]
        public void LogFileNameRightAfterTheShortcutTakesTheNextArgument()
        {
            var options = new CommandLineOptions("/DictPropConfigShortcut /LogFileName tool.log extra");

            // The argument after the shortcut is itself a switch, so the shortcut gets an empty
            // value instead of taking that switch as its value.
            Assert.Equal("", options.getValueOfKeyword("DictPropConfigShortcut"));
            Assert.Equal("tool.log", options.getValueOfKeyword("LogFileName"));
            Assert.Equal(new[] { "extra" }, options.getParameters());
        }

        [Fact]
        public void LogFileNameIsASwitchOnlyRightAfterAnother()
        {
            var options = new CommandLineOptions("first /LogFileName tool.log");

            Assert.False(options.isKeywordPresent("LogFileName"));
            Assert.Equal(new[] { "first", "/LogFileName", "tool.log" }, options.getParameters());
        }
    }
}
