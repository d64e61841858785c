using System;
using System.Collections.Generic;
using System.Linq;

using ValdeZa.SpeechExec.UICommon.Enums;

using UICommonStrings = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings;

namespace ValdeZa.SpeechExec.UICommon
{
    /// <summary>
    /// A helper class providing methods to get FinishOption instances for specific DictationFinishOption and TranscriptionFinishOption.
    /// </summary>
    public sealed class DictationFinishHelper
    {
        #region constructors
        internal DictationFinishHelper() { }
        #endregion

        #region public static
        /// <summary>
        /// get all available FinishOptions with callout text as an array
        /// </summary>
        /// <param name="isAuthor"> True for Author and false for Transcribe</param>
        /// <param name="IsSREnabledAndAvailable">FinishAndSendToOffline option to be enabled if True.</param>
        /// <param name="isTSEnabled">FinishAndSendToTranscriptionServices option to be enabled if True.</param>
        /// <param name="isVoiceRecEnabled">FinishAndSendToVoiceRecognition option to be enabled if True.</param>
        /// <param name="selectedOption">selected option as an integer</param>
        /// <returns>
        /// For DictFinishOption, return no options if the finish option selected in SystemPanel is available.
        /// Otherwise, return the Finish option plus every enabled send option.
        /// For TranFinishOption, return the Finish option only if Ask is selected in SystemManager.
        /// </returns>
        public static FinishOption[] GetAvailableFinishOptions(
                bool isAuthor,
                bool IsSREnabledAndAvailable,
                bool isTSEnabled,
                bool isVoiceRecEnabled,
                bool isSpeechKitFinishAndSendEnabled,
                int selectedOption)
        { 
            // selectedOption is cast unchecked to either enum, so its meaning depends on isAuthor.
            if (isAuthor)
                   return GetAvailableDictFinishOptions (IsSREnabledAndAvailable,
                                                         isTSEnabled,
                                                         isVoiceRecEnabled,
                                                         isSpeechKitFinishAndSendEnabled, 
                                                         (DictFinishOption)selectedOption);
            else
                   return GetAvailableTranFinishOptions(IsSREnabledAndAvailable,
                                                        (TranFinishOption)selectedOption);
        }

        /// <summary>
        /// get all available finish option finish option with callout text
        /// </summary>
        /// <param name="IsSREnabledAndAvailable">FinishAndSendToOffline option to be enabled if True.</param>
        /// <param name="isTSEnabled">FinishAndSendToTranscriptionServices option to be enabled if True.</param>
        /// <param name="isVoiceRecEnabled">FinishAndSendToVoiceRecognition option to be enabled if True.</param>
        /// <param name="selectedOption">selected option as above enumerator</param>
        /// <returns>
        /// no options if the finish option selected in SystemPanel is available. 
        /// Otherwise, the Finish option plus every enabled send option.
        /// </returns>
        public static FinishOption[] GetAvailableDictFinishOptions(bool IsSREnabledAndAvailable, 
                                                                   bool isTSEnabled,
                                                                   bool isVoiceRecEnabled,
                                                                   bool isSpeechKitFinishAndSendEnabled,
                                                                   DictFinishOption selectedOption)
        {
            List<FinishOption> options = new List<FinishOption>();

            // If the configured option can be carried out with the current settings, no choice is
            // offered and an empty array is returned.
            if (selectedOption == DictFinishOption.Finish ||
                selectedOption == DictFinishOption.FinishAndSendToOffline   && IsSREnabledAndAvailable ||
                selectedOption == DictFinishOption.FinishAndSendToTranscriptionServices && isTSEnabled ||
                selectedOption == DictFinishOption.FinishAndSendToVoiceRecognition && isVoiceRecEnabled ||
                selectedOption == DictFinishOption.FinishAndSendToSpeechKit && isSpeechKitFinishAndSendEnabled )
                return options.ToArray();
            
            // Ids 1 to 5 stay fixed per option, whichever send options are enabled, so the list
            // may skip ids.
            options.Add(new FinishOption(1, 
                                         UICommonStrings.DICT_FINISH_OPTION_ITEM_Finish, 
                                         UICommonStrings.DICT_FINISH_DESCRIPTION_AUTHOR));
            
            // Each send option is offered only when its feature is enabled; Finish is always
            // offered once this point is reached.
            if (IsSREnabledAndAvailable)
                options.Add(new FinishOption(2, 
                                            UICommonStrings.DICT_FINISH_OPTION_ITEM_FinishAndSendToOffline, 
                                            UICommonStrings.DICT_FINISH_AND_SENT_TO_OFFLINE_DESCRIPTION_AUTHOR,
                                            UICommonStrings.WARNING_FINISH_DICT_AND_SEND_TO_OFFLINE_SELECTED_WITH_SR_RECORDER));
            if (isTSEnabled)
                options.Add(new FinishOption(3,
                                            UICommonStrings.DICT_FINISH_OPTION_ITEM_FinishAndSendToTranscriptionServices,
                                            UICommonStrings.DICT_FINISH_AND_SENT_TO_TS_DESCRIPTION_AUTHOR,
                                            UICommonStrings.WARNING_FINISH_DICT_AND_SEND_TO_TS_SELECTED));
            // Voice recognition and SpeechKit options carry no description or warning text.
            if (isVoiceRecEnabled)
                options.Add(new FinishOption(4,
                                            UICommonStrings.DICT_FINISH_OPTION_ITEM_FinishAndSendToVoiceRecognition,
                                            String.Empty,
                                            String.Empty));

            if (isSpeechKitFinishAndSendEnabled)
                options.Add(new FinishOption(5,
                                            UICommonStrings.DICT_FINISH_OPTION_ITEM_FinishAndSendToSpeechKit,
                                            String.Empty,
                                            String.Empty));
            return options.ToArray();            
        }

        /// <summary>
        /// get all available finish option finish option with callout text
        /// </summary>
        /// <param name="IsSREnabledAndAvailable">FinishAndSendToOffline option to be enabled if True.</param>
        /// <param name="selectedOption">selected option as above enumerator</param>
        /// <returns>
        /// the Finish option if Ask is selected. 
        /// Otherwise, no options.
        /// </returns>
        public static FinishOption[] GetAvailableTranFinishOptions(bool IsSREnabledAndAvailable, TranFinishOption selectedOption)
        {
            // For typists the SR flag does not change the result; only Ask yields an option.
            List<FinishOption> options = new List<FinishOption>();

            // Finish and any other value return an empty array, meaning no choice is asked for.
            switch (selectedOption) 
            {
                case TranFinishOption.Ask:    
                    options.Add(new FinishOption(1, 
                                                 UICommonStrings.TRAN_FINISH_OPTION_ITEM_Finish, 
                                                 UICommonStrings.DICT_FINISH_DESCRIPTION_TRAN));
                    break;

                case TranFinishOption.Finish:
                    break;

                default:
                    break;
            }
            
            return options.ToArray();            
        }
        #endregion
    }

}
