/*
 * Loads and saves user-to-mobile-device assignments on background tasks while a modal progress
 * window is shown. LoadWithProgress reads the stored assignments file and wraps it in
 * UserMobileDeviceXmlData, and SaveWithProgress hands that object's Save the same window as both
 * progress and end callback. Errors from either task are shown in a message box from a UI-context
 * continuation instead of being thrown to the caller.
 */
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.ADManagement;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Worklist.Forms;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Common.GroupSettings;
using SpeechExec.Core.UI.WinForms.Forms;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Common.Utility;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.UserMobileDeviceManagement
{
	public class UserMobileDeviceDataHandler
	{
		public UserMobileDeviceDataHandler()
		{
			Trace.LogEnter(nameof(UserMobileDeviceDataHandler), nameof(UserMobileDeviceDataHandler));
		}

		/// <summary>
		/// Returns null when reading the file or building the data fails, after the error has been
		/// shown.
		/// </summary>
		public UserMobileDeviceXmlData LoadWithProgress(IWin32Window parent)
		{
			Trace.LogEnter(nameof(UserMobileDeviceDataHandler), nameof(LoadWithProgress));
			UserMobileDeviceXmlData userMobileDeviceXmlData = null;
			using (FrmProgressWindow progress = new FrmProgressWindow())
			{
				progress.Text = EMStrings.MESSAGE_CAPTION;
				progress.ProgressBarStyle = ProgressBarStyle.Marquee;
				progress.CancelButtonEnabled = false;
				Task task = new Task(() =>
				{
					progress.SetProgressLabel(EMStrings.TEXT_LOADING_MOBILE_DEVICE_ASSIGNMENTS);
					try
					{
						progress.Begin();
						// Building UserMobileDeviceXmlData also walks every group and member and
						// looks up display names, so this whole step runs off the UI thread.
						UserMobileDeviceMapping[] storedUserMobileDeviceAssignments = new UserMobileDeviceHelper().ReadUserMobileDeviceAssignmentsFile();
						userMobileDeviceXmlData = new UserMobileDeviceXmlData(storedUserMobileDeviceAssignments);
					}
					finally
					{
						progress.End();
					}
				});
				// Handle returning true marks every inner exception as handled, so the task's
				// fault is not rethrown.
				task.ContinueWith(t2 =>
				{
					if(t2.IsFaulted)
					{
						t2.Exception.Handle(ex2 =>
						{
							MessageBox.Show(ex2.Message, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return true;
						});
					}
				}, TaskScheduler.FromCurrentSynchronizationContext());
				// Start follows ContinueWith, and the modal dialog below blocks until the window
				// is closed.
				task.Start();
				((FrmCoreBase)progress).ShowDialog(parent);
			}
			return userMobileDeviceXmlData;
		}

		public void SaveWithProgress(IWin32Window parent, UserMobileDeviceXmlData userMobileDeviceXmlData)
		{
			Trace.LogEnter(nameof(UserMobileDeviceDataHandler), nameof(SaveWithProgress));
			using (FrmProgressWindow progress = new FrmProgressWindow())
			{
				progress.Text = EMStrings.MESSAGE_CAPTION;
				// Unlike the load task, this one calls neither Begin nor End itself; Save calls
				// Begin on the window as progress callback and End in its own finally.
				Task task = new Task(() =>
				{
					progress.SetProgressLabel(EMStrings.TEXT_UPDATING_MOBILE_DEVICE_ASSIGNMENTS);
					userMobileDeviceXmlData.Save(progress, progress);
				});
				task.ContinueWith(t2 =>
				{
					if(t2.IsFaulted)
					{
						t2.Exception.Handle(ex2 =>
						{
							MessageBox.Show(ex2.Message, EMStrings.MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return true;
						});
					}
				}, TaskScheduler.FromCurrentSynchronizationContext());
				task.Start();
				((FrmCoreBase)progress).ShowDialog(parent);
			}
		}
	}
}
