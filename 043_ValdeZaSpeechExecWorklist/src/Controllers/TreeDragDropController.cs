/*
 * Singleton that prepares worklist trees for file drag and drop and copies or moves dropped
 * dictations into the target folder. attachControl sets the allowed extensions and the folder
 * types that refuse drops, then subscribes tree_ValidFilesDragDropped. That handler moves to the
 * UI thread, filters the file list, checks that the destination folder is reachable, and hands the
 * work to DictCopyHelper. The instance is created by the static constructor through Initialize.
 */
using ValdeZa.SpeechExec.Worklist.Controls;
using System;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal class TreeDragDropController : DragDropController
    {
        //
        // singleton members
        //
        private static TreeDragDropController m_instance;

        protected TreeDragDropController()
        {
            Trace.LogEnter("TreeDragDropController", "TreeDragDropController");
        }

        static TreeDragDropController()
        {
            Initialize();
        }
        /// <summary>
        /// Handles files that can be dropped to tree control.
        /// </summary>
        /// <param name="tree">Tree control sender.</param>
        /// <param name="fileNames">File list to be handled.</param>
        private void tree_ValidFilesDragDropped(Controls.WorklistTree tree, Controls.Treenodes.FolderNodeBase folder, 
            string[] fileNames, bool deleteSourceFiles, bool bFromOutside)
        {
            Trace.LogEnter("TreeDragDropController", "tree_ValidFilesDragDropped", "{0}, {1}", deleteSourceFiles, bFromOutside);
            if (FormManager.I.WLMain.InvokeRequired)
            {
                // The check is made on the main form, but the synchronous Invoke goes through the
                // tree. It re-enters this method on the UI thread with the same arguments.
                tree.Invoke(new ValidFilesDragDroppedHandler(tree_ValidFilesDragDropped), tree, folder, fileNames, deleteSourceFiles, bFromOutside);
                return;
            }
            // Special instruction files are removed first. For a move, the list is then reduced to
            // dictations the current user may delete; if nothing remains, the method returns
            // without a message.
            fileNames = excludeSpecialInstructionFiles(fileNames);
            if (deleteSourceFiles)
            {
                fileNames = DictContWrapper.getDeletableDictForCurrentUser(fileNames);
            }
            if (fileNames.Length == 0)
            {
                return;
            }
            // The cast requires the target to be a PhysFolderNode; any other node type throws
            // InvalidCastException.
            string sFolder = ((PhysFolderNode)folder).FolderPath;
            if (!DirectoryHelper.isPathAccessible(sFolder))
            {
                FormManager.MsgBox(string.Format(WLStrings.MESSAGE_WARNING_FILE_OPERATION_DESTINATION_FOLDER_UNAVAILABLE, sFolder), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                return;
            }
            // Drops from outside the application use CopyDictationsFromOutside. Internal drops use
            // copyDictations with a moving or copying progress title and refresh only once all
            // files are copied, then update the row-related functionality.
            if (bFromOutside)
            {
                DictCopyHelper.CopyDictationsFromOutside(sFolder, fileNames, deleteSourceFiles, true);
            }
            else
            {
                DictCopyHelper.copyDictations(sFolder, fileNames, deleteSourceFiles, true,
                    (deleteSourceFiles) ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING,
                    true, false, DictController.enDictationState.UNKNOWN, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);
                FileListController.Instance.updateRowRelatedFunctionality();
            }
        }

        internal void attachControl(Controls.WorklistTree tree)
        {
            Trace.LogEnter("TreeDragDropController", "attachControl");
            tree.AllowedDraggableExtensions = ExtensionConstants.MediaExtensions;
            // Drops onto virtual, outbox and sent-items folders are refused by the tree.
            tree.DisabledDropFolderTypes = new Type[] { typeof(VirtualFolderNode), typeof(OutboxFolderNode), typeof(SentItemsFolderNode) };
            tree.ValidFilesDragDropped += new ValidFilesDragDroppedHandler(tree_ValidFilesDragDropped);
        }
        private static void Initialize()
        {
            Trace.LogEnter("TreeDragDropController", "Initialize");
            if (m_instance == null)
            {
                m_instance = new TreeDragDropController();
            }
        }
        /// <summary>
        /// Gets this singleton object.
        /// </summary>
        internal static TreeDragDropController I
        {
            get
            {
                return m_instance;
            }
        }
    }
}
