/*
 * Validates passwords and numeric PIN/PUK codes entered in two-field dialogs and reports failures
 * in message boxes. The check methods signal each failure by throwing an exception from the
 * ExPasswordBaseException family. The OK-button handlers catch these and pass them to the matching
 * handle method, which picks a localized message. The handlers set the CancelEventArgs flag to
 * true before validating, so the dialog closes only when every check passes.
 */
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Shared;
using System.Security.Cryptography;



using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using SpExec.Core.UI.Resources;


namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Shared base type that lets the OK-button handlers catch all three validation failures in one
    /// clause.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class ExPasswordBaseException : ExecBaseException
    {


        public ExPasswordBaseException(string sMsg)
            : base(sMsg)
        {

        }

    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExPasswordShort : ExPasswordBaseException
    {
        public ExPasswordShort()
            : base("Password is too short!")
        {

        }

    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExPasswordsDifferent : ExPasswordBaseException
    {

        public ExPasswordsDifferent()
            : base("The entered passwords are different!")
        {

        }

    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ExPasswordInvalid : ExPasswordBaseException
    {
        public ExPasswordInvalid()
            : base("Password contains invalid characters!")
        {

        }

    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class PasswordHelper
    {
        private PasswordHelper()
        {
        }
        public static bool checkEnteredPasswords(string sPwd1, string sPwd2)
        {

            // Both strings must be non-null; surrounding whitespace is dropped before comparing,
            // so " abcd" and "abcd " count as equal.
            sPwd1 = sPwd1.Trim();
            sPwd2 = sPwd2.Trim();

            if (!PasswordHelper.checkPasswordIdentity(sPwd1, sPwd2))
                throw new ExPasswordsDifferent();

            // Runs on the trimmed first password only, because the two are already known to match;
            // e.g. "  abc " trims to length 3 and throws ExPasswordShort.
            PasswordHelper.checkPasswordLength(sPwd1);

            return true;
        }
        private static bool checkPasswordLength(string sPwd)
        {
            if (sPwd == null)
                throw new ArgumentNullException("sPwd");

            if (sPwd.Length < 4)
                throw new ExPasswordShort();
            return true;
        }

        /// <summary>
        /// Ordinal, case-sensitive string equality; two nulls count as equal.
        /// </summary>
        public static bool checkPasswordIdentity(string sPwd1, string sPwd2)
        {
            return sPwd1 == sPwd2;
        }


        public static void handlePasswordExceptions(Form frm, Exception ex)
        {
            string msgHdr = "";
            // Known exception types get a localized message and any other type falls back to
            // ex.Message; ExArgument is shown with the too-short text.
            if (ex is ExPasswordsDifferent)
                msgHdr = UICommonStrings.ERROR_NEW_ENCR_PASSWORDS_ARE_DIFFERENT;
            else if (ex is ExPasswordShort)
                msgHdr = UICommonStrings.ERROR_ENCR_PASSWORD_IS_SHORT;
            else if (ex is ExArgument)
                msgHdr = UICommonStrings.ERROR_ENCR_PASSWORD_IS_SHORT;

            //Show error as message box popup
            MessageBox.Show(
                frm,
                (msgHdr == String.Empty ? ex.Message : msgHdr),
                Strings.ERROR_GENERIC_TITLE,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }



        /// <summary>
        /// Common for admin and user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void commonOnEncryPwdOKButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FrmPwdDlg frm = sender as FrmPwdDlg;

            if (frm == null)
                return;

            //cancel by default
            e.Cancel = true;

            // e.Cancel is already true here, so any exception leaves the dialog open; only a
            // complete pass through the try reaches the line that sets it false.
            try
            {
                // When the confirmation field is not editable, no check runs and the entry is
                // accepted as it stands.
                if (frm.ConfirmPasswordEditable)
                    e.Cancel = checkEnteredPasswords(
                        frm.NewPassword1Plain,
                        frm.NewPassword2Plain);

                //Approve success:
                e.Cancel = false;
            }
            catch (ExArgument exp)
            {
                handlePasswordExceptions(frm, exp);

            }
            catch (ExPasswordBaseException exp)
            {
                handlePasswordExceptions(frm, exp);

            }
            catch (Exception exp)
            {
                // Unexpected errors are only logged: no message appears and the dialog stays open.
                Trace.LogError(exp);
            }
        }

    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class PINPUKCodeHelper
    {
        private PINPUKCodeHelper()
        {
        }

        /// <summary>
        /// Only the first code is checked for digits and length, and that check sees it before
        /// trimming; the comparison then uses trimmed copies of both codes.
        /// </summary>
        public static bool checkEnteredCodes(string sCode1, string sCode2)
        {

            checkCodeValidity(sCode1);

            sCode1 = sCode1.Trim();
            sCode2 = sCode2.Trim();


            if (!PINPUKCodeHelper.checkCodeIdentity(sCode1, sCode2))
                throw new ExPasswordsDifferent();



            return true;
        }
        private static bool checkCodeValidity(string sCode)
        {
            if (sCode == null)
                throw new ArgumentNullException("sCode");


            char[] charArr = sCode.ToCharArray();
            // Char.IsNumber accepts any Unicode numeric character, not only 0-9; a letter or
            // space, as in "12a", throws ExPasswordInvalid.
            foreach (char chr in charArr)
            {
                if (!Char.IsNumber(chr))
                    throw new ExPasswordInvalid(); // pwd doesnt contain only Numbers
            }

            // A length of 1 to 3 throws ExPasswordShort; "1234" passes, and so does a zero-length
            // code.
            if (sCode.Length > 0 && sCode.Length < 4)
                throw new ExPasswordShort();

            return true;
        }

        public static bool checkCodeIdentity(string sCode1, string sCode2)
        {
            return sCode1 == sCode2;
        }



        /// <summary>
        /// Uses the same mapping as the password handler with an extra entry for invalid
        /// characters, but shows the message with a warning icon.
        /// </summary>
        public static void handleCodeExceptions(Form frm, Exception ex)
        {
            string msgHdr = "";
            if (ex is ExPasswordsDifferent)
                msgHdr = UICommonStrings.ERROR_NEW_PIN_OR_PUK_CODES_ARE_DIFFERENT;
            else if (ex is ExPasswordShort)
                msgHdr = UICommonStrings.ERROR_PIN_OR_PUK_CODE_IS_SHORT;
            else if (ex is ExPasswordInvalid)
                msgHdr = UICommonStrings.ERROR_PIN_OR_PUK_CODE_IS_INVALID;
            else if (ex is ExArgument)
                msgHdr = UICommonStrings.ERROR_PIN_OR_PUK_CODE_IS_SHORT;

            //Show error as message box popup
            MessageBox.Show(
                frm,
                (msgHdr == String.Empty ? ex.Message : msgHdr),
                Strings.ERROR_GENERIC_TITLE,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Common for admin and user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void commonOnEncryCodeOKButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FrmCodeDlg frm = sender as FrmCodeDlg;

            if (frm == null)
                return;

            //cancel by default
            e.Cancel = true;

            try
            {
                // When confirmation is not editable, the first code is passed twice, so the
                // identity check cannot fail and only the validity check decides.
                e.Cancel = checkEnteredCodes(
                    frm.NewCode1Plain,
                    frm.ConfirmCodeEditable ? frm.NewCode2Plain : frm.NewCode1Plain);

                //Approve success:
                e.Cancel = false;
            }
            catch (ExArgument exp)
            {
                handleCodeExceptions(frm, exp);

            }
            catch (ExPasswordBaseException exp)
            {
                handleCodeExceptions(frm, exp);

            }
            catch (Exception exp)
            {
                Trace.LogError(exp);
            }
        }

    }
}
