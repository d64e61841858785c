using ValdeZa.SpeechExec.Shared.Exceptions;
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec.UICommon.Exceptions
{
    /// <summary>
    /// Exception to be thrown when system cannot load dataset from xml file.
    /// </summary>
    [ComVisible(false)]
    public class ExCannotLoadDatasetFromXML : ExecBaseException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sMessage"></param>
        public ExCannotLoadDatasetFromXML(string sMessage) : base(sMessage) { }
    }
}
