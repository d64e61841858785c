using ValdeZa.SpeechExec.Shared.Exceptions;
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Exceptions
{
    /// <summary>
    /// Exception to be thrown when system fails to construct string representation of filer.
    /// </summary>
    [ComVisible(false)]
    public class ExFilterIncorrectSyntax : ExFilterCreationBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sMessage"></param>
        public ExFilterIncorrectSyntax(string sMessage) : base(sMessage) {}
    }
}
