using System.Windows.Forms;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Base of the WinForms dialogs of the Remote Device Manager: a fixed dialog, centred on its owner, not in the taskbar.
    /// </summary>
    public class FormBase : Form
    {
        public FormBase()
        {
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
