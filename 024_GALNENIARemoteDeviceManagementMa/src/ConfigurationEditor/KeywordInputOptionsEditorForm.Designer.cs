namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    partial class KeywordInputOptionsEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.LinkedKeywordsCheck = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.BarcodeKeyword4Check = new System.Windows.Forms.CheckBox();
            this.VoiceCommandKeyword4Check = new System.Windows.Forms.CheckBox();
            this.MandatoryKeyword4Check = new System.Windows.Forms.CheckBox();
            this.MandatoryKeyword3Check = new System.Windows.Forms.CheckBox();
            this.VoiceCommandKeyword3Check = new System.Windows.Forms.CheckBox();
            this.BarcodeKeyword3Check = new System.Windows.Forms.CheckBox();
            this.BarcodeKeyword2Check = new System.Windows.Forms.CheckBox();
            this.VoiceCommandKeyword2Check = new System.Windows.Forms.CheckBox();
            this.MandatoryKeyword2Check = new System.Windows.Forms.CheckBox();
            this.VoiceCommandKeyword1Check = new System.Windows.Forms.CheckBox();
            this.MandatoryKeyword1Check = new System.Windows.Forms.CheckBox();
            this.BarcodeKeyword1Check = new System.Windows.Forms.CheckBox();
            this.Keyword4Lbl = new System.Windows.Forms.Label();
            this.Keyword3Lbl = new System.Windows.Forms.Label();
            this.Keyword2Lbl = new System.Windows.Forms.Label();
            this.Keyword1Lbl = new System.Windows.Forms.Label();
            this.BarcodeLbl = new System.Windows.Forms.Label();
            this.VoiceCommandLbl = new System.Windows.Forms.Label();
            this.MandatoryLbl = new System.Windows.Forms.Label();
            this.VoiceCommandTypeCombo = new System.Windows.Forms.ComboBox();
            this.VoiceCommandTypeLbl = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(289, 201);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(208, 201);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 4;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            // 
            // LinkedKeywordsCheck
            // 
            this.LinkedKeywordsCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LinkedKeywordsCheck.AutoSize = true;
            this.LinkedKeywordsCheck.Location = new System.Drawing.Point(18, 178);
            this.LinkedKeywordsCheck.Name = "LinkedKeywordsCheck";
            this.LinkedKeywordsCheck.Size = new System.Drawing.Size(106, 17);
            this.LinkedKeywordsCheck.TabIndex = 3;
            this.LinkedKeywordsCheck.Text = "&Linked Keywords";
            this.LinkedKeywordsCheck.UseVisualStyleBackColor = true;
            this.LinkedKeywordsCheck.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.BarcodeKeyword4Check, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.VoiceCommandKeyword4Check, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.MandatoryKeyword4Check, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.MandatoryKeyword3Check, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.VoiceCommandKeyword3Check, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.BarcodeKeyword3Check, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.BarcodeKeyword2Check, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.VoiceCommandKeyword2Check, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.MandatoryKeyword2Check, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.VoiceCommandKeyword1Check, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.MandatoryKeyword1Check, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.BarcodeKeyword1Check, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.Keyword4Lbl, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.Keyword3Lbl, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.Keyword2Lbl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.Keyword1Lbl, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.BarcodeLbl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.VoiceCommandLbl, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.MandatoryLbl, 0, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(352, 133);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // BarcodeKeyword4Check
            // 
            this.BarcodeKeyword4Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BarcodeKeyword4Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BarcodeKeyword4Check.Location = new System.Drawing.Point(289, 36);
            this.BarcodeKeyword4Check.Name = "BarcodeKeyword4Check";
            this.BarcodeKeyword4Check.Size = new System.Drawing.Size(60, 27);
            this.BarcodeKeyword4Check.TabIndex = 8;
            this.BarcodeKeyword4Check.UseVisualStyleBackColor = true;
            this.BarcodeKeyword4Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // VoiceCommandKeyword4Check
            // 
            this.VoiceCommandKeyword4Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VoiceCommandKeyword4Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VoiceCommandKeyword4Check.Location = new System.Drawing.Point(289, 69);
            this.VoiceCommandKeyword4Check.Name = "VoiceCommandKeyword4Check";
            this.VoiceCommandKeyword4Check.Size = new System.Drawing.Size(60, 27);
            this.VoiceCommandKeyword4Check.TabIndex = 13;
            this.VoiceCommandKeyword4Check.UseVisualStyleBackColor = true;
            this.VoiceCommandKeyword4Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // MandatoryKeyword4Check
            // 
            this.MandatoryKeyword4Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MandatoryKeyword4Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MandatoryKeyword4Check.Location = new System.Drawing.Point(289, 102);
            this.MandatoryKeyword4Check.Name = "MandatoryKeyword4Check";
            this.MandatoryKeyword4Check.Size = new System.Drawing.Size(60, 28);
            this.MandatoryKeyword4Check.TabIndex = 18;
            this.MandatoryKeyword4Check.UseVisualStyleBackColor = true;
            this.MandatoryKeyword4Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // MandatoryKeyword3Check
            // 
            this.MandatoryKeyword3Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MandatoryKeyword3Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MandatoryKeyword3Check.Location = new System.Drawing.Point(223, 102);
            this.MandatoryKeyword3Check.Name = "MandatoryKeyword3Check";
            this.MandatoryKeyword3Check.Size = new System.Drawing.Size(60, 28);
            this.MandatoryKeyword3Check.TabIndex = 17;
            this.MandatoryKeyword3Check.UseVisualStyleBackColor = true;
            this.MandatoryKeyword3Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // VoiceCommandKeyword3Check
            // 
            this.VoiceCommandKeyword3Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VoiceCommandKeyword3Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VoiceCommandKeyword3Check.Location = new System.Drawing.Point(223, 69);
            this.VoiceCommandKeyword3Check.Name = "VoiceCommandKeyword3Check";
            this.VoiceCommandKeyword3Check.Size = new System.Drawing.Size(60, 27);
            this.VoiceCommandKeyword3Check.TabIndex = 12;
            this.VoiceCommandKeyword3Check.UseVisualStyleBackColor = true;
            this.VoiceCommandKeyword3Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // BarcodeKeyword3Check
            // 
            this.BarcodeKeyword3Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BarcodeKeyword3Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BarcodeKeyword3Check.Location = new System.Drawing.Point(223, 36);
            this.BarcodeKeyword3Check.Name = "BarcodeKeyword3Check";
            this.BarcodeKeyword3Check.Size = new System.Drawing.Size(60, 27);
            this.BarcodeKeyword3Check.TabIndex = 7;
            this.BarcodeKeyword3Check.UseVisualStyleBackColor = true;
            this.BarcodeKeyword3Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // BarcodeKeyword2Check
            // 
            this.BarcodeKeyword2Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BarcodeKeyword2Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BarcodeKeyword2Check.Location = new System.Drawing.Point(157, 36);
            this.BarcodeKeyword2Check.Name = "BarcodeKeyword2Check";
            this.BarcodeKeyword2Check.Size = new System.Drawing.Size(60, 27);
            this.BarcodeKeyword2Check.TabIndex = 6;
            this.BarcodeKeyword2Check.UseVisualStyleBackColor = true;
            this.BarcodeKeyword2Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // VoiceCommandKeyword2Check
            // 
            this.VoiceCommandKeyword2Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VoiceCommandKeyword2Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VoiceCommandKeyword2Check.Location = new System.Drawing.Point(157, 69);
            this.VoiceCommandKeyword2Check.Name = "VoiceCommandKeyword2Check";
            this.VoiceCommandKeyword2Check.Size = new System.Drawing.Size(60, 27);
            this.VoiceCommandKeyword2Check.TabIndex = 11;
            this.VoiceCommandKeyword2Check.UseVisualStyleBackColor = true;
            this.VoiceCommandKeyword2Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // MandatoryKeyword2Check
            // 
            this.MandatoryKeyword2Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MandatoryKeyword2Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MandatoryKeyword2Check.Location = new System.Drawing.Point(157, 102);
            this.MandatoryKeyword2Check.Name = "MandatoryKeyword2Check";
            this.MandatoryKeyword2Check.Size = new System.Drawing.Size(60, 28);
            this.MandatoryKeyword2Check.TabIndex = 16;
            this.MandatoryKeyword2Check.UseVisualStyleBackColor = true;
            this.MandatoryKeyword2Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // VoiceCommandKeyword1Check
            // 
            this.VoiceCommandKeyword1Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.VoiceCommandKeyword1Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VoiceCommandKeyword1Check.Location = new System.Drawing.Point(91, 69);
            this.VoiceCommandKeyword1Check.Name = "VoiceCommandKeyword1Check";
            this.VoiceCommandKeyword1Check.Size = new System.Drawing.Size(60, 27);
            this.VoiceCommandKeyword1Check.TabIndex = 10;
            this.VoiceCommandKeyword1Check.UseVisualStyleBackColor = true;
            this.VoiceCommandKeyword1Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // MandatoryKeyword1Check
            // 
            this.MandatoryKeyword1Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MandatoryKeyword1Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MandatoryKeyword1Check.Location = new System.Drawing.Point(91, 102);
            this.MandatoryKeyword1Check.Name = "MandatoryKeyword1Check";
            this.MandatoryKeyword1Check.Size = new System.Drawing.Size(60, 28);
            this.MandatoryKeyword1Check.TabIndex = 15;
            this.MandatoryKeyword1Check.UseVisualStyleBackColor = true;
            this.MandatoryKeyword1Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // BarcodeKeyword1Check
            // 
            this.BarcodeKeyword1Check.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BarcodeKeyword1Check.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BarcodeKeyword1Check.Location = new System.Drawing.Point(91, 36);
            this.BarcodeKeyword1Check.Name = "BarcodeKeyword1Check";
            this.BarcodeKeyword1Check.Size = new System.Drawing.Size(60, 27);
            this.BarcodeKeyword1Check.TabIndex = 5;
            this.BarcodeKeyword1Check.UseVisualStyleBackColor = true;
            this.BarcodeKeyword1Check.CheckedChanged += new System.EventHandler(this.Option_Changed);
            // 
            // Keyword4Lbl
            // 
            this.Keyword4Lbl.AutoSize = true;
            this.Keyword4Lbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Keyword4Lbl.Location = new System.Drawing.Point(289, 0);
            this.Keyword4Lbl.Name = "Keyword4Lbl";
            this.Keyword4Lbl.Size = new System.Drawing.Size(60, 33);
            this.Keyword4Lbl.TabIndex = 3;
            this.Keyword4Lbl.Text = "Keyword4";
            this.Keyword4Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Keyword3Lbl
            // 
            this.Keyword3Lbl.AutoSize = true;
            this.Keyword3Lbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Keyword3Lbl.Location = new System.Drawing.Point(223, 0);
            this.Keyword3Lbl.Name = "Keyword3Lbl";
            this.Keyword3Lbl.Size = new System.Drawing.Size(60, 33);
            this.Keyword3Lbl.TabIndex = 2;
            this.Keyword3Lbl.Text = "Keyword3";
            this.Keyword3Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Keyword2Lbl
            // 
            this.Keyword2Lbl.AutoSize = true;
            this.Keyword2Lbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Keyword2Lbl.Location = new System.Drawing.Point(157, 0);
            this.Keyword2Lbl.Name = "Keyword2Lbl";
            this.Keyword2Lbl.Size = new System.Drawing.Size(60, 33);
            this.Keyword2Lbl.TabIndex = 1;
            this.Keyword2Lbl.Text = "Keyword2";
            this.Keyword2Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Keyword1Lbl
            // 
            this.Keyword1Lbl.AutoSize = true;
            this.Keyword1Lbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Keyword1Lbl.Location = new System.Drawing.Point(91, 0);
            this.Keyword1Lbl.Name = "Keyword1Lbl";
            this.Keyword1Lbl.Size = new System.Drawing.Size(60, 33);
            this.Keyword1Lbl.TabIndex = 0;
            this.Keyword1Lbl.Text = "Keyword1";
            this.Keyword1Lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BarcodeLbl
            // 
            this.BarcodeLbl.AutoSize = true;
            this.BarcodeLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BarcodeLbl.Location = new System.Drawing.Point(3, 33);
            this.BarcodeLbl.Name = "BarcodeLbl";
            this.BarcodeLbl.Size = new System.Drawing.Size(82, 33);
            this.BarcodeLbl.TabIndex = 4;
            this.BarcodeLbl.Text = "&Barcode";
            this.BarcodeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VoiceCommandLbl
            // 
            this.VoiceCommandLbl.AutoSize = true;
            this.VoiceCommandLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VoiceCommandLbl.Location = new System.Drawing.Point(3, 66);
            this.VoiceCommandLbl.Name = "VoiceCommandLbl";
            this.VoiceCommandLbl.Size = new System.Drawing.Size(82, 33);
            this.VoiceCommandLbl.TabIndex = 9;
            this.VoiceCommandLbl.Text = "&Voice Command";
            this.VoiceCommandLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MandatoryLbl
            // 
            this.MandatoryLbl.AutoSize = true;
            this.MandatoryLbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MandatoryLbl.Location = new System.Drawing.Point(3, 99);
            this.MandatoryLbl.Name = "MandatoryLbl";
            this.MandatoryLbl.Size = new System.Drawing.Size(82, 34);
            this.MandatoryLbl.TabIndex = 14;
            this.MandatoryLbl.Text = "&Mandatory";
            this.MandatoryLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VoiceCommandTypeCombo
            // 
            this.VoiceCommandTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VoiceCommandTypeCombo.FormattingEnabled = true;
            this.VoiceCommandTypeCombo.Items.AddRange(new object[] {
            "Alphanumeric",
            "Keyword"});
            this.VoiceCommandTypeCombo.Location = new System.Drawing.Point(141, 151);
            this.VoiceCommandTypeCombo.Name = "VoiceCommandTypeCombo";
            this.VoiceCommandTypeCombo.Size = new System.Drawing.Size(220, 21);
            this.VoiceCommandTypeCombo.TabIndex = 2;
            this.VoiceCommandTypeCombo.SelectedIndexChanged += new System.EventHandler(this.Option_Changed);
            // 
            // VoiceCommandTypeLbl
            // 
            this.VoiceCommandTypeLbl.AutoSize = true;
            this.VoiceCommandTypeLbl.Location = new System.Drawing.Point(15, 154);
            this.VoiceCommandTypeLbl.Name = "VoiceCommandTypeLbl";
            this.VoiceCommandTypeLbl.Size = new System.Drawing.Size(120, 13);
            this.VoiceCommandTypeLbl.TabIndex = 1;
            this.VoiceCommandTypeLbl.Text = "&Type of voice command";
            // 
            // KeywordInputOptionsEditorForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(376, 236);
            this.Controls.Add(this.VoiceCommandTypeLbl);
            this.Controls.Add(this.VoiceCommandTypeCombo);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.LinkedKeywordsCheck);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.CancelBtn);
            this.HelpButton = false;
            this.MaximumSize = new System.Drawing.Size(384, 263);
            this.MinimumSize = new System.Drawing.Size(384, 263);
            this.Name = "KeywordInputOptionsEditorForm";
            this.Text = "DPM3 Keyword Input Options";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.CheckBox LinkedKeywordsCheck;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox BarcodeKeyword4Check;
        private System.Windows.Forms.CheckBox VoiceCommandKeyword4Check;
        private System.Windows.Forms.CheckBox MandatoryKeyword4Check;
        private System.Windows.Forms.CheckBox MandatoryKeyword3Check;
        private System.Windows.Forms.CheckBox VoiceCommandKeyword3Check;
        private System.Windows.Forms.CheckBox BarcodeKeyword3Check;
        private System.Windows.Forms.CheckBox BarcodeKeyword2Check;
        private System.Windows.Forms.CheckBox VoiceCommandKeyword2Check;
        private System.Windows.Forms.CheckBox MandatoryKeyword2Check;
        private System.Windows.Forms.CheckBox VoiceCommandKeyword1Check;
        private System.Windows.Forms.CheckBox MandatoryKeyword1Check;
        private System.Windows.Forms.CheckBox BarcodeKeyword1Check;
        private System.Windows.Forms.Label Keyword4Lbl;
        private System.Windows.Forms.Label Keyword3Lbl;
        private System.Windows.Forms.Label Keyword2Lbl;
        private System.Windows.Forms.Label Keyword1Lbl;
        private System.Windows.Forms.Label BarcodeLbl;
        private System.Windows.Forms.Label VoiceCommandLbl;
        private System.Windows.Forms.Label MandatoryLbl;
        private System.Windows.Forms.ComboBox VoiceCommandTypeCombo;
        private System.Windows.Forms.Label VoiceCommandTypeLbl;
    }
}
