/*
 * View model behind a dialog that captures a keyboard hotkey for one SpeechMike button. The view
 * passes each key press to PreviewKeyDown. Modifier keys toggle the inherited Shift, Windows,
 * Control and Alt flags, and any other supported key is stored in Key. A PropertyChanged handler
 * attached in the constructor turns each Key change notification into display text in KeyChar.
 * OKCommand closes the dialog by setting DialogResult to true, and ClearCommand removes the
 * captured key.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using PIA.SpMikeCtrl;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;

namespace GALNENIA.DeviceControlCenter.Configuration
{
	/// <summary>
	/// View model for selecting and defining hotkeys for SpeechMike Buttons configured in KeyboardMode
	/// </summary>
	internal class SpeechMikeButtonKeyboardConfigViewModel : SpeechMikeButtonKeyboardConfig
	{
		/// <summary>
		/// Modes of SpMikeButtonActionEditor
		/// </summary>
		public enum Mode
		{
			/// <summary>
			/// Key のキャプチャ可能なモード。
			/// </summary>
			Keyboard,
			/// <summary>
			/// SpeechMikeButton 用。
			/// </summary>
			MicrophoneEvent,
			/// <summary>
			/// Text のみのモード。
			/// </summary>
			NoOperation
		}

		private Mode _CurrentMode;
		private bool? _DialogResult;
		private bool _IsKeyCaptureEnabled;
		private string _KeyChar;

		/// <summary>
		/// ViewModel class constructor
		/// </summary>
		/// <param name="device"></param>
		/// <param name="button"></param>
		public SpeechMikeButtonKeyboardConfigViewModel(DeviceInfo device, spmSpeechMikeButtons button) :
			base(device, button, null)
		{
			Trace.LogEnter("SpeechMikeButtonKeyboardConfigViewModel", "SpeechMikeButtonKeyboardConfigViewModel", null,
				new object[] {device.LFH, button});

			// Capture starts on, so keystrokes are recorded as soon as the dialog opens. While it
			// is off, PreviewKeyDown leaves e.Handled unset and keys reach the window's normal
			// handling.
			IsKeyCaptureEnabled = true;

			OKCommand = new RelayCommand(() =>
			                             	{
			                             		Trace.LogEnter("SpeechMikeButtonKeyboardConfigViewModel", "OKCommand");
			                             		DialogResult = true;
			                             	});

			ClearCommand = new RelayCommand(() =>
			                                	{
			                                		Trace.LogEnter("SpeechMikeButtonKeyboardConfigViewModel", "ClearCommand");

			                                		// Only the main key is cleared, and the handler
			                                		// below then empties KeyChar; the modifier flags
			                                		// keep their state.
			                                		Key = null;
			                                	});

			// Subscribing here keeps KeyChar in step with Key for the whole life of the view
			// model.
			PropertyChanged += SpeechMikeButtonKeyboardConfigViewModel_PropertyChanged;
		}

		/// <summary>
		/// Get / Set current value of Mode
		/// </summary>
		public Mode CurrentMode
		{
			get { return _CurrentMode; }
			set { SetValue(ref _CurrentMode, value, "CurrentMode"); }
		}

		/// <summary>
		/// Get / Set current value of DialogResult
		/// </summary>
		public bool? DialogResult
		{
			get { return _DialogResult; }
			set { SetValue(ref _DialogResult, value, "DialogResult"); }
		}

		/// <summary>
		/// Get / Set current value of IsKeyCaptureEnabled
		/// </summary>
		public bool IsKeyCaptureEnabled
		{
			get { return _IsKeyCaptureEnabled; }
			set { SetValue(ref _IsKeyCaptureEnabled, value, "IsKeyCaptureEnabled"); }
		}

		/// <summary>
		/// Get / Set current value of KeyChar
		/// </summary>
		public string KeyChar
		{
			get { return _KeyChar; }
			set { SetValue(ref _KeyChar, value, "KeyChar"); }
		}

		/// <summary>
		/// Get current value of OKCommand
		/// </summary>
		public RelayCommand OKCommand { get; private set; }

		/// <summary>
		/// Get current value of ClearCommand
		/// </summary>
		public RelayCommand ClearCommand { get; private set; }

		internal void PreviewKeyDown(KeyEventArgs e)
		{
			Trace.LogEnter("SpeechMikeButtonKeyboardConfigViewModel", "PreviewKeyDown", null, new object[] { e.Key});

			// Preview is useful only in Keyboard mode
			if (CurrentMode != Mode.Keyboard)
				return;

			// swap IsKeyCaptureEnabled on PauseKey
			if (e.Key == System.Windows.Input.Key.Pause)
				IsKeyCaptureEnabled = !IsKeyCaptureEnabled;

			// Pause is toggled before this check, so pressing Pause while capture is off turns it
			// back on. It then reaches the Pause case below, which stores nothing.
			if (!IsKeyCaptureEnabled)
				return;

			// Marking the event handled stops the captured key from also acting on the focused
			// control.
			e.Handled = true;

			// While Alt is held, WPF reports Key.System and puts the actual key in SystemKey. For
			// example, Alt+F4 arrives as SystemKey F4, and F4 is what gets stored.
			var realKey = e.SystemKey != System.Windows.Input.Key.None ? e.SystemKey : e.Key;

			Trace.LogInfo("Hotkey: handling key {0}", realKey);

			switch (realKey)
			{
				case System.Windows.Input.Key.LeftShift:
				case System.Windows.Input.Key.RightShift:
					Trace.LogInfo("Hotkey: changing shift state");
					// Modifiers toggle on each press rather than following the held state.
					// Pressing Shift once sets it, pressing it again clears it, and key-up is
					// never observed.
					ShiftKey = !ShiftKey;
					break;
				case System.Windows.Input.Key.LWin:
				case System.Windows.Input.Key.RWin:
					Trace.LogInfo("Hotkey: changing windows state");
					WindowsKey = !WindowsKey;
					break;
				case System.Windows.Input.Key.LeftCtrl:
				case System.Windows.Input.Key.RightCtrl:
					Trace.LogInfo("Hotkey: changing control state");
					ControlKey = !ControlKey;
					break;
				case System.Windows.Input.Key.LeftAlt:
				case System.Windows.Input.Key.RightAlt:
				// Key.System with no SystemKey, such as Alt pressed on its own, is treated as the
				// Alt modifier.
				case System.Windows.Input.Key.System:
					Trace.LogInfo("Hotkey: changing alt state");
					AltKey = !AltKey;
					break;
				case System.Windows.Input.Key.Pause:
					break;
				default:
					{
						// A key outside Helpers.ValidKeys clears any previously captured key
						// instead of keeping it.
						if (Helpers.ValidKeys.Contains(realKey))
						{
							Trace.LogInfo("Hotkey: supported key");
							Key = realKey;
						}
						else
						{
							Trace.LogInfo("Hotkey: not supported key");
							Key = null;
						}
					}
					break;
			}
		}

		void SpeechMikeButtonKeyboardConfigViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Key")
			{
				// Helpers.GetKeyCharText receives a resource string, which it is given for keys
				// that have no printable character.
				if (Key.HasValue)
					KeyChar = Helpers.GetKeyCharText(Key.Value, Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey);
				else
					KeyChar = string.Empty;
			}
		}

		public bool IsSliderButton
		{
			get
			{
				// Matches the two ambi buttons and both record slider positions; every other
				// button is not a slider.
				switch (Button)
				{
					case spmSpeechMikeButtons.spmAmbiButtonLeft:
					case spmSpeechMikeButtons.spmAmbiButtonRight:
					case spmSpeechMikeButtons.spmRecSliderUp:
					case spmSpeechMikeButtons.spmRecSliderDown:
						return true;
				}

				return false;
			}
		}

		public bool IsPushToTalkEnabled
		{
			get
			{
				// Reads the capability from the device passed to the constructor, so the value
				// does not change while this view model exists.
				return _Device.IsPushToTalkInKeyboardModeSupported;
			}
		}
	}
}
