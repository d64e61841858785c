using SpExec.Recorder.Types.Audio;
using SpExec.Recorder.Types.UI;

namespace ValdeZa.SpeechExec
{
	/// <summary>
	/// This class contains extension methods used to convert one enum type to another enum type.
	/// </summary>
	public static class EnumConverterExtensionMethods
	{
		/// <summary>
		/// Converts enAudioState enum type value to AudioState enum value.
		/// </summary>
		/// <param name="audioState">Indicates audio state to be converted.</param>
		/// <returns>Corresponding AudioState enum converted value.</returns>
		public static AudioState ToAudioState(this enAudioState audioState)
		{
			// Every converter logs its entry before converting, so each call leaves a trace line
			// even when the input falls through to the default.
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToAudioState));

			switch (audioState)
			{
				case enAudioState.Stop: return AudioState.Stop;

				case enAudioState.Playback: return AudioState.Playback;

				case enAudioState.FastForward: return AudioState.FastForward;

				case enAudioState.FastRewind: return AudioState.FastRewind;

				case enAudioState.Record: return AudioState.Record;

				case enAudioState.RecordSpecialInstruction: return AudioState.RecordSpecialInstruction;

				case enAudioState.PlaybackSpecialInstruction: return AudioState.PlaybackSpecialInstruction;

				case enAudioState.RecordSpokenInstruction: return AudioState.RecordSpokenInstruction;

				case enAudioState.RecordPause: return AudioState.RecordPause;

				case enAudioState.NoSoundFile: return AudioState.NoSoundFile;

				case enAudioState.VORStop: return AudioState.VORStop;

				case enAudioState.StopSpecialInstruction: return AudioState.StopSpecialInstruction;

				// Undefined covers every value not listed, including AudioState values added later
				// to enAudioState.
				default: return AudioState.Undefined;
			}
		}

		/// <summary>
		/// Converts AudioState enum type value to enAudioState enum value.
		/// </summary>
		/// <param name="audioState">Indicates audio state to be converted.</param>
		/// <returns>Corresponding enAudioState enum converted value.</returns>
		public static enAudioState ToenAudioState(this AudioState audioState)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToenAudioState));

			switch (audioState)
			{
				case AudioState.Stop: return enAudioState.Stop;

				case AudioState.Playback: return enAudioState.Playback;

				case AudioState.FastRewind: return enAudioState.FastRewind;

				case AudioState.FastForward: return enAudioState.FastForward;

				case AudioState.Record: return enAudioState.Record;

				case AudioState.RecordPause: return enAudioState.RecordPause;

				case AudioState.RecordSpokenInstruction: return enAudioState.RecordSpokenInstruction;

				case AudioState.VORStop:
				// SilenceStop has no counterpart in enAudioState, so it is reported as VORStop;
				// converting back with ToAudioState yields VORStop, not SilenceStop, so this pair
				// does not round-trip for silence stops.
				case AudioState.SilenceStop: return enAudioState.VORStop;

				case AudioState.RecordSpecialInstruction: return enAudioState.RecordSpecialInstruction;

				case AudioState.PlaybackSpecialInstruction: return enAudioState.PlaybackSpecialInstruction;

				case AudioState.StopSpecialInstruction: return enAudioState.StopSpecialInstruction;

				// Unmapped values, including AudioState.Undefined and NoSoundFile, fall back to
				// NoSoundFile rather than Undefined, unlike the restricted variant below.
				default: return enAudioState.NoSoundFile;
			}
		}

		/// <summary>
		/// Converts AudioState enum type value to enAudioState enum value.
		/// </summary>
		/// <param name="audioState">Indicates audio state to be converted.</param>
		/// <returns>Corresponding enAudioState enum converted value.</returns>
		public static enAudioState ToenAudioStateRestricted(this AudioState audioState)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToenAudioStateRestricted));

			// Only the basic transport and recording states are mapped; every special instruction
			// state and SilenceStop falls through to Undefined, so callers must treat Undefined as
			// "not representable here".
			switch (audioState)
			{
				case AudioState.FastForward: return enAudioState.FastForward;

				case AudioState.FastRewind: return enAudioState.FastRewind;

				// Here NoSoundFile maps to itself, whereas ToenAudioState reaches NoSoundFile only
				// through its default branch.
				case AudioState.NoSoundFile: return enAudioState.NoSoundFile;

				case AudioState.Playback: return enAudioState.Playback;

				case AudioState.Record: return enAudioState.Record;

				case AudioState.RecordPause: return enAudioState.RecordPause;

				case AudioState.Stop: return enAudioState.Stop;

				case AudioState.VORStop: return enAudioState.VORStop;

				case AudioState.RecordSpokenInstruction: return enAudioState.RecordSpokenInstruction;

				// Undefined is the neutral result for anything outside the restricted set, so a
				// caller can tell unsupported states apart from NoSoundFile.
				default: return enAudioState.Undefined;
			}
		}

		/// <summary>
		/// Converts SmXAudioState enum type value to AudioState enum value.
		/// </summary>
		/// <param name="audioState">Indicates audio state to be converted.</param>
		/// <returns>Corresponding AudioState enum converted value.</returns>
		public static AudioState ToAudioState(this ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState audioState)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToAudioState));

			// The SmX engine state set has no special instruction states, so only the nine listed
			// values are mapped and anything else becomes Undefined.
			switch (audioState)
			{
				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.FastForward: return AudioState.FastForward;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.FastRewind: return AudioState.FastRewind;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.NoSoundFile: return AudioState.NoSoundFile;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.Playback: return AudioState.Playback;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.Record: return AudioState.Record;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.RecordPause: return AudioState.RecordPause;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.RecordSpokenInstruction: return AudioState.RecordSpokenInstruction;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.Stop: return AudioState.Stop;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.VORStop: return AudioState.VORStop;

				default: return AudioState.Undefined;
			}
		}

		/// <summary>
		/// Converts SmXAudioState enum type value to enAudioState enum value.
		/// </summary>
		/// <param name="smxState">Indicates audio state to be converted.</param>
		/// <returns>Corresponding enAudioState enum converted value.</returns>
		public static enAudioState ToenAudioState(this ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState smxState)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToenAudioState));

			// Mirrors the mapping above but targets enAudioState; keep both switches in step when
			// the SmX state set changes.
			switch (smxState)
			{
				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.FastForward: return enAudioState.FastForward;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.FastRewind: return enAudioState.FastRewind;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.NoSoundFile: return enAudioState.NoSoundFile;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.Playback: return enAudioState.Playback;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.Record: return enAudioState.Record;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.RecordPause: return enAudioState.RecordPause;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.Stop: return enAudioState.Stop;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.VORStop: return enAudioState.VORStop;

				case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.RecordSpokenInstruction: return enAudioState.RecordSpokenInstruction;

				default: return enAudioState.Undefined;
			}
		}

		/// <summary>
		/// Converts AudioControlDeviceEvent enum type value to enAudioControlDeviceEvent enum value.
		/// </summary>
		/// <param name="deviceEvent">Indicates audio control device event to be converted.</param>
		/// <returns>Corresponding enAudioControlDeviceEvent enum converted value.</returns>
		public static enAudioControlDeviceEvent ToenAudioControlDeviceEvent(this AudioControlDeviceEvent deviceEvent)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToenAudioControlDeviceEvent));

			// A plain cast keeps the numeric value unchanged, so both event enums must keep
			// identical underlying values; an undefined value passes through without falling back
			// to a default.
			return (enAudioControlDeviceEvent)deviceEvent;
		}

		/// <summary>
		/// Converts enAudioControlDeviceEvent enum type value to AudioControlDeviceEvent enum value.
		/// </summary>
		/// <param name="deviceEvent">Indicates audio control device event to be converted.</param>
		/// <returns>Corresponding AudioControlDeviceEvent enum converted value.</returns>
		public static AudioControlDeviceEvent ToAudioControlDeviceEvent(this enAudioControlDeviceEvent deviceEvent)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToAudioControlDeviceEvent));

			// Same numeric cast as the reverse direction; adding a member to only one enum yields
			// an unnamed value in the other.
			return (AudioControlDeviceEvent)deviceEvent;
		}

		/// <summary>
		/// Converts enAudioControlDevice enum type value to AudioControlDeviceType enum value.
		/// </summary>
		/// <param name="deviceType">Indicates audio control device type to be converted.</param>
		/// <returns>Corresponding AudioControlDeviceType enum converted value.</returns>
		public static AudioControlDeviceType ToAudioControlDeviceType(this enAudioControlDevice deviceType)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToAudioControlDeviceType));

			// This direction casts numerically, while ToenAudioControlDevice below switches by
			// name, so the two device enums must agree in value for this cast to stay correct.
			return (AudioControlDeviceType)deviceType;
		}

		/// <summary>
		/// Converts AudioControlDeviceType enum type value to enAudioControlDevice enum value.
		/// </summary>
		/// <param name="deviceType">Indicates audio control device type to be converted.</param>
		/// <returns>Corresponding enAudioControlDevice enum converted value.</returns>
		public static enAudioControlDevice ToenAudioControlDevice(this AudioControlDeviceType deviceType)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToenAudioControlDevice));

			// Only SpeechMike and FootControl have counterparts; every other device type is
			// reported as NoControlDevice.
			switch (deviceType)
			{
				case AudioControlDeviceType.SpeechMike: return enAudioControlDevice.SpeechMike;

				case AudioControlDeviceType.FootControl: return enAudioControlDevice.FootControl;

				default: return enAudioControlDevice.NoControlDevice;
			}
		}

		/// <summary>
		/// Converts enMenuCommand enum type value to RecorderMenuItem enum value.
		/// </summary>
		/// <param name="menuCommand">Indicates menu command to be converted.</param>
		/// <returns>Corresponding RecorderMenuItem enum converted value.</returns>
		public static RecorderMenuItem ToRecorderMenuItems(this enMenuCommand menuCommand)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToRecorderMenuItems));

			// The menu command is cast by number, so enMenuCommand and RecorderMenuItem must list
			// their items with matching values.
			return (RecorderMenuItem)menuCommand;
		}

		/// <summary>
		/// Converts SmAudioErrors enum type value to enError enum value.
		/// </summary>
		/// <param name="error">Indicates audio error to be converted.</param>
		/// <returns>Corresponding enError enum converted value.</returns>
		public static enError ToenError(this SmAudioErrors error)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToenError));

			// Most codes map by identical name; the few renamed mappings below must be kept when
			// either error set is edited.
			switch (error)
			{
				case SmAudioErrors.CouldNotCreateNewSoundFile: return enError.CouldNotCreateNewSoundFile;

				case SmAudioErrors.CouldNotOpenSoundFile: return enError.CouldNotOpenSoundFile;

				case SmAudioErrors.CouldNotSaveSoundFile: return enError.CouldNotSaveSoundFile;

				case SmAudioErrors.CouldNotStartPlayback: return enError.CouldNotStartPlayback;

				case SmAudioErrors.DiskspaceWarning: return enError.DiskspaceWarning;

				case SmAudioErrors.DriverNotInstalled: return enError.DriverNotInstalled;

				case SmAudioErrors.DriveWriteProtected: return enError.DriveWriteProtected;

				case SmAudioErrors.FAIL: return enError.FAIL;

				case SmAudioErrors.FailureStop: return enError.FailureStop;

				case SmAudioErrors.FileExists: return enError.FileExists;

				case SmAudioErrors.FileInUse: return enError.FileInUse;

				case SmAudioErrors.FileNotFound: return enError.FileNotFound;

				case SmAudioErrors.FileReadOnly: return enError.FileReadOnly;

				case SmAudioErrors.IncorrectState: return enError.IncorrectState;

				case SmAudioErrors.Internal: return enError.Internal;

				case SmAudioErrors.INVALIDARG: return enError.INVALIDARG;

				case SmAudioErrors.InvalidFile: return enError.InvalidFile;

				case SmAudioErrors.NoSoundCard: return enError.NoSoundCard;

				case SmAudioErrors.NothingToUndo: return enError.NothingToUndo;

				case SmAudioErrors.NOTIMPL: return enError.NOTIMPL;

				case SmAudioErrors.NotInitialized: return enError.NotInitialized;

				case SmAudioErrors.OutOfDiskspace: return enError.OutOfDiskspace;

				case SmAudioErrors.OutOfMemory: return enError.OutOfMemory;

				case SmAudioErrors.OutOfRange: return enError.OutOfRange;

				case SmAudioErrors.PathNotFound: return enError.PathNotFound;

				case SmAudioErrors.POINTER: return enError.POINTER;

				case SmAudioErrors.RealtimeViolation: return enError.RealtimeViolation;

				case SmAudioErrors.UnsupportedFileFormat: return enError.UnsupportedFileFormat;

				case SmAudioErrors.UnsupportedWaveFormat: return enError.UnsupportedWaveFormat;

				case SmAudioErrors.WaveInputDevicesInUse: return enError.WaveInputDevicesInUse;

				case SmAudioErrors.WaveInputDevicesUnsuitable: return enError.WaveInputDevicesUnsuitable;

				case SmAudioErrors.WaveOutputDevicesInUse: return enError.WaveOutputDevicesInUse;

				case SmAudioErrors.WaveOutputDevicesUnsuitable: return enError.WaveOutputDevicesUnsuitable;

				// UnwritableDestination has no same-named enError value and is reported as
				// DeviceOpen.
				case SmAudioErrors.UnwritableDestination: return enError.DeviceOpen;

				// InvalidPassword is reported under the shorter name Password.
				case SmAudioErrors.InvalidPassword: return enError.Password;

				case SmAudioErrors.CannotPlayVBRMP3File: return enError.CannotPlayVBRMP3File;

				// The playback-specific code collapses into the general
				// SpokenInstructionsNotSupported error.
				case SmAudioErrors.PlaybackSpokenInstructionsNotSupported: return enError.SpokenInstructionsNotSupported;

				// The generic multimedia system error is reported as the unspecific MCI error.
				case SmAudioErrors.MMSYSERR_ERROR: return enError.MCIUnspecific;

				case SmAudioErrors.IncorrectUsage: return enError.IncorrectUsage;

				case SmAudioErrors.NoMoreData: return enError.NoMoreData;

				// OK and FALSE are success results, so this converter may be called for any result
				// code, not only failures.
				case SmAudioErrors.OK: return enError.OK;

				case SmAudioErrors.FALSE: return enError.FALSE;

				// Any unrecognised engine code is reported as an internal error rather than as
				// success.
				default: return enError.Internal;
			}
		}

		/// <summary>
		/// Converts enUIControlEvent enum type value to UIControlEvent enum value.
		/// </summary>
		/// <param name="uiControlEvent">Indicates UI control event to be converted.</param>
		/// <returns>Corresponding UIControlEvent enum converted value.</returns>
		public static UIControlEvent ToUIControlEvent(this enUIControlEvent uiControlEvent)
		{
			Trace.LogEnter(nameof(EnumConverterExtensionMethods), nameof(ToUIControlEvent));

			// Numeric cast; both UI event enums must keep matching values, and no unknown value is
			// replaced by a default.
			return (UIControlEvent)uiControlEvent;
		}
	}
}
