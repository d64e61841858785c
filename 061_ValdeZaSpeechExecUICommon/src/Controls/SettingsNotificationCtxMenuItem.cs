using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Notification icon context menu item keeping track of list item contents.
	/// </summary>
	internal class SettingsNotificationCtxMenuItem : MenuItem
	{
		/// <summary>
		/// Object holding inherited controls
		/// </summary>
		private AdminDefaultableControlCont m_adminDefCont;

		/// <summary>
		/// a constructor.
		/// </summary>
		/// <param name="adminDefCont">AdminDefaultableControlCont.</param>
		public SettingsNotificationCtxMenuItem(AdminDefaultableControlCont adminDefCont) 
		{
			// LogEnter
			Trace.LogEnter("SettingsNotificationCtxMenuItem", "SettingsNotificationCtxMenuItem");

			// With a null argument the field stays null, and the property then returns null.
			if (adminDefCont != null)
			{
				m_adminDefCont = adminDefCont;
			}
		}

		/// <summary>
		/// Property - adminDefCont returns reference on object with inherited controls.
		/// </summary>
		public AdminDefaultableControlCont AdminDefaultableControlCont
		{
			get { return m_adminDefCont; }
		}
	}
}
