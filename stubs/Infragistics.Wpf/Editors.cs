// Stand-in for the Infragistics WPF editors: a numeric editor on WPF's TextBox.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.Editors
{
    /// <summary>
    /// A text box for a number.
    /// </summary>
    public class XamNumericEditor : TextBox
    {
    }
}
