using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Core.Exceptions;
using PIA.DpmCtrlLib;

namespace ValdeZa.SpeechExec.DPM.Exceptions
{
    /// <summary>
    /// Exception that will be thrown when an error from DPMCtrl.dll occurs.
    /// </summary>
    [ComVisible(false)]
    public class ExDpmComException : SpeechExecLocalizedException
    {
        private dpmCtrlError m_ErrorCode;

        /// <summary>
        /// Initializes a new instance of the ExDpmComException class.
        /// </summary>
        /// <param name="message">Message for logging</param>
        /// <param name="hresult">The HResult</param>
        public ExDpmComException(string message, int hresult)
            : base (message + HresultToString(hresult))
        {
            this.Init(hresult);
        }

        /// <summary>
        /// Initializes a new instance of the ExDpmComException class.
        /// </summary>
        /// <param name="message">Message for logging</param>
        /// <param name="localizedMessage">Message to display</param>
        /// <param name="hresult">The HResult</param>
        public ExDpmComException(string message, string localizedMessage, int hresult)
            : base(message + HresultToString(hresult), localizedMessage + HresultToString(hresult))
        {
            this.Init(hresult);
        }

        /// <summary>
        /// Initializes a new instance of the ExDpmComException class.
        /// </summary>
        /// <param name="message">Message for logging</param>
        /// <param name="localizedMessage">Message to display</param>
        /// <param name="innerException">Wrapped COM Exception</param>
        public ExDpmComException(string message, string localizedMessage, COMException innerException)
            : base(message + HresultToString(innerException.ErrorCode), localizedMessage + HresultToString(innerException.ErrorCode), innerException)
        {
            // innerException must not be null; it is dereferenced before the base constructor
            // runs.
            this.Init(innerException.ErrorCode);
        }

        /// <summary>
        /// Initializes the HResult and the error code.
        /// </summary>
        /// <param name="hresult">The HResult of the Exception</param>
        private void Init(int hresult)
        {
            // HResult and ErrorCode always carry the same number, so either can be used when
            // handling the error.
            base.HResult = hresult;
            this.m_ErrorCode = (dpmCtrlError)hresult;
        }

        /// <summary>
        /// Build a string out of the hresult
        /// </summary>
        /// <param name="hresult"></param>
        /// <returns></returns>
        private static string HresultToString(int hresult)
        {
            // An HRESULT with no matching dpmCtrlError member prints as its number, since enum
            // ToString falls back to the value.
            dpmCtrlError dpmError = ((dpmCtrlError)hresult);
            return " (" + dpmError.ToString() + ")";
        }

        /// <summary>
        /// Gets the enum value for better readability in exception handling.
        /// </summary>
        public dpmCtrlError ErrorCode
        {
            get { return this.m_ErrorCode; }
        }

        /// <summary>
        /// Gets the enum name.
        /// </summary>
        public string ErrorString
        {
            get { return this.m_ErrorCode.ToString(); }
        }
    }
}
