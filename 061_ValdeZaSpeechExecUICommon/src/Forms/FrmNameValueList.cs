/*
 * Shows a dialog with a read-only two-column grid of name/value string pairs, a description label,
 * OK and Cancel buttons and a "do not show again" check box. The constructor builds the designer
 * controls, copies the pairs into a one-table DataSet, binds the grid to that table and then
 * adjusts its layout. It then appends a folder-settings message to the label, picked by whether
 * the application type is admin. Callers set Cancel and check box visibility through properties
 * and read the check box state afterwards.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Styling;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmNameValueList : FrmBase
    {
        private ExecUltraLabelCommonStyle lblDescription;
        private Button btnOK;
        private ExecUltraPanelAsFrame panWindowFrame;
        private DataSet _dsValues;
        private ExecUltraGrid gridValues;
        private CheckBox chkDoNotShowAgain;
        private Button btnCancel;

        public FrmNameValueList(IEnumerable<KeyValuePair<string, string>> values, string nameColumnCaption,
                                string valueColumnCaption)
        {
            Trace.LogEnter(nameof(FrmNameValueList), nameof(FrmNameValueList));

            InitializeComponent();
            
            // fix missing styling
            chkDoNotShowAgain.ForeColor = StyleConstants.DefaultForeColor;
            BackColor = StyleConstants.DefaultWindowBackgroundColor;

            // The data set must be built first, because InitializeGrid binds to
            // _dsValues.Tables[0] and would fail on a null field.
            InitializeDataSet(values, nameColumnCaption, valueColumnCaption);
            InitializeGrid();

            // The message is appended with +=, so any text the label got from resources stays in
            // front of it.
            if (Common.SystemSettings.AppType.I.IsAdmin)
            {
                lblDescription.Text += UICommonStrings.INVALID_FOLDER_SETTINGS;
            }
            else
            {
                lblDescription.Text += UICommonStrings.INVALID_FOLDER_SETTINGS_SHOULD_BE_REPAIRED;
            }
        }

        private void InitializeDataSet(IEnumerable<KeyValuePair<string, string>> values, string nameColumnCaption,
                                       string valueColumnCaption)
        {
            Trace.LogEnter(nameof(FrmNameValueList), nameof(InitializeDataSet));

            // setup the table schema
            var colName = new DataColumn(nameColumnCaption);
            colName.DataType = typeof(string);
            // The captions become the DataTable column names and so the grid headers; two equal
            // captions would make Columns.Add throw a duplicate-name exception.
            var colValue = new DataColumn(valueColumnCaption);
            colValue.DataType = typeof(string);

            var table = new DataTable();
            table.BeginInit();
            table.Columns.Add(colName);
            table.Columns.Add(colValue);
            table.EndInit();

            // Each pair becomes one row in input order; an empty sequence leaves a table with
            // headers and no rows.
            foreach (var pair in values)
            {
                var row = table.NewRow();
                row[colName] = pair.Key;
                row[colValue] = pair.Value;

                table.Rows.Add(row);
            }

            _dsValues = new DataSet();
            _dsValues.Tables.Add(table);
        }

        private void InitializeGrid()
        {
            Trace.LogEnter(nameof(FrmNameValueList), nameof(InitializeGrid));

            // setup the grid
            gridValues.DataSource = _dsValues.Tables[0];

            UltraGridLayout layout = gridValues.DisplayLayout;

            // AutoFree replaces the designer's AutoFixed, so each row can grow on its own to fit
            // multi-line cell text.
            layout.Override.RowSizing = RowSizing.AutoFree;

            layout.Override.CellMultiLine = DefaultableBoolean.True;

            UltraGridBand band = layout.Bands[0];

            // Both columns keep at least 100 pixels even when auto-sizing to short content.
            band.Columns[0].MinWidth = band.Columns[1].MinWidth = 100;

            // override both row colors to prevent blue colors when windows user colors are reset
            band.Override.RowAppearance.BackColor = Color.FromKnownColor(KnownColor.Window);
            // This replaces the designer's alternate row appearance, which uses the scroll bar
            // system color.
            band.Override.RowAlternateAppearance.BackColor = Color.AliceBlue;

            // This band-level setting replaces the designer's SortMulti header click action.
            band.Override.HeaderClickAction = HeaderClickAction.Default;
            band.Override.AllowColSwapping = AllowColSwapping.NotAllowed;

            // The designer turns grid lines on; they are turned off here.
            gridValues.GridLinesVisible = false;
        }

        public Boolean IsCancelVisible
        {
            get { return btnCancel.Visible; }
            set
            {
                if (value)
                {
                    // OK sits 6 pixels left of Cancel, e.g. Cancel.Left 300 and OK width 75 give
                    // OK.Left 219; this relies on Cancel keeping its designer position.
                    btnOK.Left = btnCancel.Left - 6 - btnOK.Width;
                }
                else
                {
                    // With Cancel hidden, OK takes over its spot so no gap is left.
                    btnOK.Location = btnCancel.Location;
                }

                btnCancel.Visible = value;
            }
        }

        public Boolean IsDoNotShowAgainVisible
        {
            get { return chkDoNotShowAgain.Visible; }
            set { chkDoNotShowAgain.Visible = value; }
        }

        public Boolean IsDoNotShowAgainSelected
        {
            get { return chkDoNotShowAgain.Checked; }
        }

        /// <summary>
        /// Setting this replaces the whole label text, including the message the constructor
        /// appended.
        /// </summary>
        public String Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNameValueList));
            var appearance1 = new Infragistics.Win.Appearance();
            var appearance2 = new Infragistics.Win.Appearance();
            btnOK = new System.Windows.Forms.Button();
            lblDescription = new Controls.ExecUltraLabelCommonStyle();
            gridValues = new Controls.ExecUltraGrid();
            panWindowFrame = new Controls.ExecUltraPanelAsFrame();
            btnCancel = new System.Windows.Forms.Button();
            chkDoNotShowAgain = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(gridValues)).BeginInit();
            panWindowFrame.ClientArea.SuspendLayout();
            panWindowFrame.SuspendLayout();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            lblDescription.StyleLibraryName = "NEWSTYLESET";
            lblDescription.StyleSetName = "ULTRALABEL";
            // 
            // gridValues
            // 
            resources.ApplyResources(gridValues, "gridValues");
            gridValues.AutoApplySorting = true;
            gridValues.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance1.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            gridValues.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            gridValues.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            gridValues.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            gridValues.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            gridValues.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            gridValues.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            gridValues.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            gridValues.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            gridValues.DisplayLayout.Override.RowAlternateAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "FontData|";
            gridValues.DisplayLayout.Override.RowAppearance = appearance2;
            gridValues.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            gridValues.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFixed;
            gridValues.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            gridValues.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            gridValues.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            gridValues.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            gridValues.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            gridValues.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            gridValues.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            gridValues.GridLinesVisible = true;
            gridValues.Name = "gridValues";
            gridValues.StyleLibraryName = "NEWSTYLESET";
            gridValues.StyleSetName = "ULTRAGRID";
            gridValues.TabStop = false;
            // 
            // panWindowFrame
            // 
            resources.ApplyResources(panWindowFrame, "panWindowFrame");
            panWindowFrame.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // panWindowFrame.ClientArea
            // 
            panWindowFrame.ClientArea.Controls.Add(lblDescription);
            panWindowFrame.ClientArea.Controls.Add(gridValues);
            panWindowFrame.Name = "panWindowFrame";
            panWindowFrame.StyleLibraryName = "NEWSTYLESET";
            panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // chkDoNotShowAgain
            // 
            resources.ApplyResources(chkDoNotShowAgain, "chkDoNotShowAgain");
            chkDoNotShowAgain.Name = "chkDoNotShowAgain";
            chkDoNotShowAgain.UseVisualStyleBackColor = true;
            // 
            // FrmNameValueList
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(chkDoNotShowAgain);
            Controls.Add(btnCancel);
            Controls.Add(panWindowFrame);
            Controls.Add(btnOK);
            Name = "FrmNameValueList";
            ShowIcon = false;
            Text = UICommonStrings.DBCOL_NAME_FLDR_ROLE;
            ((System.ComponentModel.ISupportInitialize)(gridValues)).EndInit();
            panWindowFrame.ClientArea.ResumeLayout(false);
            panWindowFrame.ResumeLayout(false);
            ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
       #endregion

    }
}
