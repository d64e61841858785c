/*
 * Dialog for editing one routing task: the Load handler fills the action combo, then copies the
 * task's enabled flag, comment, action settings, source folders, conditions and schedule into the
 * controls. Source folders and conditions are edited as the FLD and CRI tables of m_dsTaskData,
 * which back the two grids. The action-type combo swaps which settings panel is shown and resizes
 * the form to fit. The OK handler checks the inputs first, then writes everything back into the
 * same task object and calls its Validate. Server capabilities decide whether the OR rule operator
 * is kept and whether the inherit-permissions option can be used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Manager;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Frequency;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Scheduling.Interval;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Serializing;
using ValdeZa.SpeechExec.UICommon.Controls;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using SpeechExec.Core.UI.WinForms.Dialogs;
using SpeechExec.Core.UI.WinForms.Forms;
using SpExec.Core.UI.Resources;
using Resources = SpExec.Core.UI.Resources.Strings;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    /// <summary>
    /// Modal editor for a single ITask. The task passed to the constructor is changed in place on
    /// OK, and the same object is returned by the Task property.
    /// </summary>
    public class FrmTaskEditor : FrmBase
    {
        /// <summary>
        /// Class name passed to the trace calls that take it as an explicit argument.
        /// </summary>
        private static readonly string CLASS_NAME = "FrmTaskEditor";
        /// <summary>
        /// Which of the two destination-folder layouts is applied, so the move-options group is
        /// shown or hidden and the hierarchy checkbox shifted only when the layout really changes.
        /// </summary>
        private enum CopyOrMoveTask{Copy, Move}

        /// <summary>
        /// Controls are created and laid out here, but task values only reach them in
        /// FrmTaskEditor_Load. _LastCopyOrMoveTask starts as Move because the designer never hides
        /// grpMoveActionOptions, which matches the Move layout.
        /// </summary>
        public FrmTaskEditor(ITask task, ISettingsManager settingsManager, RouterServerCapabilities serverCaps)
        {
            Trace.LogEnter("FrmTaskEditor", "FrmTaskEditor");
            InitializeComponent();
            InitializeLayout();
            m_task = task;
            _settingsManager = settingsManager;
            _serverCapabilities = serverCaps;
            _LastCopyOrMoveTask = CopyOrMoveTask.Move;
            HelpID = 2;
            // Sets the checkbox's default from server support; ObjectToControls later overwrites
            // its Checked state for an existing move action.
            initMoveTaskInheritFilePermissionsOfDestinationFolderCheckbox(serverCaps.MoveAction_IsInheritDestinationFolderPermissionsSupported);
        }

        /// <summary>
        /// When the server lacks support, the checkbox is disabled and unchecked, so a newly chosen
        /// move action is saved with false unless a loaded move action set it.
        /// </summary>
        private void initMoveTaskInheritFilePermissionsOfDestinationFolderCheckbox(bool moveAction_IsInheritDestinationFolderPermissionsSupported)
        {
           Trace.LogEnterC($"moveAction_IsInheritDestinationFolderPermissionsSupported: {moveAction_IsInheritDestinationFolderPermissionsSupported}", CLASS_NAME, "initMoveTaskInheritFilePermissionsOfDestinationFolderCheckbox");
           chkMoveTaskInheritFilePermissionsOfDestinationFolder.Enabled = moveAction_IsInheritDestinationFolderPermissionsSupported;
           chkMoveTaskInheritFilePermissionsOfDestinationFolder.Checked = moveAction_IsInheritDestinationFolderPermissionsSupported;
        }

        /// <summary>
        /// Runs after InitializeComponent has created the grid bands, so the bands can be looked up
        /// by table name.
        /// </summary>
        private void InitializeLayout()
        {
            Trace.LogEnter("FrmTaskEditor", "InitializeLayout");

            // The shared grid template is applied to both grids before the column settings below
            // are made.
            InitializeGridLayout(griCriteria);
            InitializeGridLayout(griSourceFolders);

            // CRITERIAS
            foreach (UltraGridColumn col in griCriteria.DisplayLayout.Bands[m_dsTaskData.CRI.TableName].Columns)
            {
                // Only the criteria text column is shown. The hidden columns still hold the
                // property id, operator and values that ControlsToObject reads from the data rows.
                if (col.Key == m_dsTaskData.CRI.CRI_CRITERIA_TEXTColumn.ColumnName)
                {
                    // ActivateOnly lets the cell take focus without editing, so conditions can
                    // only change through FrmCriteriaEditor.
                    col.CellActivation = Infragistics.Win.UltraWinGrid.Activation.ActivateOnly;
                    col.Header.VisiblePosition = 5;
                    col.Width = 425;
                }
                else
                    col.Hidden = true;
            }

            // SOURCE FOLDERS
            UltraGridColumn colFolderPath = griSourceFolders.DisplayLayout.Bands[m_dsTaskData.FLD.TableName].Columns[m_dsTaskData.FLD.FLD_PATHColumn.ColumnName];
            // The path cell always shows a button; clicking it raises ClickCellButton, which opens
            // the folder browser in EditSelectedSourceFolder.
            colFolderPath.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            colFolderPath.Header.VisiblePosition = 0;
            colFolderPath.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            colFolderPath.Width = 291;
            Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
            app.Image = Properties.Resources.ButtonBrowse;
            app.ImageHAlign = HAlign.Center;
            colFolderPath.CellButtonAppearance = app;

            // The recursive flag switches to edit on a single click instead of needing a separate
            // activation.
            griSourceFolders.DisplayLayout.Bands[m_dsTaskData.FLD.TableName].Columns[m_dsTaskData.FLD.FLD_RECURSIVEColumn.ColumnName].CellClickAction = CellClickAction.Edit;

            // Column captions come from the router string resources, keyed by the dataset column
            // names.
            RouterAdminHelper.SetGridDBColumnCaptions(griSourceFolders, RouterStrings.ResourceManager);
            RouterAdminHelper.SetGridDBColumnCaptions(griCriteria, RouterStrings.ResourceManager);

            // Rescales the info provider icon to 16x16 by converting it to a bitmap, resizing, and
            // building a new icon from the bitmap handle.
            Bitmap iconInfo = (Bitmap)infoProvider.Icon.ToBitmap();
            iconInfo = new Bitmap(iconInfo, new Size(16, 16));
            infoProvider.Icon = System.Drawing.Icon.FromHandle(iconInfo.GetHicon());

            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnBrowseForDestinationFolder);
            TemplateFormWrapper.I.InitLinkButtonAppearance(this.btnBrowseForAdditionalDestinationFolder);
        }

        /// <summary>
        /// Both grids share this template setup; per-grid column settings follow in
        /// InitializeLayout.
        /// </summary>
        private void InitializeGridLayout(ExecUltraGrid grid)
        {
            Trace.LogEnter("FrmTaskEditor", "InitializeGridLayout");
            GridTemplateHelper.I.CopyGridTemplateWithDenyingDelete(grid);
        }

        #region Properties

        /// <summary>
        /// Same instance as the constructor argument; after a successful OK it holds the edited
        /// values.
        /// </summary>
        public ITask Task => m_task;

        #endregion

        #region Methods

        /// <summary>
        /// Must run before ObjectToControls, because selecting an action index needs the items to
        /// exist.
        /// </summary>
        private void FillControls()
        {
            Trace.LogEnter("FrmTaskEditor", "FillControls");

            // ObjectToControls selects index ActionType + 1, so this list is expected to hold one
            // leading entry before the enum values.
            EnumValueCollection actionTypeValues = RouterAdminHelper.ListEnumValues(typeof(ActionType), true);
            cmbActionType.DataSource = actionTypeValues;
            cmbActionType.DisplayMember = "Text";
            cmbActionType.ValueMember = "Value";
        }

        /// <summary>
        /// Task to controls, run once on Load. Missing action or rule leaves defaults, and the
        /// tables are cleared when there is no rule.
        /// </summary>
        private void ObjectToControls()
        {
            Trace.LogEnter("FrmTaskEditor", "ObjectToControls");

            chkTaskEnabled.Checked = m_task.Enabled;
            txtComments.Text = m_task.Comment;

            //Task Action
            if (m_task.Action != null)
            {
                // The +1 skips the leading list entry: an action whose enum value is 2 selects
                // item 3.
                cmbActionType.SelectedIndex = (int)m_task.Action.ActionType + 1;

                switch (m_task.Action.ActionType)
                {
                    case ActionType.CopyDictation:
                        UpdateActionSettingsPanels(panActionSettingDestinationFolder);
                        txtDestinationFolder.Text = ((CopyAction)m_task.Action).DestFolderPath;
                        // The checkbox means "keep hierarchy", so it is the inverse of FlatCopy;
                        // the same inversion is applied when saving.
                        chkActionMaintainDirHierarchy.Checked = !((CopyAction)m_task.Action).FlatCopy;
                        break;
                    case ActionType.MoveDictation:
                        UpdateActionSettingsPanels(panActionSettingDestinationFolder);
                        var moveTask = (MoveAction)m_task.Action;
                        txtDestinationFolder.Text = moveTask.DestFolderPath;
                        chkActionMaintainDirHierarchy.Checked = !moveTask.FlatMove;

                        chkMoveTaskInheritFilePermissionsOfDestinationFolder.Checked = moveTask.InheritFilePermissionsOfDestinationFolder;

                        // Only the first additional folder is shown. A null or empty list gives an
                        // unchecked box and an empty path.
                        if (moveTask.AdditionalDestinationFolders == null || moveTask.AdditionalDestinationFolders.Count == 0)
                        {
                            chkCreateCopyOfDictations.Checked = false;
                            txtCopyBeforeMoveDestinationFolder.Text = string.Empty;
                        }
                        else
                        {
                            chkCreateCopyOfDictations.Checked = moveTask.AdditionalDestinationFolders[0].Enabled;
                            txtCopyBeforeMoveDestinationFolder.Text = moveTask.AdditionalDestinationFolders[0].DestinationFolderPath;
                        }

                        // Called directly because CheckedChanged does not fire when the box
                        // already had the value just set, which would leave the copy controls in
                        // the wrong enabled state.
                        SetCopyBeforeMoveControlsEnabledByCheckboxState();
                        break;
                    case ActionType.DeleteDictation:
                        UpdateActionSettingsPanels(panActionSettingDelete);
                        chkActionDeleteEmptySubfolders.Checked = ((DeleteAction)m_task.Action).DeleteEmptySubfolders;
                        break;
                    case ActionType.EmailWarning:
                        UpdateActionSettingsPanels(panActionSettingEmail);
                        chkActionMaintainDirHierarchy.Checked = false;

                        // A new mail settings form is created and filled from the action.
                        // ControlsToObject later reads the recipients, subject and body back from
                        // it, and btnOK_Click requires it with a non-null To.
                        m_frmMailSettings = new FrmMailSettings(_serverCapabilities);
                        var emailWarningTask = m_task.Action as EmailWarningAction;
                        m_frmMailSettings.InitControls(emailWarningTask, m_task, _serverCapabilities);
                        break;
                    default:
                        // Any other action, including MaintainCache, shows no settings panel.
                        UpdateActionSettingsPanels(null);
                        break;
                }
            }

            // Task Rules
            if (m_task.Rule != null)
            {
                // OR is kept only when the server supports it; otherwise And is used, and that
                // operator is written back to the task on OK.
                _ruleOperator = _serverCapabilities.IsOrOperatorSupported ? m_task.Rule.Operator : RuleOperator.And;
                m_dsTaskData.FillFolderTable(m_task.Rule.SourceFolders);
                m_dsTaskData.FillConditionTable(m_task.Rule.Conditions, TaskConditionHelper.GetFilterableGridColumns(), true, true, _ruleOperator);
            }
            else
            {
                // Without a rule both tables start empty and the operator falls back to And.
                _ruleOperator = RuleOperator.And;
                m_dsTaskData.FLD.Clear();
                m_dsTaskData.CRI.Clear();
            }

            // Task Schedule
            txtScheduleDescription.Text = RouterAdminHelper.GetScheduleText(m_task.Schedule);
            // Delete is offered only when both the daily frequency and the interval are set.
            btnDeleteSchedule.Enabled = m_task.Schedule.DailyFrequency != null && m_task.Schedule.ScheduleInterval != null;
        }

        /// <summary>
        /// Controls to task, called only from btnOK_Click after its own checks pass. The action is
        /// replaced by a new object built from the controls, not modified.
        /// </summary>
        private void ControlsToObject()
        {
            Trace.LogEnter("FrmTaskEditor", "ControlsToObject");

            //common
            m_task.Enabled = chkTaskEnabled.Checked;
            m_task.Comment = txtComments.Text;

            //task action
            if (cmbActionType.SelectedIndex == -1)
                return;

            ValueListItem item = cmbActionType.Items[cmbActionType.SelectedIndex];
            if (item == null)
                m_task.Action = null;
            else
            {
                // Each item's DataValue is an ExecId whose Id is the ActionType value.
                switch ((item.DataValue as ExecId).Id)
                {
                    case (int)ActionType.CopyDictation:
                        m_task.Action = new CopyAction(txtDestinationFolder.Text, !chkActionMaintainDirHierarchy.Checked);
                        break;
                    case (int)ActionType.MoveDictation:
                        // One additional folder entry is always written, even when unchecked; its
                        // enabled flag carries the checkbox, so the typed path survives for the
                        // next edit.
                        var additionalDestinationFolders = new List<AdditionalDestinationFolder>
                        {
                            new AdditionalDestinationFolder(chkCreateCopyOfDictations.Checked, txtCopyBeforeMoveDestinationFolder.Text)
                        };

                        m_task.Action = new MoveAction(txtDestinationFolder.Text, !chkActionMaintainDirHierarchy.Checked, additionalDestinationFolders, chkMoveTaskInheritFilePermissionsOfDestinationFolder.Checked);
                        break;
                    case (int)ActionType.DeleteDictation:
                        m_task.Action = new DeleteAction(chkActionDeleteEmptySubfolders.Checked);
                        break;
                    case (int)ActionType.MaintainCache:
                        m_task.Action = new MaintainCacheAction();
                        break;
                    case (int)ActionType.EmailWarning:
                        // The action is rebuilt from the mail settings form, then the form's body
                        // settings are merged into the task's extra JSON.
                        m_task.Action = new EmailWarningAction(m_frmMailSettings.To, m_frmMailSettings.Cc, m_frmMailSettings.Bcc, m_frmMailSettings.Subject, m_frmMailSettings.MailBody, string.Empty);
                        controlsToObjectForEmailWarningTask(ref m_task);
                        break;
                    default:
                        m_task.Action = null;
                        break;
                }
            }

            //task rule
            foreach (SourceFolder source in m_task.Rule.SourceFolders)
                m_task.Rule.RemoveSourceFolder(source);

            foreach (DSROUTING.FLDRow row in m_dsTaskData.FLD.Rows)
                m_task.Rule.AddSourceFolder(new SourceFolder(row.FLD_PATH, row.FLD_RECURSIVE));

            // Existing conditions are removed before the CRI rows are turned back into conditions
            // below.
            foreach (Condition cond in m_task.Rule.Conditions)
                m_task.Rule.RemoveCondition(cond);

            // A MaintainCache task keeps no conditions at all; its criteria group is disabled in
            // the action-type handler.
            if (!(m_task.Action is MaintainCacheAction))
            {
                foreach (DSROUTING.CRIRow row in m_dsTaskData.CRI.Rows)
                {
                    Condition cond = null;

                    // The encoded object value wins when it decodes to something; a null result
                    // falls back to the plain CRI_VALUE.
                    var value = TaskConditionHelper.FromBase64(row.CRI_OBJECT_VALUE);
                    cond = new Condition(row.CRI_PROPERTY_ID, (ConditionOperator)row.CRI_OPERATOR, value ?? (ICloneable)row.CRI_VALUE);
                    m_task.Rule.AddCondition(cond);
                }

                //only when email is used the email history has to be updated
                if (m_task.Action is EmailWarningAction)
                {
                    var strEmailConditions = string.Empty;
                    GridColumnCollection gridColumnCollection = TaskConditionHelper.GetFilterableGridColumns();

                    foreach (var condition in m_task.Rule.Conditions)
                    {
                        StringHelper.addPostfixIfNotEmpty(ref strEmailConditions, "\r\n");
                        strEmailConditions += TaskConditionHelper.GetConditionText(condition, gridColumnCollection);
                    }

                    var emailAction = m_task.Action as EmailWarningAction;
                    emailAction.TaskConditions = strEmailConditions;

                    // Failing to save the address history is logged only and does not stop the OK.
                    try
                    {
                        // To, Cc and Bcc addresses are gathered into one list for the history.
                        var mailList = new List<string>();

                        foreach (var mail in emailAction.RecipientAddresses)
                        {
                            mailList.Add(mail);
                        }

                        foreach (var mail in emailAction.RecipientCCAddresses)
                        {
                            mailList.Add(mail);
                        }

                        foreach (var mail in emailAction.RecipientBCCAddresses)
                        {
                            mailList.Add(mail);
                        }

                        EmailHistoryHelper.SaveEmailHistory(mailList);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }
                }
            }

            // Written last for every action type, including when the selection was cleared to
            // None.
            m_task.Rule.Operator = _ruleOperator;
        }

        /// <summary>
        /// Merges the mail body settings into the task's existing extra JSON rather than replacing
        /// it, so other data in that JSON is kept. With no existing JSON it starts from an empty
        /// wrapper. On any exception the error is logged and TaskExtraAsJSON keeps its old value,
        /// since it is assigned last.
        /// </summary>
        private void controlsToObjectForEmailWarningTask(ref ITask m_task)
        {
            Trace.LogEnterC("", CLASS_NAME, "controlsToObjectForEmailWarningTask");
            TaskExtraSerializer ser = new TaskExtraSerializer();
            TaskExtraInfoJSONWrapper wrapper = new TaskExtraInfoJSONWrapper();

            try
            {
                string strWrapperJSON = m_task?.TaskExtraAsJSON;
                if (!String.IsNullOrEmpty(strWrapperJSON))
                {
                    wrapper = ser.DeserializeFromJSONString(strWrapperJSON);
                }

                // When there are no body settings, the wrapper is serialized back unchanged.
                m_frmMailSettings.MailBodySettings?.WriteToTaskExtraInfo(ref wrapper);

                string strAfterJSON = ser.SerializeToJSONString(wrapper);
                m_task.TaskExtraAsJSON = strAfterJSON;
            }
            catch (Exception ex)
            {
                Trace.LogErrorC(ex, "controlsToObjectForEmailWarningTask");
            }
        }

        /// <summary>
        /// Resets the schedule to a default daily one and empties the description. Because
        /// btnOK_Click rejects an empty description, the task cannot be saved until a schedule is
        /// edited again.
        /// </summary>
        private void ClearSchedule()
        {
            Trace.LogEnter("FrmTaskEditor", "ClearSchedule");

            m_task.Schedule.ScheduleInterval = new DailySchedule();
            m_task.Schedule.ScheduleInterval.RecurranceInterval = 1;
            m_task.Schedule.ScheduleStartDate = DateTime.Now;
            m_task.Schedule.ScheduleEnd.EndDate = DateTime.Now;
            m_task.Schedule.ScheduleEnd.IsInfinite = true;
            // Hourly within a daily range: the start comes from today's midnight and the end from
            // one second before it (23:59:59 of the previous day).
            TimeRangeDailyFrequency freq = new TimeRangeDailyFrequency
            {
                FrequencyType = TimeRangeFrequencyType.Hour,
                Frequency = 1,
                RangeStartTime = RouterAdminHelper.TimeSpanFromTime(DateTime.Now.Date),
                RangeEndTime = RouterAdminHelper.TimeSpanFromTime(DateTime.Now.Date.AddSeconds(-1)),
            };

            m_task.Schedule.DailyFrequency = freq;

            txtScheduleDescription.Text = string.Empty;
            btnDeleteSchedule.Enabled = false;
        }

        /// <summary>
        /// Keeps at most one settings panel visible in grpAction and resizes the group, the bottom
        /// panel and the form by the height difference. Example: hiding an 80 px panel to show a
        /// 120 px one gives a delta of +40, so the group grows 40, the bottom panel moves down 40,
        /// and the form and its minimum height grow 40. Passing null shrinks everything by the
        /// hidden panel's height.
        /// </summary>
        private void UpdateActionSettingsPanels(Panel panelToShow)
        {
            Trace.LogEnter("FrmTaskEditor", "UpdateActionSettingsPanels");
            try
            {
                // searching for a visible choice
                this.SuspendLayout();
                Panel panelToHide = null;
                // Only panels directly inside grpAction are considered; the first visible one is
                // the panel being replaced.
                foreach (Control control in grpAction.Controls)
                    if (control is Panel && control.Visible)
                    {
                        // The early return still passes through finally, so ResumeLayout always
                        // pairs with SuspendLayout.
                        if (control.Equals(panelToShow))
                            return; // nothing to do, the requested panel is shown and visible
                        else
                        {
                            panelToHide = control as Panel;
                            panelToHide.Visible = false;    //hide the old panel
                            break;
                        }
                    }

                if (panelToShow != null)
                {
                    //calculate the delta height
                    int deltaHeight = panelToHide != null ? panelToShow.Height - panelToHide.Height : panelToShow.Height;

                    //show the new panel
                    grpAction.Height = grpAction.Height + deltaHeight;
                    panControlsBottom.Top = panControlsBottom.Top + deltaHeight;

                    // Height is limited by MinimumSize, so the minimum is lowered before shrinking
                    // and raised after growing: with delta -30 the minimum drops 30 first, then
                    // Height drops 30.
                    if (deltaHeight < 0)
                        MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + deltaHeight);   //adjust the min height. Necessary to do because the form can be only resized while growing

                    Height = Height + deltaHeight;

                    if (deltaHeight > 0)
                        MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + deltaHeight);   //adjust the min height. Necessary to do because the form can be only resized while growing

                    panelToShow.Visible = true;
                }
                else
                {
                    if (panelToHide != null)
                    {
                        //shrink the dialog to its original size
                        grpAction.Height = grpAction.Height - panelToHide.Height;
                        panControlsBottom.Top = panControlsBottom.Top - panelToHide.Height;
                        MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height - panelToHide.Height);   //adjust the min height
                        Height = Height - panelToHide.Height;
                    }
                }
            }
            finally
            {
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Shows the move-only group for Move and shifts the hierarchy checkbox by that group's
        /// height. The shift is relative, so calling it twice with the same value would move the
        /// checkbox twice; callers compare with _LastCopyOrMoveTask first.
        /// </summary>
        private void SetCopyMoveTaskUI(CopyOrMoveTask task)
        {
            Trace.LogEnter("FrmTaskEditor", "SetCopyMoveTaskUI");

            _LastCopyOrMoveTask = task;

            grpMoveActionOptions.Visible = task == CopyOrMoveTask.Move;

            if (task == CopyOrMoveTask.Copy)
                chkActionMaintainDirHierarchy.Location = new Point(chkActionMaintainDirHierarchy.Location.X, chkActionMaintainDirHierarchy.Location.Y - grpMoveActionOptions.Height);
            else
                chkActionMaintainDirHierarchy.Location = new Point(chkActionMaintainDirHierarchy.Location.X, chkActionMaintainDirHierarchy.Location.Y + grpMoveActionOptions.Height);
        }

        /// <summary>
        /// The row is taken from a single selected cell, then a single selected row, then the
        /// active cell. The chosen folder gets a trailing backslash. The system directory is
        /// dropped silently (case-insensitive), a root folder is warned about but still accepted,
        /// another row's path is rejected, and choosing the row's own path changes nothing.
        /// </summary>
        private void EditSelectedSourceFolder()
        {
            Trace.LogEnter("FrmTaskEditor", "EditSelectedSourceFolder");

            DataRowView drv = null;

            if (griSourceFolders.Selected.Cells.Count == 1)
                drv = griSourceFolders.Selected.Cells[0].Row.ListObject as DataRowView;
            else if (griSourceFolders.Selected.Rows.Count == 1)
                drv = griSourceFolders.Selected.Rows[0].ListObject as DataRowView;
            else if (griSourceFolders.ActiveCell != null)
                drv = griSourceFolders.ActiveCell.Row.ListObject as DataRowView;

            if (drv == null)
                return;

            DSROUTING.FLDRow row = drv.Row as DSROUTING.FLDRow;
            if (row == null)
                return;

            using (FolderSelectDialog dlg = FolderDialogHelper.getFolderBrowserdialog())
            {
                dlg.InitialDirectory = row.FLD_PATH;

                if (dlg.ShowDialog(this))
                {
                    string path = DirectoryHelper.addMissingBackslash(dlg.SelectedPath);
                    DSROUTING.FLDRow prevExistedRow = m_dsTaskData.FLD.FindByFLD_PATH(path);

                    // ignore this folder
                    if (DirectoryHelper.addMissingBackslash(Environment.SystemDirectory.ToLower()) == path.ToLower())
                        return;

                    if (prevExistedRow == null)
                    {
                        if (path == Path.GetPathRoot(path))
                            MessageBox.Show(this, RouterStrings.WarningAddRootFolder, CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // When the path cell is active, the value is written through the grid so
                        // its update events run; otherwise it goes straight into the data row.
                        if (griSourceFolders.ActiveCell != null && griSourceFolders.ActiveCell.Column.Key == m_dsTaskData.FLD.FLD_PATHColumn.ColumnName)
                            griSourceFolders.ActiveCell.Value = path;
                        else
                            row.FLD_PATH = path;
                    }
                    else if (prevExistedRow != row)
                        MessageBox.Show(this, RouterStrings.ErrorExistingSourceFolder, Resources.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Commits any pending cell edit, then reuses an existing row with an empty path instead of
        /// adding another. Only when none exists is a new row added, which AfterRowInsert then
        /// initialises.
        /// </summary>
        private void AddNewSourceFolder()
        {
            Trace.LogEnter("FrmTaskEditor", "AddNewSourceFolder");
            griSourceFolders.PerformAction(UltraGridAction.ExitEditMode);
            foreach (UltraGridRow row in griSourceFolders.Rows)
            {
                DataRowView drv = row.ListObject as DataRowView;
                if (drv != null)
                {
                    DSROUTING.FLDRow folderRow = drv.Row as DSROUTING.FLDRow;
                    if (folderRow != null && folderRow.FLD_PATH == string.Empty)	//there is an existing empty folder
                    {
                        row.Cells[m_dsTaskData.FLD.FLD_PATHColumn.ColumnName].Activate();
                        griSourceFolders.PerformAction(UltraGridAction.EnterEditMode);
                        return;
                    }
                }
            }

            griSourceFolders.DisplayLayout.Bands[m_dsTaskData.FLD.TableName].AddNew();
        }

        /// <summary>
        /// Only selected rows are removed; the confirmation prompt is turned off in
        /// BeforeRowsDeleted.
        /// </summary>
        private void RemoveSelectedSourceFolders()
        {
            Trace.LogEnter("FrmTaskEditor", "RemoveSelectedSourceFolders");

            if (griSourceFolders.Selected.Rows.Count > 0)
                griSourceFolders.DeleteSelectedRows();
        }

        #endregion

        #region Events

        /// <summary>
        /// Fills the combo before copying task values, since selecting an action needs the items.
        /// </summary>
        private void FrmTaskEditor_Load(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "FrmTaskEditor_Load");
            FillControls();
            ObjectToControls();

            // A task without an action leaves nothing selected, so the first item is chosen.
            if (cmbActionType.SelectedIndex < 0)
                cmbActionType.SelectedIndex = 0;
        }

        /// <summary>
        /// Remove needs at least one selected row and Edit exactly one; selected cells alone do not
        /// enable Edit here.
        /// </summary>
        private void ctxRules_Opening(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "ctxRules_Opening");

            int selectedRowCount = griSourceFolders.Selected.Rows.Count;

            MNU_FOLDER_REMOVE.Enabled = selectedRowCount > 0;
            MNU_FOLDER_EDIT.Enabled = selectedRowCount == 1;
        }

        private void sourceFolderMenuItemClicked(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "sourceFolderMenuItemClicked");

            if (sender.Equals(MNU_FOLDER_ADD))
                AddNewSourceFolder();
            else if (sender.Equals(MNU_FOLDER_EDIT))
                EditSelectedSourceFolder();
            else if (sender.Equals(MNU_FOLDER_REMOVE))
                RemoveSelectedSourceFolders();
        }

        /// <summary>
        /// Swaps the settings panel, enables or disables the criteria group, and shows an
        /// explanation beside the combo through infoProvider. Any earlier validation markers in
        /// errProvider are cleared on each change.
        /// </summary>
        private void cmbActionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "cmbActionType_SelectedIndexChanged");

            if (cmbActionType.SelectedIndex == -1)
                return;

            ValueListItem item = cmbActionType.Items[cmbActionType.SelectedIndex];
            if (item == null)
                return;

            ExecId newValue = item.DataValue as ExecId;
            errProvider.Clear();

            switch (newValue.Id)
            {
                case (int)ActionType.CopyDictation:
                    // The layout switch runs only on a real change from Move to Copy, because
                    // SetCopyMoveTaskUI shifts controls relative to their current position.
                    if (_LastCopyOrMoveTask != CopyOrMoveTask.Copy)
                        SetCopyMoveTaskUI(CopyOrMoveTask.Copy);

                    UpdateActionSettingsPanels(panActionSettingDestinationFolder);
                    grpCriteria.Enabled = true;
                    string message = RouterStrings.InfoActionTypeCopy;
                    // If the text has a {0} placeholder, it is filled with the hierarchy checkbox
                    // caption.
                    infoProvider.SetError(cmbActionType, message.Contains("{0}") ? string.Format(message, chkActionMaintainDirHierarchy.Text) : message);
                    break;
                case (int)ActionType.MoveDictation:
                    if (_LastCopyOrMoveTask != CopyOrMoveTask.Move)
                        SetCopyMoveTaskUI(CopyOrMoveTask.Move);

                    UpdateActionSettingsPanels(panActionSettingDestinationFolder);
                    grpCriteria.Enabled = true;
                    message = RouterStrings.InfoActionTypeMove;
                    infoProvider.SetError(cmbActionType, message.Contains("{0}") ? string.Format(message, chkActionMaintainDirHierarchy.Text) : message);
                    break;
                case (int)ActionType.DeleteDictation:
                    UpdateActionSettingsPanels(panActionSettingDelete);
                    grpCriteria.Enabled = true;
                    infoProvider.SetError(cmbActionType, RouterStrings.InfoActionTypeDelete);
                    break;
                case (int)ActionType.MaintainCache:
                    UpdateActionSettingsPanels(null);
                    // Criteria are disabled for MaintainCache, matching ControlsToObject, which
                    // saves no conditions for it.
                    grpCriteria.Enabled = false;
                    infoProvider.SetError(cmbActionType, RouterStrings.InfoActionTypeMaintainCache);
                    break;
                case (int)ActionType.EmailWarning:
                    UpdateActionSettingsPanels(panActionSettingEmail);
                    grpCriteria.Enabled = true;
                    infoProvider.SetError(cmbActionType, RouterStrings.InfoActionTypeEmailWarning);
                    break;
                default:
                    UpdateActionSettingsPanels(null);
                    grpCriteria.Enabled = true;
                    infoProvider.SetError(cmbActionType, RouterStrings.InfoActionTypeNone);
                    break;
            }
        }

        /// <summary>
        /// Raised by the browse button inside a path cell.
        /// </summary>
        private void griSourceFolders_ClickCellButton(object sender, CellEventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "griSourceFolders_ClickCellButton");

            EditSelectedSourceFolder();
        }

        private void griSourceFolders_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "griSourceFolders_AfterSelectChange");

            btnDeleteSourceFolder.Enabled = griSourceFolders.Selected.Rows.Count > 0;
        }

        private void griSourceFolders_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "griSourceFolders_BeforeRowsDeleted");

            e.DisplayPromptMsg = false;
        }

        /// <summary>
        /// Compares the new path with a trailing backslash added, so "D:\In" and "D:\In\" count as
        /// the same folder. A duplicate of another row cancels the edit, silently when the value is
        /// empty. The root warning is skipped for values of two characters or fewer, so a bare
        /// drive such as "C:" gives no warning.
        /// </summary>
        private void griSourceFolders_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "griSourceFolders_BeforeCellUpdate");

            if (e.Cell.Column.Key == m_dsTaskData.FLD.FLD_PATHColumn.ColumnName)
            {
                string newPathValue = e.NewValue.ToString() != String.Empty ? DirectoryHelper.addMissingBackslash(e.NewValue.ToString()) : String.Empty;
                // Only a value that differs from the current one after normalising is checked.
                if (e.NewValue != e.Cell.Value && newPathValue != e.Cell.Value.ToString())  // only handle new source folder cases!
                {
                    if (m_dsTaskData.FLD.FindByFLD_PATH(newPathValue) != null)
                    {
                        e.Cancel = true;
                        if (newPathValue != String.Empty)
                            MessageBox.Show(this, RouterStrings.ErrorExistingSourceFolder, Resources.ERROR_GENERIC_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (newPathValue.Length > 2 && newPathValue == Path.GetPathRoot(newPathValue)) // ignore this warning if only 2 characters
                        MessageBox.Show(this, RouterStrings.WarningAddRootFolder, CommonStrings.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Saves the normalised path into the row and clears the error marker set by btnOK_Click
        /// once the path passes the UNC check.
        /// </summary>
        private void griSourceFolders_AfterCellUpdate(object sender, CellEventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "griSourceFolders_AfterCellUpdate");

            if (e.Cell.Column.Key == m_dsTaskData.FLD.FLD_PATHColumn.ColumnName)
            {
                DataRowView drv = e.Cell.Row.ListObject as DataRowView;
                if (drv == null)
                    return;

                DSROUTING.FLDRow row = drv.Row as DSROUTING.FLDRow;
                if (row == null)
                    return;

                if (row.FLD_PATH != String.Empty)
                {
                    row.FLD_PATH = DirectoryHelper.addMissingBackslash(row.FLD_PATH);
                    if (row.HasErrors && DirectoryHelper.validateUNCPath(row.FLD_PATH))
                        row.ClearErrors();
                }
            }
        }

        /// <summary>
        /// A new row starts with an empty path and recursive on, and its path cell goes straight
        /// into edit mode.
        /// </summary>
        private void griSourceFolders_AfterRowInsert(object sender, RowEventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "griSourceFolders_AfterRowInsert");

            DataRowView drv = e.Row.ListObject as DataRowView;
            if (drv == null)
                return;

            DSROUTING.FLDRow row = drv.Row as DSROUTING.FLDRow;

            if (row == null)
                return;

            row.FLD_PATH = String.Empty;
            row.FLD_RECURSIVE = true;
            e.Row.Cells[m_dsTaskData.FLD.FLD_PATHColumn.ColumnName].Activate();
            griSourceFolders.PerformAction(UltraGridAction.EnterEditMode);
        }

        /// <summary>
        /// The textbox is read-only, so this dialog is the only way to set the path; the text
        /// changes only when the dialog is confirmed.
        /// </summary>
        private void btnBrowseForDestinationFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnBrowseForDestinationFolder_Click");

            DestinationPathManager dpm = new DestinationPathManager(this.Handle, _settingsManager, txtDestinationFolder.Text);
            if (dpm.ShowDestinationPathEditor())
                txtDestinationFolder.Text = dpm.SelectedDestinationPath;
        }

        /// <summary>
        /// Same flow as the main destination, for the copy-before-move folder.
        /// </summary>
        private void btnBrowseForCopyBeforeMoveDestinationFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnBrowseForCopyBeforeMoveDestinationFolder_Click");

            DestinationPathManager dpm = new DestinationPathManager(this.Handle, _settingsManager, txtCopyBeforeMoveDestinationFolder.Text);
            if (dpm.ShowDestinationPathEditor())
                txtCopyBeforeMoveDestinationFolder.Text = dpm.SelectedDestinationPath;
        }

        /// <summary>
        /// The schedule editor works on the task's own schedule object; on OK the description is
        /// refreshed and delete is enabled.
        /// </summary>
        private void btnEditSchedule_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnEditSchedule_Click");
            using (FrmScheduleEditor editor = new FrmScheduleEditor(m_task.Schedule))
                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    btnDeleteSchedule.Enabled = true;
                    txtScheduleDescription.Text = editor.ScheduleText;
                }
        }

        private void btnDeleteSchedule_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnDeleteSchedule_Click");
            ClearSchedule();
        }

        private void btnAddSourceFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnAddSourceFolder_Click");
            AddNewSourceFolder();
        }

        private void btnDeleteSourceFolder_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnDeleteSourceFolder_Click");
            RemoveSelectedSourceFolders();
        }

        /// <summary>
        /// The editor gets the current conditions and the working operator. On OK the CRI table is
        /// refilled and the operator stored; both reach the task only when this dialog is
        /// confirmed.
        /// </summary>
        private void btnEditCriteria_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnEditCriteria_Click");
            using (FrmCriteriaEditor editor = new FrmCriteriaEditor(_serverCapabilities, _ruleOperator))
            {
                editor.SelectableColumns = TaskConditionHelper.GetFilterableGridColumns();
                editor.Conditions = m_dsTaskData.Conditions;

                if (editor.ShowDialog(this) == DialogResult.OK)
                {
                    _ruleOperator = editor.RuleOperator;
                    m_dsTaskData.FillConditionTable(editor.Conditions, editor.SelectableColumns, true, true, _ruleOperator);
                }
            }
        }

        /// <summary>
        /// btnOK has DialogResult OK, so the form closes unless the catch resets it to None. All
        /// checks run and mark their controls before one exception with an empty message is thrown;
        /// that exception only keeps the dialog open without a message box. ControlsToObject runs
        /// before m_task.Validate, so if Validate throws, the task has already been changed and its
        /// error is shown.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnOK_Click");

            {
                try
                {
                    errProvider.Clear();
                    bool errorFound = false;

                    //check if schedule is set
                    if (txtScheduleDescription.Text == String.Empty)
                    {
                        errProvider.SetError(txtScheduleDescription, RouterStrings.ErrorTaskNoSchedule);
                        errProvider.SetIconAlignment(txtScheduleDescription, ErrorIconAlignment.BottomRight);
                        errorFound = true;
                    }

                    //check if action type is set
                    if (cmbActionType.Text == RouterStrings.EnumValueNone)
                    {
                        errProvider.SetError(cmbActionType, RouterStrings.ErrorTaskNoAction);
                        infoProvider.Clear();
                        errorFound = true;
                    }

                    //check if there is no source folder defined for the actions where it is required
                    if (m_dsTaskData.FLD.Rows.Count == 0)
                    {
                        errProvider.SetError(griSourceFolders, RouterStrings.ErrorTaskNoSourceFolder);
                        errProvider.SetIconAlignment(griSourceFolders, ErrorIconAlignment.BottomRight);
                        errorFound = true;
                    }
                    else
                    {
                        //check the paths validity
                        foreach (DSROUTING.FLDRow r in m_dsTaskData.FLD.Rows)
                            if (!DirectoryHelper.validateUNCPath(r.FLD_PATH))
                            {
                                r.SetColumnError(m_dsTaskData.FLD.FLD_PATHColumn.ColumnName, RouterStrings.ErrorInvalidSourceFolder);
                                errorFound = true;
                            }
                            else
                                r.ClearErrors();
                    }

                    // Load always leaves an item selected, so the index is not -1 here.
                    ExecId newActionType = cmbActionType.Items[cmbActionType.SelectedIndex].DataValue as ExecId;

                    // Visible is false whenever the destination panel is hidden, so this check
                    // applies only to copy and move.
                    if (CheckDestinationFolderPathErrorFound(txtDestinationFolder, newActionType))
                        errorFound = true;

                    // The extra folder is checked only when copying is on; for Copy the move
                    // options group is hidden, so the check is skipped.
                    if ((chkCreateCopyOfDictations.Checked) && CheckDestinationFolderPathErrorFound(txtCopyBeforeMoveDestinationFolder, newActionType))
                        errorFound = true;

                    if (newActionType.Id == (int)ActionType.EmailWarning)
                    {
                        // Mail requires the settings form to have been created and given a To
                        // value.
                        if (m_frmMailSettings == null || (m_frmMailSettings != null && m_frmMailSettings.To == null))
                        {
                            errProvider.SetError(btnConfigureMailSettings, RouterStrings.ErrorTaskNoEmailSettings);
                            errorFound = true;
                        }
                    }

                    // The empty message tells the catch to keep the dialog open without a message
                    // box.
                    if (errorFound)
                        throw new Exception(String.Empty);

                    ControlsToObject();
                    m_task.Validate();
                }
                catch (Exception exc)
                {
                    DialogResult = DialogResult.None;
                    if (RouterAdminHelper.GetErrorMessage(exc) != string.Empty)
                        RouterAdminHelper.ShowError(this, exc);
                }
            }
        }

        /// <summary>
        /// Returns true at the first problem and marks the textbox. Checks, in order: empty path;
        /// same folder as any source; inside a recursive source. Example: a recursive source
        /// "D:\In\" and destination "d:\in\out" match as a lower-case prefix and are rejected; a
        /// non-recursive source allows it. Blank source paths skip the prefix test.
        /// </summary>
        private bool CheckDestinationFolderPathErrorFound(UltraTextEditor destinationFolderTextbox, ExecId id)
        {
            if (destinationFolderTextbox.Visible && id.Id != (int)ActionType.EmailWarning)
            {
                //there is a missing destination folder path
                if (String.IsNullOrEmpty(destinationFolderTextbox.Text))
                {
                    errProvider.SetError(destinationFolderTextbox, RouterStrings.ErrorInvalidDestinationFolder);
                    return true;
                }

                //check if there is any logical error related to the source & destination folder
                foreach (DSROUTING.FLDRow r in m_dsTaskData.FLD.Rows)
                {
                    //Source and destination can't be the same
                    if (DirectoryHelper.dirCompareByPath(destinationFolderTextbox.Text, r.FLD_PATH))
                    {
                        errProvider.SetError(destinationFolderTextbox, RouterStrings.ErrorTaskSameSourceAndDestinationFolder);
                        return true;
                    }

                    //Source (with subdirectories) can't be the parent of the destination
                    if (r.FLD_RECURSIVE && !string.IsNullOrEmpty(r.FLD_PATH.Trim()) && destinationFolderTextbox.Text.ToLower().StartsWith(r.FLD_PATH.ToLower()))
                    {
                        errProvider.SetError(destinationFolderTextbox, RouterStrings.ErrorTaskInvalidSourceAndDestinationFolder);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The form is created once and kept, so its values persist between openings and are read
        /// in ControlsToObject.
        /// </summary>
        private void btnMailSettings_Click(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmTaskEditor", "btnMailSettings_Click");

            if (m_frmMailSettings == null)
                m_frmMailSettings = new FrmMailSettings(_serverCapabilities);

            m_frmMailSettings.ShowDialog(this);
        }

        #endregion

        #region Private Variables

        private ITask m_task;
        /// <summary>
        /// Null until an email task is loaded or the mail settings button is used.
        /// </summary>
        private FrmMailSettings m_frmMailSettings;
        private ISettingsManager _settingsManager;
        private RouterServerCapabilities _serverCapabilities;
        /// <summary>
        /// Working operator for conditions, changed by the criteria editor and written to the rule
        /// on OK.
        /// </summary>
        private RuleOperator _ruleOperator;
        /// <summary>
        /// Layout state checked before calling SetCopyMoveTaskUI.
        /// </summary>
        private CopyOrMoveTask _LastCopyOrMoveTask;

        #endregion

        #region WinForm Controls

        /// <summary>
        /// Owns the two error providers and disposes them in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Infragistics.Win.Misc.UltraButton btnHelp;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOK;
        private Infragistics.Win.Misc.UltraGroupBox grpSchedule;
        private Infragistics.Win.Misc.UltraGroupBox grpSourceFolders;
        private Infragistics.Win.Misc.UltraGroupBox grpAction;
        private Infragistics.Win.Misc.UltraGroupBox grpMiscellaneous;
        private Infragistics.Win.Misc.UltraButton btnDeleteSchedule;
        private Infragistics.Win.Misc.UltraButton btnEditSchedule;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtScheduleDescription;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbActionType;
        private Infragistics.Win.Misc.UltraButton btnBrowseForDestinationFolder;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDestinationFolder;
        private Infragistics.Win.Misc.UltraLabel lblDestinationFolder;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkTaskEnabled;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtComments;
        private Infragistics.Win.Misc.UltraLabel lblComments;
        /// <summary>
        /// Working dataset: the FLD table feeds the source-folder grid and the CRI table the
        /// criteria grid. It reaches the task only through ControlsToObject.
        /// </summary>
        private Datasets.DSROUTING m_dsTaskData;
        private Infragistics.Win.Misc.UltraButton btnDeleteSourceFolder;
        private Infragistics.Win.Misc.UltraButton btnAddSourceFolder;
        private Infragistics.Win.Misc.UltraLabel lblActionType;
        private ExecUltraGrid griSourceFolders;
        private Infragistics.Win.Misc.UltraGroupBox grpCriteria;
        private ExecUltraGrid griCriteria;
        private Infragistics.Win.Misc.UltraButton btnEditCriteria;
        private Infragistics.Win.IGControls.IGMenuItem MNU_FOLDER_ADD;
        private Infragistics.Win.IGControls.IGMenuItem MNU_FOLDER_EDIT;
        private Infragistics.Win.IGControls.IGMenuItem MNU_FOLDER_REMOVE;
        private ErrorProvider errProvider;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkActionMaintainDirHierarchy;
        private ErrorProvider infoProvider;
        private Infragistics.Win.Misc.UltraButton btnConfigureMailSettings;
        private Panel panActionSettingDestinationFolder;
        private Panel panActionSettingEmail;
        private Panel panControlsBottom;
        private Infragistics.Win.IGControls.IGContextMenu ctxRules;
        private Panel panActionSettingDelete;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkActionDeleteEmptySubfolders;
        private Infragistics.Win.Misc.UltraLabel lblAdditionalDestinationFolder;
        private Infragistics.Win.Misc.UltraButton btnBrowseForAdditionalDestinationFolder;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCopyBeforeMoveDestinationFolder;
        private Infragistics.Win.Misc.UltraGroupBox grpMoveActionOptions;
        private CheckBox chkCreateCopyOfDictations;
        private CheckBox chkMoveTaskInheritFilePermissionsOfDestinationFolder;

        /// <summary>
        /// Designer setup of the controls, resources and event wiring. The combo's SelectionChanged
        /// goes to cmbActionType_SelectedIndexChanged and the context menu's Popup to
        /// ctxRules_Opening.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTaskEditor));
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("FLD", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FLD_PATH");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FLD_RECURSIVE");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("CRI", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_PROPERTY_ID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_PROPERTY_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_OPERATOR");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_OPERATOR_NAME");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_VALUE");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_CRITERIA_TEXT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CRI_OBJECT_VALUE");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            btnHelp = new Infragistics.Win.Misc.UltraButton();
            btnCancel = new Infragistics.Win.Misc.UltraButton();
            btnOK = new Infragistics.Win.Misc.UltraButton();
            grpSchedule = new Infragistics.Win.Misc.UltraGroupBox();
            txtScheduleDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            btnDeleteSchedule = new Infragistics.Win.Misc.UltraButton();
            btnEditSchedule = new Infragistics.Win.Misc.UltraButton();
            grpSourceFolders = new Infragistics.Win.Misc.UltraGroupBox();
            griSourceFolders = new ExecUltraGrid();
            ctxRules = new Infragistics.Win.IGControls.IGContextMenu();
            MNU_FOLDER_ADD = new Infragistics.Win.IGControls.IGMenuItem();
            MNU_FOLDER_EDIT = new Infragistics.Win.IGControls.IGMenuItem();
            MNU_FOLDER_REMOVE = new Infragistics.Win.IGControls.IGMenuItem();
            m_dsTaskData = new Datasets.DSROUTING();
            btnDeleteSourceFolder = new Infragistics.Win.Misc.UltraButton();
            btnAddSourceFolder = new Infragistics.Win.Misc.UltraButton();
            grpAction = new Infragistics.Win.Misc.UltraGroupBox();
            lblActionType = new Infragistics.Win.Misc.UltraLabel();
            cmbActionType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            panActionSettingDestinationFolder = new Panel();
            grpMoveActionOptions = new Infragistics.Win.Misc.UltraGroupBox();
            chkMoveTaskInheritFilePermissionsOfDestinationFolder = new CheckBox();
            chkCreateCopyOfDictations = new CheckBox();
            lblAdditionalDestinationFolder = new Infragistics.Win.Misc.UltraLabel();
            btnBrowseForAdditionalDestinationFolder = new Infragistics.Win.Misc.UltraButton();
            txtCopyBeforeMoveDestinationFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            chkActionMaintainDirHierarchy = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            lblDestinationFolder = new Infragistics.Win.Misc.UltraLabel();
            btnBrowseForDestinationFolder = new Infragistics.Win.Misc.UltraButton();
            txtDestinationFolder = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            panActionSettingDelete = new Panel();
            chkActionDeleteEmptySubfolders = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            panActionSettingEmail = new Panel();
            btnConfigureMailSettings = new Infragistics.Win.Misc.UltraButton();
            grpMiscellaneous = new Infragistics.Win.Misc.UltraGroupBox();
            chkTaskEnabled = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            txtComments = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            lblComments = new Infragistics.Win.Misc.UltraLabel();
            grpCriteria = new Infragistics.Win.Misc.UltraGroupBox();
            griCriteria = new ExecUltraGrid();
            btnEditCriteria = new Infragistics.Win.Misc.UltraButton();
            errProvider = new ErrorProvider(this.components);
            infoProvider = new ErrorProvider(this.components);
            panControlsBottom = new Panel();
            ((System.ComponentModel.ISupportInitialize)grpSchedule).BeginInit();
            grpSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtScheduleDescription).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpSourceFolders).BeginInit();
            grpSourceFolders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)griSourceFolders).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_dsTaskData).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpAction).BeginInit();
            grpAction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cmbActionType).BeginInit();
            panActionSettingDestinationFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grpMoveActionOptions).BeginInit();
            grpMoveActionOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtCopyBeforeMoveDestinationFolder).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkActionMaintainDirHierarchy).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDestinationFolder).BeginInit();
            panActionSettingDelete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkActionDeleteEmptySubfolders).BeginInit();
            panActionSettingEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grpMiscellaneous).BeginInit();
            grpMiscellaneous.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkTaskEnabled).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtComments).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpCriteria).BeginInit();
            grpCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)griCriteria).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)infoProvider).BeginInit();
            panControlsBottom.SuspendLayout();
            SuspendLayout();
            //
            // btnHelp
            //
            resources.ApplyResources(btnHelp, "btnHelp");
            appearance.BackColor = Color.Transparent;
            btnHelp.Appearance = appearance;
            btnHelp.Name = "btnHelp";
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            appearance2.BackColor = Color.Transparent;
            btnCancel.Appearance = appearance2;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            //
            // btnOK
            //
            resources.ApplyResources(btnOK, "btnOK");
            appearance3.BackColor = Color.Transparent;
            btnOK.Appearance = appearance3;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // grpSchedule
            //
            resources.ApplyResources(grpSchedule, "grpSchedule");
            appearance4.BackColor = Color.Transparent;
            grpSchedule.Appearance = appearance4;
            grpSchedule.Controls.Add(txtScheduleDescription);
            grpSchedule.Controls.Add(btnDeleteSchedule);
            grpSchedule.Controls.Add(btnEditSchedule);
            grpSchedule.Name = "grpSchedule";
            grpSchedule.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Visio2003;
            //
            // txtScheduleDescription
            //
            resources.ApplyResources(txtScheduleDescription, "txtScheduleDescription");
            appearance6.Cursor = Cursors.Arrow;
            txtScheduleDescription.Appearance = appearance6;
            txtScheduleDescription.Name = "txtScheduleDescription";
            txtScheduleDescription.ReadOnly = true;
            //
            // btnDeleteSchedule
            //
            resources.ApplyResources(btnDeleteSchedule, "btnDeleteSchedule");
            appearance5.BackColor = Color.Transparent;
            btnDeleteSchedule.Appearance = appearance5;
            btnDeleteSchedule.Name = "btnDeleteSchedule";
            btnDeleteSchedule.Click += new EventHandler(btnDeleteSchedule_Click);
            //
            // btnEditSchedule
            //
            resources.ApplyResources(btnEditSchedule, "btnEditSchedule");
            appearance7.BackColor = Color.Transparent;
            btnEditSchedule.Appearance = appearance7;
            btnEditSchedule.Name = "btnEditSchedule";
            btnEditSchedule.Click += new EventHandler(btnEditSchedule_Click);
            //
            // grpSourceFolders
            //
            resources.ApplyResources(grpSourceFolders, "grpSourceFolders");
            appearance8.BackColor = Color.Transparent;
            grpSourceFolders.Appearance = appearance8;
            grpSourceFolders.Controls.Add(griSourceFolders);
            grpSourceFolders.Controls.Add(btnDeleteSourceFolder);
            grpSourceFolders.Controls.Add(btnAddSourceFolder);
            grpSourceFolders.Name = "grpSourceFolders";
            grpSourceFolders.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Visio2003;
            //
            // griSourceFolders
            //
            resources.ApplyResources(griSourceFolders, "griSourceFolders");
            griSourceFolders.AutoApplySorting = true;
            griSourceFolders.ContextMenu = ctxRules;
            griSourceFolders.DataMember = "FLD";
            griSourceFolders.DataSource = m_dsTaskData;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridBand1.Columns.AddRange(new object[] { ultraGridColumn1, ultraGridColumn2 });
            griSourceFolders.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance10.BorderColor = SystemColors.Control;
            griSourceFolders.DisplayLayout.Override.RowAppearance = appearance10;
            griSourceFolders.GridLinesVisible = true;
            griSourceFolders.Name = "griSourceFolders";
            griSourceFolders.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            griSourceFolders.AfterCellUpdate += new CellEventHandler(griSourceFolders_AfterCellUpdate);
            griSourceFolders.AfterRowInsert += new RowEventHandler(griSourceFolders_AfterRowInsert);
            griSourceFolders.ClickCellButton += new CellEventHandler(griSourceFolders_ClickCellButton);
            griSourceFolders.AfterSelectChange += new AfterSelectChangeEventHandler(griSourceFolders_AfterSelectChange);
            griSourceFolders.BeforeCellUpdate += new BeforeCellUpdateEventHandler(griSourceFolders_BeforeCellUpdate);
            griSourceFolders.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(griSourceFolders_BeforeRowsDeleted);
            //
            // ctxRules
            //
            this.ctxRules.ImageList = null;
            this.ctxRules.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.MNU_FOLDER_ADD, this.MNU_FOLDER_EDIT, this.MNU_FOLDER_REMOVE });
            this.ctxRules.Style = Infragistics.Win.IGControls.MenuStyle.VistaMenuStyle;
            this.ctxRules.Popup += new EventHandler(ctxRules_Opening);
            //
            // MNU_FOLDER_ADD
            //
            this.MNU_FOLDER_ADD.Image = null;
            this.MNU_FOLDER_ADD.Index = 0;
            resources.ApplyResources(this.MNU_FOLDER_ADD, "MNU_FOLDER_ADD");
            this.MNU_FOLDER_ADD.Click += new EventHandler(sourceFolderMenuItemClicked);
            //
            // MNU_FOLDER_EDIT
            //
            this.MNU_FOLDER_EDIT.Image = null;
            this.MNU_FOLDER_EDIT.Index = 1;
            resources.ApplyResources(this.MNU_FOLDER_EDIT, "MNU_FOLDER_EDIT");
            this.MNU_FOLDER_EDIT.Click += new EventHandler(sourceFolderMenuItemClicked);
            //
            // MNU_FOLDER_REMOVE
            //
            this.MNU_FOLDER_REMOVE.Image = null;
            this.MNU_FOLDER_REMOVE.Index = 2;
            resources.ApplyResources(this.MNU_FOLDER_REMOVE, "MNU_FOLDER_REMOVE");
            this.MNU_FOLDER_REMOVE.Click += new EventHandler(sourceFolderMenuItemClicked);
            //
            // m_dsTaskData
            //
            m_dsTaskData.DataSetName = "DSROUTING";
            m_dsTaskData.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            //
            // btnDeleteSourceFolder
            //
            resources.ApplyResources(btnDeleteSourceFolder, "btnDeleteSourceFolder");
            appearance12.BackColor = Color.Transparent;
            btnDeleteSourceFolder.Appearance = appearance12;
            btnDeleteSourceFolder.Name = "btnDeleteSourceFolder";
            btnDeleteSourceFolder.Click += new EventHandler(btnDeleteSourceFolder_Click);
            //
            // btnAddSourceFolder
            //
            resources.ApplyResources(btnAddSourceFolder, "btnAddSourceFolder");
            appearance9.BackColor = Color.Transparent;
            btnAddSourceFolder.Appearance = appearance9;
            btnAddSourceFolder.Name = "btnAddSourceFolder";
            btnAddSourceFolder.Click += new EventHandler(btnAddSourceFolder_Click);
            //
            // grpAction
            //
            resources.ApplyResources(grpAction, "grpAction");
            appearance13.BackColor = Color.Transparent;
            resources.ApplyResources(appearance13.FontData, "appearance11.FontData");
            resources.ApplyResources(appearance13, "appearance11");
            appearance13.ForceApplyResources = "FontData|";
            grpAction.Appearance = appearance13;
            grpAction.Controls.Add(lblActionType);
            grpAction.Controls.Add(cmbActionType);
            grpAction.Controls.Add(panActionSettingDestinationFolder);
            grpAction.Controls.Add(panActionSettingDelete);
            grpAction.Controls.Add(panActionSettingEmail);
            grpAction.Name = "grpAction";
            grpAction.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Visio2003;
            //
            // lblActionType
            //
            resources.ApplyResources(lblActionType, "lblActionType");
            lblActionType.Name = "lblActionType";
            //
            // cmbActionType
            //
            resources.ApplyResources(cmbActionType, "cmbActionType");
            this.cmbActionType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            cmbActionType.Name = "cmbActionType";
            cmbActionType.SelectionChanged += new EventHandler(cmbActionType_SelectedIndexChanged);
            //
            // panActionSettingDestinationFolder
            //
            resources.ApplyResources(panActionSettingDestinationFolder, "panActionSettingDestinationFolder");
            panActionSettingDestinationFolder.Controls.Add(grpMoveActionOptions);
            panActionSettingDestinationFolder.Controls.Add(chkActionMaintainDirHierarchy);
            panActionSettingDestinationFolder.Controls.Add(lblDestinationFolder);
            panActionSettingDestinationFolder.Controls.Add(btnBrowseForDestinationFolder);
            panActionSettingDestinationFolder.Controls.Add(txtDestinationFolder);
            panActionSettingDestinationFolder.Name = "panActionSettingDestinationFolder";
            //
            // grpMoveActionOptions
            //
            resources.ApplyResources(grpMoveActionOptions, "grpMoveActionOptions");
            appearance20.BackColor = Color.White;
            appearance20.BackColor2 = Color.White;
            resources.ApplyResources(appearance20.FontData, "appearance22.FontData");
            resources.ApplyResources(appearance20, "appearance22");
            appearance20.ForceApplyResources = "FontData|";
            grpMoveActionOptions.ContentAreaAppearance = appearance20;
            grpMoveActionOptions.Controls.Add(chkMoveTaskInheritFilePermissionsOfDestinationFolder);
            grpMoveActionOptions.Controls.Add(chkCreateCopyOfDictations);
            grpMoveActionOptions.Controls.Add(lblAdditionalDestinationFolder);
            grpMoveActionOptions.Controls.Add(btnBrowseForAdditionalDestinationFolder);
            grpMoveActionOptions.Controls.Add(txtCopyBeforeMoveDestinationFolder);
            grpMoveActionOptions.Name = "grpMoveActionOptions";
            grpMoveActionOptions.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Visio2003;
            //
            // chkMoveTaskInheritFilePermissionsOfDestinationFolder
            //
            resources.ApplyResources(chkMoveTaskInheritFilePermissionsOfDestinationFolder, "chkMoveTaskInheritFilePermissionsOfDestinationFolder");
            chkMoveTaskInheritFilePermissionsOfDestinationFolder.Name = "chkMoveTaskInheritFilePermissionsOfDestinationFolder";
            chkMoveTaskInheritFilePermissionsOfDestinationFolder.UseVisualStyleBackColor = true;
            //
            // chkCreateCopyOfDictations
            //
            resources.ApplyResources(chkCreateCopyOfDictations, "chkCreateCopyOfDictations");
            chkCreateCopyOfDictations.Name = "chkCreateCopyOfDictations";
            chkCreateCopyOfDictations.UseVisualStyleBackColor = true;
            chkCreateCopyOfDictations.CheckedChanged += chkCreateCopyOfDictations_CheckedChanged;
            //
            // lblAdditionalDestinationFolder
            //
            resources.ApplyResources(lblAdditionalDestinationFolder, "lblAdditionalDestinationFolder");
            lblAdditionalDestinationFolder.Name = "lblAdditionalDestinationFolder";
            //
            // btnBrowseForAdditionalDestinationFolder
            //
            resources.ApplyResources(btnBrowseForAdditionalDestinationFolder, "btnBrowseForAdditionalDestinationFolder");
            appearance21.BackColor = Color.Transparent;
            resources.ApplyResources(appearance21, "appearance13");
            resources.ApplyResources(appearance21.FontData, "appearance13.FontData");
            appearance21.ForceApplyResources = "|FontData";
            btnBrowseForAdditionalDestinationFolder.Appearance = appearance21;
            btnBrowseForAdditionalDestinationFolder.Name = "btnBrowseForAdditionalDestinationFolder";
            btnBrowseForAdditionalDestinationFolder.Click += new EventHandler(btnBrowseForCopyBeforeMoveDestinationFolder_Click);
            //
            // txtCopyBeforeMoveDestinationFolder
            //
            resources.ApplyResources(txtCopyBeforeMoveDestinationFolder, "txtCopyBeforeMoveDestinationFolder");
            appearance22.Cursor = Cursors.Arrow;
            resources.ApplyResources(appearance22, "appearance14");
            resources.ApplyResources(appearance22.FontData, "appearance14.FontData");
            appearance22.ForceApplyResources = "|FontData";
            txtCopyBeforeMoveDestinationFolder.Appearance = appearance22;
            txtCopyBeforeMoveDestinationFolder.Name = "txtCopyBeforeMoveDestinationFolder";
            txtCopyBeforeMoveDestinationFolder.ReadOnly = true;
            txtCopyBeforeMoveDestinationFolder.TabStop = false;
            //
            // chkActionMaintainDirHierarchy
            //
            chkActionMaintainDirHierarchy.Checked = true;
            chkActionMaintainDirHierarchy.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(chkActionMaintainDirHierarchy, "chkActionMaintainDirHierarchy");
            chkActionMaintainDirHierarchy.Name = "chkActionMaintainDirHierarchy";
            chkActionMaintainDirHierarchy.UseMnemonics = true;
            //
            // lblDestinationFolder
            //
            resources.ApplyResources(lblDestinationFolder, "lblDestinationFolder");
            lblDestinationFolder.Name = "lblDestinationFolder";
            //
            // btnBrowseForDestinationFolder
            //
            resources.ApplyResources(btnBrowseForDestinationFolder, "btnBrowseForDestinationFolder");
            appearance19.BackColor = Color.Transparent;
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "";
            btnBrowseForDestinationFolder.Appearance = appearance19;
            btnBrowseForDestinationFolder.Name = "btnBrowseForDestinationFolder";
            btnBrowseForDestinationFolder.Click += new EventHandler(btnBrowseForDestinationFolder_Click);
            //
            // txtDestinationFolder
            //
            resources.ApplyResources(txtDestinationFolder, "txtDestinationFolder");
            appearance17.Cursor = Cursors.Arrow;
            resources.ApplyResources(appearance17, "appearance20");
            resources.ApplyResources(appearance17.FontData, "appearance20.FontData");
            appearance17.ForceApplyResources = "|FontData";
            txtDestinationFolder.Appearance = appearance17;
            txtDestinationFolder.Name = "txtDestinationFolder";
            txtDestinationFolder.ReadOnly = true;
            txtDestinationFolder.TabStop = false;
            //
            // panActionSettingDelete
            //
            panActionSettingDelete.Controls.Add(chkActionDeleteEmptySubfolders);
            resources.ApplyResources(panActionSettingDelete, "panActionSettingDelete");
            panActionSettingDelete.Name = "panActionSettingDelete";
            //
            // chkActionDeleteEmptySubfolders
            //
            resources.ApplyResources(chkActionDeleteEmptySubfolders, "chkActionDeleteEmptySubfolders");
            chkActionDeleteEmptySubfolders.Name = "chkActionDeleteEmptySubfolders";
            chkActionDeleteEmptySubfolders.UseMnemonics = true;
            //
            // panActionSettingEmail
            //
            panActionSettingEmail.Controls.Add(btnConfigureMailSettings);
            resources.ApplyResources(panActionSettingEmail, "panActionSettingEmail");
            panActionSettingEmail.Name = "panActionSettingEmail";
            //
            // btnConfigureMailSettings
            //
            appearance18.BackColor = Color.Transparent;
            btnConfigureMailSettings.Appearance = appearance18;
            resources.ApplyResources(btnConfigureMailSettings, "btnConfigureMailSettings");
            btnConfigureMailSettings.Name = "btnConfigureMailSettings";
            btnConfigureMailSettings.Click += new EventHandler(btnMailSettings_Click);
            //
            // grpMiscellaneous
            //
            resources.ApplyResources(grpMiscellaneous, "grpMiscellaneous");
            appearance16.BackColor = Color.Transparent;
            resources.ApplyResources(appearance16, "appearance23");
            appearance16.ForceApplyResources = "";
            grpMiscellaneous.Appearance = appearance16;
            grpMiscellaneous.Controls.Add(chkTaskEnabled);
            grpMiscellaneous.Controls.Add(txtComments);
            grpMiscellaneous.Controls.Add(lblComments);
            grpMiscellaneous.Name = "grpMiscellaneous";
            grpMiscellaneous.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Visio2003;
            //
            // chkTaskEnabled
            //
            resources.ApplyResources(chkTaskEnabled, "chkTaskEnabled");
            chkTaskEnabled.Name = "chkTaskEnabled";
            chkTaskEnabled.UseMnemonics = true;
            //
            // txtComments
            //
            resources.ApplyResources(txtComments, "txtComments");
            txtComments.Name = "txtComments";
            //
            // lblComments
            //
            resources.ApplyResources(lblComments, "lblComments");
            lblComments.Name = "lblComments";
            //
            // grpCriteria
            //
            resources.ApplyResources(grpCriteria, "grpCriteria");
            appearance15.BackColor = Color.Transparent;
            resources.ApplyResources(appearance15.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance15, "appearance16");
            appearance15.ForceApplyResources = "FontData|";
            grpCriteria.Appearance = appearance15;
            grpCriteria.Controls.Add(griCriteria);
            grpCriteria.Controls.Add(btnEditCriteria);
            grpCriteria.Name = "grpCriteria";
            grpCriteria.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Visio2003;
            //
            // griCriteria
            //
            resources.ApplyResources(griCriteria, "griCriteria");
            griCriteria.AutoApplySorting = true;
            griCriteria.DataMember = "CRI";
            griCriteria.DataSource = m_dsTaskData;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn6.Header.VisiblePosition = 3;
            ultraGridColumn7.Header.VisiblePosition = 4;
            ultraGridColumn8.Header.VisiblePosition = 5;
            ultraGridColumn9.Header.VisiblePosition = 6;
            ultraGridBand2.Columns.AddRange(new object[] { ultraGridColumn3, ultraGridColumn4, ultraGridColumn5, ultraGridColumn6, ultraGridColumn7, ultraGridColumn8, ultraGridColumn9 });
            griCriteria.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            appearance24.BorderColor = SystemColors.Control;
            griCriteria.DisplayLayout.Override.RowAppearance = appearance24;
            griCriteria.GridLinesVisible = true;
            griCriteria.Name = "griCriteria";
            griCriteria.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            //
            // btnEditCriteria
            //
            resources.ApplyResources(btnEditCriteria, "btnEditCriteria");
            appearance25.BackColor = Color.Transparent;
            btnEditCriteria.Appearance = appearance25;
            btnEditCriteria.Name = "btnEditCriteria";
            btnEditCriteria.Click += new EventHandler(btnEditCriteria_Click);
            //
            // errProvider
            //
            errProvider.ContainerControl = this;
            //
            // infoProvider
            //
            infoProvider.ContainerControl = this;
            resources.ApplyResources(infoProvider, "infoProvider");
            //
            // panControlsBottom
            //
            resources.ApplyResources(panControlsBottom, "panControlsBottom");
            panControlsBottom.Controls.Add(grpMiscellaneous);
            panControlsBottom.Controls.Add(btnOK);
            panControlsBottom.Controls.Add(btnCancel);
            panControlsBottom.Controls.Add(btnHelp);
            panControlsBottom.Name = "panControlsBottom";
            //
            // FrmTaskEditor
            //
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnCancel;
            Controls.Add(grpCriteria);
            Controls.Add(grpSourceFolders);
            Controls.Add(grpAction);
            Controls.Add(grpSchedule);
            Controls.Add(panControlsBottom);
            Name = "FrmTaskEditor";
            Load += new EventHandler(FrmTaskEditor_Load);
            ((System.ComponentModel.ISupportInitialize)grpSchedule).EndInit();
            grpSchedule.ResumeLayout(false);
            grpSchedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtScheduleDescription).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpSourceFolders).EndInit();
            grpSourceFolders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)griSourceFolders).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_dsTaskData).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpAction).EndInit();
            grpAction.ResumeLayout(false);
            grpAction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cmbActionType).EndInit();
            panActionSettingDestinationFolder.ResumeLayout(false);
            panActionSettingDestinationFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grpMoveActionOptions).EndInit();
            grpMoveActionOptions.ResumeLayout(false);
            grpMoveActionOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtCopyBeforeMoveDestinationFolder).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkActionMaintainDirHierarchy).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDestinationFolder).EndInit();
            panActionSettingDelete.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkActionDeleteEmptySubfolders).EndInit();
            panActionSettingEmail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grpMiscellaneous).EndInit();
            grpMiscellaneous.ResumeLayout(false);
            grpMiscellaneous.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkTaskEnabled).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtComments).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpCriteria).EndInit();
            grpCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)griCriteria).EndInit();
            ((System.ComponentModel.ISupportInitialize)errProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)infoProvider).EndInit();
            panControlsBottom.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// Keeps the copy-before-move controls usable only while copying is requested.
        /// </summary>
        private void chkCreateCopyOfDictations_CheckedChanged(object sender, EventArgs e)
        {
            SetCopyBeforeMoveControlsEnabledByCheckboxState();
        }

        /// <summary>
        /// Enables the label, path box and browse button together, following the checkbox.
        /// </summary>
        private void SetCopyBeforeMoveControlsEnabledByCheckboxState()
        {
            lblAdditionalDestinationFolder.Enabled = chkCreateCopyOfDictations.Checked;
            txtCopyBeforeMoveDestinationFolder.Enabled = chkCreateCopyOfDictations.Checked;
            btnBrowseForAdditionalDestinationFolder.Enabled = chkCreateCopyOfDictations.Checked;
        }

        #endregion

        /// <summary>
        /// Disposes the container-owned components, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
