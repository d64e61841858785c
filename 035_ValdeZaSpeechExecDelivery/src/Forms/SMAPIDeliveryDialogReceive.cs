/*
 * Read-only dialog that shows one received mail: the sender, the receive time, the To, Cc and Bcc
 * recipient lists, the subject, the body text and the history. Callers fill in the values through
 * the properties, which only store them in fields. TransferSettingsToControls then copies them
 * into the read-only text boxes, so the controls stay unchanged until that call. Initialize puts
 * every value back to the constructor's defaults so one instance can be reused for another mail.
 * The single Close button returns DialogResult.OK and acts as both the accept and the cancel
 * button, so Enter and Escape close the dialog the same way.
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

    public class SMAPIDeliveryDialogReceive : FrmBase
    {
        /// <summary>
        /// Backing fields hold the mail values between the property setters and
        /// TransferSettingsToControls; they are never read back from the controls.
        /// </summary>
        private string m_sSenderAddress;
        /// <summary>
        /// Defaults to the moment the dialog was built or last reset, so that time is shown if the
        /// caller never sets Received.
        /// </summary>
        private DateTime m_dtReceived;
        /// <summary>
        /// Recipient arrays start as null rather than empty, and
        /// EMailHelper.MakeEmailAddressesString receives them as they are.
        /// </summary>
        private string[] m_slTo;
        private string[] m_slCc;
        private string[] m_slBcc;
        private string m_sSubject;
        private string m_sMailBody;
        private string m_sHistory;
        private Label lblSenderAddress;
        private TextBox editSenderAddress;
        private Label lblTo;
        private Label lblCc;
        private Label lblBcc;
        private Label lblSubject;
        private TextBox editHistory;
        private Label lblHistory;
        private Label lblMessage;
        private Label lblReceived;
        private TextBox editReceived;
        private TextBox editTo;
        private TextBox editCc;
        private TextBox editBcc;
        private TextBox editSubject;
        private TextBox editBodyText;
        private Button btnClose;
        private Button btnHelp;
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SMAPIDeliveryDialogReceive()
        {
            Trace.LogEnter("SMAPIDeliveryDialogReceive", "SMAPIDeliveryDialogReceive");

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // These are the same defaults that Initialize restores later.
            m_sSenderAddress = "";
            m_dtReceived = DateTime.Now;
            m_slTo = null;
            m_slCc = null;
            m_slBcc = null;
            m_sSubject = "";
            m_sMailBody = "";
            m_sHistory = "";

            // HelpID is set only here; Initialize leaves it unchanged.
            HelpID = 55;

        }


        /// <summary>
        /// Resets the stored values only; the controls keep their old text until
        /// TransferSettingsToControls runs again.
        /// </summary>
        public void Initialize()
        {
            Trace.LogEnter("SMAPIDeliveryDialogReceive", "Initialize");

            m_sSenderAddress = "";
            m_dtReceived = DateTime.Now;
            m_slTo = null;
            m_slCc = null;
            m_slBcc = null;
            m_sSubject = "";
            m_sMailBody = "";
            m_sHistory = "";
        }


        /// <summary>
        /// One-way copy from the fields into the controls; call it after setting the properties and
        /// before showing the dialog.
        /// </summary>
        public void TransferSettingsToControls()
        {
            Trace.LogEnter("SMAPIDeliveryDialogReceive", "TransferSettingsToControls");

            editSenderAddress.Text = m_sSenderAddress;
            // The parameterless DateTime.ToString() is used, so the text follows the current
            // culture's general date and time pattern.
            editReceived.Text      = m_dtReceived.ToString();
            // Each recipient array is turned into one string by EMailHelper before it fills its
            // box.
            editTo.Text            = EMailHelper.MakeEmailAddressesString(m_slTo);
            editCc.Text            = EMailHelper.MakeEmailAddressesString(m_slCc);
            editBcc.Text           = EMailHelper.MakeEmailAddressesString(m_slBcc);
            editSubject.Text       = m_sSubject;
            editBodyText.Text      = m_sMailBody;
            editHistory.Text       = m_sHistory;

        }


        /// <summary>
        /// Setters only store the value; nothing reaches the form until TransferSettingsToControls.
        /// </summary>
        public string SenderAddress
        {
          get { return m_sSenderAddress; }
          set { m_sSenderAddress = value; }
        }

        public DateTime Received
        {
          get { return m_dtReceived; }
          set { m_dtReceived = value; }
        }

        /// <summary>
        /// The caller's array reference is kept as given, so changes to that array before the next
        /// transfer show up in the box.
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
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("SMAPIDeliveryDialogReceive", "Dispose", "{0}", disposing);

            // components is disposed only when it is non-null, and base.Dispose runs in every case
            // so the form's own controls are released.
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof (SMAPIDeliveryDialogReceive));
      lblSenderAddress = new Label();
      editSenderAddress = new TextBox();
      lblTo = new Label();
      lblCc = new Label();
      lblBcc = new Label();
      lblSubject = new Label();
      editBodyText = new TextBox();
      editHistory = new TextBox();
      lblHistory = new Label();
      lblMessage = new Label();
      lblReceived = new Label();
      editReceived = new TextBox();
      editTo = new TextBox();
      editCc = new TextBox();
      editBcc = new TextBox();
      editSubject = new TextBox();
      btnClose = new Button();
      btnHelp = new Button();
      SuspendLayout();
      // 
      // lblSenderAddress
      // 
      resources.ApplyResources(lblSenderAddress, "lblSenderAddress");
      lblSenderAddress.Name = "lblSenderAddress";
      // 
      // editSenderAddress
      // 
      resources.ApplyResources(editSenderAddress, "editSenderAddress");
      editSenderAddress.Name = "editSenderAddress";
      editSenderAddress.ReadOnly = true;
      // 
      // lblTo
      // 
      resources.ApplyResources(lblTo, "lblTo");
      lblTo.Name = "lblTo";
      // 
      // lblCc
      // 
      resources.ApplyResources(lblCc, "lblCc");
      lblCc.Name = "lblCc";
      // 
      // lblBcc
      // 
      resources.ApplyResources(lblBcc, "lblBcc");
      lblBcc.Name = "lblBcc";
      // 
      // lblSubject
      // 
      resources.ApplyResources(lblSubject, "lblSubject");
      lblSubject.Name = "lblSubject";
      // 
      // editBodyText
      // 
      resources.ApplyResources(editBodyText, "editBodyText");
      editBodyText.Name = "editBodyText";
      editBodyText.ReadOnly = true;
      editBodyText.ScrollBars = ScrollBars.Both;
      // 
      // editHistory
      // 
      resources.ApplyResources(editHistory, "editHistory");
      editHistory.Name = "editHistory";
      editHistory.ReadOnly = true;
      // 
      // lblHistory
      // 
      resources.ApplyResources(lblHistory, "lblHistory");
      lblHistory.Name = "lblHistory";
      // 
      // lblMessage
      // 
      resources.ApplyResources(lblMessage, "lblMessage");
      lblMessage.Name = "lblMessage";
      // 
      // lblReceived
      // 
      resources.ApplyResources(lblReceived, "lblReceived");
      lblReceived.Name = "lblReceived";
      // 
      // editReceived
      // 
      resources.ApplyResources(editReceived, "editReceived");
      editReceived.Name = "editReceived";
      editReceived.ReadOnly = true;
      // 
      // editTo
      // 
      resources.ApplyResources(editTo, "editTo");
      editTo.Name = "editTo";
      editTo.ReadOnly = true;
      // 
      // editCc
      // 
      resources.ApplyResources(editCc, "editCc");
      editCc.Name = "editCc";
      editCc.ReadOnly = true;
      // 
      // editBcc
      // 
      resources.ApplyResources(editBcc, "editBcc");
      editBcc.Name = "editBcc";
      editBcc.ReadOnly = true;
      // 
      // editSubject
      // 
      resources.ApplyResources(editSubject, "editSubject");
      editSubject.Name = "editSubject";
      editSubject.ReadOnly = true;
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
      // SMAPIDeliveryDialogReceive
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
      Controls.Add(editReceived);
      Controls.Add(lblReceived);
      Controls.Add(lblMessage);
      Controls.Add(lblHistory);
      Controls.Add(editHistory);
      Controls.Add(editBodyText);
      Controls.Add(lblSubject);
      Controls.Add(lblBcc);
      Controls.Add(lblCc);
      Controls.Add(lblTo);
      Controls.Add(editSenderAddress);
      Controls.Add(lblSenderAddress);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Name = "SMAPIDeliveryDialogReceive";
      ResumeLayout(false);
      PerformLayout();
        }
        #endregion

    }
}
