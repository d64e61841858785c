using System.Windows;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.DPM.Controls.Wizard
{
    /// <summary>
    /// Interaction logic for WorktypePage.xaml
    /// </summary>
    public partial class WorktypePage : UserControl
    {
        #region Constructors
        /// <summary>
        /// Constructor of WorktypePage
        /// </summary>
        public WorktypePage()
        {
            // Loads the XAML, which wires DataGrid_Selected to the grid's cell selection event.
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// If a cell in a datagrid has been selected, activate edit mod
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGrid_Selected(object sender, RoutedEventArgs e)
        {
            // Exact type match, so selection events raised by rows or subclassed cells do not
            // start editing.
            if (e.OriginalSource.GetType() == typeof(DataGridCell))
            {
                ((DataGrid)sender).BeginEdit(e);
            }
        }
        #endregion
    }
}
