/*
 * Shows a non-activating popup that lists newly arrived dictations in a grid, with waiting and
 * total counters and links that start the next transcription or bring up the worklist. Callers on
 * any thread add, remove or replace rows and set the counters; each entry point marshals itself
 * onto the UI thread with Invoke before touching the dataset behind the grid. The grid's row
 * layout switches between a compact and a one-row shape whenever the row count changes. A context
 * menu mirrors three notification user settings: it reads them at start and again whenever the
 * settings change. User edits in that menu are reported as a dictionary through the
 * NotificationSettingChanged delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Worklist;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.UICommon.Forms;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using ValdeZa.SpeechExec.Common.Constants;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using SpeechExec.Core.UI;
using ValdeZa.SpeechExec.DictController;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Worklist.FunctionalityManagement;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Worklist.Forms.DataSets;
using ValdeZa.SpeechExec.Worklist.FolderManagement;
using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.Worklist.Forms.NotificationDialogs
{
  public class FrmNewDictNotif : FrmNotifyWindowBase
  {
    /// <summary>
    /// Runs the parameterless constructor first, so all control setup is done before the flag is
    /// stored.
    /// </summary>
    internal FrmNewDictNotif(bool bIsNotificationDialog) :
      this()
    {
      Trace.LogEnter("FrmNewDictNotif", "FrmNewDictNotif", "{0}", bIsNotificationDialog);
      m_bNotificationDialog = bIsNotificationDialog;
    }

    /// <summary>
    /// Stays true when the form is built with the parameterless constructor.
    /// </summary>
    private bool m_bNotificationDialog = true;

    /// <summary>
    /// Order matters here: every later step uses controls created by InitializeComponent. The menu
    /// items' Checked states are set from user settings before AttachContextMenuEventHandlers runs
    /// last, so that initial setup never raises ctxNotificationSettingChanged. The subscription to
    /// UserSettingsChanged is removed again in Dispose.
    /// </summary>
    internal FrmNewDictNotif()
    {
      Trace.LogEnter("FrmNewDictNotif", "FrmNewDictNotif");
      InitializeComponent();

      initializeCustomStyles();

      RestoreSizeInFirstPaint = false;

      Image = WLResources.mnu_file_open_dictation_l;
      picStartTran.Image = WLResources.mnu_file_open_dictation_s;

      Bitmap Img_GoToWorklist = ValdeZa.SpeechExec.Worklist.Properties.AppSpecificResources.AppIcon.ToBitmap();
      // Redraws the application icon as a 16×16 bitmap for the worklist link picture.
      Img_GoToWorklist = new Bitmap(Img_GoToWorklist, 16, 16);

      picShowWorklist.Image = Img_GoToWorklist;

      InitializeTimers();
      SetAndLockCheckboxesByUserSettings();
      UserSettController.UserSettingsChanged += new DelUserSettingsChanged(onUserSettingsChanged);

      // Puts the criteria label 5 pixels right of the wider link label and stretches it to end at
      // the right edge of lblSuspendedValue. For example, link right edges of 120 and 140 give
      // Left = 145.
      int iMaxLeft = Math.Max(llGotoWorklist.Right, llStartTrans.Right);
      lblNotifCriteria.Left = iMaxLeft + 5;
      lblNotifCriteria.Width = lblSuspendedValue.Right - lblNotifCriteria.Left;

      griDictations.DrawFilter = new InfragisticsControlNoFocusRectDrawFilter();

      // Maps DateTime.MinValue to the "unknown" text, so a row with no real creation time shows
      // that text instead of the minimum date. Other dates use the system short date format.
      Infragistics.Win.ValueList vlCreation = new Infragistics.Win.ValueList();
      vlCreation.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
      vlCreation.ValueListItems.Add(DateTime.MinValue, WLStrings.TEXT_UNKNOWN);
      griDictations.DisplayLayout.Bands[dsNotifDictations.Dictations.TableName].Columns[dsNotifDictations.Dictations.CreatedColumn.ColumnName].ValueList = vlCreation;
      griDictations.DisplayLayout.Bands[dsNotifDictations.Dictations.TableName].Columns[dsNotifDictations.Dictations.CreatedColumn.ColumnName].Format = DateHelper.SystemShortDateFormat;

      // The priority column shows "!" for true and nothing for false.
      Infragistics.Win.ValueList vlPrio = new Infragistics.Win.ValueList();
      vlPrio.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
      vlPrio.ValueListItems.Add(true, "!");
      vlPrio.ValueListItems.Add(false, "");
      griDictations.DisplayLayout.Bands[dsNotifDictations.Dictations.TableName].Columns[dsNotifDictations.Dictations.IsPriorityColumn.ColumnName].ValueList = vlPrio;

      panContextMenuButton.BackgroundImageLayout = ImageLayout.Center;
      panCloseButton.BackgroundImageLayout = ImageLayout.Center;

      // The menu and close button background images are copied and scaled by the DPI factor. For
      // example, a factor of 1.5 turns a 16-pixel image into 24 pixels.
      float scalefactor = DpiHelper.GetScaleFactor(true);
      panContextMenuButton.BackgroundImage = ImageHelper.ResizeBitmap(new Bitmap(panContextMenuButton.BackgroundImage), scalefactor);
      panCloseButton.BackgroundImage = ImageHelper.ResizeBitmap(new Bitmap(panCloseButton.BackgroundImage), scalefactor);

      AttachContextMenuEventHandlers();
    }

    // This will make this form not to activate. Much like the Tooltip.
    protected override CreateParams CreateParams
    {
      get
      {
        // The no-activate bit is OR-ed into the base parameters, so any styles the base form sets
        // are kept.
        CreateParams cp = base.CreateParams;
        cp.ExStyle |= 0x08000000;  // WS_EX_NOACTIVATE
        return cp;
      }
    }

    /// <summary>
    /// Re-read on every settings change. The auto-close delay is stored in milliseconds, so a
    /// setting of 10 seconds gives 10000.
    /// </summary>
    internal void InitializeTimers()
    {
      Trace.LogEnter("FrmNewDictNotif", "InitializeTimers");
      AutomaticallyClose = UserSettController.I.getBoolItem(SettingIDs.Notif_AutoCloseNotificationEnabled).BoolValue;
      ShowBeforeFadeOut = UserSettController.I.getIntItem(SettingIDs.Notif_AutoCloseNotificationSeconds).IntValue * 1000;
    }

    /// <summary>
    /// Replaces the whole list. The source is walked from last to first because each insert goes to
    /// the top of its priority group, which keeps the source order within each group. For example,
    /// [A normal, B priority, C normal] gives [C], then [B, C], then [B, A, C]. An empty source
    /// just clears the table and leaves the row layout as it was.
    /// </summary>
    internal void SetNotificationDictations(DSNotifDictations.DictationsDataTable dictations)
    {
      Trace.LogEnter("FrmNewDictNotif", "SetNotificationDictations");
      if (InvokeRequired)
      {
        Invoke(new Action<DSNotifDictations.DictationsDataTable>(SetNotificationDictations), dictations);
      }
      else
      {
        dsNotifDictations.Dictations.Clear();
        if (dictations.Count > 0)
        {
          for (int i = dictations.Count - 1; i >= 0; i--)
          {
            DSNotifDictations.DictationsRow old = dictations[i];
            AddNotificationDictation(old.FilePath, old.Author, old.Created, old.AudioLength, old.IsPriority);
          }
          SetGridRowLayout();
        }
      }
    }

    /// <summary>
    /// Skips a dictation whose file path is already listed, but still reapplies the row layout. The
    /// length is treated as milliseconds, so 65000 shows as 1:05. Urgency is decided by the user
    /// settings controller from the dictation's priority.
    /// </summary>
    internal void AddNotificationDication(IDictationProperty dictProp)
    {
      Trace.LogEnter("FrmNewDictNotif", "AddNotificationDication");
      if (InvokeRequired)
      {
        Invoke(new Action<IDictationProperty>(AddNotificationDication), dictProp);
      }
      else
      {
        if (dsNotifDictations.Dictations.FindByFilePath(dictProp.DictationFileName) == null)
        {
          TimeSpan audiolength = new TimeSpan(0, 0, 0, 0, dictProp.DictationLength);
          AddNotificationDictation(dictProp.DictationFileName, dictProp.Author, dictProp.CreationDateTime, audiolength, UserSettController.I.IsPriorityUrgent(dictProp.Priority));
        }
        SetGridRowLayout();
      }
    }

    /// <summary>
    /// An unknown path removes nothing, but the row layout is still reapplied for the current row
    /// count.
    /// </summary>
    internal void RemoveNotificationDication(string dictationFilePath)
    {
      Trace.LogEnter("FrmNewDictNotif", "RemoveNotificationDication", "{0}", dictationFilePath);
      if (InvokeRequired)
      {
        Invoke(new Action<string>(RemoveNotificationDication), dictationFilePath);
      }
      else
      {
        DSNotifDictations.DictationsRow row = dsNotifDictations.Dictations.FindByFilePath(dictationFilePath);
        if (row != null)
        {
          dsNotifDictations.Dictations.Rows.Remove(row);
        }
        SetGridRowLayout();
      }
    }

    [Browsable(false)]
    internal string ExplanationText
    {
      // Write-only; the text becomes the popup's title.
      set
      {
        Title = value;
      }
    }
    [Browsable(false)]
    internal string CriteriaText
    {
      // A non-empty value is shown after the localized label caption and ": ", and an empty string
      // clears the label. A null value is not equal to "", so it takes the first branch and shows
      // the caption with nothing after it.
      set
      {
        if (value != "")
        {
          ComponentResourceManager resCriteria = new ComponentResourceManager(typeof(FrmNewDictNotif));
          lblNotifCriteria.Text = resCriteria.GetString("lblNotifCriteria.Text") + ": " + value;
        }
        else
        {
          lblNotifCriteria.Text = "";
        }
      }
    }
    [Browsable(false)]
    internal int NumOfWaitingDictValue
    {
      get
      {
        return m_iNumOfWaitingDictValue;
      }
      // Does nothing once the form is disposed; otherwise it updates the label on the UI thread.
      set
      {
        if (IsDisposed)
          return;

        if (InvokeRequired)
        {
          Invoke(new TemplatedVoidDelegate<int>(SetNumOfWaitingDictValue), value);
        }
        else
        {
          SetNumOfWaitingDictValue(value);
        }
      }
    }

    /// <summary>
    /// Negative counts are clamped, so -3 is stored and shown as 0.
    /// </summary>
    private void SetNumOfWaitingDictValue(int value)
    {
      Trace.LogEnter("FrmNewDictNotif", "SetNumOfWaitingDictValue", "{0}", value);
      if (!IsDisposed)
      {
        m_iNumOfWaitingDictValue = value;
        if (m_iNumOfWaitingDictValue < 0)
          m_iNumOfWaitingDictValue = 0;
        lblSuspendedValue.Text = m_iNumOfWaitingDictValue.ToString();
      }
    }

    internal int NumOfAllDictValue
    {
      get
      {
        return m_iNumOfAllDictValue;
      }
      // Marshals to the UI thread in the same way as NumOfWaitingDictValue; the clamping happens
      // in SetNumOfAllDictValue.
      set
      {
        if (InvokeRequired)
        {
          Invoke(new TemplatedVoidDelegate<int>(SetNumOfAllDictValue), value);
        }
        else
        {
          SetNumOfAllDictValue(value);
        }
      }
    }

    /// <summary>
    /// Stores the value, with negatives clamped to 0, and shows it in lblToDoAllValue, unless the
    /// form is already disposed.
    /// </summary>
    private void SetNumOfAllDictValue(int value)
    {
      Trace.LogEnter("FrmNewDictNotif", "SetNumOfAllDictValue", "{0}", value);

      if (!IsDisposed)
      {
        m_iNumOfAllDictValue = value;
        if (m_iNumOfAllDictValue < 0)
          m_iNumOfAllDictValue = 0;
        lblToDoAllValue.Text = m_iNumOfAllDictValue.ToString();
      }
    }

    /// <summary>
    /// Builds one row; an empty or null author shows the "not specified" text. Callers must check
    /// for an existing FilePath first, because FindByFilePath is how the other methods locate rows.
    /// </summary>
    private void AddNotificationDictation(string filePath, string authorName, DateTime creation, TimeSpan audioLength, bool isPriority)
    {
      Trace.LogEnter("FrmNewDictNotif", "AddNotificationDictation", "{0}", filePath);
      DSNotifDictations.DictationsRow newRow = dsNotifDictations.Dictations.NewDictationsRow();
      newRow.Author = String.IsNullOrEmpty(authorName) ? WLStrings.TEXT_NOT_SPECIFIED : authorName;
      newRow.Created = creation;
      newRow.AudioLength = audioLength;
      newRow.FilePath = filePath;
      newRow.IsPriority = isPriority;
      if (isPriority)
      {
        dsNotifDictations.Dictations.Rows.InsertAt(newRow, 0);
      }
      else
      {
        // A priority row goes to index 0; any other row goes just after the priority rows at the
        // top, or at index 0 when there are none.
        int index = 0;
        // Counts the leading priority rows. For example, with [P, P, N] the new normal row goes in
        // at index 2.
        while ((index < dsNotifDictations.Dictations.Count) && (dsNotifDictations.Dictations[index].IsPriority))
        {
          index++;
        }
        dsNotifDictations.Dictations.Rows.InsertAt(newRow, index);
      }
    }

    /// <summary>
    /// With two or more rows the "Normal" layout keeps audio length on the same line as the other
    /// cells (origin 6,0). With one row or none, "AudioLengthInNewRow" moves it under the creation
    /// date (origin 4,2).
    /// </summary>
    private void SetGridRowLayout()
    {
      Trace.LogEnter("FrmNewDictNotif", "SetGridRowLayout");
      if (dsNotifDictations.Dictations.Count > 1)
      {
        griDictations.DisplayLayout.Bands[dsNotifDictations.Dictations.TableName].RowLayouts["Normal"].Apply();
      }
      else
      {
        griDictations.DisplayLayout.Bands[dsNotifDictations.Dictations.TableName].RowLayouts["AudioLengthInNewRow"].Apply();
      }
    }

    /// <summary>
    /// Fixes the custom style settings that are set from the designer { Visual Studio issue }
    /// Visual Studio does not set forecolor to the form's controls depending on its parent's/owner's forecolor.
    /// </summary>
    private void initializeCustomStyles()
    {
      Trace.LogEnter("FrmNewDictNotif", "initializeCustomStyles");
      new List<Control>()
      {
        this.lblNotifCriteria,
        this.lblSuspendedValue,
        this.lblToDoAllText,
        this.lblToDoAllValue,
        this.labSuspInToDoText,
        this.ctx
      }.ForEach(l => l.ForeColor = StyleConstants.DefaultForeColor);
      // The context menu also gets a white background, which the other controls do not.
      this.ctx.BackColor = Color.White;
    }

    /// <summary>
    /// A setting that returns null leaves its menu item unchanged. A locked setting still sets the
    /// check mark but disables the item, so the user can't change it.
    /// </summary>
    private void SetAndLockCheckboxesByUserSettings()
    {
      Trace.LogEnter("FrmNewDictNotif", "SetAndLockCheckboxesByUserSettings");
      BoolSettingItem item;

      item = UserSettController.I.getBoolItem(SettingIDs.Notif_ForAllDictations);
      if (item != null)
      {
        ctxMenuItemDisplayVisualNotification.Checked = item.BoolValue;
        if (item.Locked)
          ctxMenuItemDisplayVisualNotification.Enabled = false;
      }

      item = UserSettController.I.getBoolItem(SettingIDs.Notif_ForUrgentDictationsOnly);
      if (item != null)
      {
        ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = item.BoolValue;
        if (item.Locked)
          ctxMenuItemDisplayVisualNotificationForHighPriority.Enabled = false;
      }

      item = UserSettController.I.getBoolItem(SettingIDs.Notif_ReminderEnabled);
      if (item != null)
      {
        ctxMenuItemDisplayReminder.Checked = item.BoolValue;
        if (item.Locked)
          ctxMenuItemDisplayReminder.Enabled = false;
      }
    }

    // background task on changed user settings
    private void onUserSettingsChanged(UserSettingsChangedEventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "onUserSettingsChanged");

      InitializeTimers();
      // The handlers are detached so that copying the new setting values into the menu items does
      // not echo back through NotificationSettingChanged. The finally block reattaches them even
      // if reading a setting throws.
      DetachContextMenuEventHandlers();
      try
      {
        SetAndLockCheckboxesByUserSettings();
      }
      finally
      {
        AttachContextMenuEventHandlers();
      }
    }

    // show worklist and start next dictation
    private void StartTranscription()
    {
      // The popup closes before any branch runs. While the player is visible, the reminder timer
      // is stopped around the modal warning and set again after it closes. An open "ask for next
      // dictation" dialog is accepted instead of starting a second request.
      Trace.LogEnter("FrmNewDictNotif", "StartTranscription");
      Close();

      if (PlayRecController.I.IsPlayerVisible)
      {
        TypistTrayManager.I.stopReminderTimer();
        MessageBox.Show(FormManager.I.TopMostForm, WLStrings.MESSAGE_CANT_TRANSCRIBE_NEXT_WHILE_RECORDER_OPEN,
          WLResourcesHelper.FORM_TITLE_APP_ROLE_SPECIFIC, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        TypistTrayManager.I.setReminderTimer();
      }
      else if (FrmAskStartingNextDictation.IsOpen)
      {
        FrmAskStartingNextDictation.acceptIfOpen();
      }
      else
      {
        FunctionalityController.executeFunctionality(FunctionalityID.FUNC_START_NEXT_TRANSCRIPTION);
      }
    }

    // just gather existing code for this in one place
    private void ShowWorklist()
    {
      // While the player is visible, its top-most form is activated, if one exists, instead of the
      // whole application. The popup closes in both cases.
      Trace.LogEnter("FrmNewDictNotif", "ShowWorklist");

      if (PlayRecController.I.IsPlayerVisible)
      {
        SpExec.Core.UI.IWindow form = FormManager.I.TopMostForm;
        if (form != null)
          form.ActivateForm();
      }
      else
      {
        FunctionalityHandlers.activateApplication();
      }

      Close();
    }

    /// <summary>
    /// Each call adds another subscription, so it has to be paired with
    /// DetachContextMenuEventHandlers; onUserSettingsChanged does this.
    /// </summary>
    private void AttachContextMenuEventHandlers()
    {
      Trace.LogEnter("FrmNewDictNotif", "AttachContextMenuEventHandlers");
      ctxMenuItemDisplayVisualNotification.CheckedChanged += new EventHandler(ctxNotificationSettingChanged);
      ctxMenuItemDisplayVisualNotificationForHighPriority.CheckedChanged += new EventHandler(ctxNotificationSettingChanged);
      ctxMenuItemDisplayReminder.CheckedChanged += new EventHandler(ctxNotificationSettingChanged);
    }

    private void DetachContextMenuEventHandlers()
    {
      Trace.LogEnter("FrmNewDictNotif", "DetachContextMenuEventHandlers");
      // Each removal has its own try block, so a failure on one item does not leave the other
      // handlers attached.
      try
      {
        ctxMenuItemDisplayVisualNotification.CheckedChanged -= new EventHandler(ctxNotificationSettingChanged);
      }
      catch
      {
      }
      try
      {
        ctxMenuItemDisplayVisualNotificationForHighPriority.CheckedChanged -= new EventHandler(ctxNotificationSettingChanged);
      }
      catch
      {
      }
      try
      {
        ctxMenuItemDisplayReminder.CheckedChanged -= new EventHandler(ctxNotificationSettingChanged);
      }
      catch
      {
      }
    }

    private void llStartTrans_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "llStartTrans_Click");
      StartTranscription();
    }

    private void llGotoWorklist_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "llGotoWorklist_Click");
      ShowWorklist();
    }

    private void FrmNewDictNotif_ContextMenuButtonClick(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "FrmNewDictNotif_ContextMenuButtonClick");

      // Opens the menu at the cursor, and opens it to the left when it would pass the working
      // area's width. For example, X = 1800 with a 200-pixel menu on a 1920-wide area gives 2000 >
      // 1920, so it opens BelowLeft.
      Point p = Control.MousePosition;
      Screen scr = Screen.FromPoint(p);
      ctx.Show(p, (p.X + ctx.Width > scr.WorkingArea.Width) ? ToolStripDropDownDirection.BelowLeft : ToolStripDropDownDirection.BelowRight);
    }

    private void ctx_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "ctx_Closed");
      // Resets the button's drawn state after the menu closes, unless the form is already
      // disposed.
      if (!IsDisposed)
      {
        panContextMenuButton.ResetAndRedraw();
      }
    }

    private void ctxMenuItemStartTranscription_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "ctxMenuItemStartTranscription_Click");
      StartTranscription();
    }

    private void ctxMenuItemShowWorklist_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "ctxMenuItemShowWorklist_Click");
      ShowWorklist();
    }

    /// <summary>
    /// Unlike the reminder item, this item has no CheckOnClick, so the toggle is done here.
    /// Checking it unchecks the high-priority item, which makes the two exclusive. Clicking it
    /// while checked leaves both off. Each Checked change raises CheckedChanged, so switching from
    /// the other item reports settings twice.
    /// </summary>
    private void ctxMenuItemDisplayVisualNotification_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "ctxMenuItemDisplayVisualNotification_Click");
      if (ctxMenuItemDisplayVisualNotification.Checked)
      {
        ctxMenuItemDisplayVisualNotification.Checked = false;
      }
      else
      {
        ctxMenuItemDisplayVisualNotification.Checked = true;
        ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = false;
      }
    }

    /// <summary>
    /// Mirrors the handler above: only one of the two visual-notification items can be checked at a
    /// time.
    /// </summary>
    private void ctxMenuItemDisplayVisualNotificationForHighPriority_Click(object sender, EventArgs e)
    {
      Trace.LogEnter("FrmNewDictNotif", "ctxMenuItemDisplayVisualNotificationForHighPriority_Click");
      if (ctxMenuItemDisplayVisualNotificationForHighPriority.Checked)
      {
        ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = false;
      }
      else
      {
        ctxMenuItemDisplayVisualNotificationForHighPriority.Checked = true;
        ctxMenuItemDisplayVisualNotification.Checked = false;
      }
    }

    /// <summary>
    /// Gets the changed settings as a dictionary; when it is null, menu changes are not reported.
    /// </summary>
    internal Action<Dictionary<SettingID, bool>> NotificationSettingChanged;

    private void ctxNotificationSettingChanged(object sender, EventArgs e)
    {
      Dictionary<SettingID, bool> settings = new Dictionary<SettingID, bool>();

      // The three visual-notification keys are always sent together. Disabled is true only when
      // neither item is checked; for example, both unchecked gives Disabled = true, ForAll = false
      // and UrgentOnly = false.
      if (sender.Equals(ctxMenuItemDisplayVisualNotification) || sender.Equals(ctxMenuItemDisplayVisualNotificationForHighPriority))
      {
        settings.Add(SettingIDs.Notif_NotificationDisabled, (!ctxMenuItemDisplayVisualNotification.Checked && !ctxMenuItemDisplayVisualNotificationForHighPriority.Checked));
        settings.Add(SettingIDs.Notif_ForAllDictations, ctxMenuItemDisplayVisualNotification.Checked);
        settings.Add(SettingIDs.Notif_ForUrgentDictationsOnly, ctxMenuItemDisplayVisualNotificationForHighPriority.Checked);
      }

      // A reminder change sends only its own key, so the dictionary holds either three entries or
      // one.
      if (sender.Equals(ctxMenuItemDisplayReminder))
      {
        settings.Add(SettingIDs.Notif_ReminderEnabled, ctxMenuItemDisplayReminder.Checked);
      }

      if (settings.Count > 0 && NotificationSettingChanged != null)
      {
        NotificationSettingChanged(settings);
      }
    }

    /// <summary>
    /// Runs for each grid row. Priority rows are shown in bold, and each cell's tooltip starts with
    /// the property's display name. The created and length tooltips use the cell's displayed Text,
    /// so the "unknown" text or the formatted date appears rather than the raw value.
    /// </summary>
    private void griDictations_InitializeRow(object sender, InitializeRowEventArgs e)
    {
      if ((bool)e.Row.Cells[dsNotifDictations.Dictations.IsPriorityColumn.ColumnName].Value)
      {
        e.Row.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
      }

      UltraGridCell authorCell = e.Row.Cells[dsNotifDictations.Dictations.AuthorColumn.ColumnName];
      object authorValue = authorCell.Value;
      authorCell.ToolTipText = DictContWrapper.getDictationPropertyInfoObject("Author").DisplayName + ": " + (authorValue != null ? authorValue.ToString() : null);

      UltraGridCell createdCell = e.Row.Cells[dsNotifDictations.Dictations.CreatedColumn.ColumnName];
      createdCell.ToolTipText = DictContWrapper.getDictationPropertyInfoObject("CreationDateTime").DisplayName + ": " + createdCell.Text;

      UltraGridCell lengthCell = e.Row.Cells[dsNotifDictations.Dictations.AudioLengthColumn.ColumnName];
      lengthCell.ToolTipText = DictContWrapper.getDictationPropertyInfoObject("DictationLength").DisplayName + ": " + lengthCell.Text;
    }

    public static readonly int DictationListCount = 5;

    /// <summary>
    /// Backing values for the two counters; their setters keep them at 0 or above.
    /// </summary>
    private int m_iNumOfWaitingDictValue;
    private int m_iNumOfAllDictValue;

    protected override void Dispose(bool disposing)
    {
      // The subscription is made to a static event, which would otherwise keep a reference to this
      // form after disposal.
      if (disposing)
      {
        UserSettController.UserSettingsChanged -= new DelUserSettingsChanged(onUserSettingsChanged);
      }
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and the single "Dictations" grid band bound to dsNotifDictations.
    /// FilePath is a hidden column that holds the row key. The band defines both row layouts that
    /// SetGridRowLayout switches between. The popup fades out over 1000 ms in steps of 10 and
    /// reaches at most 0.9 transparency.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewDictNotif));
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Dictations", -1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Author");
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Created");
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AudioLength");
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FilePath");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsPriority");
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.RowLayout rowLayout1 = new Infragistics.Win.UltraWinGrid.RowLayout("AudioLengthInNewRow");
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo1 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "Author", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo2 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "Created", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo3 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "AudioLength", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo4 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "FilePath", -1, Infragistics.Win.DefaultableBoolean.True);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo5 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "IsPriority", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayout rowLayout2 = new Infragistics.Win.UltraWinGrid.RowLayout("Normal");
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo6 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "Author", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo7 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "Created", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo8 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "AudioLength", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo9 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "FilePath", -1, Infragistics.Win.DefaultableBoolean.True);
      Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo10 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Zero, "IsPriority", -1, Infragistics.Win.DefaultableBoolean.False);
      Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
      this.panMain = new System.Windows.Forms.Panel();
      this.ctx = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ctxMenuItemStartTranscription = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxMenuItemShowWorklist = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.ctxMenuItemDisplayVisualNotification = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxMenuItemDisplayVisualNotificationForHighPriority = new System.Windows.Forms.ToolStripMenuItem();
      this.ctxMenuItemDisplayReminder = new System.Windows.Forms.ToolStripMenuItem();
      this.lblSeparator = new Infragistics.Win.Misc.UltraLabel();
      this.griDictations = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.dsNotifDictations = new ValdeZa.SpeechExec.Worklist.Forms.DataSets.DSNotifDictations();
      this.lblNotifCriteria = new System.Windows.Forms.Label();
      this.llStartTrans = new System.Windows.Forms.Label();
      this.llGotoWorklist = new System.Windows.Forms.Label();
      this.picShowWorklist = new System.Windows.Forms.PictureBox();
      this.picStartTran = new System.Windows.Forms.PictureBox();
      this.lblSuspendedValue = new System.Windows.Forms.Label();
      this.labSuspInToDoText = new System.Windows.Forms.Label();
      this.lblToDoAllValue = new System.Windows.Forms.Label();
      this.lblToDoAllText = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).BeginInit();
      this.panMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picShowWorklist)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picStartTran)).BeginInit();
      this.ctx.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.griDictations)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsNotifDictations)).BeginInit();
      this.SuspendLayout();
      // 
      // pictIcon
      // 
      resources.ApplyResources(this.pictIcon, "pictIcon");
      // 
      // panCloseButton
      // 
      resources.ApplyResources(this.panCloseButton, "panCloseButton");
      // 
      // panContextMenuButton
      // 
      resources.ApplyResources(this.panContextMenuButton, "panContextMenuButton");
      // 
      // lblTitle
      // 
      resources.ApplyResources(this.lblTitle, "lblTitle");
      // 
      // panMain
      // 
      resources.ApplyResources(this.panMain, "panMain");
      this.panMain.Controls.Add(this.llGotoWorklist);
      this.panMain.Controls.Add(this.llStartTrans);
      this.panMain.Controls.Add(this.lblNotifCriteria);
      this.panMain.Controls.Add(this.picShowWorklist);
      this.panMain.Controls.Add(this.picStartTran);
      this.panMain.Controls.Add(this.lblSuspendedValue);
      this.panMain.Controls.Add(this.labSuspInToDoText);
      this.panMain.Controls.Add(this.lblToDoAllValue);
      this.panMain.Controls.Add(this.lblToDoAllText);
      this.panMain.Name = "panMain";
      // 
      // llGotoWorklist
      // 
      resources.ApplyResources(this.llGotoWorklist, "llGotoWorklist");
      this.llGotoWorklist.Cursor = System.Windows.Forms.Cursors.Hand;
      this.llGotoWorklist.ForeColor = System.Drawing.Color.Blue;
      this.llGotoWorklist.Name = "llGotoWorklist";
      this.llGotoWorklist.Click += new System.EventHandler(this.llGotoWorklist_Click);
      // 
      // llStartTrans
      // 
      resources.ApplyResources(this.llStartTrans, "llStartTrans");
      this.llStartTrans.Cursor = System.Windows.Forms.Cursors.Hand;
      this.llStartTrans.ForeColor = System.Drawing.Color.Blue;
      this.llStartTrans.Name = "llStartTrans";
      this.llStartTrans.Click += new System.EventHandler(this.llStartTrans_Click);
      // 
      // lblNotifCriteria
      // 
      resources.ApplyResources(this.lblNotifCriteria, "lblNotifCriteria");
      this.lblNotifCriteria.Name = "lblNotifCriteria";
      // 
      // picShowWorklist
      // 
      resources.ApplyResources(this.picShowWorklist, "picShowWorklist");
      this.picShowWorklist.Name = "picShowWorklist";
      this.picShowWorklist.TabStop = false;
      // 
      // picStartTran
      // 
      resources.ApplyResources(this.picStartTran, "picStartTran");
      this.picStartTran.Name = "picStartTran";
      this.picStartTran.TabStop = false;
      // 
      // lblSuspendedValue
      // 
      resources.ApplyResources(this.lblSuspendedValue, "lblSuspendedValue");
      this.lblSuspendedValue.Name = "lblSuspendedValue";
      // 
      // labSuspInToDoText
      // 
      resources.ApplyResources(this.labSuspInToDoText, "labSuspInToDoText");
      this.labSuspInToDoText.Name = "labSuspInToDoText";
      // 
      // lblToDoAllValue
      // 
      resources.ApplyResources(this.lblToDoAllValue, "lblToDoAllValue");
      this.lblToDoAllValue.Name = "lblToDoAllValue";
      // 
      // lblToDoAllText
      // 
      resources.ApplyResources(this.lblToDoAllText, "lblToDoAllText");
      this.lblToDoAllText.Name = "lblToDoAllText";
      // 
      // ctx
      // 
      this.ctx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctxMenuItemStartTranscription,
            this.ctxMenuItemShowWorklist,
            this.toolStripSeparator1,
            this.ctxMenuItemDisplayVisualNotification,
            this.ctxMenuItemDisplayVisualNotificationForHighPriority,
            this.ctxMenuItemDisplayReminder});
      this.ctx.Name = "ctx";
      resources.ApplyResources(this.ctx, "ctx");
      this.ctx.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ctx_Closed);
      // 
      // ctxMenuItemStartTranscription
      // 
      this.ctxMenuItemStartTranscription.Name = "ctxMenuItemStartTranscription";
      resources.ApplyResources(this.ctxMenuItemStartTranscription, "ctxMenuItemStartTranscription");
      this.ctxMenuItemStartTranscription.Click += new System.EventHandler(this.ctxMenuItemStartTranscription_Click);
      // 
      // ctxMenuItemShowWorklist
      // 
      this.ctxMenuItemShowWorklist.Name = "ctxMenuItemShowWorklist";
      resources.ApplyResources(this.ctxMenuItemShowWorklist, "ctxMenuItemShowWorklist");
      this.ctxMenuItemShowWorklist.Click += new System.EventHandler(this.ctxMenuItemShowWorklist_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // ctxMenuItemDisplayVisualNotification
      // 
      this.ctxMenuItemDisplayVisualNotification.Name = "ctxMenuItemDisplayVisualNotification";
      resources.ApplyResources(this.ctxMenuItemDisplayVisualNotification, "ctxMenuItemDisplayVisualNotification");
      this.ctxMenuItemDisplayVisualNotification.Click += new System.EventHandler(this.ctxMenuItemDisplayVisualNotification_Click);
      // 
      // ctxMenuItemDisplayVisualNotificationForHighPriority
      // 
      this.ctxMenuItemDisplayVisualNotificationForHighPriority.Name = "ctxMenuItemDisplayVisualNotificationForHighPriority";
      resources.ApplyResources(this.ctxMenuItemDisplayVisualNotificationForHighPriority, "ctxMenuItemDisplayVisualNotificationForHighPriority");
      this.ctxMenuItemDisplayVisualNotificationForHighPriority.Click += new System.EventHandler(this.ctxMenuItemDisplayVisualNotificationForHighPriority_Click);
      // 
      // ctxMenuItemDisplayReminder
      // 
      this.ctxMenuItemDisplayReminder.CheckOnClick = true;
      this.ctxMenuItemDisplayReminder.Name = "ctxMenuItemDisplayReminder";
      resources.ApplyResources(this.ctxMenuItemDisplayReminder, "ctxMenuItemDisplayReminder");
      // 
      // lblSeparator
      // 
      appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(161)))), ((int)(((byte)(209)))));
      resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
      resources.ApplyResources(appearance4, "appearance4");
      appearance4.ForceApplyResources = "FontData|";
      this.lblSeparator.Appearance = appearance4;
      this.lblSeparator.BorderStyleOuter = Infragistics.Win.UIElementBorderStyle.Solid;
      resources.ApplyResources(this.lblSeparator, "lblSeparator");
      this.lblSeparator.Name = "lblSeparator";
      // 
      // griDictations
      // 
      resources.ApplyResources(this.griDictations, "griDictations");
      this.griDictations.DataSource = this.dsNotifDictations;
      appearance17.BackColor = System.Drawing.Color.Transparent;
      appearance17.BorderColor = System.Drawing.Color.Transparent;
      appearance17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
      resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
      resources.ApplyResources(appearance17, "appearance17");
      appearance17.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Appearance = appearance17;
      this.griDictations.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      ultraGridBand1.ColHeadersVisible = false;
      ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
      appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      ultraGridColumn1.CellAppearance = appearance5;
      ultraGridColumn1.Header.VisiblePosition = 1;
      ultraGridColumn1.RowLayoutColumnInfo.OriginX = 2;
      ultraGridColumn1.RowLayoutColumnInfo.OriginY = 0;
      ultraGridColumn1.RowLayoutColumnInfo.SpanX = 2;
      ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
      ultraGridColumn1.TabStop = false;
      ultraGridColumn1.Width = 165;
      ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
      resources.ApplyResources(appearance7, "appearance7");
      appearance7.ForceApplyResources = "";
      ultraGridColumn2.CellAppearance = appearance7;
      ultraGridColumn2.Header.VisiblePosition = 2;
      ultraGridColumn2.RowLayoutColumnInfo.OriginX = 4;
      ultraGridColumn2.RowLayoutColumnInfo.OriginY = 0;
      ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
      ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
      ultraGridColumn2.TabStop = false;
      ultraGridColumn2.Width = 87;
      ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
      resources.ApplyResources(appearance8, "appearance8");
      appearance8.ForceApplyResources = "";
      ultraGridColumn3.CellAppearance = appearance8;
      ultraGridColumn3.Header.VisiblePosition = 3;
      ultraGridColumn3.RowLayoutColumnInfo.OriginX = 6;
      ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
      ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
      ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
      ultraGridColumn3.TabStop = false;
      ultraGridColumn3.Width = 80;
      ultraGridColumn4.Header.VisiblePosition = 4;
      ultraGridColumn4.Hidden = true;
      ultraGridColumn4.RowLayoutColumnInfo.OriginX = 6;
      ultraGridColumn4.RowLayoutColumnInfo.OriginY = 0;
      ultraGridColumn4.RowLayoutColumnInfo.SpanX = 2;
      ultraGridColumn4.RowLayoutColumnInfo.SpanY = 2;
      ultraGridColumn5.Header.VisiblePosition = 0;
      ultraGridColumn5.MinWidth = 7;
      ultraGridColumn5.RowLayoutColumnInfo.OriginX = 0;
      ultraGridColumn5.RowLayoutColumnInfo.OriginY = 0;
      ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
      ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
      ultraGridColumn5.Width = 7;
      ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5});
      ultraGridBand1.ExcludeFromColumnChooser = Infragistics.Win.UltraWinGrid.ExcludeFromColumnChooser.True;
      ultraGridBand1.Expandable = false;
      appearance6.BorderColor = System.Drawing.Color.Transparent;
      ultraGridBand1.Override.ActiveRowAppearance = appearance6;
      rowLayoutColumnInfo1.OriginX = 2;
      rowLayoutColumnInfo1.OriginY = 0;
      rowLayoutColumnInfo1.SpanX = 2;
      rowLayoutColumnInfo1.SpanY = 2;
      rowLayoutColumnInfo2.OriginX = 4;
      rowLayoutColumnInfo2.OriginY = 0;
      rowLayoutColumnInfo2.SpanX = 2;
      rowLayoutColumnInfo2.SpanY = 2;
      rowLayoutColumnInfo3.OriginX = 4;
      rowLayoutColumnInfo3.OriginY = 2;
      rowLayoutColumnInfo3.SpanX = 2;
      rowLayoutColumnInfo3.SpanY = 2;
      rowLayoutColumnInfo4.OriginX = 6;
      rowLayoutColumnInfo4.OriginY = 0;
      rowLayoutColumnInfo4.SpanX = 2;
      rowLayoutColumnInfo4.SpanY = 2;
      rowLayoutColumnInfo5.OriginX = 0;
      rowLayoutColumnInfo5.OriginY = 0;
      rowLayoutColumnInfo5.SpanX = 2;
      rowLayoutColumnInfo5.SpanY = 2;
      rowLayout1.ColumnInfos.AddRange(new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo[] {
            rowLayoutColumnInfo1,
            rowLayoutColumnInfo2,
            rowLayoutColumnInfo3,
            rowLayoutColumnInfo4,
            rowLayoutColumnInfo5});
      rowLayout1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
      rowLayoutColumnInfo6.OriginX = 2;
      rowLayoutColumnInfo6.OriginY = 0;
      rowLayoutColumnInfo6.SpanX = 2;
      rowLayoutColumnInfo6.SpanY = 2;
      rowLayoutColumnInfo7.OriginX = 4;
      rowLayoutColumnInfo7.OriginY = 0;
      rowLayoutColumnInfo7.SpanX = 2;
      rowLayoutColumnInfo7.SpanY = 2;
      rowLayoutColumnInfo8.OriginX = 6;
      rowLayoutColumnInfo8.OriginY = 0;
      rowLayoutColumnInfo8.SpanX = 2;
      rowLayoutColumnInfo8.SpanY = 2;
      rowLayoutColumnInfo9.OriginX = 6;
      rowLayoutColumnInfo9.OriginY = 0;
      rowLayoutColumnInfo9.SpanX = 2;
      rowLayoutColumnInfo9.SpanY = 2;
      rowLayoutColumnInfo10.OriginX = 0;
      rowLayoutColumnInfo10.OriginY = 0;
      rowLayoutColumnInfo10.SpanX = 2;
      rowLayoutColumnInfo10.SpanY = 2;
      rowLayout2.ColumnInfos.AddRange(new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo[] {
            rowLayoutColumnInfo6,
            rowLayoutColumnInfo7,
            rowLayoutColumnInfo8,
            rowLayoutColumnInfo9,
            rowLayoutColumnInfo10});
      rowLayout2.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
      ultraGridBand1.RowLayouts.AddRange(new Infragistics.Win.UltraWinGrid.RowLayout[] {
            rowLayout1,
            rowLayout2});
      ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
      this.griDictations.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
      this.griDictations.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.griDictations.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      this.griDictations.DisplayLayout.DefaultSelectedBackColor = System.Drawing.Color.Transparent;
      this.griDictations.DisplayLayout.DefaultSelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(90)))), ((int)(((byte)(125)))));
      appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance22.BorderColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
      resources.ApplyResources(appearance22, "appearance22");
      appearance22.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.GroupByBox.Appearance = appearance22;
      appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
      resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
      resources.ApplyResources(appearance23, "appearance23");
      appearance23.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
      this.griDictations.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.griDictations.DisplayLayout.GroupByBox.Hidden = true;
      appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance24.BackColor2 = System.Drawing.SystemColors.Control;
      appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
      appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
      resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
      resources.ApplyResources(appearance24, "appearance24");
      appearance24.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
      this.griDictations.DisplayLayout.MaxColScrollRegions = 1;
      this.griDictations.DisplayLayout.MaxRowScrollRegions = 1;
      this.griDictations.DisplayLayout.Override.ActiveAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
      this.griDictations.DisplayLayout.Override.ActiveCellBorderThickness = 0;
      this.griDictations.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.griDictations.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.griDictations.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
      this.griDictations.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.griDictations.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.griDictations.DisplayLayout.Override.AllowGroupBy = Infragistics.Win.DefaultableBoolean.False;
      this.griDictations.DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
      this.griDictations.DisplayLayout.Override.AllowGroupSwapping = Infragistics.Win.UltraWinGrid.AllowGroupSwapping.NotAllowed;
      this.griDictations.DisplayLayout.Override.AllowMultiCellOperations = Infragistics.Win.UltraWinGrid.AllowMultiCellOperation.None;
      this.griDictations.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
      this.griDictations.DisplayLayout.Override.AllowRowLayoutCellSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
      this.griDictations.DisplayLayout.Override.AllowRowLayoutColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.NotAllowed;
      this.griDictations.DisplayLayout.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
      this.griDictations.DisplayLayout.Override.AllowRowLayoutLabelSpanSizing = Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;
      this.griDictations.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
      this.griDictations.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.griDictations.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
      this.griDictations.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.None;
      this.griDictations.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
      appearance25.BackColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
      resources.ApplyResources(appearance25, "appearance25");
      appearance25.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.CardAreaAppearance = appearance25;
      appearance26.BorderColor = System.Drawing.Color.Transparent;
      appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
      resources.ApplyResources(appearance26, "appearance26");
      appearance26.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.CellAppearance = appearance26;
      this.griDictations.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this.griDictations.DisplayLayout.Override.CellPadding = 0;
      this.griDictations.DisplayLayout.Override.GroupByColumnsHidden = Infragistics.Win.DefaultableBoolean.True;
      appearance27.BackColor = System.Drawing.SystemColors.Control;
      appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Elliptical;
      appearance27.BorderColor = System.Drawing.SystemColors.Window;
      resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
      resources.ApplyResources(appearance27, "appearance27");
      appearance27.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.GroupByRowAppearance = appearance27;
      resources.ApplyResources(appearance28, "appearance28");
      resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
      appearance28.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.HeaderAppearance = appearance28;
      this.griDictations.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.griDictations.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance29.BackColor = System.Drawing.Color.Transparent;
      appearance29.BorderColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
      resources.ApplyResources(appearance29, "appearance29");
      appearance29.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.RowAppearance = appearance29;
      this.griDictations.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance30.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
      resources.ApplyResources(appearance30, "appearance30");
      appearance30.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.SelectedCellAppearance = appearance30;
      appearance31.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
      resources.ApplyResources(appearance31, "appearance31");
      appearance31.ForceApplyResources = "FontData|";
      this.griDictations.DisplayLayout.Override.SelectedRowAppearance = appearance31;
      this.griDictations.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.griDictations.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.griDictations.DisplayLayout.Override.SelectTypeGroupByRow = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.griDictations.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.griDictations.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
      this.griDictations.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
      this.griDictations.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.griDictations.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.griDictations.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
      this.griDictations.Name = "griDictations";
      this.griDictations.TabStop = false;
      this.griDictations.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.griDictations_InitializeRow);
      // 
      // dsNotifDictations
      // 
      this.dsNotifDictations.DataSetName = "DSNotifDictations";
      this.dsNotifDictations.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // FrmNewDictNotif
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblSeparator);
      this.Controls.Add(this.griDictations);
      this.Controls.Add(this.panMain);
      this.FadeOutDuration = 1000D;
      this.FadeOutStep = 10;
      this.MaxTransparency = 0.9D;
      this.Name = "FrmNewDictNotif";
      this.Title = "You have new dictations for transcription.";
      this.ContextMenuButtonClick += new System.EventHandler(this.FrmNewDictNotif_ContextMenuButtonClick);
      this.Controls.SetChildIndex(this.pictIcon, 0);
      this.Controls.SetChildIndex(this.lblTitle, 0);
      this.Controls.SetChildIndex(this.panContextMenuButton, 0);
      this.Controls.SetChildIndex(this.panCloseButton, 0);
      this.Controls.SetChildIndex(this.panMain, 0);
      this.Controls.SetChildIndex(this.griDictations, 0);
      this.Controls.SetChildIndex(this.lblSeparator, 0);
      ((System.ComponentModel.ISupportInitialize)(this.pictIcon)).EndInit();
      this.panMain.ResumeLayout(false);
      this.panMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picShowWorklist)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picStartTran)).EndInit();
      this.ctx.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.griDictations)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsNotifDictations)).EndInit();
      this.ResumeLayout(false);
    }

    private IContainer components;
    private Panel panMain;

    private System.Windows.Forms.PictureBox picShowWorklist;
    private System.Windows.Forms.PictureBox picStartTran;

    private System.Windows.Forms.Label lblSuspendedValue;
    private System.Windows.Forms.Label labSuspInToDoText;
    private System.Windows.Forms.Label lblToDoAllValue;
    private System.Windows.Forms.Label lblToDoAllText;

    private ContextMenuStrip ctx;
    private ToolStripMenuItem ctxMenuItemStartTranscription;
    private ToolStripMenuItem ctxMenuItemShowWorklist;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem ctxMenuItemDisplayVisualNotification;
    private ToolStripMenuItem ctxMenuItemDisplayReminder;
    private Label lblNotifCriteria;
    private Label llStartTrans;
    private Label llGotoWorklist;
    private ToolStripMenuItem ctxMenuItemDisplayVisualNotificationForHighPriority;
    private Infragistics.Win.UltraWinGrid.UltraGrid griDictations;
    /// <summary>
    /// Holds the rows behind the grid, looked up by FilePath through FindByFilePath.
    /// </summary>
    private DSNotifDictations dsNotifDictations;
    private Infragistics.Win.Misc.UltraLabel lblSeparator;
  }
}
