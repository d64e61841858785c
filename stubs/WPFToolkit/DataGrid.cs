// Stand-in for the WPF Toolkit's DataGrid (WPFToolkit.dll, namespace Microsoft.Windows.Controls): the toolkit's
// classes are the DataGrid classes of WPF itself under the toolkit's names.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class DataGrid : System.Windows.Controls.DataGrid
    {
    }

    public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
    {
    }

    public class DataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn
    {
    }

    /// <summary>A cell of the grid: an item and a column; it stands for the WPF cell it converts to.</summary>
    public struct DataGridCellInfo
    {
        private readonly System.Windows.Controls.DataGridCellInfo _Cell;

        public DataGridCellInfo(object item, System.Windows.Controls.DataGridColumn column)
        {
            _Cell = new System.Windows.Controls.DataGridCellInfo(item, column);
        }

        public object Item => _Cell.Item;

        public System.Windows.Controls.DataGridColumn Column => _Cell.Column;

        public static implicit operator System.Windows.Controls.DataGridCellInfo(DataGridCellInfo cell) => cell._Cell;
    }
}
