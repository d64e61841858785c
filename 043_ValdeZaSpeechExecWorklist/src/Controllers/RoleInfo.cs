using System;
using System.IO;
using System.Reflection;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Worklist
{
    /// <summary>
    /// The worklist's user role. The client ships as two programs of one assembly, the dictation and the
    /// transcription edition (CommonRegistrySettings.AppExeName: SEPDict.exe / SEPTrans.exe, SEDict / SETrans,
    /// SEEDict / SEETrans); the transcription edition's file name ends in "Trans", every other start is an author's.
    /// </summary>
    internal static class RoleInfo
    {
        private static readonly enWorklistUserRoleEnum s_role = DetermineRole();

        internal static enWorklistUserRoleEnum UserRole => s_role;

        internal static int UserRoleAsInt => (int)s_role;

        internal static bool IsAuthor => s_role == enWorklistUserRoleEnum.Author;

        internal static bool IsTranscriptionist => s_role == enWorklistUserRoleEnum.Transcriptionist;

        private static enWorklistUserRoleEnum DetermineRole()
        {
            var exe = Assembly.GetEntryAssembly()?.Location;
            string name = string.IsNullOrEmpty(exe) ? "" : Path.GetFileNameWithoutExtension(exe);
            return name.EndsWith("Trans", StringComparison.OrdinalIgnoreCase)
                ? enWorklistUserRoleEnum.Transcriptionist
                : enWorklistUserRoleEnum.Author;
        }
    }
}
