/*
 * Shows which dictation a notification concerns and its state, and lists any attachments so the
 * author can copy them into a chosen folder. The caller fills DictationName, DictationState and
 * setAttachments before showing the form, and reads IsDisplayDialogCheckboxChecked afterwards. The
 * flag m_attachmentsSaved ties the steps together: setAttachments clears it when there are files,
 * a finished copy sets it, and while it is false OnClosing raises UnsavedAttachmentsQuery.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// Tells the author that a notification about a dictation arrived: its name and new state, and the mail's
    /// attachments, which the author may save into a folder. Closing with unsaved attachments asks first
    /// (UnsavedAttachmentsQuery); the check box keeps the notifications on.
    /// </summary>
    internal class FrmNewNotifReceived : FrmBase
    {
        private readonly Label lblDictation = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblDictation" };
        private readonly Label lblState = new Label { Dock = DockStyle.Top, Height = 24, Name = "lblState" };
        private readonly ListBox lstAttachments = new ListBox { Dock = DockStyle.Fill, Name = "lstAttachments", Visible = false };
        private readonly Button btnSaveAttachments = new Button { Name = "btnSaveAttachments", Text = "Save attachments", AutoSize = true, Visible = false };
        private readonly CheckBox chkDisplayDialog = new CheckBox { Name = "chkDisplayDialog", Checked = true, AutoSize = true };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
        private string m_receivingPath;
        /// <summary>
        /// Starts true, so a form that never receives attachments closes without asking.
        /// </summary>
        private bool m_attachmentsSaved = true;

        /// <summary>
        /// Receives the closing CancelEventArgs, so a handler that sets Cancel to true keeps the
        /// form open.
        /// </summary>
        internal event CancelEventHandler UnsavedAttachmentsQuery;

        public FrmNewNotifReceived()
        {
            Text = WLStrings.FORM_TITLE_NEW_DICTATION_ARRIVED_NOTIFICATION;
            chkDisplayDialog.Text = WLStrings.FORM_EXPLANATION_NEW_DICTATION_ARRIVED_NOTIFICATION;
            // The right-to-left flow puts btnOK at the right edge, the save button to its left and
            // the check box further left.
            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.Add(btnOK);
            bottom.Controls.Add(btnSaveAttachments);
            bottom.Controls.Add(chkDisplayDialog);
            // Docking is laid out from the last added control back to the first. The bottom panel
            // and lblDictation take their edges first, lblState lands below lblDictation, and
            // lstAttachments, added first, fills what remains.
            Controls.Add(lstAttachments);
            Controls.Add(lblState);
            Controls.Add(lblDictation);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            ClientSize = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;
            btnSaveAttachments.Click += onSaveAttachmentsClick;
        }

        internal string DictationName
        {
            get { return lblDictation.Text; }
            set { lblDictation.Text = value; }
        }

        internal string DictationState
        {
            get { return lblState.Text; }
            set { lblState.Text = value; }
        }

        internal bool IsDisplayDialogCheckboxChecked => chkDisplayDialog.Checked;

        /// <summary>The received attachments (file names in sReceivingPath) that the author may save.</summary>
        internal void setAttachments(string sReceivingPath, string[] attachments)
        {
            m_receivingPath = sReceivingPath;
            lstAttachments.Items.Clear();
            // A null array counts as empty. Items keep the names as given, and the save routine
            // later uses only their file-name part.
            lstAttachments.Items.AddRange((attachments ?? new string[0]).Cast<object>().ToArray());
            lstAttachments.Visible = btnSaveAttachments.Visible = lstAttachments.Items.Count > 0;
            // With no items, the list and the save button are hidden and the form counts as saved.
            // For example, 0 attachments mean no prompt on close, while 2 attachments mean a
            // prompt until they are copied.
            m_attachmentsSaved = lstAttachments.Items.Count == 0;
        }

        private void onSaveAttachmentsClick(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Cancelling the folder choice leaves m_attachmentsSaved unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                foreach (string name in lstAttachments.Items)
                {
                    // The source is m_receivingPath joined with the item's file name, and the copy
                    // keeps that name in the chosen folder, overwriting an existing file. A null
                    // path joins as an empty string, which makes the source relative to the
                    // current directory.
                    File.Copy(Path.Combine(m_receivingPath ?? "", Path.GetFileName(name)), Path.Combine(dialog.SelectedPath, Path.GetFileName(name)), true);
                }
                // Set only after every copy has returned. If one copy throws, the loop stops there
                // and closing still asks.
                m_attachmentsSaved = true;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (!m_attachmentsSaved)
            {
                // With no handler attached nothing cancels, so the form closes even with unsaved
                // attachments.
                UnsavedAttachmentsQuery?.Invoke(this, e);
            }
            base.OnClosing(e);
        }
    }
}
