/*
 * Puts file paths on the Windows clipboard and pastes clipboard files into the folder selected in
 * the folder tree. Copy and Cut store a file-drop list, a four-byte "Preferred DropEffect" stream
 * and a private format tag. Paste checks the target folder and the clipboard, then filters the
 * files. It reads the effect byte back to choose between moving and copying, and uses the tag to
 * choose between the internal and the outside copy helpers. The single instance is reached through
 * I, and Initialize must supply the allowed extensions first because the list starts empty and no
 * file passes validation until it is filled. UpdateTreeRelatedOperations reuses the same checks to
 * enable or disable the Copy, Cut and Paste menu entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DPM;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// This class controlls all copy and paste related operations
    /// </summary>
    internal class CopyPasteController
    {
        #region -Constants-

        /// <summary>
        /// The format name is also stored as the format's own value, so ClipboardDataComesFromSE
        /// can recognise the data by comparing the stored string with this name.
        /// </summary>
        internal const string CFSTR_SE_CLIPBOARDFORMAT = "SpeechExec ClipboardFormat";

        /// <summary>
        /// Written as the first byte of the drop-effect stream and read back by
        /// GetClipboardOperation, where any first byte other than these two values yields
        /// ClipboardOperation.Other.
        /// </summary>
        internal const byte DROPEFFECT_COPY = 5;
        internal const byte DROPEFFECT_MOVE = 2;

        #endregion

        #region -Members-

        /// <summary>
        /// Created by the static constructor, so it exists before any caller uses I.
        /// </summary>
        private static CopyPasteController m_instance;

        /// <summary>
        /// IsFileValid lowercases the extension returned by Path.GetExtension, which includes the
        /// leading dot, and ArrayList.Contains compares strings exactly. Entries therefore only
        /// match when they are lowercase and start with a dot, for example ".dss".
        /// </summary>
        private ArrayList m_allowedExtensions;

        #endregion
        
        #region -Constructors-

        /// <summary>
        /// A static constructor runs once per type, so the null check always passes and exactly one
        /// instance is built.
        /// </summary>
        static CopyPasteController()
        {
            if (m_instance == null)
            {
                m_instance = new CopyPasteController();
            }
        }

        /// <summary>
        /// Starts with an empty extension list, so IsFileValid rejects every file until Initialize
        /// or the AllowedFileExtensions setter fills it.
        /// </summary>
        protected CopyPasteController()
        {
            Trace.LogEnter();
            m_allowedExtensions = new ArrayList();
        }

        #endregion

        #region -Methods-

        /// <summary>
        /// Replaces the whole extension list. Passing null leaves it empty.
        /// </summary>
        internal void Initialize(string[] allowedFileExtensions)
        {
            Trace.LogEnter();
            AllowedFileExtensions = allowedFileExtensions;
        }

        #region -Clipboard handling methods-

        /// <summary>
        /// Makes the Files, that are represented by the passed file name array
        /// the recent Clipboard elements
        /// </summary>
        internal void CutFilesToClipboard(string[] fileNames)
        {
            Trace.LogEnter();
            putCopyOrCutFilesDataToClipboard(fileNames, ClipboardOperation.Cut);
        }

        /// <summary>
        /// Clipboard failures are logged and swallowed, so callers never see an exception from
        /// here. Passing false means the clipboard content does not outlive the application.
        /// </summary>
        internal static void setClipboardDataObject(object data, bool bKeepDataInClipboardAfterAppExit)
        {
            Trace.LogEnter(bKeepDataInClipboardAfterAppExit);
            try
            {
                Clipboard.SetDataObject(data, bKeepDataInClipboardAfterAppExit);
            }
            catch(Exception e)
            {
                Trace.LogError(ValdeZa.SpeechExec.Common.Constants.StringConstants.ERR_CLIPBOARD_OPERATION_FAILED, null);
                Trace.LogError(e);
            }
        }

        /// <summary>
        /// Makes the Files, that are represented by the passed file name array
        /// the recent Clipboard elements
        /// </summary>
        internal void CopyFilesToClipboard(string[] fileNames)
        {
            Trace.LogEnter();
            putCopyOrCutFilesDataToClipboard(fileNames, ClipboardOperation.Copy);
        }

        /// <summary>
        /// Builds one data object carrying three formats, so that both other programs and this
        /// class can interpret the same clipboard content.
        /// </summary>
        private void putCopyOrCutFilesDataToClipboard(string[] fileNames, ClipboardOperation operation)
        {
            Trace.LogEnter();
            try
            {
                // An empty or null selection leaves the current clipboard content untouched.
                if (fileNames == null || fileNames.Length == 0)
                {
                    return;
                }

                System.Windows.Forms.DataObject myDataObject = new System.Windows.Forms.DataObject();

                // The standard file-drop format lets other programs, and GetPasteableFileNames,
                // read the plain path list.
                myDataObject.SetData(System.Windows.Forms.DataFormats.FileDrop, fileNames);

                byte effect = (operation == ClipboardOperation.Copy) ? DROPEFFECT_COPY : DROPEFFECT_MOVE;

                // The effect is stored as a four-byte value with the effect in the first byte. For
                // example, Cut writes {2,0,0,0}, which GetClipboardOperation later maps back to
                // Cut.
                MemoryStream dropEffect = new MemoryStream(new byte[] { effect, 0, 0, 0 });
                myDataObject.SetData("Preferred DropEffect", dropEffect);

                // Marks the data as produced by this class. The paste path then uses the internal
                // dictation copy instead of the outside-file import.
                myDataObject.SetData(CFSTR_SE_CLIPBOARDFORMAT, CFSTR_SE_CLIPBOARDFORMAT);

                setClipboardDataObject(myDataObject, false);

            }
            catch(Exception e)
            {
                Trace.LogError(ValdeZa.SpeechExec.Common.Constants.StringConstants.ERR_CLIPBOARD_OPERATION_FAILED, null);
                Trace.LogError(e);
            }
        }

        #endregion

        #region - Paste related methods -

        /// <summary>
        /// Does nothing, and shows no message, unless the selected folder accepts pastes and at
        /// least one clipboard file exists with an allowed extension. A message appears only when
        /// the destination path is not accessible.
        /// </summary>
        internal void PasteFilesFromClipboard()
        {
            Trace.LogEnter();
            
            if (IsCurrentFolderValidForPaste() && HasValidClipboardData())
            {
                string[] filesToCopy = GetPasteableFileNames();
                string destinationFolderPath = GetCurrentFolderPath();

                // From here on the file list is in sorted order, and files rejected by
                // GetOutSpokenInstructionFiles are gone.
                filesToCopy = GetOutSpokenInstructionFiles(filesToCopy);

                // The list can become empty after filtering, for example when every clipboard file
                // already lives in the destination folder, and then nothing is pasted.
                if (filesToCopy.Length != 0 && !string.IsNullOrEmpty(destinationFolderPath))
                {
                    if (DirectoryHelper.isPathAccessible(destinationFolderPath))
                    {
                        ClipboardOperation op = GetClipboardOperation();

                        // The clipboard is read again here rather than reusing the earlier reads,
                        // so the tag check and the file list come from separate reads.
                        bool isSEClipboardData = (ClipboardDataComesFromSE(Clipboard.GetDataObject() as System.Windows.Forms.DataObject));

                        switch (op)
                        {
                            case ClipboardOperation.Cut:
                                if (isSEClipboardData)
                                {
                                    // The Cut call differs from the Copy call below only in its
                                    // third argument and the progress title.
                                    DictCopyHelper.copyDictations(
                                        GetCurrentFolderPath(),
                                        filesToCopy,
                                        true,
                                        true,
                                        WLStrings.PROGRESS_TITLE_MOVING,
                                        true,
                                        false,
                                        enDictationState.UNKNOWN,
                                        enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);
                                }
                                else
                                {
                                    // Files cut in another program are imported with the move flag
                                    // set.
                                    DictCopyHelper.CopyDictationsFromOutside(GetCurrentFolderPath(), filesToCopy, true, true);
                                }

                                //Remove the Move Effect from the clipboard
                                setClipboardDataObject("", false);
                                // Because the clipboard now holds no file drop, this refresh
                                // disables Paste, so a cut set cannot be pasted twice.
                                UpdateTreeRelatedOperations();
                                break;

                            case ClipboardOperation.Copy:
                                if (isSEClipboardData)
                                {
                                    DictCopyHelper.copyDictations(
                                        GetCurrentFolderPath(),
                                        filesToCopy,
                                        false,
                                        true,
                                        WLStrings.PROGRESS_TITLE_COPYING,
                                        true,
                                        false,
                                        enDictationState.UNKNOWN,
                                        enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);
                                }
                                else
                                {
                                    // Unlike Cut, Copy leaves the clipboard untouched, so the same
                                    // files can be pasted again elsewhere.
                                    DictCopyHelper.CopyDictationsFromOutside(GetCurrentFolderPath(), filesToCopy, false, true);
                                }
                                break;

                            // Clipboard data without a recognised drop effect, such as files
                            // copied by a program that sets none, is silently ignored.
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Reached when the folder existed during the validity check but is not
                        // accessible now.
                        FormManager.MsgBox(String.Format(WLStrings.MESSAGE_WARNING_FILE_OPERATION_DESTINATION_FOLDER_UNAVAILABLE, destinationFolderPath), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                    }
                }
            }           
        }

        /// <summary>
        /// Returns the Operation which is currently in the Clipboard
        /// </summary>
        private ClipboardOperation GetClipboardOperation()
        {
            // Any failure falls through to Other. This includes an unavailable clipboard, and a
            // drop-effect value that is not a MemoryStream, where the cast throws and the empty
            // catch absorbs it.
            Trace.LogEnter();

            try
            {
                System.Windows.Forms.DataObject dataObj = Clipboard.GetDataObject() as System.Windows.Forms.DataObject;
                if (dataObj != null)
                {
                    if (dataObj.GetDataPresent("Preferred DropEffect"))
                    {
                        MemoryStream dropEffect = (MemoryStream)dataObj.GetData("Preferred DropEffect");
                        byte[] effect = new byte[4];

                        // Only the first byte decides the result. For example, {5,0,0,0} gives
                        // Copy and {2,0,0,0} gives Cut.
                        dropEffect.Read(effect, 0, 4);
                        switch (effect[0])
                        {
                            case DROPEFFECT_MOVE:
                                return ClipboardOperation.Cut;
                            case DROPEFFECT_COPY:
                                return ClipboardOperation.Copy;
                            default:
                                break;
                        }
                    }
                }
            }
            catch
            {
            }

            return ClipboardOperation.Other;
        }

        internal static bool ClipboardDataComesFromSE(System.Windows.Forms.DataObject dataObj)
        {
            // The stored tag is trimmed and lowercased before the comparison, so " speechexec
            // clipboardformat " also counts as matching. A missing tag, a value that is not a
            // string, or an exception all give false.
            Trace.LogEnter();

            try
            {
                if (dataObj != null && dataObj != null && dataObj.GetDataPresent(CFSTR_SE_CLIPBOARDFORMAT))
                {
                    string spStr = dataObj.GetData(CFSTR_SE_CLIPBOARDFORMAT) as string;
                    if (!string.IsNullOrEmpty(spStr))
                    {
                        if (spStr.Trim().ToLower() == CFSTR_SE_CLIPBOARDFORMAT.Trim().ToLower())
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns all the files that are pastable from the ClipBoard
        /// </summary>
        private string[] GetPasteableFileNames()
        {
            // Returns an empty array, never null, when the clipboard is unreadable, holds no file
            // drop, or no physical folder is selected.
            Trace.LogEnter();
            System.Windows.Forms.DataObject dataObj = null;

            //Clipboard may not be available
            try
            {
                dataObj = Clipboard.GetDataObject() as System.Windows.Forms.DataObject;
            }
            catch(Exception e)
            {
                Trace.LogError(ValdeZa.SpeechExec.Common.Constants.StringConstants.ERR_CLIPBOARD_OPERATION_FAILED, null);
                Trace.LogError(e);
            }

            try
            {
                if (dataObj != null && dataObj.GetDataPresent(DataFormats.FileDrop))
                {
                    ArrayList validFiles = new ArrayList();

                    string[] filesInClipboard = dataObj.GetData(DataFormats.FileDrop) as string[];

                    string destinationFolderPath = GetCurrentFolderPath();

                    if (!string.IsNullOrEmpty(destinationFolderPath))
                    {

                        if (filesInClipboard != null)
                        {
                            foreach (string filePath in filesInClipboard)
                            {
                                // A file is kept when its extension is allowed and it is not
                                // already in the destination. Both directories are lowercased and
                                // given a trailing backslash, so "C:\Dict" and "c:\dict\" count as
                                // equal. Unlike HasValidClipboardData, this filter does not check
                                // that the file exists.
                                if (IsFileValid(filePath)
                                    && DirectoryHelper.addMissingBackslash(destinationFolderPath.ToLower()) !=
                                       DirectoryHelper.addMissingBackslash(DirectoryHelper.getDirectoryName(filePath).ToLower()))
                                {
                                    validFiles.Add(filePath);
                                }
                            }
                            return (string[])(validFiles.ToArray(typeof(string)));
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Trace.LogError(ValdeZa.SpeechExec.Common.Constants.StringConstants.ERR_CLIPBOARD_OPERATION_FAILED, null);
                Trace.LogError(e);
            }

            return new string[] { };
        }

        /// <summary>
        /// Returns the passed filepaths without the special instructions
        /// </summary>
        private string[] GetOutSpokenInstructionFiles(string[] filePaths)
        {
            // Sorts the paths, then walks them in order. A path is skipped when an earlier path
            // listed it as its special instruction file. A path whose dictation property object is
            // null is also dropped.
            Trace.LogEnter();

            ArrayList localList = new ArrayList();

            localList.AddRange(filePaths);
            localList.Sort();

            ArrayList outList = new ArrayList();
            ArrayList instructionList = new ArrayList();

            foreach (string filepath in localList)
            {
                // Instruction names are recorded only after their owner has been processed, and
                // Contains compares strings exactly. The skip therefore applies only when the
                // stored name matches the clipboard path text and sorts after its owner.
                if (!instructionList.Contains(filepath))
                {
                    IDictationProperty dp = DictContWrapper.getDictationPropertyObject(filepath);
                    if (dp != null)
                    {
                        if (dp.SpecialInstructionFileName != null && dp.SpecialInstructionFileName != "")
                        {
                            instructionList.Add(dp.SpecialInstructionFileName);
                        }
                        outList.Add(filepath);
                    }
                }
            }

            return (string[])outList.ToArray(typeof(string));
        }

        /// <summary>
        /// This method checks if the file has one of the allowed extensions
        /// </summary>
        private bool IsFileValid(string fileName)
        {
            Trace.LogEnter(fileName);

            // For "Report.DSS" the lookup key is ".dss", and a file without an extension is looked
            // up as an empty string.
            if (m_allowedExtensions.Contains((Path.GetExtension(fileName)).ToLower()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if clipboard has valid file drops
        /// </summary>
        internal bool HasValidClipboardData()
        {
            // Returns true as soon as one clipboard file both exists and has an allowed extension,
            // so mixed selections still enable Paste. The destination folder is not considered
            // here.
            Trace.LogEnter();

            System.Windows.Forms.IDataObject dataObject = null;

            try
            {
                dataObject = Clipboard.GetDataObject();
                if (dataObject != null && dataObject.GetDataPresent(DataFormats.FileDrop))
                {
                    bool bHasValidData = false;
                    string[] clipboardData = dataObject.GetData(DataFormats.FileDrop) as string[];
                    // If the file-drop data is not a string array, the null loop throws and the
                    // empty catch turns the result into false.
                    foreach (string filePath in clipboardData)
                    {
                        if (DirectoryHelper.CommonFastFileExists(filePath, FileExistsCheckMethod.FileExists) && IsFileValid(filePath))
                        {
                            bHasValidData = true;
                            break;
                        }
                    }

                    return bHasValidData;
                }
            }
            catch
            {
            }

            return false;
        }

        #endregion - Paste relaeted methods -

        #region -Auxiliary methods-

        private string GetCurrentFolderPath()
        {
            Trace.LogEnter();

            // Returns null when nothing is selected or the selection is not a physical folder
            // node. Callers treat that as no valid destination.
            PhysFolderNode actFolderNode = FolderTreeController.SelectedFolderNode as PhysFolderNode;
            if (actFolderNode != null)
            {
                return actFolderNode.FolderPath;
            }

            return null;
        }

        private bool IsCurrentFolderValidForPaste()
        {
            Trace.LogEnter();

            FolderNodeBase actFolderNode = FolderTreeController.SelectedFolderNode;
            if (actFolderNode != null)
            {
                // Denied types are matched with DeniedFolderTypeComparer rather than plain type
                // equality. A null array means no folder type is denied.
                if (	(DeniedTargetFolderTypes != null) && 
						(DeniedTargetFolderTypes.Contains(actFolderNode.GetType(), new DeniedFolderTypeComparer())))
                {
                    return false;
                }

                PhysFolderNode physFolderNode = actFolderNode as PhysFolderNode;
                // Besides not being denied, the target must be a physical folder whose directory
                // is confirmed to exist within the helper's timeout.
                if (physFolderNode != null && DirectoryHelper.directoryExistsWithTimeout(physFolderNode.FolderPath))
                {
                    return true;
                }
            }

            return false;
        }

        internal void UpdateTreeRelatedOperations()
        {
            Trace.LogEnter();

            // Copy and Cut are only ever disabled here and never re-enabled. Enabling them is left
            // to other code.
            if (	(DeniedSourceFolderTypes != null) && 
					(FolderTreeController.SelectedFolderNode != null) &&
					(DeniedSourceFolderTypes.Contains(FolderTreeController.SelectedFolderNode.GetType(), new DeniedFolderTypeComparer())))
            {
                FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_COPY);
                FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_CUT);
            }

            // Paste is recomputed on every call, so this method must run again after the clipboard
            // or the folder selection changes.
            if (HasValidClipboardData() && IsCurrentFolderValidForPaste())
            {
                FunctionalityController.enableFunctionality(FunctionalityID.MNU_EDIT_PASTE);
            }
            else
            {
                FunctionalityController.disableFunctionality(FunctionalityID.MNU_EDIT_PASTE);
            }
        }


        #endregion

        #endregion

        #region -Properties-

        /// <summary>
        /// Exposes the single instance created by the static constructor.
        /// </summary>
        internal static CopyPasteController I
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Folder node types whose selection disables Copy and Cut. Null means no restriction.
        /// </summary>
        internal System.Type[] DeniedSourceFolderTypes
        {
            get;
            set;
        }

        /// <summary>
        /// Folder node types that IsCurrentFolderValidForPaste refuses as paste targets. Null means
        /// no restriction.
        /// </summary>
        internal System.Type[] DeniedTargetFolderTypes
        {
            get;
            set;
        }

        internal string[] AllowedFileExtensions
        {
            get
            {
                // Returns a fresh array, so changing it does not alter the stored list.
                return (string[])m_allowedExtensions.ToArray(typeof(string));
            }

            set
            {
                // The setter replaces rather than appends, and null leaves the list empty, which
                // rejects every file.
                m_allowedExtensions.Clear();
                if (value != null)
                {
                    m_allowedExtensions.AddRange(value);
                }
            }
        }

        #endregion
    }
}
