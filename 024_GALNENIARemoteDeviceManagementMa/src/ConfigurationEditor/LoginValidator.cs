/*
 * Checks whether a login string has the shape the server's current mode expects, and gives an
 * error message when it does not. The validation runs once in the constructor and the outcome is
 * read through IsValid and ErrorMessage.
 */
using GALNENIA.Common.Logger;
using System.Text.RegularExpressions;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    internal class LoginValidator
    {
        public LoginValidator(string login)
        {
            Trace.LogEnter("LoginValidator", nameof(LoginValidator), null, login);

            // The mode flag comes from the first SystemInfo entry of the server settings.
            bool workstationsEnabled = Globals.GetServerSettings(true).SystemInfo[0].WorkstationAssignmentModeEnabled;

            string regex = workstationsEnabled ?
                @"^[^\\]+$" :
                @"^[^\\]+\\[^\\]+$";

            // A null login is matched as the empty string, which neither pattern accepts.
            IsValid = Regex.Match(login ?? string.Empty, regex).Success;
            if (!IsValid)
            {
                Trace.LogDebug("Login validation failed");

                ErrorMessage = workstationsEnabled ?
                    Res.ERROR_WorkstationFormat :
                    Res.ERROR_UserNameFormat;
            }
        }

        public bool IsValid { get; private set; }
        /// <summary>
        /// Stays null when the login is valid.
        /// </summary>
        public string ErrorMessage { get; private set; }
    }
}
