/*
 * Builds read-only summary text for the wizard's final page from the other page view models.
 * AttachToWizardPageVM is called once per page: it recognizes the page by type, fills the matching
 * summary strings at once and subscribes to the page's PropertyChanged. For the author and
 * worktype pages it also subscribes to their DpmEnabledString items and keeps those pages in
 * fields. Later changes arrive in WizardPageVM_PropertyChanged, AuthorVM_PropertyChanged or
 * WorktypeVM_PropertyChanged. Each handler checks the changed property's name and calls the same
 * Set…Text method again.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

using SpExec.Core.UI.Wpf.Mvvm.Foundation;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Extensions;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Resources;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
  public class SummaryWizardPageVM : BaseWizardPageVm
  {
    /// <summary>
    /// The author and worktype pages are kept because their item-level events carry the
    /// DpmEnabledString, not the page, as sender.
    /// </summary>
    private AuthorWizardPageVM _authorVM;
    private WorktypeWizardPageVM _worktypeVM;

    public override string Title
    {
      get { return DPMStrings.WizardTitleSummary; }
    }

    public override string ShortTitle
    {
      get { return DPMStrings.WizardShortTitleSummary; }
    }

    public override int HelpID
    { 
      get
      {
        if (IsSpeechAir == true)
        {
          return 182;  // New help ID for SAGD (DCT3111-216b) using WebDrive incoming connection
        }
        else
        {
          return 148;
        }
      } 
    }

    /// <summary>
    /// Each summary string is rewritten whole by its Set…Text method; for a page type never
    /// attached it stays null, except DisplayMode, which the constructor may preset.
    /// </summary>
    [NotNotifyProperty]
    public string DisplayMode { get; set; }
    [NotNotifyProperty]
    public string SlideSwitchMode { get; set; }
    [NotNotifyProperty]
    public string MainPurpose { get; set; }
    [NotNotifyProperty]
    public string AuthorName { get; set; }
    [NotNotifyProperty]
    public string Worktypes { get; set; }  // delimited string for display in wizard page. Worktype list stored in client doc
    [NotNotifyProperty]
    public string DeliveryOptions { get; set; }  // Delivery Options, multiple lines
    //DCT2.NET BEGIN
    [NotNotifyProperty]
    public string DownloadOptions { get; set; } // Download Options, multiple lines
    //DCT2.NET END

    public SummaryWizardPageVM(int lfhNumber)
      : base(lfhNumber)
    {
      // On an IsDpm6000 device the display text starts as the advanced display string before any
      // display page is attached.
      if (IsDpm6000 == true)
      {
        DisplayMode = DPMStrings.WizardSummaryPageAdvancedDisplay;
      }
    }

    #region Class Methods

    /// <summary>
    /// Takes any page; a null page is ignored, and a page of none of the listed types gets the
    /// general handler but no initial text.
    /// </summary>
    internal virtual void AttachToWizardPageVM(INotifyPropertyChanged vm)
    {
      Trace.LogEnter("SummaryWizardPageVM", "AttachToWizardPageVM");
      //Monitor certain vm's for any property changed
      if (vm != null)
      {
        vm.PropertyChanged += WizardPageVM_PropertyChanged;

        // Filling the texts here makes the summary correct before any change event arrives.
        DisplayWizardPageVM displayVM = vm as DisplayWizardPageVM;
        if (displayVM != null)
        {
          SetDisplayModeText(displayVM);
          // DCT2.NET BEGIN
          SetSlideSwitchModeText(displayVM);
          // DCT2.NET END
        }

        PurposeWizardPageVM purposeVM = vm as PurposeWizardPageVM;
        if (purposeVM != null)
        {
          SetMainPurposeText(purposeVM);
        }

        AuthorWizardPageVM authorVM = vm as AuthorWizardPageVM;
        if (authorVM != null)
        {
          _authorVM = vm as AuthorWizardPageVM;
          // A second handler on the CustomAuthorName object catches edits to its Value, which are
          // reported with that object as sender.
          _authorVM.CustomAuthorName.PropertyChanged += AuthorVM_PropertyChanged;
          SetAuthorName(authorVM);
        }

        if (vm is WorktypeWizardPageVM)
        {
          _worktypeVM = vm as WorktypeWizardPageVM;
          // Every worktype slot is subscribed, so editing any single slot rebuilds the list; the
          // slot array is assigned only in WorktypeWizardPageVM's constructor.
          _worktypeVM.Worktypes.ForEach(x => x.PropertyChanged += WorktypeVM_PropertyChanged);
          SetWorktypesText(_worktypeVM);
        }

        DeliveryWizardPageVM deliveryVM = vm as DeliveryWizardPageVM;
        if (deliveryVM != null)
        {
          SetDeliveryOptionsText(deliveryVM);
          //DCT2.NET BEGIN
          SetDownloadOptionsText(deliveryVM);
          //DCT2.NET END
        }
      }
    }

    /// <summary>
    /// Dispatches first on the sender's type and then on the changed property's name; a sender of
    /// no listed type, or an unrelated property name, changes nothing.
    /// </summary>
    internal void WizardPageVM_PropertyChanged(Object sender, PropertyChangedEventArgs e)
    {
      Trace.LogEnter("SummaryWizardPageVM", "WizardPageVM_PropertyChanged");
      DisplayWizardPageVM displayVM = sender as DisplayWizardPageVM;
      if (displayVM != null)
      {
        if (e.PropertyName == displayVM.GetPropertyName(x => x.DisplayMode))
        {
          SetDisplayModeText(displayVM);
        }
        // DCT2.NET BEGIN
        if (e.PropertyName == displayVM.GetPropertyName(x => x.SlideSwitchMode))
          {
          SetSlideSwitchModeText(displayVM);
          }
        // DCT2.NET END
      }

      PurposeWizardPageVM purposeVM = sender as PurposeWizardPageVM;
      if (purposeVM != null)
      {
        if (e.PropertyName == purposeVM.GetPropertyName(x => x.MainPurpose))
        {
          SetMainPurposeText(purposeVM);
        }
      }

      AuthorWizardPageVM authorVM = sender as AuthorWizardPageVM;
      if (authorVM != null)
      {
        // Either switching custom naming on or off or replacing the CustomAuthorName object
        // refreshes the author text.
        if (e.PropertyName == authorVM.GetPropertyName(x => x.UseCustomAuthorName) ||
            e.PropertyName == authorVM.GetPropertyName(x => x.CustomAuthorName))
        {
          SetAuthorName(authorVM);
        }
      }

      WorktypeWizardPageVM worktypeVM = sender as WorktypeWizardPageVM;
      if (worktypeVM != null)
      {
        // Only the UseWorktypes switch is handled here; edits to individual slots arrive through
        // WorktypeVM_PropertyChanged.
        if (e.PropertyName == worktypeVM.GetPropertyName(x => x.UseWorktypes))
        {
          SetWorktypesText(worktypeVM);
        }
      }

      DeliveryWizardPageVM deliveryVM = sender as DeliveryWizardPageVM;
      if (deliveryVM != null)
      {
        // Any of the five delivery switches rebuilds the delivery text; the else branch handles
        // the two download settings, which feed a separate string.
        if (e.PropertyName == deliveryVM.GetPropertyName(x => x.UseSpecialDeliveryOptions) || 
            e.PropertyName == deliveryVM.GetPropertyName(x => x.UseEmailDelivery) ||
            e.PropertyName == deliveryVM.GetPropertyName(x => x.UseSRDelivery) ||
            e.PropertyName == deliveryVM.GetPropertyName(x => x.UseTranscriptionServiceDelivery) ||
            e.PropertyName == deliveryVM.GetPropertyName(x => x.UseSpeechLiveSRDelivery))
        {
          SetDeliveryOptionsText(deliveryVM);
        }
        //DCT2.NET BEGIN              
        else if (e.PropertyName == deliveryVM.GetPropertyName(x => x.DownloadFilter) ||
                 e.PropertyName == deliveryVM.GetPropertyName(x => x.DeleteAfterDownload))
        {
          SetDownloadOptionsText(deliveryVM);
        }
        //DCT2.NET END
      }
    }

    /// <summary>
    /// The sender is the CustomAuthorName item, so the page comes from _authorVM; nothing happens
    /// if no author page was attached.
    /// </summary>
    internal void AuthorVM_PropertyChanged(Object sender, PropertyChangedEventArgs e)
    {
      Trace.LogEnter("SummaryWizardPageVM", "AuthorVM_PropertyChanged");
      var sVM = sender as DpmEnabledString;
      if (sVM != null && _authorVM != null)
      {
        if (e.PropertyName == sVM.GetPropertyName(x => x.Value))
        {
          SetAuthorName(_authorVM);
        }
      }
    }

    /// <summary>
    /// Same pattern for worktype slots: the sender is one DpmEnabledString, and the whole list is
    /// rebuilt from _worktypeVM.
    /// </summary>
    internal void WorktypeVM_PropertyChanged(Object sender, PropertyChangedEventArgs e)
    {
      Trace.LogEnter("SummaryWizardPageVM", "WorktypeVM_PropertyChanged");
      var sVM = sender as DpmEnabledString;
      if (sVM != null && _worktypeVM != null)
      {
        if (e.PropertyName == sVM.GetPropertyName(x => x.Value))
        {
          SetWorktypesText(_worktypeVM);
        }
      }
    }

    private void SetMainPurposeText(PurposeWizardPageVM purposeVM)
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetMainPurposeText");
      // There is no default case, so a MainPurposeType outside these four leaves MainPurpose at
      // its previous text.
      switch (purposeVM.MainPurpose)
      {
        case MainPurposeType.DictationCreation:
          MainPurpose = DPMStrings.WizardPurposePageOptionDictation;
          break;
        case MainPurposeType.RecordingMeetings:
          MainPurpose = DPMStrings.WizardPurposePageOptionMeetings;
          break;
        case MainPurposeType.SpeechRecognition:
          MainPurpose = DPMStrings.WizardPurposePageOptionSR;
          break;
        case MainPurposeType.Personal:
          MainPurpose = DPMStrings.RecordModePersonal;
          break;
      }
    }

    private void SetDisplayModeText(DisplayWizardPageVM displayVM)
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetDisplayModeText");
      // Only Classic maps to the classic text; every other DisplayMode value shows the advanced
      // text.
      DisplayMode = displayVM.DisplayMode == ValdeZa.SpeechExec.DPM.Enums.DisplayMode.Classic ?
        DPMStrings.WizardSummaryPageClassicDisplay :
      // DCT2.NET BEGIN
        DPMStrings.WizardSummaryPageAdvancedDisplay;   // no change to English string, it's used in publishing help (which cannot be updated in this patch)
      // DCT2.NET END
    } 

    private void SetSlideSwitchModeText(DisplayWizardPageVM displayVM) // DCT2.NET
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetSlideSwitchModeText");
      // As with MainPurpose, an unlisted SlideSwitchMode keeps the previous text.
      switch (displayVM.SlideSwitchMode)
      {
        case ValdeZa.SpeechExec.DPM.Enums.SlideSwitchMode.Classic:
          SlideSwitchMode = DPMStrings.WizardSummaryPageSwitchZentevikClassic;
          break;
        case ValdeZa.SpeechExec.DPM.Enums.SlideSwitchMode.Zentevik:
          SlideSwitchMode = DPMStrings.WizardSummaryPageSwitchZentevik;
          break;
        case ValdeZa.SpeechExec.DPM.Enums.SlideSwitchMode.International:
          SlideSwitchMode = DPMStrings.WizardSummaryPageSwitchInternational;
          break;
        case ValdeZa.SpeechExec.DPM.Enums.SlideSwitchMode.Grundig:
          SlideSwitchMode = DPMStrings.WizardSummaryPageSwitchGrundig;
          break;
      }
    }

    private void SetAuthorName(AuthorWizardPageVM authorVM)
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetAuthorName");
      // Copies the page's resolved AuthorName; a null or empty name is replaced by the no-author
      // placeholder.
      AuthorName = authorVM.AuthorName;
      if (string.IsNullOrEmpty(AuthorName))
      {
        AuthorName = (DPMStrings.WizardSummaryPageNoAuthorName);
      }
    }

    private void SetDeliveryOptionsText(DeliveryWizardPageVM deliveryVM)
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetDeliveryOptionsText");

      // Download to the computer is always the first line; e.g. special options on with email and
      // transcription service on gives three lines: download, email, transcription service.
      DeliveryOptions = DPMStrings.WizardSummaryPageDeliveryDownloadToComputer;

      // With UseSpecialDeliveryOptions false, the other four switches are ignored whatever their
      // values.
      if (deliveryVM.UseSpecialDeliveryOptions == true)
      {
        if (deliveryVM.UseEmailDelivery == true)
        {
          DeliveryOptions += Environment.NewLine + DPMStrings.WizardSummaryPageDeliveryEmail;
        }
        if (deliveryVM.UseSRDelivery == true)
        {
          DeliveryOptions += Environment.NewLine + DPMStrings.WizardSummaryPageDeliverySR;
        }
        if (deliveryVM.UseTranscriptionServiceDelivery == true)
        {
          DeliveryOptions += Environment.NewLine + DPMStrings.WizardSummaryPageDeliveryTranscriptionService;
        }
        if (deliveryVM.UseSpeechLiveSRDelivery == true)
        {
          DeliveryOptions += Environment.NewLine + DPMStrings.WizardSummaryPageDeliverySpeechLiveSR;
        }
      }  
    }

    //DCT2.NET BEGIN      
    private void SetDownloadOptionsText(DeliveryWizardPageVM deliveryVM)
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetDownloadOptionsText");
      
      // SelectByKeyword and any unlisted value give an empty base text.
      switch (deliveryVM.DownloadFilter)
      {
        case enDownloadFilter.All:
          DownloadOptions = DPMStrings.WizardDeliveryPageDownloadAll;
          break;
        case enDownloadFilter.EOL:
          DownloadOptions = DPMStrings.WizardDeliveryPageDownloadEol;
          break;
        case enDownloadFilter.FileSelection:
          DownloadOptions = DPMStrings.WizardDeliveryPageDownloadFileSelect;
          break;
        case enDownloadFilter.SelectByKeyword: // not needed
        default:
          DownloadOptions = string.Empty;
          break;
      }

      // The delete line follows a line break even when the base text is empty, so with
      // SelectByKeyword the result starts with a line break.
      if (deliveryVM.DeleteAfterDownload == true)
      {
        DownloadOptions += Environment.NewLine + DPMStrings.WizardDeliveryPageDeleteAfterDownload;
      }
    }
    //DCT2.NET END

    private void SetWorktypesText(WorktypeWizardPageVM worktypeVM)
    {
      Trace.LogEnter("SummaryWizardPageVM", "SetWorktypesText");
      // Starting empty lets the length test below decide whether a separator is needed.
      Worktypes = string.Empty;
      if (worktypeVM.UseWorktypes == true)
      {
        foreach (var worktype in worktypeVM.Worktypes)
        {
          // Blank or whitespace-only entries are skipped, but the others are appended untrimmed;
          // e.g. "Memo", "  ", " Fax" gives "Memo,  Fax".
          if (!string.IsNullOrEmpty(worktype.Value.Trim()))
          {
            if (Worktypes.Length > 0)
            {
              Worktypes += ", ";
            }
            Worktypes += worktype.Value;
          }
        }
      }
      // Both a disabled worktype list and a list of only blank entries end here with the
      // no-worktype placeholder.
      if (Worktypes == string.Empty)
      {
        Worktypes = (DPMStrings.WizardSummaryPageNoWorktype);
      }
    }

    #endregion
  }
}
