/*
 * Opens Dragon API dialogs, either directly over a parent window or hosted inside a modal form
 * whose window handle is handed to the dialog once the form is shown. For the hosted path, the
 * public method stores the dialog, the form and a deferred call, and the inner method subscribes
 * to the wrapper's DialogClosed event and then blocks in ShowDialog. The form's Shown handler runs
 * the deferred call, and the form is closed either by the closed event or by the finally block.
 * The instance fields hold one hosted dialog's state at a time.
 */
using DNSTools;
using ValdeZa.SpeechExec.Recognition.Helpers;
using SpeechExec.Core.UI.WinForms.Forms;
using System;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Recognition.Enums;
using RecognitionState = SpeechExec.Recognition.Common.Enums.RecognitionState;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public class DragonDialogManager
    {
        private FrmCoreBase _modalForm;

        /// <summary>
        /// Deferred dialog call that takes the host window handle as an int; it is set by
        /// OpenDragonDialogWithModalForm and run from the Shown handler.
        /// </summary>
        private Action<int> _dragonAction;
        /// <summary>
        /// Read in the finally block to decide whether to raise a closed event for the add-word and
        /// train-word dialogs.
        /// </summary>
        private DNSTools.DgnDialogConstants _currentDragonDialog;

        public DragonDialogManager()
        {
        }

        /// <summary>
        /// Open Dragon dialog which does not need a form
        /// </summary>
        /// <param name="dialog"></param>
        /// <param name="parent"></param>
        public void OpenDragonDialog(DNSTools.DgnDialogConstants dialog, Form parent)
        {
            _currentDragonDialog = dialog;

            SingletonManager.DragonWrapper.ShowAPIDialog(dialog, parent.Handle.ToInt32(), null);
        }

        /// <summary>
        /// Open Dragon dialog which needs to be used with a form.
        /// The form must have the Handle.ToInt32() variable as parameter.
        /// </summary>
        /// <param name="dialog">Dragon dialog to be opened.</param>
        /// <param name="modalForm">Form which use the Dragon dialog as parameter.</param>
        /// <param name="parentOfModalForm">Which form should show modal form.</param>
        public void OpenDragonDialogWithModalForm(DNSTools.DgnDialogConstants dialog,
                                                         FrmCoreBase modalForm,
                                                         Form parentOfModalForm)
        {
            _currentDragonDialog = dialog;
            _modalForm = modalForm;

            // The handle is supplied later because the modal form's window only exists once it is
            // shown.
            _dragonAction = (x) => SingletonManager.DragonWrapper.ShowAPIDialog(dialog, x, null);

            OpenDragonDialogWithModalFormInner(parentOfModalForm);
        }

        private void OpenDragonDialogWithModalFormInner(Form parentOfModalForm)
        {
            Trace.LogEnter("DragonDialogManager", "OpenDragonDialogWithModalForm");
            try
            {
                // Subscribing before ShowDialog lets a closed event that arrives while the form is
                // up close it.
                SingletonManager.DragonWrapper.AttachDialogClosedWithoutHandler();
                SingletonManager.DragonWrapper.DialogClosed += DragonWrapper_DialogClosed;

                _modalForm.Shown += _modalForm_Shown;

                _modalForm.ShowDialog(parentOfModalForm); //wait until wr_close or KEY_ESCAPE
            }
            catch (Exception ex)
            {
                try
                {
                    // Dragon dialog exceptions show their localized message, and any other
                    // exception shows its raw Message.
                    DragonDlgBaseException dragonDlgException = ex as DragonDlgBaseException;

                    Trace.LogError(ex);
                    MessageBox.Show(parentOfModalForm, dragonDlgException != null ? dragonDlgException.LocalizedMessage : ex.Message,
                                    CommonStrings.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception ex2)
                {
                    // A failure while reporting is only logged, so the finally block still runs.
                    Trace.LogError(ex2);
                }
            }
            finally
            {
                // The closed-event handler may already have closed the form and cleared this field
                // before ShowDialog returned.
                if (_modalForm != null)
                {
                    _modalForm.Shown -= _modalForm_Shown;
                }

                // For add-word and train-word dialogs, the wrapper is made to raise a closed event
                // with state None after the form returns.
                if (_currentDragonDialog == DNSTools.DgnDialogConstants.DGNDLG_AddWord ||
                    _currentDragonDialog == DNSTools.DgnDialogConstants.DGNDLG_TrainWord)
                {
                    SingletonManager.DragonWrapper.SimulateDialogClosedEvent(RecognitionState.None);
                }

                // Also closes the form when ShowDialog threw before it could be closed normally.
                CloseModalForm();
            }
        }

        private void _modalForm_Shown(object sender, EventArgs e)
        {
            _dragonAction(_modalForm.Handle.ToInt32());
        }

        private void DragonWrapper_DialogClosed(RecognitionState state)
        {
            Trace.LogEnter("OnlineViewModel", "DragonWrapper_DialogClosed");

            try
            {
                // Unsubscribing on the first notification keeps later closed events from reaching
                // this instance; failures are swallowed so the form still closes.
                SingletonManager.DragonWrapper.DialogClosed -= DragonWrapper_DialogClosed;
                SingletonManager.DragonWrapper.DetachDialogClosedWithoutHandler();
            }
            catch
            { }

            CloseModalForm();
        }

        private void CloseModalForm()
        {
            Trace.LogEnter("OnlineViewModel", "CloseModalForm");

            if (_modalForm != null)
            {
                // The event can arrive off the UI thread; Invoke reruns this method on the form's
                // thread, and the return stops this call from closing it a second time.
                if (_modalForm.InvokeRequired)
                {
                    _modalForm.Invoke(new Action(CloseModalForm));
                    return;
                }

                _modalForm.Close();
                // Clearing the field turns later calls, such as the one in finally, into no-ops.
                _modalForm = null;
            }
        }

        public void checkDialogDisplayable(DNSTools.DgnDialogConstants dialog)
        {
            SingletonManager.DragonWrapper.CheckDialogAvailable(dialog);
        }
    }
}
