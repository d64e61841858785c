/*
 * Keeps mail settings in a control that owns three named child controls: a text box for the active
 * mail profile ID, a check box, and a text box for mail contents XML. Each child's name is the
 * wrapper's name plus a fixed suffix, so the children of different wrapper instances can be told
 * apart. Whenever the profile ID text changes, the new text is copied into the associated profile
 * list as its default profile name.
 */
using System;
using System.Windows.Forms;

using SpeechExec.Core.UI.Wpf.Notifications;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.UI;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.AudioManager;
using ValdeZa.SpeechExec.Recognition;


namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Summary description for EmailContentsWrapperControl.
    /// </summary>
    public class EmailContentsWrapperControl : System.Windows.Forms.Control
    {
        private ProfileList m_AssociatedProfileList;

        #region UI Member variables
        
        internal System.Windows.Forms.TextBox ActiveMailProfileID = new TextBox();
        internal System.Windows.Forms.CheckBox AlwaysDisplayMailDialog = new CheckBox();
        internal System.Windows.Forms.TextBox MailContentsXML = new TextBox();

        #endregion

        public EmailContentsWrapperControl(ProfileList AssociatedProfileList, string name)
        {
            Trace.LogEnter("EmailContentsWrapperControl", "EmailContentsWrapperControl");

            m_AssociatedProfileList = AssociatedProfileList;
            // The handler is attached in the constructor, so every later change to the ID text
            // reaches the profile list, whether it comes from code or from binding.
            this.ActiveMailProfileID.TextChanged += new EventHandler(this.ActiveMailProfileID_TextChanged);
            Name = name;
            ActiveMailProfileID.Name = name + "_ActiveMailProfileID";
            AlwaysDisplayMailDialog.Name = name + "_AlwaysDisplayMailDialog";
            MailContentsXML.Name = name + "_MailContentsXML";
        }

        private void ActiveMailProfileID_TextChanged(object sender, System.EventArgs e)
        {
            Trace.LogEnter("EmailContentsWrapperControl", "ActiveMailProfileID_TextChanged");

            // A null profile list is allowed, and text changes are then ignored.
            if (m_AssociatedProfileList != null)
            {
                m_AssociatedProfileList.DefaultProfileName = ActiveMailProfileID.Text;
            }
        }
    }
}
