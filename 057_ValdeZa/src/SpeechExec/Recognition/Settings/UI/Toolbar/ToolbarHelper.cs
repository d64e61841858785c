/*
 * Decides, from a recognition or audio state and a read-only flag, whether recorder, RTF editor
 * and correction toolbar items should be enabled, and builds Infragistics toolbar tools whose
 * keys, captions and images come from enum member names. The enabling checks depend only on their
 * arguments. Three of them throw ArgumentException for items they do not handle, but only in the
 * states they list. Tool creation funnels through the three-argument
 * ApplyCommonToolSettingsForInfraToolbar, which looks up captions in ToolbarStrings and images in
 * ToolbarImages by adding a size suffix to the identifier. CustomToolbarInitialize locks and
 * styles a toolbar manager, and it also changes one toolbar resource string for the Infragistics
 * library as a whole.
 */
#region using directives

using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Recognition.Enums;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Enums;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using SpeechExec.Core.UI.WinForms.Styling;
using SpExec.Recorder.Types.Audio;
using SpeechExec.Recognition.Settings.UI.Enums;

#endregion

namespace SpeechExec.Recognition.Settings.UI.Toolbar
{
    /// <summary>
    /// Helper for toolbars. Contains useful for toolbars methods.
    /// </summary>
    public static class ToolbarHelper
    {
        #region Public Methods
        /// <summary>
        /// Checks for specified toolbar that should have enabled item
        /// </summary>
        /// <param name="isReadOnly">is document read only</param>
        /// <param name="state">Current recognition state</param>
        /// <param name="toolbarItem">Item to check</param>
        /// <param name="isSpeechMikeEvent">used for <see cref="RecorderToolbarItems.MarkPreviousWord"/> and  <see cref="RecorderToolbarItems.MarkNextWord"/>
        /// In recording to mark word enabled item should be only for SpeechMIke events</param>
        /// <returns>True when need to enable item, false when need disable</returns>
        public static bool IsItemEnabled(bool isReadOnly, RecognitionState state, RecorderToolbarItems toolbarItem, bool isSpeechMikeEvent)
        {
            Trace.LogEnter("ToolbarHelper", "IsItemEnabled", "{0}, {1}", isReadOnly, isSpeechMikeEvent);
            // Each state group has its own list of enabled items. Any item not named in a list,
            // and any state not listed, yields false, so a new enum member stays disabled until it
            // is added to the lists here.
            switch (state)
            {
                // In Stop, every listed item depends only on isReadOnly, so a read-only document
                // disables the whole recorder toolbar in this state. AudioSetup is not in the
                // list, so it is disabled here even for an editable document, unlike in
                // EditiorWorking and None.
                case RecognitionState.Stop:
                    switch (toolbarItem)
                    {
                        case RecorderToolbarItems.SendToCorrection:
                        case RecorderToolbarItems.Finish:
                        case RecorderToolbarItems.Suspend:
                        case RecorderToolbarItems.Cancel:
                        case RecorderToolbarItems.Record:
                        case RecorderToolbarItems.Play_Pause:
                        case RecorderToolbarItems.Stop:
                        case RecorderToolbarItems.Home:
                        case RecorderToolbarItems.FWD:
                        case RecorderToolbarItems.RWD:
                        case RecorderToolbarItems.End:
                        case RecorderToolbarItems.Volume:
                        case RecorderToolbarItems.DictationProperties:
                        case RecorderToolbarItems.Help:
                        case RecorderToolbarItems.CorrectionDialog:
                        case RecorderToolbarItems.NewWord:
                        case RecorderToolbarItems.TrainWord:
                        case RecorderToolbarItems.SpellDialog:
                        case RecorderToolbarItems.MarkPreviousWord:
                        case RecorderToolbarItems.MarkNextWord:
                        case RecorderToolbarItems.VolumeIncrease:
                        case RecorderToolbarItems.VolumeDecrease:
                        case RecorderToolbarItems.QuickSend:
                        case RecorderToolbarItems.MarkPreviousWordContinously:
                        case RecorderToolbarItems.FWDStop:
                        case RecorderToolbarItems.RWDStop:
                        case RecorderToolbarItems.Play:
                        case RecorderToolbarItems.DirectPlay:
                        case RecorderToolbarItems.DirectRecord:
                        case RecorderToolbarItems.DirectStop:
                        case RecorderToolbarItems.Save:
                        case RecorderToolbarItems.PrintOnlineRecorder:
                        case RecorderToolbarItems.VocabularyEditorDialog:
                        case RecorderToolbarItems.Priority:
                        case RecorderToolbarItems.AddNewDragonCommand:
                        case RecorderToolbarItems.DragonCommandBrowser:
                        case RecorderToolbarItems.AutoFormatOptions:
                        case RecorderToolbarItems.DragonOptions:
                        case RecorderToolbarItems.SaveDocumentAs:
                            return !isReadOnly;
                        default:
                            return false;
                    }
                // AudioSetup is checked before the read-only test, so in these two states it is
                // enabled whatever isReadOnly is. For example, None with a read-only document
                // returns true for AudioSetup but false for Record.
                case RecognitionState.EditiorWorking:
                case RecognitionState.None:
                    if (toolbarItem == RecorderToolbarItems.AudioSetup)
                    {
                        return true;
                    }
                    // An editable document gets the same item list as in the Stop state, apart
                    // from AudioSetup, which was already handled above.
                    if (!isReadOnly)
                    {
                        switch (toolbarItem)
                        {
                            case RecorderToolbarItems.SendToCorrection:
                            case RecorderToolbarItems.Finish:
                            case RecorderToolbarItems.Suspend:
                            case RecorderToolbarItems.Cancel:
                            case RecorderToolbarItems.Record:
                            case RecorderToolbarItems.Play_Pause:
                            case RecorderToolbarItems.Stop:
                            case RecorderToolbarItems.Home:
                            case RecorderToolbarItems.FWD:
                            case RecorderToolbarItems.RWD:
                            case RecorderToolbarItems.End:
                            case RecorderToolbarItems.Volume:
                            case RecorderToolbarItems.DictationProperties:
                            case RecorderToolbarItems.Help:
                            case RecorderToolbarItems.CorrectionDialog:
                            case RecorderToolbarItems.NewWord:
                            case RecorderToolbarItems.TrainWord:
                            case RecorderToolbarItems.SpellDialog:
                            case RecorderToolbarItems.MarkPreviousWord:
                            case RecorderToolbarItems.MarkNextWord:
                            case RecorderToolbarItems.VolumeIncrease:
                            case RecorderToolbarItems.VolumeDecrease:
                            case RecorderToolbarItems.QuickSend:
                            case RecorderToolbarItems.MarkPreviousWordContinously:
                            case RecorderToolbarItems.FWDStop:
                            case RecorderToolbarItems.RWDStop:
                            case RecorderToolbarItems.Play:
                            case RecorderToolbarItems.DirectPlay:
                            case RecorderToolbarItems.DirectRecord:
                            case RecorderToolbarItems.DirectStop:
                            case RecorderToolbarItems.Save:
                            case RecorderToolbarItems.PrintOnlineRecorder:
                            case RecorderToolbarItems.VocabularyEditorDialog:
                            case RecorderToolbarItems.Priority:
                            case RecorderToolbarItems.AddNewDragonCommand:
                            case RecorderToolbarItems.DragonCommandBrowser:
                            case RecorderToolbarItems.AutoFormatOptions:
                            case RecorderToolbarItems.DragonOptions:
                            case RecorderToolbarItems.SaveDocumentAs:
                                return true;
                            default:
                                return false;
                        }
                    }
                    // A read-only document keeps playback, navigation, volume, Help,
                    // DictationProperties, word marking, QuickSend, Cancel and
                    // PrintOnlineRecorder. It loses, among others, Record, DirectRecord, Save,
                    // SaveDocumentAs, Finish, Suspend, SendToCorrection, Priority and the
                    // correction, word, spelling, vocabulary and Dragon dialogs.
                    switch (toolbarItem)
                    {
                        case RecorderToolbarItems.Cancel:
                        case RecorderToolbarItems.Play_Pause:
                        case RecorderToolbarItems.Stop:
                        case RecorderToolbarItems.Home:
                        case RecorderToolbarItems.FWD:
                        case RecorderToolbarItems.RWD:
                        case RecorderToolbarItems.End:
                        case RecorderToolbarItems.Volume:
                        case RecorderToolbarItems.DictationProperties:
                        case RecorderToolbarItems.Help:
                        case RecorderToolbarItems.MarkPreviousWord:
                        case RecorderToolbarItems.MarkNextWord:
                        case RecorderToolbarItems.VolumeIncrease:
                        case RecorderToolbarItems.VolumeDecrease:
                        case RecorderToolbarItems.QuickSend:
                        case RecorderToolbarItems.MarkPreviousWordContinously:
                        case RecorderToolbarItems.FWDStop:
                        case RecorderToolbarItems.RWDStop:
                        case RecorderToolbarItems.Play:
                        case RecorderToolbarItems.DirectPlay:
                        case RecorderToolbarItems.DirectStop:
                        case RecorderToolbarItems.PrintOnlineRecorder:
                            return true;
                        default:
                            return false;
                    }
                // While recording, on standby or waiting for recognition, the editable list
                // differs from Stop. It drops DictationProperties, MarkPreviousWordContinously and
                // the correction, word, spelling, vocabulary and Dragon dialogs.
                case RecognitionState.Recording:
                case RecognitionState.RecordStandby:
                case RecognitionState.WaitingForRecognition:
                    if (!isReadOnly)
                    {
                        switch (toolbarItem)
                        {
                            // In these states, marking a word follows isSpeechMikeEvent alone:
                            // MarkNextWord returns true for a SpeechMike event and false
                            // otherwise. The same holds in the read-only branch below.
                            case RecorderToolbarItems.MarkPreviousWord:
                            case RecorderToolbarItems.MarkNextWord:
                                return isSpeechMikeEvent;
                            case RecorderToolbarItems.SendToCorrection:
                            case RecorderToolbarItems.Finish:
                            case RecorderToolbarItems.Suspend:
                            case RecorderToolbarItems.Cancel:
                            case RecorderToolbarItems.Record:
                            case RecorderToolbarItems.Play_Pause:
                            case RecorderToolbarItems.Stop:
                            case RecorderToolbarItems.Home:
                            case RecorderToolbarItems.FWD:
                            case RecorderToolbarItems.RWD:
                            case RecorderToolbarItems.End:
                            case RecorderToolbarItems.Volume:
                            case RecorderToolbarItems.Help:
                            case RecorderToolbarItems.VolumeIncrease:
                            case RecorderToolbarItems.VolumeDecrease:
                            case RecorderToolbarItems.QuickSend:
                            case RecorderToolbarItems.FWDStop:
                            case RecorderToolbarItems.RWDStop:
                            case RecorderToolbarItems.Play:
                            case RecorderToolbarItems.DirectPlay:
                            case RecorderToolbarItems.DirectRecord:
                            case RecorderToolbarItems.DirectStop:
                            case RecorderToolbarItems.Save:
                            case RecorderToolbarItems.PrintOnlineRecorder:
                            case RecorderToolbarItems.Priority:
                            case RecorderToolbarItems.SaveDocumentAs:
                                return true;
                            default:
                                return false;
                        }
                    }

                    // This read-only list is the None read-only list without DictationProperties
                    // and MarkPreviousWordContinously, and the two mark-word items are still gated
                    // by isSpeechMikeEvent.
                    switch (toolbarItem)
                    {
                        case RecorderToolbarItems.MarkPreviousWord:
                        case RecorderToolbarItems.MarkNextWord:
                            return isSpeechMikeEvent;
                        case RecorderToolbarItems.Cancel:
                        case RecorderToolbarItems.Play_Pause:
                        case RecorderToolbarItems.Stop:
                        case RecorderToolbarItems.Home:
                        case RecorderToolbarItems.FWD:
                        case RecorderToolbarItems.RWD:
                        case RecorderToolbarItems.End:
                        case RecorderToolbarItems.Volume:
                        case RecorderToolbarItems.Help:
                        case RecorderToolbarItems.VolumeIncrease:
                        case RecorderToolbarItems.VolumeDecrease:
                        case RecorderToolbarItems.QuickSend:
                        case RecorderToolbarItems.FWDStop:
                        case RecorderToolbarItems.RWDStop:
                        case RecorderToolbarItems.Play:
                        case RecorderToolbarItems.DirectPlay:
                        case RecorderToolbarItems.DirectStop:
                        case RecorderToolbarItems.PrintOnlineRecorder:
                            return true;
                        default:
                            return false;
                    }
                // Waiting for priority disables every item for a read-only document. For an
                // editable one, Record, Play_Pause, Stop and DirectStop are enabled only for
                // SpeechMike events. Volume, Help, the volume steps, FWDStop, RWDStop, Play,
                // DirectPlay, DirectRecord and Priority are enabled regardless of the event
                // source.
                case RecognitionState.WaitingForPriority:
                    if (!isReadOnly)
                    {
                        switch (toolbarItem)
                        {
                            case RecorderToolbarItems.Record:
                            case RecorderToolbarItems.Play_Pause:
                            case RecorderToolbarItems.Stop:
                            case RecorderToolbarItems.DirectStop:
                                return isSpeechMikeEvent;
                            case RecorderToolbarItems.Volume:
                            case RecorderToolbarItems.Help:
                            case RecorderToolbarItems.VolumeIncrease:
                            case RecorderToolbarItems.VolumeDecrease:
                            case RecorderToolbarItems.FWDStop:
                            case RecorderToolbarItems.RWDStop:
                            case RecorderToolbarItems.Play:
                            case RecorderToolbarItems.DirectPlay:
                            case RecorderToolbarItems.DirectRecord:
                            case RecorderToolbarItems.Priority:
                                return true;
                            default:
                                return false;
                        }
                    }
                    return false;
                // States not listed above, including values outside the enum, give false for every
                // item.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks for specified toolbar that should have enabled item
        /// </summary>
        /// <param name="isReadOnly">is document read only</param>
        /// <param name="state">Current recognition state</param>
        /// <param name="toolbarItem">Item to check</param>
        /// <returns>True when need to enable item, false when need disable</returns>
        public static bool IsOnlineToolbarItemEnabled(bool isReadOnly, RecognitionState state, RTFToolbarItems toolbarItem)
        {
            Trace.LogEnter("ToolbarHelper", "IsOnlineToolbarItemEnabled", "{0}", isReadOnly);
            // The RTF items are tested by their integer enum values rather than by name. The
            // ranges below therefore depend on the numeric order of RTFToolbarItems, and inserting
            // or renumbering members changes which items they cover.
            int itemValue = (int)toolbarItem;
            switch (state)
            {
                case RecognitionState.Stop:
                    // In Stop, an editable document enables items whose value is 1 to 22
                    // inclusive. Value 23 passes only in EditiorWorking and None, where the upper
                    // bound is 23, and a value outside 1 to 23 fails both range tests.
                    if (!isReadOnly)
                    {
                        return itemValue >= 1 && itemValue <= 22;
                    }
                    return false;
                case RecognitionState.EditiorWorking:
                case RecognitionState.None:
                    if (!isReadOnly)
                    {
                        return itemValue >= 1 && itemValue <= 23;
                    }
                    // A read-only document in these states keeps only Print, PrintPreview and
                    // Copy. Every other item is disabled, including those inside the numeric
                    // range.
                    switch (toolbarItem)
                    {
                        case RTFToolbarItems.Print:
                        case RTFToolbarItems.PrintPreview:
                        case RTFToolbarItems.Copy:
                            return true;
                        default:
                            return false;
                    }
                case RecognitionState.Recording:
                case RecognitionState.RecordStandby:
                case RecognitionState.WaitingForRecognition:
                    // In the recording and waiting-for-recognition states the read-only flag does
                    // not change the outcome: both branches enable only Print, PrintPreview and
                    // Copy.
                    if (!isReadOnly)
                    {
                        switch (toolbarItem)
                        {
                            case RTFToolbarItems.Print:
                            case RTFToolbarItems.PrintPreview:
                            case RTFToolbarItems.Copy:
                                return true;
                            default:
                                return false;
                        }
                    }
                    switch (toolbarItem)
                    {
                        case RTFToolbarItems.Print:
                        case RTFToolbarItems.PrintPreview:
                        case RTFToolbarItems.Copy:
                            return true;
                        default:
                            return false;
                    }
                // Waiting for priority disables every RTF item, whatever isReadOnly is.
                case RecognitionState.WaitingForPriority:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks if Copy all item should be enabled
        /// </summary>
        /// <param name="isReadOnly">Is document read only</param>
        /// <param name="state">Current recognition state</param>
        /// <returns>If state in which Copy All can be used and document is not read only</returns>
        public static bool IsCopyAllEnabled(bool isReadOnly, RecognitionState state)
        {
            Trace.LogEnter("ToolbarHelper", "IsCopyAllEnabled", "{0}, {1}", isReadOnly, state);
            // Copy All is off in Stop and WaitingForPriority. In every other state, including
            // None, Recording and any unlisted value, it follows the read-only flag alone.
            if (state == RecognitionState.Stop || state == RecognitionState.WaitingForPriority)
            {
                return false;
            }
            return !isReadOnly;
        }
        /// <summary>
        /// Checks for IsCutCopyPasteMergeEnabled
        /// </summary>
        /// <param name="isReadOnly">Is document read only</param>
        /// <param name="state">Current recognition state</param>
        /// <param name="toolbarItem">Item to check, can be <see cref="RTFToolbarItems.Cut"/>,  <see cref="RTFToolbarItems.Copy"/>, <see cref="RTFToolbarItems.Paste"/>, or <see cref="RTFToolbarItems.Merge"/> Others will throw ArgumentException</param>
        /// <param name="hasSelection">If has selection in RTF box</param>
        /// <param name="clipboardHasData">If clipboard has data</param>
        /// <returns>If item should be enabled</returns>
        public static bool IsCutCopyPasteMergeEnabled(bool isReadOnly, RecognitionState state, RTFToolbarItems toolbarItem, bool hasSelection, bool clipboardHasData)
        {
            Trace.LogEnter("ToolbarHelper", "IsCutCopyPasteMergeEnabled", "{0}, {1}, {2}, {3}", isReadOnly, state, hasSelection, clipboardHasData);
            // An unlisted state returns false before the item is checked, so passing an
            // unsupported item with such a state does not throw.
            switch (state)
            {
                case RecognitionState.Stop:
                case RecognitionState.EditiorWorking:
                case RecognitionState.None:
                    switch (toolbarItem)
                    {
                        case RTFToolbarItems.Cut:
                            return !isReadOnly && hasSelection;
                        case RTFToolbarItems.Copy:
                            // Copy needs only a selection and ignores isReadOnly, so a read-only
                            // document with a selection can still copy.
                            return hasSelection;
                        case RTFToolbarItems.Paste:
                            // Paste depends on clipboard data rather than on a selection. For
                            // example, an editable document with no selection but clipboard data
                            // returns true.
                            return !isReadOnly && clipboardHasData;
                        case RTFToolbarItems.Merge:
                            return !isReadOnly && hasSelection;
                        default:
                            // Items other than the four throw in these states instead of returning
                            // false, so callers must pass only Cut, Copy, Paste or Merge here.
                            throw new ArgumentException(string.Format("{0} toolbarItem is not valid for this method. Use only with Cut, Copy, Paste, Merge items", toolbarItem));
                    }
                case RecognitionState.Recording:
                case RecognitionState.RecordStandby:
                case RecognitionState.WaitingForRecognition:
                case RecognitionState.WaitingForPriority:
                    // During recording and the waiting states only Copy can be enabled, still
                    // driven by the selection. Cut, Paste and Merge are off even for an editable
                    // document.
                    switch (toolbarItem)
                    {
                        case RTFToolbarItems.Cut:
                        case RTFToolbarItems.Paste:
                        case RTFToolbarItems.Merge:
                            return false;
                        case RTFToolbarItems.Copy:
                            return hasSelection;
                        default:
                            throw new ArgumentException(string.Format("{0} toolbarItem is not valid for this method. Use only with Cut, Copy, Paste, Merge items", toolbarItem));
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks if text in RTF editor in Online Dictation Mode can be undone or redone
        /// </summary>
        /// <param name="isReadOnly">Is document read only</param>
        /// <param name="state">Current recognition state</param>
        /// <param name="toolbarItem">Item to check, can be <see cref="RTFToolbarItems.Undo"/> or <see cref="RTFToolbarItems.Redo"/>. Others will throw ArgumentException</param>
        /// <param name="undoBufferHasData">If undo buffer has data</param>
        /// <param name="redoBufferHasData">If redo buffer has data</param>
        /// <returns>If item should be enabled</returns>
        public static bool IsUndoRedoEnabled(bool isReadOnly, RecognitionState state, RTFToolbarItems toolbarItem, bool undoBufferHasData, bool redoBufferHasData)
        {
            Trace.LogEnter("ToolbarHelper", "IsUndoRedoEnabled", "{0}, {1}, {2}", isReadOnly, undoBufferHasData, redoBufferHasData);
            // Undo and Redo each check only their own buffer flag. For example, an editable
            // document in Stop asking about Redo with only undo data returns false.
            switch (state)
            {
                case RecognitionState.Stop:
                case RecognitionState.EditiorWorking:
                case RecognitionState.None:
                    switch (toolbarItem)
                    {
                        case RTFToolbarItems.Undo:
                            return !isReadOnly && undoBufferHasData;
                        case RTFToolbarItems.Redo:
                            return !isReadOnly && redoBufferHasData;
                        default:
                            throw new ArgumentException(string.Format("{0} toolbarItem is not valid for this method. Use only with Undo, Redo items", toolbarItem));
                    }
                case RecognitionState.Recording:
                case RecognitionState.RecordStandby:
                case RecognitionState.WaitingForRecognition:
                case RecognitionState.WaitingForPriority:
                    // Any recording or waiting state disables both items, while other RTF items
                    // still throw, so misuse is raised in every listed state.
                    switch (toolbarItem)
                    {
                        case RTFToolbarItems.Undo:
                        case RTFToolbarItems.Redo:
                            return false;
                        default:
                            throw new ArgumentException(string.Format("{0} toolbarItem is not valid for this method. Use only with Undo, Redo items", toolbarItem));
                    }
                default:
                    return false;
            }
        }
        /// <summary>
        /// Check if Correction Toolbar button should be enabled.
        /// </summary>
        /// <param name="isReadOnly">Is document read only</param>
        /// <param name="state">State of player</param>
        /// <param name="toolbarItem">Name of ToolbarItem</param>
        /// <returns>True if should be enabled, false otherwise</returns>
        public static bool IsCorrectionToolbarItemEnabled(bool isReadOnly, AudioState state, RecorderToolbarItems toolbarItem)
        {
            Trace.LogEnter("ToolbarHelper", "IsCorrectionToolbarItemEnabled", "{0}, {1}", isReadOnly, state);
            // This check uses the player AudioState rather than RecognitionState. Any state other
            // than Presentation, Correction, Admin and Idle disables every item.
            switch (state)
            {
                case AudioState.Presentation:
                    switch (toolbarItem)
                    {
                        // Finish, Suspend and Save are the only items in this method that depend
                        // on isReadOnly. Every other listed item is enabled for read-only
                        // documents too.
                        case RecorderToolbarItems.Finish:
                        case RecorderToolbarItems.Suspend:
                        case RecorderToolbarItems.Save:
                            return !isReadOnly;
                        case RecorderToolbarItems.Cancel:
                        case RecorderToolbarItems.Play_Pause:
                        case RecorderToolbarItems.Stop:
                        case RecorderToolbarItems.Home:
                        case RecorderToolbarItems.FWD:
                        case RecorderToolbarItems.RWD:
                        case RecorderToolbarItems.End:
                        case RecorderToolbarItems.Volume:
                        case RecorderToolbarItems.Speed:
                        case RecorderToolbarItems.Tone:
                        case RecorderToolbarItems.DictationProperties:
                        case RecorderToolbarItems.Help:
                        case RecorderToolbarItems.VolumeIncrease:
                        case RecorderToolbarItems.VolumeDecrease:
                        case RecorderToolbarItems.SpeedIncrease:
                        case RecorderToolbarItems.SpeedDecrease:
                        case RecorderToolbarItems.ToneIncrease:
                        case RecorderToolbarItems.ToneDecrease:
                            return true;
                        default:
                            return false;
                    }
                case AudioState.Correction:
                case AudioState.Admin:
                case AudioState.Idle:
                    switch (toolbarItem)
                    {
                        case RecorderToolbarItems.Finish:
                        case RecorderToolbarItems.Suspend:
                        case RecorderToolbarItems.Save:
                            return !isReadOnly;
                        // DictationProperties is the only difference between the two branches: it
                        // is enabled in Presentation and disabled in Correction, Admin and Idle.
                        case RecorderToolbarItems.DictationProperties:
                            return false;
                        case RecorderToolbarItems.Cancel:
                        case RecorderToolbarItems.Play_Pause:
                        case RecorderToolbarItems.Stop:
                        case RecorderToolbarItems.Home:
                        case RecorderToolbarItems.FWD:
                        case RecorderToolbarItems.RWD:
                        case RecorderToolbarItems.End:
                        case RecorderToolbarItems.Volume:
                        case RecorderToolbarItems.Speed:
                        case RecorderToolbarItems.Tone:
                        case RecorderToolbarItems.Help:
                        case RecorderToolbarItems.VolumeIncrease:
                        case RecorderToolbarItems.VolumeDecrease:
                        case RecorderToolbarItems.SpeedIncrease:
                        case RecorderToolbarItems.SpeedDecrease:
                        case RecorderToolbarItems.ToneIncrease:
                        case RecorderToolbarItems.ToneDecrease:
                            return true;
                        default:
                            return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Check if Print, Print Preview or Find button should be enabled.
        /// </summary>
        /// <param name="state">Audio player state</param>
        /// <param name="rtfItem">Item name</param>
        /// <returns>True if should be enabled, false otherwise</returns>
        public static bool IsPrintPrintPreviewFindEnabled(AudioState state, RTFToolbarItems rtfItem)
        {
            Trace.LogEnter("ToolbarHelper", "IsPrintPrintPreviewFindEnabled", "{0}", state);
            // The three items are enabled only in Presentation and disabled in Correction, Admin
            // and Idle. Unsupported items throw in those four states, while any other state
            // returns false without checking the item.
            switch (state)
            {
                case AudioState.Presentation:
                    switch (rtfItem)
                    {
                        case RTFToolbarItems.Print:
                        case RTFToolbarItems.PrintPreview:
                        case RTFToolbarItems.Find:
                            return true;
                        default:
                            throw new ArgumentException(
                                string.Format("{0} toolbarItem is not valid for this method. Use only with Print, PrintPreview, Find items", rtfItem));
                    }
                case AudioState.Correction:
                case AudioState.Admin:
                case AudioState.Idle:
                    switch (rtfItem)
                    {
                        case RTFToolbarItems.Print:
                        case RTFToolbarItems.PrintPreview:
                        case RTFToolbarItems.Find:
                            return false;
                        default:
                            throw new ArgumentException(
                                string.Format("{0} toolbarItem is not valid for this method. Use only with Print, PrintPreview, Find items", rtfItem));
                    }
                default:
                    return false;
            }
        }
        #endregion

        #region Toolbar Infragistics Helpers

        /// <summary>
        /// Create button tool for toolbar, using enum value as tool id and as image resource id
        /// </summary>
        /// <param name="toolIdentifier">Tool identifier</param>
        /// <returns>Created tool</returns>
        public static ButtonTool CreateButtonToolForInfraToolbar(Enum toolIdentifier)
        {
            Trace.LogEnter("ToolbarHelper", "CreateButtonToolForInfraToolbar", "{0}", toolIdentifier);
            // Passing the same enum twice makes the tool key and the image name identical, so each
            // enum member needs image resources stored under its own name.
            return CreateButtonToolForInfraToolbar(toolIdentifier, toolIdentifier);
        }

        /// <summary>
        /// Create button tool for toolbar, using enum value as tool id and special enum value for images
        /// </summary>
        /// <param name="toolIdentifier">Tool identifier</param>
        /// <param name="specialImageIdentifier">Special image identifier</param>
        /// <returns>Created tool</returns>
        public static ButtonTool CreateButtonToolForInfraToolbar(Enum toolIdentifier, Enum specialImageIdentifier)
        {
            Trace.LogEnter("ToolbarHelper", "CreateButtonToolForInfraToolbar", "{0}, {1}", toolIdentifier, specialImageIdentifier);
            // The tool key is the enum member name. Images are derived from the image identifier
            // and the default caption resource from that key, for example "Save" gives the image
            // resources "Save_l" and the caption "TOOL_CAPTION_SAVE".
            ButtonTool tool = new ButtonTool(toolIdentifier.ToString());
            ApplyCommonToolSettingsForInfraToolbar(tool, specialImageIdentifier.ToString());
            return tool;
        }

        /// <summary>
        /// Create button tool for toolbar, using enum value as tool id and special enum value for images
        /// </summary>
        /// <param name="toolIdentifier">Tool identifier</param>
        /// <param name="specialImageIdentifier">Special image identifier</param>
        /// <param name="captionResourceID">Resource ID for tool caption</param>
        /// <returns>Created tool</returns>
        public static ButtonTool CreateButtonToolForInfraToolbar(Enum toolIdentifier, Enum specialImageIdentifier, string captionResourceID)
        {
            Trace.LogEnter("ToolbarHelper", "CreateButtonToolForInfraToolbar", "{0}, {1}, {2}", toolIdentifier, specialImageIdentifier, captionResourceID);
            // The key is still the tool enum's name even though the images and caption come from
            // elsewhere. Lookups by key, such as the small menu images in
            // ApplySmallImagesForMenuAppearance, therefore use the tool name and not the special
            // image identifier.
            ButtonTool tool = new ButtonTool(toolIdentifier.ToString());
            // The caption comes from the given resource ID instead of the derived TOOL_CAPTION_
            // name. The image comes from the special image identifier.
            ApplyCommonToolSettingsForInfraToolbar(tool, specialImageIdentifier.ToString(), captionResourceID);
            return tool;
        }

        /// <summary>
        /// Create state button tool for toolbar, using enum value as tool id
        /// </summary>
        /// <param name="toolIdentifier">Tool identifier</param>
        /// <returns>Created tool</returns>
        public static StateButtonTool CreateStateButtonToolForInfraToolbar(Enum toolIdentifier)
        {
            Trace.LogEnter("ToolbarHelper", "CreateStateButtonToolForInfraToolbar", "{0}", toolIdentifier);
            // A state button takes its image name, caption resource and key all from the one enum
            // name, with no override for image or caption.
            StateButtonTool tool = new StateButtonTool(toolIdentifier.ToString());
            ApplyCommonToolSettingsForInfraToolbar(tool);
            return tool;
        }

        /// <summary>
        /// Apply common tool settings for toolbar
        /// </summary>
        /// <param name="tool">Toolbar item</param>
        public static void ApplyCommonToolSettingsForInfraToolbar(ToolBase tool)
        {
            Trace.LogEnter("ToolbarHelper", "ApplyCommonToolSettingsForInfraToolbar");
            // The tool key doubles as the image identifier, which suits tools whose images are
            // stored under their own key.
            ApplyCommonToolSettingsForInfraToolbar(tool, tool.Key);
        }

        /// <summary>
        /// Apply common tool settings for toolbar
        /// </summary>
        /// <param name="tool">Toolbar item</param>
        /// <param name="imageIdentifier">Resource ID of image to use</param>
        public static void ApplyCommonToolSettingsForInfraToolbar(ToolBase tool, string imageIdentifier)
        {
            Trace.LogEnter("ToolbarHelper", "ApplyCommonToolSettingsForInfraToolbar", "{0}", imageIdentifier);
            // The caption resource name is TOOL_CAPTION_ followed by the upper-cased key, built
            // from the key and not from imageIdentifier. For example, a tool keyed DirectPlay
            // looks up TOOL_CAPTION_DIRECTPLAY whatever image it uses.
            ApplyCommonToolSettingsForInfraToolbar(tool, imageIdentifier, "TOOL_CAPTION_" + tool.Key.ToUpper());
        }

        /// <summary>
        /// Apply common tool settings for toolbar
        /// </summary>
        /// <param name="tool">Toolbar item</param>
        /// <param name="imageIdentifier">Resource ID of image to use</param>
        /// <param name="captionResourceID">Resource ID of tool caption</param>
        public static void ApplyCommonToolSettingsForInfraToolbar(ToolBase tool, string imageIdentifier, string captionResourceID)
        {
            Trace.LogEnter("ToolbarHelper", "ApplyCommonToolSettingsForInfraToolbar", "{0}, {1}", imageIdentifier, captionResourceID);
            // The key is read once so that the fallback caption below can name the tool.
            string toolIdentifier = tool.Key;
            // Both appearance sizes are assigned from the lookup with the _l suffix, so identifier
            // Record loads Record_l. If ToolbarImages has no such image, the lookup yields null
            // and no image is set.
            tool.SharedProps.AppearancesSmall.Appearance.Image = GetLargeToolImage(imageIdentifier);
            tool.SharedProps.AppearancesLarge.Appearance.Image = GetLargeToolImage(imageIdentifier);
            // ResourceManager.GetString returns null for a name it cannot find, which the check
            // below catches.
            tool.SharedProps.Caption = ToolbarStrings.ResourceManager.GetString(captionResourceID);
            if (tool.SharedProps.Caption == null)
            {
                // For example, a tool keyed Save with no TOOL_CAPTION_SAVE resource is captioned
                // "!!! MISSING: Save", which shows the absent resource on the toolbar itself.
                tool.SharedProps.Caption = "!!! MISSING: " + toolIdentifier;
            }
        }

        /// <summary>
        /// Set tool image processing when tool is pressed. Tool image should be defined before.
        /// </summary>
        /// <param name="tool">Tool item to set image processing</param>
        /// <param name="imageIdentifier">Resource ID of image to use</param>
        public static void SetPressedToolAppearance(ToolBase tool, string imageIdentifier)
        {
            Trace.LogEnter("ToolbarHelper", "SetPressedToolAppearance", "{0}", imageIdentifier);
            // The pressed image name is the identifier plus Pressed, followed by the size suffix,
            // so Record resolves to RecordPressed_l. The same Image object is used for both the
            // small and the large pressed appearance.
            Image pressedImage = GetLargeToolImage(imageIdentifier + "Pressed");
            tool.SharedProps.AppearancesSmall.PressedAppearanceOnToolbar.Image = pressedImage;
            tool.SharedProps.AppearancesLarge.PressedAppearanceOnToolbar.Image = pressedImage;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Get image for small toolbar tool
        /// </summary>
        /// <param name="imageResourceID">Resource ID of image</param>
        /// <returns>Found image</returns>
        private static Image GetSmallToolImage(string imageResourceID)
        {
            Trace.LogEnter("ToolbarHelper", "GetSmallToolImage", "{0}", imageResourceID);
            // Small images use the _s suffix, and within this class only menu tools receive them,
            // through ApplySmallImagesForMenuAppearance.
            return GetToolImage(imageResourceID + "_s");
        }

        /// <summary>
        /// Get image for large toolbar tool
        /// </summary>
        /// <param name="imageResourceID">Resource ID of image</param>
        /// <returns>Found image</returns>
        private static Image GetLargeToolImage(string imageResourceID)
        {
            Trace.LogEnter("ToolbarHelper", "GetLargeToolImage", "{0}", imageResourceID);
            return GetToolImage(imageResourceID + "_l");
        }

        /// <summary>
        /// Get image resource for toolbar tool
        /// </summary>
        /// <param name="imageResourceID">Resource ID of tool image</param>
        /// <returns>Image with specified resource ID</returns>
        private static Image GetToolImage(string imageResourceID)
        {
            Trace.LogEnter("ToolbarHelper", "GetToolImage", "{0}", imageResourceID);
            // The as cast turns a missing resource, or a stored object that is not an Image, into
            // null instead of an exception, so every image helper may return null.
            return ToolbarImages.ResourceManager.GetObject(imageResourceID) as Image;
        }

        /// <summary>
        /// Apply small images to menu and submenus
        /// </summary>
        /// <param name="menu">Menu</param>
        public static void ApplySmallImagesForMenuAppearance(PopupMenuTool menu)
        {
            Trace.LogEnter("ToolbarHelper", "ApplySmallImagesForMenuAppearance");
            // Each tool in menu.Tools gets its image from its key plus _s, so Help gets Help_s.
            // The image is set through InstanceProps, the properties of this tool instance, rather
            // than through the SharedProps used by ApplyCommonToolSettingsForInfraToolbar.
            foreach (ToolBase tool in menu.Tools)
            {
                tool.InstanceProps.AppearancesSmall.AppearanceOnMenu.Image = GetSmallToolImage(tool.Key);
            }
        }

        /// <summary>
        /// Set toolbar positions 
        /// </summary>
        /// <param name="toolbars">Toolbars to set position</param>
        public static void SetToolbarPositions(params UltraToolbar[] toolbars)
        {
            Trace.LogEnter("ToolbarHelper", "SetToolbarPositions");
            // Every toolbar goes into docked row 2 and takes columns in argument order, so three
            // toolbars land in columns 0, 1 and 2. An empty call changes nothing.
            int position = 0;
            foreach (UltraToolbar toolbar in toolbars)
            {
                toolbar.DockedRow = 2;
                toolbar.DockedColumn = position;
                position++;
            }
        }

        /// <summary>
        /// Initialize toolbar manager according to requirements 
        /// </summary>
        /// <param name="tm">Toolbar manager to set styling</param>
        public static void CustomToolbarInitialize(UltraToolbarsManager tm)
        {
            Trace.LogEnter("ToolbarHelper", "CustomToolbarInitialize");
            // following code ensures that toolbars cannot be moved or customized 
            tm.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            tm.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;

            // App styling must be on for the style library and style set chosen below to apply to
            // this manager.
            tm.UseAppStyling = true;

            // set the theme that we are using for our application
            tm.StyleLibraryName = StyleConstants.NEWSTYLESET;
            tm.StyleSetName = "ULTRATOOLBARMAN_TRANSPARENT_MENU";

            // Image sizes scale from 32 pixels for large and 24 for small by the DPI factor, and
            // the int cast truncates. A factor of 1.25 gives 40 and 30, and a factor of 1.1 gives
            // 35 and 26.
            float factor = DpiHelper.GetScaleFactor(true);
            int size = (int)(32 * factor);

            // Increase the larger image size
            tm.ImageSizeLarge = new Size(size, size);

            // Increase the smaller image size
            size = (int)(24 * factor);
            tm.ImageSizeSmall = new Size(size, size);

            // Increase the spacing between tools
            tm.ToolbarSettings.ToolSpacing = 1;

            // Cancelling both events keeps the customize dialog and the toolbar list dropdown from
            // opening, alongside the disabled floating and customizing settings above.
            tm.BeforeDisplayCustomizeDialog += (s, e) => { e.Cancel = true; };
            tm.BeforeToolbarListDropdown += (s, e) => { e.Cancel = true; };

            CustomizeToolbarManagerResources(tm);
        }

        /// <summary>
        /// Customize toolbar manager resources
        /// </summary>
        /// <param name="tm">Toolbar manager</param>
        /// <remarks>
        /// The resource in question is the ToolTip that appears when hovering mouse over toolbar dropdown button
        /// If it's not empty and the toolbar is not customizable - the app will crash
        /// </remarks>
        private static void CustomizeToolbarManagerResources(UltraToolbarsManager tm)
        {
            Trace.LogEnter("ToolbarHelper", "CustomizeToolbarManagerResources");
            // The string is set through the static Customizer and not through tm, so it applies to
            // every toolbar manager in the application that reads this resource, and it stays in
            // effect after the call.
            Infragistics.Win.UltraWinToolbars.Resources.Customizer.SetCustomizedString("QuickCustomizeToolTipXP", string.Empty);
        }
        #endregion
    }
}
