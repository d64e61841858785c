/*
 * Carries whether the user cancelled a conversion and the path of the resulting file, which starts
 * out empty.
 */
using System;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal class ConvertToTempResult
    {
        internal Boolean UserCancelled;
        internal String FileSpec = "";
    }
}
