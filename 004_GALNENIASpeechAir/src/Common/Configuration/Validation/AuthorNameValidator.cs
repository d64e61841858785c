/*
 * Rejects an author name that contains any character from a fixed set of symbols or a line feed.
 * For example, "Smith & Co" fails because of '&', while "Smith, Jr." passes because neither comma
 * nor period is in the set.
 */
using System;
using System.Linq;
using NLog;
using GALNENIA.SpeechAir.Properties;

namespace GALNENIA.SpeechAir.Common.Configuration.Validation
{
    internal class AuthorNameValidator : ISettingValidator<string>
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        private static readonly char[] InvalidCharacters
            = new[] { '/', ':', '"', '<', '>', '\\', '*', '?', '|', '!', '~', '`', '@', '#', '$', '%', '^', '&', '+', '(', ')', ';', ':', '=' , '{' , '}' , '[' , ']', '\n'};

        public ValidationResult Validate(string value, bool logPropertyValue = true)
        {
            if (logPropertyValue)
            {
                SDKLog.Enter(logger, "Validate", null, value);
            }
            else
            {
                SDKLog.Enter(logger, "Validate");
            }

            if (ContainsInvalidCharacter(value))
            {
                return ValidationResult.AuthorNameContainsInvalidCharacter;
            }

            return ValidationResult.OK;
        }

        private bool ContainsInvalidCharacter(string value)
        {
            // Returns at the first banned character. An empty string passes, and a null value
            // throws NullReferenceException when the loop starts.
            foreach (var v in value)
            {
                if (InvalidCharacters.Contains(v))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
