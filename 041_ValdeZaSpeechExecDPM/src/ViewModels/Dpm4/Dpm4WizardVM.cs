/*
 * Wizard view model that sets up a recorder profile wizard for one device LFH number. The
 * constructor builds the page list from the Dpm4WizardPages values, drops pages the device does
 * not support, and creates one page view model per page in the same order. It links the pages: the
 * display page listens to the previous-recorder page, and the summary page attaches to every page
 * created before it. Navigation properties and HelpID are taken from the current page, and
 * FinishCommand hands the owning window and this wizard to TransferSettings subscribers.
 */
namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.DPM.Enums;
    using ValdeZa.SpeechExec.DPM.Interfaces;
    using ValdeZa.SpeechExec.DPM.Resources;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    public class Dpm4WizardVM : WpfWizardViewModelBase<Dpm4WizardPages>
    {
        public Dpm4WizardVM(int lfhNumber, string customAuthorName)
        {
            Trace.LogEnter(nameof(Dpm4WizardVM), nameof(Dpm4WizardVM), "{0}, {1}", lfhNumber, customAuthorName);
            // LfhNumber must be set before the page setup and title below, because
            // IsSlideSwitchSupported and IsSpeechAir read it.
            LfhNumber = lfhNumber;
            InitializeWizardPages(lfhNumber, customAuthorName);
            Title = string.Format(IsSpeechAir ? DPMStrings.SpeechAirWizardTitle : DPMStrings.WizardTitle, lfhNumber);

            // Registers CurrentPageVM as depending on CurrentPageIndex, since CurrentPageVM is
            // computed from that index.
            this.AddPropertyDependecy(this, o => o.CurrentPageIndex, o => o.CurrentPageVM);
        }

        protected override void InitializeCommands()
        {
            Trace.LogEnter(nameof(Dpm4WizardVM), nameof(InitializeCommands));
            base.InitializeCommands();
            FinishCommand = new RelayCommand<Window>(parentWindow =>
            {
                // With no TransferSettings subscriber, Finish does nothing.
                TransferSettings?.Invoke(parentWindow, this);
            });
        }

        /// <summary>
        /// Left empty because the pages need lfhNumber and customAuthorName, so the constructor
        /// builds them through the private overload instead.
        /// </summary>
        protected override void InitializeWizardPages()
        {
        }

        private void InitializeWizardPages(int lfhNumber, string customAuthorName)
        {
            Trace.LogEnter(nameof(Dpm4WizardVM), nameof(InitializeWizardPages), "{0}, {1}", lfhNumber, customAuthorName);

            var dpm4WizardPages = new System.Collections.Generic.List<Dpm4WizardPages>();
            // Enum.GetValues returns values sorted by their underlying value, and the pages follow
            // that order. MyPreviousRecorder is kept only for LFH 8200 and 7200, and Display is
            // dropped for LFH 6000. For example, LFH 6000 loses both pages, while LFH 8200 keeps
            // every page.
            foreach (Dpm4WizardPages page in Enum.GetValues(typeof(Dpm4WizardPages)))
            {
                if (IsSlideSwitchSupported || page != Dpm4WizardPages.MyPreviousRecorder)
                {
                    if (lfhNumber != 6000 || page != Dpm4WizardPages.Display)
                    {
                        dpm4WizardPages.Add(page);
                    }
                }
            }
            Pages = dpm4WizardPages.ToArray();

            var wizardPageVMs = new System.Collections.Generic.List<IDpm4WizardPage>();
            foreach (Dpm4WizardPages page in Pages)
            {
                switch (page)
                {
                    case Dpm4WizardPages.Start:
                        var startWizardPageVM = ObjectFactory.GetInstance<StartWizardPageVM>(false, lfhNumber);
                        wizardPageVMs.Add(startWizardPageVM);
                        break;
                    case Dpm4WizardPages.MyPreviousRecorder:
                        wizardPageVMs.Add(ObjectFactory.
                            GetInstance<MyRecorderWizardPageVM>(false, lfhNumber));
                        break;
                    case Dpm4WizardPages.Display:
                        // The recorder page can only be found if MyPreviousRecorder comes before
                        // Display in the enum order. Otherwise, or when that page was filtered
                        // out, this is null and no presets are applied.
                        var myRecorderVM = wizardPageVMs.FirstOrDefault(x => x is MyRecorderWizardPageVM) as MyRecorderWizardPageVM;
                        this.DisplayWizardPageVM = ObjectFactory.GetInstance<DisplayWizardPageVM>(false, lfhNumber);
                        this.DisplayWizardPageVM.AttachToMyRecorderPageVM(myRecorderVM);
                        wizardPageVMs.Add(this.DisplayWizardPageVM);

                        break;
                    case Dpm4WizardPages.Purpose:
                        this.PurposeWizardPageVM = ObjectFactory.GetInstance<PurposeWizardPageVM>(false, lfhNumber);
                        wizardPageVMs.Add(this.PurposeWizardPageVM);
                        break;
                    case Dpm4WizardPages.Author:
                        this.AuthorWizardPageVM = ObjectFactory.GetInstance<AuthorWizardPageVM>(false, lfhNumber, customAuthorName);
                        wizardPageVMs.Add(this.AuthorWizardPageVM);
                        break;
                    case Dpm4WizardPages.Worktype:
                        this.WorktypeWizardPageVM = ObjectFactory.GetInstance<WorktypeWizardPageVM>(false, lfhNumber);
                        wizardPageVMs.Add(this.WorktypeWizardPageVM);
                        break;
                    case Dpm4WizardPages.Delivery:
                        this.DeliveryWizardPageVM = ObjectFactory.GetInstance<DeliveryWizardPageVM>(false, lfhNumber);
                        wizardPageVMs.Add(this.DeliveryWizardPageVM);
                        break;
                    case Dpm4WizardPages.Summary:
                        var summaryVm = ObjectFactory.GetInstance<SummaryWizardPageVM>(false, lfhNumber);
                        // Summary attaches only to pages already in the list, so any page ordered
                        // after Summary would not be watched.
                        wizardPageVMs.ForEach(x => summaryVm.AttachToWizardPageVM(x as INotifyPropertyChanged));
                        wizardPageVMs.Add(summaryVm);
                        break;
                    default:
                        // Reached if a new Dpm4WizardPages value is added without a matching case
                        // here.
                        throw new NotSupportedException("Unknown wizard page: " + page.ToString());
                }
            }
            // WizardPageVMs stays index-aligned with Pages; CurrentPageVM relies on this when it
            // indexes the array by CurrentPageIndex.
            WizardPageVMs = wizardPageVMs.ToArray();
        }

        public override bool IsBackEnabled
        {
            get
            {
                // Back is disabled on the second page (index 1), so the user can never return to
                // the first page through Back.
                return base.IsBackEnabled && CurrentPageIndex != 1;
            }
        }

        public override bool IsNextEnabled
        {
            get
            {
                // Next also requires the current page to report itself valid.
                return base.IsNextEnabled && CurrentPageVM.IsValid;
            }
        }

        public override int HelpID
        {
            get
            {
                // Help follows whichever page is currently shown.
                return CurrentPageVM.HelpID;
            }
        }

        public event Action<Window, Dpm4WizardVM> TransferSettings;

        /// <summary>
        /// LFH number of the device we are profiling (used for LFH-specific strings)
        /// </summary>
        public int LfhNumber { get; private set; }

        private bool IsSlideSwitchSupported => LfhNumber == 8200 ||
            LfhNumber == 7200;

        private bool IsDpm8x00 => LfhNumber == 8000 ||
            LfhNumber == 8200 ||
            LfhNumber == 8500;

        private bool IsSpeechAir => LfhNumber == 1100 || LfhNumber == 2100;

        public IDpm4WizardPage CurrentPageVM => WizardPageVMs[CurrentPageIndex];

        public AuthorWizardPageVM AuthorWizardPageVM { get; private set; }

        public DeliveryWizardPageVM DeliveryWizardPageVM { get; private set; }

        public DisplayWizardPageVM DisplayWizardPageVM { get; private set; }

        public PurposeWizardPageVM PurposeWizardPageVM { get; private set; }

        public WorktypeWizardPageVM WorktypeWizardPageVM { get; private set; }

        public IDpm4WizardPage[] WizardPageVMs { get; private set; }

        public string Title { get; private set; }

        public RelayCommand<Window> FinishCommand { get; private set; }
    }
}
