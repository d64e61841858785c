/*
 * Lets the user edit one property's group-specific custom values while showing the system-wide
 * values for reference. The constructor splits the comma-joined CustomValues and SystemValues
 * strings into the two list boxes. The buttons then add, delete, clear and reorder entries in
 * lbValues only. New input must first pass GroupSpecDictPropValidatorCallback, then a
 * case-insensitive duplicate check against both lists, before it is inserted in sorted position.
 * OK joins lbValues back into m_groupPropertyValues.CustomValues and closes with DialogResult.OK,
 * while Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
    internal class FrmEditGroupSpecDictProp : FrmBase
    {
        /// <summary>
        /// Holds the values passed in by the caller; only btnOK_Click writes to it, by replacing
        /// CustomValues.
        /// </summary>
        private ValdeZa.SpeechExec.Common.GroupSettings.GroupPropertyValues m_groupPropertyValues;

        /// <summary>
        /// Used to split the incoming strings and to join them again on OK, which is why the
        /// validator rejects input containing it: such a value would load back as two entries.
        /// </summary>
        private const string CustomValueSeparatorCharacter = ",";

        internal FrmEditGroupSpecDictProp(ValdeZa.SpeechExec.Common.GroupSettings.GroupPropertyValues groupPropertyValues, string groupName)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "FrmEditGroupSpecDictProp", "{0}", groupName);

            try
            {
                InitializeComponent();

                m_groupPropertyValues = groupPropertyValues;
                // Shows the property name followed by the group name in parentheses, for example
                // "Name (Group)".
                lblPropertyName.Text = string.Format("{0} ({1})", m_groupPropertyValues.PropertyName, groupName);

                // fill custom values
                if (m_groupPropertyValues.CustomValues != null)
                {
                    // Split without options keeps empty pieces, so "a,,b" yields "a", "" and "b",
                    // and an empty string yields one empty item; btnOK_Click later drops such
                    // blank entries.
                    foreach (string customValue in m_groupPropertyValues.CustomValues.Split(CustomValueSeparatorCharacter.ToCharArray()))
                    {
                        lbValues.Items.Add(customValue);
                    }
                }

                // fill system wide values
                if (m_groupPropertyValues.SystemValues != null)
                {
                    foreach (string systemWideValue in m_groupPropertyValues.SystemValues.Split(CustomValueSeparatorCharacter.ToCharArray()))
                    {
                        lbSystemWideValues.Items.Add(systemWideValue);
                    }
                }

                // Starts keyboard focus on the New button.
                ActiveControl = btnNew;
            }
            catch (Exception ex)
            {
                // A failure is logged and shown, but the form is still created with whatever was
                // filled so far.
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        public override void ShowHelp()
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "ShowHelp");
            // Sets the help topic id before the base class displays help.
            this.HelpID = 13;
            base.ShowHelp();
        }

        private void lbValues_KeyUp(object sender, KeyEventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "lbValues_KeyUp");
            // The Delete key reuses the button handler, so the same selected-item rule applies.
            if (e.KeyCode == Keys.Delete)
            {
                btnDelete_Click(btnDelete, EventArgs.Empty);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "btnNew_Click");

            try
            {
                using (FrmGeneralStringInput frmNew = new FrmGeneralStringInput(EMStrings.TEXT_NEW_CUSTOM_VALUE_INPUT, EMStrings.TEXT_THE_NEW_CUSTOM_VALUE))
                {
                    frmNew.Icon = Icon;
                    // Registers the check that the input dialog runs for its OK button, before any
                    // value reaches this form.
                    frmNew.SetOKButtonClickHandler(this.GroupSpecDictPropValidatorCallback);

                    if (frmNew.ShowDialog(this) != DialogResult.OK)
                        return;

                    // Selections are cleared so that setting Text below highlights only the
                    // conflicting or newly added item.
                    lbValues.ClearSelected();
                    lbSystemWideValues.ClearSelected();

                    // ensure this is not a system wide value
                    if (IndexOf(lbSystemWideValues, frmNew.UserInput, false) != -1)
                    {
                        lbSystemWideValues.Text = frmNew.UserInput;
                        MessageBox.Show(string.Format("{0} ({1})", ValdeZa.SpeechExec.Enterprise.EMCommon.Resources.EMCommonStrings.MESSAGE_ERROR_ALREADY_EXISTING_SYSTEMWIDE_VALUE, frmNew.UserInput),
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // ensure not an existing custom value
                    else if (IndexOf(lbValues, frmNew.UserInput, false) != -1)
                    {
                        lbValues.Text = frmNew.UserInput;
                        MessageBox.Show(string.Format("{0} ({1})", ValdeZa.SpeechExec.Enterprise.EMCommon.Resources.EMCommonStrings.MESSAGE_ERROR_ALREADY_EXISTING_CUSTOM_VALUE, frmNew.UserInput),
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Inserts the value in order and then selects it.
                        AddNewCustomValueToListBoxOrdered(lbValues.Items, frmNew.UserInput);
                        lbValues.Text = frmNew.UserInput;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Accepts the input only if it is not blank and has no separator; on rejection it fills
        /// the caption and message and leaves errorDetails unchanged.
        /// </summary>
        private bool GroupSpecDictPropValidatorCallback(FrmGeneralStringInput caller, ref string errorMessage, ref string errorDetails, ref string errorMessageCaption)
        {
            Trace.LogEnter("EMFunctionalityHelper", "GroupSpecDictPropValidatorCallback");

            string value = caller.UserInput;
            if (string.IsNullOrWhiteSpace(value) || value.IndexOf(CustomValueSeparatorCharacter) != -1)
            {
                errorMessageCaption = EMStrings.MESSAGE_CAPTION;
                errorMessage = string.Format(EMStrings.INVALID_GROUP_SPECIFIC_CUSTOM_DICT_PROP_VALUE, value, CustomValueSeparatorCharacter);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Rebuilds the collection with newValue placed before the first existing item that
        /// compares greater, or at the end if none does.
        /// </summary>
        private static void AddNewCustomValueToListBoxOrdered(ListBox.ObjectCollection listBoxValues, string newValue)
        {
            // An empty list needs no ordering.
            if (listBoxValues.Count == 0)
            {
                listBoxValues.Add(newValue);
                return;
            }

            // get strings into list
            string[] arrayValues = new string[listBoxValues.Count];
            // Copying into a string array requires every item in the list box to be a string.
            listBoxValues.CopyTo(arrayValues, 0);
            List<string> lstValues = new List<string>(arrayValues);

            // add the new value at the right position in the list
            listBoxValues.Clear();
            for (int i = 0; i < lstValues.Count; i++)
            {
                // Example: for items "b","d" and new value "c", "c" is not less than "b" at i=0,
                // but it is less than "d" at i=1, so it is inserted at 1 giving "b","c","d".
                if (newValue.CompareTo(lstValues[i]) < 0)
                {
                    lstValues.Insert(i, newValue);
                    listBoxValues.AddRange(lstValues.ToArray());
                    return;
                }
            }
            // if we've exited the loop, the new value has to be added to the end of the list
            lstValues.Add(newValue);
            listBoxValues.AddRange(lstValues.ToArray());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "btnDelete_Click");
            try
            {
                // SelectedIndex is -1 when nothing is selected, and then nothing happens.
                if (lbValues.SelectedIndex != -1)
                {
                    lbValues.Items.RemoveAt(lbValues.SelectedIndex);
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "btnClear_Click");
            try
            {
                // With nothing to clear, the confirmation prompt is skipped.
                if (lbValues.Items.Count == 0)
                    return;

                if (MessageBox.Show(this, EMStrings.MESSAGE_CONFIRM_CLEAR_CUSTOM_VALUES, EMStrings.TEXT_CUSTOM_PROPERTY_VALUES, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbValues.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "btnOK_Click");

            try
            {
                // put newly added custom values back in the propertyvalue
                if (lbValues.Items.Count != 0)
                {
                    var finalCustomValues = "";
                    // build the new custom values
                    foreach (string value in lbValues.Items)
                    {
                        // ignore empty or space only strings
                        if (!string.IsNullOrWhiteSpace(value) && (value.Trim().IndexOf(CustomValueSeparatorCharacter) == -1))
                        {
                            // The separator goes only between entries, never at the start or end.
                            if (finalCustomValues.Length > 0)
                            {
                                finalCustomValues += CustomValueSeparatorCharacter;
                            }
                            finalCustomValues += value;
                        }
                    }

                    // If every item was filtered out, this stores "" rather than null.
                    m_groupPropertyValues.CustomValues = finalCustomValues;
                }
                else
                {
                    m_groupPropertyValues.CustomValues = null;
                }

                // The result is set before Close, so the caller's ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "btnMoveUp_Click");

            try
            {
                int currentPosition = lbValues.SelectedIndex;
                // nothing is selected or currently at the top of the list
                if (currentPosition == -1 || currentPosition == 0)
                {
                    return;
                }

                // The item is removed and reinserted one slot earlier, then reselected so repeated
                // clicks keep moving the same entry. Example: index 2 becomes 1.
                var temp = lbValues.SelectedItem as string;
                lbValues.Items.RemoveAt(currentPosition);
                currentPosition--;
                lbValues.Items.Insert(currentPosition, temp);
                lbValues.SelectedIndex = currentPosition;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "btnMoveDown_Click");

            try
            {
                int currentPosition = lbValues.SelectedIndex;
                // nothing is selected or currently at the bottom of the list
                if (currentPosition == -1 || currentPosition == (lbValues.Items.Count - 1))
                {
                    return;
                }

                // Same remove, reinsert and reselect sequence as moving up, but one slot later.
                var temp = lbValues.SelectedItem as string;
                lbValues.Items.RemoveAt(currentPosition);
                currentPosition++;
                lbValues.Items.Insert(currentPosition, temp);
                lbValues.SelectedIndex = currentPosition;
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
                MessageBox.Show(ex.Message);
            }
        }

        #region Helpers
        // We need this special indexOf function, because ListBox.Items container does not have an indexOf with ignoreCase parameter
        public static int IndexOf(ListBox listbox, string item, bool caseSensitive)
        {
            Trace.LogEnter("FrmEditGroupSpecDictProp", "IndexOf", "{0}, {1}", item, caseSensitive);

            // The case-sensitive path uses the collection's own exact match.
            if (caseSensitive)
            {
                return listbox.Items.IndexOf(item);
            }

            // not case sensitive
            item = item.ToLower();
            for (int i = 0; i < listbox.Items.Count; i++)
            {
                if (item == ((string)listbox.Items[i]).ToLower())
                {
                    return i;
                }
            }
            // -1 means no match, which btnNew_Click treats as safe to add.
            return -1;
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private System.Windows.Forms.ListBox lbSystemWideValues;
        private Infragistics.Win.Misc.UltraLabel lblSystemWideValuesText;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.ListBox lbValues;
        private Infragistics.Win.Misc.UltraLabel lblCustomValuesText;
        private Infragistics.Win.Misc.UltraLabel lblPropertyName;
        private Infragistics.Win.Misc.UltraLabel lblPropNameText;
        private System.Windows.Forms.Button btnMoveUp;
        private System.Windows.Forms.Button btnMoveDown;

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, with position and text taken from resources. btnOK is the
        /// AcceptButton, so Enter runs btnOK_Click. btnCancel is the CancelButton with
        /// DialogResult.Cancel, so Cancel or Esc closes the form without touching
        /// m_groupPropertyValues.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditGroupSpecDictProp));
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnMoveUp = new System.Windows.Forms.Button();
            this.btnMoveDown = new System.Windows.Forms.Button();
            this.lbSystemWideValues = new System.Windows.Forms.ListBox();
            this.lblSystemWideValuesText = new Infragistics.Win.Misc.UltraLabel();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.lbValues = new System.Windows.Forms.ListBox();
            this.lblCustomValuesText = new Infragistics.Win.Misc.UltraLabel();
            this.lblPropertyName = new Infragistics.Win.Misc.UltraLabel();
            this.lblPropNameText = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ultraGroupBox3
            // 
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Controls.Add(this.btnMoveUp);
            this.ultraGroupBox3.Controls.Add(this.btnMoveDown);
            this.ultraGroupBox3.Controls.Add(this.lbSystemWideValues);
            this.ultraGroupBox3.Controls.Add(this.lblSystemWideValuesText);
            this.ultraGroupBox3.Controls.Add(this.btnClear);
            this.ultraGroupBox3.Controls.Add(this.btnDelete);
            this.ultraGroupBox3.Controls.Add(this.btnNew);
            this.ultraGroupBox3.Controls.Add(this.lbValues);
            this.ultraGroupBox3.Controls.Add(this.lblCustomValuesText);
            this.ultraGroupBox3.Controls.Add(this.lblPropertyName);
            this.ultraGroupBox3.Controls.Add(this.lblPropNameText);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // btnMoveUp
            // 
            resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // lbSystemWideValues
            // 
            resources.ApplyResources(this.lbSystemWideValues, "lbSystemWideValues");
            this.lbSystemWideValues.FormattingEnabled = true;
            this.lbSystemWideValues.Name = "lbSystemWideValues";
            // 
            // lblSystemWideValuesText
            // 
            resources.ApplyResources(this.lblSystemWideValuesText, "lblSystemWideValuesText");
            appearance14.BackColor = System.Drawing.Color.Transparent;
            this.lblSystemWideValuesText.Appearance = appearance14;
            this.lblSystemWideValuesText.Name = "lblSystemWideValuesText";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lbValues
            // 
            resources.ApplyResources(this.lbValues, "lbValues");
            this.lbValues.FormattingEnabled = true;
            this.lbValues.Name = "lbValues";
            // 
            // lblCustomValuesText
            // 
            appearance15.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomValuesText.Appearance = appearance15;
            resources.ApplyResources(this.lblCustomValuesText, "lblCustomValuesText");
            this.lblCustomValuesText.Name = "lblCustomValuesText";
            // 
            // lblPropertyName
            // 
            resources.ApplyResources(this.lblPropertyName, "lblPropertyName");
            appearance16.BackColor = System.Drawing.Color.White;
            appearance16.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance16, "appearance16");
            this.lblPropertyName.Appearance = appearance16;
            this.lblPropertyName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblPropertyName.Name = "lblPropertyName";
            // 
            // lblPropNameText
            // 
            resources.ApplyResources(this.lblPropNameText, "lblPropNameText");
            appearance17.BackColor = System.Drawing.Color.Transparent;
            this.lblPropNameText.Appearance = appearance17;
            this.lblPropNameText.Name = "lblPropNameText";
            // 
            // FrmEditGroupSpecDictProp
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmEditGroupSpecDictProp";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
