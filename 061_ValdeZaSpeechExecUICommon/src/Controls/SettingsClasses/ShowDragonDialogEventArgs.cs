using ValdeZa.SpeechExec.Recognition.Dragon;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    /// <summary>
    /// Request for the host to open an engine dialog. The dialog and its modality are fixed at
    /// construction; the profile to open is set afterwards.
    /// </summary>
    public class ShowDragonDialogEventArgs
    {
        protected DNSTools.DgnDialogConstants _Dialog;

        /// <summary>
        /// dialog to show
        /// </summary>
        public DNSTools.DgnDialogConstants Dialog { get { return _Dialog; }}

        protected bool _IsModal;

        /// <summary>
        /// indicates if dialog should be shown in a modal or non-modal way
        /// </summary>
        public bool IsModal { get { return _IsModal; } }

        protected DragonProfile _DragonProfile;

        /// <summary>
        /// Null unless the sender sets it; the page always does before raising the event.
        /// </summary>
        public DragonProfile DragonProfileToOpen { get { return _DragonProfile; } set { _DragonProfile = value; } }

        public ShowDragonDialogEventArgs(DNSTools.DgnDialogConstants Dialog, bool IsModal)
        {
            _Dialog = Dialog;
            _IsModal = IsModal;
        }
    }
}
