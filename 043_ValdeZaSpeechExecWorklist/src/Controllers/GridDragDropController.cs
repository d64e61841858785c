/*
 * Links one FileListGrid at a time to drag and drop. attachControl subscribes to the grid's
 * SelectionDrag and ValidFilesDragDropped events after detaching any earlier grid. An outgoing
 * drag packages the selected file specs. A drop takes the folder selected in the tree as its
 * target, filters the dropped names and hands them to DictCopyHelper. The two denied type arrays
 * are set from outside and checked at both ends; a null array denies nothing, but a missing folder
 * node is always denied.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controls;
using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    /// <summary>
    /// Drag and drop on the file grid: the selected dictations are dragged out as files (not from the denied
    /// folders), and files dropped on the grid are copied or moved into the folder it shows (not into the denied
    /// folders).
    /// </summary>
    internal sealed class GridDragDropController : DragDropController
    {
        private static readonly GridDragDropController s_instance = new GridDragDropController();

        /// <summary>
        /// The grid attached now; null after detachGrid.
        /// </summary>
        private FileListGrid m_grid;

        private GridDragDropController()
        {
        }

        internal static GridDragDropController I => s_instance;

        internal Type[] DeniedSourceFolderTypes { get; set; }

        internal Type[] DeniedTargetFolderTypes { get; set; }

        internal void attachControl(FileListGrid grid)
        {
            // Detaching first keeps handlers from piling up when the same grid or another one is
            // attached again.
            detachGrid();
            m_grid = grid;
            grid.AllowDrop = true;
            grid.ValidFilesDragDropped += grid_ValidFilesDragDropped;
            grid.SelectionDrag += grid_SelectionDrag;
        }

        internal void detachGrid()
        {
            if (m_grid != null)
            {
                m_grid.ValidFilesDragDropped -= grid_ValidFilesDragDropped;
                m_grid.SelectionDrag -= grid_SelectionDrag;
            }
            m_grid = null;
        }

        private static bool isDenied(Type[] types, FolderNodeBase node)
        {
            // Types are matched with DeniedFolderTypeComparer rather than plain Type equality.
            return node == null || (types != null && types.Contains(node.GetType(), new DeniedFolderTypeComparer()));
        }

        private void grid_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var files = FileListController.Instance.SelectedDictationFileSpecs;
            if (files.Length == 0 || isDenied(DeniedSourceFolderTypes, FolderTreeController.SelectedFolderNode))
            {
                e.Cancel = true;
                return;
            }
            var data = new DataObject();
            // FileDrop carries the paths that any drop target can read; the second entry, holding
            // its own format name as data, marks the drag as coming from the worklist.
            data.SetData(DataFormats.FileDrop, files);
            data.SetData(CopyPasteController.CFSTR_SE_CLIPBOARDFORMAT, CopyPasteController.CFSTR_SE_CLIPBOARDFORMAT);
            // DoDragDrop does not return until the drag ends, and it offers both copy and move so
            // the drop target can choose.
            m_grid.DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void grid_ValidFilesDragDropped(string[] fileNames, bool deleteSourceFiles, bool bFromOutside)
        {
            Trace.LogEnter("GridDragDropController", "grid_ValidFilesDragDropped", "{0}, {1}", deleteSourceFiles, bFromOutside);
            // The drop can arrive off the UI thread; Invoke reruns this method on the grid's
            // thread and waits for it to finish.
            if (m_grid != null && m_grid.InvokeRequired)
            {
                m_grid.Invoke(new ValidFileSetDragDroppedHandler(grid_ValidFilesDragDropped), fileNames, deleteSourceFiles, bFromOutside);
                return;
            }

            // Only a physical folder selected in the tree can receive files; dropping on any other
            // node does nothing.
            var folder = FolderTreeController.SelectedFolderNode as PhysFolderNode;
            if (folder == null || isDenied(DeniedTargetFolderTypes, folder))
            {
                return;
            }
            fileNames = excludeSpecialInstructionFiles(fileNames);
            if (deleteSourceFiles)
            {
                // For a move, only files the current user may delete are kept, so the others are
                // neither copied nor moved.
                fileNames = DictContWrapper.getDeletableDictForCurrentUser(fileNames);
            }
            // Filtering can empty the list, and then the drop ends silently.
            if (fileNames.Length == 0)
            {
                return;
            }
            if (!DirectoryHelper.isPathAccessible(folder.FolderPath))
            {
                FormManager.MsgBox(string.Format(WLStrings.MESSAGE_WARNING_FILE_OPERATION_DESTINATION_FOLDER_UNAVAILABLE, folder.FolderPath), WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC);
                return;
            }
            // Files from outside the worklist go through CopyDictationsFromOutside. Dictations
            // from the worklist go through copyDictations, with a moving or copying progress
            // title, and the view refreshes only once all copies are done.
            if (bFromOutside)
            {
                DictCopyHelper.CopyDictationsFromOutside(folder.FolderPath, fileNames, deleteSourceFiles, true);
            }
            else
            {
                DictCopyHelper.copyDictations(folder.FolderPath, fileNames, deleteSourceFiles, true,
                    deleteSourceFiles ? WLStrings.PROGRESS_TITLE_MOVING : WLStrings.PROGRESS_TITLE_COPYING,
                    true, false, enDictationState.UNKNOWN, enDictationRefreshMode.REFRESH_WHEN_ALL_COPIED);
            }
            // Row functions are evaluated again after the files arrive.
            FileListController.Instance.updateRowRelatedFunctionality();
        }
    }
}
