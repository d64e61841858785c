/*
 * Modal dialog for typing an organizational unit name, either blank or prefilled with a given
 * name. OK is enabled only while the text holds a non-blank character. Clicking OK closes the
 * dialog with DialogResult true.
 */
using System.Windows;

using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// Interaction logic for OrganizationalUnitNameInputWindow.xaml
    /// </summary>
    public partial class OrganizationalUnitNameInputWindow : GALNENIA.Common.UI.WindowBase
    {
        public OrganizationalUnitNameInputWindow()
        {
            Trace.LogEnter(nameof(OrganizationalUnitNameInputWindow), nameof(OrganizationalUnitNameInputWindow));
            InitializeComponent();

            OrgUnitName.Text = string.Empty;
            OKButton.IsEnabled = false;
        }

        public OrganizationalUnitNameInputWindow(string originanOrgUnitName)
        {
            Trace.LogEnter(nameof(OrganizationalUnitNameInputWindow), nameof(OrganizationalUnitNameInputWindow));
            InitializeComponent();

            // The given name is fully selected, so typing replaces it at once. OK starts enabled,
            // unlike in the blank constructor.
            OrgUnitName.Text = originanOrgUnitName;
            OrgUnitName.SelectAll();
            OKButton.IsEnabled = true;
        }

        #region Event Handlings
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Trace.LogEnter(nameof(OrganizationalUnitNameInputWindow), nameof(OKButton_Click));
            DialogResult = true;
        }

        #endregion

        #region properties
        /// <summary>
        /// Returns the text as typed, untrimmed, so leading or trailing spaces reach the caller.
        /// </summary>
        public string OrganizationalUnitName
        {
            get
            {
                return OrgUnitName.Text;
            }
        }

        private void OrgUnitName_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // For example, "  " trims to empty and disables OK, while " A " enables it.
            OKButton.IsEnabled = OrgUnitName.Text.Trim() != string.Empty;
        }
        #endregion
    }
}
