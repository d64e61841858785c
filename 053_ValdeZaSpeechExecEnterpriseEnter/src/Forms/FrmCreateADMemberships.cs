/*
 * Lists the ADGroupItem entries it is given, one checkable row each with the group name and its
 * authors and transcriptionists joined by commas, so the administrator can tick which groups to
 * create. Rows whose group already exists in the domain are drawn gray but can still be checked.
 * Only OK writes the check marks back into the Create flags of the same items, so the caller reads
 * the result from the list it passed in, also exposed as ADGroupItems. Cancel leaves every flag as
 * it was.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using SpExec.Enterprise.ADSync;
    using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.UICommon.Forms;

    /// <summary>
    /// The groups and users to be created in the domain: each group with its authors and transcriptionists and
    /// whether the domain holds it already; the administrator chooses the groups to create.
    /// </summary>
    internal class FrmCreateADMemberships : FrmBase
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };

        internal FrmCreateADMemberships(List<ADGroupItem> adGroupItems)
        {
            this.ADGroupItems = adGroupItems;
            this.Text = EMStrings.CREATING_GROUPS_AND_USERS_IN_AD_TITLE;
            this.ClientSize = new Size(620, 400);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this._list.Columns.Add(EMStrings.GROUP_NAME, 160);
            this._list.Columns.Add(EMStrings.TEXT_AUTHORS, 200);
            this._list.Columns.Add(EMStrings.TEXT_TRANSCRIPTIONIST, 200);
            foreach (ADGroupItem item in adGroupItems)
            {
                // A group without a name, or the default group recognised by its ID, is listed
                // under GroupManager.DisplayNameOfDefaultGroup instead of its stored name.
                string name = item.GroupItem.Name == null || item.GroupItem.ID == EMFunctionality.EMSystemManagementCenter.I.GetIDOfDefaultGroup()
                    ? GroupManager.DisplayNameOfDefaultGroup : item.GroupItem.Name;
                // The columns follow the order of the headers added above. An item with no authors
                // or transcriptionists gets a blank cell.
                var row = new ListViewItem(new[] { name, string.Join(", ", item.Authors), string.Join(", ", item.Transcriptionists) })
                {
                    // The first check mark comes from the item's current Create value. Tag keeps
                    // the item itself, so the OK handler writes back to it without matching rows
                    // by name.
                    Checked = item.Create,
                    Tag = item,
                    ForeColor = item.ExistsInAD ? Color.Gray : SystemColors.WindowText
                };
                this._list.Items.Add(row);
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            var cancel = new Button { Text = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_CANCEL, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            // Runs before the dialog closes with OK, also when Enter triggers the accept button.
            // It copies the check state of every row, not only the rows that changed.
            ok.Click += (s, e) =>
            {
                foreach (ListViewItem row in this._list.Items)
                {
                    ((ADGroupItem)row.Tag).Create = row.Checked;
                }
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            // The list is added before the button panel, so the panel docks at the bottom first
            // and the list fills the rest.
            this.Controls.Add(this._list);
            this.Controls.Add(buttons);
        }

        /// <summary>
        /// The groups, each marked whether to create it.
        /// </summary>
        internal List<ADGroupItem> ADGroupItems { get; private set; }
    }
}
