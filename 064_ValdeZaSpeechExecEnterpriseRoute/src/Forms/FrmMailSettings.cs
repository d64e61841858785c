/*
 * Edits the recipients, subject and body of an email warning action in a dialog, and keeps two
 * copies of each value: the committed fields behind the public properties, and the text in the
 * controls. A caller fills the form through the properties or InitControls, which write both
 * copies, and the user then edits only the controls. OK runs ValidateControls; only if it passes
 * does SaveChanges copy the control text into the fields and close with OK. Cancel copies the
 * fields back into the controls. The checkbox panel for selective body content is shown only when
 * the server capabilities report support for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.UICommon.Forms;
using ERA = ValdeZa.SpeechExec.Enterprise.RouterAdmin;
using ERI = ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    public class FrmMailSettings : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {
    // clase name for trace
      private static readonly string CLASS_NAME = "FrmMailSettings";

    #region Fields

      /// <summary>
      /// Committed recipient lists, subject and body. They change only through the property setters
      /// or SaveChanges, so the getters keep returning the last accepted values while the user
      /// types.
      /// </summary>
      private string[] m_slTo;
      private string[] m_slCc;
      private string[] m_slBcc;
      private string m_sSubject;
      private string m_sMailBody;

      private UltraLabel lblSubject;
      private UltraTextEditor txtSubject;
      private UltraButton btnOK;
      private UltraButton btnCancel;
      private UltraGroupBox gbContent;
      private UltraTextEditor txtBody;
      private UltraLabel lblTo;
      private UltraLabel lblCc;
      private UltraLabel lblBcc;
      private ErrorProvider errProvider;
      private IContainer components;
      private UltraComboEditor cmbBcc;
      private UltraComboEditor cmbCc;
      private UltraComboEditor cmbTo;
      private Panel panBodyTextContainer;
      private Panel panBodyTextSettings;
      private CheckBox chkTaskConditionsInBody;
      private CheckBox chkDictFileNamesInBody;
      private CheckBox chkFolderPathsInBody;

    #endregion

    #region Constructor

      /// <summary>
      /// Starts with no recipients, an empty subject and body, and default body settings. The
      /// capability flag sets the checkbox panel's visibility right away, and InitControls may set
      /// it again later.
      /// </summary>
      public FrmMailSettings(RouterServerCapabilities serverCapabilities)
      {
          Trace.LogEnter("FrmMailSettings", "FrmMailSettings");
          InitializeComponent();

          m_slTo = null;
          m_slCc = null;
          m_slBcc = null;
          m_sSubject = "";
          m_sMailBody = "";

          MailBodySettings = MailBodySelectiveContentConstructionSettings.BuildDefault();
          initMailBodyTextVisibility(serverCapabilities.EmailWarningAction_IsBodyTextSelectiveContentConstructionSupported);
          initMailBodyCheckboxes();
      }

      /// <summary>
      /// Copies the current MailBodySettings flags into the three checkboxes. Any exception is
      /// logged and not rethrown, so a failure leaves the checkboxes after the failing one
      /// unchanged.
      /// </summary>
      private void initMailBodyCheckboxes()
      {
          Trace.LogEnterC("", CLASS_NAME, "initMailBodyCheckboxes");
          try
          {
              chkFolderPathsInBody.Checked    = MailBodySettings.FolderPathsInBody;
              chkDictFileNamesInBody.Checked  = MailBodySettings.DictFileNamesInBody;
              chkTaskConditionsInBody.Checked = MailBodySettings.TaskConditionsInBody;
          }
          catch (Exception ex)
          {
              Trace.LogErrorC(ex, "initMailBodyCheckboxes");
          }
      }

    #endregion

    #region Properties

      /// <summary>
      /// Setting a recipient list stores the array and shows it in the combo as one string built by
      /// EMailHelper; Cc and Bcc work the same way. The getter returns the stored array, not the
      /// current combo text.
      /// </summary>
      public string[] To
      {
          get { return m_slTo; }
          set
          {
              m_slTo = value;
              cmbTo.Text = EMailHelper.MakeEmailAddressesString(m_slTo);
          }
      }

      public string[] Cc
      {
          get { return m_slCc; }
          set
          {
              m_slCc = value;
              cmbCc.Text = EMailHelper.MakeEmailAddressesString(m_slCc);
          }
      }

      public string[] Bcc
      {
          get { return m_slBcc; }
          set
          {
              m_slBcc = value;
              cmbBcc.Text = EMailHelper.MakeEmailAddressesString(m_slBcc);
          }
      }

      public string Subject
      {
          get { return m_sSubject; }
          // The chained assignment stores the value in the field first and then shows the same
          // value in the text box.
          set { txtSubject.Text = m_sSubject = value; }
      }

      public string MailBody
      {
          get { return m_sMailBody; }
          set { txtBody.Text = m_sMailBody = value; }
      }

      /// <summary>
      /// Replaced by InitControls from the task and by SaveChanges from the checkboxes; Cancel
      /// restores the checkboxes from it.
      /// </summary>
      public MailBodySelectiveContentConstructionSettings MailBodySettings { get; private set; }

    #endregion

    #region Event handlers

      private void FrmMailSettings_Load(object sender, EventArgs e)
      {
          Trace.LogEnter("FrmMailSettings", "FrmMailSettings_Load");

          // Items are cleared before refilling, so each load starts from the history alone.
          cmbTo.Items.Clear();
          cmbCc.Items.Clear();
          cmbBcc.Items.Clear();

          // Only the To list gets a leading empty entry; Cc and Bcc start directly with the
          // history.
          cmbTo.Items.Add("");

          // Each history address is offered in all three combos, in the order it is returned.
          string[] history = EmailHistoryHelper.LoadEmailHistory();
          for (int i = 0; i < history.Length; i++)
          {
              cmbTo.Items.Add(history[i]);
              cmbCc.Items.Add(history[i]);
              cmbBcc.Items.Add(history[i]);
          }
      }

      /// <summary>
      /// btnOK has no DialogResult of its own. The dialog therefore stays open with error icons
      /// when validation fails, and closes only when DialogResult is set here.
      /// </summary>
      private void btnOK_Click(object sender, EventArgs e)
      {
          Trace.LogEnter("FrmMailSettings", "btnOK_Click");
          if (ValidateControls())
          {
              SaveChanges();
              DialogResult = DialogResult.OK;
          }
      }

      /// <summary>
      /// The form closes with Cancel through the button's designer DialogResult. This handler only
      /// makes the controls match the committed values again.
      /// </summary>
      private void btnCancel_Click(object sender, EventArgs e)
      {
          Trace.LogEnter("FrmMailSettings", "btnCancel_Click");
          ResetChanges();
      }

    #endregion

    #region Methods

      /// <summary>
      /// To must hold at least one address, and every listed address in To, Cc and Bcc must pass
      /// StringHelper.IsEmailFormat; Cc and Bcc may be empty. All three fields are checked, so
      /// every bad field gets an icon at once, but within one field the loop stops at the first bad
      /// address. Example: To empty and Cc holding one bad address marks both combos and returns
      /// false.
      /// </summary>
      private bool ValidateControls()
      {
          Trace.LogEnter("FrmMailSettings", "ValidateControls");

          bool hasError = false;
          string[] toAddresses = EMailHelper.ReadEmailAddresses(cmbTo.Text);
          string[] ccAddresses = EMailHelper.ReadEmailAddresses(cmbCc.Text);
          string[] bccAddresses = EMailHelper.ReadEmailAddresses(cmbBcc.Text);

          // Clears icons left from an earlier failed attempt before new errors are set.
          errProvider.Clear();

          if (toAddresses.Length == 0)
          {
              hasError = true;
              errProvider.SetError(cmbTo, RouterStrings.ErrorMandatoryFieldCannotBeEmpty);
              errProvider.SetIconAlignment(cmbTo, ErrorIconAlignment.MiddleLeft);
          }
          else
          {
              foreach (string address in toAddresses)
              {
                  if (!StringHelper.IsEmailFormat(address))
                  {
                      errProvider.SetError(cmbTo, RouterStrings.ErrorInvalidEmailRecipient);
                      errProvider.SetIconAlignment(cmbTo, ErrorIconAlignment.MiddleLeft);
                      hasError = true;
                      break;
                  }
              }
          }

          if (ccAddresses.Length != 0)
          {
              foreach (string address in ccAddresses)
              {
                  if (!StringHelper.IsEmailFormat(address))
                  {
                      errProvider.SetError(cmbCc, RouterStrings.ErrorInvalidEmailRecipient);
                      errProvider.SetIconAlignment(cmbCc, ErrorIconAlignment.MiddleLeft);
                      hasError = true;
                      break;
                  }
              }
          }

          if (bccAddresses.Length != 0)
          {
              foreach (string address in bccAddresses)
              {
                  if (!StringHelper.IsEmailFormat(address))
                  {
                      errProvider.SetError(cmbBcc, RouterStrings.ErrorInvalidEmailRecipient);
                      errProvider.SetIconAlignment(cmbBcc, ErrorIconAlignment.MiddleLeft);
                      hasError = true;
                      break;
                  }
              }
          }

          return !hasError;
      }

      /// <summary>
      /// Reparses the combo text instead of reusing the arrays from ValidateControls. It builds a
      /// new settings object, so the object handed out earlier is not modified.
      /// </summary>
      private void SaveChanges()
      {
          Trace.LogEnter("FrmMailSettings", "SaveChanges");

          m_slTo = EMailHelper.ReadEmailAddresses(cmbTo.Text);
          m_slCc = EMailHelper.ReadEmailAddresses(cmbCc.Text);
          m_slBcc = EMailHelper.ReadEmailAddresses(cmbBcc.Text);
          m_sSubject = txtSubject.Text;
          m_sMailBody = txtBody.Text;

          MailBodySettings = new MailBodySelectiveContentConstructionSettings
          {
              DictFileNamesInBody  = chkDictFileNamesInBody.Checked,
              FolderPathsInBody    = chkFolderPathsInBody.Checked,
              TaskConditionsInBody = chkTaskConditionsInBody.Checked
          };
      }

      private void ResetChanges()
      {
          Trace.LogEnter("FrmMailSettings", "ResetChanges");

          cmbTo.Text = EMailHelper.MakeEmailAddressesString(m_slTo);
          cmbCc.Text = EMailHelper.MakeEmailAddressesString(m_slCc);
          cmbBcc.Text = EMailHelper.MakeEmailAddressesString(m_slBcc);
          txtSubject.Text = m_sSubject;
          txtBody.Text = m_sMailBody;

          // The checkboxes come back from MailBodySettings, which is replaced only by OK or
          // InitControls.
          resetMailBodyCheckboxes();

          // Removes error icons left from a rejected OK attempt.
          errProvider.Clear();
      }

      private void resetMailBodyCheckboxes()
      {
          Trace.LogEnterC("", CLASS_NAME, "resetMailBodyCheckboxes");
          try
          {
              // Logs whether MailBodySettings is null before it is read; a null value throws
              // inside the try and is only logged.
              Trace.LogC(string.Format("MailBodySettings null? {0}", MailBodySettings == null), "resetMailBodyCheckboxes");
              chkDictFileNamesInBody.Checked  = MailBodySettings.DictFileNamesInBody;
              chkFolderPathsInBody.Checked    = MailBodySettings.FolderPathsInBody;
              chkTaskConditionsInBody.Checked = MailBodySettings.TaskConditionsInBody;
          }
          catch (Exception ex)
          {
              Trace.LogErrorC(ex, "resetMailBodyCheckboxes");
          }
      }

      /// <summary>
      /// Loads an existing email warning action into the form. The property setters fill both the
      /// fields and the controls; then the body settings are derived from the task and the server
      /// capability and mirrored into the checkboxes.
      /// </summary>
      internal void InitControls(EmailWarningAction emailWarningAction, ITask task, RouterServerCapabilities serverCapabilities)
      {
          Trace.LogEnterC("", CLASS_NAME, "InitControls");

          To = emailWarningAction.RecipientAddresses;
          Cc = emailWarningAction.RecipientCCAddresses;
          Bcc = emailWarningAction.RecipientBCCAddresses;
          Subject = emailWarningAction.EmailSubject;
          MailBody = emailWarningAction.EmailBodyText;

          // Selective mail body
          bool isBodyTextSelectiveContentConstructionSupportedByServer = serverCapabilities.EmailWarningAction_IsBodyTextSelectiveContentConstructionSupported;

          var mailBodySettings = MailBodySelectiveContentConstructionSettings.CreateMailBodySettings(
              isBodyTextSelectiveContentConstructionSupportedByServer, task);

          initMailBodyTextVisibility(isBodyTextSelectiveContentConstructionSupportedByServer);
          panBodyTextSettings.Visible = isBodyTextSelectiveContentConstructionSupportedByServer;

          MailBodySettings = mailBodySettings;

          chkDictFileNamesInBody.Checked      = mailBodySettings.DictFileNamesInBody;
          chkFolderPathsInBody.Checked        = mailBodySettings.FolderPathsInBody;
          chkTaskConditionsInBody.Checked     = mailBodySettings.TaskConditionsInBody;
      }

      /// <summary>
      /// Shows or hides only the checkbox panel; the body text box stays visible either way.
      /// </summary>
      private void initMailBodyTextVisibility(bool isBodyTextSelectiveContentConstructionSupportedByServer)
      {
          Trace.LogEnterC(string.Format("{0}", isBodyTextSelectiveContentConstructionSupportedByServer), CLASS_NAME, "initMailBodyTextVisibility");
          panBodyTextSettings.Visible
              = isBodyTextSelectiveContentConstructionSupportedByServer;
      }

    #endregion

    #region Dispose

      /// <summary>
      /// Disposes the designer container, which owns errProvider, only on an explicit dispose; the
      /// base class then releases the form.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          Trace.LogEnter("SendMailDlg", "Dispose", "{0}", disposing);

          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

    #endregion

    #region Windows Form Designer generated code

      /// <summary>
      /// Designer-built layout: texts and positions come from the form's resources. Enter maps to
      /// btnOK and Escape to btnCancel, and the Load handler and both Click handlers are wired
      /// here.
      /// </summary>
      private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMailSettings));
          Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
          this.lblSubject = new Infragistics.Win.Misc.UltraLabel();
          this.txtSubject = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.btnOK = new Infragistics.Win.Misc.UltraButton();
          this.btnCancel = new Infragistics.Win.Misc.UltraButton();
          this.gbContent = new Infragistics.Win.Misc.UltraGroupBox();
          this.txtBody = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
          this.lblTo = new Infragistics.Win.Misc.UltraLabel();
          this.lblCc = new Infragistics.Win.Misc.UltraLabel();
          this.lblBcc = new Infragistics.Win.Misc.UltraLabel();
          this.errProvider = new System.Windows.Forms.ErrorProvider(this.components);
          this.cmbTo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
          this.cmbCc = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
          this.cmbBcc = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
          this.panBodyTextContainer = new System.Windows.Forms.Panel();
          this.panBodyTextSettings = new System.Windows.Forms.Panel();
          this.chkTaskConditionsInBody = new System.Windows.Forms.CheckBox();
          this.chkDictFileNamesInBody = new System.Windows.Forms.CheckBox();
          this.chkFolderPathsInBody = new System.Windows.Forms.CheckBox();
          ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.gbContent)).BeginInit();
          this.gbContent.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.txtBody)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.cmbTo)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.cmbCc)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.cmbBcc)).BeginInit();
          this.panBodyTextContainer.SuspendLayout();
          this.panBodyTextSettings.SuspendLayout();
          this.SuspendLayout();
          // 
          // lblSubject
          // 
          resources.ApplyResources(this.lblSubject, "lblSubject");
          this.lblSubject.Name = "lblSubject";
          // 
          // txtSubject
          // 
          resources.ApplyResources(this.txtSubject, "txtSubject");
          this.txtSubject.Name = "txtSubject";
          // 
          // btnOK
          // 
          resources.ApplyResources(this.btnOK, "btnOK");
          this.btnOK.Name = "btnOK";
          this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
          // 
          // btnCancel
          // 
          resources.ApplyResources(this.btnCancel, "btnCancel");
          this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.btnCancel.Name = "btnCancel";
          this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
          // 
          // gbContent
          // 
          appearance1.BackColor = System.Drawing.Color.Transparent;
          resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
          resources.ApplyResources(appearance1, "appearance1");
          appearance1.ForceApplyResources = "FontData|";
          this.gbContent.Appearance = appearance1;
          this.gbContent.Controls.Add(this.txtBody);
          resources.ApplyResources(this.gbContent, "gbContent");
          this.gbContent.Name = "gbContent";
          this.gbContent.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
          // 
          // txtBody
          // 
          resources.ApplyResources(this.txtBody, "txtBody");
          this.txtBody.Name = "txtBody";
          // 
          // lblTo
          // 
          resources.ApplyResources(this.lblTo, "lblTo");
          this.lblTo.Name = "lblTo";
          // 
          // lblCc
          // 
          resources.ApplyResources(this.lblCc, "lblCc");
          this.lblCc.Name = "lblCc";
          // 
          // lblBcc
          // 
          resources.ApplyResources(this.lblBcc, "lblBcc");
          this.lblBcc.Name = "lblBcc";
          // 
          // errProvider
          // 
          this.errProvider.ContainerControl = this;
          // 
          // cmbTo
          // 
          resources.ApplyResources(this.cmbTo, "cmbTo");
          this.cmbTo.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
          this.cmbTo.Name = "cmbTo";
          // 
          // cmbCc
          // 
          resources.ApplyResources(this.cmbCc, "cmbCc");
          this.cmbCc.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
          this.cmbCc.Name = "cmbCc";
          // 
          // cmbBcc
          // 
          resources.ApplyResources(this.cmbBcc, "cmbBcc");
          this.cmbBcc.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
          this.cmbBcc.Name = "cmbBcc";
          // 
          // panBodyTextContainer
          // 
          resources.ApplyResources(this.panBodyTextContainer, "panBodyTextContainer");
          this.panBodyTextContainer.Controls.Add(this.gbContent);
          this.panBodyTextContainer.Controls.Add(this.panBodyTextSettings);
          this.panBodyTextContainer.Name = "panBodyTextContainer";
          // 
          // panBodyTextSettings
          // 
          this.panBodyTextSettings.Controls.Add(this.chkTaskConditionsInBody);
          this.panBodyTextSettings.Controls.Add(this.chkDictFileNamesInBody);
          this.panBodyTextSettings.Controls.Add(this.chkFolderPathsInBody);
          resources.ApplyResources(this.panBodyTextSettings, "panBodyTextSettings");
          this.panBodyTextSettings.Name = "panBodyTextSettings";
          // 
          // chkTaskConditionsInBody
          // 
          resources.ApplyResources(this.chkTaskConditionsInBody, "chkTaskConditionsInBody");
          this.chkTaskConditionsInBody.Name = "chkTaskConditionsInBody";
          this.chkTaskConditionsInBody.UseVisualStyleBackColor = true;
          // 
          // chkDictFileNamesInBody
          // 
          resources.ApplyResources(this.chkDictFileNamesInBody, "chkDictFileNamesInBody");
          this.chkDictFileNamesInBody.Name = "chkDictFileNamesInBody";
          this.chkDictFileNamesInBody.UseVisualStyleBackColor = true;
          // 
          // chkFolderPathsInBody
          // 
          resources.ApplyResources(this.chkFolderPathsInBody, "chkFolderPathsInBody");
          this.chkFolderPathsInBody.Name = "chkFolderPathsInBody";
          this.chkFolderPathsInBody.UseVisualStyleBackColor = true;
          // 
          // FrmMailSettings
          // 
          this.AcceptButton = this.btnOK;
          resources.ApplyResources(this, "$this");
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.White;
          this.CancelButton = this.btnCancel;
          this.Controls.Add(this.panBodyTextContainer);
          this.Controls.Add(this.cmbBcc);
          this.Controls.Add(this.cmbCc);
          this.Controls.Add(this.cmbTo);
          this.Controls.Add(this.lblBcc);
          this.Controls.Add(this.lblCc);
          this.Controls.Add(this.lblTo);
          this.Controls.Add(this.btnCancel);
          this.Controls.Add(this.btnOK);
          this.Controls.Add(this.txtSubject);
          this.Controls.Add(this.lblSubject);
          this.Name = "FrmMailSettings";
          this.Load += new System.EventHandler(this.FrmMailSettings_Load);
          ((System.ComponentModel.ISupportInitialize)(this.txtSubject)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.gbContent)).EndInit();
          this.gbContent.ResumeLayout(false);
          this.gbContent.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.txtBody)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.cmbTo)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.cmbCc)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.cmbBcc)).EndInit();
          this.panBodyTextContainer.ResumeLayout(false);
          this.panBodyTextSettings.ResumeLayout(false);
          this.panBodyTextSettings.PerformLayout();
          this.ResumeLayout(false);
          this.PerformLayout();
      }

    #endregion
  }
}
