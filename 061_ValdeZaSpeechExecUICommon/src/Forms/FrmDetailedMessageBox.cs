/*
 * A message box with a caption, a message and an optional details text box that can be folded
 * away. The constructor calls Initialize, which fills in the texts, folds the details away with
 * SetDetailsMode(false) and shows the link only when details exist. SetDetailsMode swaps the form
 * between a tall, resizable layout and a short, fixed-height one, and keeps the tall height in
 * m_iFormPrevHeight. The Buttons, ShowCancelButton and MessageBoxIcon setters set which buttons
 * and which icon are visible. The Load handler then slides the buttons into the gaps left by
 * hidden ones.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
  public class FrmDetailedMessageBox : FrmBase
  {
    /// <summary>
    /// Set only by a true ShowCancelButton; read on Load to decide whether Cancel stays visible.
    /// </summary>
    private bool m_showCancelButton = false;
    /// <summary>
    /// The minimum width in both modes.
    /// </summary>
    private const int m_iFormMinWidth = 486;
    private System.ComponentModel.IContainer components;
    private ExecUltraGroupBox grpMessages;
    private ExecLinkLabelCommonStyle lnkShowDetails;
    private ExecUltraTextEditorCommonStyle txtDetails;
    private Infragistics.Win.Misc.UltraButton btnOK;
    private Infragistics.Win.Misc.UltraButton btnCancel;
    private ExecUltraLabelCommonStyle lblMessage;
    private Infragistics.Win.Misc.UltraButton btnHelp;
    private PictureBox pbIcon;
    /// <summary>
    /// Initialize always runs the folding branch, so this holds a real height before any later
    /// expand.
    /// </summary>
    private int m_iFormPrevHeight = -1;

    public FrmDetailedMessageBox(string formCaption, string message, string detailedMessage)
    {
      Trace.LogEnter("FrmDetailedMessageBox", "FrmDetailedMessageBox", "{0}, {1}, {2}", new object[] { formCaption, message, detailedMessage });
      this.InitializeComponent();
      this.BackColor = global::SpeechExec.Core.UI.WinForms.Styling.StyleConstants.DefaultWindowBackgroundColor;
      this.Initialize(formCaption, message, detailedMessage);
    }

    private void Initialize(string formCaption, string message, string detailedMessage)
    {
      Trace.LogEnter("FrmDetailedMessageBox", "Initialize", "{0}, {1}, {2}", new object[] { formCaption, message, detailedMessage });
      this.Text = formCaption;
      this.lblMessage.Text = message;
      this.txtDetails.Text = detailedMessage;
      this.SetDetailsMode(false);
      this.SetShowDetailsButtonVisibility(!string.IsNullOrEmpty(detailedMessage));
    }

    public void SetDetailsMode(bool isVisible)
    {
      Trace.LogEnter("FrmDetailedMessageBox", "SetDetailsMode", "{0}", new object[] { isVisible });
      try
      {
        // With no detail text, a request to expand is turned into folding.
        if (string.IsNullOrEmpty(this.txtDetails.Text))
          isVisible = false;
        this.txtDetails.Visible = isVisible;

        this.lnkShowDetails.Text = isVisible ? UICommonStrings.TEXT_HIDE_DETAILS : UICommonStrings.TEXT_SHOW_DETAILS;

        Screen screen = Screen.FromControl(this);
        if (isVisible)
        {
          // The maximum is set before Height, so a restored height larger than the working area is
          // clamped.
          this.MaximumSize = new Size(screen.WorkingArea.Width, screen.WorkingArea.Height);
          this.MinimumSize = new Size(FrmDetailedMessageBox.m_iFormMinWidth, this.Height - this.txtDetails.Height + 30);//30= height of bottom control
          this.Height = this.m_iFormPrevHeight;
        }
        else
        {
          // Stores the expanded height, then takes away the details box. Example: 300 tall with a
          // 120-high box gives 180, which becomes both the minimum and maximum height, so only the
          // width can be resized.
          m_iFormPrevHeight = this.Height;
          int minHeight = this.Height = this.Height - this.txtDetails.Height;
          this.MinimumSize = new Size(FrmDetailedMessageBox.m_iFormMinWidth, minHeight);
          this.MaximumSize = new System.Drawing.Size(screen.WorkingArea.Width, minHeight);
        }
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
    }

    private void SetShowDetailsButtonVisibility(bool hasDetails)
    {
      Trace.LogEnter("FrmDetailedMessageBox", "SetShowDetailsButtonVisibility", "{0}", new object[] { hasDetails });
      if (hasDetails)
        this.lblMessage.Height = this.lnkShowDetails.Top - this.lblMessage.Top - 3;//3=some gap between control.
      else
        this.lblMessage.Height = this.lnkShowDetails.Bottom - this.lblMessage.Top;
      this.lnkShowDetails.Visible = hasDetails;
    }

    private void AdjustTextLocation()
    {
      Trace.LogEnter("FrmDetailedMessageBox", "GetTextHeight");
      Graphics graphic = this.CreateGraphics();
      // A label is placed at top 12 only when an icon is shown and its text, wrapped at the label
      // width, measures under 40 pixels high. Otherwise it lines up with the icon's top.
      if (graphic != null && this.pbIcon.Image != null
          && 40f > graphic.MeasureString(this.lblMessage.Text, this.lblMessage.Font, this.lblMessage.Width).Height)
        this.lblMessage.Top = 12;
      else
        this.lblMessage.Top = this.pbIcon.Top;
      // Same height rule as SetShowDetailsButtonVisibility, applied again after Top moves.
      this.lblMessage.Height = string.IsNullOrEmpty(this.txtDetails.Text) ? this.lnkShowDetails.Bottom - this.lblMessage.Top : this.lnkShowDetails.Top - this.lblMessage.Top - 3;
    }

    private void FrmDetailedMessageBox_Load(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmDetailedMessageBox", "FrmDetailedMessageBox_Load");
      try
      {
        // Each step moves buttons into a freed slot. Example: with Help and Cancel both hidden, OK
        // first takes Cancel's place, then Cancel's new place, which is the old Help slot.
        if (!this.btnHelp.Visible)
        {
          this.btnOK.Left = this.btnCancel.Left;
          this.btnCancel.Left = this.btnHelp.Left;
        }
        if (!this.m_showCancelButton)
        {
          this.btnCancel.Visible = false;
          this.btnOK.Left = this.btnCancel.Left;
        }
        this.txtDetails.Appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.GroupBoxContentAreaGradientDark;
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
    }

    private void lnkShowDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter("FrmDetailedMessageBox", "lnkShowDetails_LinkClicked");
      try
      {
        // Toggles based on whether the details box is visible right now.
        this.SetDetailsMode(!this.txtDetails.Visible);
      }
      catch (Exception ex)
      {
        Trace.LogError(ex);
      }
    }

public bool ShowCancelButton
    {
      set
      {
        // True maps Escape to Cancel and keeps Cancel on Load; false maps Escape to OK.
        if (value)
        {
          this.m_showCancelButton = value;
          this.CancelButton = (IButtonControl) this.btnCancel;
        }
        else
          this.CancelButton = (IButtonControl) this.btnOK;
      }
    }

    public DetailedMsgBoxButtons Buttons
    {
      set
      {
        // Bitwise flag tests. Close also shows Cancel, relabelled. Example: OK|Close shows OK and
        // a Close-labelled Cancel, with Help hidden.
        this.btnOK.Visible = (value & DetailedMsgBoxButtons.OK) != DetailedMsgBoxButtons.None;
        this.ShowCancelButton = (value & DetailedMsgBoxButtons.Cancel) != DetailedMsgBoxButtons.None || (value & DetailedMsgBoxButtons.Close) != DetailedMsgBoxButtons.None;
        if ((value & DetailedMsgBoxButtons.Close) != DetailedMsgBoxButtons.None)
          this.btnCancel.Text = UICommonStrings.TEXT_CLOSE;
        this.btnHelp.Visible = (value & DetailedMsgBoxButtons.Help) != DetailedMsgBoxButtons.None;
      }
    }

    public string OKButtonText
    {
      set
      {
        this.btnOK.Text = value;
      }
    }

    public Icon MessageBoxIcon
    {
      set
      {
        if (value != null)
        {
          // The label starts 6 pixels right of the icon and ends at the details box's right edge.
          // Without an icon, it takes the icon's left position and the details box's width.
          this.pbIcon.Image = value.ToBitmap();
          this.pbIcon.Visible = true;
          this.lblMessage.Left = this.pbIcon.Right + 6;
          this.lblMessage.Width = this.txtDetails.Right - this.lblMessage.Left;
        }
        else
        {
          this.lblMessage.Left = this.pbIcon.Left;
          this.lblMessage.Width = this.txtDetails.Width;
          this.pbIcon.Image = null;
          this.pbIcon.Visible = false;
        }
        // Vertical placement depends on whether there is an icon, so it is worked out again after
        // each change.
        this.AdjustTextLocation();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// The designer MinimumSize and the default CancelButton set here are replaced by Initialize
    /// and ShowCancelButton when those run.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDetailedMessageBox));
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      this.grpMessages = new ExecUltraGroupBox();
      this.lblMessage = new ExecUltraLabelCommonStyle();
      this.txtDetails = new ExecUltraTextEditorCommonStyle();
      this.lnkShowDetails = new ExecLinkLabelCommonStyle();
      this.pbIcon = new PictureBox();
      this.btnOK = new Infragistics.Win.Misc.UltraButton();
      this.btnCancel = new Infragistics.Win.Misc.UltraButton();
      this.btnHelp = new Infragistics.Win.Misc.UltraButton();
      ((System.ComponentModel.ISupportInitialize) this.grpMessages).BeginInit();
      this.grpMessages.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.txtDetails).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.pbIcon).BeginInit();
      this.SuspendLayout();
      resources.ApplyResources(this.grpMessages, "grpMessages");
      this.grpMessages.Controls.Add(this.lblMessage);
      this.grpMessages.Controls.Add(this.txtDetails);
      this.grpMessages.Controls.Add(this.lnkShowDetails);
      this.grpMessages.Controls.Add(this.pbIcon);
      this.grpMessages.Name = "grpMessages";
      this.grpMessages.StyleLibraryName = "NEWSTYLESET";
      this.grpMessages.StyleSetName = "ULTRAGRPBOX_SQUARE";
      resources.ApplyResources(this.lblMessage, "lblMessage");
      appearance3.BackColor = Color.Transparent;
      resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
      resources.ApplyResources(appearance3, "appearance3");
      appearance3.ForceApplyResources = "FontData|";
      this.lblMessage.Appearance = appearance3;
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.StyleLibraryName = "NEWSTYLESET";
      this.lblMessage.StyleSetName = "ULTRALABEL";
      this.txtDetails.AlwaysInEditMode = true;
      resources.ApplyResources(this.txtDetails, "txtDetails");
      appearance2.BackColor = Color.Transparent;
      resources.ApplyResources(appearance2, "appearance2");
      appearance2.ForceApplyResources = "";
      this.txtDetails.Appearance = appearance2;
      this.txtDetails.BackColor = Color.Transparent;
      this.txtDetails.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDetails.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
      this.txtDetails.Name = "txtDetails";
      this.txtDetails.ReadOnly = true;
      this.txtDetails.Scrollbars = ScrollBars.Both;
      this.txtDetails.StyleLibraryName = "NEWSTYLESET";
      this.txtDetails.StyleSetName = "ULTRATEXTEDITOR";
      this.txtDetails.TabStop = false;
      this.txtDetails.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
      resources.ApplyResources(this.lnkShowDetails, "lnkShowDetails");
      this.lnkShowDetails.BackColor = Color.Transparent;
      this.lnkShowDetails.ForeColor = Color.FromArgb(42, 90, 125);
      this.lnkShowDetails.Name = "lnkShowDetails";
      this.lnkShowDetails.TabStop = true;
      this.lnkShowDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkShowDetails_LinkClicked);
      resources.ApplyResources(this.pbIcon, "pbIcon");
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.TabStop = false;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.DialogResult = DialogResult.OK;
      this.btnOK.Name = "btnOK";
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.CancelButton = this.btnOK;
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.grpMessages);
      this.MinimumSize = this.Size;
      this.Name = "FrmDetailedMessageBox";
      this.Load += new EventHandler(this.FrmDetailedMessageBox_Load);
      ((System.ComponentModel.ISupportInitialize) this.grpMessages).EndInit();
      this.grpMessages.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize) this.txtDetails).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.pbIcon).EndInit();
      this.ResumeLayout(false);
    }
  }
}
