/*
 * Turns exceptions into user-facing error text, shows it in a message box, and decides along the
 * way what to log. ErrorString maps an exception to a message by testing its type in a fixed
 * order, and the first match wins. ShowErrorMessage starts from that text and opens dedicated
 * dialogs for invalid-license and trial-expired errors instead of a message box. It lets several
 * exception kinds override the text, then logs the message and the exception details unless the
 * type is in the static non-logged table. ShowAudioErrorMessage looks up audio error text directly
 * by code.
 */
using System;
using System.Collections;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Dictation.Exceptions;
using ValdeZa.SpeechExec.Delivery.Exceptions;
using ValdeZa.SpeechExec.Dictation.Resources;

using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared.Exceptions.FileOperation;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs;
using ValdeZa.SpeechExec.Worklist.Forms.Licensing;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.SR.Exceptions;
using ValdeZa.SpeechExec.Dictation.Licensing.EnterpriseLicensing.Exceptions;
using ValdeZa.SpeechExec.Dictation.Licensing.DongleLicensing.Exceptions;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using System.IO;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// This class provides a way to process an exception which was caused error
    /// </summary>
    internal sealed class ErrorHelper
    {
        /// <summary>
        /// Used as a set of exception types: only the keys matter and every value is null. Lookups
        /// use the exact runtime type, so subclasses of these types are still logged.
        /// </summary>
        private static Hashtable m_hshNonLoggedExceptionTypes;
        /// <summary>
        /// Searched for in COM exception messages to recognise a failure of one specific control.
        /// </summary>
        private const string CLASSID_SPMIKECTRL = @"AAA44754-CC81-4692-91AF-7064E58EB22A";

        /// <summary>
        /// Initializes the ErrorHandler class
        /// </summary>
        static ErrorHelper()
        {
            m_hshNonLoggedExceptionTypes = new Hashtable(3);
            m_hshNonLoggedExceptionTypes.Add(typeof(ExCantConnectSiteLicenseServer), null);
            m_hshNonLoggedExceptionTypes.Add(typeof(ExTrialPeriodExpired), null);
            m_hshNonLoggedExceptionTypes.Add(typeof(ExInvalidSiteLicense), null);            
        }

        /// <summary>
        /// Gets the error string by the passed exception
        /// </summary>
        /// <param name="err">The occured exception</param>
        /// <returns>Error string</returns>
        internal static string ErrorString(Exception err)
        {
            if( err is ExAudioComException )
            {
                // The HRESULT is cast to enError and its name becomes the resource key. A value
                // matching a member named X looks up "X". A value with no member turns into its
                // decimal digits, the lookup finds nothing, and the exception message is used
                // instead.
                enError id = ( enError )( ( ExAudioComException )err ).HResult;
                string res = ErrorStrings.ResourceManager.GetString( id.ToString() );
                if( string.IsNullOrEmpty( res ) )
                    res = err.Message;
                return res;    
            }
            else if (err is ExBaseDeliveryException)
                 return err.Message;
            else if (err is ExNotSupported)
                return err.Message;
             else if (err is EnterpriseLicenseBaseException)
            {
                //when there is an internal exception inside the main exception, that info must be displayed too!
                string strMessage = err.Message;
                // Only the second-level inner message is appended, giving "Message (inner inner
                // message).". With a single inner exception the text is left unchanged.
                if (err.InnerException != null && err.InnerException.InnerException != null)
                {
                    strMessage += " (" + err.InnerException.InnerException.Message + ").";
                }
                return strMessage;
            }
            else if (err is UnauthorizedAccessException
                    || (err.InnerException is UnauthorizedAccessException))
                return CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
            else if (err is FileOperationException)
                return ((FileOperationException)err).LocalizedMessage;
            else if (err is SpeechExecLocalizedException)
            {
                return ((SpeechExecLocalizedException)err).LocalizedMessage;
            }
             else if (err is ExecBaseException)
             {
                 return CommonErrorHelper.ErrorString(err);
             }
            else if (err is IOException)
            {
                return err.Message;
            }
            else if (err.InnerException != null &&
                (err.InnerException is UriFormatException))
            {
                // Any exception wrapping a UriFormatException that was not matched above is
                // reported as an invalid license server address.
                return WLStrings.MESSAGE_ERROR_LICENSE_SERVER_ADDRESS_IS_INVALID;
            }
            else if (err is SrException)
                return ((SrException)err).LocalizedMessage;
            // Anything unmatched falls back to the raw exception message.
            return err.Message;
        }

        /// <summary>
        /// Shows the error message box
        /// </summary>
        /// <param name="nError">The error code</param>
        internal  static void ShowAudioErrorMessage(enError nError)
        {
            // The enum name is the resource key. ResourceManager.GetString returns null for a
            // missing key, and that null goes to the message box as the text.
            string strMessage = ErrorStrings.ResourceManager.GetString(nError.ToString());
            string strTitle = WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC;
            FormManager.MsgBox(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Uses the role-specific application title as the caption.
        /// </summary>
        internal static void ShowErrorMessage(Exception ex)
        {
            ShowErrorMessage(ex, WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
        }
		
        /// <summary>
        /// Shows the error messages to user.
        /// Some exceptions also controll some aditional logic in here, like show more information including license registration dialog
        /// or don't log some exception kinds because other reports are done in corresponding clients.
        /// </summary>
        /// <param name="ex">Exception to show to user</param>
        /// <param name="strCaption">The caption value for message dialog</param>
        internal static void ShowErrorMessage(Exception ex, string strCaption)
        {
            // Computed first, so the checks below only override it for special cases.
            string strMessage = ErrorString(ex);
            bool bLog = true, bShowLogDetails = true;

            if( ex is ExInvalidLicense )
            {
                // The license dialogs replace the message box entirely and nothing is logged.
                // TopMostForm is passed as null when it is not an FrmBase.
                FrmInvalidLicense.show( FormManager.I.TopMostForm as FrmBase );
                return;
            }
            else if( ex is ExTrialPeriodExpired )
            {
                FrmTrialExpired.show( FormManager.I.TopMostForm as FrmBase );
                return;
            }

            // These three checks run in turn, so for an exception matching more than one of them,
            // the later check's LocalizedMessage wins.
            if (ex is SpeechExecLocalizedException)
            {
                strMessage = (ex as SpeechExecLocalizedException).LocalizedMessage;
            }
            if (ex is DongleBaseException)
            {
                strMessage = (ex as DongleBaseException).LocalizedMessage;
            }
            if (ex is FileOperationException)
            {
                strMessage = (ex as FileOperationException).LocalizedMessage;            
            }

            COMException comException = ex as COMException;
            // A COM error whose message contains the class ID gets a fixed, non-localized message.
            if (comException != null && comException.Message.IndexOf(CLASSID_SPMIKECTRL) > -1)
            {
                strMessage = @"The Spmikectrl.dll (SpeechMike SDK DLL) is either not valid or not registered!";
            }

            // The message is still logged, but the exception details are not.
            if (ex is ExEnterpriseLicenseServerNotSpecified)
            {
                bShowLogDetails = false;
            }

            if (ex is EnterpriseLicenseTimeoutException)
            {
                bShowLogDetails = false;
                strMessage = WLStrings.MESSAGE_ERROR_ENTERPRISE_LICENSE_TIMED_OUT;
            }
            else if (ex.GetType().ToString().IndexOf("EnterpriseLicenseExpiredException") > -1)
            {
                bShowLogDetails = false;
                strMessage = ex.Message;
            }                
                 

            //don't log this exceptions
            if (m_hshNonLoggedExceptionTypes.ContainsKey(ex.GetType()))
            {
                bLog = false;
                bShowLogDetails = false;
            }

            // bLog writes only the message text; bShowLogDetails writes the full exception.
            if (bLog)
                Trace.LogError(strMessage, null);
            if (bShowLogDetails)
            {                
                Trace.LogError(ex);
            }

            //show the message
            FormManager.MsgBox(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
