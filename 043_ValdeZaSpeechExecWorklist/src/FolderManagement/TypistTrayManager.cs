/*
 * Keeps one merged in-memory copy of the dictations from the folders that feed the typist tray,
 * exposes it as a dataset and a filtered, sorted data view, and turns changes in those folders
 * into events, a notification dialog and sounds. The single instance is built by initialize, which
 * first tears down any previous one; the constructor arms a reminder timer, loads the data and
 * subscribes to folder and user-settings events. Created, modified or deleted dictations update
 * the dataset under a shared lock, then raise asynchronous events and open or refresh the dialog
 * through performNotificationSteps. The timer re-runs those steps as a reminder, and the counts
 * shown come from getTypistTrayDictationInfo, which walks the view with an optional extra
 * notification filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using JetBrains.Annotations;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.API;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.EventHandling;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Worklist.Forms;
using ValdeZa.SpeechExec.Worklist.Forms.DataSets;
using ValdeZa.SpeechExec.Worklist.Forms.NotificationDialogs;
using ValdeZa.SpeechExec.Worklist.Helpers;
using ValdeZa.SpeechExec.Worklist.Resources;
using ValdeZa.SpeechExec.Worklist.Workflow;
namespace ValdeZa.SpeechExec.Worklist.FolderManagement
  {
    /// <summary>
    /// Manages the TypistTray folders, emits events on their change. Databinding is made with TypistTray DS and DV.
    /// Singleton.
    /// </summary>
    internal sealed class TypistTrayManager
      {
        /// <summary>
        /// Parameterless, so handlers learn only that a dictation arrived; it is raised with
        /// BeginInvoke and runs off the calling thread.
        /// </summary>
        internal delegate void NewTypistTrayDictationArrivedEventHandler ();
        /// <summary>
        /// Parameterless as well and raised with BeginInvoke; it is raised on every delete event
        /// for an input folder, even when no matching row was found.
        /// </summary>
        internal delegate void NewTypistTrayDictationDeletedEventHandler ();


        #region Private members

        /// <summary>
        /// The merged dictation dataset. refillTypistTrayDS creates it once and afterwards clears
        /// and reloads the same instance; single rows are merged in or deleted by the folder event
        /// handlers, and deinitInstance sets it to null.
        /// </summary>
        private DSFILELIST                                 m_dsTypistTray;
        /// <summary>
        /// A null view also means "not loaded yet", which fillTypistTrayDSIfEmpty uses to trigger a
        /// load. getTypistTrayDictationInfo may swap its RowFilter for a moment while counting.
        /// </summary>
        private DataView                                   m_dvTypistTray;                         // for databinding
        /// <summary>
        /// The open notification or reminder dialog, or null when none is shown. While it is set,
        /// performNotificationSteps refreshes it instead of creating another; the Closing handler
        /// disposes it and sets it back to null.
        /// </summary>
        private FrmNewDictNotif                            m_frmNotifDialog;

        /// <summary>
        /// A row-filter expression that narrows which dictations are counted for notifications; the
        /// empty string means no extra filter. It is set by setNotificationFilter and applied only
        /// inside getTypistTrayDictationInfo.
        /// </summary>
        private string                                     m_sNotificationFilterString          = "";
        /// <summary>
        /// Localized text shown as CriteriaText in the dialog, describing the notification filter.
        /// </summary>
        private string                                     m_sNotificationLocalizedFilterString = "";

        /// <summary>
        /// Fires the reminder. The interval comes from the reminder setting in minutes; each tick
        /// stops the timer and re-arms it afterwards.
        /// </summary>
        private System.Timers.Timer m_timReminder;

        /// <summary>
        /// The singleton. initialize replaces it and deinitialize sets it to null.
        /// </summary>
        private static TypistTrayManager                   m_Inst;

        /// <summary>
        /// A lock object to synchronize events called in different threads
        /// </summary>
        private object                                     m_LockObjForDictEvents = new object();

        #endregion Private members

        #region Exposed events

        /// <summary>
        /// Raised asynchronously after a merge has added a new dictation ID that passes the urgency
        /// checks.
        /// </summary>
        internal event NewTypistTrayDictationArrivedEventHandler  NewTypistTrayDictationArrived;
        /// <summary>
        /// Raised asynchronously after a delete event for an input folder has been handled.
        /// </summary>
        internal event NewTypistTrayDictationDeletedEventHandler  NewTypistTrayDictationDeleted;

        /// <summary>
        /// Passes on FolderDSManager's event of the same name, with this manager as the sender.
        /// </summary>
        internal event EventHandler TranPendingFolderContentsChanged;

        #endregion

        #region Static events

        [CanBeNull]
        internal static event EventHandler TypistTrayManagerInitialised;

        #endregion

        #region Private constructor

        /// <summary>
        /// FolderDSManager.I must already be set, because the constructor subscribes to its events.
        /// The data is loaded before those subscriptions are made.
        /// </summary>
        private TypistTrayManager ()
          {
            Trace.LogEnter("TypistTrayManager", "TypistTrayManager");
            m_timReminder = new System.Timers.Timer();
            m_timReminder.Stop();
            m_timReminder.Elapsed += onReminderTimerElapsed;
            // Starts the timer only if the reminder setting is on and its interval is not zero.
            setReminderTimer();

            // A static event; deinitInstance removes this handler again so a replaced instance no
            // longer re-arms its timer.
            UserSettController.UserSettingsChanged += onUserSettingsChanged;

            fillTypistTrayDSIfEmpty();
            FolderDSManager.I.DictationCreatedOrModified   += onNewTranPendingFolderDictation;
            FolderDSManager.I.DictationDeleted             += onDeletedTranPendingFolderDictation;
            FolderDSManager.I.FolderPropertiesChanged      += onFolderPropertiesChanged;
            FolderDSManager.I.TranPendingFolderContentsChanged += onTranPendingFolderContentsChanged;

          } /* TypistTrayManager () */

        #endregion Private constructor

        #region Internals

        /// <summary>
        /// Null before the first initialize and after deinitialize.
        /// </summary>
        internal static TypistTrayManager I
          {
            get 
              { return m_Inst; }
          } /* I */

        /// <summary>
        /// The first access loads the data. Later reloads reuse the same DataView object, so
        /// controls bound to it stay bound.
        /// </summary>
        internal DataView TypistTrayDictationsDV
          {
            get 
              { 
				fillTypistTrayDSIfEmpty();
				return m_dvTypistTray; 
			  }
          } /* TypistTrayDictationsDV */

        /// <summary>
        /// Loads on first access like the view. After that, refills clear and reload this same
        /// dataset instance rather than replacing it.
        /// </summary>
        internal DataSet TypistTrayDictationsDS
          {
            get
              {
                fillTypistTrayDSIfEmpty();
                return m_dsTypistTray;
              }
          } /* TypistTrayDictationsDS */

        /// <summary>
        /// Deinitializing first stops the old instance's timer and removes its handlers before a
        /// new instance subscribes. The static event fires only after m_Inst is assigned.
        /// </summary>
        internal static void initialize ()
          {
            Trace.LogEnter("TypistTrayManager", "initialize");
            deinitialize();
            m_Inst = new TypistTrayManager();
            fireTypistTrayManagerInitialised();
          } /* initialize () */

        private static void fireTypistTrayManagerInitialised ()
          {
            Trace.LogEnter("TypistTrayManager", "fireTypistTrayManagerInitialised");
            TypistTrayManagerInitialised?.Invoke(null, EventArgs.Empty);
          } /* fireTypistTrayManagerInitialised () */

        /// <summary>
        /// With no instance this only resets the field; otherwise the instance first unhooks itself
        /// and drops its data.
        /// </summary>
        internal static void deinitialize ()
          {
            Trace.LogEnter("TypistTrayManager", "deinitialize");

            if ( m_Inst != null )
              { m_Inst.deinitInstance(); }

            m_Inst = null;
          } /* deinitialize () */

        /// <summary>
        /// Only stores the strings. They take effect the next time dictation info is gathered or
        /// the dialog text is set, with no immediate refresh.
        /// </summary>
        internal void setNotificationFilter (string filterString, string localizedFilterString)
          {
            Trace.LogEnter("TypistTrayManager", "setNotificationFilter", "{0}, {1}", filterString, localizedFilterString);

            m_sNotificationFilterString = filterString;
            m_sNotificationLocalizedFilterString = localizedFilterString;
          } /* setNotificationFilter () */

        /// <summary>
        /// Reloads before reapplying filter and sort, because a new filter can add or remove
        /// dictations. The call with bNotification and bForceNotification both false refreshes an
        /// open dialog's counts. With no dialog open it only resets the status bar, since both the
        /// notification and the reminder conditions come out false.
        /// </summary>
        internal void updateFilter ()
          {
            Trace.LogEnter("TypistTrayManager", "updateFilter");

            refillTypistTrayDS();                                   // Filter has changed, so dictations may have been added and/or removed

            bool bUseFilters = FolderDSManager.I.UseFilters;

            if ( m_dvTypistTray != null )
              {
                m_dvTypistTray.RowFilter = bUseFilters ? FolderDSManager.I.FileListFilterString : "";
                m_dvTypistTray.Sort  = FolderDSManager.I.FileListSortString;

                performNotificationSteps(false, true, false, null);
              }
          } /* updateFilter () */

        /// <summary>
        /// Changes only the sort order; the rows are not reloaded.
        /// </summary>
        internal void updateSorting ()
          {
            Trace.LogEnter("TypistTrayManager", "updateSorting");

            if ( m_dvTypistTray != null )
              { m_dvTypistTray.Sort   = FolderDSManager.I.FileListSortString; }

          } /* updateSorting () */

        /// <summary>
        /// The null-conditional does nothing when no dialog is open. Closing it runs
        /// onNotifDialog_Closing, which disposes the form and clears the field.
        /// </summary>
        internal void CloseNotificationWindow ()
          {
            Trace.LogEnter("TypistTrayManager", "CloseNotificationWindow");

            ( m_frmNotifDialog as System.Windows.Forms.Form )?.Close();
          } /* CloseNotificationWindow () */

        /// <summary>
        /// When called from another thread it re-invokes itself on the dialog's thread. A disposed
        /// or missing dialog is skipped.
        /// </summary>
        internal void SetNotificationWindowTopMost ()
          {
            Trace.LogEnter("TypistTrayManager", "SetNotificationWindowTopMost");

            if ( m_frmNotifDialog != null && !m_frmNotifDialog.IsDisposed )
            {
              if ( m_frmNotifDialog.InvokeRequired )
                { m_frmNotifDialog.Invoke(new VoidDelegate(SetNotificationWindowTopMost)); }
              else
                { m_frmNotifDialog.TopMost = true; }
            }
          } /* SetNotificationWindowTopMost () */

        /// <summary>
        /// The pending, suspended and inbox folders count as typist tray inputs; property changes
        /// on them trigger a reload.
        /// </summary>
        internal static bool IsTypistTrayInputFolder (FolderType folderType)
          {
            Trace.LogEnter("TypistTrayManager", "IsTypistTrayInputFolder");
            return folderType == FolderType.TRAN_PENDING_FOLDER
                || folderType == FolderType.TRAN_SUSPENDED_FOLDER
                || folderType == FolderType.INBOX_FOLDER;
          } /* IsTypistTrayInputFolder () */

        #endregion Internals
        #region Privates

        /// <summary>
        /// Each unsubscription is wrapped separately so that one failure does not keep the others
        /// from running. Nulling the view makes any later access reload from scratch.
        /// </summary>
        private void deinitInstance ()
          {
            Trace.LogEnter("TypistTrayManager", "deinitInstance");
            m_timReminder.Stop();
            try
              { FolderDSManager.I.DictationCreatedOrModified -= onNewTranPendingFolderDictation; }
            catch
              { /* No need to handle errors */ }

            try
              { FolderDSManager.I.DictationDeleted -= onDeletedTranPendingFolderDictation; }
            catch
              { /* No need to handle errors */ }

            try
              { FolderDSManager.I.FolderPropertiesChanged -= onFolderPropertiesChanged; }
            catch
              { /* No need to handle errors */ }

            try
            { UserSettController.UserSettingsChanged -= onUserSettingsChanged; }
            catch
            { /* No need to handle errors */ }

            m_dvTypistTray = null;
            m_dsTypistTray = null;
          } /* deinitInstance () */

		/// <summary>
		/// Runs for created or modified dictations, but only for typist tray input folders. The
		/// data is merged under the shared lock. A before/after snapshot of the IDs decides whether
		/// to notify, so modifying a dictation that is already present raises nothing. For example,
		/// if the tray holds IDs A, B and C and X arrives, the counts go from 3 to 4 and X is new,
		/// so the arrived event fires.
		/// </summary>
		private void onNewTranPendingFolderDictation (DSFILELIST newDictRowDS, IDictationProperty dictProperties, bool existingDictation, ModifiedDictationFolderType folderType, string folderID)
          {
            Trace.LogEnter("TypistTrayManager", "onNewTranPendingFolderDictation", "{0}, {1}", existingDictation, folderID);
            if ( folderType != ModifiedDictationFolderType.TypistTrayInputFolder )
              { return; }

            Trace.Log("onNewTranPendingFolderDictation:" + dictProperties.DictationFileName);
            lock ( m_LockObjForDictEvents )
              { 
                fillTypistTrayDSIfEmpty();

                if (m_dvTypistTray == null)
                {
                  return;
                }

                // Only the first DICTATION row of the incoming dataset is read, so it must contain
                // at least one row.
                DSFILELIST.DICTATIONRow dictationRow = newDictRowDS.DICTATION.Rows[0] as DSFILELIST.DICTATIONRow;
                // True when the last user on the dictation is not the active author profile name.
                // Dictations last touched under the current author profile therefore never notify.
                bool urgent  =  !(ValdeZa.SpeechExec.Worklist.Controllers.UserSettController.QuickAccess.Rules_ActiveAuthorProfileName == dictationRow.INNER_LAST_USER);

                TypistTrayDictationInfo  beforeTypistTray = null;
                if ( UserSettController.QuickAccess.Notif_NotificationEnabled )
                  {
                    // With the urgent-only option on, the dictation's own urgent flag must also be
                    // set. When notifications are disabled no snapshot is taken, so no event can
                    // follow.
                    if ( UserSettController.QuickAccess.Notif_ForUrgentDictationsOnly ) {
                        if (urgent) {
                            urgent = dictationRow.INNER_ISURGENT;
                        }
                    }
                    if ( urgent )
                      { beforeTypistTray = getTypistTrayDictationInfo(GetTypistTrayDictationInfoFlags.GET_ALL_EXISTING_FILENAMES); }
                  }

                m_dsTypistTray.MergeNewData(newDictRowDS);
                
                
                // All three conditions are required: the ID was absent before, it is present after
                // the merge, and the count grew.
                if (urgent && beforeTypistTray != null)
                  {
                    TypistTrayDictationInfo afterTypistTray = getTypistTrayDictationInfo(GetTypistTrayDictationInfoFlags.GET_ALL_EXISTING_FILENAMES);
                    if ( !beforeTypistTray.ExistingDictIDs.Contains(dictationRow.FILESPEC) 
                      && afterTypistTray.ExistingDictIDs.Contains(dictationRow.FILESPEC) && afterTypistTray.ExistingDictIDsCount > beforeTypistTray.ExistingDictIDsCount )
                    {
                      fireNewTypistTrayDictationArrivedEvent(dictProperties);
                    }
                  }
              }
          } /* onNewTranPendingFolderDictation () */

        /// <summary>
        /// Requests both flags, so processable IDs and the dialog's notification rows are gathered
        /// as well.
        /// </summary>
        private TypistTrayDictationInfo getTypistTrayDictationInfo ()
          {
            Trace.LogEnter("TypistTrayManager", "getTypistTrayDictationInfo");
            return getTypistTrayDictationInfo(GetTypistTrayDictationInfoFlags.GET_ALL_EXISTING_FILENAMES | GetTypistTrayDictationInfoFlags.GET_ALL_PROCESSABLE_FILENAMES);
          } /* getTypistTrayDictationInfo () */

        /// <summary>
        /// Makes up to five attempts. Only after the fifth failure, and only when throwException is
        /// set, is the exception rethrown; otherwise every failure is just logged. If all attempts
        /// fail it returns the empty info created at the start. Both operands of &amp; are plain
        /// bools, so it gives the same result as &amp;&amp;.
        /// </summary>
        [NotNull]
        private TypistTrayDictationInfo getTypistTrayDictationInfoWithRetry (GetTypistTrayDictationInfoFlags getFlags, bool throwException = false)
          {
            Trace.LogEnter("TypistTrayManager", "getTypistTrayDictationInfoWithRetry");
            TypistTrayDictationInfo result =new TypistTrayDictationInfo();
            int retryCounter = 5;
            while (retryCounter != 0)
            {
              try
              {
                --retryCounter;
                result = getTypistTrayDictationInfo(getFlags, true);
                return result;
              }
              catch (Exception ex)
              {
                if (retryCounter == 0 & throwException)
                {
                  throw;
                }
                Trace.LogDebug($"WARNING: getTypistTrayDictationInfo() failed, retryCounter: '{retryCounter}'", ex);
              }
            }
            return result;
          } /* getTypistTrayDictationInfoWithRetry () */

        /// <summary>
        /// Walks the rows the view currently shows. Every row with a non-empty FILESPEC is counted
        /// as existing whatever the flags; only GET_ALL_PROCESSABLE_FILENAMES changes the result.
        /// If the view has no filter, the notification filter is put on it for the walk and cleared
        /// in the finally block. If the view is already filtered, each row is tested against the
        /// notification filter in a scratch table, so both filters must match.
        /// </summary>
        [NotNull]
        private TypistTrayDictationInfo getTypistTrayDictationInfo (GetTypistTrayDictationInfoFlags getFlags, bool throwException = false)
          {
            Trace.LogEnter("TypistTrayManager", "getTypistTrayDictationInfo");
            TypistTrayDictationInfo result =new TypistTrayDictationInfo();

            // With no data loaded the result is empty, with zero counts.
            if ( m_dvTypistTray == null )
              { return result; }

            // Clone copies only the schema. The empty scratch table holds one row at a time for
            // filter testing.
            DSFILELIST.DICTATIONDataTable dictationTable = m_dsTypistTray.DICTATION.Clone() as DSFILELIST.DICTATIONDataTable;
            DSFILELIST.DICTATIONRow       drDict;
            string                        processableDictID = "";

            // True when the view has no row filter, meaning this method may set the notification
            // filter directly and must undo it.
            bool bFilterSetted = m_dvTypistTray.RowFilter == "";
            if ( bFilterSetted )  // Need to filter?
              { if ( m_sNotificationFilterString != "" ) m_dvTypistTray.RowFilter = m_sNotificationFilterString; }

            try
              {
                System.Collections.IEnumerator drvEnum = null;
                // A failure to enumerate either propagates or yields an empty result, depending on
                // throwException.
                try
                  { drvEnum = m_dvTypistTray.GetEnumerator(); }
                catch
                  {
                    if ( throwException )
                      { throw; }
                    else
                      { return result; }
                  }
                while ( drvEnum.MoveNext() )
                  {
                    drDict = (drvEnum.Current as DataRowView).Row as DSFILELIST.DICTATIONRow;
                    if ( (m_sNotificationFilterString != "") && !bFilterSetted )
                      {
                        dictationTable.Rows.Add(drDict.ItemArray);  // Only add things that need to be filtered. If the Dataview is filtered, then the row would be invalid
                        // Select evaluates the notification filter against this single copied row.
                        // The finally clause empties the scratch table even when continue skips
                        // the row.
                        try { if ( dictationTable.Select(m_sNotificationFilterString).Length == 0 ) continue; }
                        finally { dictationTable.Clear(); }
                      }

                    if ( drDict != null )
                      {
                        processableDictID = "";
                        // A null FILESPEC throws on the typed accessor. It is treated as empty, so
                        // the row is neither counted nor listed.
                        try
                          { processableDictID = drDict.FILESPEC; }
                        catch
                          { processableDictID = ""; }

                        if ( !string.IsNullOrEmpty(processableDictID) ) {
                            result.addExistingDictID(processableDictID);
                            if ( (getFlags & GetTypistTrayDictationInfoFlags.GET_ALL_PROCESSABLE_FILENAMES) != 0 ) {
                                try {
                                    // Any failure here only leaves the row out of the processable
                                    // list; it has already been counted as existing.
                                    if ( WorkflowManager.isDictationProcessable(drDict) ) {
                                        var creation = drDict.IsNull("CreationDateTime") ? DateTime.MinValue : (DateTime)drDict["CreationDateTime"];
                                        // The length is built from whole seconds; for example, 95
                                        // seconds gives 00:01:35.
                                        result.addProcessableDictID(
                                            processableDictID,
                                            drDict["Author"] as string,
                                            creation,
                                            new TimeSpan(0, 0, drDict.DICTLENGTHSECONDS),
                                            drDict.INNER_ISURGENT
                                        );
                                    }
                                }
                                catch ( Exception ) {
                                    /* No need to handle errors */
                                }
                            } 
                        }
                      }

                } } /* while (drvEnum .MoveNext) */
            finally
              {
                // Restores the unfiltered state only when this method set the filter itself.
                if ( bFilterSetted )
                  { m_dvTypistTray.RowFilter = ""; }
              }

            return result;
          } /* getTypistTrayDictationInfo () */

        /// <summary>
        /// Creates the dataset on first use and clears it afterwards. It merges each input folder
        /// dataset separately, skipping null entries, then binds the view and applies the current
        /// filter and sort.
        /// </summary>
        private void refillTypistTrayDS ()
          {
            Trace.LogEnter("TypistTrayManager", "refillTypistTrayDS");
            if ( m_dsTypistTray == null )
              { m_dsTypistTray = FileListController.Instance.getEmptyDS(); }
            else
              { m_dsTypistTray.Clear(); }

            DataSet[] dsArr = FolderDSManager.I.getTypistTrayInputDSs();

            // Load mode suspends notifications and constraint checks while the rows are merged.
            m_dsTypistTray.DICTATION.BeginLoadData();
                for ( int i = 0; i < dsArr.Length; i++ )        // don't use Merge(array) to avoid errors with malformed dictations
                  { if ( dsArr[i] != null ) 
                        m_dsTypistTray.Merge(dsArr[i]); }
                // Marks the merged rows as unchanged. This lets a later Delete followed by
                // AcceptChanges remove a row outright.
                m_dsTypistTray.AcceptChanges();
            m_dsTypistTray.DICTATION.EndLoadData();

            // The view is created only once and rebound to the table afterwards.
            if ( m_dvTypistTray == null )
              { m_dvTypistTray = new DataView(); }

            m_dvTypistTray.Table     = m_dsTypistTray.DICTATION;
            m_dvTypistTray.RowFilter = FolderDSManager.I.UseFilters ? FolderDSManager.I.FileListFilterString : "";
            m_dvTypistTray.Sort      = FolderDSManager.I.FileListSortString;


          } /* refillTypistTrayDS () */

        /// <summary>
        /// A null view is the only "not loaded" test; a loaded but empty tray does not reload.
        /// </summary>
        private void fillTypistTrayDSIfEmpty ()
          {
            Trace.LogEnter("TypistTrayManager", "fillTypistTrayDSIfEmpty");
            if ( m_dvTypistTray != null )
              { return; }

            refillTypistTrayDS();
          } /* fillTypistTrayDSIfEmpty () */

        /// <summary>
        /// Raises the event without waiting, then runs the notification path with the incoming
        /// dictation's properties.
        /// </summary>
        private void fireNewTypistTrayDictationArrivedEvent (IDictationProperty dictProperties)
          {
            Trace.LogEnter("TypistTrayManager", "fireNewTypistTrayDictationArrivedEvent");
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fffff") + " fireNewTypistTrayDictationArrivedEvent");

            // Fire async event
            NewTypistTrayDictationArrived?.BeginInvoke(null, null);
            performNotificationSteps(true, false, true, dictProperties);
          } /* fireNewTypistTrayDictationArrivedEvent () */

		/// <summary>
		/// Runs under the same lock as the arrival handler. Delete followed by AcceptChanges
		/// removes the row from the table. The deleted event is raised even when no row with that
		/// file spec exists.
		/// </summary>
		private void onDeletedTranPendingFolderDictation (string sSoundFile, ModifiedDictationFolderType folderType)
          {
            Trace.LogEnter("TypistTrayManager", "onDeletedTranPendingFolderDictation", "{0}", sSoundFile);
            if ( folderType != ModifiedDictationFolderType.TypistTrayInputFolder )
              { return; }

            lock ( m_LockObjForDictEvents )
              { 
                Trace.Log("onDeletedTranPendingFolderDictation:" + sSoundFile);

                fillTypistTrayDSIfEmpty();
                //Remove the dictTab
                DSFILELIST.DICTATIONRow drDictation = m_dsTypistTray.DICTATION.FindByFileSpec(sSoundFile);
                if ( drDictation != null )
                  {
                    drDictation.Delete();
                    m_dsTypistTray.AcceptChanges();
                  }
                fireNewTypistTrayDictationDeletedEvent(sSoundFile);
              }

          } /* onDeletedTranPendingFolderDictation () */

        /// <summary>
        /// Recounts and updates an open dialog and removes the dictation from its list. For
        /// example, one waiting dictation deleted leaves zero, so the dialog closes.
        /// </summary>
        private void fireNewTypistTrayDictationDeletedEvent (string sSoundFile)
          {
            Trace.LogEnter("TypistTrayManager", "fireNewTypistTrayDictationDeletedEvent");
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fffff") + " fireNewTypistTrayDictationDeletedEvent");

            // Fire async event
            NewTypistTrayDictationDeleted?.BeginInvoke(null, null);

            if ( m_frmNotifDialog != null )
              {
                TypistTrayDictationInfo dictationInfo = getTypistTrayDictationInfo();

                m_frmNotifDialog.NumOfWaitingDictValue = dictationInfo.ProcessableDictIDsCount;
                m_frmNotifDialog.NumOfAllDictValue     = dictationInfo.ExistingDictIDsCount;
                m_frmNotifDialog.CriteriaText          = m_sNotificationLocalizedFilterString;
                m_frmNotifDialog.RemoveNotificationDication(sSoundFile);

                if ( m_frmNotifDialog.NumOfWaitingDictValue == 0 )
                  { m_frmNotifDialog.Close(); }
              }

          } /* fireNewTypistTrayDictationDeletedEvent (sSoundFile) */

        /// <summary>
        /// When raised off the main window's thread, only refillTypistTrayDS is marshalled to it.
        /// On that thread reloadAndNotify runs instead, and it may also notify.
        /// </summary>
        private void onFolderPropertiesChanged (string sFolderID, FolderType folderType)
          {
            Trace.LogEnter("TypistTrayManager", "onFolderPropertiesChanged", "{0}", sFolderID);
            if ( IsTypistTrayInputFolder(folderType) )
              {
                if ( Worklist.Forms.FormManager.I.WLMain.InvokeRequired )
                  { Worklist.Forms.FormManager.I.WLMain.Invoke((Action)refillTypistTrayDS); }
                else
                  { reloadAndNotify(); }
              }

          } /* onFolderPropertiesChanged () */

        /// <summary>
        /// Relays the event to this manager's own subscribers.
        /// </summary>
        private void onTranPendingFolderContentsChanged(object sender, EventArgs e)
          {
            Trace.LogEnter("TypistTrayManager", "onTranPendingFolderContentsChanged");

            TranPendingFolderContentsChanged?.Invoke(this, e);

          } /* onTranPendingFolderContentsChanged() */

        /// <summary>
        /// Refills without any count comparison or notification.
        /// </summary>
        internal void reload ()
          {
            Trace.LogEnter("TypistTrayManager", "reload");
            refillTypistTrayDS();
          } /* reload () */

        /// <summary>
        /// Takes a count snapshot before the refill and another after it. A dialog follows only
        /// when the counts differ and the first snapshot succeeded; for example, 4 before and 5
        /// after notifies. A swap that keeps the count the same does not.
        /// </summary>
        internal void reloadAndNotify ()
          {
            Trace.LogEnter("TypistTrayManager", "reloadAndNotify");
            bool bBeforeDisySucc = false;

            TypistTrayDictationInfo dictationInfo = new TypistTrayDictationInfo();
            try
              {
                dictationInfo = getTypistTrayDictationInfo(GetTypistTrayDictationInfoFlags.GET_ALL_EXISTING_FILENAMES, true);
                bBeforeDisySucc = true;
              }
            catch (Exception ex)
              { 
                Trace.LogDebug("Failed to get dictationInfo before compare to display notification!", ex);
              }
            refillTypistTrayDS();

            TypistTrayDictationInfo afterDictationInfo = getTypistTrayDictationInfo(GetTypistTrayDictationInfoFlags.GET_ALL_EXISTING_FILENAMES);

            if ( (dictationInfo.ExistingDictIDsCount != afterDictationInfo.ExistingDictIDsCount) && bBeforeDisySucc ) {
                performNotificationSteps(true, true);
            }

          } /* reloadAndNotify () */

        /// <summary>
        /// Sets bForceNotification to true and passes no dictation properties; bForceFullUpdate is
        /// set to true as well.
        /// </summary>
        private void performNotificationSteps (bool bNotification, bool bForceFullUpdate)
          {
            Trace.LogEnter("TypistTrayManager", "performNotificationSteps", "{0}, {1}", bNotification, bForceFullUpdate);
            bForceFullUpdate    = true;

            performNotificationSteps(bNotification, bForceFullUpdate, true, null);
          } /* performNotificationSteps (bNotification, bForceFullUpdate) */

        /// <summary>
        /// If a dialog is open it is refreshed, a sound plays if the dialog is visible, and the
        /// method returns. Otherwise the info is recounted and a new dialog may be created. The
        /// notification case needs bNotification; the reminder case needs its absence. Both need
        /// bForceNotification and at least one existing dictation. A reminder tick arrives here
        /// with bNotification false and bForceNotification true.
        /// </summary>
        private void performNotificationSteps (bool bNotification, bool bForceFullUpdate, bool bForceNotification, [CanBeNull] IDictationProperty dictProperties)
          {
            Trace.LogEnter("TypistTrayManager", "performNotificationSteps", "{0}, {1}, {2}", bNotification, bForceFullUpdate, bForceNotification);
            // Overwritten to true, so an open dialog is always refreshed from a full recount.
            bForceFullUpdate    = true;
            bool bNotificationEnabled = bNotification && UserSettController.QuickAccess.Notif_NotificationEnabled;
            bool bSndNotEnabled = UserSettController.I.getBoolItem(SettingIDs.Notif_SoundNotificationEnabled).BoolValue;

            if ( m_frmNotifDialog != null )
              {
                SetNotificationWindowTopMost();
                if ( bForceFullUpdate || !bNotification )
                  {
                    TypistTrayDictationInfo dictationInfo = getTypistTrayDictationInfo();

                    m_frmNotifDialog.NumOfWaitingDictValue = dictationInfo.ProcessableDictIDsCount;
                    m_frmNotifDialog.NumOfAllDictValue     = dictationInfo.ExistingDictIDsCount;

                    m_frmNotifDialog.SetNotificationDictations(dictationInfo.NotificationDictations);
                  } else
                  {
                    m_frmNotifDialog.NumOfWaitingDictValue++;
                    m_frmNotifDialog.NumOfAllDictValue++;
                    
					if ( dictProperties != null )
                      { m_frmNotifDialog.AddNotificationDication(dictProperties); }
                  }

                m_frmNotifDialog.CriteriaText = m_sNotificationLocalizedFilterString;
                FormManager.I.WLMain.resetStatusBarPanels();

                // Plays the sound for an open dialog only when the dialog is visible.
                if ( bSndNotEnabled && m_frmNotifDialog.Visible )
                  { performSoundNotification(SettingIDs.Notif_SoundNotificationEnabled, SettingIDs.Notif_SoundNotificationFileSpec); }

                return;
              }

            TypistTrayDictationInfo showDictationInfo = getTypistTrayDictationInfo();
                               
            FormManager.I.WLMain.resetStatusBarPanels();
            
            bNotificationEnabled = bNotificationEnabled && bForceNotification && showDictationInfo.ExistingDictIDsCount > 0;
            bool bReminderEnabled  = !bNotification && bForceNotification && UserSettController.QuickAccess.Notif_ReminderEnabled && showDictationInfo.ExistingDictIDsCount > 0;

            // The sound plays before the focus check below, so it is heard even when no dialog is
            // then shown.
            if ( ( bNotificationEnabled || bReminderEnabled ) && bSndNotEnabled ) {
                performSoundNotification(SettingIDs.Notif_SoundNotificationEnabled, SettingIDs.Notif_SoundNotificationFileSpec);
            }
            if ( !bNotificationEnabled && !bReminderEnabled ) {
                return;
            }

            // if we are not in the play recordin or top most dximain then no
            // notification dialog is displayed, 
            if (!PlayRecController.I.IsPlayerVisible &&
                 FormManager.I.TopMostForm != FormManager.I.WLMain &&
                 !(FormManager.I.TopMostForm is FrmAskStartingNextDictation))
            {
              return;
            }

            // The dialog is created on the main window's thread, and its strings are set there as
            // well.
            m_frmNotifDialog = FormManager.I.WLMain.createTranNotifFormInWLThread(bNotification);
            setNotifDialogStringsInWLThread(bNotification);

            m_frmNotifDialog.NumOfWaitingDictValue = showDictationInfo.ProcessableDictIDsCount;
            m_frmNotifDialog.NumOfAllDictValue     = showDictationInfo.ExistingDictIDsCount;
            m_frmNotifDialog.SetNotificationDictations(showDictationInfo.NotificationDictations);

            m_frmNotifDialog.CriteriaText          = m_sNotificationLocalizedFilterString;

            // Writes each changed bool setting back. The reminder timer is re-armed when the
            // reminder toggle changes, and the settings are saved once if anything changed.
            m_frmNotifDialog.NotificationSettingChanged += delegate (Dictionary<SettingID, bool> newSettings) {
              IEnumerableExtension.ForEach(newSettings.Keys, delegate (SettingID settingID) {
                BoolSettingItem boolItem = UserSettController.I.getBoolItem(settingID);
                if ( boolItem != null ) {
                  boolItem.BoolValue = newSettings[settingID];
                  UserSettController.I.setItem(boolItem);
                  if ( settingID == SettingIDs.Notif_ReminderEnabled )
                    { setReminderTimer(); }
                }
              }
              );
              if ( newSettings.Count > 0 )
                { UserSettController.I.save(); }
            };

            // Clears the field on close, so the next event creates a new dialog.
            m_frmNotifDialog.Closing += onNotifDialog_Closing;

            showNotifDialog();
            SetNotificationWindowTopMost();
          } /* performNotificationSteps () */

        /// <summary>
        /// Marshals itself to the main window's thread, passing the flag along. It does nothing if
        /// the dialog or the main window is missing.
        /// </summary>
        private void setNotifDialogStringsInWLThread (bool bNotification)
          {
            Trace.LogEnter("TypistTrayManager", "setNotifDialogStringsInWLThread", "{0}", bNotification);

            if ( m_frmNotifDialog == null || FormManager.I.WLMain == null )
              { return; }

            if ( FormManager.I.WLMain.InvokeRequired )
              {
                FormManager.I.WLMain.Invoke(new TemplatedVoidDelegate<bool>(setNotifDialogStringsInWLThread), new object[] { bNotification });
                return;
              }

            // The notification flag chooses between the "new dictation arrived" texts and the
            // "waiting dictations" reminder texts.
            m_frmNotifDialog.Text            = bNotification ? WLStrings.FORM_TITLE_NEW_DICTATION_ARRIVED_NOTIFICATION      : WLStrings.FORM_TITLE_WAITING_DICTATIONS_REMINDER;
            m_frmNotifDialog.ExplanationText = bNotification ? WLStrings.FORM_EXPLANATION_NEW_DICTATION_ARRIVED_NOTIFICATION : WLStrings.FORM_EXPLANATION_WAITING_DICTATIONS_REMINDER;

          } /* setNotifDialogStringsInWLThread () */

        private void showNotifDialog ()
          {
            Trace.LogEnter("TypistTrayManager", "showNotifDialog");
            WorklistMainClass.I.NormalMainForm.showFormInWLThread(m_frmNotifDialog);
          } /* showNotifDialog () */

        /// <summary>
        /// Static and driven only by the two setting IDs. It returns when the enable setting is
        /// missing or false. A missing or nonexistent sound file falls back to the default chimes
        /// file, and if that is missing too it beeps. The sound plays asynchronously with
        /// SND_NODEFAULT, so the system default sound is not used in its place.
        /// </summary>
        internal static void performSoundNotification (SettingID enabledSettID, SettingID soundFileSettID)
          {
            Trace.LogEnter("TypistTrayManager", "performSoundNotification");

            BoolSettingItem   enableSettingItem = UserSettController.I.getBoolItem(enabledSettID);
            if ( ( enableSettingItem == null ) || ( !enableSettingItem.BoolValue ) ) return;

            // Making a Beep even if beep can not be performed (ignoring exception) - US 15035 Invalid sound entry
            try
              {
                StringSettingItem soundFileSettingItem = UserSettController.I.getStringItem(soundFileSettID);
                string            sSoundFileToUse      = "";

                if ( soundFileSettingItem == null || !DirectoryHelper.CommonFastFileExists(soundFileSettingItem.Value, FileExistsCheckMethod.FileExists) )
                  {
                    sSoundFileToUse = UserSettController.QuickAccess.ChimesDotWavFile;  // default value if the user's setting points to a non-existing file
                  } else
                  {
                    sSoundFileToUse = soundFileSettingItem.Value;
                  }

                if ( DirectoryHelper.CommonFastFileExists(sSoundFileToUse, FileExistsCheckMethod.FileExists) )
                  { APIHelper.sndPlaySound(sSoundFileToUse, sndPlaySoundFlags.SND_ASYNC | sndPlaySoundFlags.SND_NODEFAULT); }
                else
                  { APIHelper.Beep(); }
              }
            catch (Exception e)
              {
                Trace.LogError(e.Message);
                ErrorHelper.ShowErrorMessage(e);
              }

          } /* performSoundNotification () */

        /// <summary>
        /// Disposes the dialog and clears the field, so later calls see no open dialog.
        /// </summary>
        private void onNotifDialog_Closing (object sender, System.ComponentModel.CancelEventArgs e)
          {
            Trace.LogEnter("TypistTrayManager", "onNotifDialog_Closing");
            if ( m_frmNotifDialog != null )
              { m_frmNotifDialog.Dispose(); }

            m_frmNotifDialog = null;
          } /* onNotifDialog_Closing () */

        internal void stopReminderTimer()
          {
            Trace.LogEnter("TypistTrayManager", "stopReminderTimer");
            m_timReminder.Stop();
          } /* stopReminderTimer () */

        /// <summary>
        /// Reads the reminder minutes and converts them to milliseconds; for example, 5 minutes
        /// gives 300000. A disabled reminder or a zero interval stops the timer. When the timer is
        /// running with the same interval it is left alone, so its countdown is not restarted.
        /// </summary>
        internal void setReminderTimer ()
          {
            Trace.LogEnter("TypistTrayManager", "setReminderTimer");
            var reminderEnabled = UserSettController.QuickAccess.Notif_ReminderEnabled;
            if ( reminderEnabled == false )
              { m_timReminder.Stop(); return; }

            var reminderIntervalMinutes = UserSettController.I.getIntItem(SettingIDs.Notif_ReminderIntervalMinutes).IntValue;
            reminderIntervalMinutes = reminderIntervalMinutes * 60000; /* mins * sec(60) * milli_sec(1000) */

            if ( reminderIntervalMinutes == 0 )
              { m_timReminder.Stop(); return; }

            // Anyway, setting timer interval can be performed only when the timer is stopped
            if ( m_timReminder.Enabled && m_timReminder.Interval != reminderIntervalMinutes )
              {
                m_timReminder.Stop();
                m_timReminder.Interval = reminderIntervalMinutes;
              }
            else if ( ! m_timReminder.Enabled )
              { m_timReminder.Interval = reminderIntervalMinutes; }

            m_timReminder.Enabled = reminderEnabled;
          } /* setReminderTimer () */

        /// <summary>
        /// Stops the timer so ticks cannot pile up while the dialog is handled, and shares the lock
        /// with the dictation handlers. The finally block re-arms the timer from the current
        /// settings even if the notification throws.
        /// </summary>
        private void onReminderTimerElapsed (object sender, ElapsedEventArgs e)
          {
            Trace.LogEnter("TypistTrayManager", "onReminderTimerElapsed");
            try
              {
                stopReminderTimer();
                lock ( m_LockObjForDictEvents )
                  { performNotificationSteps(false, false); }
              }
            finally
              { setReminderTimer(); }

          } /* onReminderTimerElapsed () */

        /// <summary>
        /// Any settings change re-reads the reminder settings.
        /// </summary>
        private void onUserSettingsChanged (UserSettingsChangedEventArgs e)
          {
            Trace.LogEnter("TypistTrayManager", "onUserSettingsChanged");
            setReminderTimer();
          } /* onUserSettingsChanged () */

        #endregion Privates
        #region Nested helper types

        /// <summary>
        /// Results of one walk over the view. The counters grow with each add, alongside the
        /// collections. Each processable dictation also gets a row in NotificationDictations for
        /// the dialog's list.
        /// </summary>
        private class TypistTrayDictationInfo
          {
            internal StringCollection ExistingDictIDs = new StringCollection();
            internal StringCollection ProcessableDictIDs = new StringCollection();

            private int               m_ExistingDictIDsCount;
            private int               m_ProcessableDictIDsCount;

            public TypistTrayDictationInfo()
              {
                NotificationDictations = new DSNotifDictations.DictationsDataTable();
              }

            internal void addExistingDictID (string sDictID)
              {
                Trace.LogEnter("TypistTrayDictationInfo", "addExistingDictID", "{0}", sDictID);
                ExistingDictIDs.Add(sDictID);
                m_ExistingDictIDsCount ++;
              } /* addExistingDictID () */

            internal void addProcessableDictID (string sDictID, string authorName, DateTime creation, TimeSpan length, bool isPriority)
              {
                Trace.LogEnter("TypistTrayDictationInfo", "addProcessableDictID", "{0}", sDictID);
                ProcessableDictIDs.Add(sDictID);
                m_ProcessableDictIDsCount ++;
                // An empty or missing author is shown as the localized "not specified" text.
                NotificationDictations.AddDictationsRow(String.IsNullOrEmpty(authorName) ? WLStrings.TEXT_NOT_SPECIFIED : authorName, creation, length, sDictID, isPriority);
              } /* addProcessableDictID () */

            internal int                             ExistingDictIDsCount        { get { return m_ExistingDictIDsCount; } }
            internal int                             ProcessableDictIDsCount     { get { return m_ProcessableDictIDsCount; } }
            internal DSNotifDictations.DictationsDataTable NotificationDictations      { get; private set; }
          } /* TypistTrayDictationInfo */

        /// <summary>
        /// A bit-flag set, so values can be combined with |, as getTypistTrayDictationInfo() does.
        /// </summary>
        [Flags]
        internal enum GetTypistTrayDictationInfoFlags : int
          {
            NO_FLAGS                      = 0,
            GET_ALL_EXISTING_FILENAMES    = 1,
            GET_ALL_PROCESSABLE_FILENAMES = 2
          } /* GetTypistTrayDictationInfoFlags */

        #endregion Nested helper types

      } /* TypistTrayManager */

  } /* ns */
