/*
 * Pops up a borderless form holding a vertical level slider, an optional horizontal balance
 * slider, an image and two labels. Each track bar's ValueChanged raises SliderValueChanged with
 * the new value and an enAudioType: the main slider passes the Type property and the balance
 * slider always passes Balance. The same handler refreshes that bar's tooltip. Show and Hide wrap
 * the Form versions. With UseAutoHideTimer set, Show starts a one-second timer whose tick hides
 * the form once the mouse is outside its bounds; otherwise losing activation hides it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace ValdeZa.SpeechExec.AudioCustomControls
{
    public delegate void SliderValueChangedEventHandler(int value, enAudioType type);

    /// <summary>
    /// Volume is 0 and the rest follow in order, so Speed is 1 through RecordingVolume at 4.
    /// </summary>
    public enum enAudioType { Volume = 0, Speed, Tone, Balance, RecordingVolume };

    /// <summary>
    /// Signature used to re-enter the auto-hide tick on the UI thread through Invoke.
    /// </summary>
    public delegate void AutoHideTimerDelegate(object arg);

    /// <summary>
    /// Summary description for sliderContainer.
    /// </summary>
    public class SliderControl : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TrackBar tbSlider;
        private System.Windows.Forms.Panel panSlider;
        private System.Windows.Forms.PictureBox pbImage;
        private System.Windows.Forms.TrackBar tbBalance;
        private System.Windows.Forms.Label lblBalance;
        private System.Windows.Forms.Label lblVolume;

        /// <summary>
        /// Audio type sent with main slider changes; balance slider changes ignore it.
        /// </summary>
        enAudioType m_type;
        /// <summary>
        /// Form height before the balance row was hidden; zero until ShowBalance(false) first
        /// shrinks the form, then kept for restoring.
        /// </summary>
        int m_iExpandedHeight;
        private System.Windows.Forms.ToolTip toolTipValue;
        private System.ComponentModel.IContainer components;
        
        public event SliderValueChangedEventHandler SliderValueChanged;
        private System.Threading.Timer _autoHideTimer;
        private bool _useAutoHideTimer = false;
        #region Properties

        public bool UseAutoHideTimer { set { _useAutoHideTimer = value; } }
        public enAudioType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public int Value
        {
            get { return tbSlider.Value; }
            set { tbSlider.Value = value; }
        }

        public int Minimum
        {
            get { return tbSlider.Minimum; }
            set { tbSlider.Minimum = value; }
        }

        public int Maximum
        {
            get { return tbSlider.Maximum; }
            set { tbSlider.Maximum = value; }
        }

        public int BalanceMinimum
        {
            get { return tbBalance.Minimum; }
            set { tbBalance.Minimum = value; }
        }

        public int BalanceMaximum
        {
            get { return tbBalance.Maximum; }
            set { tbBalance.Maximum = value; }
        }
        public int BalanceValue
        {
            get { return tbBalance.Value; }
            set { tbBalance.Value = value; }
        }
        public Image Picture
        {
            set
            {
                if (pbImage.Image != null)
                    pbImage.Image = null;
                pbImage.Image = value;
            }
        }
        public string BalanceText
        {
            get { return lblBalance.Text; }
            set { lblBalance.Text = value; }
        }
        public string SliderText
        {
            get 
            {
                return lblVolume == null ? "" : lblVolume.Text; 
            }
            set
            {
                if (lblVolume != null)
                    lblVolume.Text = value;
            }
        }

        public bool ShowBalance
        {
            get { return tbBalance.Visible; }
            set
            {
                tbBalance.Visible = lblBalance.Visible = value;

                // Hiding shrinks the form by lblVolume.Top, the height of the balance row, so with
                // the designer layout a 185-pixel form becomes 121. Because lblVolume is anchored
                // to the bottom it then sits at Top 0, which is the state the restore branch tests
                // and which stops a second hide from shrinking again.
                if (value == false && lblVolume.Top != 0)
                {
                    if (m_iExpandedHeight == 0)
                        m_iExpandedHeight = Height;
                    Height = Height - lblVolume.Top;

                }
                else
                    if (value == true && lblVolume.Top == 0)
                        Height = m_iExpandedHeight;


            }
        }
        #endregion
        /// <summary>
        /// Width after designer setup, captured in the constructor and reapplied on Load.
        /// </summary>
        private int _formWidth = 71;
        public SliderControl()
        {

            InitializeComponent();
            _formWidth = Width;
        }

        #region Eventhandlers
        void SliderControl_Load(object sender, System.EventArgs e)
        {
            // Restore the width, since it may be overwritten externally
            Width = _formWidth;
            // Binds the form's Value and BalanceValue to the track bars' Value properties, and the
            // track bars back to the form.
            this.DataBindings.Add("Value", tbSlider, "Value");
            this.DataBindings.Add("BalanceValue", tbBalance, "Value");
            tbSlider.DataBindings.Add("Value", this, "Value");
            tbBalance.DataBindings.Add("Value", this, "BalanceValue");

        }
        /// <summary>
        /// Without the auto-hide timer the popup closes when another window takes focus; with it,
        /// closing is left to the timer tick.
        /// </summary>
        void SliderControl_Deactivate(object sender, EventArgs e)
        {
            if (!_useAutoHideTimer)
                Hide();
        }

        void tbSlider_ValueChanged(object sender, System.EventArgs e)
        {

            if (SliderValueChanged != null)
                SliderValueChanged(tbSlider.Value, m_type);
            toolTipValue.SetToolTip(tbSlider, tbSlider.Value.ToString());
        }

        void tbBalance_ValueChanged(object sender, System.EventArgs e)
        {
            if (SliderValueChanged != null)
                SliderValueChanged(tbBalance.Value, enAudioType.Balance);
            toolTipValue.SetToolTip(tbBalance, tbBalance.Value.ToString());
        }

        #endregion
        #region method
        public new void Show()
        {
            // Fires after 1000 ms and then every 1000 ms on a thread pool thread.
            if (_useAutoHideTimer)
                _autoHideTimer = new System.Threading.Timer(new TimerCallback(_autoHideTimer_Tick), null, 1000, 1000);
            base.Show();
            tbSlider.Focus(); //made to hide the tooltip
        }

        public new void Hide()
        {
            if (_useAutoHideTimer)
            {
                // The timer is released only in auto-hide mode; the tooltips are cleared in every
                // case before the form hides.
                if (_autoHideTimer != null)
                    _autoHideTimer.Dispose();
                _autoHideTimer = null;
            }
            toolTipValue.RemoveAll();
            base.Hide();
        }

        void _autoHideTimer_Tick(object sender)
        {
            // The callback runs off the UI thread, so it re-enters itself through Invoke before
            // reading form bounds or calling Hide.
            if (this.InvokeRequired)
            {
                Invoke(new AutoHideTimerDelegate(_autoHideTimer_Tick), sender);
                return;
            }



            Point p = Control.MousePosition;
            // Right and Bottom are exclusive, so a pointer at X = Left + Width already counts as
            // outside and hides the form.
            if (p.X >= Left && p.Y >= Top && p.X < Right && p.Y < Bottom)
            {
            }
            else
            {
                Hide();
                _autoHideTimer = null;
            }
        }
        #endregion
        #region Disposing and Inilization
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_autoHideTimer != null)
                {
                    _autoHideTimer.Dispose();
                    _autoHideTimer = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code generated by the form designer
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbSlider = new System.Windows.Forms.TrackBar();
            this.panSlider = new System.Windows.Forms.Panel();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblBalance = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.tbBalance = new System.Windows.Forms.TrackBar();
            this.toolTipValue = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbSlider)).BeginInit();
            this.panSlider.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBalance)).BeginInit();
            this.SuspendLayout();
            // 
            // tbSlider
            // 
            this.tbSlider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbSlider.Location = new System.Drawing.Point(25, 90);
            this.tbSlider.Maximum = 100;
            this.tbSlider.Name = "tbSlider";
            this.tbSlider.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tbSlider.Size = new System.Drawing.Size(45, 94);
            this.tbSlider.TabIndex = 0;
            this.tbSlider.TabStop = false;
            this.tbSlider.TickFrequency = 25;
            this.tbSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbSlider.ValueChanged += new System.EventHandler(this.tbSlider_ValueChanged);
            // 
            // panSlider
            // 
            this.panSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panSlider.Controls.Add(this.lblVolume);
            this.panSlider.Controls.Add(this.lblBalance);
            this.panSlider.Controls.Add(this.pbImage);
            this.panSlider.Controls.Add(this.tbSlider);
            this.panSlider.Controls.Add(this.tbBalance);
            this.panSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSlider.Location = new System.Drawing.Point(0, 0);
            this.panSlider.Name = "panSlider";
            this.panSlider.Size = new System.Drawing.Size(71, 185);
            this.panSlider.TabIndex = 2;
            // 
            // lblVolume
            // 
            this.lblVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVolume.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(90)), ((System.Byte)(125)));
            this.lblVolume.Location = new System.Drawing.Point(0, 64);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(68, 23);
            this.lblVolume.TabIndex = 6;
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBalance
            // 
            this.lblBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBalance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(42)), ((System.Byte)(90)), ((System.Byte)(125)));
            this.lblBalance.Location = new System.Drawing.Point(0, 0);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Size = new System.Drawing.Size(68, 23);
            this.lblBalance.TabIndex = 4;
            this.lblBalance.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbImage
            // 
            this.pbImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbImage.Location = new System.Drawing.Point(7, 90);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(20, 83);
            this.pbImage.TabIndex = 3;
            this.pbImage.TabStop = false;
            // 
            // tbBalance
            // 
            this.tbBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBalance.Location = new System.Drawing.Point(3, 26);
            this.tbBalance.Maximum = 100;
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.Size = new System.Drawing.Size(63, 45);
            this.tbBalance.TabIndex = 5;
            this.tbBalance.TabStop = false;
            this.tbBalance.TickFrequency = 50;
            this.tbBalance.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbBalance.Value = 50;
            this.tbBalance.ValueChanged += new System.EventHandler(this.tbBalance_ValueChanged);
            // 
            // toolTipValue
            // 
            this.toolTipValue.AutoPopDelay = 0;
            this.toolTipValue.InitialDelay = 500;
            this.toolTipValue.ReshowDelay = 0;
            // 
            // SliderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(71, 185);
            this.ControlBox = false;
            this.Controls.Add(this.panSlider);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SliderControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "sliderContainer";
            this.Deactivate += new System.EventHandler(this.SliderControl_Deactivate);
            this.Load += new System.EventHandler(this.SliderControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbSlider)).EndInit();
            this.panSlider.ResumeLayout(false);
            this.panSlider.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBalance)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
