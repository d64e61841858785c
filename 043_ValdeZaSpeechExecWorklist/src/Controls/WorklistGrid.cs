namespace ValdeZa.SpeechExec.Worklist.Controls
{
    using DSFILELIST = ValdeZa.SpeechExec.Worklist.Controllers.DSFILELIST;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTree;
    using ValdeZa.SpeechExec.Common.IDs;
    using ValdeZa.SpeechExec.Common;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.Core.UI;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using ValdeZa.SpeechExec.UICommon.UIHelper;
    using ValdeZa.SpeechExec.Worklist.Controllers;
    using ValdeZa.SpeechExec.Worklist.Controls.Treenodes;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    #region WorklistGrid class

    /// <summary>
    /// Grid over the dictation file list. It never lets the user delete rows, and it can save and
    /// restore its scroll position by file spec.
    /// </summary>
    public class WorklistGrid : ExecUltraGrid
    {
        protected delegate void DelInitializeLayout(InitializeLayoutEventArgs e);

        #region Constructors
        public WorklistGrid()
        {
            Trace.LogEnter("WorklistGrid", "WorklistGrid");

            base.GridLinesVisible = false;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// After each selection change the last selected cell becomes the active cell. When nothing
        /// is selected the active cell stays as it was.
        /// </summary>
        protected override void OnAfterSelectChange(AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("WorklistGrid", "OnAfterSelectChange");
            base.OnAfterSelectChange(e);
            if (Selected.Cells.Count > 0)
            {
                // With several cells selected, this activates the one added last, so keyboard
                // navigation continues from the end of the selection.
                Selected.Cells[Selected.Cells.Count - 1].Activate();
            }
        }

        /// <summary>
        /// Every row deletion started through the grid is cancelled, and no confirmation prompt is
        /// shown. Rows can only go away when the bound data changes.
        /// </summary>
        protected override void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter("WorklistGrid", "OnBeforeRowsDeleted"); 
            // The prompt is switched off first so the user is never asked about a deletion that is
            // about to be cancelled anyway.
            e.DisplayPromptMsg = false;
            e.Cancel = true;
            // The base handler runs last, so subscribers to BeforeRowsDeleted already receive the
            // cancelled arguments.
            base.OnBeforeRowsDeleted(e);
        }
        #endregion Event Handlers

        #region Properties

        /// <summary>
        /// Returns the filespec for the first row in the grid, 
        /// or an empty string if there are no rows in the grid
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FirstVisibleRowFileSpec
        {
            get
            {
                try
                {
                    // This reads the top row of the first scroll region only. An empty grid, or a
                    // top row that is not a dictation row, falls through to the catch or to the
                    // empty string.
                    UltraGridRow firstRow = base.DisplayLayout.RowScrollRegions[0].FirstRow;
                    DSFILELIST.DICTATIONRow dictationRow = base.getDataRowOfGridRow(firstRow) as DSFILELIST.DICTATIONRow;

                    // A deleted DataRow throws when its columns are read, so its file spec is
                    // never taken.
                    return (dictationRow != null && dictationRow.RowState != DataRowState.Deleted) ? dictationRow.FILESPEC : "";
                }
                catch
                {
                    // Any failure gives the same result as an empty grid, so callers only ever
                    // have to handle an empty string.
                    return "";
                }
            }

            // The first non-deleted row whose file spec matches, ignoring case, is scrolled to the
            // top. An empty, null or unknown file spec leaves the scroll position unchanged.
            set
            {
                UltraGridRow foundRow = null;

                // This walks only the top-level rows in display order. If two rows share a file
                // spec, the first one wins.
                foreach (UltraGridRow row in base.Rows)
                {
                    DSFILELIST.DICTATIONRow dictationRow = null;
                    if (row != null)
                    {
                        dictationRow = base.getDataRowOfGridRow(row) as DSFILELIST.DICTATIONRow;
                        if ((dictationRow != null) && (dictationRow.RowState != DataRowState.Deleted) && 
                            (StringHelper.compare(dictationRow.FILESPEC, value, true) == true))
                        {
                            foundRow = row;
                            break;
                        }
                    }
                }
                if (foundRow != null)
                {
                    // Setting FirstRow scrolls the grid. It does not select or activate the row.
                    base.DisplayLayout.RowScrollRegions[0].FirstRow = foundRow;
                }
            }
        } // FirstVisibleRow

        #endregion

        #region Public Methods

        /// <summary>
        /// Both public overloads forward to the object overload, so a DataSet and a DataView are
        /// bound the same way.
        /// </summary>
        internal virtual void setDS(DataSet ds)
        {
            Trace.LogEnter("WorklistGrid", "setDS");
            setDS((object)ds);
        }

        internal virtual void setDS(DataView dv)
        {
            Trace.LogEnter("WorklistGrid", "setDS");
            setDS((object)dv);
        }

        /// <summary>
        /// Replaces the grid's data source. Any failure is logged and swallowed, so the grid can
        /// end up empty or keep its old binding without the caller knowing.
        /// </summary>
        protected virtual void setDS(object newDataSource)
        {
            Trace.LogEnter("WorklistGrid", "setDS");
            // Very important: Otherwise, the back end and the front end are disjoint.
            try
            {
                // Selected rows still point into the old data, so the selection is cleared before
                // rebinding.
                GridHelper.clearSelectionRowsFast(this);

                // Setting up the datasource takes about 5-7secs to perform.randomly
                // this will skip the paint till Endupdate is executed.
                BeginUpdate();
                DataBindings.Clear();
                // Setting the source to null first forces a full rebind, even when the same object
                // is passed in again.
                DataSource = null;
                DataSource = newDataSource;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
            finally
            {
                // EndUpdate sits in finally so painting always resumes, even after a failed bind.
                // Without it the grid would stay frozen.
                EndUpdate();
            }
        }

        
        #endregion Public Methods
    }



    #endregion // WorklistGrid class

    #region WorklistTree class

    /// <summary>
    /// Folder tree for the worklist. It accepts dropped audio files, checks them by extension and
    /// by destination folder, and passes valid drops on through ValidFilesDragDropped.
    /// </summary>
    public class WorklistTree : ValdeZa.SpeechExec.UICommon.Controls.ExecUltraTree
    {
        #region Instance Variables

        /// <summary>
        /// This is the node currently underlined as the drop target. ResetPreviousNode removes the
        /// underline but does not clear this field.
        /// </summary>
        private FolderNodeBase m_previousNode;
        private string m_sLastSelectedNodeKey = "";
        private string[] m_allowedDraggableExtensions;
        private Type[] m_disabledFolderTypes;
        /// <summary>
        /// This is set in DragEnter only when every dragged file comes from the same directory.
        /// DragOver then refuses drops onto that directory. It stays null when the files come from
        /// mixed directories.
        /// </summary>
        private string m_disabledFolderPath;
        #endregion Instance Variables

        #region Event Declarations

        internal event ValidFilesDragDroppedHandler ValidFilesDragDropped;

        #endregion Event Declarations

        #region Constructor & Destructor
        //--------------------------------------------------------------------
        // WorklistTree
        //--------------------------------------------------------------------
        public WorklistTree()
        {
            Trace.LogEnter("WorklistTree", "WorklistTree");
            // DesignMode is always false inside a constructor, because no site has been assigned
            // yet. So in practice Initialize always runs.
            if(this.DesignMode == true)
            {
                return;
            }
            Initialize();
        }
        #endregion Constructor & Destructor

        #region Properties

        //------------------------------------------------------------------------------
        // Name: AllowedDraggableExtensions
        // Access: Internal
        // Parameters: N/A
        // Returns: string[] with strings representing the extensions of files that are allowed
        // to be dropped in the tree or an empty array if no files are allowed
        // Description: Getter and setter of the array containing the file extensions of the files that can be dragged and dropped 
        // on the tree
        //-------------------------------------------------------------------------------
        internal string[] AllowedDraggableExtensions
        {
            get
            {
                return this.m_allowedDraggableExtensions;
            }
            // Null is stored as an empty array. The tree then accepts no dropped files and loops
            // over the array never meet null.
            set
            {
                if(value != null)
                {
                    this.m_allowedDraggableExtensions = value;
                }
                else
                {
                    this.m_allowedDraggableExtensions = new string[0];
                }
            }
        }

        //------------------------------------------------------------------------------
        // Name: DisabledDropFolderTypes
        // Access: Internal
        // Parameters: N/A
        // Returns: Type[] with the types of the folders that the items in the tree cannot be copied or moved into.
        // Description: Getter and setter of the types of the folders that the items in the tree cannot be copied or moved into.
        //-------------------------------------------------------------------------------
        internal Type[] DisabledDropFolderTypes
        {
            get
            {
                return this.m_disabledFolderTypes;
            }
            // Null is stored as an empty array, which means no folder type is disabled for
            // dropping.
            set
            {
                if(value != null)
                {
                    this.m_disabledFolderTypes = value;
                }
                else
                {
                    this.m_disabledFolderTypes = new Type[0];
                }
            }
        }

        //------------------------------------------------------------------------------
        // Name: ActiveFolderNode
        // Access: Internal 
        // Parameters: N/A
        // Returns: FolderNodeBase with the currently active folder in the tree or null
        // if thre is no active node
        // Description: FolderNodeBase with the currently active folder in the tree or null
        // if thre is no active node
        //-------------------------------------------------------------------------------
        internal FolderNodeBase ActiveFolderNode
        {
            get
            {
                return this.ActiveNode as FolderNodeBase;
            }
        }

        //------------------------------------------------------------------------------
        // Name: SelectedFolderNode
        // Access: Internal 
        // Parameters: N/A
        // Returns: FolderNodeBase with the currently selected folder in the tree or null
        // if there is no selected folder
        // Description: FolderNodeBase with the currently selected folder in the tree or null
        // if there is no selected folder
        //-------------------------------------------------------------------------------
        internal FolderNodeBase SelectedFolderNode
        {
            get
            {
                return this.SelectedNode as FolderNodeBase;
            }
        }

        //------------------------------------------------------------------------------
        // Name: LastSelectedNodeKey
        // Access: Internal 
        // Parameters: N/A
        // Returns: string
        // Description: Key of the last node selected. This key does not point to the node selected
        // when clicking 'restore' but to the one selected before the clicking the restore button was applied
        //-------------------------------------------------------------------------------
        new internal string LastSelectedNodeKey
        {
            get
            {
                return this.m_sLastSelectedNodeKey;
            }
        }

        #endregion Properties

        #region Public Methods

        //------------------------------------------------------------------------------
        // Name: OnValidFileDragDropped
        // Access: Internal
        // Parameters: FolderNodeBase folder; string[] draggedFileName; bool deleteSourceFiles 
        // which is false when we copy and true when we move files; bool bFromOutside
        // Returns: N/A
        // Description: function to be called when a valid file has been dragged and dropped onto the 
        // tree and the function will raise the corresponding event asynchronously
        //-------------------------------------------------------------------------------
        internal void OnValidFileDragDropped(FolderNodeBase folder, string[] draggedFileName, bool deleteSourceFiles, bool bFromOutside)
        {
            Trace.LogEnter("WorklistTree", "OnValidFileDragDropped", "{0}, {1}", 
                deleteSourceFiles, bFromOutside);
            if(this.ValidFilesDragDropped != null)
            {
                this.ValidFilesDragDropped.BeginInvoke(this, folder, draggedFileName, 
                    deleteSourceFiles, bFromOutside, null, null);
            }
        }

        #endregion Public Methods

        #region Private Methods

        //------------------------------------------------------------------------------
        // Name: Initialize
        // Access: Internal
        // Parameters: N/A
        // Returns: N/A
        // Description: Function constructor of the WorklistTree's common members to be called from the 
        // constructors
        //-------------------------------------------------------------------------------
        internal void Initialize()
        {
            Trace.LogEnter("WorklistTree", "Initialize");
            // Both arrays start empty, so no file is accepted until allowed extensions are
            // assigned.
            this.m_allowedDraggableExtensions = new string[0];
            this.m_disabledFolderTypes = new Type[0];
            
            this.AllowDrop = true;

            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WorklistTree_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.WorklistTree_DragOver);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.WorklistTree_DragEnter);
            this.DragLeave += new System.EventHandler(this.WorklistTree_DragLeave);
            this.UseAppStyling = true;
            // The appearance comes from an application style library looked up by these names.
            this.StyleLibraryName = "NEWSTYLESET";
            this.StyleSetName = "ULTRATREE";
        }

        //------------------------------------------------------------------------------
        // Name: addRootNode
        // Access: Internal
        // Parameters: FolderNodeBase newNode: node to add
        // Returns: true if the node was added, false otherwise
        // Description: Adds a root node to the tree
        //-------------------------------------------------------------------------------
        internal bool addRootNode(FolderNodeBase newNode, bool? doesFolderExist) 
        {
            Trace.LogEnter("WorklistTree", "addRootNode");

            try
            {
                Nodes.Add(newNode);
                newNode.refreshInfo(doesFolderExist);
                return true;
            }
            catch
            {
                return false;
            }
        }

        //------------------------------------------------------------------------------
        // Name: GetNodeByKey
        // Access: Internal
        // Parameters: string sKey: key of the node to get
        // Returns: node
        // Description: Returns the node of the given key as FolderNodeBase
        //-------------------------------------------------------------------------------
        internal virtual FolderNodeBase GetNodeByKey(string sKey)
        {
            Trace.LogEnter("WorklistTree", "GetNodeByKey", "{0}", sKey);
            return base.GetNodeByKey(sKey) as FolderNodeBase;
        }

        //------------------------------------------------------------------------------
        // Name: GetRootNodesByFolderType
        // Access: Internal
        // Parameters: FolderType folderType: the folder type
        // Returns: Array of FolderNodeBase objects
        // Description: Gets the root folder nodes of the requested type, visible or
        // not visible.
        //-------------------------------------------------------------------------------
        internal virtual FolderNodeBase[] GetRootNodesByFolderType(FolderType folderType)
        {
            Trace.LogEnter("WorklistTree", "GetRootNodesByFolderType");
            return GetRootNodesByFolderType(folderType, false);
        }

        //------------------------------------------------------------------------------
        // Name: GetRootNodesByFolderType
        // Access: Internal
        // Parameters: FolderType folderType: the folder type
        // Returns: Array of FolderNodeBase objects
        // Description: Gets the root folder nodes of the requested type either visible
        // or not visible.
        //-------------------------------------------------------------------------------
        internal virtual FolderNodeBase[] GetRootNodesByFolderType(FolderType folderType, bool bVisibleOnly)
        {
            Trace.LogEnter("WorklistTree", "GetRootNodesByFolderType", "{0}", bVisibleOnly);
            FolderNodeBase rootFolder = null;
            ArrayList rootFolders = new ArrayList();

            // Only root nodes are checked; child folders are never returned.
            for(int i = 0; i < this.Nodes.Count; i++)
            {
                rootFolder = this.Nodes[i] as FolderNodeBase;
                if(rootFolder != null && rootFolder.FolderType == folderType)
                {
                    if(!bVisibleOnly || (bVisibleOnly && rootFolder.Visible))
                        rootFolders.Add(rootFolder);
                }

            }
            // When nothing matches, the result is an empty array, not null.
            return rootFolders.ToArray(typeof(FolderNodeBase)) as FolderNodeBase[];
        }

        //------------------------------------------------------------------------------
        // Name: IsDestFolderValid
        // Access: Private
        // Parameters: FolderNodeBase destFolder: given destination to be checked
        // Returns: true if destination is valid, false otherwise
        // Description: Returns true if the destination folder given to perform an action
        // between folders (copy,move) is not of a type disabled for dropping and false otherwise.
        //-------------------------------------------------------------------------------
        private bool IsDestFolderValid(FolderNodeBase destFolder)
        {
            Trace.LogEnter("WorklistTree", "IsDestFolderValid");

            // if node is disabled for drag & drop
            foreach(Type t in this.m_disabledFolderTypes)
                if(destFolder.GetType().Equals(t))
                    return false;

            return true;
        }

        //------------------------------------------------------------------------------
        // Name: IsDraggedFileValid
        // Access: Internal
        // Parameters: string draggedFileName: the filename of the file taken from the dropping event
        // Returns: TRUE if the file exists and its extension is allowed - FALSE otherwise
        // Description: Checks if a given file to be dragged and dropped is valid from the the extension point of view
        //-------------------------------------------------------------------------------
        internal bool IsDraggedFileValid(string draggedFileName)
        {
            Trace.LogEnter("WorklistTree", "IsDraggedFileValid", "{0}", draggedFileName);
            // GetExtension keeps the leading dot and is lowercased here. Allowed extensions
            // therefore need to be stored lowercase with the dot, for example ".dss".
            string sExtension = System.IO.Path.GetExtension(draggedFileName).ToLower();

            // A missing file is rejected even if its extension is allowed.
            if (DirectoryHelper.CommonFastFileExists(draggedFileName, Common.Enums.FileExistsCheckMethod.FileExists))
            {
                foreach (string sAllowedExtension in this.m_allowedDraggableExtensions)
                {
                    if (sExtension == sAllowedExtension)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        //------------------------------------------------------------------------------
        // Name: WorklistTree_DragDrop
        // Access: Private
        // Parameters: DragEventArgs e: arguments of the drop event to access the dragged data
        //			   object sender: source object in the drag and drop event
        // Returns: N/A
        // Description: Handler for the drop event of WorklistTree
        //-------------------------------------------------------------------------------
        private void WorklistTree_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Trace.LogEnter("WorklistTree", "WorklistTree_DragDrop");
            Point point = this.PointToClient(new Point(e.X, e.Y));

            // This cast throws if the node under the cursor is not a FolderNodeBase. A point over
            // empty space gives null.
            FolderNodeBase folder = (FolderNodeBase)this.GetNodeFromPoint(point);

            // The drop-target underline is removed whether or not the drop is accepted.
            this.ResetPreviousNode();

            if(folder != null)
            {
                string[] fileNameDragged;
                DataObject dataObject = e.Data as DataObject;

                fileNameDragged = DragDropController.getDroppedFileNames(dataObject);

                if(fileNameDragged != null)   
                {
                    //filter files (extension)
                    ArrayList validFiles = new ArrayList();
                    foreach(string fileNameString in fileNameDragged)
                    {
                        if(this.IsDraggedFileValid(fileNameString) == true)
                            validFiles.Add(fileNameString);
                    }

                    // Invalid files are dropped silently. If none are valid, nothing is raised at
                    // all.
                    if(validFiles.Count > 0)
                    {
                        string[] fileNameValidDragged = (string[])validFiles.ToArray
                            (typeof(System.String));
                        bool deleteSourceFiles = false;
                        // The drop effect chosen in DragOver decides between copy and move. Move
                        // means the source files are deleted.
                        if(e.Effect == DragDropEffects.Move)
                            deleteSourceFiles = true;

                        // Files that did not come from this application's own clipboard data are
                        // marked as coming from outside.
                        bool bFromOutside = !CopyPasteController.ClipboardDataComesFromSE(dataObject);
                        OnValidFileDragDropped(folder, fileNameValidDragged, deleteSourceFiles, bFromOutside);
                    }
                }
            }
        }

        //------------------------------------------------------------------------------
        // Name: ResetPreviousNode
        // Access: Private
        // Parameters: N/A
        // Returns: N/A
        // Description: Resets the previous node by removing its underline style
        //-------------------------------------------------------------------------------
        private void ResetPreviousNode()
        {
            Trace.LogEnter("WorklistTree", "ResetPreviousNode");
            if(this.m_previousNode != null)
                this.m_previousNode.Override.NodeAppearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.False;
        }

        //------------------------------------------------------------------------------
        // Name: WorklistTree_DragLeave
        // Access: Private
        // Parameters: object sender: object where drag has been originated from, EventArgs arguments of the event
        // but also not used (no information is extracted from these arguments)
        // Returns: N/A
        // Description: Method called when the event 'draggingleave' is raised
        //-------------------------------------------------------------------------------
        private void WorklistTree_DragLeave(object sender, EventArgs e)
        {
            Trace.LogEnter("WorklistTree", "WorklistTree_DragLeave");
            this.ResetPreviousNode();
        }

        //------------------------------------------------------------------------------
        // Name: WorklistTree_DragEnter
        // Access: Private
        // Parameters: DragEventArgs event arguments of the event 'draggingEnter' used for retrieving the data to drag
        // Returns: N/A
        // Description: Method called when the event 'draggingEnter' is raised
        //-------------------------------------------------------------------------------
        private void WorklistTree_DragEnter(object sender, DragEventArgs e)
        {
            Trace.LogEnter("WorklistTree", "WorklistTree_DragEnter");
            // Data with no file names gives null, and then no folder is disabled for dropping.
            string[] filenames = DragDropController.getDroppedFileNames(e.Data as DataObject);
            this.m_disabledFolderPath = null;
            if(filenames == null)
                return;
            string path = null;
            bool sameFolder = true;
            foreach(string filename in filenames)
            {
                // The first file's directory becomes the reference. All other directories are
                // compared ignoring case.
                if(path == null)
                {
                    path = DirectoryHelper.getDirectory(filename);
                }
                else if(path.ToLower() != DirectoryHelper.getDirectory(filename).ToLower())
                {
                    sameFolder = false;
                    break;
                }
            }
            if(sameFolder == true)
                this.m_disabledFolderPath = path;
        }

        //------------------------------------------------------------------------------
        // Name: WorklistTree_DragOver
        // Access: Private
        // Parameters: DragEventArgs e; event arguments of the event 'draggingOver' used for the position and the drop effect
        // Returns: N/A
        // Description: Method called when the event 'DraggingOver' is raised
        //-------------------------------------------------------------------------------
        private void WorklistTree_DragOver(object sender, DragEventArgs e)
        {
            Trace.LogEnter("WorklistTree", "WorklistTree_DragOver");
            Point point = this.PointToClient(new Point(e.X, e.Y));

            // The same cast as in DragDrop, with the same requirement that every node is a
            // FolderNodeBase.
            FolderNodeBase foldernode = (FolderNodeBase)this.GetNodeFromPoint(point);

            if(foldernode == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if(this.IsDestFolderValid(foldernode) == false)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            PhysFolderNode folderLocal = foldernode as PhysFolderNode;

            // Only physical folders whose directory exists can take a drop. Every other node type
            // gets no effect.
            if(folderLocal != null)
            {
                if(DirectoryHelper.directoryExistsWithTimeout(folderLocal.FolderPath))//exists
                {
                    if(this.m_disabledFolderPath != null)
                    {
                        System.IO.DirectoryInfo sourceInfo = new System.IO.DirectoryInfo(this.m_disabledFolderPath);
                        System.IO.DirectoryInfo destinationInfo = new System.IO.DirectoryInfo(folderLocal.FolderPath);
                        // Both paths are made full, given a trailing backslash and lowercased, so
                        // "C:\a" and "c:\A\" count as the same folder. Dropping files back into
                        // their own folder is refused.
                        if (DirectoryHelper.addMissingBackslash(sourceInfo.FullName).ToLower() ==
                            DirectoryHelper.addMissingBackslash(destinationInfo.FullName).ToLower())
                        {
                            e.Effect = DragDropEffects.None;
                            this.ResetPreviousNode();
                            return;
                        }
                    }
                    // The old underline is cleared before the new target is marked, so at most one
                    // node is underlined.
                    this.ResetPreviousNode();
                    this.m_previousNode = foldernode;
                    this.m_previousNode.Override.NodeAppearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
                    // Holding only Alt gives a copy; any other modifier state, including Alt
                    // combined with another key, gives a move.
                    e.Effect = ((Control.ModifierKeys == Keys.Alt) ? DragDropEffects.Copy : DragDropEffects.Move);
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                    this.ResetPreviousNode();
                }
                return;
            }
            e.Effect = DragDropEffects.None;
        this.ResetPreviousNode();
        }
        #endregion Private Methods
        
        #region Tree overrides

        protected override void OnEnter(EventArgs e)
        {
            Trace.LogEnter("WorklistTree", "OnEnter");
            base.OnEnter(e);
            // The selection is shown in full highlight colours only while the tree has focus.
            // OnLeave dims it.
            this.Override.SelectedNodeAppearance.BackColor =
                SystemColors.Highlight;
            this.Override.SelectedNodeAppearance.ForeColor =
                SystemColors.HighlightText;
        }

        protected override void OnLeave(EventArgs e)
        {
            Trace.LogEnter("WorklistTree", "OnLeave");
            base.OnLeave(e);
            this.Override.SelectedNodeAppearance.BackColor = 
                SystemColors.ControlLight;
            this.Override.SelectedNodeAppearance.ForeColor = 
                SystemColors.ControlText;
        }

        protected override void OnAfterSelect(SelectEventArgs e)
        {
            Trace.LogEnter("WorklistTree", "OnAfterSelect");
            if (e.NewSelections.Count > 0)
            {
                
                // The first newly selected node also becomes the active node, so ActiveFolderNode
                // and SelectedFolderNode stay in step.
                this.ActiveNode = e.NewSelections[0];
                this.m_sLastSelectedNodeKey = e.NewSelections[0].Key;

            }

            base.OnAfterSelect(e);

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint exceptions are logged and swallowed, so one bad paint does not take the
            // control down. That part of the control may then be left unpainted.
            try
            {
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                Trace.LogError("WorklistTree.OnPaint: " + ex, null);
            }
        }

        #endregion
    }
    #endregion // WorklistTree class
}
