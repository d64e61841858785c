/*
 * Hosts the EMS settings view for groups and users, taking its view model through the constructor
 * and setting it as the data context.
 */
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels;
using ValdeZa.SpeechExec.Internal;
using System.Windows.Controls;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Controls.EMS
{
    public partial class EMSSettingsForGroupsAndUsers : UserControl
    {
        public EMSSettingsForGroupsAndUsers(EMSSettingsForGroupsAndUsersVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
