/*
 * Keeps the admin form's task grid in step with the router server and sends every task change
 * (add, copy, edit, delete, reprioritize, import, export) to m_manager in serialized form instead
 * of changing local data. timerPollTick compares the server's license, settings and task-list
 * version counters with the last values seen and refreshes only the parts that changed. If a
 * refresh throws, its counter is rolled back so the next tick retries; the outer handler then
 * drops the connection objects and reconnects. Grid rows map back to DSROUTING.TSKRow through
 * GetTSKRow, and from there to ITask objects in m_tasks, keyed by task ID and rebuilt by
 * LoadTasks. On startup, Load starts the poll timer, the first Paint arms startTimer, and its
 * single tick connects to the server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Serializing;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Resources;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.UICommon.UserSettings;
using SpeechExec.Analytics;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
	public partial class FrmTaskManMain : FrmBase
	{
		/// <summary>
		/// Returns null when nothing is selected, but an empty list when rows are selected and none
		/// of them has a task whose Enabled flag equals enabledState. Callers can therefore act
		/// only on the tasks whose state would actually change. A row whose lookup throws is logged
		/// and skipped, so the other selected rows are still collected.
		/// </summary>
		private List<ITask> GetSelectedTasksWithState(bool enabledState)
		{
			Trace.LogEnter("FrmTaskManMain", "GetSelectedTasksWithState");
			SelectedRowsCollection selectedRows = griTaskList.Selected.Rows;
			if (selectedRows == null || selectedRows.Count < 1)
			{
				return null;
			}
			List<ITask> tasksSelected = new List<ITask>();

			ITask task = null;
			foreach (UltraGridRow actRow in selectedRows)
			{
				try
				{
					DSROUTING.TSKRow tskRow = GetTSKRow(actRow);
					if (tskRow != null)
					{
						// TSK_ID values in the grid come from the same task list that LoadTasks
						// used to fill m_tasks, so a row's ID is expected to be present as a key.
						task = m_tasks[tskRow.TSK_ID];
						if(task != null && task.Enabled == enabledState)
							tasksSelected.Add(task);
					}
				}
				catch(Exception exc)
				{
					Trace.LogError(exc);
				}
			}
			return tasksSelected;
		}

		/// <summary>
		/// Disabling always happens. Enabling happens only when neither the info provider on the
		/// group nor the error provider on the license apply button holds text; otherwise the group
		/// keeps its current state. For example, after StartRouterManagerExecution sets its "server
		/// is running" info text, a later call with true leaves the group disabled.
		/// </summary>
		private void EnableDictPropCfgSetting(bool enableSetting)
		{
			Trace.LogEnter("FrmTaskManMain", "EnableDictPropCfgSetting", "{0}", enableSetting);
			if (!enableSetting)
				grpSysConfDictPropCfgFile.Enabled = false;

			else if (string.IsNullOrEmpty(infoProvider.GetError(grpSysConfDictPropCfgFile)) &&
				     string.IsNullOrEmpty(errProvider.GetError(btnApplyLicenseConfig)))
			{
				grpSysConfDictPropCfgFile.Enabled = true;
			}
		}

		/// <summary>
		/// The list is reset to null first, so it stays null when nothing is selected. It is filled
		/// before DeleteSelectedRows runs because afterwards the selected rows no longer exist.
		/// Passing false deletes the rows without the grid's own confirmation prompt.
		/// </summary>
		private void DeleteSelectedTasks()
		{
			Trace.LogEnter("FrmTaskManMain", "DeleteSelectedTasks");
			_tasksSelectedForDelete = null;
			if (griTaskList.Selected.Rows.Count < 1)
				return;

			_tasksSelectedForDelete = new List<ITask>();
			foreach (UltraGridRow actRow in griTaskList.Selected.Rows)
			{
				try
				{
					DSROUTING.TSKRow tskRow = GetTSKRow(actRow);
					if (tskRow != null)
						_tasksSelectedForDelete.Add(m_tasks[tskRow.TSK_ID]);
				}
				catch (Exception exc)
				{
					Trace.LogError(exc);
				}
			}

			griTaskList.DeleteSelectedRows(false);
		}

		private void SetDeliveryGroupEnabledState(bool isEnabled)
		{
			Trace.LogEnter("FrmTaskManMain", "SetDeliveryGroupEnabledState", "{0}", isEnabled);
			grpDeliverySettings.Enabled = isEnabled;
			chkEnableDelivery.Enabled = isEnabled;
		}

		private void SetDefaultDateTimeFormatGroupEnabledState(bool isEnabled)
		{
			Trace.LogEnter("FrmTaskManMain", "SetDefaultDateTimeFormatGroupEnabledState", "{0}", isEnabled);
			grpSysSettDefaultDateTimeFormatting.Enabled = isEnabled;
			btnConfigureDefaultDateTimeFormatting.Enabled = isEnabled;
		}

		/// <summary>
		/// Returns early when the executor is already in the requested state or while a new
		/// dictation-properties XML is being applied. The busy picture and the disabled button set
		/// below are restored here only on the error path.
		/// </summary>
		private void StartRouterManagerExecution(bool start)
		{
			Trace.LogEnter("FrmTaskManMain", "StartRouterManagerExecution", "{0}", start);
			if (start == m_manager.IsExecutorRunning || m_applyingNewDictPropXml)
				return;

			picExecuting.Visible = true;
			btnStartStopExecution.Enabled = false;
			try
			{
				if (m_manager.IsExecutorRunning)
				{
					m_manager.StopExecutor();
				}
				else
				{
					m_manager.StartExecutor();

					// Once the executor runs, the config group is locked and the reason is stored
					// in infoProvider. EnableDictPropCfgSetting checks that text before it will
					// re-enable the group.
					EnableDictPropCfgSetting(false);
					infoProvider.SetError(grpSysConfDictPropCfgFile, RouterStrings.ErroDictPropXmlCannotBeSentWhileServerIsRunning);
				}
			}
			catch(Exception ex)
			{
				RouterAdminHelper.ShowError(this, ex);
				picExecuting.Visible = false;
				btnStartStopExecution.Enabled = true;
			}
		}

		/// <summary>
		/// The apply button is allowed when logging is off or when the folder validates. If
		/// validation throws, enabled stays false, so the invalid-folder error is shown and the
		/// button is disabled.
		/// </summary>
		private void CheckLogSettings()
		{
			Trace.LogEnter("FrmTaskManMain", "CheckLogSettings");
			bool enabled = false;
			bool folderExists = false;
			try
			{
				folderExists = DirectoryHelper.validateUNCPath(txtLogFileBaseFolder.Text);
				enabled = !chkCreateLogFilesEnabled.Checked || folderExists;
			}
			catch(Exception ex) 
			{ 
				Trace.LogError(ex);
			}
			
			errProvider.SetError(txtLogFileBaseFolder, !enabled ? RouterStrings.ErrorInvalidLogFolder : string.Empty);
			btnApplyLogSettings.Enabled = enabled;
		}

		private DSROUTING.TSKRow GetTSKRow(int rowIndex)
		{
			Trace.LogEnter("FrmTaskManMain", "GetTSKRow", "{0}", rowIndex);
			return GetTSKRow(griTaskList.Rows[rowIndex]);
		}

		/// <summary>
		/// Each step returns null when the row is not bound to a DataRowView of a TSK row, so
		/// callers test for null instead of handling cast errors.
		/// </summary>
		private static DSROUTING.TSKRow GetTSKRow(UltraGridRow gridRow)
		{
			Trace.LogEnter("FrmTaskManMain", "GetTSKRow");
			if (gridRow == null)
				return null;

			DataRowView rowView = gridRow.ListObject as DataRowView;
			if (rowView == null)
				return null;

			DSROUTING.TSKRow tskRow = (rowView.Row as DSROUTING.TSKRow);
			if (tskRow == null)
				return null;

			return tskRow;
		}

		/// <summary>
		/// Set active and selected grid line based on _actualTaskID
		/// </summary>
		private void SetActiveSelectedRow()
		{
			// _actualTaskID is used once: the finally block resets it to -1 whether a row matched,
			// no row matched or an exception was swallowed, and a negative value makes the next
			// call do nothing.
			Trace.LogEnter("FrmTaskManMain", "SetActiveSelectedRow");
			try
			{
				if(_actualTaskID < 0) return;
				
				DSROUTING.TSKRow tskRow = null;
				foreach (UltraGridRow grdRow in griTaskList.Rows)
				{
					tskRow = GetTSKRow(grdRow);
					if (tskRow != null && tskRow.TSK_ID == _actualTaskID)
					{
						griTaskList.Selected.Rows.Clear();
						griTaskList.Selected.Rows.Add(grdRow);
						griTaskList.ActiveRow = grdRow;
						break;
					}
				}	
			}
			catch { }	// do nothing
			finally { _actualTaskID = -1; }
		}

		private void ImportTasks()
		{
			Trace.LogEnter("FrmTaskManMain", "ImportTasks");
			if(m_manager == null)
				return;

			new FrmTaskImport(m_manager).ShowDialog(this);
		}

		private void ExportTasks()
		{
			Trace.LogEnter("FrmTaskManMain", "ExportTasks");
			if(m_manager == null)
				return;

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = RouterStrings.FileFilterTaskList;
			// The dialog title is taken from the menu caption with trailing dots and '&' mnemonic
			// markers removed; for example, "&Export Tasks..." becomes "Export Tasks".
			saveFileDialog.Title = MNU_FILE_EXPORT_TASKS.SharedProps.Caption.TrimEnd(new char[] { '.' }).Replace("&",string.Empty);

			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					//serialize tasks
					byte[] serializedTasks = m_manager.GetSerializedTaskList();

					//write to file
					using (BinaryWriter bw = new BinaryWriter(File.Create(saveFileDialog.FileName)))
					{
						// File.Create overwrites an existing file, and BinaryWriter.Write(byte[])
						// writes the serialized bytes exactly as they are, with no length prefix.
						bw.Write(serializedTasks);
						bw.Flush();
					}

					RouterAdminHelper.ShowInfo(this, RouterStrings.MessageTaskListExported, RouterStrings.ApplicationName);
				}
				catch (Exception exc)
				{
					RouterAdminHelper.ShowError(this, exc);
				}
			}
		}

		/// <summary>
		/// IDs of the currently selected rows are saved in m_selectedRowTaskIDs before the
		/// selection is cleared and the table refilled. The TSK_ID cell must hold a long for the
		/// cast to succeed.
		/// </summary>
		private void LoadTasks()
		{
			Trace.LogEnter("FrmTaskManMain", "LoadTasks");
			m_selectedRowTaskIDs.Clear();

			foreach (UltraGridRow grRow in this.griTaskList.Rows)
			{
				if (grRow.Selected)
				{
					m_selectedRowTaskIDs.Add((long)grRow.Cells[m_dsTasks.TSK.TSK_IDColumn.ColumnName].Value);
				}
			}

			GridHelper.clearSelection(griTaskList);

			ITask[] tasks = TaskSerializer.DeserializeTasks(m_manager.Tasks);

			// The Tasks button blinks only when its group is not shown, this is not the first
			// server response, and the task count changed. An edit that keeps the count the same
			// does not blink.
			if(!chkbtnTasks.Checked & !m_firstServerRequest && tasks.Length != m_tasks.Count)
				chkbtnTasks.Blinking = true;

			// m_tasks is rebuilt from the same array that FillTaskTable puts into the grid, which
			// keeps ID lookups from grid rows consistent.
			m_tasks.Clear();
			foreach(ITask task in tasks)
			{
				m_tasks.Add(task.TaskId, task);
			}

			m_dsTasks.FillTaskTable(tasks);
		}

		/// <summary>
		/// Shows details for the last row in the selection collection and clears them when there is
		/// no selection or the row is not a task row. Criteria and source folders are stored as
		/// CRLF-separated text with empty entries dropped, so "A\r\n\r\nB" produces two list items.
		/// </summary>
		private void UpdateSelectedTaskDetails()
		{
			Trace.LogEnter("FrmTaskManMain", "UpdateSelectedTaskDetails");
			if (griTaskList.Selected.Rows.Count == 0)
			{
				ClearDetailsInfo();
				return;
			}

			DSROUTING.TSKRow task = GetTSKRow(griTaskList.Selected.Rows[griTaskList.Selected.Rows.Count -1]);
			if (task == null)
			{
				ClearDetailsInfo();
				return;
			}
		
			txtTaskComments.Text = task.IsTSK_COMMENTSNull() ? string.Empty : task.TSK_COMMENTS;
			txtAction.Text = task.TSK_ACTION;

			lbCriteria.Items.Clear();
			if (!task.IsTSK_CRITERIA_TEXTNull())
			{
				foreach (string criteria in task.TSK_CRITERIA_TEXT.Split(new string[] { "\r\n" },StringSplitOptions.RemoveEmptyEntries))
				{
					lbCriteria.Items.Add(criteria);
				}
			}

			// The dataset's column error for the criteria text is shown next to the criteria
			// label; an empty error clears the icon.
			errProvider.SetError(lblTaskCriteria, task.GetColumnError(m_dsTasks.TSK.TSK_CRITERIA_TEXTColumn.ColumnName));

			lbSourceFolders.Items.Clear();
			foreach (string sourceFolder in task.TSK_SOURCE_FOLDERS.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				lbSourceFolders.Items.Add(sourceFolder);
			}
		}

		private void AddNewTask() 
		{
			Trace.LogEnter("FrmTaskManMain", "AddNewTask");
			// A new task starts from the empty template supplied by the server instead of one
			// built locally.
			AddNewTask(TaskSerializer.DeserializeTask(m_manager.GetEmptyTask()));
		}

		private void AddCopyOfTask(long taskID)
		{
			Trace.LogEnter("FrmTaskManMain", "AddCopyOfTask");
			try
			{
				ITask copyTask = TaskSerializer.DeserializeTask(m_manager.GetCopyOfTask(taskID));
				// For source task 12 with comment "Night", the comment becomes the formatted
				// TEXT_COPY_OF text for 12, followed by " - Night"; with no original comment only
				// the formatted text is used.
				string comment = string.Format(UICommonStrings.TEXT_COPY_OF, taskID);
				
				if(!string.IsNullOrEmpty(copyTask.Comment))
				{
					comment += string.Format(" - {0}", copyTask.Comment);
				}
				copyTask.Comment = comment;
				AddNewTask(copyTask);
			} 
			catch(Exception ex)
			{
				Trace.LogError(ex);
				RouterAdminHelper.ShowError(this, ex);
			}
		}

		/// <summary>
		/// Before the editor opens, the saved email history is refreshed from the addresses in all
		/// EmailWarning tasks on the server. Only an OK result sends the edited task to the server;
		/// Cancel sends nothing. Any error from these steps is logged and shown.
		/// </summary>
		private void AddNewTask(ITask task) 
		{
			Trace.LogEnter("FrmTaskManMain", "AddNewTask");

			try
			{
				EmailHistoryHelper.SaveEmailHistory(CollectEmailAddress());
				using(FrmTaskEditor taskEditor = new FrmTaskEditor(task, m_settings, _serverCapabilities))
				{
					if(taskEditor.ShowDialog(this) == DialogResult.OK)
					{
						m_manager.AddNewTask(TaskSerializer.SerializeTask(taskEditor.Task));
					}
				}
			}
			catch(Exception ex) 
			{
				Trace.LogError(ex);
				RouterAdminHelper.ShowError(this, ex);
			}
		}

		/// <summary>
		/// Unlike AddNewTask, only the server update is inside the try block. Exceptions from
		/// collecting email history, building the editor or showing the dialog propagate to the
		/// caller.
		/// </summary>
		private void EditTask(ITask task) 
		{
			Trace.LogEnter("FrmTaskManMain", "EditTask");
			EmailHistoryHelper.SaveEmailHistory(CollectEmailAddress());
			using(FrmTaskEditor taskEditor = new FrmTaskEditor(task, m_settings, _serverCapabilities))
			{
				if(taskEditor.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						//send to server
						m_manager.UpdateTaskExtended(TaskSerializer.SerializeTask(taskEditor.Task));
					}
					catch(Exception ex) 
					{
						RouterAdminHelper.ShowError(this, ex);
					}
				}
			}
		}

		private void DeleteTask(ITask task, bool deleteRunningTask)
		{
			Trace.LogEnter("FrmTaskManMain", "DeleteTask", "{0}", deleteRunningTask);
			try
			{
				// modify the selected task on the server
				m_manager.DeleteTask(TaskSerializer.SerializeTask(task), deleteRunningTask);
			}
			catch(Exception ex) 
			{
				RouterAdminHelper.ShowError(this, ex);
			}
		}

		private void MoveTaskToHigherPriority(ITask task)
		{
			Trace.LogEnter("FrmTaskManMain", "MoveTaskToHigherPriority");
			try
			{
				// modify the selected task on the server
				m_manager.MoveTaskToHigherPriority(TaskSerializer.SerializeTask(task));
			}
			catch(Exception ex) 
			{
				RouterAdminHelper.ShowError(this, ex);
			}
		}

		private void MoveTaskToLowerPriority(ITask task)
		{
			Trace.LogEnter("FrmTaskManMain", "MoveTaskToLowerPriority");
			try
			{
				// modify the selected task on the server
				m_manager.MoveTaskToLowerPriority(TaskSerializer.SerializeTask(task));
			}
			catch(Exception ex) 
			{
				RouterAdminHelper.ShowError(this, ex);
			}
		}

		/// <summary>
		/// Gathers the To, CC and BCC addresses of every EmailWarning task without duplicates,
		/// keeping the order in which they are first seen.
		/// </summary>
		private List<string> CollectEmailAddress()
		{
			Trace.LogEnter("FrmTaskManMain", "CollectEmailAddress");
			List<string> emailAddresses = new List<string>();

			foreach (ITask task in TaskSerializer.DeserializeTasks(m_manager.Tasks))
			{
				if (task.Action.ActionType == ActionType.EmailWarning)
				{
					// The as-cast relies on ActionType.EmailWarning always being paired with an
					// EmailWarningAction instance.
					EmailWarningAction action = task.Action as EmailWarningAction;

					foreach (string emailAddress in action.RecipientAddresses)
					{
						if(!emailAddresses.Contains(emailAddress))
							emailAddresses.Add(emailAddress);
					}

					foreach (string emailAddress in action.RecipientCCAddresses)
					{
						if(!emailAddresses.Contains(emailAddress))
							emailAddresses.Add(emailAddress);
					}

					foreach (string emailAddress in action.RecipientBCCAddresses)
					{
						if(!emailAddresses.Contains(emailAddress))
							emailAddresses.Add(emailAddress);
					}
				}
			}

			return emailAddresses;
		}

		private void TrayMenuItemClicked(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "TrayMenuItemClicked");
			
			// The sender is compared with the two tray menu items; clicks from any other sender
			// are ignored.
			if(sender.Equals(MNU_TRAY_SHOW))
				this.Show();
			else if (sender.Equals(MNU_TRAY_CLOSE))
				this.Close();
		}

		private void HelpMenuItemClicked(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "HelpMenuItemClicked");
		}

		private void menuItemTask_DropDownOpening(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "menuItemTask_DropDownOpening");
		}

		private void ctxTaskList_Opening(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "ctxTaskList_Opening");
			UpdateTaskMenuItemsState();
		}

		/// <summary>
		/// Restores the grid column widths, shows the Tasks group and starts polling. A telemetry
		/// initialization failure is only logged, so it cannot stop the form from loading.
		/// </summary>
		private void FrmTaskManMain_Load(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "FrmTaskManMain_Load");

			// Set the last column widths
			LocalPreferencesManager.I.loadGridColumnSettings(griTaskList);

			ShowGroup(chkbtnTasks);
			Text = RouterStrings.ApplicationName;
			timerPoll.Start();

			// Initialize analytics
			try
			{
				Trace.Log("Initializing application analytics");
				SEETelemetry.Initialize(TelemetryClientApp.ZentevikSpeechExecWorkflowManagerClient);
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		private void FrmTaskManMain_Paint(object sender, PaintEventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "FrmTaskManMain_Paint");
			// Only the first paint arms startTimer, which delays connecting until the window has
			// been drawn once; later paints do nothing.
			if (m_firstPaint)
			{
				m_firstPaint = false;
				startTimer.Enabled = true;
			}
		}

		private void FrmTaskManMain_VisibleChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "FrmTaskManMain_VisibleChanged");
			if (Visible)
			{
				SetupTrayIconContextMenu(false);
				// The first visibility change skips restoring WindowState and the taskbar entry,
				// because m_firstVisibleChangeOccured is set only at the end of this handler.
				if (m_firstVisibleChangeOccured)
				{
					WindowState = FormWindowState.Normal;
					ShowInTaskbar = true;
				}

				foreach (CheckBox chk in _dictMainGroupBoxes.Keys)
				{
					// If the group whose button is checked has been disabled, for example by
					// licensing, the form switches to the first enabled, unchecked group button.
					if (chk.Checked && !chk.Enabled)
					{
						foreach (CheckBox chk1 in _dictMainGroupBoxes.Keys)
						{
							if (!chk1.Checked && chk1.Enabled)
							{
								ShowGroup(chk1);
								break;
							}
						}
						break;
					}
				}
				Activate();
				Focus();
			}
			else
			{
				SetupTrayIconContextMenu(true);
			}

			m_firstVisibleChangeOccured = true;
		}

		/// <summary>
		/// Saves the grid column widths and preferences, turns off autorun, saves settings, shuts
		/// down the server connection and flushes telemetry. The close is never cancelled.
		/// </summary>
		private void FrmTaskManMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "FrmTaskManMain_FormClosing");

			// Store the last column widths
			LocalPreferencesManager.I.storeGridColumnSettings(griTaskList);
			LocalPreferencesManager.safeUpdatePreferences();

			Helper.RegistryHelper.I.SetAutoRun(false);

			Properties.Settings.Default.Save();

			m_connectServer.deinitializeInstance();

			SEETelemetry.FlushTelemetryInTaskSafe();
		}

		private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "trayIcon_MouseDoubleClick");
			this.Show();
		}
		#region Collapsable left side groupbox buttons

		private void rootCheckButtons_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "rootCheckButtons_Click");
			Controls.BlinkingCheckBox cb = sender as Controls.BlinkingCheckBox;
			if (cb == null) return;
			ShowGroup(cb);
			// Stops the blinking that LoadTasks starts when the task list changes while this group
			// is hidden.
			cb.Blinking = false;
		}

		#endregion

		/// <summary>
		/// Only needed during application start
		/// </summary>
		private void startTimer_Tick(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "startTimer_Tick");
			// Disabling the timer first makes this tick run only once, even though connecting can
			// take time.
			this.startTimer.Enabled = false;
			this.ConnectServer();

			if (_Connected)
			{
				TrackTelemetryEventIfActive();
			}
		}

		private static void TrackTelemetryEventIfActive()
		{
			Trace.LogEnterC("", "", "TrackTelemetryEventIfActive");

			try
			{
				if (SEETelemetry.IsActive)
				{
					SEETelemetry.TrackEvent(SEETelemetryConstants.SEETelemetryEvent_WorkflowManagerClientStarted);
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);
			}
		}

		private void ShowMessage(string message)
		{
			Trace.LogEnter("FrmTaskManMain", "ShowMessage", "{0}", message);
			// Invoke is synchronous, so a caller on a worker thread waits until the message box is
			// closed on the UI thread.
			if (InvokeRequired)
			{
				this.Invoke(new Common.EventHandling.TemplatedVoidDelegate<string>(this.ShowMessage),
				                  new object[] { message });
				return;
			}
			MessageBox.Show(message);
		}

		private void timerPollTick(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "timerPollTick");
			// The timer is stopped while the tick runs and restarted in finally, so ticks never
			// overlap and polling continues after a failure.
			timerPoll.Stop();
			

			try
			{
				if(m_settings != null && m_manager!= null)
				{
					long previousVersion = -1;

					//	Update License settings first
					long newLicenseVersion = RouterLicensing.LicenseStatusVersion;
					// Each section uses the same pattern. For example, if the last task version
					// seen is 5 and the server reports 7, the counter becomes 7; if LoadTasks then
					// throws, it goes back to 5 and the next tick retries.
					if(m_lastLicenseVersion < newLicenseVersion)
					{
						previousVersion = m_lastLicenseVersion;
						m_lastLicenseVersion = newLicenseVersion;
						try
						{
							UpdateLicenseSettings();	//update parameters based on new license status: SystemEdition, UI elements, etc...
							UpdateGroupsStateUI();		//maintain group state based on the new license status and SystemEdition
						}
						catch
						{
							m_lastLicenseVersion = previousVersion;
							throw;
						}

						// With no pending license request, the button is enabled. If a request
						// result exists and CanUIBeUpdated is true, the busy picture is hidden,
						// the button is enabled and the result is cleared. Otherwise the UI is
						// left unchanged.
						lock (m_licenseRequestLock)
						{
							if (m_licenseRequestResult == null)
							{
								btnApplyLicenseConfig.Enabled = true;
							}
							else if (m_licenseRequestResult.CanUIBeUpdated)
							{
								picApplyingLicenseSettings.Visible = false;
								btnApplyLicenseConfig.Enabled = true;
								m_licenseRequestResult = null;
							}
						}
					}

					bool dictPropXmlIsBeingApplied = false;

					// get new settings if version changed
					long newVersion = m_settings.SettingsVersion;
					if(m_lastSettingsVersion < newVersion)
					{
						previousVersion = m_lastSettingsVersion;
						m_lastSettingsVersion = newVersion;
						try
						{
							// A false result means a dictation-properties XML is being applied.
							// The task reload is then skipped, and because m_lastTasklistVersion
							// is unchanged, a later tick still sees the new version.
							dictPropXmlIsBeingApplied = !UpdateDictPropConfigSettingUI();
							UpdateLogSettingsUI();
							UpdateEmailSettingsUI();
							//maintain group state based on the server licensing status
							UpdateGroupsStateUI();
						}
						catch(Exception)
						{
							m_lastSettingsVersion = previousVersion;
							throw;
						}
					}

					 
					if (!dictPropXmlIsBeingApplied)
					{
						// get new tasks if version changed
						long newTaskListVersion = m_manager.TaskListVersion;
						if (m_lastTasklistVersion < newTaskListVersion)
						{
							previousVersion = m_lastTasklistVersion;
							m_lastTasklistVersion = newTaskListVersion;
							try
							{
								LoadTasks();
								UpdateUI();
							}
							catch(Exception)
							{
								m_lastTasklistVersion = previousVersion;
								throw;
							}
						}
					}

					// Clearing this flag after the first pass means the blink check in LoadTasks
					// is suppressed only for the initial load.
					if (m_firstServerRequest)
						m_firstServerRequest = false;
				}
			}
			catch (Exception ex)
			{
				Trace.LogError(ex);

				// Clearing both references makes the guard at the top of the tick skip all
				// refreshes until they are set again.
				m_manager = null;
				m_settings = null;

				lblConnectedTo.Text = string.Empty;

				RouterAdminHelper.ShowError(this, new Exception(String.Format(RouterStrings.ErrorRouterServerConnectionClosed,m_connectServer.ServerAddress)));
				ConnectServer();
			}
			finally
			{
				timerPoll.Start();
			}
		}

		private void btnStartStopExecution_Click(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmTaskManMain", "btnStartStopExecution_Click");
			// Requests the opposite of the executor's current state, so each click toggles between
			// start and stop.
			StartRouterManagerExecution(!m_manager.IsExecutorRunning);
		}
	}
}
