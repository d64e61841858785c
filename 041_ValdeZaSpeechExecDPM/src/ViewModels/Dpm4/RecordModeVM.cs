/*
 * Represents one recording mode as editable choices: in-hand and on-desk microphone directivity,
 * microphone sensitivity and recording quality. Each choice has a list filled with every value of
 * its enum. BindToRecordingProfile copies a device profile's settings into the selections and
 * keeps the profile. SaveChanges later writes the selections back to it, and Reset re-reads them
 * and discards unsaved edits. Setting Mode also sets the display Name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Attributes;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
	public class RecordModeVM:ObservableObject
	{
		#region private fields

		private bool _IsSelected;
		private string _Name;
		private MicrophoneDirectivity _selectedMicDirectivityInHand;
		private MicrophoneDirectivity _selectedMicDirectivityOnDesk;
		private Dpm4RecordingFormat _selectedRecordingQuality;
		private MicrophoneSensitivity _selectedMicSensitivity;
		private MainPurposeType _mode;

		/// <summary>
		/// Public, unlike the other args, because RecordModeMainVM compares its PropertyName to
		/// detect selection changes.
		/// </summary>
		public static readonly PropertyChangedEventArgs IsSelectedChangedArgs = CreateArgs<RecordModeVM> (o => o.IsSelected);
		private static readonly PropertyChangedEventArgs _NameChangedArgs = CreateArgs<RecordModeVM>(o => o.Name);
		private static readonly PropertyChangedEventArgs _SelectedMicDirectivityInHandChangedArgs = CreateArgs<RecordModeVM> (o => o.SelectedMicDirectivityInHand);
		private static readonly PropertyChangedEventArgs _SelectedMicDirectivityOnDeskChangedArgs = CreateArgs<RecordModeVM> (o => o.SelectedMicDirectivityOnDesk);
		private static readonly PropertyChangedEventArgs _SelectedRecordingQualityChangedArgs = CreateArgs<RecordModeVM> (o => o.SelectedRecordingQuality);
		private static readonly PropertyChangedEventArgs _SelectedMicSensitivityChangedArgs = CreateArgs<RecordModeVM> (o => o.SelectedMicSensitivity);

		#endregion

		#region public properties

		/// <summary>
		/// Null until BindToRecordingProfile runs. While null, SaveChanges and Reset do nothing.
		/// </summary>
		[NotNotifyProperty]
		public IDPMRecordingProfile RecordingProfile {get; private set;}

		[NotNotifyProperty]
		public virtual MainPurposeType Mode
		{
			get
			{
				return _mode;
			}
			set
			{
				_mode = value;
				// Mode itself raises no change notification here. Only Name does, and only when
				// the localized text differs.
				Name = value.GetLocalizedDescriptionForField();
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			// Private, so Name can only change by setting Mode.
			private set
			{
				if (_Name != value)
				{
					_Name = value;
					RaisePropertyChanged (_NameChangedArgs);
				}
			}
		}

		public virtual bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				// The guard matters for RecordModeMainVM, which sets IsSelected to false on every
				// other mode. Modes already false stay silent.
				if (_IsSelected != value)
				{
					_IsSelected = value;
					RaisePropertyChanged (IsSelectedChangedArgs);
				}
			}
		}

		[NotNotifyProperty]
		public ObservableCollection<MicrophoneDirectivity> MicDirectivities { get; private set; }

		public MicrophoneDirectivity SelectedMicDirectivityInHand
		{
			get
			{
				return _selectedMicDirectivityInHand;
			}
			set
			{
				if (_selectedMicDirectivityInHand != value)
				{
					_selectedMicDirectivityInHand = value;
					RaisePropertyChanged (_SelectedMicDirectivityInHandChangedArgs);
				}
			}
		}

		public MicrophoneDirectivity SelectedMicDirectivityOnDesk
		{
			get
			{
				return _selectedMicDirectivityOnDesk;
			}
			set
			{
				if (_selectedMicDirectivityOnDesk != value)
				{
					_selectedMicDirectivityOnDesk = value;
					RaisePropertyChanged (_SelectedMicDirectivityOnDeskChangedArgs);
				}
			}
		}

		[NotNotifyProperty]
		public ObservableCollection<Dpm4RecordingFormat> RecordingQualities { get; private set; }

		public Dpm4RecordingFormat SelectedRecordingQuality
		{
			get
			{
				return _selectedRecordingQuality;
			}
			set
			{
				if (_selectedRecordingQuality != value)
				{
					_selectedRecordingQuality = value;
					RaisePropertyChanged (_SelectedRecordingQualityChangedArgs);
				}
			}
		}

		[NotNotifyProperty]
		public ObservableCollection<MicrophoneSensitivity> MicSensitivities { get; private set; }
		
		public MicrophoneSensitivity SelectedMicSensitivity
		{
			get
			{
				return _selectedMicSensitivity;
			}
			set
			{
				if (_selectedMicSensitivity != value)
				{
					_selectedMicSensitivity = value;
					RaisePropertyChanged (_SelectedMicSensitivityChangedArgs);
				}
			}
		}
		#endregion

		#region c'tor

		public RecordModeVM()
		{
			Trace.LogEnter("RecordModeVM", "RecordModeVM");

			// Enum.GetValues returns an array of the enum type, so the cast succeeds. The values
			// come in ascending order of their underlying numbers, so index 0 is the lowest.
			MicDirectivities = new ObservableCollection<MicrophoneDirectivity>((MicrophoneDirectivity[])Enum.GetValues(typeof(MicrophoneDirectivity)));
			MicSensitivities = new ObservableCollection<MicrophoneSensitivity>((MicrophoneSensitivity[])Enum.GetValues(typeof(MicrophoneSensitivity)));
			RecordingQualities = new ObservableCollection<Dpm4RecordingFormat>((Dpm4RecordingFormat[])Enum.GetValues(typeof(Dpm4RecordingFormat)));

			// Design-time defaults only. Sensitivity is left at the enum's default value.
			if (IsInDesignModeStatic)
			{
				SelectedMicDirectivityInHand = MicDirectivities[0];
				SelectedMicDirectivityOnDesk = MicDirectivities[1];
				SelectedRecordingQuality = RecordingQualities[2];
			}
		}

		#endregion

		#region public methods

		internal virtual void BindToRecordingProfile(IDPMRecordingProfile recordingProfile)
		{
			Trace.LogEnter("RecordModeVM", "BindToRecordingProfile");

			// The hand position feeds the in-hand selection and the table position feeds the
			// on-desk selection. Each setter that changes a value raises PropertyChanged, which in
			// turn raises RecordModeMainVM's SettingChanged.
			SelectedMicDirectivityInHand = recordingProfile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand].ToMicrophoneDirectivity();
			SelectedMicDirectivityOnDesk = recordingProfile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable].ToMicrophoneDirectivity();
			SelectedMicSensitivity = recordingProfile.MicrophoneSensitivity.ToMicrophoneSensitivity();
			SelectedRecordingQuality = recordingProfile.RecordingMode.ToDpm4RecordingFormat();
			// Stored last, so handlers that run during the assignments above still see the
			// previous profile, which is null on the first bind.
			RecordingProfile = recordingProfile;
		}

		internal virtual void SaveChanges()
		{
			Trace.LogEnter("RecordModeVM", "SaveChanges");

			if(RecordingProfile != null)
			{
				// Writes the backing fields straight to the profile, which has the same effect as
				// the properties since they have plain getters.
				RecordingProfile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand] = _selectedMicDirectivityInHand.TodpmMicrophoneDirectivity();
				RecordingProfile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable] = _selectedMicDirectivityOnDesk.TodpmMicrophoneDirectivity();
				RecordingProfile.RecordingMode = _selectedRecordingQuality.TodpmCompressionMode();
				RecordingProfile.MicrophoneSensitivity = _selectedMicSensitivity.TodpmMicrophoneSensitivity();
			}
		}

		internal virtual void Reset()
		{
			Trace.LogEnter("RecordModeVM", "Reset");

			if (RecordingProfile != null)
			{
				// Setters raise change notifications only for values that differ from the current
				// edits.
				SelectedMicDirectivityInHand = RecordingProfile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionHand].ToMicrophoneDirectivity();
				SelectedMicDirectivityOnDesk = RecordingProfile.MicrophoneDirectivity[dpmDevicePosition.dpmDevicePositionTable].ToMicrophoneDirectivity();
				SelectedMicSensitivity = RecordingProfile.MicrophoneSensitivity.ToMicrophoneSensitivity();
				SelectedRecordingQuality = RecordingProfile.RecordingMode.ToDpm4RecordingFormat();
			}
		}

		#endregion
	}
}
