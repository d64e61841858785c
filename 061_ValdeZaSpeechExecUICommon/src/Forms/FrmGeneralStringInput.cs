/*
 * A modal dialog that asks the user for one line of text. The caller sets the texts, can add a
 * link with an action through SetLink and a validation callback through SetOKButtonClickHandler,
 * and then shows the form. OK stays disabled while the trimmed input is empty. When OK is pressed,
 * the callback, if there is one, decides whether the dialog closes with DialogResult.OK or shows
 * an error and stays open. Position and size are saved to static fields when the form closes and
 * applied again on the next Load, so every instance in the process shares them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using System.ComponentModel;

namespace ValdeZa.SpeechExec.UICommon.Forms
{
    public class FrmGeneralStringInput : FrmBase
    {
        public delegate void StringInputLinkAction(FrmGeneralStringInput caller);
        /// <summary>
        /// Returns true to accept the input. When it returns false, the three ref strings supply
        /// the error text, caption and optional details.
        /// </summary>
        public delegate bool StringInputOKButtonAction(FrmGeneralStringInput caller, ref string sErrorMessage, ref string sErrorMessageDetails, ref string sErrorMessageCaption);

        public FrmGeneralStringInput(string formTitle, string labelText)
        {
            Trace.LogEnter("FrmGeneralStringInput", "FrmGeneralStringInput", "{0}, {1}", 
                                                                                formTitle, labelText
                                                                                                    );
            // InitializeComponent runs inside Init, so the controls exist before the label and OK
            // button below are touched.
            Init();

            this.Text = formTitle;
            lblNewString.Text = labelText;

            // initial button state
            this.btnOK.Enabled = false;
        }

        public string FormTitle
        {
            get { return this.Text; }
            set { Text = value; }
        }

        public string LabelText
        {
            get { return lblNewString.Text; }
            set { lblNewString.Text = value; }
        }

        /// <summary>
        /// The getter trims, so "  abc " reads as "abc". The setter stores the text as given and
        /// raises TextChanged, which updates the OK button.
        /// </summary>
        public string UserInput
        {
            get { return textBox1.Text.Trim(); }
            set { textBox1.Text = value; }
        }

        public string AcceptButtonText
        {
            get { return btnOK.Text; }
            set { btnOK.Text = value; }
        }

        public string CancelButtonText
        {
            get { return btnCancel.Text; }
            set { btnCancel.Text = value; }
        }

        public void SetLink(string linkText, StringInputLinkAction linkAction)
        {
            Trace.LogEnter("FrmGeneralStringInput", "SetLink", "{0}", linkText);

            // The link needs both a text and an action. If either is missing, the link is hidden
            // and cannot be clicked.
            if ((!String.IsNullOrEmpty(linkText)) && (linkAction != null))
            {
                llblAction.Text = linkText;
                m_linkAction = linkAction;
                llblAction.Visible = true;
            }
            else
            {
                llblAction.Visible = false;
            }

            // The minimum and maximum heights both equal the current height, so only the width can
            // change, between 250 and 1000. Init applies this at construction through
            // SetLink(null, null).
            MinimumSize = new Size(250, Height);
            MaximumSize = new Size(1000, Height);
        }

        public void SetOKButtonClickHandler(StringInputOKButtonAction okButtonAction)
        {
            Trace.LogEnter("FrmGeneralStringInput", "SetOKButtonClickHandler");

            // A null argument is ignored, so a handler that has been set cannot be cleared this
            // way.
            if (okButtonAction != null)
            {
                m_okButtonAction = okButtonAction;
            }
        }

        private void FrmGeneralStringInput_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmGeneralStringInput", "FrmGeneralStringInput_Load");

            // The dialog takes its owner's icon when there is one.
            if (Owner != null)
            {
                if (Owner != null && Owner.Icon != null)
                {
                    Icon = Owner.Icon;
                }
            }

            // Int32.MinValue means no instance has closed yet in this process. Only X is checked,
            // because X and Y are always saved together.
            if (m_lastPosition.X != int.MinValue)
            {
                Left = m_lastPosition.X;
                Top = m_lastPosition.Y;
            }

            if (m_lastSize.Width != int.MinValue)
            {
                Width = m_lastSize.Width;
                Height = m_lastSize.Height;
            }
        }

        private void FrmGeneralStringInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            Trace.LogEnter("FrmGeneralStringInput", "FrmGeneralStringInput_FormClosing");

            // These values are saved on every close, whether by OK or Cancel.
            m_lastPosition.X = Left;
            m_lastPosition.Y = Top;
            m_lastSize.Width = Width;
            m_lastSize.Height = Height;
        }

        private void FrmGeneralStringInput_Shown(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmGeneralStringInput", "FrmGeneralStringInput_Shown");
            ToolTipHelper.CreateToolTip(textBox1);
            // Puts the caret in the text box once the form is visible.
            ActiveControl = textBox1;
        }

        /// <summary>
        /// Whitespace-only text counts as empty, which matches the trimmed value that UserInput
        /// returns.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmGeneralStringInput", "textBox1_TextChanged");

            // set button state
            btnOK.Enabled = (textBox1.Text.Trim().Length > 0);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Trace.LogEnter("FrmGeneralStringInput", "linkLabel1_LinkClicked");

            if (m_linkAction != null)
            {
                m_linkAction(this);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmGeneralStringInput", "btnOK_Click");

            bool checkSucceeded = false;
            if (m_okButtonAction != null)
            {
                string sErrorMessage = "";
                string sErrorMessageCaption = "";
                string sErrorMessageDetails = "";
                // The callback receives this form, so it can read UserInput and fill in the error
                // strings.
                if (m_okButtonAction(this, ref sErrorMessage, ref sErrorMessageDetails,
                                     ref sErrorMessageCaption))
                {
                    checkSucceeded = true;
                }
                else
                {
                    // Empty details show a plain error box; non-empty details open
                    // FrmDetailedMessageBox instead.
                    if (sErrorMessageDetails == "")
                    {
                        MessageBox.Show(sErrorMessage, sErrorMessageCaption, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error
                                        );
                    }
                    else
                    {
                        // A form shown with ShowDialog is not disposed when it closes, so the
                        // using block disposes it.
                        using (
                            FrmDetailedMessageBox frmDetailedMessageBox = new FrmDetailedMessageBox(sErrorMessageCaption,
                                                                                                    sErrorMessage,
                                                                                                    sErrorMessageDetails))
                        {
                            frmDetailedMessageBox.ShowDialog(this);
                        }
                    }
                }
            }
            else
            {
                // With no handler, any non-empty input is accepted.
                checkSucceeded = true;
            }


            if (checkSucceeded)
            {
                // btnOK has no DialogResult in the designer, so it is set here. A failed check
                // leaves the dialog open.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        // static member to keep window position and size during one session
        static Point m_lastPosition = new Point(Int32.MinValue, Int32.MinValue);
        static Size m_lastSize = new Size(Int32.MinValue, Int32.MinValue);

        StringInputLinkAction m_linkAction;
        StringInputOKButtonAction m_okButtonAction;

        private void Init()
        {
            Trace.LogEnter("FrmGeneralStringInput", "Init");

            InitializeComponent();

            // Hides the link and applies the size limits until the caller supplies a link.
            this.SetLink(null, null);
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGeneralStringInput));
            this.lblNewString = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbNewString = new Infragistics.Win.Misc.UltraGroupBox();
            this.llblAction = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gbNewString)).BeginInit();
            this.gbNewString.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNewString
            // 
            resources.ApplyResources(this.lblNewString, "lblNewString");
            this.lblNewString.BackColor = System.Drawing.Color.Transparent;
            this.lblNewString.Name = "lblNewString";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbNewString
            // 
            resources.ApplyResources(this.gbNewString, "gbNewString");
            this.gbNewString.Controls.Add(this.llblAction);
            this.gbNewString.Controls.Add(this.lblNewString);
            this.gbNewString.Controls.Add(this.textBox1);
            this.gbNewString.Name = "gbNewString";
            this.gbNewString.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // llblAction
            // 
            resources.ApplyResources(this.llblAction, "llblAction");
            this.llblAction.BackColor = System.Drawing.Color.Transparent;
            this.llblAction.Name = "llblAction";
            this.llblAction.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // FrmGeneralStringInput
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.gbNewString);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGeneralStringInput";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmGeneralStringInput_Load);
            this.Shown += new System.EventHandler(this.FrmGeneralStringInput_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGeneralStringInput_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gbNewString)).EndInit();
            this.gbNewString.ResumeLayout(false);
            this.gbNewString.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNewString;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private Infragistics.Win.Misc.UltraGroupBox gbNewString;
        private System.Windows.Forms.LinkLabel llblAction;
    }
}
