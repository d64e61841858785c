/*
 * Read-only dialog that shows one sent mail: the send time, the To, Cc and Bcc recipient lists,
 * the subject, the body text and the history, with no sender field. Values arrive through the
 * properties, which only store them. TransferSettingsToControls then copies them into the
 * read-only text boxes, so it must run after the properties are set and before the form is shown.
 * Initialize restores the constructor's defaults for reuse. The Close button returns
 * DialogResult.OK as both the accept and the cancel button, and the Load handler wired in
 * InitializeComponent only writes a trace entry.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.Commands;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Delivery.Properties;

using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Delivery.Forms
{

    public class SMAPIDeliveryDialogSend : FrmBase
    {
        /// <summary>
        /// Defaults to the time of construction or of the last Initialize, so an unset
        /// SendTimeStamp shows that moment.
        /// </summary>
        private DateTime m_dtSent;
        /// <summary>
        /// Recipient arrays default to null, not empty, and are passed unchanged to
        /// EMailHelper.MakeEmailAddressesString.
        /// </summary>
        private string[] m_slTo;
        private string[] m_slCc;
        private string[] m_slBcc;
        private string m_sSubject;
        private string m_sMailBody;
        private string m_sHistory;
        private TextBox editSubject;
        private TextBox editBcc;
        private TextBox editCc;
        private TextBox editTo;
        private TextBox editSent;
        private Label lblSent;
        private Label lblMessage;
        private Label lblHistory;
        private TextBox editHistory;
        private Label lblSubject;
        private Label lblBcc;
        private Label lblCc;
        private Label lblTo;
        private TextBox editBodyText;
        private Button btnClose;
        private Button btnHelp;
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SMAPIDeliveryDialogSend()
        {
            Trace.LogEnter("SMAPIDeliveryDialogSend", "SMAPIDeliveryDialogSend");

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_dtSent    = DateTime.Now;
            m_slTo      = null;
            m_slCc      = null;
            m_slBcc     = null;
            m_sSubject  = "";
            m_sMailBody = "";
            m_sHistory  = "";

            // HelpID is set once here, and Initialize does not touch it.
            HelpID = 55;

        }

        /// <summary>
        /// Resets the values only; call TransferSettingsToControls again to refresh what the
        /// controls show.
        /// </summary>
        public void Initialize()
        {
            Trace.LogEnter("SMAPIDeliveryDialogSend", "Initialize");

            m_dtSent    = DateTime.Now;
            m_slTo      = null;
            m_slCc      = null;
            m_slBcc     = null;
            m_sSubject  = "";
            m_sMailBody = "";
            m_sHistory  = "";

        }



        public void TransferSettingsToControls()
        {
            Trace.LogEnter("SMAPIDeliveryDialogSend", "TransferSettingsToControls");

            // Formatted with the parameterless DateTime.ToString(), so the shown text depends on
            // the current culture.
            editSent.Text       = m_dtSent.ToString();
            editTo.Text         = EMailHelper.MakeEmailAddressesString(m_slTo);
            editCc.Text         = EMailHelper.MakeEmailAddressesString(m_slCc);
            editBcc.Text        = EMailHelper.MakeEmailAddressesString(m_slBcc);
            editSubject.Text    = m_sSubject;
            editBodyText.Text   = m_sMailBody;
            editHistory.Text    = m_sHistory;

        }


        /// <summary>
        /// Exposes m_dtSent under the name SendTimeStamp, while the receive dialog uses Received
        /// for its timestamp.
        /// </summary>
        public DateTime SendTimeStamp
        {
          get { return m_dtSent; }
          set { m_dtSent = value; }
        }

        /// <summary>
        /// Stores the caller's array reference, so edits to that array before the next transfer
        /// appear in the box.
        /// </summary>
        public string[] To
        {
          get{ return m_slTo; }
          set{ m_slTo = value; }
        }
        
        
        public string[] Cc
        {
          get { return m_slCc; }
          set { m_slCc = value; }
        }
        
        
        public string[] Bcc
        {
          get { return m_slBcc; }
          set { m_slBcc = value; }
        }
        
        
        public string Subject
        {
          get { return m_sSubject; }
          set { m_sSubject = value; }
        }
        
        public string MailBody
        {
          get { return m_sMailBody; }
          set { m_sMailBody = value; }
        }



        public string History
        {
          get { return m_sHistory; }
          set { m_sHistory = value; }
        }

        /// <summary>
        /// Attached to the Load event in InitializeComponent; it only writes a trace entry and
        /// changes no control.
        /// </summary>
        private void SMAPIDeliveryDialogSend_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("SMAPIDeliveryDialogSend", "SMAPIDeliveryDialogSend_Load");


        }


        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("SMAPIDeliveryDialogSend", "Dispose", "{0}", disposing);

            // components is disposed only when it is non-null, and base.Dispose runs either way so
            // the form's own controls are released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
      ComponentResourceManager resources = new ComponentResourceManager(typeof (SMAPIDeliveryDialogSend));
      editSubject = new TextBox();
      editBcc = new TextBox();
      editCc = new TextBox();
      editTo = new TextBox();
      editSent = new TextBox();
      lblSent = new Label();
      lblMessage = new Label();
      lblHistory = new Label();
      editHistory = new TextBox();
      editBodyText = new TextBox();
      lblSubject = new Label();
      lblBcc = new Label();
      lblCc = new Label();
      lblTo = new Label();
      btnClose = new Button();
      btnHelp = new Button();
      SuspendLayout();
      // 
      // editSubject
      // 
      resources.ApplyResources(editSubject, "editSubject");
      editSubject.Name = "editSubject";
      editSubject.ReadOnly = true;
      // 
      // editBcc
      // 
      resources.ApplyResources(editBcc, "editBcc");
      editBcc.Name = "editBcc";
      editBcc.ReadOnly = true;
      // 
      // editCc
      // 
      resources.ApplyResources(editCc, "editCc");
      editCc.Name = "editCc";
      editCc.ReadOnly = true;
      // 
      // editTo
      // 
      resources.ApplyResources(editTo, "editTo");
      editTo.Name = "editTo";
      editTo.ReadOnly = true;
      // 
      // editSent
      // 
      resources.ApplyResources(editSent, "editSent");
      editSent.Name = "editSent";
      editSent.ReadOnly = true;
      // 
      // lblSent
      // 
      resources.ApplyResources(lblSent, "lblSent");
      lblSent.Name = "lblSent";
      // 
      // lblMessage
      // 
      resources.ApplyResources(lblMessage, "lblMessage");
      lblMessage.Name = "lblMessage";
      // 
      // lblHistory
      // 
      resources.ApplyResources(lblHistory, "lblHistory");
      lblHistory.Name = "lblHistory";
      // 
      // editHistory
      // 
      resources.ApplyResources(editHistory, "editHistory");
      editHistory.Name = "editHistory";
      editHistory.ReadOnly = true;
      // 
      // editBodyText
      // 
      resources.ApplyResources(editBodyText, "editBodyText");
      editBodyText.Name = "editBodyText";
      editBodyText.ReadOnly = true;
      editBodyText.ScrollBars = ScrollBars.Both;
      // 
      // lblSubject
      // 
      resources.ApplyResources(lblSubject, "lblSubject");
      lblSubject.Name = "lblSubject";
      // 
      // lblBcc
      // 
      resources.ApplyResources(lblBcc, "lblBcc");
      lblBcc.Name = "lblBcc";
      // 
      // lblCc
      // 
      resources.ApplyResources(lblCc, "lblCc");
      lblCc.Name = "lblCc";
      // 
      // lblTo
      // 
      resources.ApplyResources(lblTo, "lblTo");
      lblTo.Name = "lblTo";
      // 
      // btnClose
      // 
      btnClose.DialogResult = DialogResult.OK;
      resources.ApplyResources(btnClose, "btnClose");
      btnClose.Name = "btnClose";
      // 
      // btnHelp
      // 
      resources.ApplyResources(btnHelp, "btnHelp");
      btnHelp.Name = "btnHelp";
      // 
      // SMAPIDeliveryDialogSend
      // 
      AcceptButton = btnClose;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnClose;
      Controls.Add(btnHelp);
      Controls.Add(btnClose);
      Controls.Add(editSubject);
      Controls.Add(editBcc);
      Controls.Add(editCc);
      Controls.Add(editTo);
      Controls.Add(editSent);
      Controls.Add(editHistory);
      Controls.Add(editBodyText);
      Controls.Add(lblSent);
      Controls.Add(lblMessage);
      Controls.Add(lblHistory);
      Controls.Add(lblSubject);
      Controls.Add(lblBcc);
      Controls.Add(lblCc);
      Controls.Add(lblTo);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Name = "SMAPIDeliveryDialogSend";
      Load += new EventHandler(SMAPIDeliveryDialogSend_Load);
      ResumeLayout(false);
      PerformLayout();
        }
        #endregion

    }
}
