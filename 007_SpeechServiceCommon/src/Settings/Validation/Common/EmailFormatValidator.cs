using System.Text.RegularExpressions;

namespace SpeechService.Common.Settings.Validation.Common
{
    /// <summary>Checks that a text has the form of an e-mail address (name@domain.tld).</summary>
    public class EmailFormatValidator
    {
        private static readonly Regex EmailFormat = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        protected bool ValidateEmailFormat(string value)
        {
            return value != null && EmailFormat.IsMatch(value);
        }
    }
}
