// Stand-in for the Infragistics WPF numeric editor (Infragistics.Windows.Editors.XamNumericEditor): a text box.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.Editors
{
    public class XamNumericEditor : TextBox
    {
    }
}
