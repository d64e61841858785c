/*
 * Shows the outcome of a system check as a three-column list of logged items and returns that list
 * as text through Lines. Callers add one LogItem at a time with AddLogItem. A single button closes
 * the form on Enter or Esc.
 */
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>The system check: a list of checked items (delivery profiles and the like) with their outcome.</summary>
    internal class FrmSummary : FrmBase
    {
        private readonly ListView lvItems;
        private readonly Button btnClose;

        internal FrmSummary()
        {
            Text = "";
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            lvItems = new ListView
            {
                Name = "lvItems",
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
                Location = new Point(8, 8),
                Size = new Size(544, 268),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            // The three columns have no header text and cannot be clicked. Their widths add up to
            // 536 of the list's 544 pixels.
            lvItems.Columns.Add("", 180);
            lvItems.Columns.Add("", 120);
            lvItems.Columns.Add("", 236);

            btnClose = new Button
            {
                Name = "btnClose",
                Text = "OK",
                DialogResult = DialogResult.OK,
                Location = new Point(472, 286),
                Size = new Size(80, 26),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
            };
            Controls.Add(lvItems);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            CancelButton = btnClose;
        }

        /// <summary>Adds a line for the item; a failed one is shown in red.</summary>
        internal void AddLogItem(LogItem logItem)
        {
            // Column order is name, description, result; Lines reads them back by these positions.
            ListViewItem line = new ListViewItem(new[] { logItem.ItemName, logItem.ItemDescription, logItem.Result });
            if (!logItem.Succeeded)
            {
                // Items that succeeded keep the list's default colour.
                line.ForeColor = Color.Red;
            }
            lvItems.Items.Add(line);
        }

        /// <summary>The lines shown, as "name | description | result".</summary>
        internal string[] Lines
        {
            get
            {
                string[] lines = new string[lvItems.Items.Count];
                for (int i = 0; i < lines.Length; i++)
                {
                    ListViewItem item = lvItems.Items[i];
                    // For example, an item "P1", "Mail", "OK" gives "P1 | Mail | OK". An empty
                    // list gives an empty array.
                    lines[i] = string.Join(" | ", item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text);
                }
                return lines;
            }
        }
    }
}
