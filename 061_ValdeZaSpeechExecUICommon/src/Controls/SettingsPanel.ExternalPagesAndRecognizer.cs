/*
 * Event handlers and helpers for the settings panel's filter-lock, encryption, extension and
 * speech-recognition pages. The encryption check boxes recompute whether an extension encryption
 * warning panel is expanded. Expanding it unticks the extension, collapses its custom control and
 * moves the extension controls down by a fixed height. Collapsing it moves them back up. External
 * settings pages get their events wired through a detach-then-attach pair that uses the same type
 * dispatch. The chosen recognizer type is stored in ActiveRecognizerType and decides which DPM,
 * Dragon, SpeechMagic and SpeechKit tree nodes are visible.
 */
using System;
using RecognitionType = ValdeZa.SpeechExec.Recognition.RecognitionType;
using System.Data;
using System.Resources;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Controls.Filtering;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.SR;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.UI.Common;


namespace ValdeZa.SpeechExec.UICommon.Controls
{
  public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
  {

    #region Event Handlers

    /// <summary>
    /// Shows the chosen lock level as an error-provider icon and as explanation text. The lock
    /// level is taken from the EnumValue's Id when the selected item is one, so the list order does
    /// not have to match the FilterLockType order. Only when the item is not an EnumValue does the
    /// raw SelectedIndex stand in for the lock type.
    /// </summary>
    private void cmbDictListFilterLock_SelectedIndexChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(cmbDictListFilterLock_SelectedIndexChanged));
      // Get selected index
      var enumValue = cmbDictListFilterLock.SelectedValue as EnumValue;
      var selectedIndex = cmbDictListFilterLock.SelectedIndex;
      if (enumValue != null)
      {
        selectedIndex = (int)enumValue.Value.Id;
      }

      // Update user error provider text
      if (WorkingStyle == SettingsWorkingStyleEnum.USER)
      {
        if (selectedIndex == (int)FilterLockType.Unlocked)
        {
          m_errUserLocked.SetError(lblDictListFilterLockExplanation, string.Empty);
        }
        else
        {
          m_errUserLocked.SetError(lblDictListFilterLockExplanation, "User:" + UICommonStrings.SETT_LOCKED_ICON_TOOLTIP);
        }
      }
      else
      {
        // Outside USER style both providers are set on the combo, and one of them always gets the
        // tooltip while the other is cleared. Unlocked shows the non-locked icon; every other
        // value shows the locked icon.
        if (selectedIndex == (int)FilterLockType.Unlocked)
        {
          m_errUserLocked.SetError(cmbDictListFilterLock, string.Empty);
          m_errUserNonLocked.SetError(cmbDictListFilterLock, UICommonStrings.FilterLockTypeToolTip);
        }
        else
        {
          m_errUserLocked.SetError(cmbDictListFilterLock, UICommonStrings.FilterLockTypeToolTip);
          m_errUserNonLocked.SetError(cmbDictListFilterLock, string.Empty);
        }
      }

      // Update lock option explanation label text
      switch (selectedIndex)
      {
        case (int)FilterLockType.LockFilterList:
          lblDictListFilterLockExplanation.Text = UICommonStrings.FilterLockType_LockFilterList_Explanation;
          break;
        case (int)FilterLockType.LockFilterListAndDefaultFilter:
          lblDictListFilterLockExplanation.Text = UICommonStrings.FilterLockType_LockFilterListAndDefaultFilter_Explanation;
          break;
        case (int)FilterLockType.LockAllFilterOperations:
          lblDictListFilterLockExplanation.Text = UICommonStrings.FilterLockType_LockAllFilterOperations_Explanation;
          break;
        default:
          lblDictListFilterLockExplanation.Text = UICommonStrings.FilterLockType_Unlocked_Explanation;
          break;
      }
    }

    private void DpmManualPathRelatedSettingChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(DpmManualPathRelatedSettingChanged));
    }
    /// <summary>
    /// All four encryption check boxes share one reaction: the warning state is recomputed from the
    /// current values of every box, not only the one that changed.
    /// </summary>
    private void radEncrUseMasterPwd_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(radEncrUseMasterPwd_CheckedChanged));
      SetExtensionEncryptionWarningVisibility();
    }
    private void chkEncrEncryptAllFinishedSuspended_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(chkEncrEncryptAllFinishedSuspended_CheckedChanged));
      SetExtensionEncryptionWarningVisibility();
    }
    private void chkEncrEncryptEmailedorFtp_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(chkEncrEncryptEmailedorFtp_CheckedChanged));
      SetExtensionEncryptionWarningVisibility();
    }
    private void chkDecryptEncryptedDocWhenArchiving_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(chkDecryptEncryptedDocWhenArchiving_CheckedChanged));
      SetExtensionEncryptionWarningVisibility();
    }
    private void SetExtensionEncryptionWarningVisibility()
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(SetExtensionEncryptionWarningVisibility));
      // This local is true when the author clear-password button is enabled, the master password
      // is chosen and archiving does not decrypt documents. Despite its name, it is one part of
      // the condition under which the warning stays hidden.
      var warningVisible = btnDictClearEncryptPasswordAuthor.Enabled
                            && radEncrUseMasterPwd.Checked
                            && !chkDecryptEncryptedDocWhenArchiving.Checked;
      // The warning is hidden for authors only when all of the above hold and both encrypt-all and
      // encrypt-emailed are ticked; for others the first three are enough. Example: an author with
      // the master password and no decrypt-on-archive, but with encrypt-emailed unticked, fails
      // the test, so the extension is unticked and the warning expands.
      if (!((IsAuthor && warningVisible && chkEncrEncryptAllFinishedSuspended.Checked && chkEncrEncryptEmailedorFtp.Checked)
         || (!IsAuthor && warningVisible)))
      {
        chkExtensionEnabled.Checked = false;
        panExtensionCustomControl.Height = 0;
        // The shift happens only on the change from collapsed (height 0) to expanded. Calling this
        // again while expanded leaves control positions alone, so offsets never pile up.
        if (panExtensionEncryptionWarning.Height == 0)
        {
          panExtensionEncryptionWarning.Height = _extensionEncryptionWarningPanelHeight;
          chkExtensionEnabled.Top += _extensionEncryptionWarningPanelHeight;
          lblExtensionPath.Top += _extensionEncryptionWarningPanelHeight;
          picExtensionPathInvalid.Top += _extensionEncryptionWarningPanelHeight;
          txtExtensionPath.Top += _extensionEncryptionWarningPanelHeight;
          btnExtensionPathBrowse.Top += _extensionEncryptionWarningPanelHeight;
          lblExtensionPathResolved.Top += _extensionEncryptionWarningPanelHeight;
          txtExtensionPathResolved.Top += _extensionEncryptionWarningPanelHeight;
          btnExtensionTestPath.Top += _extensionEncryptionWarningPanelHeight;
          grpExtensions.Height += _extensionEncryptionWarningPanelHeight;
        }
      }
      else
      {
        // In this branch the custom control height depends only on author status and the extension
        // tick. SetExtensionCustomControlVisibility also requires a non-blank resolved path.
        panExtensionCustomControl.Height = IsAuthor || !chkExtensionEnabled.Checked ? 0 : _emisTranscriptionModeControl.Height;
        // This mirrors the expand step: controls move up by the same amount only if the panel is
        // expanded, so each expand is matched by exactly one collapse.
        if (panExtensionEncryptionWarning.Height > 0)
        {
          panExtensionEncryptionWarning.Height = 0;
          chkExtensionEnabled.Top -= _extensionEncryptionWarningPanelHeight;
          lblExtensionPath.Top -= _extensionEncryptionWarningPanelHeight;
          picExtensionPathInvalid.Top -= _extensionEncryptionWarningPanelHeight;
          txtExtensionPath.Top -= _extensionEncryptionWarningPanelHeight;
          btnExtensionPathBrowse.Top -= _extensionEncryptionWarningPanelHeight;
          lblExtensionPathResolved.Top -= _extensionEncryptionWarningPanelHeight;
          txtExtensionPathResolved.Top -= _extensionEncryptionWarningPanelHeight;
          btnExtensionTestPath.Top -= _extensionEncryptionWarningPanelHeight;
          grpExtensions.Height -= _extensionEncryptionWarningPanelHeight;
        }
      }
      // For non-authors the custom control is placed 6 pixels below the extensions group. It is
      // repositioned after every run so it follows the group's height growing or shrinking.
      if (!IsAuthor)
      {
        panExtensionCustomControl.Top = grpExtensions.Top + grpExtensions.Height + 6;
      }
    }
    /// <summary>
    /// These two links jump to the tree nodes whose settings cause the warning: encryption settings
    /// and archive/purge settings.
    /// </summary>
    private void lnkExtensionEncryptionWarning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(lnkExtensionEncryptionWarning_LinkClicked));
      selectTreeNode(TreeNodeKeysEnum.ENCRYPT_SETTINGS);
    }
    private void lnkExtensionArchivingWarning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(lnkExtensionArchivingWarning_LinkClicked));
      selectTreeNode(TreeNodeKeysEnum.WL_ARCHIVE_PURGE);
    }
    /// <summary>
    /// The custom control height is updated first. Then, on the enterprise plugins node, ticking
    /// the extension while the warning is expanded is undone and a dialog is shown instead. Ticks
    /// made while another node is selected are not vetoed here.
    /// </summary>
    private void chkExtensionEnabled_CheckedChanged(object sender, EventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(chkExtensionEnabled_CheckedChanged));
      SetExtensionCustomControlVisibility();
      if (SelectedTreeNodeKey == TreeNodeKeysEnum.ENTERPRISE_PLUGINS.ToString() && chkExtensionEnabled.Checked && panExtensionEncryptionWarning.Height > 0)
      {
        chkExtensionEnabled.Checked = false;
        var warningResult = DialogResult.None;
        using (var warning = new FrmExtensionEncryptionWarning())
        {
          warning.Title = CommonStrings.WARNING;
          warning.Content1 = UICommonStrings.WARNING_EXTENSION_ENCRYPTION_EXPLANATION;
          warning.Content2 = IsAuthor ? UICommonStrings.WARNING_EXTENSION_ENCRYPTION_SETTINGS_AUTHOR : UICommonStrings.WARNING_EXTENSION_ENCRYPTION_SETTINGS_TRANSCRIPTIONIST;
          warning.AcceptButton1Text = UICommonStrings.TEXT_CHANGE_ENCRYPTION_SETTINGS;
          warning.AcceptButton2Text = UICommonStrings.TEXT_CHANGE_ARCHIVING_SETTINGS;
          warning.CancelButtonText = CommonStrings.CLOSE;
          // The result is copied out of the using block so the dialog is disposed before any tree
          // navigation happens.
          warningResult = warning.ShowDialog(ParentForm);
        }
        // OK leads to the encryption settings, Yes leads to the archive/purge settings, and any
        // other result (such as Close) leaves the current node selected with the extension
        // unticked.
        if (warningResult == DialogResult.OK)
        {
          selectTreeNode(TreeNodeKeysEnum.ENCRYPT_SETTINGS);
        }
        else if (warningResult == DialogResult.Yes)
        {
          selectTreeNode(TreeNodeKeysEnum.WL_ARCHIVE_PURGE);
        }
      }
    }
    /// <summary>
    /// The custom control is shown, at the height of _emisTranscriptionModeControl, only for a
    /// non-author who has the extension ticked and a non-blank resolved path. In every other case
    /// its height is 0, which hides it.
    /// </summary>
    private void SetExtensionCustomControlVisibility()
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(SetExtensionCustomControlVisibility));
      panExtensionCustomControl.Height = IsAuthor || !chkExtensionEnabled.Checked || string.IsNullOrWhiteSpace(txtExtensionPathResolved.Text) ? 0 : _emisTranscriptionModeControl.Height;
    }
    private void lnkLblEntAutoImportDictPropsFromSEEDBNote_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(lnkLblEntAutoImportDictPropsFromSEEDBNote_LinkClicked));
      ShowHelp(LocalHelpID.SEEDataBase);
    }

    /// <summary>
    /// Detaching first means a page attached more than once ends up with one subscription per
    /// handler, not duplicates. SrGeneralConfigurationPage, SpeechMagic and DPM pages form an
    /// exclusive else-if chain. Only pages matching none of them are tested against the last four
    /// interfaces, and a page there can match several.
    /// </summary>
    private void AttachToExternalPageEvents(SettingsPanelPageBase page)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(AttachToExternalPageEvents), "page = {0}", new object[] { page });

      DetachExternalPageEvents(page);

      page.SettingsChanged += OnSettingsChanged;

      if (page is SrGeneralConfigurationPage generalPage)
      {
        // A user-mode author gets no listener. The update uses the stored ActiveRecognizerType
        // instead of the page's current selection.
        if (WorkingStyle == SettingsWorkingStyleEnum.USER && IsAuthor)
        {
          // Editor always uses SR, no need to add a listener
          UpdateRecognizerTypeDependentNodesAndSettings(ActiveRecognizerType);
        }
        else
        {
          // Other cases subscribe to recognizer changes and apply the page's current selection at
          // once, so tree nodes match it before the user changes anything.
          generalPage.SelectedRecognizerTypeChanged += SelectedRecognizerTypeChangedByUser;
          UpdateRecognizerTypeDependentNodesAndSettings(generalPage.SelectedRecognizerType);
        }
      }
      else if (page is ISpeechMagicSettingsPanelPage smPage)
      {
        smPage.RequestSpeechMagicFunctionality += SpeechMagicFunctionalityRequested;
      }
      else if (page is IDpmSettingsPanelPage dpmPage)
      {
        dpmPage.RequestDpmFunctionality += OnDPMRelatedConfiguration;
      }
      else
      {
        if (page is ISpeechAirSettingsPanelPage psamPage)
        {
          psamPage.ShowWizard += OnSpeechAirRelatedConfiguration;
          psamPage.GetLanguageSettings += OnGetLanguageSettingsForPSAM;
        }
        if (page is ISpeechOneDeviceConfigPage speechOneDevicePage)
        {
          speechOneDevicePage.ShowWizard += OnSpeechOneRelatedConfiguration;
          speechOneDevicePage.ResetDevice += OnSpeechOneRelatedConfiguration;
        }
        if (page is IEnterpriseSpeechServiceSettingsPanelPage speechLiveServicePage)
        {
          speechLiveServicePage.GetSettings += OnGetSpeechLiveServiceSettings;
        }
        if (page is ISpeechKitServerAddressPage speechKitServerAddressPage)
        {
          speechKitServerAddressPage.SpeechKitTestServerConnection += OnSpeechKitTestServerConnection;
        }
      }
    }

    /// <summary>
    /// The three flags from the page are copied into the view model. The call does nothing while
    /// _speechLiveServiceViewModel is null.
    /// </summary>
    private void OnGetSpeechLiveServiceSettings(bool isServiceEnabled, bool isTSEnabled, bool isSREnabled)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(OnGetSpeechLiveServiceSettings), "isServiceEnabled: {0}, isTSEnabled: {1}, isSREnabled: {2}", new object[] { isServiceEnabled, isTSEnabled, isSREnabled });

      if (_speechLiveServiceViewModel != null)
      {
        _speechLiveServiceViewModel.IsSpeechLiveServiceEnabled = isServiceEnabled;
        _speechLiveServiceViewModel.IsTranscriptionServiceEnabled = isTSEnabled;
        _speechLiveServiceViewModel.IsVoiceRecognitionEnabled = isSREnabled;
      }
    }

    /// <summary>
    /// The request is forwarded to this panel's own SpeechKitTestServerConnection event. If there
    /// is no subscriber, nothing is reported back.
    /// </summary>
    private void OnSpeechKitTestServerConnection(SpeechKitTestServerConnectionEventArgs eventArgs)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(OnSpeechKitTestServerConnection));

      try
      {
        SpeechKitTestServerConnection?.Invoke(eventArgs);
      }
      catch (Exception exception)
      {
        // A subscriber exception is logged and turned into an Error progress report carrying the
        // exception message. The page therefore receives a failure status, and the exception does
        // not reach it.
        Trace.LogError(exception);
        eventArgs.Progress.Report(new SpeechKitTestServerConnectionProgress
        {
          ProgressStatus = SpeechKitTestServerConnectionProgressStatus.Error,
          ErrorMessage = exception.Message
        });
      }
    }

    /// <summary>
    /// Each subscription made in AttachToExternalPageEvents is removed here through the same type
    /// dispatch. Each removal has its own empty catch, so one failing removal does not stop the
    /// others. Removing a handler that was never added has no effect on an ordinary event, so this
    /// can run on a page that was never attached.
    /// </summary>
    private void DetachExternalPageEvents(SettingsPanelPageBase page)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(DetachExternalPageEvents), "page = {0}", new object[] { page });

      try { page.SettingsChanged -= OnSettingsChanged; } catch { }

      if (page is SrGeneralConfigurationPage generalPage)
      {
        try { generalPage.SelectedRecognizerTypeChanged -= SelectedRecognizerTypeChangedByUser; } catch { }
      }
      else if (page is ISpeechMagicSettingsPanelPage smPage)
      {
        try { smPage.RequestSpeechMagicFunctionality -= SpeechMagicFunctionalityRequested; } catch { }
      }
      else if (page is IDpmSettingsPanelPage dpmPage)
      {
        try { dpmPage.RequestDpmFunctionality -= OnDPMRelatedConfiguration; } catch { }
      }
      else
      {
        if (page is ISpeechAirSettingsPanelPage psamPage)
        {
          try { psamPage.ShowWizard -= OnSpeechAirRelatedConfiguration; } catch { }
          try { psamPage.GetLanguageSettings -= OnGetLanguageSettingsForPSAM; } catch { }
        }
        if (page is ISpeechOneDeviceConfigPage speechOneDevicePage)
        {
          try { speechOneDevicePage.ShowWizard -= OnSpeechOneRelatedConfiguration; } catch { }
          try { speechOneDevicePage.ResetDevice -= OnSpeechOneRelatedConfiguration; } catch { }
        }
        if (page is IEnterpriseSpeechServiceSettingsPanelPage speechLiveServicePage)
        {
          try { speechLiveServicePage.GetSettings -= OnGetSpeechLiveServiceSettings; } catch { }
        }
        if (page is ISpeechKitServerAddressPage speechKitServerAddressPage)
        {
          try { speechKitServerAddressPage.SpeechKitTestServerConnection -= OnSpeechKitTestServerConnection; } catch { }
        }
      }
    }

    /// <summary>
    /// Pages raise a parameterless SettingsChanged. This adapter forwards it to the
    /// sender/EventArgs overload with the panel itself as sender.
    /// </summary>
    private void OnSettingsChanged()
    {
      OnSettingsChanged(this, EventArgs.Empty);
    }

    /// <summary>
    /// The page's request passes through unchanged to the panel's RequestSpeechMagicFuntionality
    /// event and is dropped if nothing subscribes.
    /// </summary>
    private void SpeechMagicFunctionalityRequested(SpeechMagicArgs arg)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(SpeechMagicFunctionalityRequested));
      RequestSpeechMagicFuntionality?.Invoke(arg);
    }

    private void SelectedRecognizerTypeChangedByUser(RecognizerType selectedRecognizerType)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(SelectedRecognizerTypeChangedByUser), "selectedRecognizerType = {0}", new object[] { selectedRecognizerType });

      // Initialisation runs before the update because the update reads _srViewModel when it
      // configures hot keys for authors.
      if (_srViewModel == null && selectedRecognizerType == RecognizerType.Dragon)
      {
        // Dragon symbols viewmodel has been deactivated, load data if needed
        InitSrControls(TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM);
      }

      UpdateRecognizerTypeDependentNodesAndSettings(selectedRecognizerType);
    }

    /// <summary>
    /// The recognizer type is stored, label texts are rebuilt for it, and tree node visibility is
    /// switched per recognizer family.
    /// </summary>
    private void UpdateRecognizerTypeDependentNodesAndSettings(RecognizerType selectedRecognizerType)
    {
      Trace.LogEnter(nameof(SettingsPanel), nameof(UpdateRecognizerTypeDependentNodesAndSettings), "selectedRecognizerType = {0}", new object[] { selectedRecognizerType });

      ActiveRecognizerType = selectedRecognizerType;

      var resourceManager = new ResourceManager(typeof(SettingsPanel));
      // UI elements for different recognizer type - START
      if (IsAuthor)
      {
        var srMissingWarning = UICommonStrings.TextFeatureOnlyWorkingWithDragonRecognition;
        foreach (var textEditor in new[] { lblDataExchangeFileCreationExplanation })
        {
          // The text is reloaded from the resource before anything is appended. Repeated
          // recognizer changes therefore replace the warning line instead of stacking copies of
          // it.
          textEditor.Value = resourceManager.GetString(textEditor.Name + ".Value");
          warningProvider.SetIconAlignment(textEditor, ErrorIconAlignment.TopLeft);
          if (selectedRecognizerType == RecognizerType.Dragon)
          {
            warningProvider.SetError(textEditor, string.Empty);
          }
          else
          {
            // For non-Dragon recognizers the warning appears twice: as a top-left provider icon
            // and as a bold formatted line appended to the label value. For Dragon the icon is
            // cleared with an empty string.
            warningProvider.SetError(textEditor, srMissingWarning);
            textEditor.Value += $"<br/><span style=\"font-weight:bold;\">{srMissingWarning}</span>";
          }
        }

        // SR hot keys are enabled only when Dragon is chosen, the SR view model exists and it
        // reports SR as enabled and available.
        hotKeyConfiguration.ApplySrEnabledAndAvailable(selectedRecognizerType == RecognizerType.Dragon && _srViewModel != null && _srViewModel.IsSrEnabledAndAvailable);
      }
      // The rules-template description is rebuilt the same way and always gets the SpeechKit
      // supported-templates note, whatever recognizer is chosen.
      lblRulesTemplatesDescription.Value = resourceManager.GetString(lblRulesTemplatesDescription.Name + ".Value");
      lblRulesTemplatesDescription.Value += $"<br/><span style=\"font-weight:bold;\">{UICommonStrings.TextSpeechKitBackgroundSRSupportedTemplates}</span>";

      // UI elements for different recognizer type - END

      // Settings pages node visibility - START
      switch (selectedRecognizerType)
      {
        // Each case shows the nodes of at most one recognizer family and hides the others. Only
        // None and Dragon also refresh the recognition and adaptation options. Recognizer values
        // with no case here leave node visibility as it was.
        case RecognizerType.None:
          // Nodes should be invisible if SR is not enabled.
          SetDpmSrNodeVisibleProperties(false);
          SetDragonSrNodeVisibleProperties(false);
          SetSpeechMagicNodeVisibleProperties(false);
          SetSpeechKitNodeVisibleProperties(false);

          UpdateSRRecognitionAndAdaptationOptionsVisibility();
          break;
        case RecognizerType.Dragon:
          // Nodes should be visible only if Dragon SR is selected
          SetDpmSrNodeVisibleProperties(true);
          SetDragonSrNodeVisibleProperties(true);
          SetSpeechMagicNodeVisibleProperties(false);
          SetSpeechKitNodeVisibleProperties(false);
          UpdateSRRecognitionAndAdaptationOptionsVisibility();
          break;
        case RecognizerType.SpeechMagic:
          // Nodes should be visible only if Speech Magic SR is selected
          SetDpmSrNodeVisibleProperties(false);
          SetDragonSrNodeVisibleProperties(false);
          SetSpeechMagicNodeVisibleProperties(true);
          SetSpeechKitNodeVisibleProperties(false);
          break;
        case RecognizerType.SpeechKit:
          // Nodes should be visible only if SpeechKit SR is selected
          SetDpmSrNodeVisibleProperties(false);
          SetDragonSrNodeVisibleProperties(false);
          SetSpeechMagicNodeVisibleProperties(false);
          SetSpeechKitNodeVisibleProperties(true);
          break;
      }
      // Settings pages node visibility - END
    }

    // Control visibility and accessibility according to SR and recognition type - START
    private void SetDpmSrNodeVisibleProperties(bool visible)
    {
      // The recognition type is read from the Dragon environment singleton. With visible true, the
      // DPM SR settings node shows for admins or for online recognition, while the external and
      // offline nodes show only for non-admins with the matching type. With visible false, all
      // three are hidden. Example: a non-admin with Offline sees only DPM_SR_OFFLINE.
      Trace.LogEnter(nameof(SettingsPanel), nameof(SetDpmSrNodeVisibleProperties), "visible={0}", new object[] { visible.ToString() });

      var recType = ValdeZa.SpeechExec.Recognition.Helpers.SingletonManager.DragonEnvironment.RecognitionType;
      var parentKey = TreeNodeKeysEnum.DPM_TOP.ToString();
      SetNodeProperties(parentKey, TreeNodeKeysEnum.DPM_SR_SETTINGS.ToString(), visible ? isAdmin || recType == RecognitionType.Online : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.DPM_SR_EXTERNAL.ToString(), visible ? !isAdmin && recType == RecognitionType.External : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.DPM_SR_OFFLINE.ToString(), visible ? !isAdmin && recType == RecognitionType.Offline : false);
    }

    private void SetDragonSrNodeVisibleProperties(bool visible)
    {
      // The same pattern applies to the Dragon nodes. Example: a non-admin author on a pro app
      // with Online recognition sees adaptation, offline rec, correction, recognition system,
      // recording, troubleshooting and auto save. Server settings stay hidden because they require
      // a non-author admin who is not a system admin and whose type is not External.
      Trace.LogEnter(nameof(SettingsPanel), nameof(SetDragonSrNodeVisibleProperties), "visible={0}", new object[] { visible.ToString() });
      var recType = ValdeZa.SpeechExec.Recognition.Helpers.SingletonManager.DragonEnvironment.RecognitionType;
      var parentKey = TreeNodeKeysEnum.SR_TOP.ToString();
      SetNodeProperties(parentKey, TreeNodeKeysEnum.ENTERPRISE_SPEECH_RECOGNITION_SERVER_SETTINGS.ToString(), visible ? !IsAuthor && isAdmin && !isSysAdmin && recType != RecognitionType.External : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_DRAGON_ADAPTATION.ToString(), visible ? IsProAppType : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_DRAGON_OFFLINE_REC.ToString(), visible ? IsProAppType : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_CORRECTION_SETTINGS.ToString(), visible ? IsProAppType : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_EXTERNAL.ToString(), visible ? !isAdmin && recType == RecognitionType.External : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_OFFLINE.ToString(), visible ? !isAdmin && recType == RecognitionType.Offline : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM.ToString(), visible ? !isAdmin && recType == RecognitionType.Online : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_RECORDING_SETTINGS.ToString(), visible ? IsAuthor : false);
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_TROUBLESHOOTING.ToString(), visible ? recType == RecognitionType.Online : false);
      // Auto save has no extra condition and follows visible alone.
      SetNodeProperties(parentKey, TreeNodeKeysEnum.SR_DRAGON_AUTO_SAVE.ToString(), visible);
    }
    // Control visibility and accessibility according to SR and recognition type - END

    #endregion
  }
}
