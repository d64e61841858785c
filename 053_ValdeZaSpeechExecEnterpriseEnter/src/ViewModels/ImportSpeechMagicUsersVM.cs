/*
 * Drives a three-page wizard that imports SpeechMagic users into one repository group. On Welcome,
 * Next starts a background query: it locks the repository read/write, checks that the selected
 * group still exists, fills the dataset with the returned users and marks names already taken. On
 * SelectUsers, Next starts a background task that adds each selected row as a user of that group.
 * Each task's continuation clears its busy flag, records any fault in ExceptionDuringCreation,
 * moves the page and raises TaskFinished. The lock taken by the query is held through the
 * selection page and released after creation, on a fault, or on Dispose.
 */
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Enterprise.EMGroupManager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Datasets;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.Worklist.SR.SpeechMagic;
using SpExec.Enterprise.ADSync;
using SpExec.Enterprise.ConfigurationRoot;
using SpExec.Enterprise.ConfigurationRoot.Storage;
using SpeechExec.Recognition.Common.Data.SpeechMagic;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using ValdeZa.SpeechExec.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
  public class ImportSpeechMagicUsersVM : WizardViewModelBase<ImportSpeechMagicUsersWizardPages>, IDisposable
  {
    private Repository _repository;
    /// <summary>
    /// Set on the background thread by QuerySpeechMagicUsers; UnlockRepository disposes it and sets
    /// it to null, so a second unlock or Dispose does nothing.
    /// </summary>
    private IDisposable _repositoryLock;
    private ObservableCollection<GroupItem> _groups;

    private bool _isQueryingUsers;
    private bool _isCreatingUsers;

    #region Properties

    public string SeeRootPath { get; private set; }

    public override bool IsNextEnabled
    {
      get
      {
        // Welcome blocks Next while a query runs, SelectUsers needs no creation running and at
        // least one selected row, and Result never allows Next; the busy-flag setters and
        // UpdateDataSet re-raise this property because it depends on them.
        switch (CurrentPage)
        {
          case ImportSpeechMagicUsersWizardPages.Welcome:
            return IsNotQueryingUsers;

          case ImportSpeechMagicUsersWizardPages.SelectUsers:
            return IsNotCreatingUsers && HasUserToImport;

          case ImportSpeechMagicUsersWizardPages.Result:
          default:
            return false;
        }
      }
    }

    public string NextButtonText
    {
      get
      {
        switch (CurrentPage)
        {
          case ImportSpeechMagicUsersWizardPages.Welcome:
            return EMStrings.WizardNext;

          case ImportSpeechMagicUsersWizardPages.SelectUsers:
            return CommonStrings.START;

          case ImportSpeechMagicUsersWizardPages.Result:
          default:
            return string.Empty;
        }
      }
    }

    public string CancelButtonText
    {
      get
      {
        return CurrentPage == ImportSpeechMagicUsersWizardPages.Result ?
          CommonStrings.CLOSE : CommonStrings.CANCEL;
      }
    }

    public ReadOnlyObservableCollection<GroupItem> Groups { get; private set; }

    public int SelectedGroupId { get; set; }

    /// <summary>
    /// A cancelled run can still count as success: after 2 of 5 users are added and the user
    /// cancels, IsAnyUserCreated is true and the swallowed OperationCanceledException leaves
    /// ExceptionDuringCreation null.
    /// </summary>
    public bool IsOperationFinishedSuccessfully => 
      HasUserToImport && IsAnyUserCreated && ExceptionDuringCreation == null;

    /// <summary>
    /// Covers a query that returned no selectable rows, so the wizard jumped straight to Result
    /// without a fault or a cancellation.
    /// </summary>
    public bool IsOperationFinishedButHasNoUser => 
      !HasUserToImport && !ProgressCallback.IsCancellationRequested && ExceptionDuringCreation == null;

    public bool IsOperationFailed => ExceptionDuringCreation != null;

    public virtual Exception ExceptionDuringCreation { get; protected set; }

    public bool IsNotQueryingUsers => !IsQueryingUsers;

    public virtual bool IsQueryingUsers
    {
      get { return _isQueryingUsers; }
      internal set
      {
        // Notifies only on a real change, and also raises the derived IsNextEnabled and
        // IsNotQueryingUsers so that bindings to them refresh.
        if (_isQueryingUsers != value)
        {
          _isQueryingUsers = value;
          OnPropertyChanged(this.GetPropertyName(x => x.IsNextEnabled));
          OnPropertyChanged(this.GetPropertyName(x => x.IsQueryingUsers));
          OnPropertyChanged(this.GetPropertyName(x => x.IsNotQueryingUsers));
        }
      }
    }

    public bool IsNotCreatingUsers => !IsCreatingUsers;

    public virtual bool IsCreatingUsers
    {
      get { return _isCreatingUsers; }
      internal set 
      {
        if (_isCreatingUsers != value)
        {
          _isCreatingUsers = value;
          OnPropertyChanged(this.GetPropertyName(x => x.IsNextEnabled));
          OnPropertyChanged(this.GetPropertyName(x => x.IsCreatingUsers));
          OnPropertyChanged(this.GetPropertyName(x => x.IsNotCreatingUsers));
        }
      }
    }

    /// <summary>
    /// The dataset containing information about the Users that will be imported into SpeechExec.
    /// </summary>
    public DSSpeechMagic SpeechMagicUsersDataSet { get; private set; }

    /// <summary>
    /// Contains the information about the available SpeechMagic contexts.
    /// </summary>
    public Context[] AvailableContexts { get; private set; }

    /// <summary>
    /// Counts the rows the dataset reports as selected; a dataset with no rows gives false.
    /// </summary>
    public virtual bool HasUserToImport => SpeechMagicUsersDataSet.GetSelectedUserRows().Length > 0;

    public IBasicProgressCallback ProgressCallback { get; set; }

    public virtual bool IsAnyUserCreated { get; set; }

    #endregion Properties

    #region Constructor

    /// <summary>
    /// The groups sequence must hold at least one item, because Groups[0] throws on an empty list;
    /// the first group becomes the default target. The repository is created here but is not
    /// initialized or locked until the query runs.
    /// </summary>
    public ImportSpeechMagicUsersVM(string seeRootPath, IEnumerable<GroupItem> groups)
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(ImportSpeechMagicUsersVM), "seeRootPath = {0}", seeRootPath);

      SeeRootPath = seeRootPath;
      _repository = ObjectFactory.GetInstance<Repository>(false, seeRootPath);

      _groups = new ObservableCollection<GroupItem>(groups);
      Groups = new ReadOnlyObservableCollection<GroupItem>(_groups);
      SelectedGroupId = Groups[0].ID; 

      SpeechMagicUsersDataSet = ObjectFactory.GetInstance<DSSpeechMagic>(false);
    }

    #endregion Constructor

    #region Public methods

    public void Dispose()
    {
      UnlockRepository();
    }

    public void UpdateDataSet()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(UpdateDataSet));

      // Commits pending row edits, then re-announces IsNextEnabled, which depends on the selected
      // rows.
      SpeechMagicUsersDataSet.AcceptChanges();
      OnPropertyChanged(this.GetPropertyName(x => x.IsNextEnabled));
    }

    public override void Next()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(Next));

      // Neither case advances the page directly; the page changes only in the task continuation.
      // On Result, Next does nothing.
      switch (CurrentPage)
      {
        case ImportSpeechMagicUsersWizardPages.Welcome:
          QuerySpeechMagicUsersInTask();
          break;

        case ImportSpeechMagicUsersWizardPages.SelectUsers:
          CreateUsersInTask();
          break;
      }
    }

    public event Action TaskFinished;

    #endregion Public methods

    #region Non-Public methods

    private bool HandleTaskException(Exception ex)
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(HandleTaskException));

      // Returning true marks every inner exception as handled, so Handle does not rethrow. With
      // several inner exceptions, the last one handled is kept.
      ExceptionDuringCreation = ex;
      UnlockRepository();

      return true;
    }

    internal virtual void UnlockRepository()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(UnlockRepository));

      if (_repositoryLock != null)
      {
        _repositoryLock.Dispose();
        _repositoryLock = null;
      }
    }

    /// <summary>
    /// Queries the users in a background task.
    /// </summary>
    private void QuerySpeechMagicUsersInTask()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(QuerySpeechMagicUsersInTask));

      // Ignores a repeated Next while a query is still running.
      if (IsQueryingUsers)
      {
        return;
      }

      IsQueryingUsers = true;

      TaskHelper taskHelper = ObjectFactory.GetInstance<TaskHelper>(true);
      var task = taskHelper.Create(QuerySpeechMagicUsers);
      // Registered before Start, so the continuation cannot miss a task that finishes quickly.
      taskHelper.ContinueInCurrentContext(task, t =>
      {
        IsQueryingUsers = false;

        if (t.IsFaulted)
        {
          t.Exception.Handle(HandleTaskException);
          // Sets the index of the last page-enum member (2 with three pages), so the
          // user-selection page is skipped and the error is shown on Result.
          this.CurrentPageIndex = Enum.GetValues(typeof(ImportSpeechMagicUsersWizardPages)).Length - 1;
        }
        else if (SpeechMagicUsersDataSet.ContainUsers)
        {
          // Advances one page, from Welcome to SelectUsers, only when the query produced users.
          base.Next();
        }
        else
        {
          this.CurrentPageIndex = Enum.GetValues(typeof(ImportSpeechMagicUsersWizardPages)).Length - 1;
        }

        OnTaskFinished();
      });

      taskHelper.Start(task);
    }

    /// <summary>
    /// All queried users are added to the dataset.
    /// Users whose name is already taken in the repository are marked with a note.
    /// </summary>
    private void QuerySpeechMagicUsers()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(QuerySpeechMagicUsers));

      // Runs on a worker thread, so the application culture is applied here for the localized
      // strings used in the exceptions and notes below.
      Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;

      // Taken before Initialize and deliberately kept after this method returns; only
      // UnlockRepository releases it.
      _repositoryLock = _repository.AccessProvider.LockRepository(LockingType.ReadWrite);
      _repository.Initialize();

      // The group may have been removed since the wizard opened. groupName is null if the ID is
      // not in Groups, and the exception carries both a plain and a localized message.
      if (_repository.GetGroupInformation(SelectedGroupId) == null)
      {
        var groupName = Groups
          .Where(x => x.ID == SelectedGroupId)
          .Select(x => x.Name)
          .FirstOrDefault();

        throw new GroupNotFoundException(
          string.Format("The group '{0}' (ID: {1}) cannot be edited because it does not exist.", groupName, SelectedGroupId),
          string.Format(EMStrings.ERROR_COULD_NOT_EDIT_GROUP_BECAUSE_IT_DOES_NOT_EXIST, groupName) + " " +
          EMStrings.TEXT_IT_MAY_HAVE_BEEN_DELETED_BY_AN_OTHER_ADMIN);
      }

      GetAllUserInformationsForAdminArgs getUserInformationsArgs = new GetAllUserInformationsForAdminArgs(false, ProgressCallback);
      SpeechMagicFunctionalityController.I.ExecuteFunctionality(getUserInformationsArgs);

      // The functionality reports failure through ErrorMessage rather than by throwing; turning it
      // into an exception faults the task, so the continuation records it and jumps to Result.
      if (!string.IsNullOrEmpty(getUserInformationsArgs.ErrorMessage))
      {
        throw new Exception(getUserInformationsArgs.ErrorMessage);
      }

      // A null list adds no rows; AvailableContexts is still assigned below.
      if (getUserInformationsArgs.UserInformation != null)
      {
        foreach (var user in getUserInformationsArgs.UserInformation)
        {
          var userRow = SpeechMagicUsersDataSet.AddUserToImportRow(user);
          if (_repository.IsUserNameTaken(user.UserName))
          {
            // Because of getUserInformationsArgs.IsHideAlreadyExistingUsers = false
            // the query also returns the existing users. Mark them by setting the 
            // Note proprety to EMStrings.ErrorUserNameAlreadyExists.

            userRow.Note = EMStrings.ErrorUserNameAlreadyExists;
          } 
        }
      }
     
      AvailableContexts = getUserInformationsArgs.AvailableContexts;
    }

    /// <summary>
    /// Creates the users in a background task.
    /// </summary>
    private void CreateUsersInTask()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(CreateUsersInTask));

      // Ignores a repeated Start while creation is still running.
      if (IsCreatingUsers)
      {
        return;
      }

      IsCreatingUsers = true;

      TaskHelper taskHelper = ObjectFactory.GetInstance<TaskHelper>(true);
      var task = taskHelper.Create(CreateUsers);
      taskHelper.ContinueInCurrentContext(task, t =>
      {
        IsCreatingUsers = false;

        // Both branches release the lock, because HandleTaskException also unlocks, and every
        // outcome then ends on the Result page.
        if (t.IsFaulted)
        {
          t.Exception.Handle(HandleTaskException);
        }
        else
        {
          UnlockRepository();
        }

        this.CurrentPageIndex = Enum.GetValues(typeof(ImportSpeechMagicUsersWizardPages)).Length - 1;

        OnTaskFinished();
      });

      taskHelper.Start(task);
    }

    private void CreateUsers()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(CreateUsers));

      Thread.CurrentThread.CurrentUICulture = CultureInfoManager.CurrentSpeechExecCultureInfo;
      try
      {
        // Takes the selection once, at the start. The range 0..N lets StepTo(i + 1) reach N at the
        // last user: with 3 rows the steps are 1, 2 and 3.
        DSSpeechMagic.UserToImportRow[] userRows = SpeechMagicUsersDataSet.GetSelectedUserRows();
        ProgressCallback.SetRange(0, userRows.Length);
        for (int i = 0; i < userRows.Length; ++i)
        {
          var userRow = userRows[i];

          // Cancellation is checked before each user, so users already added stay in the
          // repository.
          ProgressCallback.ThrowIfCancellationRequested();
          ProgressCallback.SetProgressLabel(userRow.UserName);

          InputChannel inputChannel = SpeechMagicUsersDataSet.GetInputChannelForUserToImportRow(userRow);
          // Falls back to the user name when FullName is null.
          string fullName = userRow.IsFullNameNull() ? userRow.UserName : userRow.FullName;

          // Three settings are stored per user, and a row without an input channel stores an empty
          // string.
          SettingItemBase[] settingItems =
          {
            new StringSettingItem(SettingIDs.SR_SpeechMagic_UserName, userRow.UserName, false, false, false),
            new StringSettingItem(SettingIDs.SR_SpeechMagic_Context, userRow.DefaultContext, false, false, false),
            new StringSettingItem(SettingIDs.SR_SpeechMagic_InputChannel, inputChannel != null ? inputChannel.SettingStringValue : "", false, false, false),
          };

          // Any exception other than cancellation propagates and faults the task; users added
          // earlier in the loop remain.
          _repository.AddUser(SelectedGroupId, userRow.UserName, fullName, UserRole.User, settingItems);
          IsAnyUserCreated = true;
          ProgressCallback.StepTo(i + 1);
        }
      }
      catch (OperationCanceledException)
      {
      }
    }

    private void OnTaskFinished()
    {
      Trace.LogEnter(nameof(ImportSpeechMagicUsersVM), nameof(OnTaskFinished));

      // Raised only when something is subscribed.
      TaskFinished?.Invoke();
    }

    #endregion Non-Public methods
  }
}
