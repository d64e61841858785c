/*
 * Turns a RejectionCode into a reason text for a rejection. GetReasonString picks the culture:
 * from the mail registry settings when the application type is "SRServer", and from the current
 * thread otherwise. It then hands off to GetReasonStringForCulture, which maps each listed code to
 * a resource lookup in CommonErrorStrings or RecognitionErrorStrings. A few codes fill
 * placeholders from the caller's parameters through Format, which falls back to the raw template
 * instead of throwing. RecognitionRejectException calls GetReasonString from its constructor, and
 * any failure in building the text is caught here, logged, and replaced by the code's enum name.
 */
using System;
using System.Threading;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings;
using SpeechExec.Recognition.Common.Enums;

namespace ValdeZa.SpeechExec.Recognition.Helpers
{
  /// <summary>
  /// Holds no state; every member is static, and the application type is read again on each call.
  /// </summary>
  public static class RejectionHelper
  {
    /// <summary>
    /// Formats s with p but never throws: a null array returns s untouched, and any exception from
    /// string.Format also returns s. Example: the template "{0} in {1}" with p = {"x"} lacks a
    /// second argument, so string.Format throws FormatException and the raw template comes back.
    /// </summary>
    static string Format(string s, params object[] p)
    {
      // A null template makes string.Format throw ArgumentNullException, which the catch turns
      // into a null result.
      try { return (p == null) ? s : string.Format(s, p); }
      catch { return s; }
    }

    /// <summary>
    /// Calls through RecognitionRejectException's shorter constructors arrive with formatParams
    /// null, so templated codes come back unformatted and UnknownError yields an empty string.
    /// </summary>
    public static string GetReasonString(RejectionCode rejectionCode, params object[] formatParams)
    {
      // String == is ordinal and case-sensitive, so only the exact value "SRServer" selects the
      // communication-language culture.
      if (CommonRegistrySettings.CommonInstance.APPTYPE_NAME == "SRServer")
        return GetReasonStringForCulture(MailRegistrySettings.Instance.CultureFromCommunicationLanguageCode, rejectionCode, formatParams);
      else
        return GetReasonStringForCulture(Thread.CurrentThread.CurrentCulture, rejectionCode, formatParams);
    }

    /// <summary>
    /// Resolves one code to text for an explicit culture. Codes without a case here return an empty
    /// string, and most codes ignore formatParams.
    /// </summary>
    public static string GetReasonStringForCulture(System.Globalization.CultureInfo culture, RejectionCode rejectionCode, params object[] formatParams)
    {
      // The try covers every branch, so a failing resource lookup or a null first parameter is
      // caught here instead of reaching the caller.
      try
      {
        switch (rejectionCode)
        {
          case RejectionCode.UnknownError:
            // The first parameter is itself the message. A null or empty array gives "", and a
            // null first element throws NullReferenceException, which the catch turns into
            // "UnknownError".
            return (formatParams != null && formatParams.Length > 0) ? formatParams[0].ToString() : "";
          case RejectionCode.AUDIO_INFO_CANNOT_BE_READ:
            // The audio and source-file codes read CommonErrorStrings, and the rest read
            // RecognitionErrorStrings. Every lookup passes the chosen culture, so a missing
            // translation falls back through ResourceManager's parent cultures.
            return CommonErrorStrings.ResourceManager.GetString("ERROR_AUDIO_INFO_CANNOT_BE_READ", culture);
          case RejectionCode.AUDIO_LENGTH_SHOULD_BE_ABOVE_ZERO:
            return CommonErrorStrings.ResourceManager.GetString("ERROR_AUDIO_LENGTH_SHOULD_BE_ABOVE_ZERO", culture);
          case RejectionCode.AUDIO_LENGTH_CANNOT_BE_READ:
            return CommonErrorStrings.ResourceManager.GetString("ERROR_AUDIO_LENGTH_CANNOT_BE_READ", culture);
          case RejectionCode.SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST:
            return CommonErrorStrings.ResourceManager.GetString("ERROR_SOURCE_FILE_INACCESSIBLE_OR_NOT_EXIST", culture);
          case RejectionCode.AUDIO_FILE_SAMPLING_RATE_IS_INSUFFICIENT:
            return RecognitionErrorStrings.ResourceManager.GetString("ERROR_AUDIO_FILE_SAMPLING_RATE_IS_INSUFFICIENT", culture);
          case RejectionCode.DICTATION_IS_TEST_EMAIL:
            // This is the only text that does not vary by culture; it is the same constant for
            // every caller.
            return NotLocalized.SRQUEUE_LOG_DICT_TEST_EMAIL;
          case RejectionCode.DICTATION_IS_DRA_FILE:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_DRA_FILE", culture);
          case RejectionCode.DICTATION_PROPERTY_CREATION_FAILED:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_PROPERTY_CREATION_FAILED", culture);
          case RejectionCode.DICTATION_IS_SR_DICTATION:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_SR_DICTATION", culture);
          case RejectionCode.DICTATION_IS_IN_ADAPTATION_STATE:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_IN_ADAPTATION_STATE", culture);
          case RejectionCode.DICTATION_IS_IN_CORRECTION_STATE:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_IN_CORRECTION_STATE", culture);
          case RejectionCode.DICTATION_IS_NOT_IN_TRAN_PENDING_STATE:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_NOT_IN_TRAN_PENDING_STATE", culture);
          case RejectionCode.DICTATION_IS_LOCKED:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_LOCKED", culture);
          case RejectionCode.DICTATION_IS_ENCRYPTED:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_IS_ENCRYPTED", culture);
          case RejectionCode.DICTATION_PROPERTY_SAVING_FAILED:
            return RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_DICTATION_PROPERTY_SAVING_FAILED", culture);
          case RejectionCode.RECOGNITION_RTF_DOCUMENT_COULD_NOT_BE_ATTACHED:
            // This is one of four codes whose template takes placeholders from formatParams via
            // Format; the other branches never use formatParams.
            return Format(RecognitionErrorStrings.ResourceManager.GetString("ERROR_RECOGNITION_RTF_DOCUMENT_COULD_NOT_BE_ATTACHED", culture), formatParams);
          case RejectionCode.COULD_NOT_SAVE_RECOGNITION_RTF_DOCUMENT:
            return RecognitionErrorStrings.ResourceManager.GetString("ERROR_COULD_NOT_SAVE_RECOGNITION_RTF_DOCUMENT", culture);
          case RejectionCode.COULD_NOT_COPY_DICT_TO_LOCAL_TEMP:
            return Format(RecognitionErrorStrings.ResourceManager.GetString("MESSAGE_ERROR_COULD_NOT_COPY_DICT_TO_LOCAL_TEMP", culture), formatParams);
          case RejectionCode.DRAGON_CALL_RESTART_SE:
            return RecognitionErrorStrings.ResourceManager.GetString("DRAGON_CALL_RESTART_SE", culture);
          case RejectionCode.DRAGON_CAN_NOT_OPEN_USER_X_ROAMING_CACHE_ROOT_PATH_Y_IS_NOT_ACCESSIBLE: // Dragon user folder is inaccessible
            // With fewer parameters than the template has placeholders, Format returns the
            // unfilled template, not an error.
            return Format(RecognitionErrorStrings.ResourceManager.GetString("DRAGON_CAN_NOT_OPEN_USER_X_ROAMING_CACHE_ROOT_PATH_Y_IS_NOT_ACCESSIBLE", culture), formatParams);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_CONVERSION_FAILED", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_AUDIO_LENGTH_IS_NULL_AFTER_SPOKEN_INSTR_SEPARATION:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_AUDIO_LENGTH_IS_NULL_AFTER_SPOKEN_INSTR_SEPARATION", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_NOT_FOUND:
            return Format(RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_NOT_FOUND", culture), formatParams);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_ENCRYPTION:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_ENCRYPTION", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_NOT_TRAN_PENDING_STATE:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_NOT_TRAN_PENDING_STATE", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_NOT_QUEUED_FOR_RECOGNITION:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_NOT_QUEUED_FOR_RECOGNITION", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_NOT_HAVE_AUTHOR_PROP:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_NOT_HAVE_AUTHOR_PROP", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_AUTHOR_PROFILE_DOES_NOT_EXISTS_IN_DRAGON", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_BACKUP_EXISTING_DOCUMENT_FAILED:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_BACKUP_EXISTING_DOCUMENT_FAILED", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_SPEECHLIVE_VOICE_RECOGNITION:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_SPEECHLIVE_VOICE_RECOGNITION", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_TRANSCRIPTION_SERVICES:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_DICTATION_SENT_TO_TRANSCRIPTION_SERVICES", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_MULTIPLE_MATCHING_PROFILES_FOUND:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_MULTIPLE_MATCHING_PROFILES_FOUND", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_SR_LANGUAGE_TOPIC_SYSTEM_SETTINGS_UNDEFINED:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_SR_LANGUAGE_TOPIC_SYSTEM_SETTINGS_UNDEFINED", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_SR_LANGUAGE_TOPIC_NOT_FOUND:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_SR_LANGUAGE_TOPIC_NOT_FOUND", culture);
          case RejectionCode.OFFLINE_RECOGNITION_REJECT_REASON_SR_RETRY_COUNT_EXCEEDED_MAX_RETRY_COUNT:
            return RecognitionErrorStrings.ResourceManager.GetString("OFFLINE_RECOGNITION_REJECT_REASON_SR_RETRY_COUNT_EXCEEDED_MAX_RETRY_COUNT", culture);
          default:
            // Codes present in RejectionCode but not mapped above land here and produce an empty
            // reason, not an exception.
            return "";
        } //switch (rejectCode)
      }
      catch (Exception ex)
      {
        // The log entry records the failing code, because the caller only receives fallback text.
        Trace.LogError("Error occured in 'GetReasonStringForCulture()' for rejectCode: " + rejectionCode.ToString(), ex);
        // The enum name, for example "DICTATION_IS_LOCKED", stands in for the text, so the reason
        // is never empty after a failure.
        return rejectionCode.ToString();
      }
    }
  }
}
