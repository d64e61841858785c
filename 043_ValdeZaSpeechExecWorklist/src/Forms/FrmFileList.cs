/*
 * Shows the source files that an import meant to move dictations could not delete, each beside the
 * path it was copied to. The dictionary is read once in the constructor, sorted by source path, so
 * later changes to it do not show. Files returns the source paths in the order shown. A single OK
 * button closes the form on Enter or Esc.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Forms
{
    /// <summary>
    /// After an import that was to move the dictations: the source files that could not be deleted (they were
    /// copied), each with its copy.
    /// </summary>
    internal class FrmFileList : FrmBase
    {
        private readonly Label lblInfo;
        private readonly ListView lvFiles;
        private readonly Button btnOK;

        /// <param name="files">source file and its copy</param>
        internal FrmFileList(IDictionary<string, string> files)
        {
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            lblInfo = new Label { Name = "lblInfo", Text = WLStrings.MESSAGE_SOURCE_FILES_NOT_DELETED, Location = new Point(8, 8), Size = new Size(544, 32) };
            lvFiles = new ListView
            {
                Name = "lvFiles", View = View.Details, FullRowSelect = true, Location = new Point(8, 44), Size = new Size(544, 212),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            lvFiles.Columns.Add(WLStrings.COLUMN_SOURCE_FILE, 272);
            lvFiles.Columns.Add(WLStrings.COLUMN_COPIED_TO, 268);
            // A null dictionary gives an empty list. Sorting by key uses the default string
            // comparer, so "b.dss" follows "a.dss".
            foreach (KeyValuePair<string, string> file in (files ?? new Dictionary<string, string>()).OrderBy(f => f.Key))
            {
                // The source path goes into the item's first column, so its Text is what Files
                // returns. The copy goes into the second column.
                lvFiles.Items.Add(new ListViewItem(new[] { file.Key, file.Value }));
            }
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(476, 266), Size = new Size(76, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { lblInfo, lvFiles, btnOK });
            AcceptButton = btnOK;
            // The same button is both accept and cancel, so Enter and Esc both close with OK.
            CancelButton = btnOK;
        }

        /// <summary>The source files listed.</summary>
        internal string[] Files => lvFiles.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
    }
}
