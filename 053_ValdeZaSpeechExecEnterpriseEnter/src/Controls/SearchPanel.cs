/*
 * Provides a search box that shows a gray italic watermark when empty and unfocused, plus a button
 * that is visible only while real text is present. The box's mode is tracked by which of two
 * Appearance objects is assigned to txtSearch, compared by reference. This lets SearchText and the
 * value-changed handler tell watermark text from user input. Real edits are forwarded to listeners
 * through SearchValueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls
{
    public partial class SearchPanel : UserControl
    {
        public SearchPanel()
        {
            Trace.LogEnter("SearchPanel", "SearchPanel");

            InitializeComponent();

            //CR14887: scale search button image according to current dpi
            float scaleFactor = DpiHelper.GetScaleFactor(true);
            Size oldsize = btnSearch.ImageSize;
            // Scales the button image to the current DPI, so a 16x16 size at factor 1.25 becomes
            // 20x20; the int cast truncates fractions, so 15 at 1.25 gives 18.
            btnSearch.ImageSize = new Size((int)(oldsize.Width * scaleFactor), (int)(oldsize.Height * scaleFactor));
            // The button and its spacer start hidden because the box starts with no text.
            this.SearchButtonVisible = false;

            txtSearch.ValueChanged += new System.EventHandler(this.OnSearchValueChanged);

            // Both appearances share the box's background, and only this one adds gray italic
            // text; its identity is what marks watermark mode.
            _waterMarkAppearance = new Infragistics.Win.Appearance();
            _waterMarkAppearance.BackColor = System.Drawing.Color.FromArgb(207, 222, 240);
            _waterMarkAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottomUp;
            _waterMarkAppearance.TextVAlignAsString = "Middle";
            _waterMarkAppearance.ForeColor = System.Drawing.Color.Gray;
            _waterMarkAppearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;

            _realAppearance = new Infragistics.Win.Appearance();
            _realAppearance.BackColor = System.Drawing.Color.FromArgb(207, 222, 240);
            _realAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.GlassBottomUp;
            _realAppearance.TextVAlignAsString = "Middle";
        }

        public event EventHandler SearchValueChanged;

        private void OnSearchValueChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("SearchPanel", "OnSearchValueChanged");

            // In watermark mode the text is the watermark, not user input, so button state is left
            // alone and listeners are not notified.
            if (txtSearch.Appearance == this._waterMarkAppearance)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(this.SearchText) == true)
            {
                this.SearchButtonVisible = false;
            }
            else
            {
                this.SearchButtonVisible = true;
            }

            if (this.SearchValueChanged != null)
            {
                this.SearchValueChanged(sender, e);
            }
        }

        private void txtSearch_Enter(object sender, EventArgs e)
        {
            Trace.LogEnter("SearchPanel", "txtSearch_Enter");

            if (txtSearch.Appearance == this._waterMarkAppearance)
            {
                this.WaterMarkTextVisible = false;
            }
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            Trace.LogEnter("SearchPanel", "txtSearch_Leave");

            if (string.IsNullOrWhiteSpace(this.SearchText) == true)
            {
                this.WaterMarkTextVisible = true;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("SearchPanel", "btnSearch_Click");
            this.WaterMarkTextVisible = false;
        }




        public string SearchText
        {
            get
            {
                // Returns empty while the watermark shows, so the watermark text is never treated
                // as a search term; otherwise the text is trimmed.
                if (txtSearch.Appearance == this._waterMarkAppearance)
                {
                    return "";
                }

                return this.txtSearch.Text.Trim();
            }
        }

        public Color SearchBackColor
        {
            set
            {
                this.txtSearch.Appearance.BackColor = value;
            }
        }

        public bool SearchButtonVisible
        {
            set
            {
                // The 5-pixel spacer is toggled with the button so no empty gap remains at the
                // right edge when the button is hidden.
                this.panSpacer2.Visible = this.btnSearch.Visible = value;
            }
        }

        public string WaterMarkText { get; set; }

        public bool WaterMarkTextVisible
        {
            set
            {
                // The appearance is swapped before Text is assigned, so if that assignment raises
                // ValueChanged, OnSearchValueChanged already sees the new mode. Watermark text is
                // then ignored, while clearing to empty hides the button and notifies listeners.
                if (value == true)
                {
                    this.txtSearch.Appearance = this._waterMarkAppearance;
                    this.txtSearch.Text = this.WaterMarkText;
                }
                else
                {
                    this.txtSearch.Appearance = this._realAppearance;
                    this.txtSearch.Text = "";
                }
            }
        }

        private Infragistics.Win.Appearance _waterMarkAppearance;
        private Infragistics.Win.Appearance _realAppearance;
    }
}
