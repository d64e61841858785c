using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// The templates tree of the configuration page (category, device type, template) and its commands: a new
    /// template (empty, from an editor's values or from a group configuration), edit and delete. Templates are kept
    /// on the server (LoadTemplate, SaveTemplate, DeleteTemplate); Changed tells the page to reload its list.
    /// </summary>
    public class TemplateConfigurationViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        /// <summary>The template categories of the tree and the device types (LFH) each holds.</summary>
        internal static readonly Tuple<string, int[]>[] Categories =
        {
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_DPM4, new[] { 8000, 8200, 8500 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechAir, new[] { 1100, 2100 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_PDRAndroid, new[] { 7457 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechOne, new[] { 6000 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremiumAir, new[] { 4000, 4010 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremiumII, new[] { 3700, 3710, 3720, 3800, 3810, 3820 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikePremium, new[] { 3500, 3510, 3520, 3600, 3610 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechMike3, new[] { 3200, 3210, 3220, 3300, 3310 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_SpeechMikeAir, new[] { 3000, 3010, 3020 }),
            Tuple.Create(Res.ManagementConsole_ConfigurationPage_Templates_Category_Footcontrol, new[] { 2310, 2330 }),
        };

        private bool _IsTemplateConfigurationTreeSelected;

        public TemplateConfigurationViewModel()
        {
            TreeItems = new ObservableCollection<TemplateConfigurationTreeItemBase>();
        }

        /// <summary>Raised after a template was saved or deleted on the server.</summary>
        public event Action Changed;

        public ObservableCollection<TemplateConfigurationTreeItemBase> TreeItems { get; private set; }

        /// <summary>True while the templates tree, not the configuration tree, is the page's selection.</summary>
        public bool IsTemplateConfigurationTreeSelected
        {
            get { return _IsTemplateConfigurationTreeSelected; }
            set { SetValue(ref _IsTemplateConfigurationTreeSelected, value); }
        }

        /// <summary>Builds the tree from the templates of the configuration list; the selected template stays selected.</summary>
        public void Load(PRDM2Config configDS)
        {
            Trace.LogEnter(nameof(TemplateConfigurationViewModel), nameof(Load));

            var selectedId = TreeItems.SelectMany(c => c.Subitems).SelectMany(d => d.Subitems)
                .OfType<TemplateConfigurationTreeTemplateItem>().Where(t => t.IsSelected).Select(t => (int?)t.Id).FirstOrDefault();

            TreeItems.Clear();
            foreach (var category in Categories)
            {
                var categoryItem = new TemplateConfigurationTreeCategoryItem(category.Item2, category.Item1);
                foreach (var lfh in category.Item2)
                {
                    var deviceItem = new TemplateConfigurationTreeDeviceItem(this, lfh);
                    foreach (var templateRow in configDS.Template.Where(t => t.RowState != DataRowState.Deleted && t.LFH == lfh).OrderBy(t => t.Name))
                    {
                        var templateItem = new TemplateConfigurationTreeTemplateItem(this, templateRow);
                        deviceItem.Subitems.Add(templateItem);
                        if (templateRow.Id == selectedId)
                            templateItem.IsSelected = true;
                    }
                    categoryItem.Subitems.Add(deviceItem);
                }
                TreeItems.Add(categoryItem);
            }
        }

        /// <summary>A new template for the device type, from the factory settings.</summary>
        public void AddNewTemplate(int LFH)
        {
            Trace.LogEnter(nameof(TemplateConfigurationViewModel), "AddNewTemplate/LFH");
            var data = new PRDM2Config();
            EditAndSave(TemplateEditor.NewTemplate(LFH, data), data);
        }

        /// <summary>A new template with the values of a device configuration row (of any data set, attached or not).</summary>
        public void AddNewTemplate(int LFH, DataRow deviceConfiguration)
        {
            Trace.LogEnter(nameof(TemplateConfigurationViewModel), "AddNewTemplate/DataRow");

            var data = new PRDM2Config();
            var table = data.Tables[PRDM2Config.GetDeviceConfigurationTableName(LFH)];
            var row = table.NewRow();
            foreach (DataColumn column in table.Columns)
            {
                if (deviceConfiguration.Table.Columns.Contains(column.ColumnName))
                    row[column] = deviceConfiguration[column.ColumnName];
            }
            row["Id"] = -2;
            table.Rows.Add(row);
            TemplateEditor.CopySpeechAirPDRChildRows(deviceConfiguration, row);

            EditAndSave(TemplateEditor.NewTemplate(LFH, data), data);
        }

        /// <summary>A new template with the values of a group configuration.</summary>
        public void AddNewTemplate(ConfigurationRow groupConfiguration)
        {
            Trace.LogEnter(nameof(TemplateConfigurationViewModel), "AddNewTemplate/ConfigurationRow");
            AddNewTemplate(groupConfiguration.LFH, Editor.GetDeviceConfiguration(groupConfiguration));
        }

        public void EditTemplate(TemplateRow templateRow)
        {
            Trace.LogEnter(nameof(TemplateConfigurationViewModel), nameof(EditTemplate));

            var data = WebServiceClient.Call<PRDM2Config>(string.Format("api/ManagementConsole/LoadTemplate/{0}", templateRow.Id));
            EditAndSave(TemplateEditor.EditTemplate(data.Template.FindById(templateRow.Id)), data);
        }

        public void DeleteTemplate(TemplateRow templateRow)
        {
            Trace.LogEnter(nameof(TemplateConfigurationViewModel), nameof(DeleteTemplate));

            if (TaskWindow.Show(TaskWindows.ConfirmDeletingTemplate, Application.Current.MainWindow) != "yes")
                return;

            WebServiceClient.Call(string.Format("api/ManagementConsole/DeleteTemplate/{0}", templateRow.Id));
            Changed?.Invoke();
        }

        private void EditAndSave(TemplateEditor editor, PRDM2Config data)
        {
            if (editor.ShowEditWindow() != true)
                return;

            WebServiceClient.Call("api/ManagementConsole/SaveTemplate", data);
            Changed?.Invoke();
        }
    }
}
