/*
 * Decides which worklist action opens a dictation (a player, recorder, correction window, online
 * recognizer, transcription editor, or none) and, where needed, which message to show. The
 * decision rests on the dictation's state, the app edition, the user's role, whether the file is a
 * Dragon dictation and whether the last user matches the active author profile. Two overloads
 * gather these inputs, one from a dictation property object and one from a DICTATIONRow data row.
 * Both forward to the eleven-parameter overload with the correction-disabled, Emis and
 * transcription-editor flags set to false. Any path that reaches no return ends in a plain
 * WorkflowAction.None.
 */
using System;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Resources;
using RoleInfo = ValdeZa.SpeechExec.Worklist.RoleInfo;

namespace ValdeZa.SpeechExec.Worklist.Helpers.Workflow
{
    /// <summary>
    /// Has only static methods and keeps no state of its own; each call reads the global app type,
    /// role, user settings and Dragon environment afresh, so results follow whatever those hold at
    /// that moment.
    /// </summary>
    public sealed class WorkflowHelper
    {
        /// <summary>
        /// Derives the inputs for the core overload from a dictation property object. The role
        /// comes from RoleInfo.IsAuthor, and the attached-document check is delegated to
        /// DictContWrapper with the whole property object.
        /// </summary>
        public static WorkflowDetails GetWorkflowDetails(IDictationProperty dictProp)
        {
            // True for every app type except PRO; in the core overload true selects the standard
            // branches and false the "full wl" ones.
            bool isStandard = (WorklistMainClass.AppType != WorklistAppType.PRO);

            bool isDictate = RoleInfo.IsAuthor;

            bool hasExistingAttachedDocument = DictContWrapper.HasExistingAttachedDocument(dictProp);

            // Starts as true, so a dictation whose last user name is empty or only whitespace
            // counts as belonging to the current user. For example, "  Smith " trims to "Smith",
            // and only that value is compared with the active author profile name.
            bool lastUserMatchesCurrentUser = true;
            var trimmedLastUser = dictProp.LastUserName.Trim();
            if (!string.IsNullOrEmpty(trimmedLastUser))
            {
                lastUserMatchesCurrentUser = StringHelper.compare(trimmedLastUser, UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, true);
            }


            bool isDragonAvailableAndEnabled = false;
            // Dragon counts as usable only when the user setting enables Dragon recognition and
            // the Dragon environment also reports it available; either one false gives false.
            isDragonAvailableAndEnabled = UserSettController.QuickAccess.SR_UseDragonRecognition && SingletonManager.DragonEnvironment.IsDragonAvailable;

            // The last three arguments are fixed at false, so from this route the correction
            // workflow is never treated as disabled and no TranscriptionEditor branch can be
            // taken.
            WorkflowDetails retAction = GetWorkflowDetails(isStandard, isDictate, dictProp.DictationFileName, dictProp.IsSrDictation,
                                        hasExistingAttachedDocument, dictProp.State, isDragonAvailableAndEnabled, lastUserMatchesCurrentUser, false, false, false);

            return retAction;
        }

        /// <summary>
        /// Same derivation as the property-object overload, but read from a data row; the file path
        /// is FILESPEC and the state is the INNER_STATE column cast to enDictationState.
        /// </summary>
        public static WorkflowDetails GetWorkflowDetails(DSFILELIST.DICTATIONRow dictRow)
        {
            bool isStandard = (WorklistMainClass.AppType != WorklistAppType.PRO);

            bool isDictate = RoleInfo.IsAuthor;

            // The main document name is read with "as string", so a column value that is not a
            // string reaches the attached-document check as null.
            bool hasExistingAttachedDocument = DictContWrapper.HasExistingAttachedDocument(dictRow.FILESPEC, dictRow["MainDocumentFileName"] as string);

            bool lastUserMatchesCurrentUser = true;
            string lastUserName = dictRow.INNER_LAST_USER;
            // Trimming happens only for a non-empty name, so a null name is never trimmed; a name
            // of only spaces trims to empty and the second check then leaves the match at true.
            if (!string.IsNullOrEmpty(lastUserName))
            {
                lastUserName = lastUserName.Trim();
            }

            if (!string.IsNullOrEmpty(lastUserName))
            {
                lastUserMatchesCurrentUser = StringHelper.compare(lastUserName, UserSettController.QuickAccess.Rules_ActiveAuthorProfileName, true);
            }

            bool isDragonAvailableAndEnabled = false;
            isDragonAvailableAndEnabled = UserSettController.QuickAccess.SR_UseDragonRecognition && SingletonManager.DragonEnvironment.IsDragonAvailable;

            // IsSrDictation is taken from the row's indexer and unboxed with a direct bool cast;
            // as in the other overload the final three flags are false.
            WorkflowDetails retAction = GetWorkflowDetails(isStandard, isDictate, dictRow.FILESPEC, (bool)dictRow["IsSrDictation"],
                                        hasExistingAttachedDocument, (enDictationState)dictRow.INNER_STATE, isDragonAvailableAndEnabled, lastUserMatchesCurrentUser, false, false, false);

            return retAction;
        }

        /// <summary>
        /// Core decision: checks the state first, then per state walks role, edition, Dragon,
        /// speech-recognition and attachment conditions. Some results carry true as the second
        /// WorkflowDetails argument and some carry a message string; branches that find no match
        /// break to the final None.
        /// </summary>
        public static WorkflowDetails GetWorkflowDetails(bool isStandard,
                                                         bool isDictate,
                                                         string filePath,
                                                         bool isSrDictation,
                                                         bool hasExistingAttachedDocument,
                                                         enDictationState state,
                                                         bool isDragonAvailableAndEnabled,
                                                         bool lastUserMatchesCurrentUser,
														 bool isCorrectionWorkflowDisabled,
                                                         bool isEmisDictation,
                                                         bool isTransEditorEnabled)
        {
            Trace.LogEnter("WorkflowHelper", "GetWorkflowAction");
            // Locked dictations stop here, before the switch, so no later branch can open them.
            // The action is None_DictationUsedBySomeoneElse, with the adaptation message for
            // ADAPTATION_IN_PROGRESS and the other-user message for every in-progress state.
            if (Utilities.isDictationInProgress(state) || (state == enDictationState.ADAPTATION_IN_PROGRESS))
            {
                return new WorkflowDetails(WorkflowAction.None_DictationUsedBySomeoneElse, false,
                    state == enDictationState.ADAPTATION_IN_PROGRESS
                           ? WLStrings.MESSAGE_DICT_IN_USE_FOR_ADAPTATION
                           : WLStrings.MESSAGE_DICT_IN_USE_BY_OTHER_USER);
            }
            // UNKNOWN and WAITING_FOR_ADAPTATION return a plain None with no message before any
            // role or edition test.
            if ((state == enDictationState.UNKNOWN) || (state == enDictationState.WAITING_FOR_ADAPTATION))
            {
                return new WorkflowDetails(WorkflowAction.None);
            }
            // Computed once from the file path; below, a Dragon dictation only gets an action
            // through the online recognizer branch, and otherwise falls through to None.
            bool dragonDictation = DirectoryHelper.IsDragonDictation(filePath);
            switch (state)
            {
                case enDictationState.UNKNOWN:
                    if (isStandard)
                    {
                        if (isDictate && !dragonDictation)
                        {
                            if (lastUserMatchesCurrentUser)
                            {
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                            return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                        }
                    }
                    else // full wl
                    {
                        if (isDictate)
                        {
                            if (dragonDictation)
                            {
                                if (isDragonAvailableAndEnabled)
                                {
                                    if (lastUserMatchesCurrentUser)
                                    {
                                        return new WorkflowDetails(WorkflowAction.OnlineRecognizer);
                                    }
                                    return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                                }
                            }
                            else
                            {
                                if (lastUserMatchesCurrentUser)
                                {
                                    return new WorkflowDetails(WorkflowAction.Recorder);
                                }
                                return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                            }
                        }

                    }
                    break;
                // No last-user check here. In the standard edition authors get SimplePlayer and
                // other roles PlayerLimited. In the full worklist authors get Recorder and other
                // roles Player. Dragon dictations get no action and end at the final None.
                case enDictationState.TRANSCRIPTION_FINISHED:
                    if (isStandard)
                    {
                        if (isDictate)
                        {
                            if (!dragonDictation)
                            {
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                return new WorkflowDetails(WorkflowAction.PlayerLimited);
                            }
                        }
                    }
                    else // full wl
                    {
                        if (isDictate)
                        {
                            if (!dragonDictation)
                            {
                                return new WorkflowDetails(WorkflowAction.Recorder);
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                // Both flags must be true for the editor; through the two
                                // convenience overloads they are always false, so Player is
                                // returned.
                                if (isEmisDictation && isTransEditorEnabled)
                                {
                                    return new WorkflowDetails(WorkflowAction.TranscriptionEditor);
                                }
                                else
                                {
                                    return new WorkflowDetails(WorkflowAction.Player);
                                }
                            }
                        }
                    }
                    break;
                    if (isStandard)
                    {
                        if (isDictate)
                        {
                            if (!dragonDictation)
                            {
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                if (lastUserMatchesCurrentUser)
                                {
                                    return new WorkflowDetails(WorkflowAction.PlayerLimited);
                                }
                                
                                return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                            }
                        }
                    }
                    else // full wl
                    {
                        if (!isDictate && !dragonDictation)
                        {
                            if (lastUserMatchesCurrentUser)
                            {
                                if (isEmisDictation && isTransEditorEnabled)
                                {
                                    return new WorkflowDetails(WorkflowAction.TranscriptionEditor);
                                }
                                return new WorkflowDetails(WorkflowAction.Player);
                            }

                            if (isEmisDictation && isTransEditorEnabled)
                            {
                                return new WorkflowDetails(WorkflowAction.TranscriptionEditor, true);
                            }
                            
                            return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                        }
                    }
                    break;
                // Acts only in the full worklist, for non-Dragon speech-recognition dictations.
                // The standard edition, Dragon files and dictations without speech recognition end
                // at None, and the last user is not consulted in this state.
                case enDictationState.CORRECTION_SUSPENDED:
                    if (!isStandard)
                    {
                        if (isDictate)
                        {
                            if (!dragonDictation)
                            {
                                if (isSrDictation)
                                {
                                    if (hasExistingAttachedDocument)
                                    {
                                        return new WorkflowDetails(WorkflowAction.CorrectionWindow);
                                    }
                                    // Without the attached document an author still gets
                                    // SimplePlayer, together with the warning that correction
                                    // cannot take place.
                                    return new WorkflowDetails(WorkflowAction.SimplePlayer, false, WLStrings.MESSAGE_WARNING_CORRECTION_CANNOT_TAKE_PLACE_ATTACHED_DOCUMENT_MISSING);
                                }
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                if (isSrDictation)
                                {
                                    if (hasExistingAttachedDocument)
										return new WorkflowDetails(isCorrectionWorkflowDisabled ? WorkflowAction.Player : WorkflowAction.CorrectionWindow, !isCorrectionWorkflowDisabled);

                                    // A missing attachment gives other roles the full Player plus
                                    // the warning, whatever the correction-disabled flag says.
                                    return new WorkflowDetails(WorkflowAction.Player, false, WLStrings.MESSAGE_WARNING_CORRECTION_CANNOT_TAKE_PLACE_ATTACHED_DOCUMENT_MISSING);
                                }
                            }
                        }
                    }
                    break;
                // Same gates as the correction-suspended case, plus a last-user check: a dictation
                // suspended under another profile name yields None with the
                // suspended-by-other-user message.
                case enDictationState.DICTATION_SUSPENDED:
                    if (!isStandard)
                    {
                        if (isDictate)
                        {
                            if (!dragonDictation)
                            {
                                if (isSrDictation)
                                {
                                    if (hasExistingAttachedDocument)
                                    {
                                        if (lastUserMatchesCurrentUser)
                                        {
                                            return new WorkflowDetails(WorkflowAction.CorrectionWindow);
                                        }
                                        return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                                    }
                                    // For an author a missing attachment returns SimplePlayer with
                                    // the warning without checking the last user, unlike the
                                    // non-author path below.
                                    return new WorkflowDetails(WorkflowAction.SimplePlayer, false, WLStrings.MESSAGE_WARNING_CORRECTION_CANNOT_TAKE_PLACE_ATTACHED_DOCUMENT_MISSING);
                                }
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                if (isSrDictation)
                                {
                                    if (hasExistingAttachedDocument)
                                    {
                                        if (lastUserMatchesCurrentUser)
                                        {
                                            return new WorkflowDetails(WorkflowAction.CorrectionWindow);
                                        }
                                        return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                                    }
                                    // For other roles without an attachment, Player with the
                                    // warning is offered only when the last user matches;
                                    // otherwise the suspended-by-other-user message is returned.
                                    if (lastUserMatchesCurrentUser)
                                    {
                                        return new WorkflowDetails(WorkflowAction.Player, false, WLStrings.MESSAGE_WARNING_CORRECTION_CANNOT_TAKE_PLACE_ATTACHED_DOCUMENT_MISSING);
                                    }
                                    return new WorkflowDetails(WorkflowAction.None, false, WLStrings.MESSAGE_DICT_SUSP_BY_OTHER_USER);
                                }
                            }
                        }

                    }
                    break;
                // In the standard edition every non-Dragon dictation gets SimplePlayer regardless
                // of role. In the full worklist, speech-recognition dictations with an attachment
                // open the correction window with true as the second argument, and others fall
                // back to SimplePlayer.
                case enDictationState.TRANSCRIPTION_PENDING:
                    if (isStandard)
                    {
                        if (isDictate)
                        {
                            if (!dragonDictation)
                            {
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                        }
                    }
                    else // full wl
                    {
                        if (isDictate)
                        {
                            if (dragonDictation)
                            {
                                // An author's Dragon dictation opens the online recognizer only
                                // when Dragon is usable; otherwise it falls through to the final
                                // None.
                                if (isDragonAvailableAndEnabled)
                                {
                                    return new WorkflowDetails(WorkflowAction.OnlineRecognizer, true);
                                }
                            }
                            else
                            {
                                if (isSrDictation)
                                {
                                    if (hasExistingAttachedDocument)
                                    {
                                        return new WorkflowDetails(WorkflowAction.CorrectionWindow, true);
                                    }
                                    return new WorkflowDetails(WorkflowAction.SimplePlayer);
                                }
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                        }
                        else
                        {
                            if (!dragonDictation)
                            {
                                if (isSrDictation)
                                {
                                    if (hasExistingAttachedDocument)
                                    {
                                        return new WorkflowDetails(WorkflowAction.CorrectionWindow, true);
                                    }
                                    return new WorkflowDetails(WorkflowAction.SimplePlayer);
                                }
                                // Checked after the speech-recognition branch, which always
                                // returns, so a speech-recognition dictation never reaches the
                                // transcription editor.
                                if (isEmisDictation && isTransEditorEnabled)
                                {
                                    return new WorkflowDetails(WorkflowAction.TranscriptionEditor, true);
                                }
                                return new WorkflowDetails(WorkflowAction.SimplePlayer);
                            }
                        }
                    }
                    break;
                // States with no case of their own, such as those already handled before the
                // switch, reach the final None.
                default:
                    break;
            }
            // Shared fallback for every break above: no action, so none of the editing or playback
            // windows is chosen.
            return new WorkflowDetails(WorkflowAction.None);
        }

    }
}
