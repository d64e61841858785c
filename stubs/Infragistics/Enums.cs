// Stand-in for the enumerations of the Infragistics WinForms controls: only the members the parts name.
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum AlphaBlendMode { Default, Disabled, Optimized, Standard }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum ButtonDisplayStyle { Always, Never, OnMouseEnter, OnMouseEnterOrFocus, OnFocus }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007, WindowsVista, Office2010, Office2013 }
    public enum GradientAlignment { Default, Element, Client, Container, Form }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop37, GlassTop50, GlassBottom37, GlassBottom50, GlassBottomUp, GlassBottom }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand, WindowsVista }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
    public enum TextPlacement { Default, Left, Right, Top, Bottom, SouthWest }
    public enum TextRenderingMode { Default, GDI, GDIPlus }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath, PathEllipsis, EllipsisCharacterWithLineLimit, EllipsisWordWithLineLimit, EllipsisPathWithLineLimit, NoneWithLineLimit }
    public enum ToolTipDisplayStyle { Default, Standard, BalloonTip, Office2007, Borderless, WindowsVista }
    public enum ToolTipImage { Default, None, Error, Info, Warning }
    public enum UIElementBorderStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded1Etched, Rounded3, Rounded4, Rounded4Thick, TwoColor, WindowsVista, RoundedSolid }
    public enum UIElementButtonStyle { Default, Button, Button3D, Flat, FlatBorderless, Borderless, BorderlessImage, ButtonSoft, Office2003ToolbarButton, OfficeXPToolbarButton, PopupBorderless, PopupSoft, ScenicRibbonButton, ThemedStandardSquareButton, VisualStudio, VisualStudio2005Button, WindowsVistaButton, WindowsXPButton, WindowsXPCommandButton, Office2007RibbonButton, Office2010Button, Office2013Button }
    public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture, DataValueAndPicture, DisplayIcon }
}
