/*
 * Runs a modal dialog that edits one author profile: the name, the password, an optional
 * destination folder, the default dictation properties, and the filename prefix and counter width
 * for new dictations. A caller sets ExistingFolderItems and ProfileObject, calls Initialize to
 * pick the pro or reduced layout, shows the dialog, and then reads ProfileObject back. The setter
 * clears every control before it loads values, and the getter builds a fresh profile from the
 * controls each time it is read. OK validates the name and the enabled folder, then raises
 * OKButtonClick so the owner can veto before the dialog closes. Editing of the default properties
 * is handed to the owner through the EditUserDefaultDictationProperties event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using SpeechExec.Core.UI.WinForms.Styling;
using SpExec.Common.Profiles;
using SpExec.Core.UI.Resources;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Environment = System.Environment;


namespace ValdeZa.SpeechExec.UICommon.Forms
{
   /// <summary>
   /// Keeps the form hidden from COM clients even if the assembly is COM-visible.
   /// </summary>
   [System.Runtime.InteropServices.ComVisible(false)]
   public class FrmAuthorProfileEditor : FrmBase
   {

      #region Private Members

      /// <summary>
      /// Tooltip on the destination text box, updated by setDestFolderText so the full path can be
      /// read on hover when the box clips it.
      /// </summary>
      private ToolTip m_tt;

      private UltraButton btnOK;
      private UltraButton btnCancel;
      private UltraButton btnHelp;
      private ExecUltraTextEditorCommonStyle txtAuthorName;
      private ExecUltraLabelCommonStyle lblAuthorName;
      private UltraButton btnChangeDestinationFolder;
      private ExecUltraTextEditorCommonStyle txtDestinationFolder;
      private ExecUltraTextEditorCommonStyle txtDecryptionPassword1;
      private ExecUltraLabelCommonStyle lblPwd;
      private ExecUltraLabelCommonStyle lblEmailedDictLocation;
      private UltraButton btnPwd;
      private ExecCheckBoxCommonStyle chkUseDestinationFolder;
      private ExecUltraGroupBoxCommonStyle grpDestinationFolder;
      private ExecUltraGroupBoxCommonStyle grpPassword;
      private ExecUltraLabelCommonStyle lblDictDefaultDictProps;
      private ExecUltraGroupBoxCommonStyle grpDefaultDictProps;
      private UltraButton btnConfigureDefaultDictProps;
      private ExecUltraTextEditorCommonStyle txtDefaultDictProps;
      private UltraButton btnUseWindowsUserName;
      private ExecUltraGroupBoxCommonStyle grpDictNewDictFilename;
      private ExecUltraNumEditorCommonStyle unumDictNewDictCounterLength;
      private ExecUltraLabelCommonStyle lblDictNewDictFilenameExplanation;
      private ExecUltraLabelCommonStyle lblDictNewDictCounterLength;
      private ExecUltraLabelCommonStyle lblDictFilenamePrefix;
      private ExecUltraTextEditorCommonStyle txtDictFilenamePrefix;

      private IContainer components;                                             /// Required designer variable.

      /// <summary>
      /// Key of the profile loaded through the ProfileObject setter, or empty for a new profile;
      /// btnOK_Click passes it as EditedID.
      /// </summary>
      private string m_sEditedProfileID = "";

      /// <summary>
      /// Folders filtered by the ExistingFolderItems setter, or null if none were given, in which
      /// case DestinationFolderItem always returns null.
      /// </summary>
      private FolderItem[] m_existingFolderItems = null;
      /// <summary>
      /// Last destination text already checked by ValidateFolder, so the duplicate-folder warning
      /// appears at most once per path.
      /// </summary>
      private string m_validatedFolderPath = "";
      /// <summary>
      /// Groups the folder checkbox, text box and browse button; created in the constructor and
      /// disposed in Dispose.
      /// </summary>
      private ValdeZa.SpeechExec.UICommon.UIHelper.DictPropIDSelectorHelper _dictPropIDSelectorHelper;

      /// <summary>
      /// Dispose - cleans up resources
      /// </summary>
      /// <remarks>This method is called by the .NET Framework.
      /// Do not call it directly!
      /// </remarks>
      /// <param name="disposing">false if &quot;just&quot; finalizing</param>
      protected override void Dispose(bool disposing)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(Dispose), "{0}", disposing);
         if (disposing)
         {
            _dictPropIDSelectorHelper.Dispose();
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// InitializeComponent
      /// </summary>
      /// <remarks>Contents of this methods can be modified via the
      /// Visual Component Designer</remarks>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAuthorProfileEditor));
         Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
         Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
         btnOK = new UltraButton();
         btnCancel = new UltraButton();
         txtAuthorName = new ExecUltraTextEditorCommonStyle();
         lblAuthorName = new ExecUltraLabelCommonStyle();
         lblPwd = new ExecUltraLabelCommonStyle();
         btnChangeDestinationFolder = new UltraButton();
         txtDestinationFolder = new ExecUltraTextEditorCommonStyle();
         lblEmailedDictLocation = new ExecUltraLabelCommonStyle();
         txtDecryptionPassword1 = new ExecUltraTextEditorCommonStyle();
         btnHelp = new UltraButton();
         btnPwd = new UltraButton();
         chkUseDestinationFolder = new ExecCheckBoxCommonStyle();
         grpDestinationFolder = new ExecUltraGroupBoxCommonStyle();
         grpPassword = new ExecUltraGroupBoxCommonStyle();
         btnConfigureDefaultDictProps = new UltraButton();
         lblDictDefaultDictProps = new ExecUltraLabelCommonStyle();
         grpDefaultDictProps = new ExecUltraGroupBoxCommonStyle();
         txtDefaultDictProps = new ExecUltraTextEditorCommonStyle();
         btnUseWindowsUserName = new UltraButton();
         grpDictNewDictFilename = new ExecUltraGroupBoxCommonStyle();
         unumDictNewDictCounterLength = new ExecUltraNumEditorCommonStyle();
         lblDictNewDictFilenameExplanation = new ExecUltraLabelCommonStyle();
         lblDictNewDictCounterLength = new ExecUltraLabelCommonStyle();
         lblDictFilenamePrefix = new ExecUltraLabelCommonStyle();
         txtDictFilenamePrefix = new ExecUltraTextEditorCommonStyle();
         ((ISupportInitialize)(this.txtAuthorName)).BeginInit();
         ((ISupportInitialize)(this.txtDestinationFolder)).BeginInit();
         ((ISupportInitialize)(this.txtDecryptionPassword1)).BeginInit();
         ((ISupportInitialize)(this.grpDestinationFolder)).BeginInit();
         this.grpDestinationFolder.SuspendLayout();
         ((ISupportInitialize)(this.grpPassword)).BeginInit();
         this.grpPassword.SuspendLayout();
         ((ISupportInitialize)(this.grpDefaultDictProps)).BeginInit();
         this.grpDefaultDictProps.SuspendLayout();
         ((ISupportInitialize)(this.txtDefaultDictProps)).BeginInit();
         ((ISupportInitialize)(this.grpDictNewDictFilename)).BeginInit();
         this.grpDictNewDictFilename.SuspendLayout();
         ((ISupportInitialize)(this.unumDictNewDictCounterLength)).BeginInit();
         ((ISupportInitialize)(this.txtDictFilenamePrefix)).BeginInit();
         this.SuspendLayout();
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
         // 
         // txtAuthorName
         // 
         resources.ApplyResources(this.txtAuthorName, "txtAuthorName");
         this.txtAuthorName.Name = "txtAuthorName";
         this.txtAuthorName.StyleLibraryName = "NEWSTYLESET";
         this.txtAuthorName.StyleSetName = "ULTRATEXTEDITOR";
         // 
         // lblAuthorName
         // 
         resources.ApplyResources(this.lblAuthorName, "lblAuthorName");
         this.lblAuthorName.Name = "lblAuthorName";
         this.lblAuthorName.StyleLibraryName = "NEWSTYLESET";
         this.lblAuthorName.StyleSetName = "ULTRALABEL";
         // 
         // lblPwd
         // 
         resources.ApplyResources(this.lblPwd, "lblPwd");
         this.lblPwd.Name = "lblPwd";
         this.lblPwd.StyleLibraryName = "NEWSTYLESET";
         this.lblPwd.StyleSetName = "ULTRALABEL";
         // 
         // btnChangeDestinationFolder
         // 
         resources.ApplyResources(this.btnChangeDestinationFolder, "btnChangeDestinationFolder");
         this.btnChangeDestinationFolder.Name = "btnChangeDestinationFolder";
         this.btnChangeDestinationFolder.Click += new System.EventHandler(this.btnChangeDestinationFolder_Click);
         // 
         // txtDestinationFolder
         // 
         resources.ApplyResources(this.txtDestinationFolder, "txtDestinationFolder");
         appearance81.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.txtDestinationFolder.Appearance = appearance81;
         this.txtDestinationFolder.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.txtDestinationFolder.Name = "txtDestinationFolder";
         this.txtDestinationFolder.StyleLibraryName = "NEWSTYLESET";
         this.txtDestinationFolder.StyleSetName = "ULTRATEXTEDITOR";
         // 
         // lblEmailedDictLocation
         // 
         resources.ApplyResources(this.lblEmailedDictLocation, "lblEmailedDictLocation");
         this.lblEmailedDictLocation.Name = "lblEmailedDictLocation";
         this.lblEmailedDictLocation.StyleLibraryName = "NEWSTYLESET";
         this.lblEmailedDictLocation.StyleSetName = "ULTRALABEL";
         // 
         // txtDecryptionPassword1
         // 
         resources.ApplyResources(this.txtDecryptionPassword1, "txtDecryptionPassword1");
         this.txtDecryptionPassword1.Name = "txtDecryptionPassword1";
         this.txtDecryptionPassword1.PasswordChar = '*';
         this.txtDecryptionPassword1.StyleLibraryName = "NEWSTYLESET";
         this.txtDecryptionPassword1.StyleSetName = "ULTRATEXTEDITOR";
         // 
         // btnHelp
         // 
         resources.ApplyResources(this.btnHelp, "btnHelp");
         this.btnHelp.Name = "btnHelp";
         // 
         // btnPwd
         // 
         resources.ApplyResources(this.btnPwd, "btnPwd");
         this.btnPwd.Name = "btnPwd";
         this.btnPwd.Click += new System.EventHandler(this.btnPwd_Click);
         // 
         // chkUseDestinationFolder
         // 
         resources.ApplyResources(this.chkUseDestinationFolder, "chkUseDestinationFolder");
         this.chkUseDestinationFolder.ForeColor = System.Drawing.Color.FromArgb(42, 90, 125);
         this.chkUseDestinationFolder.Name = "chkUseDestinationFolder";
         this.chkUseDestinationFolder.CheckedChanged += new System.EventHandler(this.chkUseDestinationFolder_CheckedChanged);
         // 
         // grpDestinationFolder
         // 
         resources.ApplyResources(this.grpDestinationFolder, "grpDestinationFolder");
         this.grpDestinationFolder.Controls.Add(this.btnChangeDestinationFolder);
         this.grpDestinationFolder.Controls.Add(this.txtDestinationFolder);
         this.grpDestinationFolder.Controls.Add(this.lblEmailedDictLocation);
         this.grpDestinationFolder.Controls.Add(this.chkUseDestinationFolder);
         this.grpDestinationFolder.Name = "grpDestinationFolder";
         this.grpDestinationFolder.StyleLibraryName = "NEWSTYLESET";
         this.grpDestinationFolder.StyleSetName = "ULTRAGRPBOX";
         // 
         // grpPassword
         // 
         resources.ApplyResources(this.grpPassword, "grpPassword");
         this.grpPassword.Controls.Add(this.lblPwd);
         this.grpPassword.Controls.Add(this.btnPwd);
         this.grpPassword.Controls.Add(this.txtDecryptionPassword1);
         this.grpPassword.Name = "grpPassword";
         this.grpPassword.StyleLibraryName = "NEWSTYLESET";
         this.grpPassword.StyleSetName = "ULTRAGRPBOX";
         // 
         // btnConfigureDefaultDictProps
         // 
         resources.ApplyResources(this.btnConfigureDefaultDictProps, "btnConfigureDefaultDictProps");
         this.btnConfigureDefaultDictProps.Name = "btnConfigureDefaultDictProps";
         this.btnConfigureDefaultDictProps.Click += new System.EventHandler(this.btnConfigureDefaultDictProps_Click);
         // 
         // lblDictDefaultDictProps
         // 
         resources.ApplyResources(this.lblDictDefaultDictProps, "lblDictDefaultDictProps");
         this.lblDictDefaultDictProps.Name = "lblDictDefaultDictProps";
         this.lblDictDefaultDictProps.StyleLibraryName = "NEWSTYLESET";
         this.lblDictDefaultDictProps.StyleSetName = "ULTRALABEL";
         // 
         // grpDefaultDictProps
         // 
         resources.ApplyResources(this.grpDefaultDictProps, "grpDefaultDictProps");
         this.grpDefaultDictProps.Controls.Add(this.txtDefaultDictProps);
         this.grpDefaultDictProps.Controls.Add(this.lblDictDefaultDictProps);
         this.grpDefaultDictProps.Controls.Add(this.btnConfigureDefaultDictProps);
         this.grpDefaultDictProps.Name = "grpDefaultDictProps";
         this.grpDefaultDictProps.StyleLibraryName = "NEWSTYLESET";
         this.grpDefaultDictProps.StyleSetName = "ULTRAGRPBOX";
         // 
         // txtDefaultDictProps
         // 
         resources.ApplyResources(this.txtDefaultDictProps, "txtDefaultDictProps");
         this.txtDefaultDictProps.Name = "txtDefaultDictProps";
         this.txtDefaultDictProps.StyleLibraryName = "NEWSTYLESET";
         this.txtDefaultDictProps.StyleSetName = "ULTRATEXTEDITOR";
         // 
         // btnUseWindowsUserName
         // 
         resources.ApplyResources(this.btnUseWindowsUserName, "btnUseWindowsUserName");
         this.btnUseWindowsUserName.Name = "btnUseWindowsUserName";
         this.btnUseWindowsUserName.Click += new System.EventHandler(this.btnUseWindowsUserName_Click);
         // 
         // grpDictNewDictFilename
         // 
         resources.ApplyResources(this.grpDictNewDictFilename, "grpDictNewDictFilename");
         this.grpDictNewDictFilename.Controls.Add(this.unumDictNewDictCounterLength);
         this.grpDictNewDictFilename.Controls.Add(this.lblDictNewDictFilenameExplanation);
         this.grpDictNewDictFilename.Controls.Add(this.lblDictNewDictCounterLength);
         this.grpDictNewDictFilename.Controls.Add(this.lblDictFilenamePrefix);
         this.grpDictNewDictFilename.Controls.Add(this.txtDictFilenamePrefix);
         this.grpDictNewDictFilename.Name = "grpDictNewDictFilename";
         this.grpDictNewDictFilename.StyleLibraryName = "NEWSTYLESET";
         this.grpDictNewDictFilename.StyleSetName = "ULTRAGRPBOX";
         // 
         // unumDictNewDictCounterLength
         // 
         resources.ApplyResources(this.unumDictNewDictCounterLength, "unumDictNewDictCounterLength");
         appearance77.BackColor = System.Drawing.Color.White;
         resources.ApplyResources(appearance77.FontData, "appearance1.FontData");
         resources.ApplyResources(appearance77, "appearance1");
         appearance77.ForceApplyResources = "FontData|";
         this.unumDictNewDictCounterLength.Appearance = appearance77;
         this.unumDictNewDictCounterLength.BackColor = System.Drawing.Color.White;
         this.unumDictNewDictCounterLength.MaxValue = 8;
         this.unumDictNewDictCounterLength.MinValue = 1;
         this.unumDictNewDictCounterLength.Name = "unumDictNewDictCounterLength";
         this.unumDictNewDictCounterLength.PromptChar = ' ';
         this.unumDictNewDictCounterLength.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
         this.unumDictNewDictCounterLength.StyleLibraryName = "NEWSTYLESET";
         this.unumDictNewDictCounterLength.StyleSetName = "ULTRANUMEDITOR";
         this.unumDictNewDictCounterLength.TabNavigation = MaskedEditTabNavigation.NextControl;
         this.unumDictNewDictCounterLength.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
         this.unumDictNewDictCounterLength.Value = 3;
         // 
         // lblDictNewDictFilenameExplanation
         // 
         resources.ApplyResources(this.lblDictNewDictFilenameExplanation, "lblDictNewDictFilenameExplanation");
         this.lblDictNewDictFilenameExplanation.Name = "lblDictNewDictFilenameExplanation";
         this.lblDictNewDictFilenameExplanation.StyleLibraryName = "NEWSTYLESET";
         this.lblDictNewDictFilenameExplanation.StyleSetName = "ULTRALABEL";
         // 
         // lblDictNewDictCounterLength
         // 
         resources.ApplyResources(this.lblDictNewDictCounterLength, "lblDictNewDictCounterLength");
         this.lblDictNewDictCounterLength.Name = "lblDictNewDictCounterLength";
         this.lblDictNewDictCounterLength.StyleLibraryName = "NEWSTYLESET";
         this.lblDictNewDictCounterLength.StyleSetName = "ULTRALABEL";
         // 
         // lblDictFilenamePrefix
         // 
         resources.ApplyResources(this.lblDictFilenamePrefix, "lblDictFilenamePrefix");
         this.lblDictFilenamePrefix.Name = "lblDictFilenamePrefix";
         this.lblDictFilenamePrefix.StyleLibraryName = "NEWSTYLESET";
         this.lblDictFilenamePrefix.StyleSetName = "ULTRALABEL";
         // 
         // txtDictFilenamePrefix
         // 
         resources.ApplyResources(this.txtDictFilenamePrefix, "txtDictFilenamePrefix");
         this.txtDictFilenamePrefix.MaxLength = 32;
         this.txtDictFilenamePrefix.Name = "txtDictFilenamePrefix";
         this.txtDictFilenamePrefix.StyleLibraryName = "NEWSTYLESET";
         this.txtDictFilenamePrefix.StyleSetName = "ULTRATEXTEDITOR";
         this.txtDictFilenamePrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDictFilenamePrefix_KeyPress);
         this.txtDictFilenamePrefix.Validated += new System.EventHandler(this.txtDictFilenamePrefix_Validated);
         // 
         // FrmAuthorProfileEditor
         // 
         this.AcceptButton = this.btnOK;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.btnCancel;
         this.Controls.Add(this.grpDictNewDictFilename);
         this.Controls.Add(this.grpDefaultDictProps);
         this.Controls.Add(this.grpPassword);
         this.Controls.Add(this.grpDestinationFolder);
         this.Controls.Add(this.btnHelp);
         this.Controls.Add(this.txtAuthorName);
         this.Controls.Add(this.lblAuthorName);
         this.Controls.Add(this.btnOK);
         this.Controls.Add(this.btnCancel);
         this.Controls.Add(this.btnUseWindowsUserName);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "FrmAuthorProfileEditor";
         ((ISupportInitialize)(this.txtAuthorName)).EndInit();
         ((ISupportInitialize)(this.txtDestinationFolder)).EndInit();
         ((ISupportInitialize)(this.txtDecryptionPassword1)).EndInit();
         ((ISupportInitialize)(this.grpDestinationFolder)).EndInit();
         this.grpDestinationFolder.ResumeLayout(false);
         this.grpDestinationFolder.PerformLayout();
         ((ISupportInitialize)(this.grpPassword)).EndInit();
         this.grpPassword.ResumeLayout(false);
         this.grpPassword.PerformLayout();
         ((ISupportInitialize)(this.grpDefaultDictProps)).EndInit();
         this.grpDefaultDictProps.ResumeLayout(false);
         this.grpDefaultDictProps.PerformLayout();
         ((ISupportInitialize)(this.txtDefaultDictProps)).EndInit();
         ((ISupportInitialize)(this.grpDictNewDictFilename)).EndInit();
         this.grpDictNewDictFilename.ResumeLayout(false);
         this.grpDictNewDictFilename.PerformLayout();
         ((ISupportInitialize)(this.unumDictNewDictCounterLength)).EndInit();
         ((ISupportInitialize)(this.txtDictFilenamePrefix)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #region Public Interface
      /// <summary>
      /// Raised from btnConfigureDefaultDictProps_Click; the handler edits Base64String and leaves
      /// Cancel false to have the result written back.
      /// </summary>
      public event EditUserDefaultDictationPropertiesEventHandler EditUserDefaultDictationProperties;

      /// <summary>
      /// Raised from btnOK_Click after local validation; a handler sets Cancel to keep the dialog
      /// open.
      /// </summary>
      public event CancelableAddProfileEventHandler OKButtonClick;

      /// <summary>
      /// Constructor
      /// </summary>
      public FrmAuthorProfileEditor()
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(FrmAuthorProfileEditor));
         InitializeComponent();
         RestoreSizeInFirstPaint = false;
         m_tt = new ToolTip();

         BackColor = StyleConstants.DefaultWindowBackgroundColor;

         // Runs after InitializeComponent so the constructed form starts empty, with the folder
         // box read-only and unchecked.
         resetControls();
         
         _dictPropIDSelectorHelper = new DictPropIDSelectorHelper();
         _dictPropIDSelectorHelper.AddSelectorGroup(chkUseDestinationFolder, txtDestinationFolder, btnChangeDestinationFolder);
      }

      /// <summary>
      /// Setter only. It skips null entries, entries of the wrong folder type for the app
      /// (GENERIC_FOLDER for an author app, TRAN_PENDING_FOLDER otherwise) and two fixed folder
      /// IDs. For example, in an author app [null, generic A, pending B] becomes [A].
      /// </summary>
      public FolderItem[] ExistingFolderItems
      {
         set
         {
            if (value == null)
            {
               m_existingFolderItems = null;
               return;
            }

            var temp = new List<FolderItem>();

            foreach (var item in value)
            {
               if (item == null) continue;
               if (item.Type != (AppType.I.IsAuthor ? FolderType.GENERIC_FOLDER : FolderType.TRAN_PENDING_FOLDER)) continue;
               // These two IDs are excluded even when their type matches.
               if (item.ID == "adaptationfoldidauth23zt5fzu3gpo") continue;
               if (item.ID == "adaptationfoldidtran8fgh4j75sh16") continue;

               temp.Add(item);
            }

            m_existingFolderItems = temp.ToArray();
         }
      }

      /// <summary>
      /// Returns the first kept folder whose path matches the resolved destination path under
      /// DirectoryHelper.dirCompareByPath, or null when nothing matches or the list is unset.
      /// </summary>
      public FolderItem DestinationFolderItem
      {
         get
         {
            if (m_existingFolderItems != null)
            {
               foreach (FolderItem existingItem in m_existingFolderItems)
               {
                  if (existingItem == null) continue;
                  if (DirectoryHelper.dirCompareByPath(existingItem.Path, DestinationFolderResolvedPath))
                  {
                     return existingItem;
                  }
               }
            }
            return null;
         }
      }

      /// <summary>
      /// Trimmed, so "  Bob " yields "Bob"; a name of only spaces becomes empty.
      /// </summary>
      private string AuthorName => txtAuthorName.Text.Trim();

      /// <summary>
      /// btnOK has no DialogResult of its own, so the dialog closes only when this handler sets
      /// one. The directory check runs only if the name passes.
      /// </summary>
      private void btnOK_Click(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(btnOK_Click));
         if (!checkAuthorName() || !checkDirectory())
         {
            return;
         }

         // The name is lowercased, for example "Bob" becomes "bob"; EditedID lets the handler tell
         // a rename from a new add.
         var args = new CancelAddProfileEventArgs(false) {Name = AuthorName.ToLower(), EditedID = m_sEditedProfileID};

         if (OKButtonClick != null)
            OKButtonClick(args);

         // OK closes the modal dialog; None keeps it open after a veto.
         DialogResult = args.Cancel ? DialogResult.None : DialogResult.OK;

         if (args.Cancel == false)
         {
            // The duplicate-folder notice is informational only and does not stop the dialog from
            // closing.
            ValidateFolder();
         }
      }

      /// <summary>
      /// The only rule is that the trimmed name is non-empty; on failure the name box is focused
      /// and its text selected.
      /// </summary>
      private bool checkAuthorName()
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(checkAuthorName));
         string newAuthorName = AuthorName;
         bool isError = false;
         if (newAuthorName == "")
         {
            isError = true;
            MessageBox.Show(this, UICommonStrings.ERROR_AUTHOR_NAME_EMPTY, Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
         }
         if (isError)
         {
            txtAuthorName.Focus();
            txtAuthorName.SelectAll();
         }
         return !isError;
      }

      /// <summary>
      /// An unused folder always passes. validateUNCPathWithEx reports a bad path by throwing, and
      /// any exception shows the problem dialog and returns false.
      /// </summary>
      private bool checkDirectory()
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(checkDirectory));
         try
         {
            if (!chkUseDestinationFolder.Checked)
            {
               return true;
            }
            DirectoryHelper.validateUNCPathWithEx(DestinationFolderResolvedPath);
         }
         catch (Exception)
         {
            PropertyHelper.showProblematicDirectoryAndFilePropertiesDialog(this);
            txtDestinationFolder.Focus();
            txtDestinationFolder.SelectAll();
            return false;
         }
         return true;
      }

      private void resetControls()
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(resetControls));
         txtAuthorName.Text = "";
         txtDecryptionPassword1.Text = "";
         // Read-only, so the path can only change through the folder browser or ProfileObject.
         txtDestinationFolder.ReadOnly = true;

         setDestFolderText("");

         chkUseDestinationFolder.Checked = false;
      }

      /// <summary>
      /// Skips the check when the folder is unused or its raw text equals the last checked text.
      /// The match itself uses the resolved path through DestinationFolderItem.
      /// </summary>
      private void ValidateFolder()
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(ValidateFolder));
         if (!chkUseDestinationFolder.Checked)
            return;
         if (m_validatedFolderPath == txtDestinationFolder.Text)
            return;

         FolderItem foundFolder = DestinationFolderItem;
         if (foundFolder != null)
         {
            MessageBox.Show(String.Format(UICommonStrings.WARNING_DESTINATION_FOLDER_ALREADY_EXISTS_IN_FOLDER_LIST, foundFolder.DisplayName), CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         m_validatedFolderPath = txtDestinationFolder.Text;
      }

      private void btnPwd_Click(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(btnPwd_Click));
         using (FrmPwdDlg dlg = new FrmPwdDlg())
         {
            // The title depends on whether this is the author app; validation of the entered
            // password is left to the shared OK handler attached below.
            dlg.Text = (AppType.I.IsAuthor ? UICommonStrings.TITLE_CHANGE_ENCR_PASSWORD : UICommonStrings.TITLE_CHANGE_DECR_PASSWORD);
            dlg.OKButtonClick += PasswordHelper.commonOnEncryPwdOKButtonClick;
            // The password box is replaced only when the dialog was not cancelled.
            if (DialogResult.Cancel != dlg.ShowDialog(this))
            {
               txtDecryptionPassword1.Text = dlg.NewPassword1;
            }
         }
      }

      private void btnChangeDestinationFolder_Click(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(btnChangeDestinationFolder_Click));
         using (FrmPathBrowser browser = new FrmPathBrowser())
         {
            // The browser opens on the current path; on OK the text and tooltip are updated and
            // the folder is checked at once.
            browser.FullPath = txtDestinationFolder.Text;
            if (browser.ShowDialog(FindForm()) == DialogResult.OK)
            {
               setDestFolderText(browser.FullPath);
               ValidateFolder();
            }
         }
      }

      private void setDestFolderText(string sText)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(setDestFolderText), "{0}", sText);
         txtDestinationFolder.Text = sText;
         m_tt.SetToolTip(txtDestinationFolder, sText);
      }

      /// <summary>
      /// Must be called after construction. The pro layout relabels the folder and password groups
      /// and enables the Windows-user button only when the login type is NoLogin. Otherwise the
      /// button is hidden and its width is given to the name box, and both dictation groups are
      /// hidden. For example, groups 100 and 80 px high reduce Height by 105 + 85 = 190.
      /// </summary>
      public void Initialize(bool isProDictate)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(Initialize), "{0}", isProDictate);

         if (isProDictate)
         {
            lblEmailedDictLocation.Text = UICommonStrings.RULE_AUTHORPROFILE_DESTINATION_DIRECTORY;
            lblPwd.Text = UICommonStrings.RULE_AUTHORPROFILE_PASSWORD;
            // Lint thinks that GroupSettingsManager.I could be null and dereferenced here but this is not our design.
            btnUseWindowsUserName.Enabled = GroupSettingsManager.I != null && GroupSettingsManager.I.LoginSettings != null &&
                                            GroupSettingsManager.I.LoginSettings.LoginType == LoginTypeEnum.NoLogin;        //lint !e585 'enum' is not member of enum 'domtype' by design
            return;
         }

         btnUseWindowsUserName.Visible = false;
         txtAuthorName.Width += btnUseWindowsUserName.Width;

         grpDefaultDictProps.Visible = false;
         Height -= grpDefaultDictProps.Height + 5;

         grpDictNewDictFilename.Visible = false;
         Height -= grpDictNewDictFilename.Height + 5;
      }

      private void chkUseDestinationFolder_CheckedChanged(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(chkUseDestinationFolder_CheckedChanged));
         // The text box and browse button are usable only while the checkbox is checked.
         txtDestinationFolder.Enabled = btnChangeDestinationFolder.Enabled = chkUseDestinationFolder.Checked;
      }

      private void btnConfigureDefaultDictProps_Click(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(btnConfigureDefaultDictProps_Click));
         // Without a subscriber the button does nothing. The untrimmed name text is passed to the
         // handler.
         if (EditUserDefaultDictationProperties != null)
         {
            var args = new EditUserDefaultDictationPropertiesEventArgs();
            args.AuthorProfileName = txtAuthorName.Text;
            args.Base64String = txtDefaultDictProps.Text;
            EditUserDefaultDictationProperties(args);
            if (!args.Cancel)
            {
               txtDefaultDictProps.Text = args.Base64String;
            }
         }
      }

      private void btnUseWindowsUserName_Click(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(btnUseWindowsUserName_Click));
         // Lint thinks that this could be null dereferenced but that is not the case in our software.
         txtAuthorName.Text = SpeechExecEnvironment.I != null ? SpeechExecEnvironment.I.UserName : Environment.UserName;
      }

      private void txtDictFilenamePrefix_KeyPress(object sender, KeyPressEventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(txtDictFilenamePrefix_KeyPress));
         // Setting Handled drops the typed character. Pasted text is not filtered here but is
         // cleaned on Validated.
         if (StringHelper.isDeniedFileNameChar(e.KeyChar))
         {
            e.Handled = true;
         }
      }

      private void txtDictFilenamePrefix_Validated(object sender, EventArgs e)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(txtDictFilenamePrefix_Validated));
         // Rewrites the prefix through the same cleaning used when a profile is loaded.
         setNamePrefixTextBoxText(txtDictFilenamePrefix.Text);
      }

      /// <summary>
      /// Resolved form of the folder text, used for validation and matching, while the profile
      /// stores the raw text.
      /// </summary>
      private string DestinationFolderResolvedPath => DirectoryHelper.resolvePath(txtDestinationFolder.Text);

      /// <summary>
      /// An empty prefix falls back to the lowercased name, so "Bob" with no prefix gives "bob".
      /// </summary>
      public AuthorProfile ProfileObject
      {
         get
         {
            return new AuthorProfile(AuthorName)
                      {
                         Password = txtDecryptionPassword1.Text,
                         DestinationFolder = txtDestinationFolder.Text,
                         UseDestinationFolder = chkUseDestinationFolder.Checked,
                         DefaultDictationProperties = txtDefaultDictProps.Text,
                         FileNamePrefix = (txtDictFilenamePrefix.Text == "") ? AuthorName.ToLower() : txtDictFilenamePrefix.Text,
                         FileCounterWidth = (int) unumDictNewDictCounterLength.Value
                      };
         }
         set
         {
            m_sEditedProfileID = "";
            // Resets the controls first, so a null value leaves an empty form with no edited ID.
            resetControls();
            if (value == null)
               return;

            txtAuthorName.Text = value.CollectionKey;
            setDestFolderText(value.DestinationFolder);
            // Marks the loaded folder as already checked so an unchanged folder is not flagged on
            // OK.
            m_validatedFolderPath = value.DestinationFolder;
            chkUseDestinationFolder.Checked = value.UseDestinationFolder;
            txtDecryptionPassword1.Text = value.Password;
            txtDefaultDictProps.Text = value.DefaultDictationProperties;
            setNamePrefixTextBoxText(value.FileNamePrefix);
            // Clamps the stored width to the editor's range of 1 to 8, so 12 becomes 8 and 0
            // becomes 1.
            unumDictNewDictCounterLength.Value = Math.Max((int) unumDictNewDictCounterLength.MinValue, Math.Min((int) unumDictNewDictCounterLength.MaxValue, value.FileCounterWidth));
            
            //remember the edited id to compare for changes later (id is profile name - it can be changed during editing)
            m_sEditedProfileID = value.CollectionKey;
         }
      }

      /// <summary>
      /// Strips characters rejected by StringHelper.cleanFileNameString with an empty replacement;
      /// if cleaning throws, the box keeps its previous text.
      /// </summary>
      private void setNamePrefixTextBoxText(string sNewValue)
      {
         Trace.LogEnter(nameof(FrmAuthorProfileEditor), nameof(setNamePrefixTextBoxText), "{0}", sNewValue);
         try
         {
            txtDictFilenamePrefix.Text = StringHelper.cleanFileNameString(sNewValue, "");
         }
         catch
         {
            ;
         }
      }
      #endregion

   }
}
