/*
 * Clicks an action button for the user when a check box gets ticked while its paired ID text box
 * is still empty. Each registered group ties a check box (standard CheckBox or UltraCheckEditor)
 * to a text box and a button, and is stored in one Hashtable keyed by the check box. The
 * AddSelectorGroup overloads record a group and subscribe one shared CheckedChanged handler. That
 * handler looks the group up by sender, tries casts to find which group class it is, and calls
 * PerformClick when the trimmed text is empty. Dispose unhooks the handlers and empties the table.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Utility class to set control for a folder dictionary
    /// </summary>
    public class DictPropIDSelectorHelper : System.IDisposable
    {
        /// <summary>
        /// Keyed by the check-box control. The value is one of the four nested group classes, and
        /// its concrete type tells the handler which text box and button types to read.
        /// </summary>
        Hashtable m_selectorGroups;

        public DictPropIDSelectorHelper()
        {
            m_selectorGroups = new Hashtable();
        }

        /// <summary>
        /// Add two selectors to the watch lists
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="textBox"></param>
        /// <param name="button"></param>
        public void AddSelectorGroup(CheckBox checkBox, TextBox textBox, Control button)
        {
            Trace.LogEnter(@"DictPropIDSelectorHelper", @"AddSelectorGroup");
            // A second registration of the same check box is ignored. The first group stays, and
            // the handler is not attached twice, so one tick yields at most one click.
            if (!m_selectorGroups.Contains(checkBox))
            {
                DictPropIDSelectorGroup group = new DictPropIDSelectorGroup(checkBox, textBox, button);
                m_selectorGroups.Add(checkBox, group);
                checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Add two selectors to the watch lists
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="textBox"></param>
        /// <param name="button"></param>
        public void AddSelectorGroup(UltraCheckEditor checkBox, UltraTextEditor textBox, UltraButton button)
        {
            Trace.LogEnter(@"DictPropIDSelectorHelper", @"AddSelectorGroup");
            // Same duplicate rule as the CheckBox overload, for a group made only of Ultra
            // controls.
            if (!m_selectorGroups.Contains(checkBox))
            {
                UltraDictPropIDSelectorGroup group = new UltraDictPropIDSelectorGroup(checkBox, textBox, button);
                m_selectorGroups.Add(checkBox, group);
                checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Add two selectors to the watch lists
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="textBox"></param>
        /// <param name="button"></param>
        public void AddSelectorGroup(UltraCheckEditor checkBox, TextBox textBox, UltraButton button)
        {
            Trace.LogEnter(@"DictPropIDSelectorHelper", @"AddSelectorGroup");
            // Same duplicate rule, for an Ultra check box paired with a standard TextBox.
            if (!m_selectorGroups.Contains(checkBox))
            {
                UltraDictPropIDSelectorGroup2 group = new UltraDictPropIDSelectorGroup2(checkBox, textBox, button);
                m_selectorGroups.Add(checkBox, group);
                checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Add two selectors to the watch lists
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="textBox"></param>
        /// <param name="button"></param>
        internal void AddSelectorGroup(CheckBox checkBox, UltraTextEditor textBox, UltraButton button)
        {
            // This overload skips the trace call. The handler reaches its group only through the
            // fallback cast in the CheckBox branch.
            if (!m_selectorGroups.Contains(checkBox))
            {
                UltraDictPropIDSelectorGroup3 group = new UltraDictPropIDSelectorGroup3(
                    checkBox, textBox, button);
                m_selectorGroups.Add(checkBox, group);
                checkBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);
            }
        }

        /// <summary>
        /// Handler of check state changed. Call selector action if the check is set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            Trace.LogEnter(@"DictPropIDSelectorHelper", @"checkBox_CheckedChanged");
            // The sender's type picks the branch. A CheckBox sender is matched against
            // DictPropIDSelectorGroup or UltraDictPropIDSelectorGroup3. Any other sender is tried
            // as an UltraCheckEditor and matched against the other two group classes.
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                // Only a change to checked can click; unticking does nothing. Example: ticking
                // with text "  " trims to empty and clicks, while ticking with "12" leaves the
                // button alone.
                if (m_selectorGroups.Contains(checkBox) && checkBox.Checked)
                {
                    DictPropIDSelectorGroup group = m_selectorGroups[checkBox] as DictPropIDSelectorGroup;
                    if (group != null)
                    {
                        // Whitespace-only text counts as empty because of Trim.
                        if (group.TextBoxIDList.Text.Trim() == string.Empty)
                        {
                            // ButtonAction is typed only as Control in this group, so it is tried
                            // as a Button first and then as an UltraButton. A control of any other
                            // type gets no click.
                            Button btn = group.ButtonAction as Button;
                            if (btn == null)
                            {
                                UltraButton ultraBtn = group.ButtonAction as UltraButton;
                                if (ultraBtn != null)
                                {
                                    ultraBtn.PerformClick();
                                }
                            }
                            else
                            {
                                btn.PerformClick();
                            }
                        }
                    }
                    else
                    {
                        // Reached when the CheckBox's group is not a DictPropIDSelectorGroup,
                        // which in this file can only be a group added through the internal
                        // overload.
                        UltraDictPropIDSelectorGroup3 group3 =
                            m_selectorGroups[checkBox] as UltraDictPropIDSelectorGroup3;
                        if (group3 != null)
                        {
                            if (group3.TextBoxIDList.Text.Trim() == string.Empty)
                            {
                                // The button is checked for null before clicking.
                                if (group3.ButtonAction != null)
                                {
                                    group3.ButtonAction.PerformClick();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Senders that are not CheckBox controls reach this branch. Those that are not
                // UltraCheckEditor controls either are ignored.
                UltraCheckEditor ultraCheckBox = sender as UltraCheckEditor;
                if (ultraCheckBox != null)
                {
                    if (m_selectorGroups.Contains(ultraCheckBox) && ultraCheckBox.Checked)
                    {
                        UltraDictPropIDSelectorGroup group = m_selectorGroups[ultraCheckBox] as UltraDictPropIDSelectorGroup;
                        if (group != null)
                        {
                            if (group.TextBoxIDList.Text.Trim() == string.Empty)
                            {
                                group.ButtonAction.PerformClick();
                            }
                        }
                        else
                        {
                            // Fallback for Ultra check boxes registered with a standard TextBox.
                            UltraDictPropIDSelectorGroup2 group2 = m_selectorGroups[ultraCheckBox] as
                                                                   UltraDictPropIDSelectorGroup2;
                            if (group2 != null)
                            {
                                if (group2.TextBoxIDList.Text.Trim() == string.Empty)
                                {
                                    group2.ButtonAction.PerformClick();
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // The Hashtable holds keys as object, and each one is cast to Control here. Because
            // the table mixes both check-box kinds, both casts are tried on every key.
            foreach (Control checkBox in m_selectorGroups.Keys)
            {
                CheckBox chkBox = checkBox as CheckBox;
                if (chkBox != null)
                {
                    chkBox.CheckedChanged -= new EventHandler(checkBox_CheckedChanged);
                }
                UltraCheckEditor ultraCheckBox = checkBox as UltraCheckEditor;
                if (ultraCheckBox != null)
                {
                    ultraCheckBox.CheckedChanged -= new EventHandler(checkBox_CheckedChanged);
                }
            }
            // Clearing after unhooking means later CheckedChanged events find no group. It also
            // lets the same check boxes be registered again afterwards.
            m_selectorGroups.Clear();
        }

        /// <summary>
        /// Group of two relavent selectors
        /// </summary>
        internal class DictPropIDSelectorGroup
        {
            /// <summary>
            /// Fields are public and set only by the constructor. The handler reads TextBoxIDList
            /// and ButtonAction.
            /// </summary>
            public CheckBox CheckBoxWatcher;
            public TextBox TextBoxIDList;
            public Control ButtonAction;

            public DictPropIDSelectorGroup(CheckBox checkBox, TextBox textBox, Control button)
            {
                CheckBoxWatcher = checkBox;
                TextBoxIDList = textBox;
                ButtonAction = button;
            }
        }

        /// <summary>
        /// Group made only of Ultra controls. Here ButtonAction is typed as UltraButton, so the
        /// handler clicks it without a cast.
        /// </summary>
        internal class UltraDictPropIDSelectorGroup
        {
            public UltraCheckEditor CheckBoxWatcher;
            public UltraTextEditor TextBoxIDList;
            public UltraButton ButtonAction;

            public UltraDictPropIDSelectorGroup(UltraCheckEditor checkBox, UltraTextEditor textBox, UltraButton button)
            {
                CheckBoxWatcher = checkBox;
                TextBoxIDList = textBox;
                ButtonAction = button;
            }
        }

        /// <summary>
        /// Mixed group of an Ultra check box with a standard TextBox, registered through the third
        /// AddSelectorGroup overload.
        /// </summary>
        internal class UltraDictPropIDSelectorGroup2
        {
            public UltraCheckEditor CheckBoxWatcher;
            public TextBox TextBoxIDList;
            public UltraButton ButtonAction;

            public UltraDictPropIDSelectorGroup2(UltraCheckEditor checkBox, TextBox textBox, UltraButton button)
            {
                CheckBoxWatcher = checkBox;
                TextBoxIDList = textBox;
                ButtonAction = button;
            }
        }

        /// <summary>
        /// Mixed group of a standard CheckBox with an Ultra text editor and button, created only by
        /// the internal AddSelectorGroup overload.
        /// </summary>
        internal class UltraDictPropIDSelectorGroup3
        {
            public CheckBox CheckBoxWatcher;
            public UltraTextEditor TextBoxIDList;
            public UltraButton ButtonAction;

            public UltraDictPropIDSelectorGroup3(CheckBox checkBox, UltraTextEditor textBox, UltraButton button)
            {
                CheckBoxWatcher = checkBox;
                TextBoxIDList = textBox;
                ButtonAction = button;
            }
        }
    }
}
