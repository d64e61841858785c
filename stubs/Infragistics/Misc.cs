// Stand-in for Infragistics.Win.Misc (Infragistics WinForms): button, label, panel, group box and flow layout,
// each on its Windows Forms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>An appearance property of a control: created on first use, and put on the control whenever it changes.</summary>
    internal sealed class AppearanceSlot
    {
        private AppearanceBase value;
        private readonly Action<AppearanceBase> apply;
        public AppearanceSlot(Action<AppearanceBase> apply) { this.apply = apply; }
        public AppearanceBase Value
        {
            get { if (value == null) Attach(new Appearance()); return value; }
            set { Attach(value ?? new Appearance()); apply?.Invoke(this.value); }
        }
        public bool HasValue => value != null;
        private void Attach(AppearanceBase a)
        {
            if (value != null) value.SubObjectPropChanged -= Changed;
            value = a;
            value.SubObjectPropChanged += Changed;
        }
        private void Changed(object sender, EventArgs e) { apply?.Invoke(value); }
    }
}

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Rounded, Rectangular, Office2003, Office2003WithoutBorders, Office2007, Rounded3D, Visio2003, VisualStudio2005, XP, XPCommandArea }
    public enum GroupBoxBorderStyle { Default, None, Rectangular3D, RectangularInset, RectangularSolid, Rounded, RoundedSolid, HeaderDoubleSolid, HeaderSolid }
    public enum GroupBoxHeaderPosition { Default, TopLeft, TopCenter, TopRight, TopInsideBorder, TopOnBorder, BottomLeft }

    public class UltraButton : Button, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraButton() { appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a, ImageList as ImageList)); }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        /// <summary>
        /// HotTrackAppearance and PressedAppearance are only stored here, and nothing ever applies
        /// them. In this stub the button gains no styling from them under the mouse or while
        /// pressed, unlike Infragistics, which applies them in those states.
        /// </summary>
        public AppearanceBase HotTrackAppearance { get; set; } = new Appearance();
        public AppearanceBase PressedAppearance { get; set; } = new Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; } = true;
        public bool ShowOutline { get; set; } = true;
        public DefaultableBoolean UseHotTracking { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        public DefaultableBoolean UseMnemonic { get; set; }
        public bool WrapText { get; set; }
        public Size ImageSize { get; set; }
        public new object ImageList { get => base.ImageList; set => base.ImageList = value as ImageList; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraLabel : Label, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraLabel() { appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a, ImageList)); }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        /// <summary>
        /// HotTrackAppearance is only stored and never applied. In this stub the label does not
        /// change under the mouse, unlike Infragistics, which applies it while the mouse is over
        /// the label.
        /// </summary>
        public AppearanceBase HotTrackAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public UIElementBorderStyle BorderStyleOuter { get; set; }
        public DefaultableBoolean UseHotTracking { get; set; }
        public bool WrapText { get; set; } = true;
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        /// <summary>Horizontal and vertical space around the text, on the label's padding.</summary>
        public new Size Padding { get => new Size(base.Padding.Left, base.Padding.Top); set => base.Padding = new Padding(value.Width, value.Height, value.Width, value.Height); }
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); MouseEnterElement?.Invoke(this, new UIElementEventArgs(new UIElement(this, ClientRectangle))); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); MouseLeaveElement?.Invoke(this, new UIElementEventArgs(new UIElement(this, ClientRectangle))); }
        public Size ImageSize { get; set; }
        public TextRenderingMode TextRenderingMode { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A panel whose child controls go on its client area; here the panel is its own client area.</summary>
    public class UltraPanel : Panel, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraPanel() { appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a)); }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        public new UIElementBorderStyle BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        private UIElementBorderStyle borderStyle;
        public Control ClientArea => this;
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraGroupBox : GroupBox, UltraControlBase, ISupportInitialize
    {
        private readonly AppearanceSlot appearance;
        public UltraGroupBox() { appearance = new AppearanceSlot(a => AppearanceApplier.Apply(this, a)); }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        public bool UseAppStyling { get; set; } = true;
        public AppearanceBase Appearance { get => appearance.Value; set => appearance.Value = value; }
        public AppearanceBase ContentAreaAppearance { get; set; } = new Appearance();
        public AppearanceBase HeaderAppearance { get; set; } = new Appearance();
        /// <summary>The header text is drawn (by GroupBox's paint, in ForeColor) in the header appearance's colour where it has one.</summary>
        private bool paintingHeader;
        protected override void OnPaint(PaintEventArgs e) { paintingHeader = true; try { base.OnPaint(e); } finally { paintingHeader = false; } }
        public override Color ForeColor { get => paintingHeader && !HeaderAppearance.ForeColor.IsEmpty ? HeaderAppearance.ForeColor : base.ForeColor; set => base.ForeColor = value; }
        /// <summary>
        /// ViewStyle, BorderStyle and HeaderPosition are kept but never read, so this stub always
        /// draws as a plain Windows Forms GroupBox. Infragistics instead changes the border and the
        /// header's place according to them.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }
        public GroupBoxBorderStyle BorderStyle { get; set; }
        public GroupBoxHeaderPosition HeaderPosition { get; set; }
        public bool Expanded { get; set; } = true;
        public bool UseMnemonic { get; set; } = true;
        /// <summary>The space between the border and the controls inside, kept as the group box's Padding.</summary>
        public GroupBoxContentPadding ContentPadding => contentPadding ?? (contentPadding = new GroupBoxContentPadding(this));
        private GroupBoxContentPadding contentPadding;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class GroupBoxContentPadding
    {
        private readonly Control owner;
        internal GroupBoxContentPadding(Control owner) { this.owner = owner; }
        public int Left { get => owner.Padding.Left; set => owner.Padding = new Padding(value, Top, Right, Bottom); }
        public int Top { get => owner.Padding.Top; set => owner.Padding = new Padding(Left, value, Right, Bottom); }
        public int Right { get => owner.Padding.Right; set => owner.Padding = new Padding(Left, Top, value, Bottom); }
        public int Bottom { get => owner.Padding.Bottom; set => owner.Padding = new Padding(Left, Top, Right, value); }
    }

    /// <summary>Lays the controls of its container out one after another, wrapping at the container's width.</summary>
    public class UltraFlowLayoutManager : Component, ISupportInitialize
    {
        private Control container;
        public UltraFlowLayoutManager() { }
        public UltraFlowLayoutManager(IContainer container) { container?.Add(this); }

        public Control ContainerControl
        {
            get => container;
            set
            {
                if (container != null) container.Layout -= OnLayout;
                container = value;
                if (container != null) container.Layout += OnLayout;
            }
        }
        public int HorizontalGap { get; set; } = 5;
        public int VerticalGap { get; set; } = 5;
        /// <summary>
        /// OnLayout never reads HorizontalAlignment or VerticalAlignment. Every line in this stub
        /// starts at the near edge plus the gap, unlike Infragistics, where these properties align
        /// the items within each line.
        /// </summary>
        public Layout.DefaultableFlowLayoutAlignment HorizontalAlignment { get; set; }
        public Layout.DefaultableFlowLayoutAlignment VerticalAlignment { get; set; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        private int suspended;
        public void SuspendLayout() { suspended++; }
        public void ResumeLayout() { ResumeLayout(true); }
        public void ResumeLayout(bool performLayout) { if (suspended > 0) suspended--; if (performLayout) PerformLayout(); }
        public void PerformLayout() { if (container != null) OnLayout(container, null); }

        private void OnLayout(object sender, LayoutEventArgs e)
        {
            if (suspended > 0) return;
            var r = container.DisplayRectangle;
            int x = r.Left + HorizontalGap, y = r.Top + VerticalGap, lineSize = 0;
            foreach (Control c in container.Controls)
            {
                if (!c.Visible) continue;
                if (Orientation == Orientation.Horizontal)
                {
                    if (x + c.Width > r.Right && x > r.Left + HorizontalGap) { x = r.Left + HorizontalGap; y += lineSize + VerticalGap; lineSize = 0; }
                    c.Location = new Point(x, y); x += c.Width + HorizontalGap; lineSize = Math.Max(lineSize, c.Height);
                }
                else
                {
                    if (y + c.Height > r.Bottom && y > r.Top + VerticalGap) { y = r.Top + VerticalGap; x += lineSize + HorizontalGap; lineSize = 0; }
                    c.Location = new Point(x, y); y += c.Height + VerticalGap; lineSize = Math.Max(lineSize, c.Width);
                }
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { container?.PerformLayout(); }
    }
}

namespace Infragistics.Win.Layout
{
    public enum DefaultableFlowLayoutAlignment { Default, Near, Center, Far }
    public enum GridBagLayoutAllowMoving { Default, NotAllowed, AllowAll }
    public enum GridBagLayoutAllowSpanSizing { Default, None, AllowAll }
}
