/*
 * Outcomes of a string template check; VALID is 0, and the invalid cases follow as 1 to 3.
 */
using System.Linq.Expressions;
using ValdeZa.SpeechExec.Core;

namespace ValdeZa.SpeechExec.Core
{
    public enum StringTemplateValidationResult
    {
        VALID = 0,
        INVALID_EMPTY,
        INVALID_UNEVEN_NUMBER_OF_PLACEHOLDER_START_AND_END_MARKERS,
        INVALID_PLACEHOLDER_NAME_HAS_WHITESPACE_AT_START_OR_END
    };
}
