/*
 * Checks StringFormatHelper's double-brace templates: named placeholders are filled from a
 * dictionary and numbered ones from arguments in order, and templates are sorted into validation
 * results.
 */
using System.Collections.Generic;
using ValdeZa.SpeechExec.Core;
using Xunit;

namespace ValdeZa.SpeechExec.Core.Tests
{
    public class StringFormatHelperTests
    {
        [Fact]
        public void FillsPlaceholders()
        {
            var helper = new StringFormatHelper();

            Assert.Equal("This is a CAKE. Awesome!",
                helper.Format("This is a {{thing}}. {{comment}}", new Dictionary<string, string> { { "thing", "CAKE" }, { "comment", "Awesome!" } }));
            // Arguments fill {{0}} and {{1}} by position, so "1" and "2" give "1 of 2".
            Assert.Equal("1 of 2", helper.Format("{{0}} of {{1}}", "1", "2"));
            // A mapping with a null value leaves the template as it is.
            Assert.Equal("{{a}}", helper.Format("{{a}}", new Dictionary<string, string> { { "a", null } }));
        }

        [Fact]
        public void ValidatesTemplates()
        {
            var helper = new StringFormatHelper();

            Assert.Equal(StringTemplateValidationResult.VALID, helper.ValidateStringTemplate("Dear {{name}},"));
            // A template of only whitespace counts as empty, not as valid text without
            // placeholders.
            Assert.Equal(StringTemplateValidationResult.INVALID_EMPTY, helper.ValidateStringTemplate(" "));
            Assert.Equal(StringTemplateValidationResult.INVALID_UNEVEN_NUMBER_OF_PLACEHOLDER_START_AND_END_MARKERS,
                helper.ValidateStringTemplate("Dear {{name,"));
            // A space just inside the opening braces makes the name invalid, even though the
            // braces still pair up.
            Assert.Equal(StringTemplateValidationResult.INVALID_PLACEHOLDER_NAME_HAS_WHITESPACE_AT_START_OR_END,
                helper.ValidateStringTemplate("Dear {{ name}},"));
        }
    }
}
