using DgnVocTools;
using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Adaptation
{
    /// <summary>
    /// This class is used to execute adaptation of Acoustic or Language model.
    /// </summary>
    public class AdaptationExecutor
    {
        #region Private/Protected Constants

        /// <summary>
        /// The error code that is reported by the EFENRoll component when the user 
        /// cancels it with the “Cancel” button.
        /// </summary>
        public const int EfenRollCanceledErrorCode = unchecked((int)0x80040C8A);

        #endregion //Private/Protected Constants

        #region Instance Data

        /// <summary>The reference to internal EfenRoll driver for EF adaptation.</summary>
        private DNSTools.IDgnEyesFreeEnroll _efenRoll;

        #endregion //Instance Data

        #region Public Methods

        /// <summary>
        /// Retrieves the words that are in the dictated document but not in the Dragon User Profile vocabulary.
        /// </summary>
        /// 
        /// <param name="fileContent">Text content of the document.</param>
        /// 
        /// <returns> Array of strings representing the unknown words. If there are no unknown words, an empty array is returned.</returns>
        ///
        /// <exception cref="VocabularyExtensionException">
        /// Thrown if the collection of unknown words cannot be retrieved successfully.
        /// </exception>
        /// <exception cref="SpeechExecInternalErrorException">
        /// Thrown if the DgnVocTools.DgnVocTools object could not be created or the initialization of DgnVocTools.DgnVocTools object has failed.
        /// </exception>
        ///             
        public virtual string[] GetUnknownWordsForCurrentProfile(string fileContent)
        {
            // Creates and initializes its own vocabulary tool instance on each call and
            // uninitializes it in the finally block, so no state is kept between calls.
            Trace.LogEnter("AdaptationExecutor", "GetUnknownWordsForCurrentProfile");            

            IDgnVocTools vocabularyOperator = ValdeZa.SpeechExec.Core.ObjectFactory.GetInstance<DgnVocTools.IDgnVocTools, DgnVocTools.DgnVocToolsClass>(true);
            try
            {
                // If Initialize fails, the error is logged and rethrown before the try block
                // below, so Uninitialize is never called for a tool that was never initialized.
                vocabularyOperator.Initialize("", "");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                // "throw ex" resets the stack trace of the original exception; it is thrown as is
                // and is not wrapped in VocabularyExtensionException.
                throw ex;
            }

            List<string> documentUnknownWords = new List<string>();
            try
            {
                // This API actually just spits out a list of words, not something that looks like the tokens 
                // we think of in other Dragon speech engine contexts.
                DNSTools.DgnStrings swords = vocabularyOperator.TextAnalyzer.TokenizeText(fileContent);

                // A null result means an empty array is returned; Uninitialize still runs because
                // this return is inside the try block.
                if (swords == null)
                {
                    return new string[0];
                }

                IDgnWordAnalyzer wordAnalyzer = vocabularyOperator.WordAnalyzer;                
                foreach (string sword in swords)
                {                    
                    IDgnWord word = wordAnalyzer.AnalyzeWord(sword, "");
                    // Words are treated as unknown only when Flags equals 2 exactly; a value with
                    // other bits set besides 2 does not match.
                    if (word.Flags == 2)
                    {
                        // Duplicates are kept: a word that occurs three times in the text is added
                        // three times.
                        documentUnknownWords.Add(word.WrittenForm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure after initialization, including an error from a single word,
                // discards the partial list and is wrapped with the localized error text.
                throw new VocabularyExtensionException(
                    "Retrieving unknown words has failed.", 
                    RecognitionErrorStrings.ERROR_RETRIEVING_UNKNOWN_WORDS_FAILED, 
                    ex);
            }
            finally
            {
                vocabularyOperator.Uninitialize();
            }

            return documentUnknownWords.ToArray();
        }

        /// <summary>
        /// Adds the specified words to the vocabulary of the current Dragon User Profile.
        /// </summary>
        /// <param name="unknownWords">Array of words to add to the vocabulary.</param>
        /// <param name="progressCallback">Callback to report progress of an operation.</param>
        /// <exception cref="SpeechExecInternalErrorException">
        /// Thrown if the DgnVocTools.DgnVocTools object could not be created or the initialization of DgnVocTools.DgnVocTools object has failed.
        /// </exception>
        /// <exception cref="AdaptationAddWordsException">
        /// Thrown if error occurs during the operation.
        /// </exception>        
        public virtual void AddUnknownWordsToCurrentProfile(string[] unknownWords, ProgressEventHandler progressCallback)
        {
            // Wraps each plain string in a VocabularyEntry and hands off to the overload below. A
            // null array throws NullReferenceException here, before any Dragon work starts.
            Trace.LogEnter("AdaptationExecutor", "AddUnknownWordsToCurrentProfile");            

            List<Data.VocabularyEntry> words = new List<Data.VocabularyEntry>();
            foreach (string word in unknownWords)
            {
                words.Add(new Data.VocabularyEntry(word));
            }

            this.AddUnknownWordsToCurrentProfile(words.ToArray(), progressCallback);
        }

        /// <summary>
        /// Adds the specified words to the vocabulary of the current Dragon User Profile.
        /// </summary>
        /// <param name="unknownWords">Array of words to add to the vocabulary.</param>
        /// <param name="progressCallback">Callback to report progress of an operation.</param>
        /// <exception cref="SpeechExecInternalErrorException">
        /// Thrown if the DgnVocTools.DgnVocTools object could not be created or the initialization of DgnVocTools.DgnVocTools object has failed.
        /// </exception>
        /// <exception cref="AdaptationAddWordsException">
        /// Thrown if error occurs during the operation.
        /// </exception>        
        public virtual void AddUnknownWordsToCurrentProfile(Data.VocabularyEntry[] unknownWords, ProgressEventHandler progressCallback)
        {
            Trace.LogEnter("AdaptationExecutor", "AddUnknownWordsToCurrentProfile");            

            // Same initialize pattern as in GetUnknownWordsForCurrentProfile: an initialization
            // failure is logged and rethrown without Uninitialize.
            IDgnVocTools vocabularyOperator = ValdeZa.SpeechExec.Core.ObjectFactory.GetInstance<DgnVocTools.IDgnVocTools, DgnVocTools.DgnVocToolsClass>(true);
            try
            {
                vocabularyOperator.Initialize("", "");
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                throw ex;
            }

            IDgnWordAnalyzer wordAnalyzer = vocabularyOperator.WordAnalyzer;
            try
            {
                IDgnWords wordsToAdd = wordAnalyzer.CreateWordList();

                // Counts processed entries for progress reporting; it is incremented only inside
                // the callback branch, so it stays 0 when there is no callback.
                int currentWord = 0;

                // PERCENT PROGRESS CALL BACK (START OF ANALYZE UNKNOWN WORDS OPERATION)
                if (progressCallback != null)
                {
                    // Progress is always reported at 0% first, even for an empty array, so
                    // listeners see a start before any analysis happens.
                    PercentProgressEventArgsBase e = new PercentProgressEventArgsBase(0);
                    progressCallback(e);
                }

                foreach (Data.VocabularyEntry word in unknownWords)
                {
                    // Each word is analyzed again here, so an entry that is already known by now
                    // is skipped rather than added twice.
                    IDgnWord unknownWord = wordAnalyzer.AnalyzeWord(word.WrittenForm, word.SpokenForm);

                    if (unknownWord.Flags == 2)
                    {
                        wordsToAdd.Add(unknownWord);
                    }

                    // PERCENT PROGRESS CALL BACK
                    if (progressCallback != null)
                    {
                        // Percentage after each word, truncated toward zero. Example: 3 words give
                        // 33, 66 and 100. With an empty array the loop body never runs, so there
                        // is no division by zero.
                        PercentProgressEventArgsBase e =
                            new PercentProgressEventArgsBase((int)(((((double)++currentWord) / ((double)unknownWords.Length)) * 100.00)));
                        progressCallback(e);
                    }
                }

                // AddWords is skipped when nothing is left to add, so an empty list never reaches
                // the vocabulary builder.
                if (wordsToAdd.Count > 0)
                {
                    // Add new words to the vocabulary
                    vocabularyOperator.VocabularyBuilder.AddWords(
                        wordsToAdd,
                        1);
                }
            }
            catch (AdaptationCanceledException)
            {
                // AdaptationCanceledException is already a valid AdaptationException do not transform
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure, including a failure of AddWords, is wrapped. Words that
                // AddWords did not reach are not rolled back.
                throw new AdaptationAddWordsException(
                    "An error occured while adding new words to the vocabulary of the Dragon profile.",
                    RecognitionErrorStrings.ADAPTATION_ERROR_ADDWORDS_FAILED,
                    ex);
            }
            finally
            {
                // Runs on success and on failure, after a successful Initialize.
                vocabularyOperator.Uninitialize();
            }
        }

        /// <summary>
        /// Adapts the acoustics of the current Dragon User Profile to a recording and its text, reporting the
        /// progress (percent and dictation) to the callback; a cancel ends it with the EFENRoll cancel error.
        /// </summary>
        public virtual void PerformAcousticAdaptation(string dictationFilePath, string txtFilePath,
            TemplatedVoidTwoParamsDelegate<short, string> progressCallback, System.Windows.Forms.Form form)
        {
            Trace.LogEnter("AdaptationExecutor", "PerformAcousticAdaptation", "{0}", dictationFilePath);

            _efenRoll = ValdeZa.SpeechExec.Core.ObjectFactory.GetInstance<DNSTools.IDgnEyesFreeEnroll, DNSTools.DgnEyesFreeEnrollClass>(false);
            DNSTools._DDgnEyesFreeEnrollEvents_ProgressEventHandler progress = percent => progressCallback?.Invoke(percent, dictationFilePath);
            _efenRoll.Progress += progress;
            try
            {
                _efenRoll.Enroll(dictationFilePath, txtFilePath);
            }
            finally
            {
                _efenRoll.Progress -= progress;
            }
        }

        /// <summary>
        /// Clears out the Dragon speech API helper object used for acoustic adaptation
        /// and importing pronunciation data.
        /// </summary>
        public virtual void CleanUpEfenRollInstance()
        {
            // Asks a running EfenRoll to cancel. The field is not cleared afterwards, so a second
            // call cancels the same instance again.
            Trace.LogEnter("AdaptationExecutor", "CleanUpEfenRollInstance");
            if (_efenRoll != null) 
            {
                _efenRoll.Cancel();
            }
        }

        #endregion //Public Methods
    }
}
