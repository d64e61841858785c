using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls.Treenodes
{
    /// <summary>
    /// Does not include any item checks on its own. This must be admistered by the concrete implementation.
    /// </summary>
    [ComVisible(false)]
    public abstract class TreeNodeBase : Infragistics.Win.UltraWinTree.UltraTreeNode
    {
        #region private variables
        /// <summary>
        /// Never null; clones copy it across.
        /// </summary>
        protected string m_sBaseText = "";

        #endregion

        #region constructors
        /// <summary>
        /// Standard ctor
        /// </summary>
        /// <param name="sKey">Resource string to sKey</param>
        public TreeNodeBase(string sKey) : base(sKey)
        {
            Trace.LogEnter("TreeNodeBase", "TreeNodeBase", "{0}", sKey);
        }
        #endregion

        #region properties
        /// <summary>
        /// Just the title text without counters e.g. 
        /// </summary>
        public string BaseText
        {
            get
            {
                return m_sBaseText;
            }
        }

        /// <summary>
        /// convenience wrap property to set the item image
        /// </summary>
        public Image Image
        {
            get
            {
                return Override.NodeAppearance.Image as Image;
            }
            set
            {
                Override.NodeAppearance.Image = value;
            }
        }

        /// <summary>
        /// convenience wrap property to set the item color
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return Override.NodeAppearance.ForeColor;
            }
            set
            {
                Override.NodeAppearance.ForeColor = value;
            }
        }
        #endregion properties

        /// <summary>
        /// Does nothing when the node is already active or not attached to a tree.
        /// </summary>
        public virtual void activate()
        {
            Trace.LogEnter("TreeNodeBase", "activate");
            if (!IsActive && Control != null)
            {
                Control.ActiveNode = this;
            }            
        }

        /// <summary>
        /// Creates a new instance of this item with the same item settings. Does not copy tree items and
        /// references.
        /// </summary>
        /// <returns>Copy of current tree node</returns>
        public virtual object CloneNew()
        {
            return CloneNew(null);
        }

        /// <summary>
        /// Requires a constructor taking the key string on each derived type; Activator throws if
        /// that constructor is missing.
        /// </summary>
        public virtual object CloneNew(bool? doesFolderExist)
        {
            Trace.LogEnter("TreeNodeBase", "CloneNew");
            object c = Activator.CreateInstance(GetType(), Key);

            // The clone has no children and no parent; only the fields copied by the
            // copyOwnMembers chain are carried over.
            copyOwnMembers(ref c);
            
            return c;
        }

        /// <summary>
        /// Overloads lacking the folder flag pass null through.
        /// </summary>
        protected virtual void copyOwnMembers(ref object clone)
        {
            copyOwnMembers(ref clone, null);
        }
        
        /// <summary>
        /// Copies all fields hold by db of type node class itself. 
        /// Does not copy any base properties. Recursively called by inheritance hierarchy.
        /// </summary>
        /// <param name="clone">object referring to clone being filled</param>
        protected virtual void copyOwnMembers(ref object clone, bool? doesFolderExist)
        {
            Trace.LogEnter("TreeNodeBase", "copyOwnMembers");
            // Throws NullReferenceException when the clone is not a TreeNodeBase; overrides should
            // call the base so every level copies its own fields.
            TreeNodeBase cl = clone as TreeNodeBase;

            cl.m_sBaseText = BaseText;
            cl.Text = Text;
            cl.Image = Image;
        }

        //
		// update text in case this is a node in the tree
        //
		protected virtual void setTextByResourceID() 
        {
            // The base version does nothing besides tracing; derived nodes supply the text
            // refresh.
            Trace.LogEnter("TreeNodeBase", "setTextByResourceID");
        }
    }
}
