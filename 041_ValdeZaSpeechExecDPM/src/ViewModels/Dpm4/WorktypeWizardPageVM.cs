/*
 * Holds ten editable worktype slots for a wizard page, plus a switch that turns their use on or
 * off. The constructor creates the slots, fills them with defaults and sets UseWorktypes true. The
 * clear and default commands overwrite all ten slot values and may run only while UseWorktypes is
 * true. IsValid passes when worktypes are off or every slot reports itself valid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
  public class WorktypeWizardPageVM : BaseWizardPageVm
  {
    #region Properties
    public override string Title
    {
      get { return DPMStrings.WizardTitleWorktype; }
    }
    public override string ShortTitle
    {
      get { return DPMStrings.WizardShortTitleWorktype; }
    }
    public override int HelpID
    {
      get
      {
        if (IsSpeechAir == true)
        {
          return 180;  // New help ID for SAGD (DCT3111-216b) using WebDrive incoming connection
        }
        else
        {
          return 146;
        }
      }
    }

    public override Boolean IsValid
    {
      get 
      {
        if (UseWorktypes == false)
        {
          return true;
        }
        else
        {
          // Validity of each of the ten slots is decided by DpmEnabledString.IsValid.
          return Worktypes.All(worktype => worktype.IsValid);
        }
      }
    }

    [NotNotifyProperty]
    public string WorktypeUsageString { get; private set; }
    /// <summary>
    /// Assigned only in the constructor; SummaryWizardPageVM subscribes to each element, so a
    /// replacement array's slots would not be watched.
    /// </summary>
    [NotNotifyProperty]
    public virtual DpmEnabledString[] Worktypes { get; private set; }
    public virtual bool UseWorktypes
    {
        get
        {
            return _useWorktypes;
        }
        set
        {
            if (_useWorktypes != value)
            {
                _useWorktypes = value;
                RaisePropertyChanged(_UseWorktypesChangedArgs);
            }
        }
    }
    public RelayCommand ClearWorktypesCommand { get; private set; }
    public RelayCommand UseDefaultsCommand { get; private set; }
    #endregion

    #region Methods
    /// <summary>
    /// Indexes 0 to 9 rely on the ten-slot array built in the constructor, which must exist before
    /// this runs. Being virtual and called from the constructor, an override runs before a derived
    /// class's constructor body.
    /// </summary>
    protected virtual void SetDefaultWorktypes()
    {
      Trace.LogEnter("WorktypeWizardPageVM", "SetDefaultWorktypes");
      Worktypes[0].Value = DPMStrings.WizardWorktypeMemo;
      Worktypes[1].Value = DPMStrings.WizardWorktypeLetter;
      Worktypes[2].Value = DPMStrings.WizardWorktypeFax;
      Worktypes[3].Value = DPMStrings.WizardWorktypeReport;
      Worktypes[4].Value = DPMStrings.WizardWorktypeMeeting;
      Worktypes[5].Value = string.Empty;
      Worktypes[6].Value = string.Empty;
      Worktypes[7].Value = string.Empty;
      Worktypes[8].Value = string.Empty;
      Worktypes[9].Value = string.Empty;
    } 
    #endregion
    
    #region Class Methods

    public WorktypeWizardPageVM(int lfhNumber)
      : base(lfhNumber)
    {
      Trace.LogEnter("WorktypeWizardPageVM", "WorktypeWizardPageVM");
      // ---- Create RelayCommands -----
      ClearWorktypesCommand = new RelayCommand(ClearWorktypes, () => { return UseWorktypes; });
      // Both commands use UseWorktypes as their can-execute condition.
      UseDefaultsCommand = new RelayCommand(SetDefaultWorktypes, () => { return UseWorktypes; });

      // --- Set Other Properties -----

      // usage string describing possible worktype usages
      WorktypeUsageString = DPMStrings.WizardWorktypeUsageString;

      // Create a list of DPM worktypes (viewmodel on top of a dpm worktype, which is read from / saved to settings file)   
      Worktypes = new DpmEnabledString[] {new DpmEnabledString(), new DpmEnabledString(), new DpmEnabledString(), 
                                          new DpmEnabledString(), new DpmEnabledString(), new DpmEnabledString(),
                                          new DpmEnabledString(), new DpmEnabledString(), new DpmEnabledString(), 
                                          new DpmEnabledString()};

      // set default worktyptes
      SetDefaultWorktypes();

      // Set last; the field starts false, so this assignment raises a change notification.
      UseWorktypes = true;
    }
    #endregion Constructor

    #region Class Private Methods
    private void ClearWorktypes()
    {
      Trace.LogEnter("WorktypeWizardPageVM", "ClearWorktypes");
      // Empties the Value of every slot but keeps the slot objects, so existing subscriptions to
      // them stay attached.
      Worktypes.ForEach(x => x.Value = string.Empty);
    }
    #endregion Class Private Methods

    #region Members
    private bool _useWorktypes;
    /// <summary>
    /// Built once per type and shared by every instance's UseWorktypes setter.
    /// </summary>
    private static readonly PropertyChangedEventArgs
      _UseWorktypesChangedArgs = SpExec.Core.UI.Wpf.Mvvm.Foundation.ObservableObject.CreateArgs<WorktypeWizardPageVM>(o => o.UseWorktypes);  // DCT2.NET
    #endregion
  }
}
