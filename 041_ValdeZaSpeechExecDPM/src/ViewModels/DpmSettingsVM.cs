using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using PIA.DpmCtrlLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValdeZa.SpeechExec.DPM.Helpers;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Core;
using System.Globalization;

namespace ValdeZa.SpeechExec.DPM.ViewModels
{
	/// <summary>
	/// ViewModel for DssProSettings
	/// </summary>
	public class DpmSettingsVM : ViewModelBase, IIndexerViewModel<DpmSettingItems>
	{
		#region Fields
		/// <summary>
		/// Minimum firmware for controls flagged with the 1.90 warning; compared against
		/// ParsedFirmware, so "1.09" parses to 1.09 and passes while "1.08" does not.
		/// </summary>
		public const double FirmwareVersion190 = 1.09;
		public const double FirmwareVersion390 = 3.09;
		/// <summary>
		/// Maps each setting item to the names of the properties that must be re-notified when that
		/// item is written through the indexer; filled once by the static constructor.
		/// </summary>
		private static Dictionary<DpmSettingItems, string[]> RelatedPropertyNamesForDpmSettingItems;
		protected DeviceSettings _deviceSettings = null;
		private EnumValueCollection _recordingFormats = null;
		private string _authorProfileForEncryptPwd = null; // DSS-362
		private enEncryptionType _dssProEncryptionType; // DSS-362
		private bool _isPinCodeRequiredAtPowerOn;
		private int _inactivityPeriod;
		/// <summary>
		/// Platform sepecific height for security settings group box
		/// </summary>
		private int _securitySettingsGroupBoxHeight;
		#endregion Fields

		#region Events
		/// <summary>
		/// Called from DpmSettingsVM to transfer key data to DPM
		/// </summary>
		public event TransferEncryptionSettingEvent AcceptEncryptionSettingButtonClicked; // DSS-362
		#endregion Events

		#region Constructors
		/// <summary>
		/// Static constructor to gather each DpmSettingItems => RelatedPropertyNamesForDpmSettingItems
		/// </summary>
		/// <remarks>
		/// If setting of a DPM3 value will change other DPM3 properties, each dependent property must be tagged with DependOnDpmSettingItem
		/// </remarks>
		static DpmSettingsVM()
		{
			// Built by reflection over public properties, so a dependent property only refreshes
			// if it carries DependOnDpmSettingItem.
			RelatedPropertyNamesForDpmSettingItems = new Dictionary<DpmSettingItems, string[]>();
			foreach (PropertyInfo prop in typeof(DpmSettingsVM).GetProperties())
			{
				foreach (DependOnDpmSettingItemAttribute dependencyAttr in prop.GetCustomAttributes(typeof(DependOnDpmSettingItemAttribute), true))
				{
					// Create related property list
					List<string> relatedPropertyNames = new List<string>();
					// A setting item can drive several properties; the existing names are kept and
					// the new one appended, e.g. two tagged properties give an array of two names.
					if (RelatedPropertyNamesForDpmSettingItems.ContainsKey(dependencyAttr.RelatedDpmSettingItem))
					{
						relatedPropertyNames.AddRange(RelatedPropertyNamesForDpmSettingItems[dependencyAttr.RelatedDpmSettingItem]);
					}
					relatedPropertyNames.Add(prop.Name);
					RelatedPropertyNamesForDpmSettingItems[dependencyAttr.RelatedDpmSettingItem] = relatedPropertyNames.ToArray();
				}
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sett">Device settings</param>
		/// <exception cref="ArgumentNullException">Thrown when device settings is null</exception>
		/// <exception cref="ArgumentException">Thrown when device settings are not of Dpm3 type</exception>
		public DpmSettingsVM(DeviceSettings sett)
		: this(sett, 0)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sett">Device settings</param>
		/// <param name="securitySettingsGroupBoxHeight">Platform sepecific height for security settings group box</param>
		/// <exception cref="ArgumentNullException">Thrown when device settings is null</exception>
		/// <exception cref="ArgumentException">Thrown when device settings are not of Dpm3 type</exception>
		public DpmSettingsVM(DeviceSettings sett, int securitySettingsGroupBoxHeight)
		{
			Trace.LogEnter(nameof(DpmSettingsVM), nameof(DpmSettingsVM));
			if (sett == null)
			{
				throw new ArgumentNullException();
			}
			if (Dpm3Helper.IsDpm3Device(sett.DeviceType) == false)
			{
				throw new ArgumentException("Invalid device type (device type must be Dpm3).");
			}

			_deviceSettings = sett;

			// DSS-485
			_securitySettingsGroupBoxHeight = securitySettingsGroupBoxHeight;

			// ConnectedDevice must be set before UpdateRecordingFormats, because its setter fills
			// ParsedFirmware, which the format list depends on.
			if (IsDpmConnected)
			{
				ConnectedDevice = sett.DpmCtrl.get_DPMDevice(0);
			}

			UpdateRecordingFormats();

			UpdateInstructionTypeText();

			UpdateAdditionalFunctionKeys();

			UpdateAllBarcodeScanButtons();

			// An inactivity period of zero on the device means the PIN is asked at power on.
			_isPinCodeRequiredAtPowerOn = sett.InactivityPeriod == 0;
			// When the device holds zero, 15 is kept as the period to restore if the user switches
			// back to the inactivity option.
			_inactivityPeriod = sett.InactivityPeriod == 0 ? 15 : sett.InactivityPeriod;
		}
		#endregion Constructors

		#region Public Methods
		private void UpdateAllBarcodeScanButtons()
		{
			Trace.LogEnter(nameof(DpmSettingsVM), nameof(UpdateAllBarcodeScanButtons));
			AllBarcodeScanButtons = _deviceSettings.getAllBarcodeScanButtonsColl();
		}
		private void UpdateAdditionalFunctionKeys()
		{
			Trace.LogEnter(nameof(DpmSettingsVM), nameof(UpdateAdditionalFunctionKeys));

			AdditionalFunctionKeys = new EnumValueCollection();
			foreach (enAdditionalFunctionKeys enumVal in Enum.GetValues(typeof(enAdditionalFunctionKeys)))
			{
				AdditionalFunctionKeys.Add(new EnumValue((int)enumVal, DPMStrings.ResourceManager.GetString("FUNCTION_KEY_" + enumVal.ToString())));
			}
		}
		#endregion

		public void TransferDssProEncryptionSettingsToDpm()
		{
			Trace.LogEnter(nameof(DpmSettingsVM), nameof(TransferDssProEncryptionSettingsToDpm));

			// Throws if no handler is attached. The changed flag is cleared only when the handler
			// reports success, so a failed transfer stays pending.
			if (AcceptEncryptionSettingButtonClicked(DssProEncryptionType, AuthorProfileForEncryptPwd) == true)
			{
				IsDssProEncryptionSettingChanged = false;
			}
		}



		private void UpdateInstructionTypeText()
		{
			Trace.LogEnter(nameof(DpmSettingsVM), nameof(UpdateInstructionTypeText));
			switch (_deviceSettings.InstructionType())
			{
				case enInstructionType.SpecialInstruction:
					InstructionTypeText = DPMStrings.SPECIALINSTRUCTIONS;
					break;
				case enInstructionType.IndexMarker:
					InstructionTypeText = DPMStrings.SPECIALINSTRUCTION_9350;
					break;
				case enInstructionType.IndexAndSpokenInstruction:
					InstructionTypeText = DPMStrings.SPECIALINSTRUCTION_DPM3;
					break;
				default:
					InstructionTypeText = DPMStrings.SPOKENSTRUCTION;
					break;
			}
		}
		private void UpdateRecordingFormats()
		{
			Trace.LogEnter(nameof(DpmSettingsVM), nameof(UpdateRecordingFormats));
			// Must run again whenever ProMode or PCMEnabled change, since both narrow the offered
			// formats.
			RecordingFormats = RecordingFormatFactory.I.GetRecordingFormats((enDpmDeviceType)_deviceSettings.DeviceType, _deviceSettings.ProMode, _deviceSettings.PCMEnabled, IsDpmConnected, ParsedFirmware);
		}

		/// <summary>
		/// Invariant culture so "3.09" parses the same under any regional decimal separator; a
		/// non-numeric version string throws.
		/// </summary>
		internal virtual double ParseFirmware(string firmwareVersion) => double.Parse(firmwareVersion, CultureInfo.InvariantCulture);

		#region Bindable Properties (visible from outside)
		/// <summary>
		/// All recording formats which can configured, includes all formats which are supported by the hardware and the selected mode
		/// </summary>
		public EnumValueCollection RecordingFormats
		{
			get => _recordingFormats;
			set
			{
				_recordingFormats = value;
				OnPropertyChanged(nameof(RecordingFormats));
				// IsRecordingFormatsEnabled is derived from the list count, so it must be
				// re-notified with the list.
				OnPropertyChanged(nameof(IsRecordingFormatsEnabled));
			}
		}
		/// <summary>
		/// Gets or sets selected recording format
		/// </summary>
		public EnumValue SelectedRecordingFormat
		{
			// Returns whatever GetItemToValue gives when the stored format is not in the current
			// list.
			get => _recordingFormats.GetItemToValue(new ExecId(_deviceSettings.RecordingFormat));
			set
			{
				_deviceSettings.RecordingFormat = value.Value.Id;
				OnPropertyChanged(nameof(SelectedRecordingFormat));
				// The QP warning depends on the stored format, so it is refreshed on every
				// selection.
				OnPropertyChanged(nameof(IsQPFormatWarningVisible));
			}
		}
		/// <summary>
		/// Flag, specifying if recording formats can be configured
		/// </summary>
		public bool IsRecordingFormatsEnabled => RecordingFormats.Count > 1;
		/// <summary>
		/// Flag, specifying if QP Codec warning should be displayed
		/// </summary>
		public bool IsQPFormatWarningVisible
		{
			get
			{
				// Format id 6 shows the warning except on the listed device types.
				return (_deviceSettings.RecordingFormat == 6 &&
						_deviceSettings.DeviceType != PIA.DpmCtrlLib.dpmDeviceType.dpm9550Mobile &&
						_deviceSettings.DeviceType != PIA.DpmCtrlLib.dpmDeviceType.dpm9600Mobile &&
						_deviceSettings.DeviceType != PIA.DpmCtrlLib.dpmDeviceType.dpm9620Mobile &&
						_deviceSettings.DeviceType != PIA.DpmCtrlLib.dpmDeviceType.dpmDevice9380);
			}
		}
		/// <summary>
		/// DropDown style for recording formats. It should be a combo box if has more than one item
		/// </summary>
		public ComboBoxStyle GetRecordingFormatsDropDownStyle
		{
			get
			{
				// A single format is shown as a plain, non-dropdown box.
				return RecordingFormats.Count > 1 ? ComboBoxStyle.DropDownList : ComboBoxStyle.Simple;
			}
		}

		/// <summary>
		/// Flag, specifying if New filename prefix string should be editable
		/// </summary>
		[DependOnDpmSettingItem(DpmSettingItems.FileNamePrefixType)]
		public bool IsFileNamePrefixStringEnabled
		{
			get => _deviceSettings.FileNamePrefixType == (int)PIA.DpmCtrlLib.dpmFilenamePrefixType.dpmFilenamePrefixType_UserPrefix;
		}
		public string FileNamePrefixString
		{
			get
			{
				return _deviceSettings.FileNamePrefixString;
			}
			set
			{
				// Exceptions from the settings object are swallowed; the value is then left
				// unchanged and no change is raised.
				try
				{
					_deviceSettings.FileNamePrefixString = value;
					OnPropertyChanged(nameof(FileNamePrefixString));
				}
				catch { }
			}
		}
		/// <summary>
		/// Flag, specifying if New sequence value should be editable
		/// </summary>
		[DependOnDpmSettingItem(DpmSettingItems.DictationNumber)]
		public bool IsDictationNumberNewSequenceValueEnabled
		{
			get => _deviceSettings.DictationNumber == (int)PIA.DpmCtrlLib.dpmFileCounterSource.dpmFileCounterSource_StartNewAt;
		}


		/// <summary>
		/// Flag, specifying if Keyword 1 textbox should be enabled
		/// </summary>
		[DependOnDpmSettingItem(DpmSettingItems.DownloadFilter)]
		public bool IsDownloadFilterKW1TextEnabled
		{
            get => _deviceSettings.DownloadFilter == (int)enDownloadFilter.SelectByKeyword;
		}
		/// <summary>
		/// Locking time of the DPM, after not being used value should be visible
		/// </summary>
		public bool IsLockingTimeAfterNoUsageValueEnabled
		{ get; set; }
		/// <summary>
		/// The text of the "Instruction Type" reflects the device type
		/// </summary>
		public string InstructionTypeText { get; private set; }
		/// <summary>
		/// Flag, specifying if DSS Pro Encryption Setting group box should be enabled
		/// </summary>
		[DependOnDpmSettingItem(DpmSettingItems.ProMode)]
		public bool IsDssProEncryptionSettingsEnabled
		{
			get => _deviceSettings.ProMode && _deviceSettings.Caps.Encryption;
		}

		/// <summary>
		/// Gets and sets DssProEncryptionType
		/// </summary>
		public enEncryptionType DssProEncryptionType   // DSS-362
		{
			get => _dssProEncryptionType;

			set
			{
				_dssProEncryptionType = value;
				// Any assignment, even of the same value, marks the setting changed.
				IsDssProEncryptionSettingChanged = true;											// DSS-1475 Regression I1_I2: DPM Security is not modified if value hasn't been changed via user interaction - step 2)
				OnPropertyChanged(nameof(DssProEncryptionType));
				OnPropertyChanged(nameof(IsAuthorProfileForEncryptionEnabled));
				OnPropertyChanged(nameof(IsTransferDssProEncryptionSettingToDeviceEnabled));
			}
		}

		/// <summary>
		/// Gets and sets Author profile used to encrypt password
		/// </summary>
		public string AuthorProfileForEncryptPwd  // DSS-362
		{
			get => _authorProfileForEncryptPwd;

			set
			{
				// The first assignment, while the stored value is still null or empty, does not
				// mark a change, so loading the initial profile leaves the flag clear.
				if (!string.IsNullOrEmpty(_authorProfileForEncryptPwd))								// DSS-1475 Regression I1_I2: DPM Security is not modified if value hasn't been changed via user interaction - step 3)
				{
					IsDssProEncryptionSettingChanged = true;
				}

				_authorProfileForEncryptPwd = value;
				OnPropertyChanged(nameof(AuthorProfileForEncryptPwd));
				OnPropertyChanged(nameof(IsTransferDssProEncryptionSettingToDeviceEnabled));
			}
		}

		/// <summary>
		/// Flag, specifying if AuthorProfileForEncryption is enabled
		/// </summary>
		public bool IsAuthorProfileForEncryptionEnabled   // Edit password can be active when Encrypt password with active author profile is selected
		{
			get => (DssProEncryptionType == enEncryptionType.AuthorProfileForEncryption);
		}

		/// <summary>
		/// Flag, specifying if Thansfer DSS Pro encryption setting to device is enabled
		/// </summary>
		public bool IsTransferDssProEncryptionSettingToDeviceEnabled   // Export/Write command is active when: New password, (old password), Encryption type
		{
			// Transfer is allowed for any type except None, and for
			// AuthorProfileForEncryption only once a profile password is set.
			get => (DssProEncryptionType != enEncryptionType.None && (DssProEncryptionType != enEncryptionType.AuthorProfileForEncryption || !string.IsNullOrEmpty(AuthorProfileForEncryptPwd)));
		}

		/// <summary>
		/// Gets flag if DssProEncryption setting is changed or not
		/// </summary>
		public bool IsDssProEncryptionSettingChanged { get; private set; }  // DSS-1475 Regression I1_I2: DPM Security is not modified if value hasn't been changed via user interaction - step 1)

		/// <summary>
		/// DSS-404 Platform specific height of SecuritySettings group box
		/// </summary>
		public int SecuritySettingsGroupBoxHeight => _securitySettingsGroupBoxHeight;

		/// <summary>
		/// DSS-641
		/// Gets and sets flag if PIN required at power ON
		/// </summary>
		public bool IsPinCodeRequiredAtPowerOn
		{
			get => _isPinCodeRequiredAtPowerOn;
			set
			{
				_isPinCodeRequiredAtPowerOn = value;
				if (_isPinCodeRequiredAtPowerOn == true)
				{
					// Zero on the device selects PIN at power on; the remembered period is kept in
					// _inactivityPeriod for switching back.
					_deviceSettings.InactivityPeriod = 0;
				}
				else
				{
					_deviceSettings.InactivityPeriod = _inactivityPeriod;
				}
				System.Console.WriteLine(_deviceSettings.InactivityPeriod);
				OnPropertyChanged(nameof(IsPinCodeRequiredAtPowerOn));
				OnPropertyChanged(nameof(IsPinCodeRequiredAfterAnInactivityPeriod));
			}
		}

		/// <summary>
		/// DSS-641
		/// Gets flag if PIN required after an inactivity period
		/// </summary>
		public bool IsPinCodeRequiredAfterAnInactivityPeriod
		{
			get => !IsPinCodeRequiredAtPowerOn;
		}

		/// <summary>
		/// Gets and sets value for Inactivity period
		/// </summary>
		public string InactivityPeriod
		{
			get => _inactivityPeriod.ToString();
			set
			{
				// Throws on non-numeric text; the field and device keep their old values in that
				// case.
				_inactivityPeriod = Convert.ToInt32(value);
				_deviceSettings.InactivityPeriod = _inactivityPeriod;
				OnPropertyChanged(nameof(InactivityPeriod));
			}
		}

		/// <summary>
		/// Configurable FunctionKeys on DPM
		/// </summary>
		public EnumValueCollection AdditionalFunctionKeys
		{
			get; private set;
		}

		/// <summary>
		/// Gets or sets selected SelectedAdditionalFunctionKey
		/// </summary>
		public EnumValue SelectedAdditionalFunctionKey
		{
			get => AdditionalFunctionKeys.GetItemToValue(new ExecId(_deviceSettings.AdditionalFunctionKey));
			set
			{
				_deviceSettings.AdditionalFunctionKey = value.Value.Id;
				OnPropertyChanged(nameof(SelectedAdditionalFunctionKey));
			}
		}

		/// <summary>
		/// Configurable Button Types for Barcode Scan
		/// </summary>
		public EnumValueCollection AllBarcodeScanButtons
		{
			get; private set;
		}

		/// <summary>
		/// Gets or sets selected BarcodeScanButton
		/// </summary>
		public EnumValue SelectedBarcodeScanButton
		{
			get => AllBarcodeScanButtons.GetItemToValue(new ExecId(_deviceSettings.BarcodeScanButton));
			set
			{
				_deviceSettings.BarcodeScanButton = value.Value.Id;
				OnPropertyChanged(nameof(SelectedBarcodeScanButton));
			}
		}

		public bool IsDpmConnected => _deviceSettings.DpmCtrl.DeviceStatus == dpmDeviceStatus.dpmDeviceStatusConnected;
		internal double ParsedFirmware { get; private set; }
		public virtual IDPMDevice ConnectedDevice
		{
			get => _connectedDevice;
			private set
			{
				_connectedDevice = value;
				ParsedFirmware = ParseFirmware(value.FirmwareVersion);
			}
		}
		private IDPMDevice _connectedDevice;     
		/// <summary>
		/// Without a connected device the firmware warnings are shown and the controls stay
		/// enabled, since the firmware cannot be checked.
		/// </summary>
		public bool Is190FirmwareWarningVisible => !IsDpmConnected || (IsDpmConnected && ConnectedDevice != null && ParsedFirmware < FirmwareVersion190);
		public bool Is390FirmwareWarningVisible => !IsDpmConnected || (IsDpmConnected && ConnectedDevice != null && ParsedFirmware < FirmwareVersion390);
		public bool IsControlWith190FirmwareWarningEnabled => !IsDpmConnected || (IsDpmConnected && ConnectedDevice != null && ParsedFirmware >= FirmwareVersion190);
		public bool IsControlWith390FirmwareWarningEnabled => !IsDpmConnected || (IsDpmConnected && ConnectedDevice != null && ParsedFirmware >= FirmwareVersion390);
		#endregion Bindable Properties (visible from outside)

		#region Dpm Device Setting Item visualization
		/// <summary>
		/// Indexer property to hold all dpm device setting item property in this view model class
		/// during binding data to form control.
		/// </summary>
		public object this[DpmSettingItems propertyEnumValue]
		{
			get
			{
				try
				{
					object propertyValue = _deviceSettings.GetPropertyValue(propertyEnumValue);
					switch (propertyEnumValue)
					{
						case DpmSettingItems.RecordingFormat:
							propertyValue = _recordingFormats.GetItemToValue(new ExecId((int)propertyValue));
							break;
						case DpmSettingItems.FileCounterString:
							// The counter is stored as a string but bound as a number; non-numeric
							// text makes the getter throw.
							propertyValue = int.Parse(propertyValue as string);
							break;

					}
					return propertyValue;
				}
				catch (Exception)
				{
					throw;
				}
			}
			set
			{
				try
				{
					if (propertyEnumValue == DpmSettingItems.FileCounterString)
					{
						// Converted back so the settings always hold a string counter; a value
						// that is not a boxed int throws an InvalidCastException.
						value = ((int)value).ToString(); //guarantee to have strings set in the XML
					}

					// Set the value on the settings, handled specifically by the settings
					_deviceSettings.SetPropertyValue(propertyEnumValue, value);

					if (propertyEnumValue == DpmSettingItems.PCMEnabled || propertyEnumValue == DpmSettingItems.ProMode)
					{
						// Both items change which recording formats are offered, so the list is
						// rebuilt before dependents are notified.
						UpdateRecordingFormats();
					}

					if (RelatedPropertyNamesForDpmSettingItems.ContainsKey(propertyEnumValue))
					{
						foreach (string relatedPropertyName in RelatedPropertyNamesForDpmSettingItems[propertyEnumValue])
						{
							// Notify all the other properties
							OnPropertyChanged(relatedPropertyName);
						}
					}
				}
				catch (Exception ex)
				{
					// Rethrowing with "throw ex" resets the stack trace to this setter.
					throw ex;
				}
			}
		}
		#endregion Dpm Device Setting Item visualization
	}

	/// <summary>
	/// May be applied several times to one property so it refreshes for more than one setting item.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
	internal sealed class DependOnDpmSettingItemAttribute : Attribute
	{
		public DependOnDpmSettingItemAttribute(DpmSettingItems dpmSettingItem)
		{
			Trace.LogEnter(nameof(DependOnDpmSettingItemAttribute), nameof(DependOnDpmSettingItemAttribute));
			RelatedDpmSettingItem = dpmSettingItem;
		}

		public DpmSettingItems RelatedDpmSettingItem { get; private set; }
	}
}
