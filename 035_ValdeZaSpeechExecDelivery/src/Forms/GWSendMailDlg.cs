/*
 * Edits one outgoing message. The owner sets the recipient arrays, subject, body, attachments and
 * mode flags through properties, then calls TransferSettingsToControls to fill the form. After the
 * dialog is shown, TransferControlsToSettings reads the edited values back into the same fields.
 * Addresses are held as string arrays in the fields and as one joined string in each combo box,
 * and EMailHelper converts between the two forms in both directions. An optional
 * MailAddressHistory fills the recipient drop-downs and receives newly typed addresses. There is
 * one address-book control per recipient field, and attachments are edited in a list box with add
 * and remove buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.Common.Utility; 

namespace ValdeZa.SpeechExec.Delivery.Forms
{
  /// <summary>
  /// Summary description for GWSendMailDlg.
  /// </summary>
  public class GWSendMailDlg : ValdeZa.SpeechExec.UICommon.Forms.FrmBase, 
    ValdeZa.SpeechExec.Delivery.Interfaces.ISendDlg
  {
    /// <summary>
    /// Recipient arrays are held here between the two transfer calls. Null means no addresses, and
    /// Initialize resets them to null.
    /// </summary>
    private string[] m_slTo;
    private string[] m_slCc;
    private string[] m_slBcc;
    private string m_sSubject;
    private string m_sMailBody;
    private string[] m_slAttachments;
    /// <summary>
    /// Profile, password and prefix are not shown in any control. They are only passed on to the
    /// DisplayAddressBook handler.
    /// </summary>
    private string m_sMailProfile;
    private string m_sPassword;
    private string m_sAddressPrefix;
    private bool m_bIsPreconfigurationDialog;
    /// <summary>
    /// This field is optional. When it is null, no history is loaded into the drop-downs and
    /// nothing is saved back.
    /// </summary>
    private MailAddressHistory m_oMailAddressHistory;
    private bool m_bIsSendNotificationDialog;
    /// <summary>
    /// Holds the caption from the designer, captured in the constructor so that Initialize can
    /// restore it after a caller has changed Text.
    /// </summary>
    private string m_baseName;

    private System.Windows.Forms.ComboBox editBcc;
    private System.Windows.Forms.ComboBox editCc;
    private System.Windows.Forms.ComboBox editTo;
    private System.Windows.Forms.OpenFileDialog dlgSelectAttachments;
    private System.Windows.Forms.GroupBox gbContent;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Label lblAttachments;
    private System.Windows.Forms.ListBox listAttachments;
    private System.Windows.Forms.TextBox editBodyText;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox editSubject;
    private System.Windows.Forms.Label lblSubject;
    /// <summary>
    /// Each recipient field has its own address-book control. Each control's OkClick handler
    /// overwrites the matching combo box.
    /// </summary>
    private AxGWABLib.AxGWab gwABCc;
    private AxGWABLib.AxGWab gwABBc;
    private AxGWABLib.AxGWab gwABTo;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;


    public GWSendMailDlg() :
      base()
    {
      Trace.LogEnter("GWSendMailDlg", "GWSendMailDlg");
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      HelpID = (int)HelpIDs.HID_DELIVERY_NOVELL_GROUPWISE;
      // This must run after InitializeComponent, because that is where Text gets its designer
      // value of "Send Email".
      m_baseName = this.Text;
    }



    /// <summary>
    /// Initializes the contents of the dialog.
    /// </summary>
    public void Initialize()
    {
      Trace.LogEnter("GWSendMailDlg", "Initialize");
      // Only the message content is cleared here. Profile, password, prefix, both mode flags and
      // the history object keep their values when the dialog is reused.
      m_slTo = null;
      m_slCc = null;
      m_slBcc = null;
      m_sSubject = "";
      m_sMailBody = "";
      m_slAttachments = null;

      this.Text = m_baseName;
    }


    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    public new DialogResult ShowDialog(IWin32Window parent)
    {
      // ShowDialog is declared with new, so it hides the base method rather than overriding it. A
      // call through a plain Form reference reaches the base ShowDialog and skips the icon copy.
      Trace.LogEnter("GWSendMailDlg", "ShowDialog");

      // Set dialog icon to the icon of the main form.
      Form frmParent = parent as Form;
      // The parent is cast to Form only to copy its icon. An owner that is not a Form, or has no
      // icon, leaves the dialog with its own icon.
      if (frmParent != null && frmParent.Icon != null)
      {
        this.Icon = frmParent.Icon;
      }

      return base.ShowDialog(parent);
    }

    /// <summary>
    /// Transfers settings to controls.
    /// </summary>
    public void TransferSettingsToControls()
    {
      Trace.LogEnter("GWSendMailDlg", "TransferSettingsToControls");
      // Fill in the mail address history.
      try
      {
        if (m_oMailAddressHistory != null)
        {
          // The history is reloaded on every call and its entries are appended to the drop-downs.
          // If this line throws, all three lists are skipped and the outer catch logs a warning.
          m_oMailAddressHistory.LoadMailHistory();

          string[] ToAddresses = null;
          int i;

          // Each recipient type has its own try block, so a failure reading one list still lets
          // the other two fill.
          try
          { // To.
            ToAddresses = m_oMailAddressHistory.GetEmailAddressHistory(MailAddressHistory.enEMailAddressType.nTo);
            if (ToAddresses != null)
            {
              for (i = 0; i < ToAddresses.Length; i++)
              {
                editTo.Items.Add(ToAddresses[i]);
              }
            }
          }
          catch { }

          string[] CcAddresses = null;
          try
          { // Cc.
            CcAddresses = m_oMailAddressHistory.GetEmailAddressHistory(MailAddressHistory.enEMailAddressType.nCc);
            if (CcAddresses != null)
            {
              for (i = 0; i < CcAddresses.Length; i++)
              {
                editCc.Items.Add(CcAddresses[i]);
              }
            }
          }
          catch { }

          string[] BccAddresses = null;
          try
          { // Bcc.
            BccAddresses = m_oMailAddressHistory.GetEmailAddressHistory(MailAddressHistory.enEMailAddressType.nBcc);
            if (BccAddresses != null)
            {
              for (i = 0; i < BccAddresses.Length; i++)
              {
                editBcc.Items.Add(BccAddresses[i]);
              }
            }
          }
          catch { }
        }
      }
      catch
      {
        
       Trace.LogWarning("SendMailDlg.TransferSettingsToControls: Reading mail address history has failed.");
      }

      // Each array is joined into one editable string per field. TransferControlsToSettings splits
      // the strings back with ReadEmailAddresses.
      editTo.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(m_slTo);
      editCc.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(m_slCc);
      editBcc.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(m_slBcc);
      editSubject.Text = m_sSubject;
      editBodyText.Text = m_sMailBody;
      // The list is cleared first so that repeated calls do not pile up attachment entries. A null
      // array leaves the list empty.
      listAttachments.Items.Clear();
      if (m_slAttachments != null)
      {
        for (int i=0; i<m_slAttachments.Length; i++)
        {
          listAttachments.Items.Add(m_slAttachments[i]);
        }
      }

      // Enable/disable controls.
      if (IsSendNotificationDialog)
      {
        // In notification mode the recipients can be changed, but subject and body are locked to
        // the values the caller supplied.
        editTo.Enabled = true;
        editCc.Enabled = true;
        editBcc.Enabled = true;
        editSubject.Enabled = false;
        editBodyText.Enabled = false;
      }
      else
      {
        editTo.Enabled = true;
        editCc.Enabled = true;
        editBcc.Enabled = true;
        editSubject.Enabled = true;
        editBodyText.Enabled = true;
      }

      // The address-book controls are enabled only when some handler is subscribed to
      // DisplayAddressBook.
      if (this.DisplayAddressBook != null)
      {
        gwABTo.Enabled = true;
        gwABBc.Enabled = true;
        gwABCc.Enabled = true;
      }
      else
      {
        gwABTo.Enabled = false;
        gwABBc.Enabled = false;
        gwABCc.Enabled = false;
      }

      // Preconfiguration mode locks the attachment list and its buttons. The list still shows
      // whatever Attachments held.
      if (IsPreconfigurationDialog)
      {
        btnAdd.Enabled = false;
        btnRemove.Enabled = false;
        listAttachments.Enabled = false;
      }
      else
      {
        btnAdd.Enabled = true;
        btnRemove.Enabled = true;
        listAttachments.Enabled = true;
      }
    }
    /// <summary>
    /// Transfer controls to settings.
    /// </summary>
    public void TransferControlsToSettings()
    {
      Trace.LogEnter("GWSendMailDlg", "TransferControlsToSettings");
      // The recipient arrays are rebuilt from the typed text every time, replacing whatever the
      // caller had set.
      m_slTo = Common.Utility.EMailHelper.ReadEmailAddresses(editTo.Text);
      m_slCc = Common.Utility.EMailHelper.ReadEmailAddresses(editCc.Text);
      m_slBcc = Common.Utility.EMailHelper.ReadEmailAddresses(editBcc.Text);
      // Save new addresses.
      if (m_oMailAddressHistory != null)
      {
        bool history_changed = false;
        bool changed = false;

        try
        {
          // Empty fields are not added to the history. Each call overwrites changed, so
          // history_changed accumulates the results: if only the Cc add reports a change, the
          // history is still saved once.
          if (editTo.Text.Length > 0)
          {
            m_oMailAddressHistory.AddEmailAddressList(MailAddressHistory.enEMailAddressType.nTo, editTo.Text, out changed);
            if (changed)
              history_changed = true;
          }

          if (editCc.Text.Length > 0)
          {
            m_oMailAddressHistory.AddEmailAddressList(MailAddressHistory.enEMailAddressType.nCc, editCc.Text, out changed);
            if (changed)
              history_changed = true;
          }

          if (editBcc.Text.Length > 0)
          {
            m_oMailAddressHistory.AddEmailAddressList(MailAddressHistory.enEMailAddressType.nBcc, editBcc.Text, out changed);
            if (changed)
              history_changed = true;
          }
          // The history is saved only when at least one add reported a change. Any exception from
          // adding or saving is swallowed, and the subject, body and attachments are still read
          // below.
          if (history_changed)
            m_oMailAddressHistory.SaveMailHistory();
        }
        catch { }
      }

      m_sSubject = editSubject.Text;
      m_sMailBody = editBodyText.Text;

      // Attachments are rebuilt from the list box items. An empty list yields a zero-length array
      // rather than the null that Initialize sets.
      ArrayList oAttachmentList = new ArrayList();
      if (listAttachments.Items.Count > 0)
      {
        for (int i = 0; i < listAttachments.Items.Count; i++)
        {
          oAttachmentList.Add(listAttachments.Items[i].ToString());
        }
      }
      Attachments = oAttachmentList.ToArray(typeof(string)) as string[];
    }

    /// <summary>
    /// Validates the dialog
    /// </summary>
    /// <returns></returns>
    public bool DoValidate()
    {
      Trace.LogEnter("GWSendMailDlg", "DoValidate");

      // No field or control is examined, and the result is always false.
      bool bValidatedOk = false;

      return bValidatedOk;
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string[] To
    {
      get
      {
        return m_slTo;
      }
      set
      {
        m_slTo = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string[] Cc
    {
      get
      {
        return m_slCc;
      }
      set
      {
        m_slCc = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string[] Bcc
    {
      get
      {
        return m_slBcc;
      }
      set
      {
        m_slBcc = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string Subject
    {
      get
      {
        return m_sSubject;
      }
      set
      {
        m_sSubject = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string MailBody
    {
      get
      {
        return m_sMailBody;
      }
      set
      {
        m_sMailBody = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string[] Attachments
    {
      get
      {
        return m_slAttachments;
      }
      set
      {
        m_slAttachments = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string MailProfile
    {
      get
      {
        return m_sMailProfile;
      }
      set
      {
        m_sMailProfile = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string Password
    {
      get
      {
        return m_sPassword;
      }
      set
      {
        m_sPassword = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public string AddressPrefix
    {
      get
      {
        return m_sAddressPrefix;
      }
      set
      {
        m_sAddressPrefix = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public bool IsPreconfigurationDialog
    {
      get
      {
        return m_bIsPreconfigurationDialog;
      }
      set
      {
        m_bIsPreconfigurationDialog = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public MailAddressHistory EmailAddressHistory
    {
      // This property is write-only. It must be set before TransferSettingsToControls for the
      // drop-downs to receive history entries.
      set
      {
        m_oMailAddressHistory = value;
      }
    }

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public bool IsSendNotificationDialog
    {
      get
      {
        return m_bIsSendNotificationDialog;
      }
      set
      {
        m_bIsSendNotificationDialog = value;
      }
    }



    /// <summary>
    /// see ISendDlg
    /// </summary>
    public event DisplayAddressBookCallback DisplayAddressBook;

    /// <summary>
    /// see ISendDlg
    /// </summary>
    public event ChangeNamesToEmailAddressesCallback ChangeNamesToEmailAddresses;

    #region Address book stuff

    /// <summary>
    /// The current text is parsed into arrays and passed by ref, so the handler can replace all
    /// three lists. The lists are then written back as joined strings. Profile, password and prefix
    /// are passed along unchanged.
    /// </summary>
    private void btnAddressBook(object sender, System.EventArgs e)
    {
      Trace.LogEnter("GWSendMailDlg", "btnAddressBook");

      if (DisplayAddressBook != null)
      {
        string[] slTo = Common.Utility.EMailHelper.ReadEmailAddresses(editTo.Text);
        string[] slCc = Common.Utility.EMailHelper.ReadEmailAddresses(editCc.Text);
        string[] slBcc = Common.Utility.EMailHelper.ReadEmailAddresses(editBcc.Text);
        DisplayAddressBook(this, ref slTo, ref slCc, ref slBcc, m_sMailProfile, m_sPassword, m_sAddressPrefix);
        editTo.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(slTo);
        editCc.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(slCc);
        editBcc.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(slBcc);
      }
      else
      {
        Trace.LogWarning("btnAddressBook(): No address book is available.");
      }
    }

    #endregion

    #region Attachment handling stuff

    private void btnAdd_Click(object sender, System.EventArgs e)
    {
      Trace.LogEnter("GWSendMailDlg", "btnAdd_Click");
      
      // Show file dialog.
      dlgSelectAttachments.Filter = "All Files|*.*";
      dlgSelectAttachments.FilterIndex = 1;
      // Only one file is taken per click, because Multiselect is not set on the file dialog. A
      // path that is already listed is not added again.
      if (dlgSelectAttachments.ShowDialog() == DialogResult.OK)
      {
        string sAttachment = dlgSelectAttachments.FileName;
        if (!IsAttachmentAlreadySelected(sAttachment))
        {
          listAttachments.Items.Add(sAttachment);
        }
      }
    }

    private void btnRemove_Click(object sender, System.EventArgs e)
    {
      Trace.LogEnter("GWSendMailDlg", "btnRemove_Click");

      // The selected entries are counted only to return early when none are selected; the list's
      // MultiSimple mode allows several at once.
      int iSel = listAttachments.SelectedIndices.Count;
      if (iSel <= 0)
      {
        // Nothing to do.
        return;
      }

      // The loop walks from the end so that RemoveAt does not shift items that are still to be
      // checked. For example, with items 0, 1 and 2 and items 0 and 2 selected, removing 2 first
      // leaves item 0 still at index 0.
      for (int i=listAttachments.Items.Count - 1; i>=0; i--)
      {
        if (listAttachments.GetSelected(i))
        {
          listAttachments.Items.RemoveAt(i);
        }
      }
    }

    /// <summary>
    /// Both sides are lowercased, so Report.doc and report.DOC count as the same path. The loop
    /// stops at the first match.
    /// </summary>
    private bool IsAttachmentAlreadySelected(string sAttachment)
    {
      Trace.LogEnter("GWSendMailDlg", "IsAttachmentAlreadySelected", "{0}", sAttachment);

      string sAttachmentL = sAttachment.ToLower();
      int cnt = listAttachments.Items.Count;
      int i=0;
      bool bFound = false;
      while (!bFound && (i<cnt))
      {
        if (listAttachments.Items[i].ToString().ToLower() == sAttachmentL)
        {
          bFound = true;
        }
        else
        {
          i++;
        }
      }

      // Return what's been found.
      return bFound;
    }

    #endregion

		private void gwABTo_OkClick(object sender, System.EventArgs e)
		{
			// The result of TargetType with gwToAll is used as the number of selected addresses,
			// and each address is then read by index.
			Trace.LogEnter("GWSendMailDlg", "gwABTo_OkClick");

			try
			{
				// How many addresses were selected.
				int recipientCount = gwABTo.TargetType(GWABLib.TargetTypeConstants.gwToAll); 
				string[] addrs = new string[recipientCount];
				// Read address list.
				for(int i=0; i<recipientCount; i++)
                    addrs[i] = gwABTo.EMailAddress(Convert.ToInt16(i));
                // This replaces the whole To text rather than appending to it.
                editTo.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(addrs); 
			}
			catch(Exception ex)
			{
              // Any failure is logged here, including Convert.ToInt16 throwing for an index above
              // 32767. The To text is left unchanged, because it is assigned only after the loop.
              Trace.LogWarning("Groupwise: Adding To addresses has failed: "+ex.Message+"\r\n"+ex.StackTrace);
			}
		}

		private void gwABCc_OkClick(object sender, System.EventArgs e)
		{
            // This follows the same pattern as the To handler but writes into the Cc field.
            Trace.LogEnter("GWSendMailDlg", "gwABCc_OkClick");

			try
			{
				// How many addresses were selected.
				int recipientCount = gwABCc.TargetType(GWABLib.TargetTypeConstants.gwToAll); 
				string[] addrs = new string[recipientCount];
				// Read address list.
				for(int i=0; i<recipientCount; i++)
                    addrs[i] = gwABCc.EMailAddress(Convert.ToInt16(i));
                editCc.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(addrs); 
			}
			catch(Exception ex)
			{
              Trace.LogWarning("Groupwise: Adding Cc addresses has failed: " + ex.Message + "\r\n" + ex.StackTrace);
			}
		}

		private void gwABBc_OkClick(object sender, System.EventArgs e)
		{
			// This follows the same pattern for Bcc. The control is named gwABBc but fills
			// editBcc.
			Trace.LogEnter("GWSendMailDlg", "gwABBc_OkClick");

			try
			{
				// How many addresses were selected.
				int recipientCount = gwABBc.TargetType(GWABLib.TargetTypeConstants.gwToAll); 
				string[] addrs = new string[recipientCount];
				// Read address list.
				for(int i=0; i<recipientCount; i++)
                    addrs[i] = gwABBc.EMailAddress(Convert.ToInt16(i));
				editBcc.Text = Common.Utility.EMailHelper.MakeEmailAddressesString(addrs); 
			}
			catch(Exception ex)
			{
				Trace.LogWarning("Groupwise: Adding Bcc addresses has failed: "+ex.Message+"\r\n"+ex.StackTrace);
			}

		}

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The designer container is disposed only when disposing is true. base.Dispose runs in both
      // cases.
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GWSendMailDlg));
      this.editBcc = new System.Windows.Forms.ComboBox();
      this.editCc = new System.Windows.Forms.ComboBox();
      this.editTo = new System.Windows.Forms.ComboBox();
      this.dlgSelectAttachments = new System.Windows.Forms.OpenFileDialog();
      this.gbContent = new System.Windows.Forms.GroupBox();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnAdd = new System.Windows.Forms.Button();
      this.lblAttachments = new System.Windows.Forms.Label();
      this.listAttachments = new System.Windows.Forms.ListBox();
      this.editBodyText = new System.Windows.Forms.TextBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.editSubject = new System.Windows.Forms.TextBox();
      this.lblSubject = new System.Windows.Forms.Label();
      this.gwABCc = new AxGWABLib.AxGWab();
      this.gwABBc = new AxGWABLib.AxGWab();
      this.gwABTo = new AxGWABLib.AxGWab();
      this.gbContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gwABCc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gwABBc)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gwABTo)).BeginInit();
      this.SuspendLayout();
      // 
      // editBcc
      // 
      this.editBcc.ItemHeight = 13;
      this.editBcc.Location = new System.Drawing.Point(119, 69);
      this.editBcc.Name = "editBcc";
      this.editBcc.Size = new System.Drawing.Size(352, 21);
      this.editBcc.TabIndex = 5;
      // 
      // editCc
      // 
      this.editCc.ItemHeight = 13;
      this.editCc.Location = new System.Drawing.Point(119, 41);
      this.editCc.Name = "editCc";
      this.editCc.Size = new System.Drawing.Size(352, 21);
      this.editCc.TabIndex = 3;
      // 
      // editTo
      // 
      this.editTo.ItemHeight = 13;
      this.editTo.Location = new System.Drawing.Point(119, 14);
      this.editTo.Name = "editTo";
      this.editTo.Size = new System.Drawing.Size(352, 21);
      this.editTo.TabIndex = 1;
      // 
      // dlgSelectAttachments
      // 
      this.dlgSelectAttachments.Title = "Select attachment";
      // 
      // gbContent
      // 
      this.gbContent.Controls.Add(this.btnRemove);
      this.gbContent.Controls.Add(this.btnAdd);
      this.gbContent.Controls.Add(this.lblAttachments);
      this.gbContent.Controls.Add(this.listAttachments);
      this.gbContent.Controls.Add(this.editBodyText);
      this.gbContent.Location = new System.Drawing.Point(11, 143);
      this.gbContent.Name = "gbContent";
      this.gbContent.Size = new System.Drawing.Size(472, 300);
      this.gbContent.TabIndex = 8;
      this.gbContent.TabStop = false;
      this.gbContent.Text = "Text";
      // 
      // btnRemove
      // 
      this.btnRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnRemove.Location = new System.Drawing.Point(384, 256);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.TabIndex = 13;
      this.btnRemove.Text = "&Remove";
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnAdd
      // 
      this.btnAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnAdd.Location = new System.Drawing.Point(384, 224);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.TabIndex = 12;
      this.btnAdd.Text = "&Add...";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // lblAttachments
      // 
      this.lblAttachments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblAttachments.Location = new System.Drawing.Point(12, 200);
      this.lblAttachments.Name = "lblAttachments";
      this.lblAttachments.Size = new System.Drawing.Size(80, 16);
      this.lblAttachments.TabIndex = 10;
      this.lblAttachments.Text = "Attachments:";
      // 
      // listAttachments
      // 
      this.listAttachments.HorizontalScrollbar = true;
      this.listAttachments.Location = new System.Drawing.Point(12, 216);
      this.listAttachments.Name = "listAttachments";
      this.listAttachments.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this.listAttachments.Size = new System.Drawing.Size(352, 69);
      this.listAttachments.TabIndex = 11;
      // 
      // editBodyText
      // 
      this.editBodyText.Location = new System.Drawing.Point(12, 20);
      this.editBodyText.Multiline = true;
      this.editBodyText.Name = "editBodyText";
      this.editBodyText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.editBodyText.Size = new System.Drawing.Size(448, 164);
      this.editBodyText.TabIndex = 9;
      this.editBodyText.Text = "";
      // 
      // btnHelp
      // 
      this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnHelp.Location = new System.Drawing.Point(408, 455);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.TabIndex = 16;
      this.btnHelp.Text = "Help";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnCancel.Location = new System.Drawing.Point(331, 455);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(72, 24);
      this.btnCancel.TabIndex = 15;
      this.btnCancel.Text = "Cancel";
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.btnOK.Location = new System.Drawing.Point(251, 455);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(72, 24);
      this.btnOK.TabIndex = 14;
      this.btnOK.Text = "OK";

      // 
      // editSubject
      // 
      this.editSubject.Location = new System.Drawing.Point(119, 103);
      this.editSubject.Name = "editSubject";
      this.editSubject.Size = new System.Drawing.Size(352, 20);
      this.editSubject.TabIndex = 7;
      this.editSubject.Text = "";
      // 
      // lblSubject
      // 
      this.lblSubject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblSubject.Location = new System.Drawing.Point(23, 107);
      this.lblSubject.Name = "lblSubject";
      this.lblSubject.Size = new System.Drawing.Size(80, 16);
      this.lblSubject.TabIndex = 6;
      this.lblSubject.Text = "&Subject:";
      // 
      // gwABCc
      // 
      this.gwABCc.Location = new System.Drawing.Point(23, 39);
      this.gwABCc.Name = "gwABCc";
      this.gwABCc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("gwABCc.OcxState")));
      this.gwABCc.RightToLeft = false;
      this.gwABCc.TabIndex = 2;
      this.gwABCc.OkClick += new System.EventHandler(this.gwABCc_OkClick);
      // 
      // gwABBc
      // 
      this.gwABBc.Location = new System.Drawing.Point(23, 67);
      this.gwABBc.Name = "gwABBc";
      this.gwABBc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("gwABBc.OcxState")));
      this.gwABBc.RightToLeft = false;
      this.gwABBc.TabIndex = 4;
      this.gwABBc.OkClick += new System.EventHandler(this.gwABBc_OkClick);
      // 
      // gwABTo
      // 
      this.gwABTo.Location = new System.Drawing.Point(23, 12);
      this.gwABTo.Name = "gwABTo";
      this.gwABTo.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("gwABTo.OcxState")));
      this.gwABTo.RightToLeft = false;
      this.gwABTo.TabIndex = 0;
      this.gwABTo.OkClick += new System.EventHandler(this.gwABTo_OkClick);
      // 
      // GWSendMailDlg
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(494, 491);
      this.Controls.Add(this.gwABCc);
      this.Controls.Add(this.gwABBc);
      this.Controls.Add(this.gwABTo);
      this.Controls.Add(this.editCc);
      this.Controls.Add(this.editTo);
      this.Controls.Add(this.gbContent);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.editSubject);
      this.Controls.Add(this.lblSubject);
      this.Controls.Add(this.editBcc);
      this.Name = "GWSendMailDlg";
      this.Text = "Send Email";
      this.gbContent.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gwABCc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gwABBc)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gwABTo)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
