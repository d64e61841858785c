/*
 * Keeps an editable list of SpeechLive services for a panel. It loads name and URL pairs from the
 * enterprise settings, lets the user add and delete entries, and writes the full list back after
 * every change. Saving runs on a background task, and its outcome is shown through
 * SavingErrorText, which a successful save clears. SelectedServiceItem drives IsAnyItemSelected,
 * and both commands act on the shared Services collection, which the save task reads as an array
 * snapshot.
 */
namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.ViewModels
{
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality;
    using ValdeZa.SpeechExec.Common.Utility;
    using System.Windows.Forms;
    using ValdeZa.SpeechExec.UICommon.Forms;
    using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
    using ValdeZa.SpeechExec.Core;
    using System.Linq;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    public class SpeechLiveServicesPanelVM : ObservableObject
    {
        private SpeechLiveServiceVM _selectedServiceItem;
        private bool _isAnyItemSelected;
        private string _savingErrorText;
        /// <summary>
        /// Owner form passed to each SpeechLiveServiceVM and used as the owner of the delete
        /// confirmation.
        /// </summary>
        private FrmBase _parentForm;
        public SpeechLiveServicesPanelVM(FrmBase parentForm)
        {
            Trace.LogEnter("SpeechLiveServicesPanelVM", "SpeechLiveServicesPanelVM");
            _parentForm = parentForm;
            Services = new ObservableCollection<SpeechLiveServiceVM>();
            LoadSpeechLiveServicesList();
            // The field is already null, so this raises no change and IsAnyItemSelected stays
            // false.
            SelectedServiceItem = null;
            AddCommand = new RelayCommand(Add);
            DeleteCommand = new RelayCommand(Delete);
        }
        /// <summary>
        /// To Load SpeechLiveServices List from the settings.
        /// EntSpeechLiveServicesList holds SpeechLiveService Name and URL data in Base64Encoded JSON string
        /// </summary>
        private void LoadSpeechLiveServicesList()
        {
            Trace.LogEnter("SpeechLiveServicesPanelVM", "LoadSpeechLiveServicesList");
            string speechLiveServicesList = EMSystemManagementCenter.I.Settings.EntSpeechLiveServicesList;
            if (string.IsNullOrEmpty(speechLiveServicesList))
            {
                return;
            }
            // The setting is decoded in three steps: Base64 to bytes, bytes to a UTF-8 string, and
            // that JSON to a list of Name/Url records. A malformed value makes FromBase64String or
            // the deserializer throw out of the constructor.
            List<SpeechLiveServiceData> listOfSpeechLiveServiceItems = JsonConvert.DeserializeObject<List<SpeechLiveServiceData>>(EncodingHelper.GetUTF8StringFromByteArray(Convert.FromBase64String(speechLiveServicesList)));
            // A JSON null literal deserializes to null and leaves the list empty.
            if (listOfSpeechLiveServiceItems == null)
            {
                return;
            }
            foreach (var servicelist in listOfSpeechLiveServiceItems)
            {
                Services.Add(new SpeechLiveServiceVM(_parentForm) { ServiceName = servicelist.Name, ServiceUrl = servicelist.Url });
            }
        }
        /// <summary>
        /// To Add New Item in Speech Live Service List.
        /// </summary>
        private void Add()
        {
            Trace.LogEnter("SpeechLiveServicesPanelVM", "Add");
            // While any item reports an error, no new item is added; that item is selected
            // instead, so the user has to fix it first.
            var serviceItemWithError = Services.FirstOrDefault(x => x.HasError);
            if (serviceItemWithError != null)
            {
                SelectedServiceItem = serviceItemWithError;
            }
            else
            {
                var item = new SpeechLiveServiceVM(_parentForm) { ServiceUrl = "http://" };
                Services.Add(item);
                SelectedServiceItem = item;
                SaveChangesInTask();
            }
        }

        /// <summary>
        /// To Delete Selected Speech Live Service item from the List.
        /// </summary>
        private void Delete()
        {
            Trace.LogEnter("SpeechLiveServicesPanelVM", "Delete");
            if (SelectedServiceItem != null)
            {
                var result = MessageBox.Show(_parentForm, EMStrings.TextDeleteSpeechLiveServiceItemConfirmation,
                                             EMStrings.MESSAGE_CAPTION,
                                             MessageBoxButtons.OKCancel,
                                             MessageBoxIcon.Warning);
                // Only OK removes the item and saves; Cancel leaves the list untouched.
                if (result == DialogResult.OK)
                {
                    Services.Remove(SelectedServiceItem);
                    SaveChangesInTask();
                } 
            }
        }

        /// <summary>
        /// To Save the List in a background task.
        /// </summary>
        public Task SaveChangesInTask()
        {
            Trace.LogEnter("SpeechLiveServicesPanelVM", "SaveChangesInTask");
            // Services is copied to an array inside the task, so the saved list is the
            // collection's state when the task runs, not when it was created.
            Task task = new Task(() =>
            {
                EMSystemManagementCenter.I.SetSpeechLiveServicesList(Services.ToArray());
            });
            // The two continuations exclude each other: a faulted save sets a warning with the
            // exception message, and a completed one clears any earlier warning.
            task.ContinueWith((t) =>
            {
                t.Exception.Handle((ex) =>
                {
                    Trace.LogError(ex);
                    SavingErrorText = EMStrings.TextWarningSavingSpeechLiveServiceChangesFailed
                                    + Environment.NewLine
                                    + ex.Message;
                    return true;
                });
            }, TaskContinuationOptions.OnlyOnFaulted);
            task.ContinueWith((t) =>
            {
                SavingErrorText = "";
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
            task.Start();
            // The task is returned already started so callers can await it; Add and Delete ignore
            // it.
            return task;
        }

        private static readonly PropertyChangedEventArgs _SelectedServiceItemChangedArgs = ObservableObject.CreateArgs<SpeechLiveServicesPanelVM>(o => o.SelectedServiceItem);
        private static readonly PropertyChangedEventArgs _IsAnyItemSelectedChangedArgs = ObservableObject.CreateArgs<SpeechLiveServicesPanelVM>(o => o.IsAnyItemSelected);
        private static readonly PropertyChangedEventArgs _SavingErrorTextChangedArgs = ObservableObject.CreateArgs<SpeechLiveServicesPanelVM>(o => o.SavingErrorText);

        public ObservableCollection<SpeechLiveServiceVM> Services { get; private set; }

        public SpeechLiveServiceVM SelectedServiceItem
        {
            get
            {
                return _selectedServiceItem;
            }
            set
            {
                if (_selectedServiceItem != value)
                {
                    _selectedServiceItem = value;
                    RaisePropertyChanged(_SelectedServiceItemChangedArgs);
                    // IsAnyItemSelected follows the selection and raises its own change only when
                    // the selection switches between null and an item.
                    IsAnyItemSelected = _selectedServiceItem != null;
                }
            }
        }
        public bool IsAnyItemSelected
        {
            get
            {
                return _isAnyItemSelected;
            }
            set
            {
                if (_isAnyItemSelected != value)
                {
                    _isAnyItemSelected = value;
                    RaisePropertyChanged(_IsAnyItemSelectedChangedArgs);
                }
            }
        }
        public string SavingErrorText
        {
            get
            {
                return _savingErrorText;
            }
            set
            {
                if (_savingErrorText != value)
                {
                    _savingErrorText = value;
                    RaisePropertyChanged(_SavingErrorTextChangedArgs);
                }
            }
        }

        public RelayCommand AddCommand { get; private set; }
        public RelayCommand DeleteCommand { get; private set; }
    }
}
