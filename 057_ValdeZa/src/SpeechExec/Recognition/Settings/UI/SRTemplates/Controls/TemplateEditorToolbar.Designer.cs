namespace SpeechExec.Recognition.Settings.UI.SRTemplates.Controls
{
    partial class TemplateEditorToolbar
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Toolbar

        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager _tm;
        private System.Windows.Forms.Panel CorrectionToolbar_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CorrectionToolbar_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CorrectionToolbar_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CorrectionToolbar_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _CorrectionToolbar_Toolbars_Dock_Area_Bottom;
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tm = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.CorrectionToolbar_Fill_Panel = new System.Windows.Forms.Panel();
            this._CorrectionToolbar_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CorrectionToolbar_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CorrectionToolbar_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this._tm)).BeginInit();
            this.SuspendLayout();
            // 
            // _tm
            // 
            this._tm.DesignerFlags = 1;
            this._tm.DockWithinContainer = this;
            this._tm.Office2007UICompatibility = false;
            this._tm.Ribbon.ApplicationMenu.Visible = false;
            this._tm.Ribbon.Visible = true;
            // 
            // CorrectionToolbar_Fill_Panel
            // 
            this.CorrectionToolbar_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.CorrectionToolbar_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CorrectionToolbar_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.CorrectionToolbar_Fill_Panel.Name = "CorrectionToolbar_Fill_Panel";
            this.CorrectionToolbar_Fill_Panel.Size = new System.Drawing.Size(150, 150);
            this.CorrectionToolbar_Fill_Panel.TabIndex = 0;
            // 
            // _CorrectionToolbar_Toolbars_Dock_Area_Left
            // 
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.Name = "_CorrectionToolbar_Toolbars_Dock_Area_Left";
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 150);
            this._CorrectionToolbar_Toolbars_Dock_Area_Left.ToolbarsManager = this._tm;
            // 
            // _CorrectionToolbar_Toolbars_Dock_Area_Right
            // 
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(150, 0);
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.Name = "_CorrectionToolbar_Toolbars_Dock_Area_Right";
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 150);
            this._CorrectionToolbar_Toolbars_Dock_Area_Right.ToolbarsManager = this._tm;
            // 
            // _CorrectionToolbar_Toolbars_Dock_Area_Top
            // 
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.Name = "_CorrectionToolbar_Toolbars_Dock_Area_Top";
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(150, 0);
            this._CorrectionToolbar_Toolbars_Dock_Area_Top.ToolbarsManager = this._tm;
            // 
            // _CorrectionToolbar_Toolbars_Dock_Area_Bottom
            // 
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 150);
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.Name = "_CorrectionToolbar_Toolbars_Dock_Area_Bottom";
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(150, 0);
            this._CorrectionToolbar_Toolbars_Dock_Area_Bottom.ToolbarsManager = this._tm;
            // 
            // TemplateEditorToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.CorrectionToolbar_Fill_Panel);
            this.Controls.Add(this._CorrectionToolbar_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CorrectionToolbar_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CorrectionToolbar_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CorrectionToolbar_Toolbars_Dock_Area_Bottom);
            this.Name = "CorrectionToolbar";
            ((System.ComponentModel.ISupportInitialize)(this._tm)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


    }
}
