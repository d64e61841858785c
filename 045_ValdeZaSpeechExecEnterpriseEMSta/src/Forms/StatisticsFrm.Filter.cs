/*
 * Builds and drives the filter panel of the statistics form. ShowSelectedFilter reads
 * StatisticsFrmManager.I.Filters and lays out a label, an input control and, for combo filters, a
 * multi-choice button and an exact-match check box. Combo filters go in a left column and date
 * filters in a right column, with a vertical separator between them. It records each filter's
 * control and check box in the manager's ControlsByFilter and ExactMatchByFilter maps. The combo
 * handlers, the multi-choice dialog and the tooltip code look up those maps and each control's Tag
 * to find the matching ParamItem. ShowVisibleProperty lets the user choose which optional result
 * columns the grid shows.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Filter;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Manager;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Properties;
using ValdeZa.SpeechExec.Enterprise.EMStatistics.Resources;
using ValdeZa.SpeechExec.Enterprise.StatisticsInterface;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace ValdeZa.SpeechExec.Enterprise.EMStatistics.Forms
{
    public partial class StatisticsFrm : FrmBase
    {
        #region Other Methods
        /// <summary>
        /// Adds controls to grpStatFiltering and does not remove any already there. The column
        /// choice for each filter decides which vertical cursor, verPos or verPosSecondCol, moves
        /// down.
        /// </summary>
        private void ShowSelectedFilter()
        {
            Trace.LogEnter("StatisticsFrm", "ShowSelectedFilter");
            try
            {
                // Removes every ampersand from the statistics name before it is shown.
                txtStatName.Text = StatisticsFrmManager.I.SelectedStatistics.Name.Replace("&", "");
                Control grpParent = grpStatFiltering;
                //reset horizontal and vertical position
                int horzPos = StatisticsFrmManager.STAT_FILTER_START_X_POSITION;
                int verPos = StatisticsFrmManager.STAT_FILTER_START_Y_POSITION;
                // The right column starts one filter width, one button width and eight offsets
                // from the left start, so it clears the left column's label, control and button.
                int sepaSecondCol = StatisticsFrmManager.STAT_FILTER_START_X_POSITION + StatisticsFrmManager.STAT_FILTER_WIDTH + StatisticsFrmManager.STAT_FILTER_BUTTON_WIDTH + 8 * StatisticsFrmManager.STAT_FILTER_OFFSET;
                int verPosSecondCol = StatisticsFrmManager.STAT_FILTER_START_Y_POSITION;
                short tabIndex = 1;
                //refresh active control list
                dateFilterControlsWithLabel.Clear();
                foreach (ParamItem item in StatisticsFrmManager.I.Filters)
                {
                    int curHorzPos = horzPos;
                    int curVerPos = verPos;
                    // For BlacklistWordPerformance, date filters stay in the left column and share
                    // its cursor with the combo filters.
                    if (item.Type == FilterType.DATE && StatisticsFrmManager.I.SelectedStatistics.Id != StatisticsId.BlacklistWordPerformance)
                    {
                        curHorzPos = sepaSecondCol;
                        curVerPos = verPosSecondCol;
                    }

                    UltraLabel lbl = new UltraLabel();
                    lbl.Location = new Point(curHorzPos, curVerPos);
                    // The label name comes from its vertical position, so labels at the same
                    // height in both columns get the same name.
                    lbl.Name = Constants.CONTROL_LABEL + curVerPos.ToString();
                    // Label width is what remains of STAT_FILTER_WIDTH after the control and one
                    // offset. For example, a width of 300, a control width of 180 and an offset of
                    // 5 give a 115-pixel label, so label, gap and control fill exactly 300.
                    lbl.Width = StatisticsFrmManager.STAT_FILTER_WIDTH - StatisticsFrmManager.STAT_FILTER_CONTROL_WIDTH - StatisticsFrmManager.STAT_FILTER_OFFSET;
                    lbl.Text = item.Label.Replace("&", "");
                    lbl.Appearance.BackColor = System.Drawing.Color.Transparent;

                    Control ctrl = null;
                    UltraButton btn = null;
                    UltraCheckEditor chkExact = null;
                    switch (item.Type)
                    {
                        case FilterType.COMBO:
                            //add combo box to the group container;
                            //add UI constrol to show the combo box icon to the group container
                            if (horzPos == StatisticsFrmManager.STAT_FILTER_START_X_POSITION)
                            {
                                UltraPictureBox picBox = new UltraPictureBox();
                                Image image = Properties.Resources.filter_combo;
                                picBox.Image = image;
                                picBox.Size = new Size(StatisticsFrmManager.STAT_FILTER_PICTURE_WIDTH, StatisticsFrmManager.STAT_FILTER_PICTURE_HEIGHT);
                                // The combo icon sits at a fixed spot at the top-left of the group
                                // box, not beside the current row.
                                picBox.Location = new Point(5 + 3, StatisticsFrmManager.STAT_FILTER_START_Y_POSITION);
                                picBox.BackColor = Color.Transparent;
                                grpParent.Controls.Add(picBox);
                            }

                            ctrl = new ComboBox();
                            ctrl.Location = new Point(curHorzPos + lbl.Width + StatisticsFrmManager.STAT_FILTER_OFFSET, curVerPos);
                            ctrl.Name = item.PlaceHolderName;
                            ctrl.Width = StatisticsFrmManager.STAT_FILTER_CONTROL_WIDTH;
                            ComboBox cmb = (ComboBox)ctrl;
                            cmb.DropDown += new EventHandler(comboBox_DropDown);
                            cmb.SelectedValueChanged += new EventHandler(cmbFilter_SelectedValueChanged);
                            cmb.TextChanged += new EventHandler(cmbFilter_TextChanged);
                            cmb.Tag = item;
                            // Item 0 is always the "all" entry. Other code reads index 1 as the
                            // CmbItemFilter entry, which FillSelectedCombo is expected to add.
                            cmb.Items.Add(new CmbItemAll());
                            bool isAllOnlySelected = false;
                            // ActualValue is treated as an object array. A restore happens only
                            // when the array is non-empty and its first element is a non-empty
                            // string; otherwise the combo falls back to "all".
                            if (item.ActualValue != null && ((object[])item.ActualValue).Length > 0 && !string.IsNullOrEmpty((((object[])item.ActualValue)[0] as String)))
                            {
                                // A single stored value is restored as free text, and only this
                                // case enables the exact-match check box at creation.
                                if (((object[])item.ActualValue).Length == 1)
                                {
                                    cmb.Text = ((object[])item.ActualValue)[0].ToString();
                                    isAllOnlySelected = true;
                                }
                                else
                                {
                                    // Two or more values restore the multi-choice state. The combo
                                    // is filled so that index 1 exists, then the selection is set
                                    // to it and the saved values are attached.
                                    FillSelectedCombo(cmb);
                                    try
                                    {
                                        // The handlers are detached while SelectedIndex is set in
                                        // code, so the change does not run them, and are attached
                                        // again afterwards.
                                        cmb.SelectedValueChanged -= new EventHandler(this.cmbFilter_SelectedValueChanged);
                                    }
                                    catch { }

                                    try
                                    {
                                        cmb.SelectedValueChanged -= new EventHandler(this.cmbFilter_TextChanged);
                                    }
                                    catch { }
                                    cmb.SelectedIndex = 1;
                                    
                                    try
                                    {
                                        cmb.SelectedValueChanged += new EventHandler(cmbFilter_SelectedValueChanged);
                                    }
                                    catch { }

                                    try
                                    {
                                        cmb.SelectedValueChanged += new EventHandler(cmbFilter_TextChanged);
                                    }
                                    catch { }

                                    List<String> lstSelectedItem = new List<string>();

                                    foreach (object obj in ((object[])item.ActualValue))
                                    {
                                        // Entries that are not strings become null through the
                                        // "as" cast.
                                        lstSelectedItem.Add(obj as String);
                                    }
                                    ((CmbItemFilter)cmb.SelectedItem).SelectedValues = lstSelectedItem.Count > 0 ? lstSelectedItem.ToArray() : new string[] { "" };

                                    SetToolTipForFilterCombo(cmb);
                                }
                            }
                            else
                            {
                                // No usable stored value, so "all" is selected.
                                cmb.SelectedIndex = 0;
                            }

                            btn = new UltraButton();
                            btn.Appearance.Image = Properties.Resources.filter_button;
                            // The button sits right of the control, one offset further along than
                            // the control sits from the label.
                            btn.Location = new Point(curHorzPos + lbl.Width + ctrl.Width + 2 * StatisticsFrmManager.STAT_FILTER_OFFSET, curVerPos);
                            btn.Text = "";
                            btn.Height = StatisticsFrmManager.STAT_FILTER_BUTTON_HEIGHT;
                            btn.Width = StatisticsFrmManager.STAT_FILTER_BUTTON_WIDTH;
                            btn.Click += new EventHandler(btnFilter_Click);
                            btn.Tag = item;
                            btn.Appearance.BackColor = Color.Transparent;

                            // The exact-match check box goes on its own row under the combo. A
                            // combo filter therefore uses two label heights plus 2 pixels; with a
                            // 23-pixel label, the next left-column filter starts 48 pixels lower.
                            curVerPos = curVerPos + lbl.Height;

                            chkExact = new UltraCheckEditor();
                            chkExact.Location = new Point((StatisticsFrmManager.STAT_EXACT_MATCH_OFFSET + StatisticsFrmManager.STAT_FILTER_START_X_POSITION), curVerPos);
                            // cmbFilter_TextChanged later keeps this state current as the user
                            // types or picks entries.
                            chkExact.Enabled = isAllOnlySelected;
                            chkExact.Checked = item.IsExactMatch;
                            chkExact.Text = EMStatisticsStrings.CHK_EXACT_MATCH;
                            chkExact.BackColor = Color.Transparent;
                            chkExact.Width = 250;
                            mainToolTip.SetToolTip(chkExact, EMStatisticsStrings.CHK_EXACT_MATCH_TOOLTIP);

                            // Keyed by ParamItem, so if an item is shown again the first check box
                            // registered for it is kept.
                            if (!StatisticsFrmManager.I.ExactMatchByFilter.ContainsKey(item))
                            {
                                StatisticsFrmManager.I.ExactMatchByFilter.Add(item, chkExact);
                            }
                            curVerPos += lbl.Height + 2;
                            break;
                        case FilterType.DATE:
                            // The date icon is added only while the right column is still empty,
                            // placed one offset and one picture width left of the control.
                            if (verPosSecondCol == StatisticsFrmManager.STAT_FILTER_START_Y_POSITION)
                            {
                                UltraPictureBox picBox = new UltraPictureBox();
                                Image image = Properties.Resources.filter_date;
                                picBox.Image = image;
                                picBox.Size = new Size(StatisticsFrmManager.STAT_FILTER_PICTURE_WIDTH, StatisticsFrmManager.STAT_FILTER_PICTURE_HEIGHT);
                                picBox.Location = new Point(curHorzPos - StatisticsFrmManager.STAT_FILTER_OFFSET - StatisticsFrmManager.STAT_FILTER_PICTURE_WIDTH, StatisticsFrmManager.STAT_FILTER_START_Y_POSITION);
                                grpParent.Controls.Add(picBox);
                            }
                            //add DateTimePicker to the group container
                            ctrl = new DateTimePicker();
                            ctrl.Location = new Point(curHorzPos + lbl.Width + StatisticsFrmManager.STAT_FILTER_OFFSET, curVerPos);
                            ctrl.Name = item.PlaceHolderName;
                            ctrl.Text = "";
                            // The picker stretches to the right edge of the group box, less two
                            // offsets. For example, a 900-pixel box, a label ending at 500 and an
                            // offset of 5 give 390. Anchoring keeps it tracking later resizes.
                            ctrl.Width = grpStatFiltering.Width - 2 * StatisticsFrmManager.STAT_FILTER_OFFSET - lbl.Right;
                            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                            // A negative width is recorded with its label so
                            // grpStatFiltering_SizeChanged can recompute the width from the label
                            // once the box is sized.
                            if (ctrl.Width < 0)
                                dateFilterControlsWithLabel[ctrl] = lbl;
                            // The value comes from, in order: a period stored on the form
                            // (DateTime.MinValue means none is stored), the filter's current
                            // value, then its default.
                            if (item.PlaceHolderName == "BeginPeriod" && m_storedBeginPeriod!=DateTime.MinValue)
                            {
                                ((DateTimePicker)ctrl).Value = m_storedBeginPeriod;
                            }
                            else if (item.PlaceHolderName == "EndPeriod" && m_storedEndPeriod!=DateTime.MinValue)
                            {
                                ((DateTimePicker)ctrl).Value = m_storedEndPeriod;
                            }
                            else if (item.ActualValue != null)
                                ((DateTimePicker)ctrl).Value = Convert.ToDateTime(((object[])item.ActualValue)[0]);
                            else
                                ((DateTimePicker)ctrl).Value = Convert.ToDateTime(item.DefaultValue);

                            ((DateTimePicker)ctrl).Checked = true;
                            // A date filter uses exactly one label height.
                            curVerPos = curVerPos + lbl.Height;                            
                            break;
                    }
                    // Moves down the cursor of the column the filter was placed in, using the same
                    // test that chose the column.
                    if (item.Type == FilterType.DATE && StatisticsFrmManager.I.SelectedStatistics.Id != StatisticsId.BlacklistWordPerformance)
                    {
                        verPosSecondCol = curVerPos;
                    }
                    else
                    {
                        verPos = curVerPos;
                    }

                    // Filter types other than COMBO and DATE leave ctrl null, so neither their
                    // label nor any other control is added and they use no tab index.
                    if (ctrl != null)
                    {
                        ctrl.TabStop = true;
                        // Tab order runs control, button, check box, filter by filter, in the
                        // order of the Filters list.
                        ctrl.TabIndex = tabIndex;
                        tabIndex++;
                        grpParent.Controls.Add(lbl);
                        grpParent.Controls.Add(ctrl);

                        if (btn != null)
                        {
                            btn.TabStop = true;
                            btn.TabIndex = tabIndex;
                            tabIndex++;
                            grpParent.Controls.Add(btn);
                        }
                        if (chkExact != null)
                        {
                            chkExact.TabStop = true;
                            chkExact.TabIndex = tabIndex;
                            tabIndex++;
                            grpParent.Controls.Add(chkExact);
                        }
                        if (!StatisticsFrmManager.I.ControlsByFilter.ContainsKey(item))
                        {
                            StatisticsFrmManager.I.ControlsByFilter.Add(item, ctrl);
                        }
                    }
                }
                // verPos is the bottom of the left column plus one offset of padding. SetLocation
                // receives it together with the current group height.
                verPos = verPos + StatisticsFrmManager.STAT_FILTER_OFFSET;
                // One tab index is skipped before the result grid, which comes after all filter
                // controls.
                tabIndex++;
                griStatResult.TabStop = true;
                griStatResult.TabIndex = tabIndex;
                tabIndex++;
                SetLocation(verPos, grpStatFiltering.Height);
                // The separator appears only when both columns received at least one filter.
                if (verPos > StatisticsFrmManager.STAT_FILTER_START_Y_POSITION && verPosSecondCol > StatisticsFrmManager.STAT_FILTER_START_Y_POSITION)
                {
                    //In order to give control a vertical line
                    System.Windows.Forms.Label lblSeparator = new System.Windows.Forms.Label();
                    // The separator sits three offsets past the left column's button, five offsets
                    // before the right column starts.
                    lblSeparator.Location = new Point(StatisticsFrmManager.STAT_FILTER_START_X_POSITION + StatisticsFrmManager.STAT_FILTER_WIDTH + StatisticsFrmManager.STAT_FILTER_BUTTON_WIDTH + 3 * StatisticsFrmManager.STAT_FILTER_OFFSET, StatisticsFrmManager.STAT_FILTER_START_Y_POSITION);
                    lblSeparator.BorderStyle = BorderStyle.Fixed3D;
                    lblSeparator.Name = "Separator";
                    lblSeparator.Text = "";
                    lblSeparator.AutoSize = false;
                    lblSeparator.Width = 3;
                    // Stretches the line to the group box height less four offsets.
                    lblSeparator.Height = grpParent.Height - 4 * StatisticsFrmManager.STAT_FILTER_OFFSET;
                    grpParent.Controls.Add(lblSeparator);
                }
            }
            catch (Exception exception)
            {
                // Any failure is shown and logged, and the panel keeps whatever controls were
                // added before it.
                ErrorHelper.ShowAndLogErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// Only narrows a registered date picker, never widens it. The width is reduced when the
        /// space right of its label is positive but smaller than its width; for example, a
        /// 600-pixel box, an offset of 5 and a label ending at 400 cut a wider picker to 190.
        /// </summary>
        private void grpStatFiltering_SizeChanged(object sender, EventArgs e)
        {
            foreach (KeyValuePair<Control, Control> item in dateFilterControlsWithLabel)
            {
                int availWidth = grpStatFiltering.Width - 2 * StatisticsFrmManager.STAT_FILTER_OFFSET - item.Value.Right;
                if (availWidth < item.Key.Width && availWidth > 0)
                    item.Key.Width = availWidth;
            }
        }

        /// <summary>
        /// Enables the exact-match check box only for free text, that is, when the selection is
        /// neither the "all" entry nor the multi-choice entry. The ParamItem comes from the combo's
        /// Tag.
        /// </summary>
        private void cmbFilter_TextChanged(object sender, EventArgs e)
        {
            ComboBox comboCtrl = (ComboBox)sender;
            bool chkBoxEnable = false;
            if (!(comboCtrl.SelectedItem is CmbItemAll) && !(comboCtrl.SelectedItem is CmbItemFilter))
            {
                chkBoxEnable = true;
            }
            ParamItem item = (ParamItem)comboCtrl.Tag;
            if (StatisticsFrmManager.I.ExactMatchByFilter.ContainsKey(item))
            {
                ((UltraCheckEditor)StatisticsFrmManager.I.ExactMatchByFilter[item]).Enabled = chkBoxEnable;
            }
        }

        /// <summary>
        /// The button's Tag holds the same ParamItem as its combo, set when the panel was built.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "btnFilter_Click");
            ParamItem item = (ParamItem)((UltraButton)sender).Tag;
            ShowMultipleChoiceFilter(item);            
        }
        /// <summary>
        /// Opens a check-list dialog with the values available for a combo filter. On OK, the combo
        /// switches to its multi-choice entry, which then holds the checked values.
        /// </summary>
        private void ShowMultipleChoiceFilter(ParamItem item)
        {
            Trace.LogEnter("StatisticsFrm", "ShowMultipleChoiceFilter");
            try
            {
                FrmCheckBoxList fc = new FrmCheckBoxList();
                using (fc)
                {
                    fc.StartPosition = FormStartPosition.CenterParent;
                    fc.Text = StringHelper.RemoveAndCharactersFromString(item.Label.Replace(":", ""));
                    fc.NavigationButtonsVisible = false;
                    fc.CheckOnClick = false;
                    ComboBox cmb = null;
                    // Finds the combo that ShowSelectedFilter registered for this filter.
                    if (StatisticsFrmManager.I.ControlsByFilter.ContainsKey(item))
                    {
                        cmb = (ComboBox)StatisticsFrmManager.I.ControlsByFilter[item];
                    }

                    // This only reports the error; the method goes on and calls FillSelectedCombo
                    // with the null combo.
                    if (cmb == null && !StatisticsServerManager.I.IsConnected)
                    {
                        ErrorHelper.ShowAndLogErrorMessage(this, new System.Net.Sockets.SocketException());
                    }

                    CmbItemBase[] list = null;
                    try
                    {
                        // A socket error while loading values is shown and ends the method; the
                        // dialog is not opened.
                        list = FillSelectedCombo(cmb);
                    }
                    catch (System.Net.Sockets.SocketException socketException)
                    {
                        ErrorHelper.ShowAndLogErrorMessage(this, socketException);
                        return;
                    }

                    // With no values, the user is warned and the combo is reset to "all".
                    if (list == null || list.Length == 0)
                    {
                        StatisticsFrmManager.MsgBoxShow(this, EMStatisticsStrings.MESSAGE_FILTER_DOESNOT_CONTAIN_DATA, EMStatisticsStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmb.SelectedIndex = 0;
                        return;
                    }
                    fc.Items = list;

                    // Pre-checks each dialog entry whose text equals a value already saved on the
                    // multi-choice entry at index 1. Saved values are trimmed before comparison;
                    // the entry text is not.
                    for (int index = 0; index < ((object[])fc.Items).Length; index++)
                    {
                        foreach (object obj in ((CmbItemFilter)cmb.Items[1]).SelectedValues)
                        {
                            if (obj.ToString().Trim() == ((object[])fc.Items)[index].ToString())
                            {
                                fc.SetItemChecked(index, true);
                            }
                        }


                    }
                    // Cancelling leaves the combo and its saved values as they were.
                    if (fc.ShowDialog(this) == DialogResult.OK)
                    {


                        try
                        {
                            cmb.SelectedValueChanged -= new EventHandler(this.cmbFilter_SelectedValueChanged);
                        }
                        catch { }

                        try
                        {
                            cmb.SelectedValueChanged -= new EventHandler(this.cmbFilter_TextChanged);
                        }
                        catch { }
                        // The handlers are detached while index 1 is selected in code, then
                        // attached again.
                        cmb.SelectedIndex = 1;

                        try
                        {
                            cmb.SelectedValueChanged += new EventHandler(cmbFilter_SelectedValueChanged);
                        }
                        catch { }

                        try
                        {
                            cmb.SelectedValueChanged += new EventHandler(cmbFilter_TextChanged);
                        }
                        catch { }


                        ((CmbItemFilter)cmb.SelectedItem).SelectedValues = new object[] { };

                        List<String> lstSelectedItem = new List<string>();

                        for (int index = 0; index < ((object[])fc.Items).Length; index++)
                        {
                            if (fc.GetItemChecked(index))
                            {
                                // Values are saved in the order the dialog lists them.
                                lstSelectedItem.Add(((object[])fc.Items)[index].ToString());
                            }
                        }
                        ((CmbItemFilter)cmb.SelectedItem).SelectedValues = lstSelectedItem.Count > 0 ? lstSelectedItem.ToArray() : new string[] { "" };
                        SetToolTipForFilterCombo(cmb);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exception);
            }
            return;
        }

        /// <summary>
        /// The tooltip lists the saved values one per line; for example, "A" and "B" give "A\nB".
        /// Any selection other than the multi-choice entry clears the tooltip.
        /// </summary>
        private void SetToolTipForFilterCombo(ComboBox cmb)
        {
            Trace.LogEnter("StatisticsFrm", "SetToolTipForFilterCombo");
            string strCheckedItem = "";
            if (cmb.SelectedItem is CmbItemFilter)
            {
                object[] checkedList = ((CmbItemFilter)cmb.SelectedItem).SelectedValues;

                for (int index = 0; index < checkedList.Length; index++)
                {
                    strCheckedItem += checkedList[index].ToString();
                    if (index < checkedList.Length - 1)
                    {
                        strCheckedItem += "\n";
                    }
                }
            }
            else
            {
                strCheckedItem = "";
            }

            mainToolTip.SetToolTip(cmb, strCheckedItem);
        }


        /// <summary>
        /// Lets the user pick which optional columns the result grid shows, then stores the grid's
        /// column settings under the statistics' NameResId.
        /// </summary>
        private void ShowVisibleProperty()
        {
            Trace.LogEnter("StatisticsFrm", "ShowVisibleProperty");
            try
            {
                //Add columns to dataset of grid is null
                if (griStatResult.DataSource == null)
                {
                    DataTable dt = new DataTable();


                    foreach (OptionalColumn column in StatisticsFrmManager.I.SelectedStatistics.OptionalColumns)
                    {
                        // Null entries in OptionalColumns are skipped.
                        if (column != null)
                        {
                            StatisticsFrmManager.AddColumnToDataTable(dt, column.Name, StatisticsServerManager.I.GetOptionalColumnDisplayName(column));
                        }
                    }

                    griStatResult.DataSource = dt;
                    griStatResult.Refresh();
                    grpStatisticsResult.Visible = true;

                }

                //Get Visible Properties
                FrmCheckBoxList listForm = new FrmCheckBoxList();
                using (listForm)
                {
                    listForm.StartPosition = FormStartPosition.CenterParent;
                    listForm.Text = StringHelper.RemoveAndCharactersFromString(StringHelper.removeEndingPoints(EMStatisticsStrings.MenuViewVisibleProperty));
                    listForm.NavigationButtonsVisible = false;
                    listForm.CheckOnClick = false;
                    listForm.Items = StatisticsFrmManager.GetVisPropCheckItemsFromOptionalColumns(StatisticsFrmManager.I.SelectedStatistics.OptionalColumns);
                    // Each column that is currently visible starts checked in the dialog.
                    for (int i = 0; i < ((object[])listForm.Items).Length; i++)
                    {
                        VisPropCheckItem item = (VisPropCheckItem)((object[])listForm.Items)[i];
                        if (!griStatResult.DisplayLayout.Bands[0].Columns[item.UniqueID].Hidden)
                        {
                            listForm.SetItemChecked(i, true);
                        }
                    }

                    if (listForm.ShowDialog(this) == DialogResult.OK)
                    {
                        for (int i = 0; i < ((object[])listForm.Items).Length; i++)
                        {
                            VisPropCheckItem item = (VisPropCheckItem)((object[])listForm.Items)[i];
                            bool hidden = !listForm.GetItemChecked(i);
                            // Unchecked columns are hidden and checked ones shown, so after OK
                            // every listed column follows the dialog.
                            griStatResult.DisplayLayout.Bands[0].Columns[item.UniqueID].Hidden = hidden;
                        }

                        // Perhaps not all the visibilities were changed, refresh anyway to be sure.
                        griStatResult.Refresh();
                        LocalPreferencesManager.I.storeGridColumnSettings(griStatResult, StatisticsFrmManager.I.SelectedStatistics.NameResId);
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, exception);
            }
        }
        
        /// <summary>
        /// Reloads the combo's entries each time its list opens. Socket errors are shown here;
        /// other exceptions are not caught.
        /// </summary>
        private void comboBox_DropDown(object sender, System.EventArgs e)
        {
            Trace.LogEnter("StatisticsFrm", "comboBox_DropDown");
            try
            {
                FillSelectedCombo((ComboBox)sender);
            }
            catch (System.Net.Sockets.SocketException socketException)
            {
                ErrorHelper.ShowAndLogErrorMessage(this, socketException);
            }
        }
        #endregion
    }
}
