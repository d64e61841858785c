/*
 * Settings page where the user picks speech recognition with four radio buttons: disabled, Dragon,
 * SpeechMagic or SpeechKit. Checking a button runs SrSettingChanged, which writes the Dragon-use
 * setting for the disable and Dragon buttons and raises SelectedRecognizerTypeChanged with the
 * type read back from the buttons. GetSettingControlDescriptionList maps the buttons to master
 * setting IDs. PageSelected resizes the group box and shows or hides the SpeechKit and SpeechMagic
 * rows by author status and working style. AttachSrViewModel binds the Dragon button to a view
 * model and hooks a user-click handler, which Dispose later removes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Interfaces;

using SpeechExec.Core.UI.WinForms.Extensions;
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR
{
  /// <summary>
  ///  Sr general configuration page specific UI interaction.
  /// </summary>
  internal class SrGeneralConfigurationPage : SettingsPanelPageBase
  {
    /// <summary>
    /// Raises when the selected recognizer type has changed by the user.
    /// </summary>
    public event Action<RecognizerType> SelectedRecognizerTypeChanged;

    /// <summary>
    /// Kept only so Dispose can remove the handler given to AttachSrViewModel; it stays null if
    /// that method is never called.
    /// </summary>
    private EventHandler _dragonSrStateChangeByUserHandler;
    /// <summary>
    /// Used by PageSelected for the working style, while author status there is read from the base
    /// SettingsPanel property.
    /// </summary>
    private ISettingsPanel _settingsPanel;

    /// <summary>
    /// Initializes a new instance of the <see cref="SrGeneralConfigurationPage"/> class.
    /// </summary>
    public SrGeneralConfigurationPage(ISettingsPanel settingsPanel)
      : base(settingsPanel)
    {
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(SrGeneralConfigurationPage));

      InitializeComponent();
      _settingsPanel = settingsPanel;

      //These events are for detecting when some radiobutton have been changed. On Controls Changed event
      //doesn't react.
      radDisableSR.CheckedChanged += SrSettingChanged;
      radDragon.CheckedChanged += SrSettingChanged;
      radSpeechMagic.CheckedChanged += SrSettingChanged;
      radSpeechKit.CheckedChanged += SrSettingChanged;

      //Only for author, because a reboot is not wanted on a devices
      if (settingsPanel.WorkingStyle == SettingsWorkingStyleEnum.USER)
      {
        // Only in USER working style. With no active recognizer the designer text is replaced
        // outright; otherwise that text is used as a format string whose placeholder receives the
        // active recognizer's description.
        if (settingsPanel.ActiveRecognizerType == RecognizerType.None)
        {
          lblRebootNeededWarning.Text = UICommon.Resources.UICommonStrings.WARNING_SR_IS_DISABLED_UNTIL_REBOOT;
        }
        else
        {
          lblRebootNeededWarning.Text = string.Format(lblRebootNeededWarning.Text, settingsPanel.ActiveRecognizerType.GetDescription());
        }
      }

      //Remove reboot needed warning on workstations and non author
      if (settingsPanel.WorkingStyle != SettingsWorkingStyleEnum.USER || !settingsPanel.IsAuthor)
      {
        // Hidden unless the style is USER and the user is an author.
        panRebootNeededWarning.Visible = false;
        // Shrinks the box by the panel plus a 5 px gap, so a 40 px panel makes the box 45 px
        // shorter.
        grbSrRecognitionSelection.Height -= panRebootNeededWarning.Height + 5;
      }
    }

    /// <summary>
    /// Gets selected recognizer type.
    /// </summary>
    public RecognizerType SelectedRecognizerType
    {
      get
      {
        // The first checked button in this order wins, and with none checked the result is None,
        // the same as the disable option.
        if (radDragon.Checked)
        {
          return RecognizerType.Dragon;
        }
        else if (radSpeechMagic.Checked)
        {
          return RecognizerType.SpeechMagic;
        }
        else if (radSpeechKit.Checked)
        {
          return RecognizerType.SpeechKit;
        }
        else
        {
          return RecognizerType.None;
        }
      }
    }

    /// <summary>
    /// Gets the setting control description list.
    /// </summary>
    public override SettingControlDescriptionList GetSettingControlDescriptionList()
    {
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(GetSettingControlDescriptionList));

      SettingControlDescriptionList scdl = new SettingControlDescriptionList();

      // Only the disable entry passes true as the last argument.
      SettingControlDescription scdDisableAll = scdl.AddNew(SettingIDs.SR_Master_DisableAll, radDisableSR, true, true);
      SettingControlDescription scdAllowDragon = scdl.AddNew(SettingIDs.SR_Master_AllowDragon, radDragon, true, false);
      SettingControlDescription scdAllowSpeechMagic = scdl.AddNew(SettingIDs.SR_Master_AllowSpeechMagic, radSpeechMagic, true, false);
      SettingControlDescription scdAllowSpeechKit = scdl.AddNew(SettingIDs.SR_Master_AllowSpeechKit, radSpeechKit, true, false);

      // The three allow entries are registered in the disable entry's lock data.
      scdDisableAll.LockData.AddRelatedSettingControl(scdAllowDragon);
      scdDisableAll.LockData.AddRelatedSettingControl(scdAllowSpeechMagic);
      scdDisableAll.LockData.AddRelatedSettingControl(scdAllowSpeechKit);

      return scdl;
    }

    /// <summary>
    /// set
    /// </summary>
    public override void TransferSettingsFromControls()
    {
      // Only traces; the setting this page's own code writes is set in SrSettingChanged, not here.
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(TransferSettingsFromControls));

    }

    /// <summary>
    /// get
    /// </summary>
    public override void TransferSettingsToControls()
    {
      // Only traces; the buttons are not filled from settings here.
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(TransferSettingsToControls));
    }

    public override void PageSelected()
    {
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(PageSelected));

      // Pixel height of a row block plus 8 px spacing, e.g. 20 px button + 30 px label + 8 = 58
      // px, used to grow or shrink the box by whole rows.
      var speechKitRadioAndDescriptionHeight = radSpeechKit.Height + lblSpeechKitDescription.Height + 8;
      var speechMagicRadioAndDescriptionHeight = radSpeechMagic.Height + lblSpeechMagicDescription.Height + lblSpeechMagicWarning.Height + 8;

      // SpeechMagic is offered only outside the USER working style.
      var shouldSpeechMagicBeShown = _settingsPanel.WorkingStyle != SettingsWorkingStyleEnum.USER;
      if (SettingsPanel.IsAuthor)
      {
        // The box height is compared with a row's bottom to tell whether that row already fits, so
        // repeated calls grow the box only once instead of adding the height each time the page is
        // selected.
        if (grbSrRecognitionSelection.Height < lblSpeechKitDescription.Bottom)
        {
          grbSrRecognitionSelection.Height += speechKitRadioAndDescriptionHeight;
          //Show speechkit options only if it is more than what fits in groupbox
          radSpeechKit.Visible = true;
          lblSpeechKitDescription.Visible = true;
        }

        if (shouldSpeechMagicBeShown)
        {
          // Grows only while the warning's bottom lies outside the box, keeping repeated calls
          // from stacking height.
          if (grbSrRecognitionSelection.Height < lblSpeechMagicWarning.Bottom)
          {
            grbSrRecognitionSelection.Height += speechMagicRadioAndDescriptionHeight;
          }
        }
        else
        {
          // Shrinks only while the box still reaches the warning, so a second call does not shrink
          // it again.
          if (grbSrRecognitionSelection.Height >= lblSpeechMagicWarning.Bottom)
          {
            grbSrRecognitionSelection.Height -= speechMagicRadioAndDescriptionHeight;
          }
        }

        // Visibility is applied on every call, whatever the height branch did.
        radSpeechMagic.Visible = shouldSpeechMagicBeShown;
        lblSpeechMagicDescription.Visible = shouldSpeechMagicBeShown;
        lblSpeechMagicWarning.Visible = shouldSpeechMagicBeShown;
      }
      else
      {
        // Non-author branch: shrinks and hides SpeechMagic only while the box still extends past
        // its description, so repeated calls shrink once.
        if (grbSrRecognitionSelection.Height > lblSpeechMagicDescription.Bottom)
        {
          //Hide speech magic on devices
          grbSrRecognitionSelection.Height -= speechMagicRadioAndDescriptionHeight;
          //don't touch speech kit options because it is style independent
          radSpeechMagic.Visible = false;
          lblSpeechMagicDescription.Visible = false;
          lblSpeechMagicWarning.Visible = false;
        }
      }
    }

    internal void AttachSrViewModel(SrViewModel srViewModel, EventHandler dragonSrStateChangeByUserHandler)
    {
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(AttachSrViewModel));

      // The view model takes the button's current state before binding, so both sides start equal.
      srViewModel.IsSrEnabled = radDragon.Checked;

      // Clears any earlier bindings on the button before the new two-way binding is added.
      this.radDragon.DataBindings.Clear();
      this.radDragon.BindTwoWay(x => x.Checked, srViewModel, x => x.IsSrEnabled);

      //We want to know who generated the event - user or
      //some Checked (binding) property
      _dragonSrStateChangeByUserHandler = dragonSrStateChangeByUserHandler;
      // Click is used rather than CheckedChanged because a Checked change made through the binding
      // does not raise Click, so the handler sees only user actions.
      this.radDragon.Click += dragonSrStateChangeByUserHandler;
      this.radSpeechMagic.Click += dragonSrStateChangeByUserHandler;
      this.radSpeechKit.Click += dragonSrStateChangeByUserHandler;
      this.radDisableSR.Click += dragonSrStateChangeByUserHandler;
    }

    private void SrSettingChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SrGeneralConfigurationPage), nameof(SrSettingChanged));

      // CheckedChanged fires for the button losing its check and for the one gaining it; filtering
      // on Checked lets one user change act once, for the newly checked button.
      var clickedRadioButton = sender as RadioButton;
      if (clickedRadioButton != null && clickedRadioButton.Checked)
      {
        // SpeechMagic and SpeechKit write no setting here; they only raise the event.
        if (clickedRadioButton == radDisableSR)
        {
          SettingsPanel.SetBoolValue(SettingIDs.SR_UseDragonRecognition, false);
        }
        else if (clickedRadioButton == radDragon)
        {
          SettingsPanel.SetBoolValue(SettingIDs.SR_UseDragonRecognition, true);
        }

        // The event argument comes from SelectedRecognizerType, not from the sender, so it
        // reflects the full button state.
        SelectedRecognizerTypeChanged?.Invoke(SelectedRecognizerType);
      }
    }

    /// <summary>
    /// Each unhook has its own try so one failure does not skip the rest; designer components are
    /// disposed before the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          radDisableSR.CheckedChanged -= SrSettingChanged;
        }
        catch { }

        try
        {
          radDragon.CheckedChanged -= SrSettingChanged;
        }
        catch { }

        try
        {
          radSpeechMagic.CheckedChanged -= SrSettingChanged;
        }
        catch { }

        try
        {
          radSpeechKit.CheckedChanged -= SrSettingChanged;
        }
        catch { }

        try
        {
          radDisableSR.Click -= _dragonSrStateChangeByUserHandler;
        }
        catch { }

        try
        {
          radDragon.Click -= _dragonSrStateChangeByUserHandler;
        }
        catch { }

        try
        {
          radSpeechMagic.Click -= _dragonSrStateChangeByUserHandler;
        }
        catch { }

        try
        {
          radSpeechKit.Click -= _dragonSrStateChangeByUserHandler;
        }
        catch { }

        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;
    /// <summary>
    /// Designer sizes are only the start: the constructor and PageSelected change this box's height
    /// at run time by the heights of these rows.
    /// </summary>
    private ExecUltraGroupBoxCommonStyle grbSrRecognitionSelection;
    private ExecUltraLabelCommonStyle lblSpeechMagicDescription;
    private ExecUltraLabelCommonStyle lblDragonDescription;
    private ExecRadioButtonCommonStyle radSpeechMagic;
    private ExecRadioButtonCommonStyle radDragon;
    private ExecUltraLabelCommonStyle lblExplanation;
    private ExecRadioButtonCommonStyle radDisableSR;
    private Infragistics.Win.Misc.UltraPanel panRebootNeededWarning;
    private ExecUltraLabelCommonStyle lblRebootNeededWarning;
    private PictureBox picRebootNeededWarning;
    private Label lblSpeechMagicWarning;
    private ExecUltraLabelCommonStyle lblSpeechKitDescription;
    private ExecRadioButtonCommonStyle radSpeechKit;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SrGeneralConfigurationPage));
      this.grbSrRecognitionSelection = new ExecUltraGroupBoxCommonStyle();
      this.lblSpeechMagicWarning = new System.Windows.Forms.Label();
      this.lblSpeechKitDescription = new ExecUltraLabelCommonStyle();
      this.radSpeechKit = new ExecRadioButtonCommonStyle();
      this.panRebootNeededWarning = new Infragistics.Win.Misc.UltraPanel();
      this.picRebootNeededWarning = new System.Windows.Forms.PictureBox();
      this.lblRebootNeededWarning = new ExecUltraLabelCommonStyle();
      this.radDisableSR = new ExecRadioButtonCommonStyle();
      this.lblSpeechMagicDescription = new ExecUltraLabelCommonStyle();
      this.radSpeechMagic = new ExecRadioButtonCommonStyle();
      this.lblDragonDescription = new ExecUltraLabelCommonStyle();
      this.radDragon = new ExecRadioButtonCommonStyle();
      this.lblExplanation = new ExecUltraLabelCommonStyle();
      ((System.ComponentModel.ISupportInitialize)(this.grbSrRecognitionSelection)).BeginInit();
      this.grbSrRecognitionSelection.SuspendLayout();
      this.panRebootNeededWarning.ClientArea.SuspendLayout();
      this.panRebootNeededWarning.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picRebootNeededWarning)).BeginInit();
      this.SuspendLayout();
      // 
      // grbSrRecognitionSelection
      // 
      this.grbSrRecognitionSelection.Controls.Add(this.lblSpeechMagicWarning);
      this.grbSrRecognitionSelection.Controls.Add(this.lblSpeechKitDescription);
      this.grbSrRecognitionSelection.Controls.Add(this.radSpeechKit);
      this.grbSrRecognitionSelection.Controls.Add(this.panRebootNeededWarning);
      this.grbSrRecognitionSelection.Controls.Add(this.radDisableSR);
      this.grbSrRecognitionSelection.Controls.Add(this.lblSpeechMagicDescription);
      this.grbSrRecognitionSelection.Controls.Add(this.radSpeechMagic);
      this.grbSrRecognitionSelection.Controls.Add(this.lblDragonDescription);
      this.grbSrRecognitionSelection.Controls.Add(this.radDragon);
      this.grbSrRecognitionSelection.Controls.Add(this.lblExplanation);
      resources.ApplyResources(this.grbSrRecognitionSelection, "grbSrRecognitionSelection");
      this.grbSrRecognitionSelection.Name = "grbSrRecognitionSelection";
      this.grbSrRecognitionSelection.StyleLibraryName = "NEWSTYLESET";
      this.grbSrRecognitionSelection.StyleSetName = "ULTRAGRPBOX";
      // 
      // lblSpeechMagicWarning
      // 
      resources.ApplyResources(this.lblSpeechMagicWarning, "lblSpeechMagicWarning");
      this.lblSpeechMagicWarning.ForeColor = System.Drawing.Color.Red;
      this.lblSpeechMagicWarning.Name = "lblSpeechMagicWarning";
      // 
      // lblSpeechKitDescription
      // 
      resources.ApplyResources(this.lblSpeechKitDescription, "lblSpeechKitDescription");
      this.lblSpeechKitDescription.Name = "lblSpeechKitDescription";
      this.lblSpeechKitDescription.StyleLibraryName = "NEWSTYLESET";
      this.lblSpeechKitDescription.StyleSetName = "ULTRALABEL";
      // 
      // radSpeechKit
      // 
      resources.ApplyResources(this.radSpeechKit, "radSpeechKit");
      this.radSpeechKit.BackColor = System.Drawing.Color.Transparent;
      this.radSpeechKit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
      this.radSpeechKit.Name = "radSpeechKit";
      this.radSpeechKit.TabStop = true;
      this.radSpeechKit.UseVisualStyleBackColor = true;
      // 
      // panRebootNeededWarning
      // 
      resources.ApplyResources(this.panRebootNeededWarning, "panRebootNeededWarning");
      // 
      // panRebootNeededWarning.ClientArea
      // 
      this.panRebootNeededWarning.ClientArea.Controls.Add(this.picRebootNeededWarning);
      this.panRebootNeededWarning.ClientArea.Controls.Add(this.lblRebootNeededWarning);
      this.panRebootNeededWarning.Name = "panRebootNeededWarning";
      // 
      // picRebootNeededWarning
      // 
      this.picRebootNeededWarning.Image = global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16;
      resources.ApplyResources(this.picRebootNeededWarning, "picRebootNeededWarning");
      this.picRebootNeededWarning.Name = "picRebootNeededWarning";
      this.picRebootNeededWarning.TabStop = false;
      // 
      // lblRebootNeededWarning
      // 
      resources.ApplyResources(this.lblRebootNeededWarning, "lblRebootNeededWarning");
      this.lblRebootNeededWarning.Name = "lblRebootNeededWarning";
      this.lblRebootNeededWarning.StyleLibraryName = "NEWSTYLESET";
      this.lblRebootNeededWarning.StyleSetName = "ULTRALABEL";
      // 
      // radDisableSR
      // 
      resources.ApplyResources(this.radDisableSR, "radDisableSR");
      this.radDisableSR.BackColor = System.Drawing.Color.Transparent;
      this.radDisableSR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
      this.radDisableSR.Name = "radDisableSR";
      this.radDisableSR.TabStop = true;
      this.radDisableSR.UseVisualStyleBackColor = true;
      // 
      // lblSpeechMagicDescription
      // 
      resources.ApplyResources(this.lblSpeechMagicDescription, "lblSpeechMagicDescription");
      this.lblSpeechMagicDescription.Name = "lblSpeechMagicDescription";
      this.lblSpeechMagicDescription.StyleLibraryName = "NEWSTYLESET";
      this.lblSpeechMagicDescription.StyleSetName = "ULTRALABEL";
      // 
      // radSpeechMagic
      // 
      resources.ApplyResources(this.radSpeechMagic, "radSpeechMagic");
      this.radSpeechMagic.BackColor = System.Drawing.Color.Transparent;
      this.radSpeechMagic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
      this.radSpeechMagic.Name = "radSpeechMagic";
      this.radSpeechMagic.TabStop = true;
      this.radSpeechMagic.UseVisualStyleBackColor = true;
      // 
      // lblDragonDescription
      // 
      resources.ApplyResources(this.lblDragonDescription, "lblDragonDescription");
      this.lblDragonDescription.Name = "lblDragonDescription";
      this.lblDragonDescription.StyleLibraryName = "NEWSTYLESET";
      this.lblDragonDescription.StyleSetName = "ULTRALABEL";
      // 
      // radDragon
      // 
      resources.ApplyResources(this.radDragon, "radDragon");
      this.radDragon.BackColor = System.Drawing.Color.Transparent;
      this.radDragon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
      this.radDragon.Name = "radDragon";
      this.radDragon.TabStop = true;
      this.radDragon.UseVisualStyleBackColor = true;
      // 
      // lblExplanation
      // 
      resources.ApplyResources(this.lblExplanation, "lblExplanation");
      this.lblExplanation.Name = "lblExplanation";
      this.lblExplanation.StyleLibraryName = "NEWSTYLESET";
      this.lblExplanation.StyleSetName = "ULTRALABEL";
      // 
      // SrGeneralConfigurationPage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grbSrRecognitionSelection);
      this.Name = "SrGeneralConfigurationPage";

      ((System.ComponentModel.ISupportInitialize)(this.grbSrRecognitionSelection)).EndInit();
      this.grbSrRecognitionSelection.ResumeLayout(false);
      this.panRebootNeededWarning.ClientArea.ResumeLayout(false);
      this.panRebootNeededWarning.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picRebootNeededWarning)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
