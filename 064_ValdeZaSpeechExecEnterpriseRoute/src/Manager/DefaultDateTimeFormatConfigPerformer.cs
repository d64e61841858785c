/*
 * Runs a modal editor for the default date and time format. The constructor calls Initialize,
 * which builds the window and view model and fills them from the settings manager's current
 * values. ShowDefaultDateTimeEditor then opens the dialog through PerformShowDialog. It writes the
 * edited values back only when the dialog returns true.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Manager
{
    using System;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
	using ValdeZa.SpeechExec.Core.UI;
	using ValdeZa.SpeechExec.Enterprise.RouterInterface;

    using global::SpeechExec.WorkflowManager.Client.Wpf.Windows;
	using global::SpeechExec.WorkflowManager.Client.UI.Mvvm;

	public class DefaultDateTimeFormatConfigPerformer
	{
		// *** FIELDS ***

		private ISettingsManager _settingsManager;
		private DefaultDateTimeFormatViewModel _viewModel;
		private WndDefaultDateTimeEditor _Wnd;

		private IntPtr _ownerWindowHandle;

		private const int HELP_ID_DEFAULT_DATE_TIME_FORMAT = 14;


		// *** CTOR ***

		public DefaultDateTimeFormatConfigPerformer(IntPtr owner, ISettingsManager settingsManager)
		{
			Trace.LogEnter("DefaultDateTimeFormatConfigPerformer", "DefaultDateTimeFormatConfigPerformer");
			_settingsManager = settingsManager;
			_ownerWindowHandle = owner;

			Initialize();
		}


		// *** METHODS ***

		private void Initialize()
		{
			Trace.LogEnter("DefaultDateTimeFormatConfigPerformer", "Initialize");

			_Wnd = new WndDefaultDateTimeEditor();
			
			// The view model is created with the window, so it must exist before the settings
			// values are copied into it below.
			_viewModel = ObjectFactory.GetInstance<DefaultDateTimeFormatViewModel>(false, _Wnd);

			var dateTimeFormatSettings = _settingsManager.GetDateTimeFormatSettings();

			_viewModel.DateFormat = dateTimeFormatSettings.DateFormat;
			_viewModel.TimeFormat = dateTimeFormatSettings.TimeFormat;
			// The stored separator string is turned into the matching item from the view model's
			// own list of separators, so the selection refers to an entry in that list.
			_viewModel.SelectedDateTimePartSeparator =
				DateTimeFormatPartSeparator.GetItemBySeparatorString(_viewModel.DateTimeFormatPartSeparators,
					dateTimeFormatSettings.DateTimeSeparator);

			_Wnd.DataContext = _viewModel;
			_Wnd.Help = Helper.Help.I;
			_Wnd.HelpId = HELP_ID_DEFAULT_DATE_TIME_FORMAT;
		}

		public void ShowDefaultDateTimeEditor()
		{
			Trace.LogEnter("DefaultDateTimeFormatConfigPerformer", "ShowDefaultDateTimeEditor");
			bool? dialogResult = PerformShowDialog();

			// A null or false result, such as a cancelled dialog, leaves the stored settings
			// untouched.
			if (dialogResult != null && (bool) dialogResult)
			{
				StoreDateTimeFormatSettings();
			}
		}

		protected void StoreDateTimeFormatSettings()
		{
			Trace.LogEnter("DefaultDateTimeFormatConfigPerformer", "StoreDateTimeFormatSettings");
			// The current settings are read again and only the three edited fields are
			// overwritten, so their other members are saved back as they were read.
			var dateTimeFormatSettings = _settingsManager.GetDateTimeFormatSettings();

			dateTimeFormatSettings.DateFormat = _viewModel.DateFormat;
			dateTimeFormatSettings.TimeFormat = _viewModel.TimeFormat;
			dateTimeFormatSettings.DateTimeSeparator = _viewModel.SelectedDateTimePartSeparator.Separator;

			_settingsManager.SetDateTimeFormatSettings(dateTimeFormatSettings);
		}

		/// <summary>
		/// Virtual, so a subclass can replace the modal window call with its own result.
		/// </summary>
		internal virtual bool? PerformShowDialog()
		{
			Trace.LogEnter("DefaultDateTimeFormatConfigPerformer", "PerformShowDialog");
			return _Wnd.ShowDialog(_ownerWindowHandle);
		}
	}
}
