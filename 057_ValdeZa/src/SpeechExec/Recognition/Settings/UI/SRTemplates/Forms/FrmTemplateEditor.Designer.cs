namespace SpeechExec.Recognition.Settings.UI.SRTemplates.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using SpeechExec.Recognition.Settings.UI.SRTemplates.Controls;
    using ValdeZa.SpeechExec.Recognition.Settings.UI.Enums;
    
    /// <summary>
    /// FrmTemplateEditor
    /// </summary>
    public partial class FrmTemplateEditor
    {
        private System.ComponentModel.IContainer components = null;

        private TemplateEditorControl _editorControl;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTemplateEditor));
            this._editorControl = new TemplateEditorControl();

            this.SuspendLayout();
            // 
            // FrmTemplateEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 570);
            this.BackColor = System.Drawing.Color.White;
            this.MinimumSize = new System.Drawing.Size(860, 570);
            this.Controls.Add(this._editorControl);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmTemplateEditor";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "FrmTemplateEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTemplateEditor_FormClosing);
            this.Shown += new System.EventHandler(this.FrmTemplateEditor_Shown);
            //
            // _editorControl
            //
            this._editorControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._editorControl.BackColor = Color.White;
            this._editorControl.CorrectionPosition = 0;
            this._editorControl.Location = new System.Drawing.Point(0, 0);
            this._editorControl.Name = "_editorControl";
            this._editorControl.Size = new System.Drawing.Size(860, 570);
            this._editorControl.TabIndex = 0;
            this._editorControl.TemplateEditorToolClicked += _editorControl_TemplateEditorToolClicked;

            this.ResumeLayout(false);
        }
    }
}
