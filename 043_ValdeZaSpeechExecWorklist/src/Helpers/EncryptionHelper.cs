/*
 * Decrypts and encrypts dictation files, working out which password to use and then running the
 * file work on a pool thread while a modal progress window is shown. Decryption goes from
 * decryptDictation or decryptToTemp to preDecryptDictation, which tries PossiblePasswords, then
 * the profile and temporary passwords, then asks the user. Encryption goes from encryptDictation
 * to preEncryptDictation, which prefers an explicit password, then the profile password, then the
 * temporary one, then a dialog. Both paths end in startEncryptDictation, which queues
 * encryptDictations and collects the source-to-target file mapping it records. The static
 * m_sTmpPwd is shared by every call, so an entered password can be reused by later operations
 * until clearTempPassword runs.
 */
using System;
using ValdeZa.SpeechExec.Worklist.Forms;
using SpExec.Core.UI.Resources;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Controllers;
using System.Collections.Specialized;
using ValdeZa.SpeechExec.UICommon.Forms;
using System.Collections.Generic;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.FileOpDialogs;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Core.Interfaces;
using System.IO;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController.Exceptions;
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Worklist.Workflow;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    ///<summary>
    ///<para>Used as helper class for handling encryption&#xD;
    ///for certain dictation.</para>
    ///</summary>
    internal sealed class EncryptionHelper
    {
        #region members
        /// <summary>
        /// Private so that the class is used only through its static members.
        /// </summary>
        private EncryptionHelper()
        {
            // should not be instantiated!
        }
        /// <summary>
        /// YES lets the shared temporary password be tried and also makes a newly entered password
        /// become the temporary one.
        /// </summary>
        internal enum enUseTmpPassword { NO, YES };
        /// <summary>
        /// YES makes the password dialog show the author profile password explanation when no other
        /// text is supplied.
        /// </summary>
        internal enum enCheckAuthorProfiles { NO, YES };
        /// <summary>
        /// Passed to the encryption password dialog as its cancel flag; NO produces a dialog that
        /// cannot be cancelled.
        /// </summary>
        internal enum enCanCancelPwdDialog { NO, YES };
        /// <summary>
        /// Chooses the direction in encryptDictations and the progress window title in
        /// startEncryptDictation.
        /// </summary>
        internal enum enEncryptionOp { ENCR, DECR };

        /// <summary>
        /// Makes the next operation that uses the temporary password fall back to the profile
        /// password or to a dialog.
        /// </summary>
        internal static void clearTempPassword()
        {
            m_sTmpPwd = "";
        }

        internal static string TempPassword { get { return m_sTmpPwd; } }
        /// <summary>
        /// Holds the password in the encoded form that checkPwd and the worker decode; it is
        /// written by GetPasswordForFile and preEncryptDictation only when enUseTmpPassword.YES is
        /// passed.
        /// </summary>
        static private string m_sTmpPwd = "";

        /// <summary>
        /// An instance with FileName "" means the operation was cancelled or did not complete, and
        /// callers such as decryptToTemp test for exactly that.
        /// </summary>
        internal class EncryptionOperationResultBase
        {
            /// <summary>
            /// Both constructors allocate FilesInOperation, so it is never null on a freshly built
            /// result.
            /// </summary>
            internal EncryptionOperationResultBase()
                : this(false)
            {
            }

            internal EncryptionOperationResultBase(bool bInitFilesCollection)
            {
                FilesInOperation = new StringCollection();
            }


            /// <summary>
            /// Filled by the decrypt wrappers with the first target file spec, or "" when nothing
            /// was processed.
            /// </summary>
            internal string FileName = "";

            /// <summary>
            /// Set only by startEncryptDictation to the encoded password that was used; it stays
            /// null on a cancelled or failed result.
            /// </summary>
            internal string Password;
            /// <summary>
            /// Receives every target file spec produced by the worker, in the order
            /// encryptDictations recorded them.
            /// </summary>
            internal StringCollection FilesInOperation;
        }

        /// <summary>
        /// Encoded candidate passwords tried silently before any profile password or dialog during
        /// decryption; null means there are no such candidates.
        /// </summary>
        public static List<String> PossiblePasswords { get; set; }

        #endregion
        #region methods

        /// <summary>
        /// Uses the full default behaviour: no DPM download, copying on a new thread, and no
        /// explicit password.
        /// </summary>
        internal static EncryptionOperationResultBase decryptToTemp(string sDictationFile)
        {
            return decryptToTemp(sDictationFile, false, true, null);
        }

        /// <summary>
        /// Works on a copy in the user temp folder so the original dictation stays encrypted, then
        /// deletes that copy again if decryption yields no file.
        /// </summary>
        internal static EncryptionOperationResultBase decryptToTemp(string sDictationFile, bool isDPMDownload, bool bRunInNewThread, string password)
        {
            // Example: a dictation outside this folder gets a temp copy that is decrypted, while
            // one already inside the folder is decrypted in place.
            string sWorkingDir = UserSettController.QuickAccess.USER_TEMP_PATH;

            // Check, whether temp folder is usable. If not then show message and
            // exit the function:
            if (DirectoryHelper.directoryWritable(sWorkingDir) == false)
            {
                // The check runs before any copy, so an unusable temp folder aborts with a warning
                // and leaves the original untouched.
                System.Windows.Forms.MessageBox.Show(FormManager.I.TopMostForm,
                    string.Format(WLStrings.MESSAGE_ERROR_TEMP_FOLDER_X_UNAVAILABLE_FOR_DECRYPTION, sWorkingDir),
                    Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return new EncryptionOperationResultBase(); // This means, that function was not completed!
            }

            // DictFiles derives the temp file spec from the dictation path and the working folder.
            WorkflowManager.DictFiles files = new WorkflowManager.DictFiles(sDictationFile, sWorkingDir);

            // Copy to temp only, if previously dictation was not already in temp:
            bool bOrigIsInTmp = files.TmpDictFileSpec == files.OrigDictFileSpec;

            // Copy failures and read-only flag failures are both reported to the user as a failed
            // copy to temp.
            try
            {
                // When the dictation already lives in the temp folder, no copy is made and the
                // later cleanup is skipped, so the caller's file is never deleted.
                if (!bOrigIsInTmp)
                {
                    // remove any previous temp file:
                    DictContWrapper.deleteDictation(files.TmpDictFileSpec);

                    // The copy helper may report the spec it actually wrote, and that spec
                    // replaces the precomputed temp name when present.
                    FileOpThreadParam ftp = DictCopyHelper.copyDictations(files.TmpDictFileFullPath, new string[] { files.OrigDictFileSpec }, false, bRunInNewThread /*required, because run at app start */);
                    if (ftp.FilesInOperation != null && ftp.FilesInOperation.Count > 0)
                        files.TmpDictFileSpec = ftp.FilesInOperation[0];
                }

                // Clears the read-only flag on the working file so the decryptor can rewrite it.
                DictContWrapper.DictFileMan.HandleReadOnlyFlag(files.TmpDictFileSpec, false);
            }
            catch (Exception ex)
            {
                // Logged under the path of the original file, because the copy never reached the
                // temp folder.
                Trace.LogError("playSelectedDictation: unable to copy file to temp:" + files.OrigDictFileSpec, null);
                Trace.LogError(ex);
                // show the error message in dialog with error description
                System.Windows.Forms.MessageBox.Show(FormManager.I.TopMostForm,
                    WLStrings.MESSAGE_ERROR_CANT_COPY_TO_TEMP_FOR_DECRYPTION,
                    Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // FileName stays "", which callers read as "not completed".
                return new EncryptionOperationResultBase(); // This means, that function was not completed!
            }

            EncryptionOperationResultBase result = new EncryptionOperationResultBase();
            // A null or empty password argument lets the shared temporary password be tried; the
            // argument's value itself is not passed to decryptDictation.
            result = decryptDictation(files.TmpDictFileSpec, (string.IsNullOrEmpty(password)) ? enUseTmpPassword.YES : enUseTmpPassword.NO, isDPMDownload);
            // An empty FileName means the password dialog was cancelled or decryption failed, so
            // the temp copy made above is of no further use.
            if (result.FileName == "" && !bOrigIsInTmp)
            {
                // remove any previous temp file:
                try
                {
                    // Cleanup errors are swallowed so that the decryption result is still returned
                    // to the caller.
                    DictContWrapper.deleteDictation(files.TmpDictFileSpec);
                }
                catch // Don't need to bother about deletion errors.
                {
                }
            }

            return result;

        } // decryptToTemp

        /// <returns>If the dialog is cancelled, the function returns null</returns>
        internal static string askForPassword(string sDialogTitle, string descriptionText,
            bool bConfirmPasswordEditable, bool bCanCancelPwdDialog)
        {
            // The form is created and shown through the WLMain thread helpers, and the using block
            // disposes it after NewPassword1 has been read.
            using (FrmPwdDlg frm = FormManager.I.WLMain.createFrmPwdDlgFormInWLThread(sDialogTitle, descriptionText, bConfirmPasswordEditable, bCanCancelPwdDialog))
                return (DialogResult.Cancel == FormManager.I.WLMain.showModalFormInWLThread(frm)) ? null : frm.NewPassword1;
        }

        /// <summary>
        /// Authors get the DPM download flag passed on; the transcriptionist path always decrypts
        /// without it.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictation(string sDictationFile, enUseTmpPassword useTmpPassword, bool isDPMDownload)
        {
            // compare the current user profile with the one who encrypted the dictation; if the same, use the profile password
            if (RoleInfo.IsAuthor)
                return decryptDictationByAuthor(sDictationFile, useTmpPassword, isDPMDownload);
            else
                return decryptDictationByTranscriptionist(sDictationFile, useTmpPassword);
        }

        /// <summary>
        /// Same as the three-argument overload, with isDPMDownload set to false.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictation(string sDictationFile, enUseTmpPassword useTmpPassword)
        {
            return decryptDictation(sDictationFile, useTmpPassword, false);
        }

        /// <summary>
        /// Never uses the temporary password, so the user is asked whenever no possible or profile
        /// password matches.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictation(string sDictationFile)
        {
            return decryptDictation(sDictationFile, enUseTmpPassword.NO);
        }

        /// <summary>
        /// Whether the author profile explanation appears in the password dialog follows the
        /// Encr_UseAuthorProfilePwd setting.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictationByAuthor(string sDictationFile, enUseTmpPassword useTmpPassword, bool isDPMDownload)
        {
            EncryptionOperationResultBase result = preDecryptDictation(sDictationFile, UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                enCheckAuthorProfiles.YES : enCheckAuthorProfiles.NO, useTmpPassword, isDPMDownload);
            // The first target spec becomes FileName; an empty result gives "".
            result.FileName = getResultFileName(result.FilesInOperation);
            return result;
        }

        /// <summary>
        /// Same as the three-argument overload, with isDPMDownload set to false.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictationByAuthor(string sDictationFile, enUseTmpPassword useTmpPassword)
        {
            return decryptDictationByAuthor(sDictationFile, useTmpPassword, false);
        }

        /// <summary>
        /// Decrypts as an author without trying the temporary password.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictationByAuthor(string sDictationFile)
        {
            return decryptDictationByAuthor(sDictationFile, enUseTmpPassword.NO);
        }

        /// <summary>
        /// Decrypts as a transcriptionist without trying the temporary password.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictationByTranscriptionist(string sDictationFile)
        {
            return decryptDictationByTranscriptionist(sDictationFile, enUseTmpPassword.NO);
        }

        /// <summary>
        /// Identical to the author path except that isDPMDownload is always false.
        /// </summary>
        internal static EncryptionOperationResultBase decryptDictationByTranscriptionist(string sDictationFile, enUseTmpPassword useTmpPassword)
        {
            EncryptionOperationResultBase result = preDecryptDictation(sDictationFile, UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                enCheckAuthorProfiles.YES : enCheckAuthorProfiles.NO, useTmpPassword);
            result.FileName = getResultFileName(result.FilesInOperation);
            return result;
        }


        /// <summary>
        /// checks whether given file is encrypted AND given pwd is correct
        /// </summary>
        /// <param name="sDictationFile">path/filename depending on context</param>
        /// <param name="sEncodedPwd">encoded pwd</param>
        /// <returns>ok?</returns>
        internal static bool checkPwd(string sDictationFile, string sEncodedPwd)
        {
            // The password is decoded and then checked against whichever of the two encryption
            // schemes the file uses.
            try
            {
                // Files that are not DSS-encrypted are handed to the other scheme's validator,
                // which is where ExArgument arises for a plain file.
                if (DictContWrapper.DictFileMan.IsFileDSSEncrypted(sDictationFile))
                {
                    return DictContWrapper.DictFileMan.IsPasswordValidForFileWithDSSEncryption(sDictationFile, FrmPwdDlg.EncryptionObject.DecryptString(sEncodedPwd));
                }
                else
                {
                    return DictContWrapper.DictFileMan.IsPasswordValidForFileWithSpeechExecEncryption(sDictationFile, FrmPwdDlg.EncryptionObject.DecryptString(sEncodedPwd));
                }
            }
            catch (ExArgument)
            {
                // IsPasswordValid throws ExArgument, if the dictation is not encrypted
                return false;
            }
            catch (Exception ex)
            {
                // Any other error is logged and counted as a wrong password, so the calling loops
                // move on to their next candidate.
                Trace.LogError("checkPwd", null);
                Trace.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Decrypts without the DPM download flag.
        /// </summary>
        private static EncryptionOperationResultBase preDecryptDictation(string sDictationFile,
            enCheckAuthorProfiles checkAuthorProfiles, enUseTmpPassword useTmpPassword)
        { 
            return preDecryptDictation(sDictationFile, checkAuthorProfiles, useTmpPassword, false);
        }

        /// <summary>
        /// Returns an empty result when no password is obtained; otherwise the single file is
        /// decrypted with Enc_Auto mode.
        /// </summary>
        private static EncryptionOperationResultBase preDecryptDictation(string sDictationFile,
            enCheckAuthorProfiles checkAuthorProfiles, enUseTmpPassword useTmpPassword, bool isDPMDownload)
        {
            // Matching candidates are used without any dialog, and the user is prompted only when
            // none of them fits.
            string sPassword = GetValidPasswordFromPossiblePasswords(sDictationFile);
            if (sPassword == null)
            {
                // The author name read from the file's properties selects the profile password.
                sPassword = GetPasswordForFile(sDictationFile, getAuthorNameForDictFile(sDictationFile), checkAuthorProfiles,
                useTmpPassword, isDPMDownload, null);
            }

            // Cancellation arrives as null from GetPasswordForFile.
            if (string.IsNullOrEmpty(sPassword)) // user cancelled the pwd dialog OR no valid password found
                return new EncryptionOperationResultBase(); // this means the operation is cancelled

            return startEncryptDictation(enEncryptionOp.DECR, new string[] { sDictationFile }, sPassword, enEncryptMode.Enc_Auto);
        }

        /// <summary>
        /// Returns the first candidate, in list order, that passes checkPwd; it returns null if the
        /// list is null, empty, or has no match.
        /// </summary>
        private static string GetValidPasswordFromPossiblePasswords(string dictationFilePath)
        {
            if (PossiblePasswords != null)
            {
                foreach (string password in PossiblePasswords)
                {
                    if (checkPwd(dictationFilePath, password))
                    {
                        return password;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Loops until a password validates or the dialog is cancelled, returning the valid encoded
        /// password or null on cancel.
        /// </summary>
        internal static string GetPasswordForFile(
            string sFile, string authorName, enCheckAuthorProfiles checkAuthorProfiles,
            enUseTmpPassword useTmpPassword = enUseTmpPassword.NO, bool isDPMDownload = false, string additionalTextForPwdDlg = null)
        {
            // Despite its name, this collection holds candidate passwords and not file names.
            StringCollection fileNames = new StringCollection();

            // The profile password is tried first and is skipped when empty.
            string sProfPwd = UserSettController.I.getActivePasswordFromSettings(authorName, isDPMDownload);
            if (!string.IsNullOrEmpty(sProfPwd)) fileNames.Add(sProfPwd);

            // then try the last entered pwd   
            if ((useTmpPassword == enUseTmpPassword.YES) && (!string.IsNullOrEmpty(m_sTmpPwd))) fileNames.Add(m_sTmpPwd);

            // Stays false until one candidate passes checkPwd, and it controls both the prompt and
            // the loop exit.
            bool bIsPwdValid = false;
            string sResultPwd = "";
            // Becomes true after the first dialog, so the wrong password warning appears only for
            // passwords the user typed and not for silent profile or temp candidates.
            bool bPwdDlgOpened = false;
            do // try password, until is correct OR user cancels the pwd dialog
            {
                // Example: with a profile password and a temp password that are both wrong, the
                // first pass shows no warning and goes straight to the dialog; if the typed
                // password is also wrong, the next pass warns and asks again.
                foreach (string password in fileNames)
                {
                    bIsPwdValid = checkPwd(sFile, password);
                    if (bIsPwdValid)
                    {
                        sResultPwd = password;
                        break;
                    }
                    else if (bPwdDlgOpened)
                    {
                        FormManager.I.WLMain.showMsgBoxInWLThread(WLStrings.MESSAGE_ERROR_WRONG_PASSWORD_FOR_DECRYPTION, WLStrings.PROGRESS_TITLE_DECRYPTING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                if (!bIsPwdValid)
                {
                    // Cleared so that each later pass checks only the newly entered password.
                    fileNames.Clear();
                    // Title is the fixed text plus the file name. The description is
                    // additionalTextForPwdDlg when profiles are not checked or when that text is
                    // given; otherwise it is the profile password explanation.
                    string sPwd = askForPassword(WLStrings.FORM_TITLE_ENTER_DECR_PASSWORD + " - " + DirectoryHelper.getFileName(sFile),
                        checkAuthorProfiles == enCheckAuthorProfiles.NO || !string.IsNullOrEmpty(additionalTextForPwdDlg) ? additionalTextForPwdDlg :
                            WLStrings.TEXT_AUTHOR_PROFILE_PASSWORD_EXPLANATION, false, true);
                    if (sPwd == null)
                    {
                        return null; // means operation is cancelled
                    }
                    else
                    {
                        // The entered password is stored as the temporary one right away, before
                        // it is known to be valid.
                        bPwdDlgOpened = true;
                        fileNames.Add(sPwd);
                        if (useTmpPassword == enUseTmpPassword.YES) m_sTmpPwd = sPwd; // store for further use
                    }
                }
            } while (!bIsPwdValid);

            // Reached only after a break on a valid password, so this is the password that
            // matched.
            return sResultPwd;
        }

        /// <summary>
        /// Encrypts without the DPM download flag.
        /// </summary>
        private static StringCollection preEncryptDictation(string sDictationFile, enCheckAuthorProfiles checkAuthorProfiles,
            enUseTmpPassword useTmpPassword, enCanCancelPwdDialog canCancelPwdDialog, string sPassword, enEncryptMode mode)
        {
            return preEncryptDictation(sDictationFile, checkAuthorProfiles, useTmpPassword, canCancelPwdDialog, sPassword, mode, false);
        }

        /// <summary>
        /// Chooses the encryption password by priority: explicit sPassword, then the profile
        /// password for the file's author, then the temporary password, then a dialog with a
        /// confirmation field.
        /// </summary>
        private static StringCollection preEncryptDictation(string sDictationFile, enCheckAuthorProfiles checkAuthorProfiles, 
            enUseTmpPassword useTmpPassword, enCanCancelPwdDialog canCancelPwdDialog, string sPassword, enEncryptMode mode, bool isDPMDownload)
        {
            // first try the profile password
            string sPwd = "";
            // A non-empty explicit password bypasses both the profile password and the temporary
            // password.
            if (sPassword != null && sPassword != "")
            {
                sPwd = sPassword;
            }
            else
            {
                sPwd = UserSettController.I.getActivePasswordFromSettings(getAuthorNameForDictFile(sDictationFile), isDPMDownload);
                // A null profile password is turned into "" so that one comparison covers both
                // cases.
                sPwd = (sPwd == null) ? "" : sPwd;
            }

            // check whether suitable profile password is available
            if (sPwd == "")
            {
                // check wether temporary pwd and sPwd should be used for decryption
                if ((useTmpPassword == enUseTmpPassword.NO) || ((useTmpPassword == enUseTmpPassword.YES) && (m_sTmpPwd == "")))
                {
                    // Asked when the temporary password may not be used or is empty; the third
                    // argument true makes the confirm field editable so the user enters the new
                    // password twice.
                    sPwd = askForPassword(WLStrings.FORM_TITLE_ENTER_ENCR_PASSWORD + " - " + DirectoryHelper.getFileName(sDictationFile),
                        checkAuthorProfiles == enCheckAuthorProfiles.NO ? "" : WLStrings.TEXT_AUTHOR_PROFILE_PASSWORD_EXPLANATION, 
                        true, (canCancelPwdDialog == enCanCancelPwdDialog.NO) ? false : true);
                }
                else if (useTmpPassword == enUseTmpPassword.YES)
                {
                    // Example: with no explicit and no profile password, enUseTmpPassword.YES and
                    // a stored temp password, that password is used with no dialog.
                    sPwd = m_sTmpPwd;
                }
            }

            // Only the dialog can yield null here, because the other branches produce strings.
            if (sPwd == null) // user cancelled ask pwd dialog
            {
                // An empty collection makes getResultFileName return "", which is how callers
                // detect cancellation.
                return new StringCollection();
            }

            if (useTmpPassword == enUseTmpPassword.YES)
            {
                // Whatever password was finally chosen, explicit ones included, becomes the
                // temporary password.
                m_sTmpPwd = sPwd; // store entered password for further use
            }

            // Only the source-to-target specs are passed on, and the password and FileName of the
            // result are dropped.
            return startEncryptDictation(enEncryptionOp.ENCR, new string[] { sDictationFile }, sPwd, mode).FilesInOperation;
        }

        /// <summary>
        /// Authors always get a cancellable dialog and the DPM flag passed on; canCancelPwdDialog
        /// only affects transcriptionists, and isDPMDownload only affects authors.
        /// </summary>
        internal static string encryptDictation(string sDictationFile, enUseTmpPassword useTmpPassword,
            enCanCancelPwdDialog canCancelPwdDialog, string sPassword, bool isDPMDownload)
        {
            // compare the current user profile with the one who encrypted the dictation; if the same, use the profile password
            if (RoleInfo.IsAuthor)
                return encryptDictationByAuthor(sDictationFile, useTmpPassword, sPassword, enEncryptMode.Enc_Auto, isDPMDownload);
            else
                return encryptDictationByTranscriptionist(sDictationFile, useTmpPassword, canCancelPwdDialog, sPassword);
        }

        /// <summary>
        /// Same as the five-argument overload, with isDPMDownload set to false.
        /// </summary>
        internal static string encryptDictation(string sDictationFile, enUseTmpPassword useTmpPassword,
            enCanCancelPwdDialog canCancelPwdDialog, string sPassword)
        {
            return encryptDictation(sDictationFile, useTmpPassword, canCancelPwdDialog, sPassword, false);
        }

        /// <summary>
        /// Encrypts with a cancellable dialog and without the temporary password.
        /// </summary>
        internal static string encryptDictation(string sDictationFile)
        {
            return encryptDictation(sDictationFile, enUseTmpPassword.NO);
        }

        /// <summary>
        /// Passes a null explicit password, so the profile, temporary or dialog password is used.
        /// </summary>
        internal static string encryptDictation(string sDictationFile, enUseTmpPassword useTmpPassword)
        {
            return encryptDictation(sDictationFile, useTmpPassword, enCanCancelPwdDialog.YES, null);
        }

        internal static string encryptDictationByAuthor(string sDictationFile)
        {
            // Clearing first ensures the shared temporary password from an earlier operation
            // cannot leak into this one.
            clearTempPassword();
            return encryptDictationByAuthor(sDictationFile, enUseTmpPassword.NO);
        }

        /// <summary>
        /// Passes a null explicit password to the next overload.
        /// </summary>
        internal static string encryptDictationByAuthor(string sDictationFile, enUseTmpPassword useTmpPassword)
        {
            return encryptDictationByAuthor(sDictationFile, useTmpPassword, null);
        }

        /// <summary>
        /// Uses Enc_Auto mode, which lets the worker switch formats in Dict_ModeDSSPro mode.
        /// </summary>
        internal static string encryptDictationByAuthor(string sDictationFile, enUseTmpPassword useTmpPassword, string sPassword)
        {
            return encryptDictationByAuthor(sDictationFile, useTmpPassword, sPassword, enEncryptMode.Enc_Auto);
        }

        /// <summary>
        /// Same as the five-argument overload, with isDPMDownload set to false.
        /// </summary>
        internal static string encryptDictationByAuthor(string sDictationFile, enUseTmpPassword useTmpPassword, string sPassword, enEncryptMode mode)
        {
            return encryptDictationByAuthor(sDictationFile, useTmpPassword, sPassword, mode, false);
        }

        /// <summary>
        /// Returns the target spec of the encrypted file, or "" when the dialog was cancelled or
        /// encryption failed.
        /// </summary>
        internal static string encryptDictationByAuthor(string sDictationFile, enUseTmpPassword useTmpPassword, string sPassword, enEncryptMode mode, bool isDPMDownload)
        {
            return getResultFileName(preEncryptDictation(sDictationFile, UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                enCheckAuthorProfiles.YES : enCheckAuthorProfiles.NO, useTmpPassword, enCanCancelPwdDialog.YES, sPassword, mode, isDPMDownload));
        }

        internal static string encryptDictationByTranscriptionist(string sDictationFile)
        {
            // Clears the temporary password and then uses a dialog that cannot be cancelled, so
            // the user must supply a password.
            clearTempPassword();
            return encryptDictationByTranscriptionist(sDictationFile, enUseTmpPassword.NO, enCanCancelPwdDialog.NO);
        }
        /// <returns>Empty string is returned, if no filename could be obtained</returns>
        internal static string encryptDictationByTranscriptionist(string sDictationFile, enUseTmpPassword useTmpPassword, enCanCancelPwdDialog canCancelPwdDialog)
        {
            // user cancels passwd dialog, the FilesInOperation will be empty
            return encryptDictationByTranscriptionist(sDictationFile, useTmpPassword, canCancelPwdDialog, null);

        }

        /// <summary>
        /// Always uses Enc_Auto mode and never the DPM download flag.
        /// </summary>
        internal static string encryptDictationByTranscriptionist(string sDictationFile, enUseTmpPassword useTmpPassword, enCanCancelPwdDialog canCancelPwdDialog, string sPassword)
        {
            return getResultFileName(preEncryptDictation(sDictationFile, UserSettController.QuickAccess.Encr_UseAuthorProfilePwd ?
                enCheckAuthorProfiles.YES : enCheckAuthorProfiles.NO, useTmpPassword, canCancelPwdDialog, sPassword, enEncryptMode.Enc_Auto));

        }
        /// <summary>
        /// A null or empty collection gives "", otherwise the first entry; for these single-file
        /// calls that is the sole target spec.
        /// </summary>
        private static string getResultFileName(StringCollection collEncryptResult)
        {
            return (collEncryptResult != null && collEncryptResult.Count > 0) ? collEncryptResult[0] : "";
        }

        /// <summary>
        /// Returns "" when no property object is available, which then selects the password for an
        /// empty author name.
        /// </summary>
        internal static string getAuthorNameForDictFile(string sDictationFile)
        {
            IDictationProperty proper = DictContWrapper.getDictationPropertyObject(sDictationFile);
            return proper != null ? proper.Author : "";
        }

        /// <summary>
        /// Runs the operation on a pool thread while the calling thread is blocked by the modal
        /// progress window, then converts the worker's mapping into a result.
        /// </summary>
        private static EncryptionOperationResultBase startEncryptDictation(enEncryptionOp operation, string[] arrFileSpecs,
            string sPwd, enEncryptMode mode)
        {
            // This parameter object carries the inputs to the worker and is where the worker
            // writes the mapping it produces.
            EncryptFileOpThreadParam threadParam = new EncryptFileOpThreadParam();
            threadParam.FileSpecs = arrFileSpecs;
            threadParam.Password = sPwd;
            threadParam.EncrOperation = operation;
            threadParam.EncryptionMode = mode;

            using (FrmProgressWindow frm = new FrmProgressWindow())
            {
                frm.Text = (operation == enEncryptionOp.ENCR) ? WLStrings.PROGRESS_TITLE_ENCRYPTING : WLStrings.PROGRESS_TITLE_DECRYPTING;
                // The progress window must not display a cancel button
                frm.CancelButtonEnabled = false;

                // The progress window is handed to the worker as its callback object.
                threadParam.CallbackObject = frm;
                System.Threading.ThreadPool.QueueUserWorkItem(doEncryptInThread, threadParam);
                // Blocks until the progress window closes, so FilesInOperation is read only after
                // this returns.
                FormManager.I.WLMain.showModalFormInWLThread(frm);
            }

            EncryptionOperationResultBase result = new EncryptionOperationResultBase(true);
            // Each key is a source spec, and GetValues returns all targets for that key, so the
            // collection ends up with every target spec produced.
            foreach (string sKey in threadParam.FilesInOperation)
            {
                result.FilesInOperation.AddRange(threadParam.FilesInOperation.GetValues(sKey));
            }
            // Stored in the encoded form it was received in.
            result.Password = sPwd;

            return result;
        }

        /// <summary>
        /// Entry point for the thread pool item; the untyped state is cast back before the batch
        /// work starts.
        /// </summary>
        private static void doEncryptInThread(object threadParam)
        {
            EncryptFileOpThreadParam thinParam = (threadParam as EncryptFileOpThreadParam);
            // A wrong or missing parameter type ends the work item with this exception before any
            // file is touched.
            if (thinParam == null) throw new ExArgument("doEncryptInThread: Thread parameter can not be null!");

            encryptDictations(thinParam.FileSpecs, thinParam);
        }

        /// <summary>
        /// displays dialog asking if the user wants to overwrite target file
        /// </summary>
        private static enFileOpDialogResult displayOverwriteDialog(string sFileName)
        {
            // Starts as CANCEL, so any answer other than Yes or No keeps that value.
            enFileOpDialogResult eResult = enFileOpDialogResult.CANCEL;

            DialogResult dlgResult = FormManager.I.WLMain.showMsgBoxInWLThread(string.Format(WLStrings.MESSAGE_CONFIRM_OVERWRITE_DICT_X, sFileName),
                    WLStrings.MESSAGE_TITLE_OVERWRITE_DICT_GENERIC, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dlgResult == DialogResult.Yes)
            {
                eResult = enFileOpDialogResult.YES;
            }
            else if (dlgResult == DialogResult.No)
            {
                eResult = enFileOpDialogResult.NO;
            }

            return eResult;
        }

        /// <summary>
        /// Processes files in order and records a source-to-target mapping for each file that was
        /// actually converted; the batch stops at the first error, on abort, or when overwrite is
        /// declined.
        /// </summary>
        private static void encryptDictations(string[] arrFileSpecs, EncryptFileOpThreadParam threadParam)
        {
            // Keys are source specs and values are target specs; they differ only when the
            // extension changed.
            NameValueCollection changedFileSpecs = new NameValueCollection();
            bool bProgressMore = (threadParam != null);
            // Despite the name, this becomes true for any exception during a file's operation and
            // is what ends the loop.
            bool bFailedToDeleteAtLeastOne = false;

            // The outer progress range counts files: for three files it is 0..3, advanced by one
            // per completed file.
            if (bProgressMore && arrFileSpecs.Length > 0) threadParam.ProgressCallback.Begin(0, arrFileSpecs.Length);

            try
            {
                foreach (string sFileSpec in arrFileSpecs)
                {
                    // Lowercased so that an extension such as ".DSS" still matches the comparisons
                    // below.
                    string extension = Path.GetExtension(sFileSpec).ToLower();
                    string targetPath = sFileSpec;

                    // Checked before each file so an abort leaves the remaining files untouched;
                    // the finally block still publishes the mapping built so far.
                    if (bProgressMore && threadParam.ProgressCallback.IsAborting) return;

                    FileOperationResult result = new FileOperationResult(false);

                    try
                    {
                        if (bProgressMore && !threadParam.ProgressCallback.IsAborting)
                        {
                            threadParam.ProgressCallback.SetProgressLabel(DirectoryHelper.getFileName(sFileSpec));
                            // Each file gets its own 0..100 range, which StepTo fills once the
                            // operation returns.
                            threadParam.ProgressCallback.SetRange(0, 100);
                        }

                        // Decoded per file from the encoded password carried by the parameter.
                        string plainPwd = FrmPwdDlg.EncryptionObject.DecryptString(threadParam.Password);

                        enEncryptMode encryptionMode = threadParam.EncryptionMode;

                        // DSSPro uses fileextension ds2 for encryption...
                        if ((UserSettController.QuickAccess.Dict_ModeDSSPro == true) && (threadParam.EncrOperation == enEncryptionOp.ENCR)
                            && (encryptionMode == enEncryptMode.Enc_Auto))
                        {
                            // file extension will only be ds2 if in DSSPro mode!
                            if (extension == ".dss")
                            {
                                // Olympus file
                                targetPath = Path.ChangeExtension(sFileSpec, ".ds2");
                                encryptionMode = enEncryptMode.Enc_SpeechExec;
                            }
                        }
                        else if ((threadParam.EncrOperation == enEncryptionOp.DECR) && (extension == ".ds2") && (UserSettController.QuickAccess.Dict_ModeDSS == true))
                        {
                            IDictationFileAudioInformation audioInfo = DictContWrapper.getDictationAudioInfoObject(sFileSpec);

                            // Play Quality files shall not be changed to DSS
                            if (audioInfo != null && audioInfo.SamplesPerSec != SupportedAudioFormats.QUALITYPLAY.SamplesPerSec)
                            {
                                targetPath = Path.ChangeExtension(sFileSpec, ".dss");
                            }

                        }

                        // The overwrite question is asked only when the target is a different,
                        // already existing file.
                        if ((sFileSpec != targetPath) && (DirectoryHelper.CommonFastFileExists(targetPath, FileExistsCheckMethod.FileExists)))
                        {
                            enFileOpDialogResult result1 = displayOverwriteDialog(targetPath);

                            if (result1 == enFileOpDialogResult.NO || result1 == enFileOpDialogResult.NO_ALL)
                            {
                                // Declining ends the whole batch and not just this file; files
                                // already converted stay in the mapping through the finally block.
                                return;
                            }
                        }

                        // The progress handler reports this file's progress back through the
                        // parameter object.
                        EncryptionPerformer enctool = new EncryptionPerformer(sFileSpec, targetPath, plainPwd, encryptionMode, new FileOperationEventHandler(threadParam.OnProgress));

                        // Closed first so the player does not keep the file open while it is
                        // rewritten.
                        PlayRecController.I.closeFileIfOpened(sFileSpec);

                        // Clears the read-only flag so the performer can write the file.
                        DictContWrapper.DictFileMan.HandleReadOnlyFlag(sFileSpec, false);

                        if (threadParam.EncrOperation == enEncryptionOp.ENCR)
                        {
                            enctool.Encrypt();
                        }
                        else
                        {
                            enctool.Decrypt();
                        }

                        // update file spec in the grid if extension has been changed!
                        result.OperationHappened = true;

                        if (bProgressMore && !threadParam.ProgressCallback.IsAborting) threadParam.ProgressCallback.StepTo(100);
                        // When the extension changed, the source file is removed and the folder
                        // entries are switched to the new file.
                        if (sFileSpec != targetPath)
                        {
                            try
                            {
                                // Grid updates are suspended while an entry is deleted and another
                                // refreshed, and EndUpdate runs in the finally block so that every
                                // BeginUpdate is balanced even if deletion fails.
                                if (MainGridController.ActiveGrid != null)
                                    MainGridController.ActiveGrid.BeginUpdate();

                                DeleteHelper.deleteDictations(new string[] { sFileSpec }, false, false);

                                FolderManagement.FolderDSManager.I.deleteDictationEntry(sFileSpec);

                                FolderManagement.FolderDSManager.I.refreshDictationEntry(targetPath);
                            }
                            finally
                            {
                                if (MainGridController.ActiveGrid != null)
                                    MainGridController.ActiveGrid.EndUpdate();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed file is logged and reported but not recorded as changed, and
                        // the check after the catch then stops the loop.
                        bFailedToDeleteAtLeastOne = true;
                        Trace.LogError(sFileSpec, null);
                        Trace.LogError(ex);
                        showEncryptionErrors(ex);
                    }

                    if (bFailedToDeleteAtLeastOne) break;
                    if (bProgressMore && !threadParam.ProgressCallback.IsAborting) threadParam.ProgressCallback.Increment(1);
                    // Only files whose operation completed are recorded, so the result lists
                    // exactly the targets that now exist.
                    if (result.OperationHappened) changedFileSpecs.Add(sFileSpec, targetPath);
                    if (bProgressMore && threadParam.ProgressCallback.IsAborting) return;
                }
            }
            finally
            {
                // Runs on every exit path, including early returns, so the caller always receives
                // whatever mapping was built.
                threadParam.FilesInOperation = changedFileSpecs;
                if (bProgressMore) threadParam.BeginEndCallback.End();
            }
        }

        /// <summary>
        /// Turns an exception into a user message; the first matching case wins, and otherwise the
        /// generic error text is used.
        /// </summary>
        private static void showEncryptionErrors(Exception ex)
        {
            string sMessage = ErrorHelper.ErrorString(ex);

            ExSPCAPIError speechExecException = ex as ExSPCAPIError;
            // This specific API error code gets a dedicated message, per the existing comment
            // about password-protected ds files.
            if (speechExecException != null && speechExecException.HResult == unchecked((int)0x8004313E))
            {
                // ds files with password are only supported in notebook mode, not in insignio mode
                sMessage = WLStrings.ERR_ENCR_OF_OLYMPUS_DSS_NOT_SUPP_IN_DSSPRO_MODE;
            }
            else if (ex.InnerException is UnauthorizedAccessException)
            {
                // Access denied is recognised from the inner exception, because the performer's
                // exceptions wrap the system one.
                sMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
            }
            else if (ex.InnerException is IOException && Marshal.GetHRForException(ex.InnerException) == unchecked((int)0x80070020))
            {
                // An IOException with this HRESULT also counts as access denied, and the inner
                // message is appended in parentheses for detail.
                sMessage = CommonErrorStrings.ERROR_ACCESS_TO_THE_PATH_DENIED;
                sMessage += Environment.NewLine + Environment.NewLine;
                sMessage += "(" + ex.InnerException.Message + ")";
            }

            // Shown from the worker thread through the FormManager helper.
            FormManager.MsgBoxError(sMessage);
        }


        #endregion

    } // class EncryptionHelper

}
