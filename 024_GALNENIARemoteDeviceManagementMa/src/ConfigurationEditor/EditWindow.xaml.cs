using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Controls = System.Windows.Controls;
using Forms = System.Windows.Forms;

using GALNENIA.Common.UI;


namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
	/// <summary>
	/// Interaction logic for EditWindow.xaml
	/// </summary>
	public partial class EditWindow : GALNENIA.Common.UI.WindowBase
	{

		#region Constructor
		public EditWindow()
		{
			InitializeComponent();

			// Index 1 is the info column in the XAML GridView, so removing it shifts the last
			// column to index 1; code that reaches columns by index must allow for this.
			if (Editor.LastKnownValueVisibility != Visibility.Visible)
			{
				// we remove the info column
				((GridView)this.EditGrid.View).Columns.RemoveAt(1);
			}
		}
		#endregion

		#region Private event handlers

		
		private void CancelBtn_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void ComboEditor_SelectionChanged(object sender, Controls.SelectionChangedEventArgs e)
		{
			// Because the combo editor is NOT databound - that is the user can change the data without having to press an "OK" button,
			// We force the source to be updated when the selection changes
			// In the case of the TextEditor Controls, the source is updated before the window is closed, but in the case of the comboeditor,
			// the user doesn't have that option, it will just close the window!
			Controls.ComboBox cb = sender as Controls.ComboBox;
			// Ignore senders that are not combo boxes or lack a ConfigEditRow tag.
			if (cb == null)
			{
				return;
			}

			ConfigEditRow row = cb.Tag as ConfigEditRow;
			if (row == null)
			{
				return;
			}

			if (row.EditorType == "ComboEditor")
			{
				// Only ComboEditor rows push the selection back to the source here, because the
				// window can close with no OK step; other editors are left to their own update
				// path.
				cb.GetBindingExpression(Selector.SelectedValueProperty).UpdateSource();
			}
		}


		
		#endregion
	}
}
