namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    using System;
    using ValdeZa.SpeechExec.Worklist.Controls.ToolbarTools;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Windows.Forms;
    using ValdeZa.SpeechExec.Common.Utility;
    using ValdeZa.SpeechExec.DictController;
    using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;
    using ValdeZa.SpeechExec.UICommon.Filtering;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.UICommon.Resources;
    using ValdeZa.SpeechExec.Worklist.Controllers;
    using ValdeZa.SpeechExec.Worklist.Forms;
    using ValdeZa.SpeechExec.Worklist.Resources;

    /// <summary>
    /// Helper to edit the visibility and order of dictation properties and list columns
    /// </summary>
    internal sealed class ChangeDictPropsVisibilityAndOrderHelper
    {
        /// <summary>
        /// store singleton instance
        /// </summary>
        private static ChangeDictPropsVisibilityAndOrderHelper m_I;

        /// <summary>
        /// holds the default values
        /// </summary>
        private Hashtable m_hshDefaultValues = new Hashtable(15);

        /// <summary>
        /// Constructor
        /// </summary>
        private ChangeDictPropsVisibilityAndOrderHelper()
        {
        }

        /// <summary>
        /// get singleton object
        /// </summary>
        internal static ChangeDictPropsVisibilityAndOrderHelper I
        {
            get
            {
                if (m_I == null)
                {
                    m_I = new ChangeDictPropsVisibilityAndOrderHelper();
                }

                return m_I;
            }
        }

        /// <summary>
        /// OnEditDictationPropertyVisibilityOrder event method
        /// </summary>
        /// <param name="e">event arguments</param>
        internal void OnEditDictationPropertiesVisibilityAndOrder(EditDictationPropertiesVisibilityAndOrderEventArgs e)
        {
            // to that the user don't need to deal with disabled properties in the checkboxlist	
            ArrayList availPropInfos = new ArrayList();
            foreach (IDictationPropertyInformation dictPropInfo in DictContWrapper.AllDictPropInfos)
            {
                if (DictContWrapper.DictPropUI.IsPropertyEnabled(dictPropInfo.PropertyIdentifier))
                {
                    availPropInfos.Add(dictPropInfo);
                }
            }

            // Only enabled properties are offered. The saved order and hidden list are rewritten
            // from this list, so IDs of disabled properties drop out of both.
            IDictationPropertyInformation[] dictPropInfos = (IDictationPropertyInformation[])availPropInfos.ToArray(typeof(IDictationPropertyInformation));

            // create collection with visible properties ordered the same way as they are displayed to the user
            StringCollection orderedPropIDs = new StringCollection();

            // remove double entries (case #3192497, customer changed propOrder in config file after usage and so wrong propIDs was there twice) that's why new part
            foreach (string propID in e.PropertiesOrder.Split(','))
            {
                // Duplicate IDs are removed because each position in the order is filled by at
                // most one property in GetOrderedPropertyCheckItems. A duplicate would take up an
                // extra slot.
                if (!orderedPropIDs.Contains(propID))
                {
                    orderedPropIDs.Add(propID);
                }
            }

            // create collection with with the properties ID that are currently set as hidden
            StringCollection hiddenPropIDs = new StringCollection();
            // Splitting "" would give one empty ID, so an empty hidden list is mapped to no IDs at
            // all. An ID found in neither the order nor the hidden list starts out checked.
            hiddenPropIDs.AddRange(e.HiddenProperties == "" ? new string[] { } : e.HiddenProperties.Split(','));

            // show properties in check box list: first visible then hidden
            using (FrmCheckBoxListWithSeparator frmPropDlg = new FrmCheckBoxListWithSeparator())
            {
                frmPropDlg.Text = UICommonStrings.TITLE_SELECT_VISIBLE_DICTATION_PROPERTIES_WITH_EYE;
                frmPropDlg.NavigationButtonsVisible = true;
                frmPropDlg.CheckOnClick = false;
                frmPropDlg.Items = this.GetOrderedPropertyCheckItems(dictPropInfos, orderedPropIDs);
                frmPropDlg.SeparatorControlsVisible = false;
                for (int i = 0; i < frmPropDlg.Items.Length; i++)
                {
                    if (!hiddenPropIDs.Contains(((VisPropCheckItem)frmPropDlg.Items[i]).UniqueID))
                    {
                        frmPropDlg.SetItemChecked(i, true);
                    }
                }

                // Check if UI has been turned to "no-UI" mode and if yes then just transfer old order and return without dialog opening
                if (!e.ShowUI)
                {
                    // Even without the dialog, the output is rebuilt from the list. The strings
                    // therefore come back deduplicated and limited to enabled properties.
                    this.TransferOrderFromList(ref e, frmPropDlg);
                    return;
                }

                if (DialogResult.OK == frmPropDlg.ShowDialog(
                    FormManager.I.TopMostForm))
                {
                    this.TransferOrderFromList(ref e, frmPropDlg);
                }
                else
                {
                    // Abort
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// OnEditDictationPropertyVisibilityOrder event method
        /// </summary>
        /// <param name="e">event arguments</param>
        internal void OnEditDictationListColumnsVisibilityAndOrder(EditDictationPropertiesVisibilityAndOrderEventArgs e)
        {
            // prepare empty string collections
            StringCollection orderedColumnsIDs = new StringCollection();
            StringCollection hiddenColumnsIDs = new StringCollection();

            // Get the current ListController
            GridControllerBase listController = MainGridController.ActiveController;

            // do we have an active listController to work with ?
            if (listController == null)
            {
                // no - this seems to be the first tiome the Visibility is set (might be that it is loaded from the Settings file)

                // lets try to get the last used Controller - Fix for 1968266 SE75EP1
                listController = MainGridController.LastUsedController;
                if (listController == null || listController.ColumnMenuItems == null)
                {
                    // still nothing there - Fix for bug #1642326
                    if (e.GridColumns == null || e.GridColumns.Count == 0)
                    {
                        // Cancel the event (otherwise it would be triggered again) and generate default Order (otherwise it will be reset to empty)
                        e.Cancel = true;
                        // The default order is only written when nothing was stored before. Cancel
                        // is still set, so the caller keeps the default without showing a dialog.
                        if (e.PropertiesOrder == "" && e.HiddenProperties == "")
                        {
                            // Set up default columns as defined in the controller (Global Setting has precedence)
                            for (int i = 0; i < FileListController.Instance.DefaultVisibleColumnIDs.Count; i++)
                            {
                                orderedColumnsIDs.Add(
                                    FileListController.Instance.DefaultVisibleColumnIDs[i] as string);
                            }

                            e.PropertiesOrder = this.StringCollectionToCommaSeparatedString(orderedColumnsIDs);
                        }

                        return;
                    }
                }
            }

            GridColumnCollection arrGridColumns;
            // The columns offered by the active or last used controller take precedence over the
            // columns carried in the event.
            if (listController != null && listController.ColumnMenuItems != null)
            {
                // this should be 99% of all cases
                arrGridColumns = GetGridColumns(listController.ColumnMenuItems);
            }
            else
            {
                arrGridColumns = e.GridColumns;
            }

            // With no stored layout, the controller's default columns are visible and every other
            // column starts hidden.
            if (e.PropertiesOrder == "" && e.HiddenProperties == "")
            {
                // generate a default layout (visible / not visible)
                int i;

                for (i = 0; i < FileListController.Instance.DefaultVisibleColumnIDs.Count; i++)
                {
                    orderedColumnsIDs.Add(
                        FileListController.Instance.DefaultVisibleColumnIDs[i] as string);
                }

                GridColumn column = null;
                for (i = 0; i < arrGridColumns.Count; i++)
                {
                    column = arrGridColumns[i];
                    if (!orderedColumnsIDs.Contains(column.UniqueID))
                    {
                        hiddenColumnsIDs.Add(column.UniqueID);
                    }
                }
            }
            else
            {
                // Unlike the property dialog, duplicates are not removed here.
                // GetOrderedColumnsCheckItems uses only the first occurrence of each ID.
                orderedColumnsIDs.AddRange(
                    e.PropertiesOrder.Split(','));
                hiddenColumnsIDs.AddRange(
                    e.HiddenProperties.Split(','));
            }

            // show properties in check box list: first visible then hidden
            using (FrmCheckBoxListWithSeparator frmColumnListDlg = new FrmCheckBoxListWithSeparator())
            {
                frmColumnListDlg.Text = WLStrings.FORM_TITLE_COLUMN_SETTINGS;
                frmColumnListDlg.NavigationButtonsVisible = true;
                frmColumnListDlg.CheckOnClick = false;
                frmColumnListDlg.Items = this.GetOrderedColumnsCheckItems(arrGridColumns, orderedColumnsIDs);
                frmColumnListDlg.SeparatorControlsVisible = false;
                for (int i = 0; i < frmColumnListDlg.Items.Length; i++)
                {
                    VisPropCheckItem currentColumn = frmColumnListDlg.Items[i] as VisPropCheckItem;
                    // Columns listed as always hidden are never checked, whatever the hidden list
                    // says.
                    frmColumnListDlg.SetItemChecked(
                        i,
                        !hiddenColumnsIDs.Contains(currentColumn.UniqueID)
                        && !FileListController.Instance.AlwaysHiddenColumnIDs.Contains(
                            currentColumn.UniqueID));
                }

                // Check if UI has been turned to "no-UI" mode and if yes then just transfer old order and return without dialog opening
                if (!e.ShowUI)
                {
                    this.TransferOrderFromList(ref e, frmColumnListDlg);
                    return;
                }

                if (DialogResult.OK == frmColumnListDlg.ShowDialog(
                    FormManager.I.TopMostForm))
                {
                    this.TransferOrderFromList(ref e, frmColumnListDlg);
                }
                else
                {
                    // Abort
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Retrieve the GridColumnCollection from the menu tools that define the visibility of the columns
        /// </summary>
        /// <param name="arrColTools">Array of "VisibleFileListColumnStateButtonTool"</param>
        /// <returns>GridColumnCollection</returns>
        private GridColumnCollection GetGridColumns(VisibleColumnStateButtonTool[] arrColTools)
        {
            GridColumnCollection gridColumns = new GridColumnCollection();
            foreach (VisibleColumnStateButtonTool colTool in arrColTools)
            {
                // the "Edit Properties" Column does not have to be added
                if (colTool.ColumnKey != "ColEditProperties")
                {
                    gridColumns.Add(
                        new GridColumn(colTool.ColumnKey, colTool.SharedProps.Caption));
                }
            }

            return gridColumns;
        }

        /// <summary>
        /// converts a StringCollection to a comma delimited string
        /// </summary>
        /// <param name="coll">StringCollection</param>
        /// <returns>comma-delimited string</returns>
        private string StringCollectionToCommaSeparatedString(StringCollection coll)
        {
            // An empty collection gives "".
            string propString = "";
            for (int i = 0; i < coll.Count; i++)
            {
                StringHelper.addPostfixIfNotEmpty(
                    ref propString,
                    ",");
                propString += coll[i];
            }

            return propString;
        }

        /// <summary>
        /// return a array of VisPropCheckItems for the FrmCheckBoxList ordered as defined by orderedColumnIDs
        /// </summary>
        /// <param name="gridColumns">Grid columns</param>
        /// <param name="propertiesOrder">StringCollection containing the order of the ID's </param>
        /// <returns>Check items</returns>
        private VisPropCheckItem[] GetOrderedColumnsCheckItems(
            GridColumnCollection gridColumns,
            StringCollection propertiesOrder)
        {
            System.Collections.Generic.Dictionary<int, VisPropCheckItem> dicOrderedItems = new System.Collections.Generic.Dictionary<int, VisPropCheckItem>();
            System.Collections.Generic.List<VisPropCheckItem> arrCheckItems = new System.Collections.Generic.List<VisPropCheckItem>();
            System.Collections.Generic.List<VisPropCheckItem> arrNotOrderedItems = new System.Collections.Generic.List<VisPropCheckItem>();
            VisPropCheckItem[] checkItems = null;

            try
            {
                foreach (GridColumn gridColumn in gridColumns)
                {
                    // Avoid adding system only fields: do not translate with GALNENIA only used!
                    if (!FileListController.Instance.AlwaysHiddenColumnIDs.Contains(
                            gridColumn.UniqueID))
                    {
                        // The position in the order becomes the dictionary key. Two columns with
                        // the same UniqueID would make Add throw, and that is logged and rethrown
                        // at 773.
                        int iIndex = propertiesOrder.IndexOf(gridColumn.UniqueID);
                        if (iIndex != -1)
                        {
                            dicOrderedItems.Add(
                                iIndex,
                                new VisPropCheckItem(
                                    gridColumn.UniqueID,
                                    gridColumn.Text));
                        }
                        else
                        {
                            // add to arrayList containing the items that are not in the propertiesOrder
                            arrNotOrderedItems.Add(
                                new VisPropCheckItem(
                                    gridColumn.UniqueID,
                                    gridColumn.Text));
                        }
                    }
                }

                // we have to assort all the items that are in the propertiesOrder, and then add the not included items
                for (int i = 0; i < propertiesOrder.Count; i++)
                {
                    if (dicOrderedItems.ContainsKey(
                        i))
                    {
                        arrCheckItems.Add(dicOrderedItems[i]);
                    }
                }

                foreach (VisPropCheckItem item in arrNotOrderedItems)
                {
                    if (item != null)
                    {
                        arrCheckItems.Add(item);
                    }
                }

                checkItems = arrCheckItems.ToArray();
            }
            catch (Exception e)
            {
                Trace.LogError(e);
                throw;
            }

            return checkItems;
        }

        /// <summary>
        /// return a array of VisPropCheckItems for the FrmCheckBoxList ordered as defined by arrDictPropInfos
        /// </summary>
        /// <param name="arrDictPropInfos">an array of IDictationPropertyInformation</param>
        /// <param name="propertiesOrder">StringCollection containing the order of the ID's </param>
        /// <returns>Check items</returns>
        private VisPropCheckItem[] GetOrderedPropertyCheckItems(
            IDictationPropertyInformation[] arrDictPropInfos,
            StringCollection propertiesOrder)
        {
            System.Collections.Generic.List<string> arrSortedIDs = new System.Collections.Generic.List<string>(arrDictPropInfos.Length);
            System.Collections.Generic.List<VisPropCheckItem> arrCheckItems = new System.Collections.Generic.List<VisPropCheckItem>();
            IDictationPropertyInformation tmpDictPropInfo = null;
            // Each slot j takes the property named at propertiesOrder[j]. A slot beyond the order
            // list, or one holding an empty ID, takes the first property that is neither in the
            // order nor already placed. For example, properties A, B, C with order {C,A} give C,
            // A, B.
            if (propertiesOrder.Count > 0)
            {
                string searchID = "";
                for (int j = 0; j < propertiesOrder.Count + arrDictPropInfos.Length; j++)
                {
                    if (j < propertiesOrder.Count)
                    {
                        searchID = propertiesOrder[j];
                    }
                    else
                    {
                        searchID = "";
                    }

                    for (int i = 0; i < arrDictPropInfos.Length; i++)
                    {
                        tmpDictPropInfo = arrDictPropInfos[i];

                        // The break keeps each slot to at most one property.
                        if ((searchID != "" && searchID == tmpDictPropInfo.PropertyIdentifier)
                            || (searchID == "" && !propertiesOrder.Contains(
                                    tmpDictPropInfo.PropertyIdentifier)
                                && !arrSortedIDs.Contains(
                                    tmpDictPropInfo.PropertyIdentifier)))
                        {
                            arrSortedIDs.Add(tmpDictPropInfo.PropertyIdentifier);
                            arrCheckItems.Add(
                                new VisPropCheckItem(
                                    tmpDictPropInfo.PropertyIdentifier,
                                    tmpDictPropInfo.DisplayName));
                            break;
                        }
                    }
                }
            }
            else
            {
                // the order was not set - make one
                for (int i = 0; i < arrDictPropInfos.Length; i++)
                {
                    tmpDictPropInfo = arrDictPropInfos[i];
                    arrCheckItems.Add(
                        new VisPropCheckItem(
                            tmpDictPropInfo.PropertyIdentifier,
                            tmpDictPropInfo.DisplayName));
                }
            }

            return arrCheckItems.ToArray();
        }

        /// <summary>
        /// converts the VisPropCheckItem[] to the csv string hidden and order as a visible news
        /// </summary>
        /// <param name="e">EditDictationPropertiesVisibilityAndOrderEventArgs</param>
        /// <param name="frmchk">FrmCheckBoxList</param>
        private void TransferOrderFromList(ref EditDictationPropertiesVisibilityAndOrderEventArgs e, FrmCheckBoxList frmchk)
        {
            StringCollection hiddenItems = new StringCollection();
            StringCollection orderedItems = new StringCollection();
            System.Collections.ArrayList arrChkItems = new System.Collections.ArrayList();
            // Every item goes into the order string, checked or not, so hidden items keep their
            // position. For example, A checked, B unchecked, C checked gives order A,B,C, hidden
            // B, and visible items [A, C].
            for (int i = 0; i < frmchk.Items.Length; i++)
            {
                string strItemGuid = ((VisPropCheckItem)frmchk.Items[i]).UniqueID;
                if (!frmchk.GetItemChecked(i))
                {
                    hiddenItems.Add(strItemGuid);
                }
                else
                {
                    arrChkItems.Add(frmchk.Items[i]);
                }

                orderedItems.Add(strItemGuid);
            }

            if (arrChkItems.Count > 0)
            {
                e.VisPropCheckItemPropOrder =
                    new VisPropCheckItem[arrChkItems.Count];
                arrChkItems.CopyTo(e.VisPropCheckItemPropOrder, 0);
            }
            else
            {
                // With nothing checked, the result is an empty array rather than null.
                e.VisPropCheckItemPropOrder = new VisPropCheckItem[] { };
            }

            e.HiddenProperties = this.StringCollectionToCommaSeparatedString(hiddenItems);
            e.PropertiesOrder = this.StringCollectionToCommaSeparatedString(orderedItems);
        }
    }
}
