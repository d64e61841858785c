/*
 * Builds the view models for the extensibility, carousel, delivery and transcription-finish
 * settings. Each one is bound to its panel controls through binding objects collected in
 * _vmControlSettingBindings, and its SettingChanged event is routed to OnSettingsChanged. Two
 * SecondPaint handlers on the progress form run speech-recognition initialization or a Dragon
 * reset, and both close that form when they finish. SetSRRelatedWarningsVisibility checks the
 * Dragon environment and puts error or warning icons on the SR group boxes. It then refreshes the
 * adaptation-related icons, whose placement depends on the lock state that GetSettingLockType
 * reads from the setting item.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Exceptions;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI;
using ValdeZa.SpeechExec.Recognition.Settings.UI.ViewModel;
using ValdeZa.SpeechExec.UICommon.Interfaces;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using SpeechExec.Core.UI.Wpf.Enums;
using SpeechExec.Core.UI.WinForms.Interfaces;
using SpeechExec.Recognition.Common.Enums;
using SpeechExec.Recognition.Common.Interfaces;
using System;
using System.Drawing;
using System.Media;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Action = System.Action;
using CheckState = Infragistics.Win.UltraWinGrid.CheckState;
using Control = System.Windows.Forms.Control;
using Style = Infragistics.Win.UltraWinTree.Style;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	public partial class SettingsPanel : TreeSettingsPanelBase, ISettingsPanel, IToolTipProvider
	{
		/// <summary>
		/// Runs only for the enterprise app type; for any other type this method assigns nothing,
		/// so _extensibilitySettingsVM stays as it was. The checkbox and path text box are bound to
		/// value properties. The browse and test buttons are bound through the path setting to the
		/// boolean properties IsExtensibilityEnabled and IsExtensionEnabledAndPathIsValid.
		/// </summary>
		private void InitExtensibilitySettingsVM()
		{
			Trace.LogEnter("SettingsPanel", "InitExtensibilitySettingsVM");
			if (Common.SystemSettings.AppType.I.IsEnterprise)
			{
				_extensibilitySettingsVM = new ExtensibilitySettingsVM();
				_vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject!.getItem(SettingIDs.Ext_UseDictationExtensibility, (int)UserRoleAsInt), (Control)chkExtensionEnabled, _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.IsExtensibilityEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
				_vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject!.getItem(SettingIDs.Ext_ExtensionsPath, (int)UserRoleAsInt), (Control)txtExtensionPath, _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.ExtensionFolderPath), _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.IsExtensibilityEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
				_vmControlSettingBindings.Add(new VMControlSettingBindingBase(SettingsObject!.getItem(SettingIDs.Ext_ExtensionsPath, (int)UserRoleAsInt), (Control)btnExtensionPathBrowse, _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.IsExtensibilityEnabled), (SettingsWorkingTypeEnum)WorkingStyle));
				_vmControlSettingBindings.Add(new VMControlSettingBindingBase(SettingsObject!.getItem(SettingIDs.Ext_ExtensionsPath, (int)UserRoleAsInt), (Control)btnExtensionTestPath, _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.IsExtensionEnabledAndPathIsValid), (SettingsWorkingTypeEnum)WorkingStyle));
				// WinForms DataBindings.Add throws if the same control property is already bound,
				// so each collection is cleared first; this lets the initialization run again
				// without failing.
				txtExtensionPathResolved.DataBindings.Clear();
				txtExtensionPathResolved.DataBindings.Add("Text", _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.ExtensionFolderPathResolved));
				picExtensionPathInvalid.DataBindings.Clear();
				// The invalid-path picture's Visible flag follows
				// IsExtensionEnabledAndPathIsInvalid, so it only shows while extensibility is on
				// and the path is bad.
				picExtensionPathInvalid.DataBindings.Add("Visible", _extensibilitySettingsVM, _extensibilitySettingsVM.GetPropertyName((ExtensibilitySettingsVM x) => x.IsExtensionEnabledAndPathIsInvalid));
				_extensibilitySettingsVM.SettingChanged += OnSettingsChanged;
				// Runs after all bindings are in place, so it sees a fully wired view model.
				SetExtensionCustomControlVisibility();
			}
		}
		/// <summary> Initializes Carousel Settings ViewModel </summary>
		private void InitCarouselSettingsVM()
		{
			Trace.LogEnter("SettingsPanel", "InitCarouselSettingsVM");
			// Unlike the extensibility view model, this one is created for every app type.
			_carouselSettingsVM = new CarouselSettingsVM();
			picWLCarouselImagesFolderIsInvalid.DataBindings.Clear();
			// The property name is a string literal here rather than a GetPropertyName lambda, so
			// it must match the view-model property exactly. Formatting is off, and the source
			// updates on each property change.
			picWLCarouselImagesFolderIsInvalid.DataBindings.Add("Visible", _carouselSettingsVM, "IsImagesFolderInvalid", false, DataSourceUpdateMode.OnPropertyChanged);
			// This binding, like the delivery and transcription-finish ones, sets
			// HandleControlFocus and HandleControlChanged; the extensibility bindings above do not
			// set them.
			_vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject!.getItem(SettingIDs.WL_CarouselUserPhotosFolder, (int)UserRoleAsInt), (Control)txtWLCarouselImagesFolder, _carouselSettingsVM, _carouselSettingsVM.GetPropertyName((CarouselSettingsVM x) => x.ImagesFolderPath), (SettingsWorkingTypeEnum)WorkingStyle) { HandleControlFocus = HandleControlFocus, HandleControlChanged = HandleControlChanged });
			_carouselSettingsVM.SettingChanged += OnSettingsChanged;
		}
		private void InitDeliveryViewModel()
		{
			Trace.LogEnter("SettingsPanel", "InitDeliveryViewModel");
			_deliveryViewModel = new DeliveryViewModel();
			// The setting item is cast to IntSettingItem, so SR_Email_Document must resolve to an
			// integer setting or the cast throws. The combobox draws its entries from
			// EmailOptionsCollection, writes to EmailDocumentOption, and is also given
			// IsQuickSendUsed as a second view-model property.
			_vmControlSettingBindings.Add(new VMControlSettingBindingForCombobox((IntSettingItem)m_settObj!.getItem(SettingIDs.SR_Email_Document, (int)UserRoleAsInt), cmbDelEmailOptions, _deliveryViewModel.EmailOptionsCollection, _deliveryViewModel, _deliveryViewModel.GetPropertyName((DeliveryViewModel x) => x.EmailDocumentOption), _deliveryViewModel, _deliveryViewModel.GetPropertyName((DeliveryViewModel x) => x.IsQuickSendUsed), (SettingsWorkingTypeEnum)WorkingStyle) { HandleControlFocus = HandleControlFocus, HandleControlChanged = HandleControlChanged });
			_vmControlSettingBindings.Add(new VMControlSettingBindingForSimpleControl(SettingsObject!.getItem(SettingIDs.Del_EmailUseQuickSend, (int)UserRoleAsInt), chkDelEmailUseQuickSend, _deliveryViewModel, _deliveryViewModel.GetPropertyName((DeliveryViewModel x) => x.IsQuickSendUsed), (SettingsWorkingTypeEnum)WorkingStyle) { HandleControlFocus = HandleControlFocus, HandleControlChanged = HandleControlChanged });
			_deliveryViewModel.SettingChanged += OnSettingsChanged;
		}
		private void InitTranFinishViewModel()
		{
			Trace.LogEnter("SettingsPanel", "InitTranFinishViewModel");
			// Skipped entirely for the author app type, leaving the transcription-finish combobox
			// unbound.
			if (!Common.SystemSettings.AppType.I.IsAuthor)
			{
				_tranFinishViewModel = new TranscriptionFinishViewModel();
				_vmControlSettingBindings.Add(new VMControlSettingBindingForCombobox((IntSettingItem)m_settObj!.getItem(SettingIDs.SR_DictFinishOptions, (int)UserRoleAsInt), cmbTransFinishOptions, _tranFinishViewModel.TranFinishOptionsCollection, _tranFinishViewModel, _tranFinishViewModel.GetPropertyName((TranscriptionFinishViewModel x) => x.SelectedTranFinishOption), (SettingsWorkingTypeEnum)WorkingStyle) { HandleControlFocus = HandleControlFocus, HandleControlChanged = HandleControlChanged });
				_tranFinishViewModel.SettingChanged += OnSettingsChanged;
			}
		}
		/// <summary>
		/// Handler for the progress form's SecondPaint event. It detaches itself first so it runs
		/// once, and an empty catch swallows any failure while detaching. A localized message is
		/// taken from the exception itself, or from its direct inner exception only. For example, a
		/// wrapper whose InnerException is a SpeechExecLocalizedException yields that inner
		/// LocalizedMessage.
		/// </summary>
		private void InitializeSrViewModel(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "InitializeSrViewModel");
			try
			{
				_frmProgress.SecondPaint -= InitializeSrViewModel;
			}
			catch
			{
			}
			try
			{
				_srViewModel.Initialize();
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				SpeechExecLocalizedException ex2 = ex as SpeechExecLocalizedException;
				if (ex2 == null)
				{
					if (ex.InnerException != null)
					{
						ex2 = ex.InnerException as SpeechExecLocalizedException;
						if (ex2 != null)
						{
							message = ex2.LocalizedMessage;
						}
					}
				}
				else
				{
					message = ex2.LocalizedMessage;
				}
				// A non-empty localized message is kept in DragonRecognizerDetailedError and the
				// failure is absorbed. Anything else, including a localized exception with an
				// empty message, is rethrown with its original stack.
				if (!string.IsNullOrEmpty(message))
				{
					DragonRecognizerDetailedError = message;
				}
				else
				{
					throw;
				}
			}
			finally
			{
				// Runs on success, on an absorbed failure and on a rethrow alike. Unlike the reset
				// handler, this one does not set _frmProgress to null.
				_frmProgress.Close();
			}
		}
		/// <summary>
		/// Second SecondPaint handler, detaching itself the same way. Only DragonBaseException is
		/// caught and shown in a message box owned by the panel's form. Any other exception
		/// propagates after the finally block.
		/// </summary>
		private void ResetDragonSecondPaint(object sender, EventArgs e)
		{
			Trace.LogEnter("SettingsPanel", "ResetDragonSecondPaint");
			try
			{
				_frmProgress.SecondPaint -= ResetDragonSecondPaint;
			}
			catch
			{
			}
			try
			{
				_srViewModel.ResetDragon();
			}
			catch (DragonBaseException ex)
			{
				System.Windows.Forms.MessageBox.Show(FindForm(), ex.LocalizedMessage, SpExec.Core.UI.Resources.Strings.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Closing, clearing the field and then refreshing the SR warnings happens even
				// when the reset fails, so the icons match the Dragon state after the attempt.
				_frmProgress.Close();
				_frmProgress = null;
				SetSRRelatedWarningsVisibility();
			}
		}
		/// <summary>
		/// Returns true at once for any recognizer other than Dragon. Otherwise it returns false
		/// only when the Dragon check threw.
		/// </summary>
		public bool SetSRRelatedWarningsVisibility()
		{
			Trace.LogEnter("SettingsPanel", "SetSRRelatedWarningsVisibility");
			bool result = true;
			if (ActiveRecognizerType != RecognizerType.Dragon)
			{
				return true;
			}
			// The path and combobox validations run only while the recognition-system node is the
			// selected tree node.
			if (SelectedTreeNodeKey == TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM.ToString())
			{
				ValidateSrRoamingPath();
				ValidateCustomDragonProfileFolderPath();
				ValidateSRComboBoxes(true, true, true, true);
			}
			SpeechExecLocalizedException ex = null;
			try
			{
				// A localized failure is recorded and its message copied to the view model. Any
				// other exception is replaced by a DragonNotSupportedException, but that message
				// is not written to ErrorMessage.
				SingletonManager.DragonEnvironment.CheckDragon(true);
			}
			catch (SpeechExecLocalizedException ex2)
			{
				ex = ex2;
				_srViewModel.ErrorMessage = ex2.LocalizedMessage;
			}
			catch (Exception)
			{
				ex = new DragonNotSupportedException("Dragon engine is not installed.", RecognitionErrorStrings.MESSAGE_WARNING_DRAGON_MAY_NOT_BE_INSTALLED);
			}
			// There are three states. Unavailable SR gets error icons on five group boxes plus a
			// warning on the email group. Available but disabled SR gets warnings on all six
			// boxes. Otherwise both providers are cleared.
			if (!_srViewModel.IsSrAvailable)
			{
				// Keeps a message set by the Dragon check and only falls back to the restart
				// message when none exists.
				if (string.IsNullOrEmpty(_srViewModel.ErrorMessage))
				{
					_srViewModel.ErrorMessage = RecognitionErrorStrings.DRAGON_CALL_RESTART_SE;
				}
				CommonErrorHelper.SetErrorProvider(errProvider, groupBoxSrRecordingColor, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(errProvider, grbSrTroubleshooting, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(errProvider, grbSrSettings, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(errProvider, grpDpmSrSettings, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(errProvider, grbSROfflineRecSettings, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(warningProvider, grpDelEmailOptions, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
			}
			else if (!_srViewModel.IsSrEnabled)
			{
				// Overwrites any earlier message with the disabled text, formatted with the Dragon
				// recognizer's description.
				_srViewModel.ErrorMessage = string.Format(UICommonStrings.ERROR_SR_IS_DISABLED, RecognizerType.Dragon.GetDescription());
				CommonErrorHelper.SetErrorProvider(warningProvider, grbSrSettings, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(warningProvider, groupBoxSrRecordingColor, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(warningProvider, grbSrTroubleshooting, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(warningProvider, grpDelEmailOptions, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(warningProvider, grpDpmSrSettings, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
				CommonErrorHelper.SetErrorProvider(warningProvider, grbSROfflineRecSettings, _srViewModel.ErrorMessage, ErrorIconAlignment.TopLeft, 5);
			}
			else
			{
				CommonErrorHelper.ClearErrorProvider(warningProvider, grbSrSettings);
				CommonErrorHelper.ClearErrorProvider(warningProvider, groupBoxSrRecordingColor);
				CommonErrorHelper.ClearErrorProvider(warningProvider, grbSrTroubleshooting);
				CommonErrorHelper.ClearErrorProvider(warningProvider, grpDelEmailOptions);
				CommonErrorHelper.ClearErrorProvider(warningProvider, grpDpmSrSettings);
				CommonErrorHelper.ClearErrorProvider(warningProvider, grbSROfflineRecSettings);
				CommonErrorHelper.ClearErrorProvider(errProvider, groupBoxSrRecordingColor);
				CommonErrorHelper.ClearErrorProvider(errProvider, grbSrTroubleshooting);
				CommonErrorHelper.ClearErrorProvider(errProvider, grbSrSettings);
				CommonErrorHelper.ClearErrorProvider(errProvider, grpDpmSrSettings);
				CommonErrorHelper.ClearErrorProvider(errProvider, grbSROfflineRecSettings);
			}
			// The adaptation icons are refreshed in every Dragon case, including the failing one,
			// because they read the view model state just set above.
			SetScheduledAdaptationProviderIcons();
			SetAdaptAllRoamingProfileProviderIcons();
			SetCollectDictsForAdaptationsProviderIcons();
			// A failed check also sets the UI-tracking button text to the enable label and returns
			// early, so the profile-trained warning is not updated.
			if (ex != null)
			{
				DragonRecognizerDetailedError = ex.LocalizedMessage;
				btnModifyDragonsUITracking.Text = UICommonStrings.TEXT_ENABLE;
				return false;
			}
			if (SelectedTreeNodeKey == TreeNodeKeysEnum.SR_RECOGNITION_SYSTEM.ToString())
			{
				UpdateSRProfileTrainedWarning();
			}
			return result;
		}
		/// <summary>
		/// Maps a setting's flags to a lock type. SysOverride wins over UserLocked. A missing
		/// settings object or a missing item counts as None.
		/// </summary>
		private SettingLockType GetSettingLockType(SettingID settingId)
		{
			Trace.LogEnter("SettingsPanel", "GetSettingLockType");
			if (SettingsObject == null)
			{
				return SettingLockType.None;
			}
			SettingItemBase item = SettingsObject.getItem(settingId, UserRoleAsInt);
			if (item != null)
			{
				if (!item.SysOverride)
				{
					if (!item.UserLocked)
					{
						return SettingLockType.None;
					}
					return SettingLockType.UserLocked;
				}
				return SettingLockType.SysOverride;
			}
			return SettingLockType.None;
		}
		/// <summary>
		/// Hides both icons when SR is available and enabled. Otherwise it shows a warning image
		/// when SR is only disabled and an error image when it is unavailable, with the view
		/// model's message as the tooltip.
		/// </summary>
		private void SetScheduledAdaptationProviderIcons()
		{
			Trace.LogEnter("SettingsPanel", "SetScheduledAdaptationProviderIcons");
			if (_srViewModel.IsSrAvailable && _srViewModel.IsSrEnabled)
			{
				picSrVocExtError.Visible = false;
				picSrAcousticAdaptError.Visible = false;
				return;
			}
			// Pixel gap between a lock image and the error icon placed under it.
			int iconGap = 3;
			picSrVocExtError.Image = (_srViewModel.IsSrAvailable ? global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16 : global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_16x16);
			picSrAcousticAdaptError.Image = (_srViewModel.IsSrAvailable ? global::ValdeZa.SpeechExec.UICommon.Properties.Resources.warning_16x16 : global::ValdeZa.SpeechExec.UICommon.Properties.Resources.Error_16x16);
			picSrVocExtError.Visible = true;
			picSrAcousticAdaptError.Visible = true;
			toolTipManager.SetUltraToolTip(picSrVocExtError, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
			{
				ToolTipTextFormatted = _srViewModel.ErrorMessage
			});
			toolTipManager.SetUltraToolTip(picSrAcousticAdaptError, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo
			{
				ToolTipTextFormatted = _srViewModel.ErrorMessage
			});
			SettingLockType settingLockType = GetSettingLockType(SettingIDs.SR_VocabularyExtensionSchedulingEnabled);
			// An unlocked setting puts the icon level with its group's Top. A locked one pushes it
			// below the lock image. For example, with a group Top of 100 and a 16-pixel
			// AdminLocked image, a system override places the icon at 100 + 16 + 3 = 119.
			picSrVocExtError.Top = ((settingLockType == SettingLockType.None) ? grpSRVocExtSchedule.Top : (grpSRVocExtSchedule.Top + ((settingLockType == SettingLockType.SysOverride) ? global::ValdeZa.SpeechExec.UICommon.Properties.Resources.AdminLocked.Height : global::ValdeZa.SpeechExec.UICommon.Properties.Resources.UserLocked.Height) + iconGap));
			settingLockType = GetSettingLockType(SettingIDs.SR_AcousticAdaptationSchedulingEnabled);
			picSrAcousticAdaptError.Top = ((settingLockType == SettingLockType.None) ? grpSRAcousticAdaptSchedule.Top : (grpSRAcousticAdaptSchedule.Top + ((settingLockType == SettingLockType.SysOverride) ? global::ValdeZa.SpeechExec.UICommon.Properties.Resources.AdminLocked.Height : global::ValdeZa.SpeechExec.UICommon.Properties.Resources.UserLocked.Height) + iconGap));
		}
		/// <summary>
		/// Clears both providers on the panel and on the info picture when the recognizer is not
		/// Dragon or roaming is enabled.
		/// </summary>
		private void SetAdaptAllRoamingProfileProviderIcons()
		{
			Trace.LogEnter("SettingsPanel", "SetAdaptAllRoamingProfileProviderIcons");
			if (ActiveRecognizerType != RecognizerType.Dragon || _srViewModel.IsRoamingEnabled)
			{
				CommonErrorHelper.ClearErrorProvider(warningProvider, picSRAdaptAllRoamingProfileInfo);
				CommonErrorHelper.ClearErrorProvider(warningProvider, panSRAdaptAllRoamingProfile);
				CommonErrorHelper.ClearErrorProvider(errProvider, picSRAdaptAllRoamingProfileInfo);
				CommonErrorHelper.ClearErrorProvider(errProvider, panSRAdaptAllRoamingProfile);
				return;
			}
			// An unlocked setting gets the icon on the panel at middle-left with no padding. A
			// locked one gets it on the info picture at top-right with padding 5. The provider is
			// the warning one when SR is available and the error one otherwise.
			if (GetSettingLockType(SettingIDs.SR_AdaptationOfAllRoamingProfileEnabled) == SettingLockType.None)
			{
				// When SR is enabled and available, the only problem left is roaming, so the
				// roaming-disabled text is shown instead of the view model's message.
				CommonErrorHelper.SetErrorProvider(_srViewModel.IsSrAvailable ? warningProvider : errProvider, panSRAdaptAllRoamingProfile, _srViewModel.IsSrEnabledAndAvailable ? UICommonStrings.ERROR_SR_ROAMING_IS_DISABLED : _srViewModel.ErrorMessage, ErrorIconAlignment.MiddleLeft, 0);
			}
			else
			{
				CommonErrorHelper.SetErrorProvider(_srViewModel.IsSrAvailable ? warningProvider : errProvider, picSRAdaptAllRoamingProfileInfo, _srViewModel.IsSrEnabledAndAvailable ? UICommonStrings.ERROR_SR_ROAMING_IS_DISABLED : _srViewModel.ErrorMessage, ErrorIconAlignment.TopRight, 5);
			}
		}
		private void SetCollectDictsForAdaptationsProviderIcons()
		{
			Trace.LogEnter("SettingsPanel", "SetCollectDictsForAdaptationsProviderIcons");
			// The license warning applies only in the USER working style and only when no SR
			// license is available. Otherwise just the warning provider is cleared on both
			// targets.
			if (_srViewModel.IsSRLicenseAvailable || WorkingStyle != SettingsWorkingStyleEnum.USER)
			{
				CommonErrorHelper.ClearErrorProvider(warningProvider, panSRAdaptation);
				CommonErrorHelper.ClearErrorProvider(warningProvider, picSRCollectAdaptation);
			}
			else if (GetSettingLockType(SettingIDs.SR_CollectAdaptationEnabled) == SettingLockType.None)
			{
				CommonErrorHelper.SetErrorProvider(warningProvider, panSRAdaptation, UICommonStrings.ERROR_FEATURE_CANNOT_BE_USED_SR_LICENSE_IS_UNAVAILABLE, ErrorIconAlignment.MiddleLeft, 0);
			}
			else
			{
				CommonErrorHelper.SetErrorProvider(warningProvider, picSRCollectAdaptation, UICommonStrings.ERROR_FEATURE_CANNOT_BE_USED_SR_LICENSE_IS_UNAVAILABLE, ErrorIconAlignment.TopRight, 5);
			}
		}
	}
}
