namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms {
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Windows.Forms;

    using ValdeZa.SpeechExec.Enterprise.RouterInterface;
    using Tasking = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
    using ValdeZa.SpeechExec.Shared;
    using ValdeZa.SpeechExec.UICommon.Controls;
    using ValdeZa.SpeechExec.UICommon.UIHelper;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
    using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Manager;

    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinToolbars;



    /// <summary>
    /// Ce formulaire permet de configurer les tâches de l'administration de WF SpeechExec Entreprise
    /// </summary>
    public partial class FrmTaskManMain : FrmBase {

        #region private methodes
        // Cette function permet de detecter le menu specifier par l'utilisateur
        private void TM_ToolClick(object sender, ToolClickEventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "TM_ToolClick");

            string toolkey = e.Tool.Key;
            // Tester le nombre de ligne selectionnee par l'utilisateur 
            int nbLine = griTaskList.Selected.Rows.Count;

            // File, help and create commands do not depend on the selection and return at once.
            if(toolkey == MNU_FILE_RESTORE) {
                ImportTasks();
                return;
            }
            if(toolkey == MNU_FILE_BACKUP) {
                ExportTasks();
                return;
            }
            if(toolkey == MNU_FILE_EXIT) {
                base.Close();
                return;
            }
            if(toolkey == MNU_HELP_CONTAINS) {
                DisplayHelp();
                return;
            }
            if(toolkey == MNU_HELP_ABOUT) {
                ShowAboutBox();
                return;
            }
            if(toolkey == MNU_TASK_CREATE) {
                AddNewTask();
                return;
            }
            if(toolkey == MNU_TASK_DELETE) {
                DeleteSelectedTasks();
                return;
            }
            // Edit, copy and reordering act only when exactly one row is selected; with none or
            // several selected the command is silently ignored.
            if(toolkey == MNU_TASK_EDIT && nbLine == 1) {
                Datasets.DSROUTING.TSKRow row = GetTSKRow(griTaskList.Selected.Rows[0]);
                if(null != row) {
                    Int64 taskID = row.TSK_ID;
                    // The task is looked up by the row's TSK_ID, so the grid row and m_tasks must
                    // stay in step.
                    Tasking.ITask task = m_tasks[taskID];
                    EditTask(task);
                    // The ID is stored after EditTask returns, so it records the last task that
                    // was edited, not one being edited.
                    _actualTaskID = taskID;
                }
            }
            if(toolkey == MNU_TASK_COPY && nbLine == 1) {
                Datasets.DSROUTING.TSKRow row = GetTSKRow(griTaskList.Selected.Rows[0]);
                if(null != row) {
                    Int64 taskID = row.TSK_ID;
                    AddCopyOfTask(taskID);
                    _actualTaskID = taskID;
                }
            }
            if(toolkey == MNU_TASK_MOVEDOWN && nbLine == 1) {
                Datasets.DSROUTING.TSKRow row = GetTSKRow(griTaskList.Selected.Rows[0]);
                if(null != row) {
                    Tasking.ITask task = m_tasks[row.TSK_ID];
                    MoveTaskToLowerPriority(task);
                }
            }
            if(toolkey == MNU_TASK_MOVEUP && nbLine == 1) {
                Datasets.DSROUTING.TSKRow row = GetTSKRow(griTaskList.Selected.Rows[0]);
                if(null != row) {
                    Tasking.ITask task = m_tasks[row.TSK_ID];
                    MoveTaskToHigherPriority(task);
                }
            }
            // Enable and disable work on the whole selection, so they do not need the single-line
            // check.
            if(toolkey == MNU_TASK_ENABLE) {
                SetSelectedTasksState(true);
            }

            if(toolkey == MNU_TASK_DISABLE) {
                SetSelectedTasksState(false);
            }
        }

        /// <summary>
        /// Sets the enabled attribute to all selected tasks to the desired value.
        /// </summary>
        /// <param name="toState">If set to <c>true</c> set to enabled, else to disabled</param>
        private void SetSelectedTasksState(bool toState) {
            Trace.LogEnter("FrmTaskManMain", "SetSelectedTasksState");

            // collect the list of the states to set and change the state first of all tasks
            List<Tasking.ITask> tasks = GetSelectedTasksWithState(!toState);

            // check if there is someting to update
            if((null != tasks) && (tasks.Count > 0)) {
                // show the progress form with 'marquee' progress and no cancel button
                using(FrmProgress form = new FrmProgress()) {
                    form.Text = RouterStrings.UpdatingTaskDefinitions;
                    form.IsProgressTextVisible = false;
                    form.IsProgressVisible = true;
                    form.IsProgressMarquee = true;
                    form.IsCancelVisible = false;

                    // The worker thread starts only once the dialog has painted, so the progress
                    // form has a handle before any Invoke from the worker; starting earlier could
                    // close or update a form that is not yet shown.
                    form.SecondPaint += (s, e) => {
                        TaskStateSetThreadParam param = new TaskStateSetThreadParam() { Tasks = tasks, State = toState, ProgressForm = form };

                        param.ProgressChanged += TaskStateSetThreadParam_ProgressChanged;
                        param.Finished += TaskStateSetThreadParam_Finished;

                        // A background thread does not keep the process alive if the application
                        // exits while updates are still running.
                        Thread thread = new Thread(SetTasksState) { Name = "WFMTasksStateSet", IsBackground = true };
                        thread.Start(param);
                    };

                    // ShowDialog blocks until the worker raises Finished, which closes this form;
                    // since cancel is hidden, the worker's final OnFinished is the only way this
                    // dialog ends.
                    form.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Sets the state of the tasks.
        /// </summary>
        /// <param name="param">The parameter passed by thread creator.</param>
        private void SetTasksState(object param) {
            Trace.LogEnter("FrmTaskManMain", "SetTasksState");

            // The parameter is always a TaskStateSetThreadParam, since SetSelectedTasksState is
            // the only caller that starts this thread.
            TaskStateSetThreadParam taskAndState = param as TaskStateSetThreadParam;

            if(null != taskAndState.Tasks) {
                for(int i = 0; i < taskAndState.Tasks.Count; i++) {
                    Tasking.ITask task = taskAndState.Tasks[i];

                    if(null != task) {
                        task.Enabled = taskAndState.State;

                        // A failing update is logged and the loop continues, so one bad task does
                        // not stop the rest; the in-memory Enabled flag has already changed even
                        // when the server update fails.
                        try {
                            m_manager.UpdateTaskExtended(Tasking.TaskSerializer.SerializeTask(task));
                        } catch(Exception err) {
                            Trace.LogError(err);
                        }

                        // Percentage is computed on the full list count, including null entries
                        // that are skipped; e.g. the 3rd of 4 tasks gives (3/4)*100 = 75. Skipped
                        // nulls report no progress, so the bar may jump.
                        int percentCompletion = (int)(((double)(i + 1) / taskAndState.Tasks.Count) * 100);
                        taskAndState.OnProgressChanged(new ProgressParams() { ProgressValue = percentCompletion, ProgressForm = taskAndState.ProgressForm });
                    }
                }
            }

            // Finished is raised even when Tasks is null or every update failed, because it is
            // what closes the modal progress dialog.
            taskAndState.OnFinished(new ProgressParams() { ProgressForm = taskAndState.ProgressForm });
        }

        /// <summary>
        /// Handles the function share progress feedback between working thread and progress form.
        /// </summary>
        /// <param name="progressParams">The progress parameters.</param>
        /// <remarks>Information communication work like this: setting-up particular param value from working thread invokes event; this function handles the event. The method than passes value
        /// to the progress form. On form side the value is than set to the progress propertty.</remarks>
        private void TaskStateSetThreadParam_ProgressChanged(FrmTaskManMain.ProgressParams progressParams) {
            Trace.LogEnter("FrmTaskManMain", "TaskStateSetThreadParam_ProgressChanged");

            if(progressParams.ProgressForm.InvokeRequired) {
                // Invoke is synchronous, so the worker waits until the UI thread has applied each
                // progress value before moving to the next task.
                progressParams.ProgressForm.Invoke(new Action<FrmTaskManMain.ProgressParams>(TaskStateSetThreadParam_ProgressChanged), progressParams);
            } else {
                progressParams.ProgressForm.ProgressValue = progressParams.ProgressValue;
            }
        }

        /// <summary>
        /// Handles the function closes progress window after finishing device movements setting.
        /// </summary>
        /// <param name="progressParams">The progress parameters.</param>
        /// <remarks>Information communication work like this: Working thread informs this function, it then checks whether the progress window is accessible from inconnectable thread, passes
        /// the form closing to proper thread and if at proper thread close it.</remarks>
        private void TaskStateSetThreadParam_Finished(FrmTaskManMain.ProgressParams progressParams) {
            Trace.LogEnter("FrmTaskManMain", "TaskStateSetThreadParam_Finished");

            if(progressParams.ProgressForm.InvokeRequired) {
                progressParams.ProgressForm.Invoke(new Action<FrmTaskManMain.ProgressParams>(TaskStateSetThreadParam_Finished), progressParams);
            } else {
                // Closing the form ends ShowDialog in SetSelectedTasksState, after which the using
                // block disposes the form.
                progressParams.ProgressForm.Close();
            }
        }

        /// <summary>
        /// Called before tool dropdown.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs"/> instance containing the event data.</param>
        private void TM_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "TM_BeforeToolDropdown");

            // Task menu items are refreshed just before the menu opens so their enabled state
            // matches the current selection.
            if (e.Tool.Key == MNU_TASK) {
                UpdateTaskMenuItemsState();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCreateTask control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCreateTask_Click(object sender, EventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "btnCreateTask_Click");

            AddNewTask();

        }
        private void btnEditTask_Click(object sender, EventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "btnEditTask_Click");

            // Tester le nombre de ligne selectionnee par l'utilisateur 
            int nbLine = griTaskList.Selected.Rows.Count;
            if(nbLine == 1) {
                Datasets.DSROUTING.TSKRow row = GetTSKRow(griTaskList.Selected.Rows[0]);
                if(null != row) {
                    Int64 taskID = row.TSK_ID;
                    Tasking.ITask task = m_tasks[taskID];
                    EditTask(task);
                    _actualTaskID = taskID;
                }
            }
        }
        private void btnDeleteTask_Click(object sender, EventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "btnDeleteTask_Click");

            DeleteSelectedTasks();
        }
        /// <summary>
        /// Handles the Click event of the btnShowHelpForConfigureDefaultDateTimeFormatting control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowHelpForConfigureDefaultDateTimeFormatting_Click(object sender, EventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "btnShowHelpForConfigureDefaultDateTimeFormatting_Click");
            Helper.Help.I.Show(Helper.HelpId.DefaultDateTimeFormatting);
        }

        /// <summary>
        /// Handles the Click event of the btnConfigureDefaultDateTimeFormatting control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnConfigureDefaultDateTimeFormatting_Click(object sender, EventArgs e) {
            Trace.LogEnter("FrmTaskManMain", "btnConfigureDefaultDateTimeFormatting_Click");

            try {
                DefaultDateTimeFormatConfigPerformer dtfcp = new DefaultDateTimeFormatConfigPerformer(Handle, m_settings);
                dtfcp.ShowDefaultDateTimeEditor();
            } catch(Exception exp) {
                // The helper's message is preferred; the generic text is used only when it returns
                // null or empty.
                string errMsg = string.IsNullOrEmpty(Helper.RouterAdminHelper.GetErrorMessage(exp)) ?
                    RouterStrings.ErrorNoDictPropConfigFile : Helper.RouterAdminHelper.GetErrorMessage(exp);
                errProvider.SetError(txtDictPropConfigFile, errMsg);
            }
        }

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed members are released only on explicit disposal, not from the finalizer path.
            if(disposing) {
                if(null != _controlAccessHelper) {
                    _controlAccessHelper.Dispose();
                }
                if(this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);

        }

        #endregion //private methodes
    }
}
