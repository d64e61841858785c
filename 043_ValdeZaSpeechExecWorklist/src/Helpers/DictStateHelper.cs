/*
 * Changes the workflow state of a batch of dictation files, and works out which target states a
 * user may pick for one or several files. ChangeDictationState packs the request into a thread
 * parameter, queues doChangeDictationState on the thread pool and blocks on a modal progress
 * window. The worker walks the files, converts Dragon recordings to WAV through ExtractDraToWav on
 * the window's UI thread, sets each state and reports failures through the static fields.
 * GetStateOptions builds per-file option lists from a state table and intersects them across a
 * selection, and SortStateOptions orders the result so TRANSCRIPTION_FINISHED comes last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Dictation;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;
using System.IO;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Models;
using ValdeZa.SpeechExec.Worklist.Resources;
using SpExec.Core.UI.Resources;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechService.Common.Exceptions;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Workflow;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// Purpose: Helper functionalities with modification of dictation state.
    /// </summary>
    public sealed class DictStateHelper
    {
        /// <summary>
        /// Failure raised by ExtractDraToWav, which runs on the progress window's thread through
        /// Invoke. The worker rethrows it after each Invoke, so a failed conversion ends the batch
        /// through the general catch. Cleared at the start of each batch.
        /// </summary>
        private static Exception _threadException;
        /// <summary>
        /// Set by the worker when an exception other than SpeechLiveServiceConnectionException ends
        /// the batch. Read on the calling thread after the progress dialog returns, to decide
        /// whether to show the generic error box.
        /// </summary>
        private static bool _hadError;

        /// <summary>
        /// Private so the class is never instantiated; every member is static.
        /// </summary>
        private DictStateHelper()
        {
        }

        /// <summary>
        /// Entry point on the UI thread. It blocks while the dialog is open, and only checks
        /// _hadError after ShowDialog returns. resetPosition is passed unchanged to
        /// WorkflowManager.setDictationState for every processed file.
        /// </summary>
        internal static void ChangeDictationState(
            string[] arrDictationFiles,
            enDictationState newState,
            bool resetPosition)
        {
            Trace.LogEnter("DictStateHelper", "ChangeDictationState");
    
            ChangeDictationStateThreadParam threadParam = new ChangeDictationStateThreadParam();
            threadParam.FileSpecs = arrDictationFiles;
            threadParam.NewState = newState;
            threadParam.ResetDictationPosition = resetPosition;
    
            // The progress window is both the visible dialog and the callback object the worker
            // uses for progress, abort checks and Invoke. The worker ends by calling End on the
            // callback in its finally block.
            using (FrmProgressWindow callback = new FrmProgressWindow())
            {
                callback.Text = WLStrings.MESSAGE_TITLE_CHANGING_DICT_STATES;
                threadParam.CallbackObject = callback;
    
                // Queued before ShowDialog because ShowDialog does not return until the window
                // closes; the worker receives threadParam as its object state.
                ThreadPool.QueueUserWorkItem(new WaitCallback(doChangeDictationState), threadParam);
             callback.ShowDialog(WorklistMainClass.I.MainForm);
          }
    
          // A SpeechLiveServiceConnectionException has already been shown by the worker and does
          // not set this flag, so it produces no second message here.
          if (_hadError)
          {
             FormManager.MsgBox(
                                 WLStrings.MESSAGE_ERROR_CHANGING_DICT_STATE,
                                 Strings.ERROR_GENERIC_TITLE,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
          }
       }
    
       /// <summary>
       /// Thread-pool body that processes files in array order. Any exception other than a
       /// SpeechLive connection failure stops the loop and leaves later files unchanged. The
       /// finally block still refreshes entries for all requested paths, re-enables dictation
       /// events, restores the cursor and ends the callback.
       /// </summary>
       private static void doChangeDictationState(Object state)
       {
          Trace.LogEnter("DictStateHelper", "doChangeDictationState");
    
          ChangeDictationStateThreadParam param = (state as ChangeDictationStateThreadParam);
    
          if (state != null)
          {
             // Progress runs on a 0 to 100 scale, matching the stepSize computed below.
             param.ProgressCallback.Begin(0, 100);
             string[] dictationFiles = param.FileSpecs;
             enDictationState toState = param.NewState;
             bool resetPosition = param.ResetDictationPosition;
    
             try
             {
                _hadError = false;
                _threadException = null;
    
                // Dictation events are switched off for the whole batch and switched back on only
                // in the finally block, so an early exit cannot leave them disabled.
                FolderDSManager.I.DictationEventsEnabled = false;
    
                FormManager.I.WLMain.SetCursor(Cursors.WaitCursor);
    
                double stepSize = 0;
    
                try
                {
                   // Share of the 100-point bar per file. For example, 4 files give 25.0, so the
                   // file at index 2 steps the bar to 50 before it is processed. An empty array
                   // runs no iterations.
                   stepSize = 100.0 / (double)dictationFiles.Length;
                }
                catch (Exception)
                {
                }
    
                for (int i = 0; i < dictationFiles.Length; ++i)
                {
                   // Checked before each file, so an abort takes effect between files and the file
                   // in progress is finished first.
                   if (param.ProgressCallback.IsAborting)
                      break;
    
                   string dictationFilePath = dictationFiles[i];
    
                   // Support: Remove RO flag of dictationfile
                   // ========================================
                   var res = FunctionalityHandlers.showRemoveReadOnlyFlagOfDictation(dictationFilePath, String.Concat(WLStrings.MESSAGE_CONFIRM_REMOVE_READONLY_FLAG_OF_DICT_BEFORE_CHANGE_STATE), i != 0);
                   // When the user cancels the read-only prompt, the file is skipped without
                   // moving the progress bar or changing its state.
                   if (res.UserCanceled)
                      continue;
    
                   param.ProgressCallback.StepTo((int)(i * stepSize));
                   param.ProgressCallback.SetProgressLabel(dictationFilePath);
    
                   // Files whose properties the user may not edit are skipped without a message,
                   // though the progress bar has already moved for them.
                   if (ValdeZa.SpeechExec.Worklist.Controllers.DictContWrapper.isDictPropEditableByUser(dictationFilePath))
                   {
                      IDictationProperty dictationProperty = null;
                      // Convert DRA to WAV when state is changed to undo SR or validated SR
                      if (DragonHelper.IsDragonDictation(dictationFilePath) && 
                            (toState == enDictationState.TRANSCRIPTION_PENDING || toState == enDictationState.CORRECTION_PENDING))
                      {
                          // Conversion runs only when a Dragon dictation moves to
                          // TRANSCRIPTION_PENDING or CORRECTION_PENDING, the two targets that
                          // GetStateOptions marks with the DRA-to-WAV warning.
                          dictationProperty = DictContWrapper.getDictationPropertyObject(dictationFilePath);
                          string documentPath = null;
                          // The extracted document goes next to the dictation under its recorded
                          // main document name. Without one it defaults to the dictation path plus
                          // ".rtf", so "C:\d\a.dra" becomes "C:\d\a.dra.rtf".
                          if(!string.IsNullOrEmpty(dictationProperty.MainDocumentFileName))
                          {
                              documentPath = Path.Combine(Path.GetDirectoryName(dictationFilePath), dictationProperty.MainDocumentFileName);
                          }
                          else
                          {
                              documentPath = dictationFilePath + ".rtf";
                          }

                          ((Form)param.ProgressCallback).Invoke(new TemplatedVoidTwoParamsDelegate<string,string>(ExtractDraToWav), dictationFilePath, documentPath);

                          // Invoke waits for ExtractDraToWav to finish on the window's thread, so
                          // any exception it captured is visible here. Rethrowing sends the batch
                          // to the general catch, which sets _hadError.
                          if (_threadException != null)
                          {
                              throw _threadException;
                          }

                          // ChangeExtension swaps the extension, so "C:\d\a.dra" becomes
                          // "C:\d\a.wav".
                          string wavFileName = Path.ChangeExtension(dictationFilePath, "wav");

                          // clean up and create new properties instance with merged data
                          dictationProperty = WorkflowManager.CleanupAfterExtract(dictationFilePath, wavFileName);

                          // The main document name is rebuilt from the WAV name, so "a.wav" gets
                          // "a.wav.rtf". It is saved before the state change below reads the
                          // properties.
                          dictationProperty.MainDocumentFileName = Path.GetFileName(wavFileName) + ".rtf";

                          dictationProperty.SaveDictationProperties();
                          
                          // From here on the WAV path replaces the DRA path, so the state change,
                          // the property reload and the upload queue all act on the converted
                          // file.
                          dictationFilePath = wavFileName;
                      }  
                      
                      WorkflowManager.setDictationState(dictationFilePath, toState, true, string.Empty, resetPosition);

                      // Reloaded after setDictationState so the upload queue receives the
                      // properties as they stand after the state change, not the object used
                      // during conversion.
                      dictationProperty = DictContWrapper.getDictationPropertyObject(dictationFilePath);

                      WorkflowManager.AddDictationToSpeechLiveServiceUploadQueue(dictationFilePath, toState, dictationProperty);
                   }
                }
             }
             catch (SpeechLiveServiceConnectionException e)
             {
                 // Connection failures with the SpeechLive service are reported to the user here
                 // and leave _hadError false.
                 Trace.LogError(e);
                 ErrorHelper.ShowErrorMessage(e);
             }
             catch (Exception e)
             {
                _hadError = true;
    
                Trace.LogError(e);
             }
             finally
             {
                // Runs on success, abort or failure.
                param.ProgressCallback.SetProgressLabel(WLStrings.MESSAGE_TEXT_REFRESHING_DICTATION_ENTRIES);
    
                // Refreshes entries for the paths as originally passed in, including DRA paths
                // that were converted during the batch.
                FolderDSManager.I.refreshDictationEntries(dictationFiles, false);
    
                FolderDSManager.I.DictationEventsEnabled = true;
    
                FormManager.I.WLMain.SetCursor(Cursors.Default);
                      
                param.BeginEndCallback.End();
             }
          }
        }

      /// <summary>
      /// Runs on the progress window's UI thread via Invoke. Builds a Dragon profile from the
      /// user's settings, initializes the recognizer, opens the user for offline use, loads the DRA
      /// file and extracts its dictation under the given document name. Exceptions are stored in
      /// _threadException rather than thrown. The Dragon wrapper is deinitialized in finally
      /// whether or not the steps succeeded.
      /// </summary>
      private static void ExtractDraToWav(string draFilePath, string documentName)
      {
          Trace.LogEnter("DictStateHelper", "ExtractDraToWav");
          try
          {
              var model = new OnlineViewModel();
              model.CurrentProfile = new DragonProfile(UserSettController.QuickAccess.SR_DragonUserName,
                                                       UserSettController.QuickAccess.SR_DragonTopic,
                                                       UserSettController.QuickAccess.SR_DragonSpeaker,
                                                       UserSettController.QuickAccess.SR_DragonOfflineSpeaker,
                                                       string.Empty);
              OnlineRecognizerModel.I.Initialize();
              model.OpenUser(RecognitionHelper.InitializingFor.Offline);

              SingletonManager.DragonWrapper.InnerInitializeCustom(false);
              // Pumps pending window messages between the blocking Dragon steps, since this code
              // runs on the UI thread.
              Application.DoEvents();
              RecognitionHelper.OpenDraFileWithProgress(draFilePath);
              Application.DoEvents();
              model.ExtractDictation(draFilePath, documentName);
          }
          catch (Exception ex)
          {
              _threadException = ex;
          }
          finally
          {
              SingletonManager.DragonWrapper.DeinitializeCustom();
          }
      }
      /// <summary>
      /// Returns only the options valid for every selected file, intersecting the per-file lists
      /// from the overload below in file order. isSR and currStates are read at the same index as
      /// filePaths. For example, a plain author file allowing DICTATION_SUSPENDED,
      /// TRANSCRIPTION_PENDING, TRANSCRIPTION_SUSPENDED and TRANSCRIPTION_FINISHED, combined with a
      /// DRA file without Dragon allowing DICTATION_SUSPENDED and TRANSCRIPTION_FINISHED, yields
      /// DICTATION_SUSPENDED then TRANSCRIPTION_FINISHED.
      /// </summary>
      public static List<DictationStateOption> GetStateOptions(bool isAuthor, bool[] isSR, bool dragonAvailableAndEnabled, enDictationState[] currStates, string[] filePaths)
      {
        Trace.LogEnter("DictStateHelper", "GetStateOptions");

        List<DictationStateOption> options = null;

        for (int i = 0; i < filePaths.Length; ++i)
        {
          List<DictationStateOption> optionsForCurrentFile = GetStateOptions(isAuthor, isSR[i], dragonAvailableAndEnabled, currStates[i], filePaths[i]);
          // The first file's list seeds the result; later files can only remove options from it.
          if (i == 0)
          {
            options = optionsForCurrentFile;
            continue;
          }

          int iOption = options.Count;
          // Walks the kept options backwards so that RemoveAt does not shift any index not yet
          // visited.
          while (iOption-- > 0)
          {
            bool found = false;

            foreach (DictationStateOption optionForCurrentFile in optionsForCurrentFile)
            {
              if (optionForCurrentFile.Equals(options[iOption]))
              {
                // A non-empty warning from a later file replaces the kept option's warning. This
                // keeps a DRA file's conversion warning when that file is not the first one.
                if (!String.IsNullOrEmpty(optionForCurrentFile.WarningMessage))
                  options[iOption].WarningMessage = optionForCurrentFile.WarningMessage;
                found = true;
                break;
              }
            }

            if (!found)
            {
              options.RemoveAt(iOption);
              if (options.Count == 0)
                return options; // search completed - no matches at all, don't loop through the rest since there is no more candidates matching the same options
            }
          }
        }

        // Sorted only here; the early return above yields an empty list.
        return SortStateOptions(options);
      }

      /// <summary>
      /// Matches only the ".dra" extension, case-insensitively through ToLower.
      /// </summary>
      private static bool IsDragonDictation(string dictationFilePath) 
      {
          if(Path.GetExtension(dictationFilePath).ToLower()==".dra")
          {
              return true;
          }
          return false; 
      }

      /// <summary>
      /// Builds one file's options from its current state, the user's role, whether it is a DRA
      /// file and whether Dragon is available. The isSR flag matters only for
      /// TRANSCRIPTION_FINISHED. The order of the Add calls does not matter because the list is
      /// sorted on return.
      /// </summary>
      public static List<DictationStateOption> GetStateOptions(bool isAuthor, bool isSR, bool dragonAvailableAndEnabled, enDictationState currState, string filePath)
    {
        Trace.LogEnter("DictStateHelper", "GetStateOptions");

        List<DictationStateOption> options = new List<DictationStateOption>();

        bool isDra = IsDragonDictation(filePath);

        // States without a case, and the pending or suspended states for DRA files, leave the list
        // empty.
        switch (currState)
        {
        case enDictationState.UNKNOWN:
            if (isAuthor)
            {
              if (!isDra)
              {
                  options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
              else if(dragonAvailableAndEnabled)
              {

                  options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                  // With Dragon available, a DRA file may move to TRANSCRIPTION_PENDING or
                  // CORRECTION_PENDING. Both carry the warning because ChangeDictationState
                  // converts the recording to WAV for exactly these targets.
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING, WLStrings.MESSAGE_WARNING_CHANGING_STATE_WILL_CONVERT_DRA_TO_WAV));
                  options.Add(new DictationStateOption(enDictationState.CORRECTION_PENDING, WLStrings.MESSAGE_WARNING_CHANGING_STATE_WILL_CONVERT_DRA_TO_WAV));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));

              }
              else
              {
                  // Without Dragon, a DRA file is limited to states that need no conversion.
                  options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
            }
            else
            {
              // Non-authors are not offered DICTATION_SUSPENDED in this case.
              if (!isDra)
              {
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
              else
              {
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
            }
          break;
        case enDictationState.DICTATION_SUSPENDED:
            if (isAuthor)
            {
              if (!isDra)
              {
                  options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
              else if (dragonAvailableAndEnabled)
              {
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                  options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING, WLStrings.MESSAGE_WARNING_CHANGING_STATE_WILL_CONVERT_DRA_TO_WAV));
                  options.Add(new DictationStateOption(enDictationState.CORRECTION_PENDING, WLStrings.MESSAGE_WARNING_CHANGING_STATE_WILL_CONVERT_DRA_TO_WAV));
              }
              else
              {
                  options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
            }
            else
            {
              if (!isDra)
              {
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
              else
              {
                  options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
              }
            }
          break;
        case enDictationState.TRANSCRIPTION_PENDING:
        case enDictationState.CORRECTION_PENDING:
        case enDictationState.TRANSCRIPTION_SUSPENDED:
            if (isAuthor)
            {
                if (!isDra)
                {
                    options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                    options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                    options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                    options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                }
            }
            else
            {
                if (!isDra)
                {
                    options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                    options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                    options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                }
            }
            break;
        // Role and file type are not checked here, so every user gets the same three targets.
        case enDictationState.CORRECTION_SUSPENDED:
            //only possible state changes
            options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
            options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
            options.Add(new DictationStateOption(enDictationState.CORRECTION_PENDING));


            break;
        case enDictationState.TRANSCRIPTION_FINISHED:

              if (isAuthor)
              {
                  if (!isDra)
                  {
                      // For an SR file the offer drops DICTATION_SUSPENDED and
                      // TRANSCRIPTION_SUSPENDED and adds CORRECTION_PENDING.
                      if (!isSR)
                      {
                          options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                      }
                      else
                      {
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                          options.Add(new DictationStateOption(enDictationState.CORRECTION_PENDING));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                      }
                  }
                  else if (dragonAvailableAndEnabled)
                  {
                      options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                      options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING, WLStrings.MESSAGE_WARNING_CHANGING_STATE_WILL_CONVERT_DRA_TO_WAV));
                      options.Add(new DictationStateOption(enDictationState.CORRECTION_PENDING, WLStrings.MESSAGE_WARNING_CHANGING_STATE_WILL_CONVERT_DRA_TO_WAV));
                      options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                  }
                  else
                  {
                      options.Add(new DictationStateOption(enDictationState.DICTATION_SUSPENDED));
                      options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                  }
              }
              else
              {
                  if (!isDra)
                  {
                      if (!isSR)
                      {
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_SUSPENDED));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                      }
                      else
                      {
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_PENDING));
                          options.Add(new DictationStateOption(enDictationState.CORRECTION_PENDING));
                          options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                      }
                  }
                  else
                  {
                      options.Add(new DictationStateOption(enDictationState.TRANSCRIPTION_FINISHED));
                  }
              }
          break;
        }

        return SortStateOptions(options);
      }

      /// <summary>
      /// Sorts a copy, leaving the caller's list unchanged.
      /// </summary>
      public static List<DictationStateOption> SortStateOptions(List<DictationStateOption> inStates)
      {
        List<DictationStateOption> sorted = new List<DictationStateOption>(inStates);

        sorted.Sort(CompareDictationStateOptions);

        return sorted;
      }

      /// <summary>
      /// Comparison for List.Sort. Equal states compare as 0, TRANSCRIPTION_FINISHED is greater
      /// than any other state, and the rest follow their numeric enum values.
      /// </summary>
      private static int CompareDictationStateOptions(DictationStateOption s1, DictationStateOption s2)
      {
        int i1 = (int)s1.State;
        int i2 = (int)s2.State;

        if (i1 == i2)
          return 0;

        // Completed is the last option to choose from, only Finished comes after it
        if (s1.State == enDictationState.TRANSCRIPTION_FINISHED)
        {
          if (s2.State == enDictationState.TRANSCRIPTION_FINISHED)
            return -1;

          return 1;
        }
        if (s2.State == enDictationState.TRANSCRIPTION_FINISHED)
        {
          if (s1.State == enDictationState.TRANSCRIPTION_FINISHED)
            return 1;

          return -1;
        }

        // The rest is sorted by their state values
        if (i1 < i2)
          return -1;
        else
          return 1;
      }
   }
}
