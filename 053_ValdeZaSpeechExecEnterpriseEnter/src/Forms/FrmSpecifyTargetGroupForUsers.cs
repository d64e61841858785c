/*
 * Asks, for each user listed in several groups, which single group that user keeps, using one
 * label and one drop-down per user. The constructor builds a drop-down from each dictionary entry
 * and stores it under the user name. GroupsOfUsers reads the selection of every drop-down at the
 * moment it is called, so it gives the final choices once the dialog has closed.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.UICommon.Forms;

    /// <summary>
    /// For each user who is in several groups, the one group the user keeps (when the synchronization with the domain
    /// is switched off).
    /// </summary>
    internal class FrmSpecifyTargetGroupForUsers : FrmBase
    {
        private readonly Dictionary<string, ComboBox> _choices = new Dictionary<string, ComboBox>();

        internal FrmSpecifyTargetGroupForUsers(Dictionary<string, List<GroupProperties>> usersBelongingToSeveralGroups)
        {
            this.Text = EMStrings.MESSAGE_CAPTION;
            // The height grows by 30 pixels per user on top of 100 for margins and buttons. With 3
            // users the client area is 60 + 90 + 40 = 190 pixels high. The table scrolls when the
            // rows do not fit.
            this.ClientSize = new Size(460, 60 + 30 * usersBelongingToSeveralGroups.Count + 40);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
            foreach (KeyValuePair<string, List<GroupProperties>> user in usersBelongingToSeveralGroups)
            {
                // With DisplayMember set to Name, each GroupProperties is shown by its Name
                // property, while the item stays the GroupProperties object itself.
                var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 240, DisplayMember = "Name" };
                combo.Items.AddRange(user.Value.Cast<object>().ToArray());
                // The first group of each list is preselected, so every user has a choice even if
                // nothing is changed. Each user's group list must not be empty, because selecting
                // index 0 of an empty drop-down throws.
                combo.SelectedIndex = 0;
                this._choices[user.Key] = combo;
                // With two columns, the table places each label and its drop-down side by side,
                // one user per row.
                table.Controls.Add(new Label { Text = user.Key, AutoSize = true });
                table.Controls.Add(combo);
            }

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
            var cancel = new Button { Text = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.TEXT_CANCEL, DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.Add(table);
            this.Controls.Add(buttons);
        }

        /// <summary>
        /// The group chosen for each user.
        /// </summary>
        internal Dictionary<string, GroupProperties> GroupsOfUsers
        {
            // Each selected item is cast back to GroupProperties, and a new dictionary is built on
            // every read.
            get { return this._choices.ToDictionary(x => x.Key, x => (GroupProperties)x.Value.SelectedItem); }
        }
    }
}
