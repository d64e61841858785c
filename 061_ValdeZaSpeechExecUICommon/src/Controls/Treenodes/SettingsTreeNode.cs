/*
 * A tree node for the settings tree that carries the tab page to show for it. Its caption comes
 * from a string resource named by its key. TreeSettingsPanelBase assigns the tab when it builds
 * nodes and switches to it when a node without children is selected.
 */
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using ValdeZa.SpeechExec.Common.SystemSettings;

using ValdeZa.SpeechExec.UICommon.Controls.Treenodes;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Controls.Treenodes
{
    /// <summary>
    /// This node class maintains additionally an tab control association
    /// </summary>
    public class SettingsTreeNode : TreeNodeBase
    {
        #region private variables
        /// <summary>
        /// Null when the node was created without a tab page.
        /// </summary>
        protected UltraTab m_AssociatedTab;
        #endregion

        #region constructors
        /// <summary>
        /// Standard ctor
        /// </summary>
        /// <param name="sKey">Resource string to sKey</param>
        public SettingsTreeNode(string sKey)
            : base(sKey)
        {
            Trace.LogEnter("SettingsTreeNode", "SettingsTreeNode", "{0}", sKey);

            // The key "Audio" looks up the resource "SETT_Audio"; the key itself stays unprefixed.
            // A missing resource gives a null caption.
            Text = UICommonStrings.ResourceManager.GetString("SETT_" + sKey);
        }
        #endregion

        #region properties
        /// <summary>
        /// Associated tab
        /// </summary>
        [Browsable(false)]
        public UltraTab AssociatedTab
        {
            get
            {
                return m_AssociatedTab;
            }
            set
            {
                m_AssociatedTab = value;
            }
        }
        #endregion properties
    }
}
