using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpeechExec.Core.UI.WinForms.Controls
{
    public enum GroupItemSortModes
    {
        /// <summary>The items keep the order of the data source.</summary>
        None,
        /// <summary>The items are put together by group, groups and items in text order.</summary>
        ByGroup,
    }

    /// <summary>
    /// A combo box whose items are shown under the heading of their group (the GroupMember property
    /// of each item).
    /// </summary>
    public class GroupedComboBox : ComboBox
    {
        private object dataSource;

        public GroupedComboBox()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>The property of the items that names their group.</summary>
        public string GroupMember { get; set; }

        public GroupItemSortModes SortMode { get; set; }

        /// <summary>The list of items; with SortMode ByGroup they are shown in group order.</summary>
        public new object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                var items = value as IEnumerable;
                if (items != null && SortMode == GroupItemSortModes.ByGroup && !string.IsNullOrEmpty(GroupMember))
                {
                    base.DataSource = items.Cast<object>().OrderBy(GroupOf, StringComparer.CurrentCultureIgnoreCase)
                        .ThenBy(i => GetItemText(i), StringComparer.CurrentCultureIgnoreCase).ToList();
                }
                else
                {
                    base.DataSource = value;
                }
            }
        }

        private string GroupOf(object item)
        {
            if (item == null || string.IsNullOrEmpty(GroupMember)) return "";
            var p = TypeDescriptor.GetProperties(item)[GroupMember];
            return Convert.ToString(p?.GetValue(item)) ?? "";
        }

        /// <summary>An item that starts a group is shown with its group's heading above it.</summary>
        private bool StartsGroup(int index)
        {
            if (index < 0 || index >= Items.Count || string.IsNullOrEmpty(GroupMember)) return false;
            return index == 0 || GroupOf(Items[index]) != GroupOf(Items[index - 1]);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            int line = Font.Height + 2;
            e.ItemHeight = StartsGroup(e.Index) ? line * 2 : line;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0) return;
            var bounds = e.Bounds;
            bool heading = StartsGroup(e.Index) && (e.State & DrawItemState.ComboBoxEdit) == 0;
            if (heading)
            {
                var head = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2);
                using (var back = new SolidBrush(BackColor)) e.Graphics.FillRectangle(back, head);
                using (var bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, GroupOf(Items[e.Index]), bold, head, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                bounds = new Rectangle(bounds.X, head.Bottom, bounds.Width, bounds.Height - head.Height);
            }
            bool selected = (e.State & DrawItemState.Selected) != 0;
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : BackColor)) e.Graphics.FillRectangle(back, bounds);
            var textBounds = new Rectangle(bounds.X + (heading || !string.IsNullOrEmpty(GroupMember) && (e.State & DrawItemState.ComboBoxEdit) == 0 ? 10 : 2), bounds.Y, bounds.Width, bounds.Height);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, textBounds, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
