/*
 * Holds the list of recording modes and enforces that at most one is selected. It reports edits
 * through two events. AddRecordMode attaches a handler to each mode before adding it. That handler
 * clears the other modes' selection, raises SelectedRecordingProfileChanged for the newly selected
 * mode, and raises SettingChanged on any property change. SaveChanges and Reset pass through to
 * every mode.
 */
using System;
using System.Collections.ObjectModel;
using PIA.DpmCtrlLib;
using ValdeZa.SpeechExec.Core;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
	public class RecordModeMainVM : ObservableObject
	{
		#region private fields
		/// <summary>
		/// Only changed through AddRecordMode, so every item in it carries the selection handler.
		/// </summary>
		private ObservableCollection<RecordModeVM> _recordModes;
		#endregion

		#region public properties

		public ReadOnlyObservableCollection<RecordModeVM> RecordModes { get; private set; }

		#endregion

		#region c'tor

		public RecordModeMainVM()
		{
			Trace.LogEnter("RecordModeMainVM", "RecordModeMainVM");

			_recordModes = new ObservableCollection<RecordModeVM>();

			// Wraps the same list, so views see every mode added later but cannot add or remove
			// modes themselves.
			RecordModes = new ReadOnlyObservableCollection<RecordModeVM>(_recordModes);

			// Design-time sample data only. Because IsSelected is set in the initializer before
			// AddRecordMode attaches the handler, no deselection or event runs for it.
			if (IsInDesignModeStatic)
			{
				var recordMode = new RecordModeVM
				                 	{
				                 		Mode = MainPurposeType.DictationCreation,
				                 		SelectedMicSensitivity = MicrophoneSensitivity.Low
				                 	};
				// These indexes assume the enum lists have at least two directivities and, for
				// RecordingQualities[3] below, four recording formats.
				recordMode.SelectedMicDirectivityInHand = recordMode.MicDirectivities[0];
				recordMode.SelectedMicDirectivityOnDesk = recordMode.MicDirectivities[1];
				recordMode.SelectedRecordingQuality = recordMode.RecordingQualities[0];
				AddRecordMode(recordMode);

				recordMode = new RecordModeVM
				             	{
				             		Mode = MainPurposeType.RecordingMeetings,
				             		SelectedMicSensitivity = MicrophoneSensitivity.Standard
				             	};
				recordMode.SelectedMicDirectivityInHand = recordMode.MicDirectivities[1];
				recordMode.SelectedMicDirectivityOnDesk = recordMode.MicDirectivities[0];
				recordMode.SelectedRecordingQuality = recordMode.RecordingQualities[1];
				AddRecordMode(recordMode);

				recordMode = new RecordModeVM
				             	{
				             		Mode = MainPurposeType.SpeechRecognition,
				             		IsSelected = true,
				             		SelectedMicSensitivity = MicrophoneSensitivity.High
				             	};
				recordMode.SelectedMicDirectivityInHand = recordMode.MicDirectivities[0];
				recordMode.SelectedMicDirectivityOnDesk = recordMode.MicDirectivities[1];
				recordMode.SelectedRecordingQuality = recordMode.RecordingQualities[2];
				AddRecordMode(recordMode);

				recordMode = new RecordModeVM
				             	{
				             		Mode = MainPurposeType.Personal,
				             		SelectedMicSensitivity = MicrophoneSensitivity.Standard
				             	};
				recordMode.SelectedMicDirectivityInHand = recordMode.MicDirectivities[1];
				recordMode.SelectedMicDirectivityOnDesk = recordMode.MicDirectivities[0];
				recordMode.SelectedRecordingQuality = recordMode.RecordingQualities[3];
				AddRecordMode(recordMode);
			}
		}

		#endregion

		#region public methods

		public virtual void AddRecordMode(RecordModeVM recordMode)
		{
			Trace.LogEnter("RecordModeMainVM", "AddRecordMode");

			// Runs for every property change of this mode, not only selection changes.
			recordMode.PropertyChanged += delegate(object s, System.ComponentModel.PropertyChangedEventArgs e)
									{
										var sender = s as RecordModeVM;
										if(sender != null)
										{
											// Only a change to true triggers exclusive selection.
											// A change to false falls through to SettingChanged
											// alone.
											if (e.PropertyName == RecordModeVM.IsSelectedChangedArgs.PropertyName)
											{
												if (sender.IsSelected)
												{
													// Example with modes A, B and C where A is selected
													// and the user selects B. A is set to false, which
													// re-enters this handler for A and raises
													// SettingChanged. C is already false, so its setter
													// raises nothing. Then
													// SelectedRecordingProfileChanged(B.Mode, B.Name)
													// and SettingChanged fire for B.
													foreach (var rm in _recordModes)
													{
														if (rm != s)
														{
															rm.IsSelected = false;
														}
													}

													// Copied to a local first, so an unsubscribe between
													// the null check and the call cannot leave a null
													// delegate to invoke.
													var selectedRecordingProfileChanged = SelectedRecordingProfileChanged;
													if (selectedRecordingProfileChanged != null)
													{
														selectedRecordingProfileChanged (sender.Mode, sender.Name);
													}
												}
											}

											var settingChanged = SettingChanged;
											if(settingChanged != null)
											{
												settingChanged ();
											}
										}
									};

			_recordModes.Add (recordMode);
		}

		/// <summary>
		/// Each mode writes its own values back. Modes that were never bound to a profile write
		/// nothing.
		/// </summary>
		internal virtual void SaveChanges()
		{
			Trace.LogEnter("RecordModeMainVM", "SaveChanges");

			foreach (var recordMode in _recordModes)
			{
				recordMode.SaveChanges();
			}
		}

		internal virtual void Reset(MainPurposeType defaultSelectedRecordingProfile)
		{
			Trace.LogEnter("RecordModeMainVM", "Reset", "{0}", defaultSelectedRecordingProfile);

			foreach (var recordMode in _recordModes)
			{
				// Restores each mode's values from its profile. IsSelected is not touched here, so
				// if no mode matches the given profile, the previous selection stays.
				recordMode.Reset();
				if (recordMode.Mode == defaultSelectedRecordingProfile)
				{
					// Selecting the matching mode fires the handler, which clears every other
					// mode. If several modes share the value, the last one in the list ends up
					// selected.
					recordMode.IsSelected = true;
				}
			}
		}

		#endregion

		#region public events

		public virtual event Action SettingChanged;

		public virtual event Action<MainPurposeType, string> SelectedRecordingProfileChanged;

		#endregion
	}
}
