/*
 * Runs the acoustic steps for one dictation, as the adaptation base class drives them.
 * Pre-adaptation turns the dictation's main RTF document into a temp text file. If the audio needs
 * a different wave format, it copies local dictations into a fresh temp folder and converts them
 * while listening to the manager's conversion events. Adaptation saves the profile first, then
 * adapts it with the audio and the text, and reports progress through AcousticAdaptationProgress.
 * _processingTextFile, _conversionResetEvent and _conversionFailedException carry state from
 * pre-adaptation through to cleanup and the event handlers.
 */
using System;
using System.IO;
using System.Threading;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;
using ValdeZa.SpeechExec.Recognition.Offline.Adaptation;
using ValdeZa.SpeechExec.Recognition.Offline.OfflineRecognition;
using ValdeZa.SpeechExec.Recognition.Resources;
using ValdeZa.SpeechExec.Shared;
using Convenience;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
	/// <summary>
	/// Acoustic Adaptaiton Performer class to perform the acoustic enhancement using dictations adapted.
	/// </summary>
	public class AcousticAdaptationPerformer : AdaptationPerformerBase
	{
		#region Constants and Fields

        public static readonly int MinWordNumberForAcousticAdaptation = 25;

		/// <summary>
		/// Processed dictation's temp text file path
		/// </summary>
		private string _processingTextFile;

        /// <summary>
        /// ManualResetEvent for conversion.
        /// </summary>
        protected ManualResetEvent _conversionResetEvent;

        /// <summary>
        /// Exception occured during conversion
        /// </summary>
        private Exception _conversionFailedException;

		#endregion
		#region Constructors

		/// <summary>
		///  Acoustic Adaptation Performer's constructor
		/// </summary>
		/// <param name="adaptationManager">Adaptation Manager</param>
		public AcousticAdaptationPerformer(AdaptationManager adaptationManager)
			:base(adaptationManager, AdaptationMode.AcousticsAdaptation)
		{
            Trace.LogEnter();
        }

		#endregion
		#region methods

		/// <summary>
        /// Collects dictations for acoustic adaptation
        /// </summary>
        /// <returns></returns>
        protected override string[] CollectDictations()
        {
            Trace.LogEnter();
            return _adaptationPerformerHelper.CollectDictationForAcousticAdaptation(_adaptationManager, _invokeForm);
		}

        /// <summary>
        /// Gets dictation's properties if dictation is suitable for adapatation
        /// </summary>
        /// <param name="dictationFilePath">Dictation file path</param>
        /// <returns></returns>
        protected override IDictationProperty GetDictationPropertyIfSuitableForAdaptation(string dictationFilePath)
        {
            Trace.LogEnter("{0}", dictationFilePath);
            return _adaptationPerformerHelper.GetDictationPropertyIfSuitableForAcousticAdaptation(_adaptationManager.DictPropControl, dictationFilePath);
        } // GetDictationPropertyIfSuitableForAdaptation

		/// <summary>
		/// Performs the preadaptation steps:
		///		Coverts the dictation's texts to a text file
		///     Converts dictation if its wave format is not suitable for Dragon
		/// </summary>
		protected override void PerformPreAdaptationSteps()
		{
            Trace.LogEnter();
            try
            {
                // If the temp dictation is the original file, the text file is created in the SR temp directory
                _processingTextFile = String.Compare(_processingTempDictationFilePath, _processingOriginalDictationProperty.DictationFileName, true) == 0 ?
                    _adaptationPerformerHelper.GenerateTempTextFilePath(OfflineRecognizerModel.SRTempDirectoryPath) :
                    _adaptationPerformerHelper.GenerateTempTextFilePath(Path.GetDirectoryName(_processingTempDictationFilePath));

                _adaptationPerformerHelper.ConvertRtfFileToTextFile(
                    _adaptationPerformerHelper.GetMainDocumentFilePath(_processingOriginalDictationProperty),
                    _processingTextFile);
            }
            catch (AdaptationDictationSkippedException)
            {
                // Rethrown unchanged so the general Exception catch below does not turn a skipped
                // dictation into a conversion failure.
                throw;
            }
            catch (IOException ioex)
            {
                // The IOException and ArgumentException catches must stay before the Exception
                // catch, so each case keeps its own message.
                ThrowOperationFailedException(Strings.ACOUSTIC_ADAPTATION_CONVERT_RTF_TO_TEXT_FAILED_RTF_NOT_OPENED, AdaptationOperation.ConvertDictationToText, ioex);
            }
            catch (ArgumentException argex)
            {
                ThrowOperationFailedException(Strings.ACOUSTIC_ADAPTATION_CONVERT_RTF_TO_TEXT_FAILED_RTF_NOT_VALID, AdaptationOperation.ConvertDictationToText, argex);
            }
            catch (Exception ex)
            {
                ThrowOperationFailedException(Strings.ACOUSTIC_ADAPTATION_CONVERT_RTF_TO_TEXT_FAILED, AdaptationOperation.ConvertDictationToText, ex);
            }

            // Get the wav format conversion if needed
            WAVEFORMATEX wavFormat = _adaptationPerformerHelper.GetConvertWaveFormatIfConvertNeeded(_adaptationManager.DictPropControl, _processingTempDictationFilePath);
            // if format conversion is needed
            if (wavFormat != WAVEFORMATEX.Empty)
            {
                // Cleared for each dictation so a failure stored during an earlier conversion is
                // not reported for this one. A new unsignaled event is created and handed to
                // ConvertDictation.
                _conversionFailedException = null;
                _conversionResetEvent = new ManualResetEvent(false);
                if(_adaptationPerformerHelper.IsLocalDictation(_processingTempDictationFilePath, _processingOriginalDictationProperty.DictationFileName))
                {
                    // create an empty directory in SN temp directory for additional dictation properties store
                    String newTempFolder = _adaptationPerformerHelper.GenerateNewTempDir(OfflineRecognizerModel.SRTempDirectoryPath);
                    // The temp path is reassigned before the copy, so conversion, the later steps
                    // and cleanup all work on the temp copy and not on the local document.
                    _processingTempDictationFilePath = Path.Combine(newTempFolder, Path.GetFileName(_processingOriginalDictationProperty.DictationFileName));
                    try
                    {
                        _adaptationPerformerHelper.CreateEmptyTempDir(newTempFolder);
                        
                        // Copy local dictation document to temp directory for adaptation process.
                        // Without this copy the conversion which is done later will create additional 
                        // dictation properties inside the local dicatiton document. 
                        // Dragon 11.5 can not open this dictation anymore!
                        _adaptationPerformerHelper.CopyFileToTemp(_processingOriginalDictationProperty.DictationFileName, _processingTempDictationFilePath);
                    }
                    catch (Exception ex)
                    {
                        // Disk-full errors are found through the whole InnerException chain and
                        // get their own message.
                        if (IsDiskFullException(ex))
                        {
                            string driveName = Path.GetPathRoot(newTempFolder);
                            driveName = string.IsNullOrEmpty(driveName) ? driveName : driveName.TrimEnd(new char[] { '\\' });
                            
                            // The message is formatted twice, first with the SR temp directory
                            // path and then with the new temp folder's name.
                            ThrowOperationFailedException(
                                string.Format(string.Format(Strings.ACOUSTIC_ADAPTATION_CONVERSION_COPY_TO_TEMP_FAILED_DISK_FULL, OfflineRecognizerModel.SRTempDirectoryPath),
                                Path.GetFileName(newTempFolder)),
                                AdaptationOperation.ConvertDictation, ex);
                        }
                        else
                        {
                            ThrowOperationFailedException(string.Format(Strings.ACOUSTIC_ADAPTATION_CONVERSION_COPY_TO_TEMP_FAILED, OfflineRecognizerModel.SRTempDirectoryPath),
                                AdaptationOperation.ConvertDictation, ex);
                        }
                    }
                }

                try
                {
                    // Register as handler for events and call the conversion functions

                    _adaptationManager.AdaptationConversionProgress += new ProgressEventHandler(adaptationManager_AdaptationConversionProgress);
                    // Handlers are attached before ConvertDictation so progress, finish and
                    // failure events raised during conversion reach this instance.
                    _adaptationManager.AdaptationConversionFinished += new VoidDelegate(adaptationManager_ConversionFinished);
                    _adaptationManager.AdaptationConversionFailed += new Action<Exception>(adaptationManager_AdaptationConversionFailed);

                    _adaptationPerformerHelper.ConvertDictation(_adaptationManager, _processingTempDictationFilePath, wavFormat, _conversionResetEvent);
                }
                catch (Exception ex)
                {
                    // A synchronous exception is stored rather than thrown, so the finally block
                    // still detaches all three handlers. It is then reported the same way as a
                    // failure event.
                    _conversionFailedException = ex;
                }
                finally
                {
                    // Each detach has its own try, so a failure in one still lets the other two
                    // handlers be removed.
                    try
                    {
                        _adaptationManager.AdaptationConversionProgress -= new ProgressEventHandler(adaptationManager_AdaptationConversionProgress);
                    }
                    catch {}

                    try
                    {
                        _adaptationManager.AdaptationConversionFinished -= new VoidDelegate(adaptationManager_ConversionFinished);
                    }
                    catch {}

                    try
                    {
                        _adaptationManager.AdaptationConversionFailed -= new Action<Exception>(adaptationManager_AdaptationConversionFailed);
                    }
                    catch {}
                }

                // This check covers both failure paths: an exception from ConvertDictation itself,
                // or one delivered by the AdaptationConversionFailed handler.
                if (_conversionFailedException != null)
                {
                    ThrowOperationFailedException(string.Format(Strings.ACOUSTIC_ADAPTATION_CONVERT_DICTATION_FAILED, ProcessingDictationFileName), AdaptationOperation.ConvertDictation, _conversionFailedException);
                    return;
                }

                // After conversion the temp path takes the helper's .wav name. If the helper
                // returns null or empty, the current path is kept.
                string newFilename = _adaptationPerformerHelper.ChangeExtensionToWav(_processingTempDictationFilePath);
				if (!String.IsNullOrEmpty(newFilename))
				{
					_processingTempDictationFilePath = newFilename;
				}

                RaiseProgressEvent(string.Format(Strings.ACOUSTIC_ADAPTATION_CONVERT_DICTATION_COMPLETED,
                    ProcessingDictationFileName), AdaptationOperation.ConvertDictation, AdaptationOperationState.Completed);
            }
		}

        /// <summary>
        /// Performs the adaptation
        /// </summary>
		protected override void PerformAdaptation()
		{
            Trace.LogEnter();

            try
            {
                // The current profile is saved before adapting. If the save fails, a Failed
                // progress event is raised and the original exception is rethrown unchanged.
                RaiseProgressEvent(Strings.ADAPTATION_SAVING_CURRENT_DRAGON_PROFILE_IN_PROGRESS, AdaptationOperation.SaveDragonProfile, AdaptationOperationState.InProgress, false);

                SaveDragonProfile(false); // acoustic adaptation

                RaiseProgressEvent(Strings.ADAPTATION_SAVING_CURRENT_DRAGON_PROFILE_COMPLETED, AdaptationOperation.SaveDragonProfile, AdaptationOperationState.Completed, false);
            }
            catch(Exception)
            {
                RaiseProgressEvent(Strings.ADAPTATION_SAVING_CURRENT_DRAGON_PROFILE_FAILED, AdaptationOperation.SaveDragonProfile, AdaptationOperationState.Failed, false);

                throw;
            }

            try
            {
                // Uses the temp audio and the text file made in PerformPreAdaptationSteps.
                // AcousticAdaptationProgress is passed as the progress callback.
                _adaptationPerformerHelper.PerformAcousticAdaptation(_processingTempDictationFilePath, _processingTextFile, AcousticAdaptationProgress, _invokeForm);
            }
            catch (Exception ex)
            {
                ThrowOperationFailedException(string.Format(Strings.ACOUSTIC_ADAPTATION_FAILED, ex.Message), AdaptationOperation.PerformAdaptation, ex);
            }
            finally
            {
                // Set in finally, so a profile save is flagged even when adaptation throws.
                _isProfileSaveNeeded = true;
            }

            // Takes the original dictation off the rollback list once adaptation has finished.
            if (_filesToRollback.Contains(_processingOriginalDictationProperty.DictationFileName))
            {
                _filesToRollback.Remove(_processingOriginalDictationProperty.DictationFileName);
            }

            // The last argument is false once AcousticAdaptationProgress has recorded a stop
            // request.
            RaiseProgressEvent(Strings.ACOUSTIC_ADAPTATION_COMPLETED, AdaptationOperation.PerformAdaptation, AdaptationOperationState.Completed, !_isStopRequested);
		}

        /// <summary>
        /// Performs the post-adaptation steps.
        /// </summary>
		protected override void PerformPostAdaptationSteps()
		{
            Trace.LogEnter();
            _adaptationPerformerHelper.PerformPostAdaptationStepsForAcouticAdaptation(_adaptationManager.DictPropControl, _processingOriginalDictationProperty);
		}

        /// <summary>
        /// Raises the adaptation finished event
        /// </summary>
        /// <param name="reason">Adaptaiton finish reason</param>
        protected override void RaiseAdaptationFinishedEvent(AdaptationFinishReason reason)
        {
            Trace.LogEnter();
            _adaptationManager.RaiseAcousticAdaptationFinishedEvent(reason);
        } // RaiseAdaptationFinishedEvent

        /// <summary>
        /// Raises the user canceled event when user cancels the adaptation
        /// </summary>
        /// <param name="args">Adaptation event arguments</param>
        protected override void RaiseUserCanceledEventIfNeeded(AdaptationProgressEventArgs args)
        {
            Trace.LogEnter();
            base.RaiseUserCanceledEventIfNeeded(args);

            // && binds tighter than ||, so this matches two cases: adaptation in progress, or
            // profile opening completed. Both are reported as a canceled adaptation.
            if (args.Operation == AdaptationOperation.PerformAdaptation && args.OperationState == AdaptationOperationState.InProgress ||
                args.Operation == AdaptationOperation.OpenDragonProfile && args.OperationState == AdaptationOperationState.Completed)
            {
                RaiseProgressEvent(Strings.ACOUSTIC_ADAPTATION_USER_CANCELED, AdaptationOperation.PerformAdaptation, AdaptationOperationState.Canceled, false);
            }
            else if (args.Operation == AdaptationOperation.ConvertDictation)
            {
                // A cancel during conversion is reported as a canceled conversion. A cancel after
                // conversion completed is reported against the OpenDragonProfile operation
                // instead.
                if (args.OperationState == AdaptationOperationState.InProgress)
                {
                    RaiseProgressEvent(Strings.ACOUSTIC_ADAPTATION_CONVERT_DICTATION_USER_CANCELED, AdaptationOperation.ConvertDictation, AdaptationOperationState.Canceled, false);
                }
                else if(args.OperationState == AdaptationOperationState.Completed)
                {
                    RaiseProgressEvent(Strings.ADAPTATION_OPEN_DRAGON_PROFILE_USER_CANCELED, AdaptationOperation.OpenDragonProfile, AdaptationOperationState.Canceled, false);
                }
            }
        }

        /// <summary>
        /// Cleans up temp files
        /// </summary>
        protected override void CleanUpTempFiles()
        {
            Trace.LogEnter();
            base.CleanUpTempFiles();
			// Runs after the base cleanup and removes the text file made in
			// PerformPreAdaptationSteps.
			DirectoryHelper.deleteFileSafe( _processingTextFile );
        }

        /// <summary>
        /// Progress callback for acoustic adaptation. It raises the acoustic adaptation progress event.
        /// </summary>
        /// <param name="percent">Process percent</param>
        /// <param name="description">Process description</param>
        protected void AcousticAdaptationProgress(short percent, string description)
        {
            Trace.LogEnter("{0}", description);
            try
            {
                // RaiseProgressEvent can throw AdaptationCanceledException. It is caught here and
                // turned into _isStopRequested, so the callback returns normally to its caller.
                RaiseProgressEvent(string.Format(Strings.ACOUSTIC_ADAPTATION_IN_PROGRESS, percent), AdaptationOperation.PerformAdaptation, AdaptationOperationState.InProgress);
            }
            catch (AdaptationCanceledException)
            {
                _isStopRequested = true;
            }
        } // AcousticAdaptationProgress

        /// <summary>
        /// True for the "disk full" I/O errors (ERROR_HANDLE_DISK_FULL, ERROR_DISK_FULL), also when wrapped.
        /// </summary>
        private static bool IsDiskFullException(Exception ex)
        {
            // Walks ex and each InnerException, so a disk-full IOException wrapped in another
            // exception is still found.
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                // The low 16 bits of a Win32-based HRESULT hold the Win32 error code. For example,
                // 0x80070070 & 0xFFFF gives 0x70.
                int code = e.HResult & 0xFFFF;
                if (e is IOException && (code == 0x27 || code == 0x70))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Event callback for conversion finish
        /// </summary>
        private void adaptationManager_ConversionFinished()
        {
            Trace.LogEnter();
            // The null check covers a finish event that arrives when no conversion has set up an
            // event.
            if (_conversionResetEvent != null)
            {
                // Signals the reset event that was handed to ConvertDictation for this conversion.
                _conversionResetEvent.Set();
            }
        }

        /// <summary>
        /// Event callback for adaptation conversion progress
        /// </summary>
        /// <param name="arg">Percent progres event args</param>
        private void adaptationManager_AdaptationConversionProgress(PercentProgressEventArgsBase arg)
        {
            Trace.LogEnter();
            RaiseProgressEvent(string.Format(Strings.ACOUSTIC_ADAPTATION_CONVERT_DICTATION_IN_PROGRESS,
                ProcessingDictationFileName, arg.ProgressPercentage), AdaptationOperation.ConvertDictation, AdaptationOperationState.InProgress, false);
        }

        /// <summary>
        /// Event callback for adaptation conversion failures
        /// </summary>
        /// <param name="ex"></param>
        private void adaptationManager_AdaptationConversionFailed(Exception ex)
        {
            Trace.LogEnter();
            Trace.LogError(ex);
            // Only stored here. PerformPreAdaptationSteps checks it after ConvertDictation returns
            // and reports it there.
            _conversionFailedException = ex;
        }

		#endregion
    } // AcousticAdaptationPerformer
} // ValdeZa.SpeechExec.Recognition.Offline.Adaptation
