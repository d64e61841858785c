/*
 * A WinForms button whose visible face is a RoundedPanel holding a bold title label and a top-down
 * flow panel with a body label and a red highlighted label. Clicks on the button or on any
 * contained control are forwarded to the MyClicked event. Entering the panel, flow panel, body
 * label or title paints the panel in the hot color, and a 50 ms timer restores the control color
 * once the cursor is outside the button's bounds. Focus changes swap the border color. Setting
 * either description recomputes the height and moves the flow panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.EventHandling;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public sealed class RoundedPanelButton : Button
    {
        #region Fields

        //clicked
        public event MouseEventHandler MyClicked;

        //border
        private Color _selectedBorderColor;

        private Color _borderColor;

        //labels
        private Label lblText;
        private Label lblHighlightedText;
        private Label lblTitle;
        private FlowLayoutPanel flowPanel;

        //panel
        private RoundedPanel roundedPanel;


        //hot
        private Color hotColor = Color.LightBlue;
        private Timer timer;
        #endregion

        #region Constructor

        public RoundedPanelButton()
        {
            Trace.LogEnter("RoundedPanelButton", nameof(RoundedPanelButton));

            // The panel must exist before InitializeComponent, which adds flowPanel and lblTitle
            // to it; creating it afterwards would throw a NullReferenceException there.
            roundedPanel = new RoundedPanel();

            // Polling is the only path that clears the hover color: MouseOver(false) is called
            // from timer_Tick alone, and no MouseLeave handler is attached.
            timer = new Timer();            
            timer.Interval = 50;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();            

            InitializeComponent();

            //for the border for if you want one
            roundedPanel.Curvature = 3;
            roundedPanel.BorderWidth = 3;
            roundedPanel.BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(roundedPanel);
            roundedPanel.Location = new Point(0, 0);

            //flat style
            FlatStyle = FlatStyle.Flat; //change this if you don't want flat
            FlatAppearance.BorderSize = 0;
            FlatAppearance.BorderColor = SystemColors.Control;

            //mouse over
            roundedPanel.MouseEnter += ContainedControl_MouseEnter;
            flowPanel.MouseEnter += ContainedControl_MouseEnter;
            lblText.MouseEnter += ContainedControl_MouseEnter;
            lblTitle.MouseEnter += ContainedControl_MouseEnter;

            roundedPanel.MouseClick += (sender, args) => { OnMyClicked(args); };
            flowPanel.MouseClick += (sender, args) => { OnMyClicked(args); };
            lblText.MouseClick += (sender, args) => { OnMyClicked(args); };
            lblTitle.MouseClick += (sender, args) => { OnMyClicked(args); };
            lblHighlightedText.MouseClick += (sender, args) => { OnMyClicked(args); };
            // Button.Click carries plain EventArgs, so a left single click at (0,0) with zero
            // wheel delta is synthesized to fit the MouseEventHandler signature.
            Click += (sender, args) => { OnMyClicked(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); };
        }

        private void OnMyClicked(MouseEventArgs args)
        {
            Trace.LogEnter("RoundedPanelButton", nameof(OnMyClicked));
            // With no subscriber the click is simply dropped.
            if(MyClicked != null) //if you want this button to call the parent's click event
                MyClicked(this, args);                    
        }

        #endregion

        #region Setup and Disposing

        private void InitializeComponent()
        {
            lblText = new Label();
            lblHighlightedText = new Label();
            lblTitle = new Label();
            flowPanel = new FlowLayoutPanel();
            SuspendLayout();

            //Body Overview
            lblText.AutoSize = true;
            lblText.Cursor = Cursors.Hand;
            lblText.Location = new Point(0, 23);
            lblText.Name = "lblText";
            lblText.Padding = new Padding(0, 0, 0, 0);
            lblText.TabIndex = 3;
            lblText.Text = "Text";

            //Highlighted Text Overview
            lblHighlightedText.AutoSize = true;
            lblHighlightedText.Cursor = Cursors.Hand;
            lblHighlightedText.ForeColor = Color.Red;
            lblHighlightedText.Location = new Point(0, 23);
            lblHighlightedText.Name = "lblText";
            lblHighlightedText.Padding = new Padding(0, 0, 0, 0);
            lblHighlightedText.TabIndex = 4;
            lblHighlightedText.Text = "";
            
            // lblTitle
            lblTitle.AutoSize = true;
            lblTitle.Cursor = Cursors.Hand;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new Padding(5);
            lblTitle.Size = new Size(42, 23);
            lblTitle.TabIndex = 2;
            lblTitle.Text = "Title";

            // flowPanel
            flowPanel.Controls.Add(lblText);
            flowPanel.Controls.Add(lblHighlightedText);
            flowPanel.Cursor = Cursors.Hand;
            flowPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flowPanel.AutoSize = true;
            flowPanel.FlowDirection = FlowDirection.TopDown;
            flowPanel.Location = new Point(22, 23);
            flowPanel.Name = "flowPanel";
            flowPanel.Padding = new Padding(0);
            flowPanel.Size = new Size(172, 91);
            flowPanel.TabIndex = 8;

            //Rounded Panel
            roundedPanel.Controls.Add(flowPanel);
            roundedPanel.Controls.Add(lblTitle);

            //Button things
            Cursor = Cursors.Hand;
            Location = new Point(0, 0);
            Name = "RoundedPanelButton";
            Size = new Size(219, 150);
            TabIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            Trace.LogEnter("RoundedPanelButton", nameof(Dispose), "{0}", disposing);

            // Stopping the timer ends the polling, so timer_Tick no longer touches roundedPanel
            // once disposal begins.
            timer.Stop();
            timer.Dispose();

            base.Dispose(disposing);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Without a parent there is no coordinate space for Bounds, so the hover state is left
            // as it is.
            if (this.Parent == null)
            {
                return;
            }

            // Bounds is in the parent's client coordinates, so the screen cursor is converted
            // first. For example, with the parent's client origin at screen (100,100) and the
            // cursor at (150,130), (50,30) is tested.
            Point mousePos = this.Parent.PointToClient(MousePosition);

            if (!this.Bounds.Contains(mousePos))
            {
                MouseOver(false);
            }
        }

        private void MouseOver(bool over)
        {
            if (over)
            {
                // A LawnGreen background is never replaced by the hover color.
                if (roundedPanel.BackColor != Color.LawnGreen) //don't mouse over if green
                {
                    roundedPanel.BackColor = HotColor;
                    roundedPanel.Invalidate();
                }
            }
            else
            {
                // Any other color, including LawnGreen or one set through BackColor, is reset once
                // the cursor is outside. The comparison avoids an Invalidate on every tick.
                if (roundedPanel.BackColor != SystemColors.Control)
                {
                    roundedPanel.BackColor = SystemColors.Control;
                    roundedPanel.Invalidate();
                }
            }
        }

        private void ContainedControl_MouseEnter(object sender, EventArgs e)
        {
            MouseOver(true);
        }

        #endregion

        #region Focus

        protected override void OnGotFocus(EventArgs e)
        {
            Trace.LogEnter("RoundedPanelButton", nameof(OnGotFocus));
            
            ApplyBorderColor();
            
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Trace.LogEnter("RoundedPanelButton", nameof(OnLostFocus));
            
            ApplyBorderColor();
            
            base.OnLostFocus(e);
        }

        //update border color
        public void ApplyBorderColor()
        {
            Trace.LogEnter("RoundedPanelButton", nameof(ApplyBorderColor));
            
            // Both color setters call this, so a new color shows at once for the current focus
            // state.
            roundedPanel.BorderColor = Focused ? _selectedBorderColor : _borderColor;
            roundedPanel.Invalidate();
        }

        #endregion

        #region Resize Things

        private void UpdateFlowPanel()
        {
            Trace.LogEnter("RoundedPanelButton", nameof(UpdateFlowPanel));

            // The position is computed bottom-up: start near the panel's bottom and lift by each
            // non-empty label. With Bottom 150 and title Top 0 it starts at 147, and two 13-pixel
            // labels lift it to 121.
            flowPanel.Top = roundedPanel.Bottom - lblTitle.Top - 3;
            if (!string.IsNullOrEmpty(lblText.Text))
            {
                flowPanel.Top -= lblText.Height;
            }
            if (!string.IsNullOrEmpty(lblHighlightedText.Text))
            {
                flowPanel.Top -= lblHighlightedText.Height;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            Trace.LogEnter("RoundedPanelButton", nameof(OnSizeChanged));
            
            base.OnSizeChanged(e);

            // Setting Height from the description setters lands here too, so the panel always
            // matches the button. A title MaximumSize height of 0 leaves the height unlimited,
            // while the width cap of 219 - 2*Left makes the auto-sized title wrap.
            roundedPanel.Width = Width;
            roundedPanel.Height = Height;
            lblTitle.MaximumSize = new Size(roundedPanel.Width - 2 * lblTitle.Left, 0);

            UpdateFlowPanel();
        }

        #endregion

        #region Public Variables

        public TemplatedVoidDelegate<Form> Callback { get; set; }
        public int DialogResult { get; set; }
        /// <summary>
        /// Exposes the inner flow panel itself rather than the button.
        /// </summary>
        public Control UACProvider => flowPanel;      

        //Setting Wrappers
        public string Title
        {
            get => lblTitle.Text;
            set => lblTitle.Text = value;
        }

        public string Description
        {
            get => lblText.Text;
            set
            {
                lblText.Visible = !string.IsNullOrEmpty(value);                
                lblText.Text = value;
                // Height is the title height plus its top padding plus each non-empty label. For
                // example, 23 + 5 + 13 = 41. Changing Height runs OnSizeChanged, which already
                // calls UpdateFlowPanel, before the explicit call below.
                Height = lblTitle.Height + lblTitle.Padding.Top;
                if (!string.IsNullOrEmpty(lblText.Text))
                {
                    Height += lblText.Height;
                }
                if (!string.IsNullOrEmpty(lblHighlightedText.Text))
                {
                    Height += lblHighlightedText.Height;
                }
                UpdateFlowPanel();
            }
        }

        public string DescriptionHighlighted
        {
            get => lblHighlightedText.Text;
            set
            {
                lblHighlightedText.Visible = !string.IsNullOrEmpty(value);
                lblHighlightedText.Text = value;
                Height = lblTitle.Height + lblTitle.Padding.Top;
                if (!string.IsNullOrEmpty(lblText.Text))
                {
                    Height += lblText.Height;
                }
                if (!string.IsNullOrEmpty(lblHighlightedText.Text))
                {
                    Height += lblHighlightedText.Height;
                }
                UpdateFlowPanel();
            }
        }

        /// <summary>
        /// Read only on the next MouseEnter; an already hot panel keeps its old color.
        /// </summary>
        public Color HotColor
        {
            get => hotColor;
            set => hotColor = value;
        }

        public Color SelectedBorderColor
        {
            get => _selectedBorderColor;
            set
            {
                _selectedBorderColor = value;
                ApplyBorderColor();
            }
        }

        /// <summary>
        /// Hides Control.BackColor and colors only the rounded panel, which the hover timer resets
        /// to SystemColors.Control.
        /// </summary>
        public new Color BackColor
        {
            get => roundedPanel.BackColor;
            set
            {
                if (roundedPanel.BackColor != value)
                {
                    roundedPanel.BackColor = value;
                    roundedPanel.Invalidate();
                }
            }
        }

        public Color BorderColor
        {
            get => _borderColor;
            set
            {
                _borderColor = value;
                ApplyBorderColor();
            }
        }

        #endregion
    }
}
