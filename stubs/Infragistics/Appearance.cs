// Stand-in for Infragistics.Win.Appearance/FontData (Infragistics WinForms): the look of a control or sub-object,
// applied to the Windows Forms control it stands on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
    /// <summary>
    /// Imitates Infragistics appearance objects, each property kept through the inherited Get and
    /// Set. FontData is made on first read and tells its owner appearance of its changes.
    /// AppearanceApplier puts only the back and fore colours, font, cursor, image, alignment and
    /// background image onto a Windows Forms control.
    /// </summary>
    public abstract class AppearanceBase : KeyedSubObjectBase
    {
        public Color BackColor { get => Get(Color.Empty); set => Set(value); }
        public Color BackColor2 { get => Get(Color.Empty); set => Set(value); }
        public Alpha BackColorAlpha { get => Get<Alpha>(); set => Set(value); }
        public GradientStyle BackGradientStyle { get => Get<GradientStyle>(); set => Set(value); }
        public GradientAlignment BackGradientAlignment { get => Get<GradientAlignment>(); set => Set(value); }
        public Color BorderColor { get => Get(Color.Empty); set => Set(value); }
        public Alpha BorderAlpha { get => Get<Alpha>(); set => Set(value); }
        public Color ForeColor { get => Get(Color.Empty); set => Set(value); }
        public Color ForeColorDisabled { get => Get(Color.Empty); set => Set(value); }
        public Alpha ForegroundAlpha { get => Get<Alpha>(); set => Set(value); }
        public Alpha ThemedElementAlpha { get => Get<Alpha>(); set => Set(value); }
        public short AlphaLevel { get => Get<short>(); set => Set(value); }
        /// <summary>An Image, or an index or key into the owner's image list.</summary>
        public object Image { get => Get<object>(); set => Set(value); }
        public HAlign ImageHAlign { get => Get<HAlign>(); set => Set(value); }
        public VAlign ImageVAlign { get => Get<VAlign>(); set => Set(value); }
        public Image ImageBackground { get => Get<Image>(); set => Set(value); }
        public Image ImageBackgroundDisabled { get => Get<Image>(); set => Set(value); }
        public ImageBackgroundStyle ImageBackgroundStyle { get => Get<ImageBackgroundStyle>(); set => Set(value); }
        public HAlign TextHAlign { get => Get<HAlign>(); set => Set(value); }
        public VAlign TextVAlign { get => Get<VAlign>(); set => Set(value); }
        public string TextHAlignAsString { get => TextHAlign.ToString(); set => TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
        public string TextVAlignAsString { get => TextVAlign.ToString(); set => TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value); }
        public TextTrimming TextTrimming { get => Get<TextTrimming>(); set => Set(value); }
        public Cursor Cursor { get => Get<Cursor>(); set => Set(value); }

        private FontData fontData;
        public FontData FontData
        {
            get
            {
                if (fontData == null) { fontData = new FontData(); fontData.SubObjectPropChanged += (s, e) => OnSubObjectPropChanged(); }
                return fontData;
            }
        }

        internal bool HasFontData => fontData != null && fontData.HasValues;

        public void Reset() { ResetValues(); fontData = null; }
        public void ResetBackColor() { BackColor = Color.Empty; }
        public void ResetForeColor() { ForeColor = Color.Empty; }
        public void ResetBorderAlpha() { BorderAlpha = Alpha.Default; }
        public void ResetForegroundAlpha() { ForegroundAlpha = Alpha.Default; }
        public void ResetAlphaLevel() { AlphaLevel = 0; }
    }

    public class Appearance : AppearanceBase
    {
        public Appearance() { }
        public Appearance(string key) { Key = key; }

        public Appearance Clone()
        {
            var a = new Appearance(Key);
            a.CopyValuesFrom(this);
            if (HasFontData) a.FontData.CopyFrom(FontData);
            return a;
        }
    }

    public class FontData : SubObjectBase
    {
        public DefaultableBoolean Bold { get => Get<DefaultableBoolean>(); set => Set(value); }
        public DefaultableBoolean Italic { get => Get<DefaultableBoolean>(); set => Set(value); }
        public DefaultableBoolean Underline { get => Get<DefaultableBoolean>(); set => Set(value); }
        public DefaultableBoolean Strikeout { get => Get<DefaultableBoolean>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public float SizeInPoints { get => Get<float>(); set => Set(value); }
        public string BoldAsString { get => Bold.ToString(); set => Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value); }
        public string UnderlineAsString { get => Underline.ToString(); set => Underline = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value); }

        internal bool HasValues => Bold != DefaultableBoolean.Default || Italic != DefaultableBoolean.Default || Underline != DefaultableBoolean.Default
            || Strikeout != DefaultableBoolean.Default || Name != null || SizeInPoints > 0;

        /// <summary>The given font changed as far as this object says.</summary>
        public Font ToFont(Font baseFont)
        {
            if (!HasValues || baseFont == null) return baseFont;
            FontStyle style = baseFont.Style;
            style = Apply(style, FontStyle.Bold, Bold);
            style = Apply(style, FontStyle.Italic, Italic);
            style = Apply(style, FontStyle.Underline, Underline);
            style = Apply(style, FontStyle.Strikeout, Strikeout);
            return new Font(Name ?? baseFont.FontFamily.Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, style, GraphicsUnit.Point);
        }

        private static FontStyle Apply(FontStyle style, FontStyle flag, DefaultableBoolean b)
        {
            if (b == DefaultableBoolean.True) return style | flag;
            if (b == DefaultableBoolean.False) return style & ~flag;
            return style;
        }

        public void Reset() { ResetValues(); }
        internal void CopyFrom(FontData other) { CopyValuesFrom(other); }
    }

    public class AppearancesCollection : IEnumerable
    {
        private readonly List<AppearanceBase> items = new List<AppearanceBase>();
        public int Count => items.Count;
        public AppearanceBase this[int index] => items[index];
        public AppearanceBase this[string key] => items.Find(a => a.Key == key);
        public int Add(AppearanceBase appearance) { items.Add(appearance); return items.Count - 1; }
        public Appearance Add(string key) { var a = new Appearance(key); items.Add(a); return a; }
        public bool Exists(string key) { return this[key] != null; }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>Puts an appearance's colours, font, image and alignment on a Windows Forms control.</summary>
    internal static class AppearanceApplier
    {
        /// <summary>
        /// Gradients, BackColor2, the alpha values, border colour, disabled colours and text
        /// trimming are never put on the control here, while Infragistics draws them. A back colour
        /// the control rejects with an ArgumentException is skipped, such as a transparent colour
        /// on a control that does not support one. Image and alignment reach only buttons and
        /// labels.
        /// </summary>
        public static void Apply(Control control, AppearanceBase a, ImageList images = null)
        {
            if (control == null || a == null) return;
            if (!a.BackColor.IsEmpty) { try { control.BackColor = a.BackColor; } catch (ArgumentException) { } }
            if (!a.ForeColor.IsEmpty) control.ForeColor = a.ForeColor;
            if (a.HasFontData) control.Font = a.FontData.ToFont(control.Font);
            if (a.Cursor != null) control.Cursor = a.Cursor;
            Image img = ResolveImage(a.Image, images);
            var align = ToContentAlignment(a.TextHAlign, a.TextVAlign);
            var imgAlign = ToContentAlignment(a.ImageHAlign, a.ImageVAlign);
            if (control is ButtonBase b)
            {
                if (img != null) b.Image = img;
                if (align.HasValue) b.TextAlign = align.Value;
                if (imgAlign.HasValue) b.ImageAlign = imgAlign.Value;
            }
            else if (control is Label l)
            {
                if (img != null) l.Image = img;
                if (align.HasValue) l.TextAlign = align.Value;
                if (imgAlign.HasValue) l.ImageAlign = imgAlign.Value;
            }
            if (a.ImageBackground != null) control.BackgroundImage = a.ImageBackground;
        }

        public static Image ResolveImage(object image, ImageList images)
        {
            if (image is Image i) return i;
            if (images != null)
            {
                if (image is int n && n >= 0 && n < images.Images.Count) return images.Images[n];
                if (image is string k && images.Images.ContainsKey(k)) return images.Images[k];
            }
            return null;
        }

        public static ContentAlignment? ToContentAlignment(HAlign h, VAlign v)
        {
            if (h == HAlign.Default && v == VAlign.Default) return null;
            int col = h == HAlign.Center ? 1 : h == HAlign.Right ? 2 : 0;
            int row = v == VAlign.Top ? 0 : v == VAlign.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }

        public static HorizontalAlignment ToHorizontalAlignment(HAlign h)
        {
            return h == HAlign.Center ? HorizontalAlignment.Center : h == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }

    /// <summary>Margins of a UI element (left, top, right, bottom); given to a Windows Forms control as its Padding.</summary>
    public class UIElementMargins
    {
        public UIElementMargins(int left, int top, int right, int bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }

        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }

        public static implicit operator Padding(UIElementMargins m)
        {
            return new Padding(m.Left, m.Top, m.Right, m.Bottom);
        }
    }
}
