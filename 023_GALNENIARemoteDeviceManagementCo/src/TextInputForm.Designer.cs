namespace GALNENIA.RemoteDeviceManagement.Common
{
  partial class TextInputForm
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
      this.ItemNameLbl = new System.Windows.Forms.Label();
      this.InputTxt = new System.Windows.Forms.TextBox();
      this.CancelBtn = new System.Windows.Forms.Button();
      this.OKBtn = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // ItemNameLbl
      // 
      this.ItemNameLbl.AutoSize = true;
      this.ItemNameLbl.Location = new System.Drawing.Point(12, 16);
      this.ItemNameLbl.Name = "ItemNameLbl";
      this.ItemNameLbl.Size = new System.Drawing.Size(79, 13);
      this.ItemNameLbl.TabIndex = 0;
      this.ItemNameLbl.Text = "TextInputForm";
      // 
      // InputTxt
      // 
      this.InputTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.InputTxt.Location = new System.Drawing.Point(105, 13);
      this.InputTxt.MaxLength = 50;
      this.InputTxt.Name = "InputTxt";
      this.InputTxt.Size = new System.Drawing.Size(292, 20);
      this.InputTxt.TabIndex = 1;
      this.InputTxt.TextChanged += new System.EventHandler(this.InputTxt_TextChanged);
      // 
      // CancelBtn
      // 
      this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.CancelBtn.Location = new System.Drawing.Point(321, 40);
      this.CancelBtn.Name = "CancelBtn";
      this.CancelBtn.Size = new System.Drawing.Size(75, 23);
      this.CancelBtn.TabIndex = 3;
      this.CancelBtn.Text = "Cancel";
      this.CancelBtn.UseVisualStyleBackColor = true;
      // 
      // OKBtn
      // 
      this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OKBtn.Location = new System.Drawing.Point(240, 40);
      this.OKBtn.Name = "OKBtn";
      this.OKBtn.Size = new System.Drawing.Size(75, 23);
      this.OKBtn.TabIndex = 2;
      this.OKBtn.Text = "OK";
      this.OKBtn.UseVisualStyleBackColor = true;
      // 
      // TextInputForm
      // 
      this.AcceptButton = this.OKBtn;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.CancelButton = this.CancelBtn;
      this.ClientSize = new System.Drawing.Size(409, 75);
      this.Controls.Add(this.OKBtn);
      this.Controls.Add(this.CancelBtn);
      this.Controls.Add(this.InputTxt);
      this.Controls.Add(this.ItemNameLbl);
      this.Name = "TextInputForm";
      this.Text = "TextInputForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label ItemNameLbl;
    private System.Windows.Forms.TextBox InputTxt;
    private System.Windows.Forms.Button CancelBtn;
    private System.Windows.Forms.Button OKBtn;
  }
}
