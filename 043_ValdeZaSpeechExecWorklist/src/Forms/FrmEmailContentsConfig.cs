/*
 * Edits the mail contents used for one mail profile or for quick send, held as an XML string, and
 * whether the send dialog shows before each mail. The caller sets the profile name, plug-in ID,
 * QuickSend and MailContentsXML, shows the form, and reads them back after OK. The contents button
 * passes a copy of MailContentsXML to DeliveryUIHelper.I.displayEmailContents and keeps the edited
 * text only when that dialog returns OK. QuickSend has no field of its own: it is stored as the
 * disabled state of the always-display check box. QuickSend and the profile name together decide
 * the heading label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// The contents of the mails the worklist sends (recipients, subject, text) for a mail profile, or for quick
    /// send: "Contents..." opens the delivery plug-in's send dialog, whose settings become <see cref="MailContentsXML"/>;
    /// and whether that dialog shows before each mail.
    /// </summary>
    internal class FrmEmailContentsConfig : FrmBase
    {
        private readonly Label lblProfile;
        private readonly Button btnContents;
        private readonly CheckBox chkAlwaysDisplay;
        private readonly Button btnOK;
        private readonly Button btnCancel;
        /// <summary>
        /// Never null, because the setter turns null into "". updateProfileText relies on this for
        /// its Length test.
        /// </summary>
        private string m_profileName = "";

        internal FrmEmailContentsConfig()
        {
            Text = WLStrings.FORM_TITLE_EMAIL_CONTENTS;
            ClientSize = new Size(360, 150);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            lblProfile = new Label { Name = "lblProfile", Location = new Point(12, 12), Size = new Size(336, 20) };
            btnContents = new Button { Name = "btnContents", Text = WLStrings.BUTTON_EMAIL_CONTENTS, Location = new Point(12, 40), Size = new Size(140, 26) };
            btnContents.Click += onContents;
            chkAlwaysDisplay = new CheckBox { Name = "chkAlwaysDisplay", Text = WLStrings.LABEL_ALWAYS_DISPLAY_MAIL_DIALOG, Location = new Point(12, 76), Size = new Size(336, 22) };
            // OK closes with DialogResult.OK directly, with no extra step. The edited XML was
            // already stored by onContents.
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 114), Size = new Size(76, 26) };
            btnCancel = new Button { Name = "btnCancel", Text = ValdeZa.SpeechExec.Common.Resources.CommonStrings.CANCEL, DialogResult = DialogResult.Cancel, Location = new Point(272, 114), Size = new Size(76, 26) };
            Controls.AddRange(new Control[] { lblProfile, btnContents, chkAlwaysDisplay, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Gives the label its text before any property is set. At that point QuickSend is
            // false and the name is empty, so the quick-send heading shows.
            updateProfileText();
        }

        internal string ActiveMailProfileName
        {
            get => m_profileName;
            set
            {
                m_profileName = value ?? "";
                updateProfileText();
            }
        }

        /// <summary>The profile's delivery plug-in; "" for quick send.</summary>
        internal string ActiveMailProfilePluginID { get; set; } = "";

        internal string MailContentsXML { get; set; } = "";

        internal bool AlwaysDisplayMailDialog
        {
            get => chkAlwaysDisplay.Checked;
            set => chkAlwaysDisplay.Checked = value;
        }

        /// <summary>The contents are for quick send (the default mail program); the dialog always shows there.</summary>
        internal bool QuickSend
        {
            get => !chkAlwaysDisplay.Enabled;
            set
            {
                // Disabling the check box is what marks quick send. Its checked value stays as it
                // was and is still returned by AlwaysDisplayMailDialog.
                chkAlwaysDisplay.Enabled = !value;
                updateProfileText();
            }
        }

        private void updateProfileText()
        {
            // For example, name "P1" with QuickSend false gives LABEL_EMAIL_CONTENTS_PROFILE
            // formatted with "P1". QuickSend true or an empty name gives the quick-send text.
            lblProfile.Text = QuickSend || m_profileName.Length == 0 ? WLStrings.LABEL_EMAIL_CONTENTS_QUICK_SEND : string.Format(WLStrings.LABEL_EMAIL_CONTENTS_PROFILE, m_profileName);
        }

        private void onContents(object sender, EventArgs e)
        {
            string xml = MailContentsXML;
            // Quick send passes an empty plug-in ID whatever ActiveMailProfilePluginID holds. xml
            // is a separate variable, so a cancelled dialog leaves MailContentsXML unchanged.
            if (DeliveryUIHelper.I.displayEmailContents(QuickSend ? "" : ActiveMailProfilePluginID, ref xml) == DialogResult.OK)
            {
                MailContentsXML = xml;
            }
        }
    }
}
