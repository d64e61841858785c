using System.Collections.Generic;
using System.Drawing;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    /// <summary>
    /// This class provides information for the SbrowseForFolderButton_FolderSelected event on the
    /// DSML Manager control. See: DSMLManagerRightPane.SbrowseForFolderButton_FolderSelected() and
    /// DSMLManagerControl.LocationsGeneral_SelectedFolder()
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class BrowseForFolderEventArgs
    {
        /// <summary>
        /// This is the constructor.
        /// </summary>
        /// <param name="existingPath">
        /// Set this to the current path for the button, so the user will see the "current" selection
        /// when the dialog is opened. Very important for IsArchiveFolder feature (true value).
        /// </param>
        public BrowseForFolderEventArgs(string existingPath)
        {
            // This constructor leaves ExcludedFolderTypes and ExcludedFolderPaths null, so
            // handlers must read null as "nothing excluded".
            Trace.LogEnter("BrowseForFolderEventArgs", "BrowseForFolderEventArgs", "{0}", existingPath);

            OldFolderPath = existingPath;
        }

        /// <summary>
        /// This is the overloaded constructor to be able to exclude Folder Types which should not be
        /// available to select in the Vista style folder browser (WPF)
        /// </summary>
        /// <param name="existingPath">The current path for the button, so the user will see the "current" selection when the dialog is opened.</param>
        /// <param name="excludedFolderTypes">List of excluded folder types</param>
        public BrowseForFolderEventArgs(string existingPath, List<FolderType> excludedFolderTypes)
        {
            Trace.LogEnter("BrowseForFolderEventArgs", "BrowseForFolderEventArgs", "{0}", existingPath);

            OldFolderPath = existingPath;
            // The caller's list is stored by reference, not copied, so later changes to it show
            // through this property.
            ExcludedFolderTypes = excludedFolderTypes;
        }

        /// <summary>
        /// This is the overloaded constructor to be able to exclude Folder Types and Paths which should not be
        /// available to select in the Vista style folder browser (WPF) or unavailable paths in Win32 folder browser
        /// </summary>
        /// <param name="existingPath">The current path for the button, so the user will see the "current" selection when the dialog is opened.</param>
        /// <param name="excludedFolderTypes">List of excluded folder types</param>
        /// <param name="excludedFolderPaths">List of excluded folder paths</param>
        public BrowseForFolderEventArgs(string existingPath, List<FolderType> excludedFolderTypes, List<string> excludedFolderPaths)
        {
            Trace.LogEnter("BrowseForFolderEventArgs", "BrowseForFolderEventArgs", "{0}", existingPath);

            OldFolderPath = existingPath;
            ExcludedFolderTypes = excludedFolderTypes;
            ExcludedFolderPaths = excludedFolderPaths;
        }

        /// <summary>
        /// Use this to EXCLUDE certain folder types, e.g. to prevent choosing a .Search folder for a
        /// collection type (i.e. you can only select Work, Archive, Albums).
        /// Valid values can be found in ValdeZa.SpeechExec.Common/IDs/FolderType.cs.
        /// If you need more than one type of folder to be EXCLUDED, declare a List[FolderType] object and
        /// add what you need.
        /// </summary>
        public List<FolderType> ExcludedFolderTypes
        {
            get;
            // These setters are protected, so only the constructors or subclasses fix the
            // exclusions and the starting path. Handlers can still change the lists' contents.
            protected set;
        }

        /// <summary>
        /// Use this to EXCLUDE certain folder paths that cannot be selected by Win32 dialog.
        /// </summary>
        public List<string> ExcludedFolderPaths 
        { 
            get; 
            protected set; 
        }

        /// <summary>
        /// This is the current folder selected when the button is first clicked on the DSML Manager Control.
        /// If the RootFolderPath doesn't contain this value, you can create a fake root.
        /// </summary>
        public string OldFolderPath
        {
            get;
            // Once constructed, only the dialog result in FolderPath changes; this starting value
            // stays as given.
            protected set;
        }

        /// <summary>
        /// This is where you can set the root folder for the browse dialog. It will be used when the button is clicked on the
        /// DSML Manager control if it's not null. Expansion will occur until the OldFolderPath is reached if it's a subfolder of the
        /// RootFolderPath.
        /// If existingPath is not a subdirectory of the root folder path, it will not be selected when the dialog opens.
        /// </summary>
        public string RootFolderPath
        {
            get;
            set;
        }

        /// <summary>
        /// This is the display name of the root folder (appears at the top of the tree in Win32, is alone in the top of the tree in WPF)
        /// </summary>
        public string RootFolderDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// This is the image that will be used for the Root Folder.
        /// </summary>
        public Image RootFolderImage
        {
            get;
            set;
        }

        /// <summary>
        /// This is the path of the folder that the user has selected.
        /// </summary>
        public string FolderPath
        {
            // Handlers write the chosen folder here. It starts out null until something sets it.
            get;
            set;
        }

        /// <summary>
        /// This is the display name of the default root folder.
        /// </summary>
        public string FolderDisplayName
        {
            get;
            set;
        }

        /// <summary>
        /// This is the image of the default root folder.
        /// </summary>
        public Image FolderImage
        {
            get;
            set;
        }

        /// <summary>
        /// This is the flag that will prevent the Browse for Folder dialog from showing.
        /// </summary>
        public bool Cancel
        {
            // Defaults to false, so the dialog shows unless a handler opts out.
            get;
            set;
        }

        /// <summary>
        /// This value should only be used in special circumstances, such as when we're selecting an archive folder.
        /// In that scenario, the root folder is set to be the .Archive Work folder (if not already), and the OldFolderPath is set to
        /// the ArchiveFolderPath (either the default folder, or what user has previously selected). This means that the tree will expand to the previous archive
        /// folder choice, regardless of where it is set in the Work folders.
        /// </summary>
        public bool IsArchiveFolder
        {
            // Defaults to false. When it is true, the constructor's existingPath should be the
            // archive path, so the tree opens at the previous archive choice.
            get;
            set;
        }

        /// <summary>
        /// Enables/Disables the button for creating new folders
        /// </summary>
        public bool IsSubfolderCreationEnabled
        {
            get;
            set;
        }
    } // end of ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses class BrowseForFolderEventArgs
}
