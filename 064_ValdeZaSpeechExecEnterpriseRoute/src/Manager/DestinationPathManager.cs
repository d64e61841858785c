/*
 * Runs a modal editor for a task's destination path. The constructor wires the window to its view
 * model, loads the path variables from the settings manager, and sets the task's current path.
 * ShowDestinationPathEditor then opens the dialog. If the dialog returns true, it copies the
 * edited path into SelectedDestinationPath.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Manager
{
	using System;

	using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
	using ValdeZa.SpeechExec.Core.UI;

	using global::SpeechExec.WorkflowManager.Client.Wpf.Windows;
	using global::SpeechExec.WorkflowManager.Client.UI.Mvvm;
	using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
	using ValdeZa.SpeechExec.Enterprise.RouterInterface;

	public class DestinationPathManager
	{
		WndDestinationPathEditor _Wnd;
		IntPtr _ownerWindowHandle;

		private ISettingsManager _settingsManager;

		private const int HELP_ID_DESTINATION_PATH = 15;

		DestinationPathViewModel _VM;

		/// <summary>
		/// This is set only after an accepted dialog, so it stays null or keeps its earlier value
		/// when the dialog is cancelled.
		/// </summary>
		public string SelectedDestinationPath { get; private set; }

		// *** CTOR ***

		public DestinationPathManager(IntPtr owner,
			ISettingsManager settingsManager,
			string currentTaskDestinationPath)
		{
			Trace.LogEnter("DestinationPathManager", "DestinationPathManager", "{0}", currentTaskDestinationPath);
			_ownerWindowHandle = owner;
			_settingsManager = settingsManager;

			_Wnd = new WndDestinationPathEditor();
			_VM = new DestinationPathViewModel(_Wnd);
			_Wnd.DataContext = _VM;
			_Wnd.Help = Helper.Help.I;
			_Wnd.HelpId = HELP_ID_DESTINATION_PATH;

			_VM.DestinationPathVariables = GetDestinationPathVariables();
			_VM.DestinationPath = currentTaskDestinationPath;
		}

		private RouterInterface.PropertyVariables.DestinationPathVariable[] GetDestinationPathVariables()
		{
			Trace.LogEnter("DestinationPathManager", "GetDestinationPathVariables");
			// The settings manager returns the variables as serialized data. That data is turned
			// into a collection and then flattened to the array that the view model expects.
			return
				DestinationPathVariableCollectionSerializer.DeserializeDestinationPathVariableCollection(
					_settingsManager.GetDestinationPathVariables()).GetVariableArray();
		}

		internal bool ShowDestinationPathEditor()
		{
			Trace.LogEnter("DestinationPathManager", "ShowDestinationPathEditor");
			bool? dialogResult = PerformShowDialog();

			// Only an explicit true counts as acceptance. In that case ShowDestinationPathEditor
			// returns true, and otherwise it returns false.
			if (dialogResult != null && (bool)dialogResult)
			{
				SelectedDestinationPath = _VM.DestinationPath;
				return true;
			}

			return false;
		}

		internal virtual bool? PerformShowDialog()
		{
			Trace.LogEnter("DestinationPathManager", "PerformShowDialog");
			return _Wnd.ShowDialog(_ownerWindowHandle);
		}
	}
}
