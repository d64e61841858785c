/*
 * Lets the user pick one stored template for a device type. The constructor loads the templates
 * for the given LFH from the management console web API into a PRDM2Config dataset. The list view
 * binds to TemplateList, and each selection enables the OK button. SelectedTemplate unwraps the
 * selected row into a TemplateRow, and the OK command raises CloseRequested with true.
 */
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.Common.Logger;
using GALNENIA.Common.UI;
using System;
using System.Data;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    public class TemplateSelectorViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel
    {
        private int _LFH;
        private PRDM2Config _Data;

        public TemplateSelectorViewModel(int LFH)
        {
            Trace.LogEnter(nameof(TemplateSelectorViewModel), nameof(TemplateSelectorViewModel));

            OKButtonCommand = new RelayCommand(OKButtonClicked);

            _LFH = LFH;
            // The templates are fetched once, when the view model is built. TemplateCount and
            // TemplateList read this dataset afterwards.
            _Data = WebServiceClient.Call<PRDM2Config>($"api/ManagementConsole/LoadTemplateByLFH/{_LFH}");
        }

        public string DeviceTypeLabel
        {
            get
            {
                return DeviceInfo.GetDeviceTypeNameWithLFH(_LFH);
            }
        }

        public int TemplateCount
        {
            get { return _Data.Template.Count; }
        }

        public TemplateDataTable TemplateList
        {
            get { return _Data.Template; }
        }

        private object _SelectedListViewRow;
        public object SelectedListViewRow
        {
            get { return _SelectedListViewRow; }
            set
            {
                _SelectedListViewRow = value;
                // OK becomes enabled as soon as any row is selected and is disabled when the
                // selection is cleared.
                OKButtonEnabled = _SelectedListViewRow != null;
            }
        }

        public TemplateRow SelectedTemplate
        {
            get
            {
                // The list view's rows are DataRowView objects. A null selection or any other
                // object gives null.
                var drv = _SelectedListViewRow as DataRowView;
                return drv == null ? null : drv.Row as TemplateRow;
            }
        }

        private bool _OKButtonEnabled;
        public bool OKButtonEnabled
        {
            get { return _OKButtonEnabled; }
            set { SetValue(ref _OKButtonEnabled, value); }
        }

        public RelayCommand OKButtonCommand { get; private set; }
        private void OKButtonClicked()
        {
            Trace.LogEnter(nameof(TemplateSelectorViewModel), nameof(OKButtonClicked));
            // With no subscriber, the click has no effect.
            if (CloseRequested != null)
            {
                CloseRequested(true);
            }
        }

        public event Action<bool?> CloseRequested;
    }
}
