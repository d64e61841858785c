using System.Windows.Forms;
using System.Windows.Forms.Integration;
using SpExec.Controls.Wpf.Toolbar.ViewModels;

namespace ValdeZa.SpeechExec.Worklist.Controls.Panels.FolderTree
{
    /// <summary>
    /// A dock pane of the worklist: a folder tree (the folders, or the devices) under its small WPF toolbar, which
    /// the pane hosts once its view model is set.
    /// </summary>
    public class FolderTreePanel : UserControl
    {
        private readonly WorklistTree m_tree;
        private ElementHost m_toolbarHost;
        private FolderToolbarVM m_folderToolbarVM;

        public FolderTreePanel()
        {
            m_tree = new WorklistTree { Dock = DockStyle.Fill, Name = "tree" };
            Controls.Add(m_tree);
        }

        internal WorklistTree Tree => m_tree;

        /// <summary>The folder toolbar's tools; setting it shows the toolbar above the tree.</summary>
        internal FolderToolbarVM FolderToolbarVM
        {
            get { return m_folderToolbarVM; }
            set
            {
                m_folderToolbarVM = value;
                if (m_toolbarHost == null)
                {
                    m_toolbarHost = new ElementHost { Dock = DockStyle.Top, Height = 28, Child = new SpExec.Controls.Wpf.Toolbar.Toolbar() };
                    Controls.Add(m_toolbarHost);
                }
                ((System.Windows.FrameworkElement)m_toolbarHost.Child).DataContext = value;
            }
        }
    }
}
