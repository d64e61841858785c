using System;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Threading;
using System.Collections.Specialized;
using System.Runtime.Serialization;
namespace ValdeZa.SpeechExec.Shared.Exceptions
{
    /*
     * The key for the error code is to throw the nearest _HResults to the cause of the error that
       can reasonably expected to be translated into an error number by an automated error management
       system.
        This base exception class is derived from System.ApplicationException and exposes readonly properties 
        viz. MachineName,CreatedDateTime,AppDomainName,ThreadIdentity,Windows Identity (of the thread)
     * */

    [System.Runtime.InteropServices.ComVisible(false)]
    [Serializable]
    public class ExecBaseException : System.ApplicationException
    {
        /// <summary>
        /// These values are captured when the exception is built, not when it is thrown or logged.
        /// </summary>
        private string machineName;
        private string appDomainName;
        private string threadIdentity;
        private string windowsIdentity;
        protected string additionalInfo;
        /// <summary>
        /// Local time at construction.
        /// </summary>
        private DateTime createdDateTime = DateTime.Now;
        private NameValueCollection additionalInformation = new NameValueCollection();

        public ExecBaseException() : base()
        {
            InitializeEnvironmentInformation();
        }

        public ExecBaseException(string message) : base(message)
        {
            InitializeEnvironmentInformation();
        }

        public ExecBaseException(string message, System.Exception inner) : base(message, inner)
        {
            InitializeEnvironmentInformation();
        }

        /// <summary>
        /// Reads back the fields that GetObjectData writes. The key names must match exactly, or
        /// deserialising throws.
        /// </summary>
        protected ExecBaseException(SerializationInfo info,
           StreamingContext context)
            : base(info, context)
        { 
            // additionalInfo is written but never read here, so after a round trip it is null.
            machineName = info.GetString("machineName");
            createdDateTime = info.GetDateTime("createdDateTime");
            appDomainName = info.GetString("appDomainName");
            threadIdentity = info.GetString("threadIdentity");
            windowsIdentity = info.GetString("windowsIdentity");
            additionalInformation = (NameValueCollection)info.
                GetValue("additionalInformation", typeof(NameValueCollection));
        }

        /// <summary>
        /// Every field is saved so that a deserialised copy keeps the environment of the side that
        /// created it.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info,
                                       StreamingContext context)
        {
            info.AddValue("machineName", machineName, typeof(string));
            info.AddValue("createdDateTime", createdDateTime);
            info.AddValue("appDomainName", appDomainName, typeof(string));
            info.AddValue("threadIdentity", threadIdentity, typeof(string));
            info.AddValue("windowsIdentity", windowsIdentity, typeof(string));
            info.AddValue("additionalInformation", additionalInformation, typeof(NameValueCollection));
            info.AddValue("additionalInfo", additionalInfo, typeof(string));
            base.GetObjectData(info, context);
        }

        public string MachineName
        {
            get
            {
                return machineName;
            }
        }

        public DateTime CreatedDateTime
        {
            get
            {
                return createdDateTime;
            }
        }

        public string AppDomainName
        {
            get
            {
                return appDomainName;
            }
        }

        public string ThreadIdentityName
        {
            get
            {
                return threadIdentity;
            }
        }

        public string WindowsIdentityName
        {
            get
            {
                return windowsIdentity;
            }
        }

        public string AdditionalInfo
        {
            get
            {
                return additionalInfo;
            }
        }

        public NameValueCollection AdditionalInformation
        {
            get
            {
                return additionalInformation;
            }
        }

        /// <summary>
        /// Each value is read in its own try block, so one failure leaves only that field with
        /// placeholder text.
        /// </summary>
        private void InitializeEnvironmentInformation()
        {
            // with this init, we don't have to worry about it anymore when derived classes forget to do so
            SetErrorCode(_HResults.E_FAIL);
            // Starts empty rather than null so callers can concatenate it without a check.
            additionalInfo = "";
            try
            {
                /*  According to Framework Class Library documentation, MachineName 
                 *  requires EnvironmentPermission with flag=PermissionState=Unrestricted.
                    Changing the error code to a value other than E_FAIL (which is default) 
                    would NOT be consistent
                   */
                machineName = System.Environment.MachineName;
            }
            catch (SecurityException)
            {
                machineName = "Permission Denied";
            }
            catch
            {
                machineName = "Information could not be accessed.";
            }
            //We will log the exception information for Thread and WindowsIdentity 
            //and catch the security exception separately for each

            /*  
                *  According to Framework Class Library documentation,  
                *  CurrentPrincipal uses SecurityPermission.ControlPrincipal with flag=PermissionState=Unrestricted
               */
            try
            {
                // Throws NullReferenceException when there is no principal; that is caught by the
                // general catch.
                threadIdentity = Thread.CurrentPrincipal.Identity.Name;
            }
            catch (SecurityException)
            {
                threadIdentity = "Permission Denied";
            }
            catch
            {
                threadIdentity = "Information could not be accessed.";
            }
            
            try
            {
                /*
                 *  According to Framework Class Library documentation,  
                 *  WindowsIdentity uses SecurityPermission.ControlPrincipal
                 *  and SecurityPermission.UnmanagedCode.
                 */
                windowsIdentity = WindowsIdentity.GetCurrent().Name;
            }
            catch (SecurityException)
            {
                windowsIdentity = "Permission Denied";
            }
            catch
            {
                windowsIdentity = "Information could not be accessed.";
            }

            /*
                 *  According to Framework Class Library documentation,	 
                 *  accessing the current application domain uses 
                 *  SecurityPermission.ControlAppDomain.
                 * */
            try
            {
                appDomainName = AppDomain.CurrentDomain.FriendlyName;
            }
            catch (SecurityException)
            {
                appDomainName = "Permission Denied";
            }
            catch
            {
                appDomainName = "Information could not be accessed.";
            }
        }
        /// <summary>
        /// Hides the base setter, so the code can only be changed through SetErrorCode.
        /// </summary>
        public new int HResult
        {
            get { return base.HResult; }
        }
        /// <summary>
        /// Derived classes call this after the base constructor, which overwrites the E_FAIL
        /// default.
        /// </summary>
        protected void SetErrorCode(_HResults ErrorCode)
        {
            base.HResult = (int)ErrorCode;
        }

        /// <summary>
        /// This function returns the root cause exception message
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string getInmostExceptionMessage(System.Exception e)
        {
            // Null gives an empty string; otherwise the message of the innermost exception is
            // returned.
            if (e == null)
                return string.Empty;
            while (e.InnerException != null)
                e = e.InnerException;
            return e.Message;
        }

        /// <summary>
        /// This function goes to the deepest InnerException
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static System.Exception GetDeepestInnerException(System.Exception ex)
        {
            // Returns ex itself when it has no inner exception; a null ex makes res.InnerException
            // throw.
            System.Exception res = ex;
            while (res.InnerException != null)
            {
                res = res.InnerException;
            }
            return res;
        }

        /// <summary>
        /// This function goes to the deepest exception of the needed type
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static System.Exception GetDeepestInnerException(System.Exception ex, Type neededExceptionType)
        {
            // Keeps overwriting the match while walking inward, so the innermost match wins; null
            // if none match or ex is null.
            System.Exception deepest_exception = null;
            while (ex != null)
            {
                // Subclasses count as matches, so asking for Exception returns the innermost
                // exception of any type.
                if ((ex.GetType() == neededExceptionType) || (ex.GetType().IsSubclassOf(neededExceptionType)))
                {
                    deepest_exception = ex;
                }
                ex = ex.InnerException;
            }
            return deepest_exception;
        }

        /// <summary>
        /// This function returns all exception messages
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string GetExceptionMessages(System.Exception ex)
        {
            // Each message is preceded by a newline, so the result starts with one; null gives an
            // empty string.
            System.Exception ptr_ex = ex;
            string result = "";
            while (ptr_ex != null)
            {
                result += Environment.NewLine + ptr_ex.Message;
                ptr_ex = ptr_ex.InnerException;
            }
            return result;
        }
    }
    
}
