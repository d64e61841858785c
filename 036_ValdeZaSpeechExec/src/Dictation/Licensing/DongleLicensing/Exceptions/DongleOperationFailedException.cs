/*
 * A sealed DongleBaseException subclass with a fixed COM Guid and no members of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions
{
    [Guid("F490D147-072D-49ca-9CA4-4A9E221AC618")]
    sealed class DongleOperationFailedException : DongleBaseException
    {
        /// <summary>
        /// Internal, so only this assembly can construct it; both strings pass straight to the base
        /// constructor.
        /// </summary>
        internal DongleOperationFailedException(String message, String localizedMessage) : base(message, localizedMessage) { }
    }
}
