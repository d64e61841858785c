using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Recognition.Forms
{
    /// <summary>
    /// Hidden window whose message loop carries the Dragon engine events while a user profile opens in the background.
    /// </summary>
    internal class FrmBackgroundProfileOpen : Form
    {
    }
}
