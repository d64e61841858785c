/*
 * Edits mail connection settings. The owner supplies lists of profiles and address prefixes, along
 * with the current profile, prefix and password, then calls TransferSettingsToControls to fill the
 * form. After the dialog closes, TransferControlsToSettings reads the three values back from the
 * combo boxes and the text field. Validation always succeeds, and Initialize changes nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon;

namespace ValdeZa.SpeechExec.Delivery.Forms
{
  /// <summary>
  /// Summary description for MAPISettingsDlg.
  /// </summary>
  public class MAPISettingsDlg : ValdeZa.SpeechExec.UICommon.Forms.FrmBase,
    ValdeZa.SpeechExec.Delivery.Interfaces.ISettingsDlg
  {
    private System.Windows.Forms.Label lblProfile;
    private System.Windows.Forms.Label lblAddressPrefix;
    private System.Windows.Forms.Label lblPassword;

    private System.Windows.Forms.ComboBox cbProfile;
    private System.Windows.Forms.ComboBox cbAddressPrefix;
    private System.Windows.Forms.TextBox editPassword;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnHelp;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #region Private properties
    private string m_sProfile;
    private string m_sAddressPrefix;
    private string m_sPassword;
    /// <summary>
    /// These arrays are the choices for the two combo boxes. They are set through write-only
    /// properties and must be set before TransferSettingsToControls.
    /// </summary>
    private string[] m_slMailProfiles;
    private string[] m_slAddressPrefixes;
    #endregion Private propeties

    public MAPISettingsDlg() :
      base()
    {
      Trace.LogEnter("MAPISettingsDlg", "MAPISettingsDlg");
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // The password characters are masked. This is set after InitializeComponent, so it takes
      // precedence over any value applied from resources.
      this.editPassword.PasswordChar = '*';
      // The fields start as empty strings, so the getters return empty text rather than null until
      // a caller sets them.
      m_sProfile = "";
      m_sAddressPrefix = "";
      m_sPassword = "";

      // The help topic depends on whether the application runs in admin mode.
      HelpID = (ValdeZa.SpeechExec.Common.SystemSettings.AppType.I.IsAdmin==false) ? 55 : 2;

    }


    public void TransferSettingsToControls()
    {
      Trace.LogEnter("MAPISettingsDlg", "TransferSettingsToControls");

      // Fill in mail profile combobox.
      cbProfile.Items.Clear();
      // A null list leaves the combo box without items, but its text is still set below.
      if (m_slMailProfiles!=null)
      {
        foreach (string sProfile in m_slMailProfiles)
        {
          cbProfile.Items.Add(sProfile);
        }
      }

      // Fill in address prefix combobox.
      cbAddressPrefix.Items.Clear();
      if (m_slAddressPrefixes != null)
      {
        foreach (string sAddressPrefix in m_slAddressPrefixes)
        {
          cbAddressPrefix.Items.Add(sAddressPrefix);
        }
      }

      // Text is set after the items are filled, so a saved value is shown whether or not it
      // appears in the list.
      cbProfile.Text = Profile;
      cbAddressPrefix.Text = AddressPrefix;
      editPassword.Text = Password;
    }

    public void TransferControlsToSettings()
    {
      Trace.LogEnter("MAPISettingsDlg", "TransferControlsToSettings");
      // The displayed text is read rather than the selected item.
      Profile = cbProfile.Text;
      AddressPrefix = cbAddressPrefix.Text;
      Password = editPassword.Text;
    }

    public bool DoValidate()
    {
      Trace.LogEnter("MAPISettingsDlg", "DoValidate");

      // Currently, dialog always validates ok.
      return true;
    }

    public void Initialize()
    {
      // Nothing is reset here. Values persist across showings until they are changed through the
      // properties.
      Trace.LogEnter("MAPISettingsDlg", "Initialize");
      
    }

    #region Public properties
    public string Profile
    {
      get
      {
        return m_sProfile;
      }

      set
      {
        m_sProfile = value;
      }
    }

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

    public string[] MailProfiles
    {
      set
      {
        m_slMailProfiles = value;
      }
    }

    public string[] AddressPrefixes
    {
      set
      {
        m_slAddressPrefixes = value;
      }
    }

    #endregion Public properties

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The disposing flag is logged. Only the disposing path releases the designer container.
      Trace.LogEnter("MAPISettingsDlg", "Dispose", "{0}", disposing.ToString());
      
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MAPISettingsDlg));
      this.lblProfile = new System.Windows.Forms.Label();
      this.lblAddressPrefix = new System.Windows.Forms.Label();
      this.lblPassword = new System.Windows.Forms.Label();
      this.cbProfile = new System.Windows.Forms.ComboBox();
      this.cbAddressPrefix = new System.Windows.Forms.ComboBox();
      this.editPassword = new System.Windows.Forms.TextBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblProfile
      // 
      resources.ApplyResources(this.lblProfile, "lblProfile");
      this.lblProfile.Name = "lblProfile";
      // 
      // lblAddressPrefix
      // 
      resources.ApplyResources(this.lblAddressPrefix, "lblAddressPrefix");
      this.lblAddressPrefix.Name = "lblAddressPrefix";
      // 
      // lblPassword
      // 
      resources.ApplyResources(this.lblPassword, "lblPassword");
      this.lblPassword.Name = "lblPassword";
      // 
      // cbProfile
      // 
      resources.ApplyResources(this.cbProfile, "cbProfile");
      this.cbProfile.Name = "cbProfile";
      // 
      // cbAddressPrefix
      // 
      resources.ApplyResources(this.cbAddressPrefix, "cbAddressPrefix");
      this.cbAddressPrefix.Name = "cbAddressPrefix";
      // 
      // editPassword
      // 
      resources.ApplyResources(this.editPassword, "editPassword");
      this.editPassword.Name = "editPassword";
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      // 
      // MAPISettingsDlg
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.editPassword);
      this.Controls.Add(this.cbAddressPrefix);
      this.Controls.Add(this.cbProfile);
      this.Controls.Add(this.lblPassword);
      this.Controls.Add(this.lblAddressPrefix);
      this.Controls.Add(this.lblProfile);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "MAPISettingsDlg";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
