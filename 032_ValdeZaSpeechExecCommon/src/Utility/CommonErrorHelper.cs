using System;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.Common.Utility
{
    /// <summary>
    /// Error texts for the program's own exceptions, and the error/warning icons beside input controls.
    /// </summary>
    public static class CommonErrorHelper
    {
        /// <summary>
        /// The localized text of an exception: an ExecBaseException's error code (_HResults) names its string in
        /// CommonErrorStrings; a code without a string, or any other exception, gives its own message.
        /// </summary>
        public static string ErrorString(Exception ex)
        {
            if (ex == null)
                return string.Empty;

            if (ex is ExecBaseException)
            {
                string name = Enum.GetName(typeof(_HResults), ((ExecBaseException)ex).HResult);
                string text = name != null ? CommonErrorStrings.ResourceManager.GetString(name, CommonErrorStrings.Culture) : null;
                if (!string.IsNullOrEmpty(text))
                    return text;
            }
            return ex.Message;
        }

        /// <summary>
        /// Shows the provider's icon with the text beside the control.
        /// </summary>
        public static void SetErrorProvider(ErrorProvider provider, Control control, string message,
                                            ErrorIconAlignment alignment = ErrorIconAlignment.MiddleRight, int padding = 0)
        {
            if (provider == null || control == null)
                return;

            provider.SetIconAlignment(control, alignment);
            provider.SetIconPadding(control, padding);
            provider.SetError(control, message ?? string.Empty);
        }

        /// <summary>
        /// Removes the provider's icon from the control.
        /// </summary>
        public static void ClearErrorProvider(ErrorProvider provider, Control control)
        {
            if (provider == null || control == null)
                return;

            provider.SetError(control, string.Empty);
        }
    }
}
