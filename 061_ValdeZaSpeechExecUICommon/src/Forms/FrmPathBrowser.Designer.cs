namespace ValdeZa.SpeechExec.UICommon.Forms
{
    using System.ComponentModel;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using ValdeZa.SpeechExec.UICommon.Controls;

    public partial class FrmPathBrowser : FrmBase
    {
        /*
         * This Designer.cs file should not be manually edited without using
         * the VisualStudio designer tool. Otherwise, the compatibility with
         * the designer tool is lost!
         */

        #region Attributes
        /// <summary>
        /// required by the Designer
        /// </summary>
        private IContainer components = null;

        private ExecUltraLabelCommonStyle lblPath;

        private ExecUltraTextEditorCommonStyle txtPath;

        private UltraButton btnBrowse;

        private ExecUltraGrid griSystemVariables;

        private ExecUltraGroupBoxCommonStyle grpSystemVariables;

        private UltraButton btnOK;

        private UltraButton btnCancel;

        private ExecUltraTextEditorCommonStyle txtPathResolved;

        private ExecUltraLabelCommonStyle lblPathResolved;

        private Forms.Data.DSData dsData;

        private ExecUltraLabelCommonStyle lblSystemVariablesExplanation;

        /// <summary>
        /// Link to clear path.
        /// </summary>
        private System.Windows.Forms.LinkLabel llClearPath;

        /// <summary>
        /// Label displaying the note text.
        /// </summary>
        private ExecUltraLabelCommonStyle lblPathResolvedNote;

        /// <summary>
        /// Panel object containing all the fields.
        /// </summary>
        private ExecUltraPanelAsFrame panWindowFrame;
        #endregion Attributes

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // main disposal
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // dispose base class
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Appearance appearance3 = new Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPathBrowser));
            Appearance rowColor = new Appearance();
            Appearance appearance2 = new Appearance();
            this.lblPath = new ExecUltraLabelCommonStyle();
            this.txtPath = new ExecUltraTextEditorCommonStyle();
            this.btnBrowse = new Infragistics.Win.Misc.UltraButton();
            this.griSystemVariables = new ExecUltraGrid();
            this.dsData = new ValdeZa.SpeechExec.UICommon.Forms.Data.DSData();
            this.grpSystemVariables = new ExecUltraGroupBoxCommonStyle();
            this.lblSystemVariablesExplanation = new ExecUltraLabelCommonStyle();
            this.btnOK = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.txtPathResolved = new ExecUltraTextEditorCommonStyle();
            this.lblPathResolved = new ExecUltraLabelCommonStyle();
            this.llClearPath = new System.Windows.Forms.LinkLabel();
            this.lblPathResolvedNote = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraLabelCommonStyle();
            this.panWindowFrame = new ValdeZa.SpeechExec.UICommon.Controls.ExecUltraPanelAsFrame();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.griSystemVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSystemVariables)).BeginInit();
            this.grpSystemVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPathResolved)).BeginInit();
            this.panWindowFrame.ClientArea.SuspendLayout();
            this.panWindowFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            this.lblPath.Appearance = appearance3;
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            this.lblPath.StyleLibraryName = "NEWSTYLESET";
            this.lblPath.StyleSetName = "ULTRALABEL";
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            this.txtPath.StyleLibraryName = "NEWSTYLESET";
            this.txtPath.StyleSetName = "ULTRATEXTEDITOR";
            this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // griSystemVariables
            // 
            resources.ApplyResources(this.griSystemVariables, "griSystemVariables");
            this.griSystemVariables.AutoApplySorting = true;
            rowColor.BorderColor = System.Drawing.SystemColors.Control;
            this.griSystemVariables.DisplayLayout.Override.RowAppearance = rowColor;
            this.griSystemVariables.GridLinesVisible = true;
            this.griSystemVariables.Name = "griSystemVariables";
            this.griSystemVariables.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.griSystemVariables_ClickCellButton);
            this.griSystemVariables.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.griSystemVariables_DoubleClickCell);
            // 
            // dsData
            // 
            this.dsData.DataSetName = "DSData";
            this.dsData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // grpSystemVariables
            // 
            resources.ApplyResources(this.grpSystemVariables, "grpSystemVariables");
            this.grpSystemVariables.ContentPadding.Bottom = 6;
            this.grpSystemVariables.ContentPadding.Left = 6;
            this.grpSystemVariables.ContentPadding.Right = 6;
            this.grpSystemVariables.ContentPadding.Top = 6;
            this.grpSystemVariables.Controls.Add(this.lblSystemVariablesExplanation);
            this.grpSystemVariables.Controls.Add(this.griSystemVariables);
            this.grpSystemVariables.Name = "grpSystemVariables";
            this.grpSystemVariables.StyleLibraryName = "NEWSTYLESET";
            this.grpSystemVariables.StyleSetName = "ULTRAGRPBOX";
            // 
            // lblSystemVariablesExplanation
            // 
            resources.ApplyResources(this.lblSystemVariablesExplanation, "lblSystemVariablesExplanation");
            this.lblSystemVariablesExplanation.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
            this.lblSystemVariablesExplanation.Name = "lblSystemVariablesExplanation";
            this.lblSystemVariablesExplanation.StyleLibraryName = "NEWSTYLESET";
            this.lblSystemVariablesExplanation.StyleSetName = "ULTRALABEL";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // txtPathResolved
            // 
            resources.ApplyResources(this.txtPathResolved, "txtPathResolved");
            this.txtPathResolved.Name = "txtPathResolved";
            this.txtPathResolved.ReadOnly = true;
            this.txtPathResolved.StyleLibraryName = "NEWSTYLESET";
            this.txtPathResolved.StyleSetName = "ULTRATEXTEDITOR";
            // 
            // lblPathResolved
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.lblPathResolved.Appearance = appearance2;
            resources.ApplyResources(this.lblPathResolved, "lblPathResolved");
            this.lblPathResolved.Name = "lblPathResolved";
            this.lblPathResolved.StyleLibraryName = "NEWSTYLESET";
            this.lblPathResolved.StyleSetName = "ULTRALABEL";
            // 
            // llClearPath
            // 
            resources.ApplyResources(this.llClearPath, "llClearPath");
            this.llClearPath.Name = "llClearPath";
            this.llClearPath.TabStop = true;
            this.llClearPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llClearPath_LinkClicked);
            // 
            // lblPathResolvedNote
            // 
            resources.ApplyResources(this.lblPathResolvedNote, "lblPathResolvedNote");
            this.lblPathResolvedNote.Name = "lblPathResolvedNote";
            this.lblPathResolvedNote.StyleLibraryName = "NEWSTYLESET";
            this.lblPathResolvedNote.StyleSetName = "ULTRALABEL";
            // 
            // panWindowFrame
            // 
            resources.ApplyResources(this.panWindowFrame, "panWindowFrame");
            this.panWindowFrame.ClientArea.Controls.Add(this.lblPath);
            this.panWindowFrame.ClientArea.Controls.Add(this.lblPathResolvedNote);
            this.panWindowFrame.ClientArea.Controls.Add(this.txtPath);
            this.panWindowFrame.ClientArea.Controls.Add(this.llClearPath);
            this.panWindowFrame.ClientArea.Controls.Add(this.btnBrowse);
            this.panWindowFrame.ClientArea.Controls.Add(this.lblPathResolved);
            this.panWindowFrame.ClientArea.Controls.Add(this.grpSystemVariables);
            this.panWindowFrame.ClientArea.Controls.Add(this.txtPathResolved);
            this.panWindowFrame.Name = "panWindowFrame";
            this.panWindowFrame.StyleLibraryName = "NEWSTYLESET";
            this.panWindowFrame.StyleSetName = "ULTRAPANEL_FRAME";
            // 
            // FrmPathBrowser
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panWindowFrame);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FrmPathBrowser";
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.griSystemVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSystemVariables)).EndInit();
            this.grpSystemVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPathResolved)).EndInit();
            this.panWindowFrame.ClientArea.ResumeLayout(false);
            this.panWindowFrame.ClientArea.PerformLayout();
            this.panWindowFrame.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Methods
    }
}
