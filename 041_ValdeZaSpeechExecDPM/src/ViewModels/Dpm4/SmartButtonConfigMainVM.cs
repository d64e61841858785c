/*
 * Builds the Smart Button settings screen data for a dictation device, one group per device mode,
 * and writes the user's choices back to the device settings. Initialize keeps the DeviceSettings
 * object it is given, then for each of five modes builds a SmartButtonConfigVM. It fills that
 * group's three option lists according to the device type, preselects the value the settings
 * already hold, and registers the group through AddGroup. AddGroup attaches the PropertyChanged
 * handler that calls SetSmartButtonConfiguration whenever a selection changes later. The groups
 * are exposed only through a read-only wrapper, so this class alone adds them. UpdateImages and
 * LockConfiguration then adjust groups by mode.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using PIA.DpmCtrlLib;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
	/// <summary>
	/// ViewModel: Class for Smart Button configuration.
	/// </summary>
	[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = "<Pending>")]
	public class SmartButtonConfigMainVM : ObservableObject
	{
		#region Private Fields and Constructor ---------------------------------------------------------------------------------

		/// <summary>
		/// The backing field for <see cref="SmartButtonBehaviours"/>.
		/// </summary>
		ObservableCollection<SmartButtonConfigVM> _smartButtonBehaviours;

		/// <summary>
		/// Initializes a new instance of the <see cref="SmartButtonConfigMainVM"/> class.
		/// </summary>
		public SmartButtonConfigMainVM()
		{
			Trace.LogEnter(nameof(SmartButtonConfigMainVM), nameof(SmartButtonConfigMainVM));

			// Create the backing field & wrapper
			_smartButtonBehaviours = new ObservableCollection<SmartButtonConfigVM>();
			// The wrapper shows every later change to _smartButtonBehaviours, so views bound to
			// SmartButtonBehaviours see groups added by AddGroup, while callers cannot add or
			// remove groups themselves.
			SmartButtonBehaviours = new ReadOnlyObservableCollection<SmartButtonConfigVM>(_smartButtonBehaviours);

			// Design timing data in Expression Blend
			if (IsInDesignModeStatic)
			{
				// Create one SmartButtonConfigVM
				SmartButtonConfigVM oButtonData = new SmartButtonConfigVM()
				{
					Mode = SmartButtonMode.StopNew,
					IsLocked = true,
					Image = "/GALNENIA.SpeechExec.DPM;component/Resources/Images/SmartButtonsStopNew.png"
				};

				// Add data for each of the 3 SmartButtons
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				// Design-time groups get one entry per button list and a fixed image path, only
				// enough for a designer to render the layout.
				oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.MainMenu, DPMStrings.SmartButtonBehaviourMainMenu);
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);

				// Add this object to the collection
				this._smartButtonBehaviours.Add(oButtonData);

				// Create one SmartButtonConfigVM
				oButtonData = new SmartButtonConfigVM()
				{
					Mode = SmartButtonMode.Stop,
					IsLocked = false,
					Image = "/GALNENIA.SpeechExec.DPM;component/Resources/Images/SmartButtonsStop.png"
				};

				// Add data for each of the 3 SmartButtons
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.TogglePriority, DPMStrings.SmartButtonBehaviourTogglePriority);
				oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.MainMenu, DPMStrings.SmartButtonBehaviourMainMenu);
				// These sample groups are added straight to the backing collection rather than
				// through AddGroup, so no PropertyChanged handler is attached and no
				// DeviceSettings is needed to show them.
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.RecordingProfile, DPMStrings.SmartButtonBehaviourRecordingProfile);

				// Add this object to the collection
				this._smartButtonBehaviours.Add(oButtonData);
			}
		}
		#endregion 

		#region Public Methods -------------------------------------------------------------------------------------------------
		/// <summary>
		/// Initialize() function: will add the items in the config data with the device data.
		/// SmartButton range will filter based on device type.
		/// </summary>
		/// <param name="deviceSettings">Device settings class for intialize SmartButton config data.</param>
		public virtual void Initialize(DeviceSettings deviceSettings)
		{
			Trace.LogEnter(nameof(SmartButtonConfigMainVM), "InitializeSmartButtonConfigurations");

			// Stored first because every GetSmartButtonConfiguration call below reads this
			// property, and the PropertyChanged handler later writes to the same object.
			DeviceSettings = deviceSettings;

			// The device type is read once and reduced to the two flags below, which decide which
			// optional entries each list receives.
			dpmDeviceType deviceType = DeviceSettings.DeviceType;
			// Three device types count as the 75 family, which adds ShowKeyword3Value and
			// ShowKeyword4Value to the keyword lists and SetInstruction to the Record lists. Only
			// the 8500 also gets ScanBarcode, so scanBarcodeSupported implies dpm75.
			bool dpm75 = (deviceType == dpmDeviceType.dpmDevice8770 || deviceType == dpmDeviceType.dpmDevice8800 || deviceType == dpmDeviceType.dpmDevice8500);
			bool scanBarcodeSupported = (deviceType == dpmDeviceType.dpmDevice8500);

			// One variable is reused for all five groups; once a group has gone through AddGroup
			// the collection holds its reference, so reassigning the variable does not lose it.
			SmartButtonConfigVM oButtonData;

			#region SmartButtonMode.StopNew

			// create a new configGroup for SmartButtonMode.StopNew and add the available behaviours
			oButtonData = new SmartButtonConfigVM() { Mode = SmartButtonMode.StopNew };

			// Button 1 in StopNew mode has 5 entries on a device outside the 75 family
			// (ShowKeyword1Value, ShowKeyword2Value, FileInformation, RecordingProfile, Disabled),
			// 7 on the 8770 or 8800, and 8 on the 8500. All keyword entries use the same resource
			// text.
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.RecordingProfile, DPMStrings.SmartButtonBehaviourRecordingProfile);
			if (scanBarcodeSupported)
			{
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ScanBarcode, DPMStrings.SmartButtonBehaviourScanBarcode);
			}
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			// The selected value is set after the whole list for SmartButton 1 is filled, so the
			// stored device setting can be matched against the offered entries. If the device
			// holds a behaviour that is not in this list, for example ScanBarcode on a model other
			// than the 8500, the value is still assigned but has no matching entry.
			oButtonData.SelectedSmartButton1BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton1.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// In StopNew mode button 2 is offered MainMenu only, with no Disabled entry and no
			// device-type branch, so its list has one entry on every device.
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.MainMenu, DPMStrings.SmartButtonBehaviourMainMenu);
			oButtonData.SelectedSmartButton2BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton2.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// Button 3 in StopNew mode receives the same entries, in the same order and under the
			// same conditions, as button 1.
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.RecordingProfile, DPMStrings.SmartButtonBehaviourRecordingProfile);
			if (scanBarcodeSupported)
			{
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ScanBarcode, DPMStrings.SmartButtonBehaviourScanBarcode);
			}
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton3BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton3.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// The handler is attached only here, after all three selections for this group have
			// been assigned, so those assignments from the stored settings do not reach the
			// write-back handler.
			AddGroup(oButtonData);

			#endregion

			#region SmartButtonMode.Stop

			// create a new configGroup for SmartButtonMode.Stop and add the available behaviours
			oButtonData = new SmartButtonConfigVM() { Mode = SmartButtonMode.Stop };

			// Button 1 in Stop mode has 10 entries outside the 75 family, 12 on the 8770 or 8800
			// after adding ShowKeyword3Value and ShowKeyword4Value, and 13 on the 8500 after also
			// adding ScanBarcode.
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ChangeEditMode, DPMStrings.SmartButtonBehaviourChangeEditMode);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.TogglePriority, DPMStrings.SmartButtonBehaviourTogglePriority);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.DeleteFile, DPMStrings.SmartButtonBehaviourDeleteFile);
			if (scanBarcodeSupported)
			{
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ScanBarcode, DPMStrings.SmartButtonBehaviourScanBarcode);
			}
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ToggleEol, DPMStrings.SmartButtonBehaviourToggleEol);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.CreateNewFile, DPMStrings.SmartButtonBehaviourCreateNewFile);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton1BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton1.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// As in StopNew mode, button 2 in Stop mode is limited to the single MainMenu entry.
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.MainMenu, DPMStrings.SmartButtonBehaviourMainMenu);
			oButtonData.SelectedSmartButton2BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton2.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// Button 3 in Stop mode mirrors button 1 entry for entry, including both device-type
			// branches.
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ChangeEditMode, DPMStrings.SmartButtonBehaviourChangeEditMode);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.TogglePriority, DPMStrings.SmartButtonBehaviourTogglePriority);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.DeleteFile, DPMStrings.SmartButtonBehaviourDeleteFile);
			if (scanBarcodeSupported)
			{
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ScanBarcode, DPMStrings.SmartButtonBehaviourScanBarcode);
			}
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ToggleEol, DPMStrings.SmartButtonBehaviourToggleEol);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.CreateNewFile, DPMStrings.SmartButtonBehaviourCreateNewFile);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton3BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton3.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// Each AddGroup call appends to the collection, and Initialize never clears it, so a
			// second call on the same instance adds a second set of five groups.
			AddGroup(oButtonData);

			#endregion

			#region SmartButtonMode.Record

			// create a new configGroup for SmartButtonMode.Record and add the available behaviours
			oButtonData = new SmartButtonConfigVM() { Mode = SmartButtonMode.Record };

			// Record mode offers SetIndex and Disabled to all three buttons, with SetInstruction
			// between them on 75 family devices, giving 2 or 3 entries. This mode has no
			// ScanBarcode branch.
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			if (dpm75)
			{
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.SetInstruction, DPMStrings.SmartButtonBehaviourSetInstruction);
			}
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			// Each selection is looked up by the pair of button id and the mode's recording state.
			// The handler writes with the same pair, so a value read here is later written back to
			// the same setting.
			oButtonData.SelectedSmartButton1BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton1.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			if (dpm75)
			{
				oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.SetInstruction, DPMStrings.SmartButtonBehaviourSetInstruction);
			}
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton2BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton2.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			if (dpm75)
			{
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.SetInstruction, DPMStrings.SmartButtonBehaviourSetInstruction);
			}
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton3BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton3.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			AddGroup(oButtonData);

			#endregion

			#region SmartButtonMode.RecordStandby

			// create a new configGroup for SmartButtonMode.RecordStandby and add the available behaviours
			oButtonData = new SmartButtonConfigVM() { Mode = SmartButtonMode.RecordStandby };

			// RecordStandby offers 6 entries outside the 75 family and 8 within it. Unlike StopNew
			// and Stop, button 2 gets the full list here too, and no branch depends on
			// scanBarcodeSupported.
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.CreateNewFile, DPMStrings.SmartButtonBehaviourCreateNewFile);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton1BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton1.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// Button 2 in RecordStandby mode has exactly the same entries as buttons 1 and 3.
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.CreateNewFile, DPMStrings.SmartButtonBehaviourCreateNewFile);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton2BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton2.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword1Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword2Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			if (dpm75)
			{
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword3Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
				oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.ShowKeyword4Value, DPMStrings.SmartButtonBehaviourShowKeywordValue);
			}
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.FileInformation, DPMStrings.SmartButtonBehaviourFileInformation);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.CreateNewFile, DPMStrings.SmartButtonBehaviourCreateNewFile);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton3BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton3.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// This group is added before the LockConfiguration call at the end of the method,
			// which finds it by its RecordStandby mode.
			AddGroup(oButtonData);

			#endregion

			#region SmartButtonMode.Playback

			// create a new configGroup for SmartButtonMode.Playback and add the available behaviours
			oButtonData = new SmartButtonConfigVM() { Mode = SmartButtonMode.Playback };

			// Playback mode has the same four entries (MuteSpeaker, PlaybackSpeed, SetIndex,
			// Disabled) for all three buttons on every device, because none of its lists check the
			// device flags.
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.MuteSpeaker, DPMStrings.SmartButtonBehaviourMuteSpeaker);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.PlaybackSpeed, DPMStrings.SmartButtonBehaviourPlaybackSpeed);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton1Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton1BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton1.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.MuteSpeaker, DPMStrings.SmartButtonBehaviourMuteSpeaker);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.PlaybackSpeed, DPMStrings.SmartButtonBehaviourPlaybackSpeed);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton2Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton2BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton2.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.MuteSpeaker, DPMStrings.SmartButtonBehaviourMuteSpeaker);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.PlaybackSpeed, DPMStrings.SmartButtonBehaviourPlaybackSpeed);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.SetIndex, DPMStrings.SmartButtonBehaviourSetIndex);
			oButtonData.SmartButton3Behaviours.Add(SmartButtonBehaviour.Disabled, DPMStrings.SmartButtonBehaviourDisabled);
			oButtonData.SelectedSmartButton3BehaviourValue = DeviceSettings.GetSmartButtonConfiguration(SmartButtonId.SmartButton3.TodpmSmartButtons(),
				oButtonData.Mode.TodpmRecordingState()).ToSmartButtonBehaviour();

			// Five groups now exist in this order: StopNew, Stop, Record, RecordStandby, Playback.
			AddGroup(oButtonData);

			#endregion

			// Certain devices may not allow changes to the RecordStandby mode.
			LockConfiguration(SmartButtonMode.RecordStandby, deviceSettings.FourPositionStyle == 1);

		}

		#endregion --- Public Methods ---

		#region Public Properties  ---------------------------------------------------------------------------------------------

		/// <summary>
		/// Gets the device settings.
		/// </summary>
		public DeviceSettings DeviceSettings { get; private set; }

		/// <summary>
		/// Gets or sets the list of device behaviours for different states of the Smart Buttons.
		/// </summary>
		public ReadOnlyObservableCollection<SmartButtonConfigVM> SmartButtonBehaviours { get; private set; }

		#endregion --- Public Properties ---

		#region Private methods  -----------------------------------------------------------------------------------------------

		/// <summary>
		/// Adds the config.
		/// </summary>
		/// <param name="configGroup">The config group.</param>
		internal virtual void AddGroup(SmartButtonConfigVM configGroup)
		{
			Trace.LogEnter(nameof(SmartButtonConfigMainVM), nameof(AddGroup), "{0}", configGroup.Mode);

			// The subscription is made before the group becomes visible in the collection, so any
			// selection change coming from the view is already handled.
			configGroup.PropertyChanged += SmartButtonConfigVM_PropertyChanged;
			// Adding to the backing list raises a collection change that reaches bindings through
			// the read-only wrapper.
			_smartButtonBehaviours.Add(configGroup);
		}

		/// <summary>
		/// Handles the PropertyChanged event of the SmartButtonConfigVM control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs" /> instance containing the event data.</param>
		private void SmartButtonConfigVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only groups registered through AddGroup call this handler; any other sender is
			// ignored.
			if (sender is not SmartButtonConfigVM sender2)
			{
				return;
			}

			// The change notice for SelectedSmartButton1Behaviour triggers the write, but the
			// value written is SelectedSmartButton1BehaviourValue, converted to the device's
			// configuration type. Notices for other properties, such as Image or IsLocked, match
			// no branch and write nothing.
			if (e.PropertyName == sender2.GetPropertyName(x => x.SelectedSmartButton1Behaviour))
			{
				// The button id and the group's mode select the setting inside DeviceSettings.
				// Because of this, each of the five groups updates its own setting for button 1.
				DeviceSettings.SetSmartButtonConfiguration(SmartButtonId.SmartButton1.TodpmSmartButtons(),
					sender2.Mode.TodpmRecordingState(), sender2.SelectedSmartButton1BehaviourValue.TodpmSmartButtonConfiguration());

			}
			else if (e.PropertyName == sender2.GetPropertyName(x => x.SelectedSmartButton2Behaviour))
			{
				// Same write for button 2, keyed by the sending group's mode, so a change in one
				// mode leaves the other modes' settings unchanged.
				DeviceSettings.SetSmartButtonConfiguration(SmartButtonId.SmartButton2.TodpmSmartButtons(),
					sender2.Mode.TodpmRecordingState(), sender2.SelectedSmartButton2BehaviourValue.TodpmSmartButtonConfiguration());

			}
			else if (e.PropertyName == sender2.GetPropertyName(x => x.SelectedSmartButton3Behaviour))
			{
				// Same write for button 3.
				DeviceSettings.SetSmartButtonConfiguration(SmartButtonId.SmartButton3.TodpmSmartButtons(),
					sender2.Mode.TodpmRecordingState(), sender2.SelectedSmartButton3BehaviourValue.TodpmSmartButtonConfiguration());
			}
		}

		/// <summary>
		/// Updates the images.
		/// </summary>
		/// <param name="basePath">The base path.</param>
		internal virtual void UpdateImages(string basePath)
		{
			Trace.LogEnter(nameof(SmartButtonConfigMainVM), nameof(UpdateImages), "{0}", basePath);

			// Each group's image path comes from the mode's enum name, for example basePath "/img"
			// and mode Stop give "/img/Stop.png". A null basePath formats as empty and gives
			// "/Stop.png". This replaces any image set earlier, including the design-time paths.
			SmartButtonBehaviours.ForEach(x => x.Image = string.Format("{0}/{1}.png", basePath, x.Mode));
		}

		/// <summary>
		/// Locks/unlocks the configuration of <paramref name="mode"/>.
		/// </summary>
		/// <param name="mode">The SmartButton mode.</param>
		/// <param name="lockedState"><c>True</c> to lock, <c>false</c> to unlock.</param>
		internal virtual void LockConfiguration(SmartButtonMode mode, bool lockedState)
		{
			Trace.LogEnter(nameof(SmartButtonConfigMainVM), nameof(LockConfiguration), "{0}, {1}", mode, lockedState);

			// Only the first group with a matching mode is changed. Before Initialize no group
			// matches, and the call does nothing.
			SmartButtonConfigVM configVM = SmartButtonBehaviours.FirstOrDefault(x => x.Mode == mode);
			if (null != configVM)
			{
				// Only the flag is stored here. The group's own code decides how IsLocked affects
				// editing.
				configVM.IsLocked = lockedState;
			}
		}

		#endregion --- Private methods ---
	}
}
