using System;
using System.Globalization;
using ValdeZa.SpeechExec.Worklist.Constants;

namespace ValdeZa.SpeechExec.Worklist
{
    /// <summary>
    /// The switches of the worklist's command line (CommandLineConsts). ParseCommandLineString takes the arguments
    /// joined by spaces and padded with a space on both ends, so that each switch is found by its surrounding blanks.
    /// </summary>
    internal class CommandLineParameters
    {
        internal bool Hidden { get; private set; }

        internal bool ForcedHiddenMode { get; private set; }

        internal bool DPMProtected { get; private set; }

        internal bool ViewProtected { get; private set; }

        internal bool UserAdmin { get; private set; }

        internal bool SuppressProfileMissingWarning { get; private set; }

        /// <summary>
        /// /w was given; WaitAtStartupSeconds is the number written after it ("/w30" or "/w 30"), 0 when none is.
        /// </summary>
        internal bool WaitAtStartup { get; private set; }

        internal int WaitAtStartupSeconds { get; private set; }

        /// <summary>/quickload was the only argument: a hidden preload run (Main loads, then ends without the window).</summary>
        internal bool QuickLoad { get; private set; }

        internal void ParseCommandLineString(string sCommandLine)
        {
            Trace.LogEnter("CommandLineParameters", "ParseCommandLineString", "{0}", sCommandLine);
            string line = (sCommandLine ?? "").ToLower(CultureInfo.InvariantCulture);

            Hidden = line.Contains(CommandLineConsts.HIDDENMODE);
            ForcedHiddenMode = line.Contains(CommandLineConsts.FORCED_HIDDEN_MODE);
            DPMProtected = line.Contains(CommandLineConsts.DPM_PROTECTED);
            ViewProtected = line.Contains(CommandLineConsts.VIEW_PROTECTED);
            UserAdmin = line.Contains(CommandLineConsts.USERADMIN);
            SuppressProfileMissingWarning = line.Contains(CommandLineConsts.SUPPRESS_PROFILE_MISSING_WARNING);
            QuickLoad = line.Trim() == CommandLineConsts.QUICKLOAD.Trim();

            int index = line.IndexOf(CommandLineConsts.WAIT_AT_STARTUP, StringComparison.Ordinal);
            WaitAtStartup = index >= 0;
            WaitAtStartupSeconds = 0;
            if (WaitAtStartup)
            {
                string[] rest = line.Substring(index + CommandLineConsts.WAIT_AT_STARTUP.Length)
                    .Split(new[] { ' ' }, 3, StringSplitOptions.None);
                int seconds;
                string attached = rest[0].TrimStart('a', 'i', 't', ':', '=');
                if (int.TryParse(attached, NumberStyles.None, CultureInfo.InvariantCulture, out seconds)
                    || (attached.Length == 0 && rest.Length > 1 && int.TryParse(rest[1], NumberStyles.None, CultureInfo.InvariantCulture, out seconds)))
                {
                    WaitAtStartupSeconds = seconds;
                }
            }
        }
    }
}
