/*
 * Two modal dialogs edit enterprise settings. FrmLoginSettings loads a LoginSettings object and a
 * security level into radio buttons and a server text box, copies the controls back into its
 * fields when OK is clicked, and the caller reads the results through LoginSettings and
 * SecurityLevel after the dialog closes. Its advanced LDAP link first writes the current control
 * values into the settings, passes them to another dialog, and reloads the controls from whatever
 * object that dialog returns. FrmMoveUsers binds a group table to a grid, enables Move only for a
 * single selected row, and exposes the picked group's id through SelectedGroupID. Every handler
 * logs entry through Trace, and on an exception logs it and rethrows.
 */
using System;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
  public class FrmLoginSettings : FrmBase
  {
    /// <summary>
    /// Settings being edited; never null after Initialize. The caller's object is changed in place
    /// by TransferControlValuesToSettings, and the field may be swapped for the object returned by
    /// the advanced LDAP dialog, so callers should read the LoginSettings property.
    /// </summary>
    private LoginSettings m_loginSettings;
    private enSecurityLevel m_securityLevel;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label lblLDAPServer;
    private System.Windows.Forms.TextBox txtLDAPServer;
    private System.Windows.Forms.LinkLabel linkAdvancedLDAPSettings;
    private System.Windows.Forms.RadioButton radNoLogin;
    private System.Windows.Forms.Label lblSpecifyLoginType;
    private System.Windows.Forms.RadioButton radLDAPAuth;
    private System.Windows.Forms.RadioButton radWindowsAuth;
    private System.Windows.Forms.Label lblStandardSecurityExplanation;
    private System.Windows.Forms.RadioButton radStandardSecurity;
    private System.Windows.Forms.RadioButton radHighSecurity;
    private System.Windows.Forms.Label lblHighSecurityExplanation;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private Infragistics.Win.Misc.UltraGroupBox grpLoginType;
    private Infragistics.Win.Misc.UltraGroupBox grpSecurityLevel;

    internal FrmLoginSettings(LoginSettings loginSettings, enSecurityLevel securityLevel)
    {
      Trace.LogEnter("FrmLoginSettings", "FrmLoginSettings");
      InitializeComponent();
      Initialize(loginSettings, securityLevel);
    }

    private void Initialize(LoginSettings loginSettings, enSecurityLevel securityLevel)
    {
      Trace.LogEnter("FrmLoginSettings", "Initialize");
      try
      {
        // A null argument becomes a fresh default object, so later methods dereference
        // m_loginSettings without checks.
        if (loginSettings == null)
        {
          loginSettings = new LoginSettings();
        }

        m_loginSettings = loginSettings;
        m_securityLevel = securityLevel;

        // Must run after both fields are assigned, because it reads them to set the controls.
        SetSettingsToControls();

        this.ActiveControl = btnOK;
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }






    private void SetSettingsToControls()
    {
      Trace.LogEnter("FrmLoginSettings", "SetSettingsToControls");
      try
      {
        // A login type matching no case leaves the radio buttons as they were; on the first call
        // that is the designer default, radNoLogin. Checking a button raises CheckedChanged, which
        // sets whether the LDAP server controls are enabled.
        switch (m_loginSettings.LoginType)
        {
          case LoginTypeEnum.NoLogin:
            radNoLogin.Checked = true;
            break;

          case LoginTypeEnum.WindowsAuthentication:
            radWindowsAuth.Checked = true;
            break;

          case LoginTypeEnum.LDAP:
            radLDAPAuth.Checked = true;
            break;
        }

        txtLDAPServer.Text = m_loginSettings.LoginServer;

        // The designer checks radHighSecurity by default, so any other level keeps that choice, or
        // the previous one when called again.
        switch (m_securityLevel)
        {
          case enSecurityLevel.STANDARD_SECURITY:
            radStandardSecurity.Checked = true;
            break;

          case enSecurityLevel.HIGH_SECURITY:
            radHighSecurity.Checked = true;
            break;
        }
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }






    /// <summary>
    /// The final else branches make every state other than no login or Windows map to LDAP, and
    /// every non-standard state map to HIGH_SECURITY.
    /// </summary>
    private void TransferControlValuesToSettings()
    {
      Trace.LogEnter("FrmLoginSettings", "TransferControlValuesToSettings");
      try
      {
        if (radNoLogin.Checked)
        {
          m_loginSettings.LoginType = LoginTypeEnum.NoLogin;
        }
        else if (radWindowsAuth.Checked)
        {
          m_loginSettings.LoginType = LoginTypeEnum.WindowsAuthentication;
        }
        else
        {
          m_loginSettings.LoginType = LoginTypeEnum.LDAP;
        }
        // The trimmed server text is stored whatever login type is chosen, so a server entered
        // earlier survives switching to another type.
        m_loginSettings.LoginServer = txtLDAPServer.Text.Trim();

        if (radStandardSecurity.Checked)
        {
          m_securityLevel = enSecurityLevel.STANDARD_SECURITY;
        }
        else
        {
          m_securityLevel = enSecurityLevel.HIGH_SECURITY;
        }
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    public override void ShowHelp()
    {
      Trace.LogEnter("FrmLoginSettings", "ShowHelp");
      // Sets the help topic before the base class shows help.
      this.HelpID = 10;
      base.ShowHelp();
    }

    internal LoginSettings LoginSettings
    {
      get { return m_loginSettings; }
    }

    internal enSecurityLevel SecurityLevel
    {
      get { return m_securityLevel; }
    }

    #region Events
    /// <summary>
    /// Shared by the three login type radio buttons. It acts on which button raised the event, not
    /// on that button's Checked value: radLDAPAuth enables the server label, text box and advanced
    /// link, and the other two disable them.
    /// </summary>
    private void radLoginType_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmLoginSettings", "radLoginType_CheckedChanged");
      try
      {
        if (sender == radNoLogin || sender == radWindowsAuth)
        {
          lblLDAPServer.Enabled = false;
          txtLDAPServer.Enabled = false;
          linkAdvancedLDAPSettings.Enabled = false;
        }
        else if (sender == radLDAPAuth)
        {
          lblLDAPServer.Enabled = true;
          txtLDAPServer.Enabled = true;
          linkAdvancedLDAPSettings.Enabled = true;
        }
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void linkAdvancedLDAPSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter("FrmLoginSettings", "linkAdvancedLDAPSettings_LinkClicked");
      try
      {
        // Copies pending edits first so the advanced dialog starts from what the user currently
        // sees, not from the values loaded at open.
        TransferControlValuesToSettings();
        using (FrmAdvancedLDAPSettings frmAdvancedLDAPSettings = new FrmAdvancedLDAPSettings(m_loginSettings))
        {
          if (frmAdvancedLDAPSettings.ShowDialog(this) == DialogResult.OK)
          {
            // On OK the returned object replaces the field, and the controls are reloaded from it;
            // on cancel the values copied above stay in m_loginSettings.
            m_loginSettings = frmAdvancedLDAPSettings.LoginSettings;
            SetSettingsToControls();
          }
        }
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    /// <summary>
    /// btnOK has DialogResult OK and is the AcceptButton, so the form closes after this handler;
    /// copying here is what makes the properties reflect the user's choices.
    /// </summary>
    private void btnOK_Click(object sender, System.EventArgs e)
    {
      Trace.LogEnter("FrmLoginSettings", "btnOK_Click");
      try
      {
        TransferControlValuesToSettings();
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }
    #endregion Events
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoginSettings));
      this.lblLDAPServer = new System.Windows.Forms.Label();
      this.txtLDAPServer = new System.Windows.Forms.TextBox();
      this.linkAdvancedLDAPSettings = new System.Windows.Forms.LinkLabel();
      this.radNoLogin = new System.Windows.Forms.RadioButton();
      this.lblSpecifyLoginType = new System.Windows.Forms.Label();
      this.radLDAPAuth = new System.Windows.Forms.RadioButton();
      this.radWindowsAuth = new System.Windows.Forms.RadioButton();
      this.lblStandardSecurityExplanation = new System.Windows.Forms.Label();
      this.radStandardSecurity = new System.Windows.Forms.RadioButton();
      this.radHighSecurity = new System.Windows.Forms.RadioButton();
      this.lblHighSecurityExplanation = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.grpLoginType = new Infragistics.Win.Misc.UltraGroupBox();
      this.grpSecurityLevel = new Infragistics.Win.Misc.UltraGroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.grpLoginType)).BeginInit();
      this.grpLoginType.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpSecurityLevel)).BeginInit();
      this.grpSecurityLevel.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblLDAPServer
      // 
      resources.ApplyResources(this.lblLDAPServer, "lblLDAPServer");
      this.lblLDAPServer.BackColor = System.Drawing.Color.Transparent;
      this.lblLDAPServer.Name = "lblLDAPServer";
      // 
      // txtLDAPServer
      // 
      resources.ApplyResources(this.txtLDAPServer, "txtLDAPServer");
      this.txtLDAPServer.Name = "txtLDAPServer";
      // 
      // linkAdvancedLDAPSettings
      // 
      this.linkAdvancedLDAPSettings.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.linkAdvancedLDAPSettings, "linkAdvancedLDAPSettings");
      this.linkAdvancedLDAPSettings.Name = "linkAdvancedLDAPSettings";
      this.linkAdvancedLDAPSettings.TabStop = true;
      this.linkAdvancedLDAPSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAdvancedLDAPSettings_LinkClicked);
      // 
      // radNoLogin
      // 
      resources.ApplyResources(this.radNoLogin, "radNoLogin");
      this.radNoLogin.BackColor = System.Drawing.Color.Transparent;
      this.radNoLogin.Checked = true;
      this.radNoLogin.Name = "radNoLogin";
      this.radNoLogin.TabStop = true;
      this.radNoLogin.UseVisualStyleBackColor = false;
      this.radNoLogin.CheckedChanged += new System.EventHandler(this.radLoginType_CheckedChanged);
      // 
      // lblSpecifyLoginType
      // 
      resources.ApplyResources(this.lblSpecifyLoginType, "lblSpecifyLoginType");
      this.lblSpecifyLoginType.BackColor = System.Drawing.Color.Transparent;
      this.lblSpecifyLoginType.Name = "lblSpecifyLoginType";
      // 
      // radLDAPAuth
      // 
      resources.ApplyResources(this.radLDAPAuth, "radLDAPAuth");
      this.radLDAPAuth.BackColor = System.Drawing.Color.Transparent;
      this.radLDAPAuth.Name = "radLDAPAuth";
      this.radLDAPAuth.UseVisualStyleBackColor = false;
      this.radLDAPAuth.CheckedChanged += new System.EventHandler(this.radLoginType_CheckedChanged);
      // 
      // radWindowsAuth
      // 
      resources.ApplyResources(this.radWindowsAuth, "radWindowsAuth");
      this.radWindowsAuth.BackColor = System.Drawing.Color.Transparent;
      this.radWindowsAuth.Name = "radWindowsAuth";
      this.radWindowsAuth.UseVisualStyleBackColor = false;
      this.radWindowsAuth.CheckedChanged += new System.EventHandler(this.radLoginType_CheckedChanged);
      // 
      // lblStandardSecurityExplanation
      // 
      resources.ApplyResources(this.lblStandardSecurityExplanation, "lblStandardSecurityExplanation");
      this.lblStandardSecurityExplanation.BackColor = System.Drawing.Color.Transparent;
      this.lblStandardSecurityExplanation.Name = "lblStandardSecurityExplanation";
      // 
      // radStandardSecurity
      // 
      resources.ApplyResources(this.radStandardSecurity, "radStandardSecurity");
      this.radStandardSecurity.BackColor = System.Drawing.Color.Transparent;
      this.radStandardSecurity.Name = "radStandardSecurity";
      this.radStandardSecurity.UseVisualStyleBackColor = false;
      // 
      // radHighSecurity
      // 
      resources.ApplyResources(this.radHighSecurity, "radHighSecurity");
      this.radHighSecurity.BackColor = System.Drawing.Color.Transparent;
      this.radHighSecurity.Checked = true;
      this.radHighSecurity.Name = "radHighSecurity";
      this.radHighSecurity.TabStop = true;
      this.radHighSecurity.UseVisualStyleBackColor = false;
      // 
      // lblHighSecurityExplanation
      // 
      resources.ApplyResources(this.lblHighSecurityExplanation, "lblHighSecurityExplanation");
      this.lblHighSecurityExplanation.BackColor = System.Drawing.Color.Transparent;
      this.lblHighSecurityExplanation.Name = "lblHighSecurityExplanation";
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // grpLoginType
      // 
      resources.ApplyResources(this.grpLoginType, "grpLoginType");
      this.grpLoginType.Controls.Add(this.lblLDAPServer);
      this.grpLoginType.Controls.Add(this.linkAdvancedLDAPSettings);
      this.grpLoginType.Controls.Add(this.txtLDAPServer);
      this.grpLoginType.Controls.Add(this.radWindowsAuth);
      this.grpLoginType.Controls.Add(this.radLDAPAuth);
      this.grpLoginType.Controls.Add(this.radNoLogin);
      this.grpLoginType.Controls.Add(this.lblSpecifyLoginType);
      this.grpLoginType.Name = "grpLoginType";
      this.grpLoginType.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
      // 
      // grpSecurityLevel
      // 
      resources.ApplyResources(this.grpSecurityLevel, "grpSecurityLevel");
      this.grpSecurityLevel.Controls.Add(this.lblStandardSecurityExplanation);
      this.grpSecurityLevel.Controls.Add(this.radStandardSecurity);
      this.grpSecurityLevel.Controls.Add(this.lblHighSecurityExplanation);
      this.grpSecurityLevel.Controls.Add(this.radHighSecurity);
      this.grpSecurityLevel.Name = "grpSecurityLevel";
      this.grpSecurityLevel.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
      // 
      // FrmLoginSettings
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.grpSecurityLevel);
      this.Controls.Add(this.grpLoginType);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "FrmLoginSettings";
      ((System.ComponentModel.ISupportInitialize)(this.grpLoginType)).EndInit();
      this.grpLoginType.ResumeLayout(false);
      this.grpLoginType.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grpSecurityLevel)).EndInit();
      this.grpSecurityLevel.ResumeLayout(false);
      this.grpSecurityLevel.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
  }
  /// <summary>
  /// Dialog for picking a single target group; the caller reads SelectedGroupID after it closes.
  /// </summary>
  internal class FrmMoveUsers : FrmBase
  {
    private System.ComponentModel.IContainer components;
    private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
    private System.Windows.Forms.Label lblMoveUsersDesctiptionText;
    private Infragistics.Win.UltraWinGrid.UltraGrid griGroups;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnMove;
    /// <summary>
    /// Stays -1 until Move runs with a row selected; callers must treat -1 as no group chosen.
    /// </summary>
    private int m_selectedGroupID = -1;

    internal FrmMoveUsers(ValdeZa.SpeechExec.Common.GroupSettings.Datasets.DSGROUPSETT.GROUPDataTable groups)
    {
      Trace.LogEnter("FrmMoveUsers", "FrmMoveUsers");
      InitializeComponent();
      try
      {
        // The grid template is copied before binding, and the column settings below are then
        // applied on top of it.
        ValdeZa.SpeechExec.UICommon.Forms.TemplateForms.TemplateFormWrapper.I.CopyGridTemplate(griGroups);
        // With null groups the grid stays unbound and no columns are hidden, since
        // Bands[0].Columns only holds the bound table's columns.
        if (groups != null)
        {
          this.griGroups.DataSource = groups;
          this.griGroups.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
          this.griGroups.DisplayLayout.Bands[0].ColHeadersVisible = false;
          this.griGroups.DisplayLayout.Bands[0].Columns[GroupManager.COLUMN_GROUP_ID].Hidden = true;
          this.griGroups.DisplayLayout.Bands[0].Columns[GroupManager.COLUMN_GROUP_FILENAME].Hidden = true;
          this.griGroups.DisplayLayout.Bands[0].Columns[GroupManager.COLUMN_GROUP_ROLE].Hidden = true;
        }
        // Disabled until the selection handler sees exactly one row.
        btnMove.Enabled = false;

        this.ActiveControl = griGroups;
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    public override void ShowHelp()
    {
      Trace.LogEnter("FrmMoveUsers", "ShowHelp");
      this.HelpID = 8;
      base.ShowHelp();
    }

    #region Events

    private void griGroups_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
    {
      Trace.LogEnter("FrmMoveUsers", "griGroups_AfterSelectChange");
      try
      {
        Infragistics.Win.UltraWinGrid.Selected oSelected = griGroups.Selected;
        // Zero or several selected rows both disable Move, so the id read in btnMove_Click comes
        // from a single-row selection.
        if (oSelected == null || oSelected.Rows.Count != 1)
        {
          btnMove.Enabled = false;
        }
        else
        {
          btnMove.Enabled = true;
        }
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void btnMove_Click(object sender, System.EventArgs e)
    {
      Trace.LogEnter("FrmMoveUsers", "btnMove_Click");
      try
      {
        Infragistics.Win.UltraWinGrid.Selected oSelected = griGroups.Selected;
        // With nothing selected this returns and leaves the id unchanged, though the button's
        // DialogResult still closes the dialog as OK.
        if (oSelected == null || oSelected.Rows.Count <= 0)
        {
          return;
        }
        // Reads the hidden id column of the first selected row; text that int.Parse cannot read
        // throws FormatException, which is logged and rethrown.
        m_selectedGroupID = int.Parse(oSelected.Rows[0].Cells[GroupManager.COLUMN_GROUP_ID].Text);
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void griGroups_DoubleClick(object sender, System.EventArgs e)
    {
      Trace.LogEnter("FrmMoveUsers", "griGroups_DoubleClick");
      try
      {
        // DoubleClick supplies EventArgs, which is a MouseEventArgs for mouse clicks; non-left
        // buttons are ignored, while other argument types go on as a move.
        MouseEventArgs evt = e as MouseEventArgs;
        if (evt != null && evt.Button != System.Windows.Forms.MouseButtons.Left)
        {
          return;
        }
        // Reuses the Move logic and then closes with OK even if no row was selected, in which case
        // SelectedGroupID keeps its earlier value.
        btnMove_Click(btnMove, EventArgs.Empty);
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      catch (System.Exception ex)
      {
        Trace.LogError(ex);
        throw ex;
      }
    }

    private void griGroups_BeforeRowsDeleted(object sender, Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventArgs e)
    {
      Trace.LogEnter("FrmMoveUsers", "griGroups_BeforeRowsDeleted");
      // Cancels every row delete without a prompt, so the grid can never remove rows from the
      // bound group table.
      e.DisplayPromptMsg = false;
      e.Cancel = true;
    }

    #endregion Events

    #region Public properties

    internal int SelectedGroupID
    {
      get { return m_selectedGroupID; }
    }

    #endregion Public properties

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion Dispose
    #region VS Autogenerated code

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMoveUsers));
      this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
      this.griGroups = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.lblMoveUsersDesctiptionText = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnMove = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
      this.ultraGroupBox3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.griGroups)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraGroupBox3
      // 
      resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
      this.ultraGroupBox3.Controls.Add(this.griGroups);
      this.ultraGroupBox3.Controls.Add(this.lblMoveUsersDesctiptionText);
      this.ultraGroupBox3.Name = "ultraGroupBox3";
      this.ultraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
      // 
      // griGroups
      // 
      resources.ApplyResources(this.griGroups, "griGroups");
      this.griGroups.Name = "griGroups";
      this.griGroups.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.griGroups_AfterSelectChange);
      this.griGroups.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.griGroups_BeforeRowsDeleted);
      this.griGroups.DoubleClick += new System.EventHandler(this.griGroups_DoubleClick);
      // 
      // lblMoveUsersDesctiptionText
      // 
      resources.ApplyResources(this.lblMoveUsersDesctiptionText, "lblMoveUsersDesctiptionText");
      this.lblMoveUsersDesctiptionText.BackColor = System.Drawing.Color.Transparent;
      this.lblMoveUsersDesctiptionText.Name = "lblMoveUsersDesctiptionText";
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnMove
      // 
      resources.ApplyResources(this.btnMove, "btnMove");
      this.btnMove.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnMove.Name = "btnMove";
      this.btnMove.UseVisualStyleBackColor = true;
      this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
      // 
      // FrmMoveUsers
      // 
      this.AcceptButton = this.btnMove;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnMove);
      this.Controls.Add(this.ultraGroupBox3);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "FrmMoveUsers";
      ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
      this.ultraGroupBox3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.griGroups)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion Windows Form Designer generated code

    #endregion VS Autogenerated code
  }
}
