using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Controllers;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// A setting that names dictation properties (recorder labels, auto-reused properties, finished subfolders):
    /// the properties the setting may name (AllowedDictPropIDs) and the list dialog in which the user checks them.
    /// The setting's value is the comma-separated property IDs in the checked order.
    /// </summary>
    internal abstract class DictPropSelectorHelperBase
    {
        protected readonly List<string> AllowedDictPropIDs = new List<string>();

        private sealed class PropertyItem
        {
            internal PropertyItem(string id)
            {
                ID = id;
                Text = DictContWrapper.getDictationPropertyInfoObject(id)?.DisplayName ?? id;
            }

            internal string ID { get; }

            private string Text { get; }

            public override string ToString() => Text;
        }

        protected void showSelectDictationProperties(string sTitle, RequestDictationPropertiesEventArgs e)
        {
            showSelectDictationProperties(sTitle, e, -1, true, true);
        }

        /// <param name="iNumOfMaxCheckableItems">how many may be checked; -1 for any number</param>
        /// <param name="bOrderable">the dialog offers the up and down buttons (the order matters)</param>
        /// <param name="bContextMenu">the dialog offers check all / uncheck all</param>
        protected void showSelectDictationProperties(string sTitle, RequestDictationPropertiesEventArgs e, int iNumOfMaxCheckableItems, bool bOrderable, bool bContextMenu)
        {
            Trace.LogEnter("DictPropSelectorHelperBase", "showSelectDictationProperties", "{0}", sTitle);
            var selected = (e.DictPropIDs ?? "").Split(',').Select(s => s.Trim()).Where(s => AllowedDictPropIDs.Contains(s)).ToList();
            // The checked properties come first, in their order, then the others.
            var items = selected.Concat(AllowedDictPropIDs.Where(id => !selected.Contains(id))).Select(id => new PropertyItem(id)).ToArray();

            using (var dialog = new FrmCheckBoxList())
            {
                dialog.Text = sTitle;
                dialog.Items = items;
                for (int i = 0; i < selected.Count; i++)
                {
                    dialog.SetItemChecked(i, true);
                }
                dialog.NumOfMaxCheckableItems = iNumOfMaxCheckableItems;
                dialog.NavigationButtonsVisible = bOrderable;
                dialog.ContextMenuVisible = bContextMenu;

                if (dialog.ShowDialog(WorklistMainClass.I?.MainForm) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                e.Cancel = false;
                e.DictPropIDs = string.Join(",", dialog.CheckedItems.OfType<PropertyItem>().Select(p => p.ID));
            }
        }
    }
}
