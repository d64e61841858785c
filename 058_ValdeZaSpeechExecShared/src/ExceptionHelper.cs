/*
 * Turns an exception into text for display. A SpeechExecLocalizedException gives its
 * LocalizedMessage, any other exception gives its Message, and null gives an empty string.
 */
using ValdeZa.SpeechExec.Core.Exceptions;
using System;
namespace ValdeZa.SpeechExec.Shared
{
    public class ExceptionHelper
    {
        public static string GetMessageForUI(Exception ex)
        {
            if (ex != null)
            {
                string message = string.Empty;
                if (ex is SpeechExecLocalizedException)
                {
                    message = ((SpeechExecLocalizedException)ex).LocalizedMessage;
                    // Only the direct inner exception is checked, and only when it is also
                    // localized. An outer "Disk full" with a localized inner "Write failed" gives
                    // "Disk full", a newline, then "(Write failed)".
                    if (ex.InnerException is SpeechExecLocalizedException)
                    {
                        message += string.Format("" + "\n(" + "{0}" + ")", 
                                           ((SpeechExecLocalizedException)ex.InnerException).LocalizedMessage);
                    }
                }
                else
                {
                        message = ex.Message;
                }
                return message;
            }
            return "";
        }
    }
}
