using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Adaptation;
using ValdeZa.SpeechExec.Recognition.Adaptation.Enums;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Resources;

namespace ValdeZa.SpeechExec.Recognition.Offline.Adaptation
{
    /// <summary>
    /// The run of one kind of profile adaptation over the dictations of the adaptation folder: collect the suitable
    /// dictations, then for each one open its Dragon profile, run the pre-adaptation steps, the adaptation and the
    /// post-adaptation steps of the concrete performer, and report every step through AdaptationProgress. A handler
    /// that cancels a progress event (or RequestStop) ends the run; a dictation that is not suitable is skipped. The
    /// profile is saved at the end when it was adapted, and the dictations whose adaptation did not finish get their
    /// state back.
    /// </summary>
    public abstract class AdaptationPerformerBase
    {
        protected readonly AdaptationManager _adaptationManager;
        protected readonly AdaptationPerformerHelper _adaptationPerformerHelper;
        protected readonly AdaptationMode _adaptationMode;

        /// <summary>The form on whose thread Dragon is called (null: the calling thread).</summary>
        protected Form _invokeForm;

        protected IDictationProperty _processingOriginalDictationProperty;

        /// <summary>The audio the adaptation reads: the dictation itself, or its temporary copy or conversion.</summary>
        protected string _processingTempDictationFilePath;

        /// <summary>Set when the open profile was changed by the adaptation and must be saved at the end.</summary>
        protected bool _isProfileSaveNeeded;

        protected volatile bool _isStopRequested;

        /// <summary>The dictations whose state was changed for the run and must be reset if they are not adapted.</summary>
        protected readonly List<string> _filesToRollback = new List<string>();

        private int _progressId;
        private int _itemCount;

        protected AdaptationPerformerBase(AdaptationManager adaptationManager, AdaptationMode adaptationMode)
        {
            Trace.LogEnter("AdaptationPerformerBase", "AdaptationPerformerBase", "{0}", adaptationMode);
            _adaptationManager = adaptationManager;
            _adaptationMode = adaptationMode;
            _adaptationPerformerHelper = ObjectFactory.GetInstance<AdaptationPerformerHelper>(true);
        }

        /// <summary>Every step of the run; a handler may set Cancel to end it.</summary>
        public event Action<AdaptationProgressEventArgs> AdaptationProgress;

        public AdaptationMode AdaptationMode
        {
            get { return _adaptationMode; }
        }

        /// <summary>The file name of the dictation being adapted ("" between dictations).</summary>
        public string ProcessingDictationFileName
        {
            get
            {
                return _processingOriginalDictationProperty == null ? "" : Path.GetFileName(_processingOriginalDictationProperty.DictationFileName);
            }
        }

        /// <summary>Ends the run at the next step.</summary>
        public void RequestStop()
        {
            Trace.LogEnter("AdaptationPerformerBase", "RequestStop");
            _isStopRequested = true;
        }

        /// <summary>Runs the adaptation over the collected dictations and tells how it ended.</summary>
        public virtual AdaptationFinishReason Perform(Form invokeForm)
        {
            Trace.LogEnter("AdaptationPerformerBase", "Perform");
            _invokeForm = invokeForm;
            _isStopRequested = false;
            _isProfileSaveNeeded = false;
            _filesToRollback.Clear();
            AdaptationFinishReason reason = AdaptationFinishReason.Success;
            try
            {
                string[] dictationFilePaths = CollectDictations() ?? new string[0];
                _itemCount = dictationFilePaths.Length;
                foreach (string dictationFilePath in dictationFilePaths)
                {
                    if (_isStopRequested)
                    {
                        reason = AdaptationFinishReason.Canceled;
                        break;
                    }
                    try
                    {
                        PerformForDictation(dictationFilePath);
                    }
                    catch (AdaptationDictationSkippedException skipped)
                    {
                        Trace.Log(skipped.Message);
                        RaiseProgressEvent(skipped.LocalizedMessage, AdaptationOperation.PerformAdaptation, AdaptationOperationState.Failed, false);
                    }
                    catch (AdaptationOperationException failed)
                    {
                        Trace.LogError(failed);
                        reason = AdaptationFinishReason.Failed;
                    }
                    finally
                    {
                        try
                        {
                            CleanUpTempFiles();
                        }
                        catch (Exception ex)
                        {
                            Trace.LogError(ex);
                        }
                        _processingOriginalDictationProperty = null;
                        _processingTempDictationFilePath = null;
                    }
                }

                if (_isProfileSaveNeeded)
                {
                    SaveDragonProfile(true);
                }
            }
            catch (AdaptationCanceledException)
            {
                reason = AdaptationFinishReason.Canceled;
            }
            catch (DragonCallException ex)
            {
                Trace.LogError(ex);
                reason = AdaptationFinishReason.DragonCrashed;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                reason = AdaptationFinishReason.Failed;
            }
            finally
            {
                RollbackDictationStates();
                RaiseAdaptationFinishedEvent(reason);
            }
            return reason;
        }

        /// <summary>The steps for one dictation.</summary>
        protected virtual void PerformForDictation(string dictationFilePath)
        {
            Trace.LogEnter("AdaptationPerformerBase", "PerformForDictation", "{0}", dictationFilePath);
            _processingOriginalDictationProperty = GetDictationPropertyIfSuitableForAdaptation(dictationFilePath);
            _processingTempDictationFilePath = _processingOriginalDictationProperty.DictationFileName;

            // The dictation is kept from other users while it is adapted; its state comes back if the run fails.
            _processingOriginalDictationProperty.State = enDictationState.ADAPTATION_IN_PROGRESS;
            _processingOriginalDictationProperty.SaveDictationProperties();
            _filesToRollback.Add(_processingOriginalDictationProperty.DictationFileName);

            OpenDragonProfileIfNeeded(ObjectFactory.GetInstance<AdaptationManagerHelper>(true).GetDragonProfile(_processingOriginalDictationProperty));
            PerformPreAdaptationSteps();
            PerformAdaptation();
            PerformPostAdaptationSteps();
        }

        protected virtual void OpenDragonProfileIfNeeded(DragonProfile profile)
        {
            if (!_adaptationPerformerHelper.IsOpenDragonProfileNeeded(profile))
            {
                return;
            }
            if (_isProfileSaveNeeded)
            {
                SaveDragonProfile(true);
            }
            RaiseProgressEvent(Strings.ADAPTATION_OPEN_DRAGON_PROFILE_IN_PROGRESS, AdaptationOperation.OpenDragonProfile, AdaptationOperationState.InProgress);
            try
            {
                _adaptationPerformerHelper.OpenDragonProfile(profile);
            }
            catch (Exception ex)
            {
                ThrowOperationFailedException(Strings.ADAPTATION_OPEN_DRAGON_PROFILE_FAILED, AdaptationOperation.OpenDragonProfile, ex);
            }
            RaiseProgressEvent(Strings.ADAPTATION_OPEN_DRAGON_PROFILE_COMPLETED, AdaptationOperation.OpenDragonProfile, AdaptationOperationState.Completed);
        }

        /// <summary>The dictations to adapt (file paths).</summary>
        protected abstract string[] CollectDictations();

        /// <summary>The dictation's properties; throws AdaptationDictationSkippedException when it is not suitable.</summary>
        protected abstract IDictationProperty GetDictationPropertyIfSuitableForAdaptation(string dictationFilePath);

        protected abstract void PerformPreAdaptationSteps();

        protected abstract void PerformAdaptation();

        protected abstract void PerformPostAdaptationSteps();

        protected abstract void RaiseAdaptationFinishedEvent(AdaptationFinishReason reason);

        /// <summary>
        /// Reports the step. When the run is to end (a handler cancelled, or RequestStop) and checkCancel is set, the
        /// cancellation is reported (RaiseUserCanceledEventIfNeeded) and AdaptationCanceledException is thrown.
        /// </summary>
        protected AdaptationProgressEventArgs RaiseProgressEvent(string description, AdaptationOperation operation, AdaptationOperationState state, bool checkCancel = true)
        {
            Trace.LogEnter("AdaptationPerformerBase", "RaiseProgressEvent", "{0}, {1}, {2}", description, operation, state);
            var args = new AdaptationProgressEventArgs(++_progressId, ProcessingDictationFileName, description, operation, state, _itemCount);
            Action<AdaptationProgressEventArgs> handler = AdaptationProgress;
            if (handler != null)
            {
                handler(args);
            }
            if (checkCancel && (args.Cancel || _isStopRequested))
            {
                _isStopRequested = true;
                RaiseUserCanceledEventIfNeeded(args);
                throw new AdaptationCanceledException(args);
            }
            return args;
        }

        /// <summary>Reports the cancellation of the step (the performers add their own operations).</summary>
        protected virtual void RaiseUserCanceledEventIfNeeded(AdaptationProgressEventArgs args)
        {
            Trace.LogEnter("AdaptationPerformerBase", "RaiseUserCanceledEventIfNeeded");
            if (args.Operation == AdaptationOperation.SaveDragonProfile || args.Operation == AdaptationOperation.ConvertDictationToText)
            {
                RaiseProgressEvent(_adaptationMode == AdaptationMode.AcousticsAdaptation ? Strings.ACOUSTIC_ADAPTATION_USER_CANCELED : Strings.VOCABULARY_EXTENSION_USER_CANCELED,
                                   args.Operation, AdaptationOperationState.Canceled, false);
            }
        }

        /// <summary>Reports the step as failed and throws AdaptationOperationException with the cause.</summary>
        protected void ThrowOperationFailedException(string description, AdaptationOperation operation, Exception innerException)
        {
            AdaptationProgressEventArgs args = RaiseProgressEvent(description, operation, AdaptationOperationState.Failed, false);
            throw new AdaptationOperationException(args, innerException);
        }

        /// <summary>Saves the open Dragon profile; with raiseProgressEvents the saving is reported.</summary>
        protected virtual void SaveDragonProfile(bool raiseProgressEvents)
        {
            Trace.LogEnter("AdaptationPerformerBase", "SaveDragonProfile", "{0}", raiseProgressEvents);
            if (raiseProgressEvents)
            {
                RaiseProgressEvent(Strings.ADAPTATION_SAVING_CURRENT_DRAGON_PROFILE_IN_PROGRESS, AdaptationOperation.SaveDragonProfile, AdaptationOperationState.InProgress, false);
            }
            try
            {
                _adaptationPerformerHelper.SaveCurrentDragonProfile();
                _isProfileSaveNeeded = false;
            }
            catch (Exception ex)
            {
                if (raiseProgressEvents)
                {
                    ThrowOperationFailedException(Strings.ADAPTATION_SAVING_CURRENT_DRAGON_PROFILE_FAILED, AdaptationOperation.SaveDragonProfile, ex);
                }
                throw;
            }
            if (raiseProgressEvents)
            {
                RaiseProgressEvent(Strings.ADAPTATION_SAVING_CURRENT_DRAGON_PROFILE_COMPLETED, AdaptationOperation.SaveDragonProfile, AdaptationOperationState.Completed, false);
            }
        }

        /// <summary>Deletes the temporary copy of the dictation (its folder below the SR temp folder), if one was made.</summary>
        protected virtual void CleanUpTempFiles()
        {
            Trace.LogEnter("AdaptationPerformerBase", "CleanUpTempFiles");
            if (_processingOriginalDictationProperty == null || string.IsNullOrEmpty(_processingTempDictationFilePath)
                || _adaptationPerformerHelper.IsLocalDictation(_processingTempDictationFilePath, _processingOriginalDictationProperty.DictationFileName))
            {
                return;
            }
            string tempFolder = Path.GetDirectoryName(_processingTempDictationFilePath);
            string srTemp = DirectoryHelper.SRTempDirectoryPath.TrimEnd('\\', '/');
            if (!string.IsNullOrEmpty(tempFolder) && tempFolder.StartsWith(srTemp, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(tempFolder.TrimEnd('\\', '/'), srTemp, StringComparison.OrdinalIgnoreCase))
            {
                _adaptationPerformerHelper.DeleteTempDir(tempFolder);
            }
        }

        private void RollbackDictationStates()
        {
            if (_filesToRollback.Count == 0 || _adaptationManager == null || _adaptationManager.DictPropControl == null)
            {
                return;
            }
            try
            {
                string failed = _adaptationPerformerHelper.ResetAdaptationDictationsState(_adaptationManager.DictPropControl, _filesToRollback.ToArray());
                if (!string.IsNullOrWhiteSpace(failed))
                {
                    Trace.LogWarning("Dictation states could not be reset: " + failed);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            _filesToRollback.Clear();
        }
    }
}
