/*
 * Converts between the audio library's SmX types and the application's shared and recorder types,
 * and turns enum values into text for users. Format conversions go both ways through switches, and
 * any unlisted value becomes the None format; wave-format structs are copied field by field. The
 * state conversion maps library states into AudioState, and ToDescription maps AudioState to
 * resource strings, throwing on any value it does not list. Error codes are cast straight across,
 * and voice prompt languages are named by building a resource key from the enum name.
 */
namespace ValdeZa.SpeechExec.AudioManager.ExtensionMethods
{
    public static class AudioFormatExtension
    {
        /// <summary>
        /// Maps each listed library format to its shared counterpart; smxfNONE and any unlisted
        /// value both give SHARED_enAudioFormatNone, so a None result does not show whether the
        /// input was unknown.
        /// </summary>
        public static ValdeZa.SpeechExec.Shared.enAudioFormat ToenAudioFormat(this ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat smxFormat)
        {
            switch (smxFormat)
            {
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfPCM:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioPCM;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfPCM_11kHz:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioPCM_11kHz;
                // smxfDVI_ADPCM and smxfZENTEVIK_DVI_ADPCM both become SHARED_enAudioDVI_ADPCM,
                // which ToSmXAudioFormat turns back into smxfZENTEVIK_DVI_ADPCM, so a round trip
                // changes smxfDVI_ADPCM.
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfDVI_ADPCM:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioDVI_ADPCM;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_DVI_ADPCM:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioDVI_ADPCM;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfMS_ADPCM:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioMS_ADPCM;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_GSM610:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatGSM610;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_RAPI_RTA:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatRapi;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_SPM:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatSpm;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_SPX:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatSpx;
                // The OMA standard and special formats map to the G726 and G726Ext shared values,
                // and ToSmXAudioFormat reverses this pairing.
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_OMA_STANDARD:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatZentevikG726;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_OMA_SPECIAL:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatZentevikG726Ext;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_DS2:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatDs2;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_ACELP_NET:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatAcelpNet;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfTRUTALK:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatTrueSpeech;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_24:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72324;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_24_PLUS:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72324Plus;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_40:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72340;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_40_PLUS:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72340Plus;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G729:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG729;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfNONE:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatNone;
                // Also catches any SmXAudioFormat value not named above, including raw numbers
                // cast to the enum.
                default:
                    return ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatNone;
            }
        }

        /// <summary>
        /// Reverse mapping: each shared value listed has exactly one library target, and unlisted
        /// values fall back to smxfNONE without an error.
        /// </summary>
        public static ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat ToSmXAudioFormat(this ValdeZa.SpeechExec.Shared.enAudioFormat enFormat)
        {
            switch (enFormat)
            {
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioPCM:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfPCM;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioPCM_11kHz:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfPCM_11kHz;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioMS_ADPCM:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfMS_ADPCM;
                // The shared DVI value always maps to the Zentevik variant, never to plain
                // smxfDVI_ADPCM.
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioDVI_ADPCM:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_DVI_ADPCM;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatGSM610:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_GSM610;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatRapi:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_RAPI_RTA;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatSpm:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_SPM;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatSpx:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_SPX;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatZentevikG726:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_OMA_STANDARD;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatZentevikG726Ext:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_OMA_SPECIAL;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatDs2:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_DS2;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatAcelpNet:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfZENTEVIK_ACELP_NET;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatTrueSpeech:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfTRUTALK;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72324:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_24;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72324Plus:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_24_PLUS;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72340:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_40;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG72340Plus:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G723_40_PLUS;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatG729:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfCCITT_G729;
                case ValdeZa.SpeechExec.Shared.enAudioFormat.SHARED_enAudioFormatNone:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfNONE;
                default:
                    return ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioFormat.smxfNONE;
            }
        }

        /// <summary>
        /// retVal is a struct local, so C# requires every field to be assigned before it is
        /// returned; a field added to WAVEFORMATEX but not set here stops this method from
        /// compiling.
        /// </summary>
        public static ValdeZa.SpeechExec.Shared.WAVEFORMATEX ToWAVEFORMATEX(
            this ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioWAVEFORMATEX smxFormatEx)
        {
            ValdeZa.SpeechExec.Shared.WAVEFORMATEX retVal;

            // Field names differ between the two structs: cbExtra becomes arExtra and cbSize
            // becomes extraInfoSize, while the rest keep their names.
            retVal.arExtra = smxFormatEx.cbExtra;
            retVal.extraInfoSize = smxFormatEx.cbSize;
            retVal.nAvgBytesPerSec = smxFormatEx.nAvgBytesPerSec;
            retVal.nBlockAlign = smxFormatEx.nBlockAlign;
            retVal.nChannels = smxFormatEx.nChannels;
            retVal.nSamplesPerSec = smxFormatEx.nSamplesPerSec;
            retVal.wBitsPerSample = smxFormatEx.wBitsPerSample;
            retVal.wFormatTag = smxFormatEx.wFormatTag;

            return retVal;
        }

        /// <summary>
        /// Inverse of ToWAVEFORMATEX, pairing the same fields in the other direction, so a round
        /// trip gives back the same field values.
        /// </summary>
        public static ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioWAVEFORMATEX ToSmXAudioWAVEFORMATEX(
            this ValdeZa.SpeechExec.Shared.WAVEFORMATEX inFormatEx)
        {
            ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioWAVEFORMATEX retVal;

            retVal.cbExtra = inFormatEx.arExtra;	// CB == count of bytes !!!
            retVal.cbSize = inFormatEx.extraInfoSize;	// CB == count of bytes !!!
            retVal.nAvgBytesPerSec = inFormatEx.nAvgBytesPerSec;
            retVal.nBlockAlign = inFormatEx.nBlockAlign;
            retVal.nChannels = inFormatEx.nChannels;
            retVal.nSamplesPerSec = inFormatEx.nSamplesPerSec;
            retVal.wBitsPerSample = inFormatEx.wBitsPerSample;
            retVal.wFormatTag = inFormatEx.wFormatTag;

            return retVal;
        }
    }
}

namespace ValdeZa.SpeechExec.AudioManager.ExtensionMethods
{
    public static class AudioStateExtensionMethods
    {
        /// <summary>
        /// Returns the resource text for a state; several states share one text: plain and virtual
        /// Stop, the Play pair, and the three Record variants.
        /// </summary>
        public static string ToDescription(this SpExec.Recorder.Types.Audio.AudioState audioState)
        {
            Trace.LogEnter(nameof(AudioStateExtensionMethods), nameof(ToDescription));

            switch (audioState)
            {
                // Undefined is the only case with fixed, non-localized text instead of a resource
                // string.
                case SpExec.Recorder.Types.Audio.AudioState.Undefined:
                    return "No Value";
                case SpExec.Recorder.Types.Audio.AudioState.Idle:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionFileNotOpened;
                case SpExec.Recorder.Types.Audio.AudioState.Stop:
                case SpExec.Recorder.Types.Audio.AudioState.VirtualStop:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionStop;
                case SpExec.Recorder.Types.Audio.AudioState.Play:
                case SpExec.Recorder.Types.Audio.AudioState.VirtualPlay:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionPlay;
                case SpExec.Recorder.Types.Audio.AudioState.FastRewind:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionFastRewind;
                case SpExec.Recorder.Types.Audio.AudioState.FastForward:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionFastForward;
                // Record, RecordInsert and VirtualRecord all read as the same record text, so the
                // text does not show insert mode.
                case SpExec.Recorder.Types.Audio.AudioState.Record:
                case SpExec.Recorder.Types.Audio.AudioState.RecordInsert:
                case SpExec.Recorder.Types.Audio.AudioState.VirtualRecord:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionRecord;
                case SpExec.Recorder.Types.Audio.AudioState.RecordStandby:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionRecordStandby;
                // VStop and VirtualVStop both use the VAStop description.
                case SpExec.Recorder.Types.Audio.AudioState.VStop:
                case SpExec.Recorder.Types.Audio.AudioState.VirtualVStop:
                    return ValdeZa.SpeechExec.AudioManager.Properties.Resources.AudioStateDescriptionVAStop;
                default:
                    // Any AudioState without a case above throws here when it is described, and
                    // the message names the state.
                    throw new System.NotImplementedException("No description for " + audioState.ToString() + ".");
            }
        }

        /// <summary>
        /// Maps the nine listed library states one to one; it never gives Undefined or any Virtual
        /// state, and an unlisted SmXAudioState throws a plain System.Exception.
        /// </summary>
        public static SpExec.Recorder.Types.Audio.AudioState ToAudioState(this ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState state)
        {
            Trace.LogEnter(nameof(AudioStateExtensionMethods), nameof(ToAudioState));

            switch (state)
            {
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsFASTFORWARD:
                    return SpExec.Recorder.Types.Audio.AudioState.FastForward;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsFASTREWIND:
                    return SpExec.Recorder.Types.Audio.AudioState.FastRewind;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsPLAY:
                    return SpExec.Recorder.Types.Audio.AudioState.Play;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsIDLE:
                    return SpExec.Recorder.Types.Audio.AudioState.Idle;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsRECORD:
                    return SpExec.Recorder.Types.Audio.AudioState.Record;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsRECORDSTANDBY:
                    return SpExec.Recorder.Types.Audio.AudioState.RecordStandby;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsRECORDINSERT:
                    return SpExec.Recorder.Types.Audio.AudioState.RecordInsert;
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsSTOP:
                    return SpExec.Recorder.Types.Audio.AudioState.Stop;
                // The voice-activated library state becomes VStop, which ToDescription shows with
                // the VAStop text.
                case ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioState.smxsVOICEACTIVATED:
                    return SpExec.Recorder.Types.Audio.AudioState.VStop;
                default:
                    throw new System.Exception("ConvertSmxAudioStateToAudioState does not support (yet) this SmxAudio type! Implement it!");
            }
        }
    }
}

namespace ValdeZa.SpeechExec.AudioManager.ExtensionMethods
{
    public static class SmAudioErrorsExtension
    {
        /// <summary>
        /// A plain numeric cast: the SmXAudioError value keeps its underlying number, and a number
        /// with no matching SmAudioErrors member passes through unchanged instead of failing.
        /// </summary>
        public static SpExec.Recorder.Types.Audio.SmAudioErrors ToSmAudioErrors(this ValdeZa.SpeechMagic.SmXAudioLib.SmXAudioError error)
        {
            Trace.LogEnter(nameof(SmAudioErrorsExtension), nameof(ToSmAudioErrors));

            return (SpExec.Recorder.Types.Audio.SmAudioErrors)error;
        }
    }
}

namespace ValdeZa.SpeechExec.AudioManager.ExtensionMethods
{
    public static class SpeechMikeVoicePromptLanguageExtensions
    {
        /// <summary>
        /// Start of each resource key; the full key is this text followed by the enum member's
        /// name.
        /// </summary>
        private const string VOICE_PROMPT_LANGUGA_PREFIX = "SM_VOICE_PROMPT_LANG_";

        public static string GetLocalizedName(this ValdeZa.SpeechExec.AudioManager.Enums.SpeechMikeVoicePromptLanguage langValue)
        {
            // Enum ToString gives the member name, so a member named Abc gives the key
            // SM_VOICE_PROMPT_LANG_Abc, and a value with no named member gives its number, such as
            // SM_VOICE_PROMPT_LANG_7.
            string resourceName = VOICE_PROMPT_LANGUGA_PREFIX + langValue.ToString();
            string defaultValue = $"TODO! missing resource {resourceName}";

            // A new ResourceManager is built on each call over the same resources as
            // Properties.Resources.
            var rm = new System.Resources.ResourceManager(typeof(ValdeZa.SpeechExec.AudioManager.Properties.Resources));
            try
            {
                // GetString returns null for an unknown key, and the next line replaces null with
                // defaultValue.
                string resourceValue = rm.GetString(resourceName);
                return string.IsNullOrWhiteSpace(resourceValue) ? defaultValue : resourceValue;
            }
            catch (System.Exception ex)
            {
                // The error is logged and not rethrown, so callers always get a string back.
                Trace.LogError(ex);
                return defaultValue;
            }
        }
    }
}
