using System.Runtime.CompilerServices;

namespace ValdeZa.SpeechExec
{
    /// <summary>The worklist's calls of the shorter trace form: the caller's name, or a class name with one argument.</summary>
    internal partial class Trace
    {
        internal static void LogEnter([CallerMemberName] string functionName = "")
        {
            LogEnter("", functionName);
        }

        internal static void LogEnter(object arg, [CallerMemberName] string functionName = "")
        {
            LogEnter("", functionName, "{0}", arg);
        }

        internal static void LogEnter(object arg1, object arg2)
        {
            LogEnter("", "", "{0}, {1}", arg1, arg2);
        }

        internal static void LogEnter(string ClassName, string argumentFormat, object arg)
        {
            LogEnter(ClassName ?? "", "", "{0} {1}", argumentFormat, arg);
        }
    }
}
