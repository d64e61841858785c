/*
 * Builds WinForms message boxes telling the user that a particular Dragon dialog is open, and
 * manages one progress form held in _frmProgress. The ProgressForm getter and ShowProgressForm
 * both create that form on demand. ShowProgressForm shows it modally over a parent, and
 * CloseProgressForm closes it and clears the field, so the next use starts with a new instance.
 * Because ShowDialog blocks the caller until the form closes, CloseProgressForm has to be reached
 * from code that runs while the dialog is up.
 */
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.UICommon.Forms;

using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;

using System;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    public class DragonRelatedModalDialogHelper
    {
        /// <summary>
        /// The single progress form shared by the members below. It is null until first use and
        /// null again after CloseProgressForm.
        /// </summary>
        private FrmInitSREngine _frmProgress;

        /// <summary>
        /// Lazily creates the form, so reading this after CloseProgressForm yields a fresh instance
        /// rather than the closed one.
        /// </summary>
        public FrmInitSREngine ProgressForm
        {
            get
            {
                if (_frmProgress != null)
                {
                    return _frmProgress;
                }

                //Create instance if it does not exist
                _frmProgress = new FrmInitSREngine();
                return _frmProgress;
            }
        }

        /// <summary>
        /// Maps a supported dialog constant to its localized name, which becomes the box title and
        /// the format argument of the "in progress" template message; the button reads the
        /// localized Close text. For example, _knowledgebase_voc_dlg gives the vocabulary editor
        /// name as the title. Callers must pass one of the eight constants handled below.
        /// </summary>
        public FrmCloseMessageBox GetModalDialogForDragonDialog(DNSTools.DgnDialogConstants dialog)
        {
            FrmCloseMessageBox modalDialog = new FrmCloseMessageBox();

            modalDialog.ButtonText = CommonStrings.CLOSE;

            //common prefix - one of the dialogs that we are trying to determine
            string dialogName = "Unknown";

            switch (dialog)
            {
                case DNSTools.DgnDialogConstants._knowledgebase_add_unrecognized_word:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_ADDNEWWORD;
                    break;

                case DNSTools.DgnDialogConstants._knowledgebase_voc_dlg:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_VOCABULARY_EDITOR;
                    break;

                case DNSTools.DgnDialogConstants._save_command_file_content_editor:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_COMMAND_BROWSER;
                    break;

                case DNSTools.DgnDialogConstants._automation_edit_custom_commands_mbox:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_MANAGE_CUSTOM_COMMANDS;
                    break;

                case DNSTools.DgnDialogConstants._knowledgebase_open_voc_file:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_VOCABULARY_OPEN;
                    break;

                case DNSTools.DgnDialogConstants._ml_dlg_user_profile_upgrade_wizard:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_USER_PROFILE_UPGRADE_WIZARD;
                    break;

                case DNSTools.DgnDialogConstants._ml_dlg_learn_from_sent_emails:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_LEARN_FROM_SENT_EMAILS;
                    break;

                case DNSTools.DgnDialogConstants._ml_dlg_manage_dictation_sources:
                    dialogName = RecognitionErrorStrings.DRAGON_DIALOG_MANAGE_DICTATION_SOURCES;
                    break;

                // for all other dialogs Dragon SDK is giving error codes - but we are using 
                // only those above - thus throw exception to catch error in development
                default:
                    // The exception leaves the caller with no dialog at all, so an unhandled
                    // constant surfaces immediately instead of showing a box with a generic name.
                    throw new NotImplementedException("Dialog not supported by this method!");
            }

            modalDialog.Title = dialogName;

            string message = string.Format(RecognitionErrorStrings.DRAGON_DIALOG_IN_PROGRESS_TEMPLATE, dialogName);

            modalDialog.Message = message;

            return modalDialog;
        }

        /// <summary>
        /// Reuses the existing form if there is one. It resets its painting state and then blocks
        /// in ShowDialog, owned by parent, until the form is closed.
        /// </summary>
        public void ShowProgressForm(Form parent)
        {
            if (_frmProgress == null)
                _frmProgress = new FrmInitSREngine();

            // This runs on every show, so a reused instance starts from the same state as a new
            // one.
            _frmProgress.ResetPaintings();

            _frmProgress.ShowDialog(parent);
        }

        /// <summary>
        /// Closes the form if it is still alive, and in every case drops the reference, so the next
        /// show or ProgressForm read creates a new form.
        /// </summary>
        public void CloseProgressForm()
        {
            // The IsDisposed check keeps Close from being called on a form that has already been
            // disposed.
            if (_frmProgress != null && !_frmProgress.IsDisposed)
            {
                _frmProgress.Close();
            }

            _frmProgress = null;
        }
    }
}
