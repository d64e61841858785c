/*
 * Describes moving a dictation to a main destination folder. It carries a flat-move flag, an
 * optional list of additional destination folders, and a flag for inheriting the destination
 * folder's file permissions. The three-argument constructor sets that last flag to false, and the
 * four-argument one overrides it afterwards. Clone rebuilds the folder list entry by entry, so the
 * copy shares neither the list nor its entries. AdditionalDestinationFolder pairs an enabled flag
 * with a path and cannot be changed after construction.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation
{
    /// <summary>
    /// Action descriping a move action
    /// </summary>
    [Serializable]
    public class MoveAction : Action
    {
        private string m_destFolderPath;
        private bool m_flatMove;
        private List<AdditionalDestinationFolder> m_additionalDestinationFolders;
        private bool m_InheritFilePermissionsOfDestinationFolder;

        public MoveAction(string destFolderPath, bool flatMove, List<AdditionalDestinationFolder> additionalDestinationFolders)
            : base(ActionType.MoveDictation)
        {
            // Builds log text only. Two folders give [(True, a),(False, b),] with a trailing
            // comma, an empty list gives [], and a null list stays "null".
            string dsc = "null";
            if (additionalDestinationFolders != null)
            {
                StringBuilder sb = new StringBuilder("[");
                foreach (AdditionalDestinationFolder afi in additionalDestinationFolders)
                {
                    sb.AppendFormat("({0}, {1}),", afi.Enabled, afi.DestinationFolderPath);
                }
                sb.Append("]");
                dsc = sb.ToString();
            }
            Trace.LogEnter("MoveAction", "MoveAction", "{0}, {1}, {2}", destFolderPath, flatMove, dsc.ToString());
            m_destFolderPath = destFolderPath;
            m_flatMove = flatMove;
            // The caller's list is stored, not copied, so later changes the caller makes to it
            // show up in this action.
            m_additionalDestinationFolders = additionalDestinationFolders;
            this.InheritFilePermissionsOfDestinationFolder = false;
        }

        public MoveAction(string destFolderPath, bool flatMove, List<AdditionalDestinationFolder> additionalDestinationFolders, bool inheritFilePermissionsOfDestinationFolder)
            : this(destFolderPath, flatMove, additionalDestinationFolders)
        {
            this.InheritFilePermissionsOfDestinationFolder = inheritFilePermissionsOfDestinationFolder;
        }

        public override Action Clone()
        {
            Trace.LogEnter("MoveAction", "Clone");

            // A null list on the original becomes an empty list on the clone.
            List<AdditionalDestinationFolder> newList = new List<AdditionalDestinationFolder>();
            if (m_additionalDestinationFolders != null)
            {
                foreach (AdditionalDestinationFolder afi in m_additionalDestinationFolders)
                {
                    newList.Add(new AdditionalDestinationFolder(afi.Enabled, afi.DestinationFolderPath));
                }
            }
            return new MoveAction(m_destFolderPath, m_flatMove, newList, this.InheritFilePermissionsOfDestinationFolder);
        }

        public bool FlatMove
        {
            get { return m_flatMove; }
            set { m_flatMove = value; }
        }

        public string DestFolderPath
        {
            get { return m_destFolderPath; }
            set { m_destFolderPath = value; }
        }

        public List<AdditionalDestinationFolder> AdditionalDestinationFolders
        {
            get { return m_additionalDestinationFolders; }
            // Accepts null and stores the given list without copying it.
            set { m_additionalDestinationFolders = value; }
        }

        public bool InheritFilePermissionsOfDestinationFolder
        {
            get { return this.m_InheritFilePermissionsOfDestinationFolder; }
            set { this.m_InheritFilePermissionsOfDestinationFolder = value; }
        }
    }

    /// <summary>
    /// Information about an additional destination folder
    /// </summary>
    [Serializable]
    public class AdditionalDestinationFolder
    {
        /// <summary>
        /// Private setters fix both values at construction.
        /// </summary>
        public bool Enabled { get; private set; }
        public string DestinationFolderPath { get; private set; }

        public AdditionalDestinationFolder(bool enabled, string destinationFolderPath)
        {
            this.Enabled = enabled;
            this.DestinationFolderPath = destinationFolderPath;
        }
    }
}
