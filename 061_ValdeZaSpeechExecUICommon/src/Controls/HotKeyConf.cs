using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// The hotkey page of the settings: the functions that can have a keyboard shortcut, each with its
    /// shortcut. The user picks a function, presses the new combination in the shortcut box and assigns
    /// it, or removes the shortcut. Items of the recognition tab are listed only while speech
    /// recognition is enabled and available.
    /// </summary>
    public class HotKeyConf : UserControl
    {
        private readonly ListView lstHotkeys;
        private readonly TextBox txtShortcut;
        private readonly Button btnAssign;
        private readonly Button btnRemove;
        private HotkeyItem[] m_hotkeyItems = new HotkeyItem[0];
        private bool m_srEnabledAndAvailable;
        private bool m_readOnly;
        private Keys m_pressedKeys;

        /// <summary>Raised when the user assigns or removes a shortcut.</summary>
        public event EventHandler HotkeySettingsChanged;

        public HotKeyConf()
        {
            lstHotkeys = new ListView { Name = "lstHotkeys", View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, Dock = DockStyle.Fill };
            lstHotkeys.Columns.Add("Function", 260);
            lstHotkeys.Columns.Add("Shortcut", 140);
            txtShortcut = new TextBox { Name = "txtShortcut", ReadOnly = true, Dock = DockStyle.Fill };
            txtShortcut.KeyDown += txtShortcut_KeyDown;
            btnAssign = new Button { Name = "btnAssign", Text = "Assign", Dock = DockStyle.Right };
            btnAssign.Click += (sender, e) => AssignPressedShortcut();
            btnRemove = new Button { Name = "btnRemove", Text = "Remove", Dock = DockStyle.Right };
            btnRemove.Click += (sender, e) => RemoveShortcut();
            Panel panEdit = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            panEdit.Controls.AddRange(new Control[] { txtShortcut, btnAssign, btnRemove });
            Controls.Add(lstHotkeys);
            Controls.Add(panEdit);
        }

        /// <summary>The hotkeys of the role, as edited.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HotkeyItem[] HotkeyItems
        {
            get { return m_hotkeyItems; }
            set
            {
                m_hotkeyItems = value ?? new HotkeyItem[0];
                FillList();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public enWorklistUserRoleEnum UserRole { get; set; }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAuthor { get; set; }

        /// <summary>Read-only: the shortcuts are shown but cannot be changed (e.g. locked by the administrator).</summary>
        public bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                m_readOnly = value;
                txtShortcut.Enabled = btnAssign.Enabled = btnRemove.Enabled = !value;
            }
        }

        /// <summary>The Dragon command bindings of the SpeechMike buttons (Base64 of their XML), as loaded.</summary>
        [Browsable(false)]
        public string DragonCommandBindings { get; private set; }

        public void LoadDragonCommandBindingFromBase64(string base64)
        {
            DragonCommandBindings = base64;
        }

        /// <summary>Lists the recognition tab's hotkeys only while speech recognition is enabled and available.</summary>
        public void ApplySrEnabledAndAvailable(bool srEnabledAndAvailable)
        {
            m_srEnabledAndAvailable = srEnabledAndAvailable;
            FillList();
        }

        /// <summary>The hotkey selected in the list; null when none is.</summary>
        [Browsable(false)]
        public HotkeyItem SelectedHotkey
        {
            get { return lstHotkeys.SelectedItems.Count == 1 ? (HotkeyItem)lstHotkeys.SelectedItems[0].Tag : null; }
            set
            {
                foreach (ListViewItem item in lstHotkeys.Items)
                {
                    item.Selected = item.Tag == value;
                }
            }
        }

        private void FillList()
        {
            lstHotkeys.BeginUpdate();
            lstHotkeys.Items.Clear();
            foreach (HotkeyItem hotkey in m_hotkeyItems)
            {
                if (hotkey.HotkeyTab == enHotkeyTab.tabRecognition && !m_srEnabledAndAvailable)
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(new[] { hotkey.FunctionName, hotkey.ShortcutString }) { Tag = hotkey };
                lstHotkeys.Items.Add(item);
            }
            lstHotkeys.EndUpdate();
        }

        private void txtShortcut_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            m_pressedKeys = e.KeyData;
            HotkeyItemBase shown = new HotkeyItemBase((int)(e.KeyData & Keys.KeyCode), e.Control, e.Alt, e.Shift);
            txtShortcut.Text = shown.ShortcutString;
        }

        /// <summary>Gives the selected function the combination pressed in the shortcut box.</summary>
        public void AssignPressedShortcut()
        {
            HotkeyItem hotkey = SelectedHotkey;
            Keys keyCode = m_pressedKeys & Keys.KeyCode;
            if (m_readOnly || hotkey == null || keyCode == Keys.None || keyCode == Keys.ControlKey || keyCode == Keys.Menu || keyCode == Keys.ShiftKey)
            {
                return;
            }
            hotkey.IsSpeechMikeItem = false;
            hotkey.ScanCode = (int)keyCode;
            hotkey.Ctrl = (m_pressedKeys & Keys.Control) == Keys.Control;
            hotkey.Alt = (m_pressedKeys & Keys.Alt) == Keys.Alt;
            hotkey.Shift = (m_pressedKeys & Keys.Shift) == Keys.Shift;
            OnHotkeyChanged(hotkey);
        }

        /// <summary>Removes the shortcut of the selected function.</summary>
        public void RemoveShortcut()
        {
            HotkeyItem hotkey = SelectedHotkey;
            if (m_readOnly || hotkey == null)
            {
                return;
            }
            hotkey.Unassign();
            OnHotkeyChanged(hotkey);
        }

        private void OnHotkeyChanged(HotkeyItem hotkey)
        {
            foreach (ListViewItem item in lstHotkeys.Items)
            {
                if (item.Tag == hotkey)
                {
                    item.SubItems[1].Text = hotkey.ShortcutString;
                }
            }
            HotkeySettingsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
