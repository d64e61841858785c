/*
 * Edits a device-configuration template through the general configuration Editor. The editor
 * starts from a new configuration for the given LFH, and FillEditor copies the stored template's
 * device-configuration row and its child rows into it. After the edit window closes with OK,
 * ShowEditWindow writes the name, comment, columns and child rows back into the PRDM2Config
 * dataset the template came from. When that dataset has no Template row yet, a new template row
 * with Id -1 and a device-configuration row with Id -2 are created and linked. Child rows for
 * WLANs, installed apps and uninstalled apps are matched by value, so unchanged entries keep their
 * existing rows.
 */
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.Common.Logger;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    public class TemplateEditor : Editor
    {
        private PRDM2Config _Data;
        /// <summary>
        /// Id of the Template row being edited. It is -1 for a new template, and it is set to -1
        /// once the new row is created.
        /// </summary>
        private int _TemplateId;
        private bool _NewTemplate;

        /// <summary>
        /// A new template starts with template Id -1. Because that Id is matched in FillEditor, the
        /// dataset should hold either no Template row or one with Id -1.
        /// </summary>
        public static TemplateEditor NewTemplate(int LFH, PRDM2Config data)
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(NewTemplate));
            return new TemplateEditor(LFH, data, true, -1);
        }

        public static TemplateEditor EditTemplate(PRDM2Config data)
        {
            Trace.LogEnter(nameof(TemplateEditor), "EditTemplate/PRDM2Config");
            // Single throws unless the dataset holds exactly one Template row.
            return EditTemplate(data.Template.Single());
        }

        public static TemplateEditor EditTemplate(TemplateRow templateR)
        {
            Trace.LogEnter(nameof(TemplateEditor), "EditTemplate/TemplateRow");
            // The dataset is taken from the row's own table, so edits go back into the same
            // PRDM2Config the row belongs to.
            return new TemplateEditor(templateR.LFH, (PRDM2Config)templateR.Table.DataSet, false, templateR.Id);
        }

        private Visibility _NameErrorVisibility = Visibility.Collapsed;

        /// <summary>
        /// The base editor gets a new configuration for the LFH. The template's values are copied
        /// into it and the template data itself is not edited directly.
        /// </summary>
        private TemplateEditor(int LFH, PRDM2Config data, bool newTemplate, int templateId)
            : base(ConfigurationManager.CreateNewConfiguration(LFH, null).Configuration.Single(), null, null)
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(TemplateEditor), "LFH={0}, newTemplate={1}, templateId={2}", LFH, newTemplate, templateId);

            // These fields must be set before FillEditor, which reads _Data and _TemplateId.
            _Data = data;
            _NewTemplate = newTemplate;
            _TemplateId = templateId;

            FillEditor();
            LastKnownValueVisibility = Visibility.Collapsed;
            // Runs again after filling. When no template row was loaded, the Name setter was never
            // called, and this sets the error state for the empty name.
            ValideteName();
        }

        /// <summary>
        /// Templates hide the serial and organizational-unit fields and show the name field.
        /// </summary>
        public override Visibility SerialVisibility
        {
            get { return Visibility.Collapsed; }
        }

        public override Visibility OrganizationalUnitVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        public override Visibility NameVisibility
        {
            get { return Visibility.Visible; }
        }

        public override string Name
        {
            get { return _Name; }
            // Each assignment rechecks the name, so NameErrorVisibility follows every edit.
            set
            {
                _Name = value;
                ValideteName();
            }
        }

        private string _Name { get; set; }

        private void ValideteName()
        {
            NameErrorVisibility = new TemplateNameValidator(_Name).IsValid ? Visibility.Collapsed : Visibility.Visible;
        }

        public override Visibility NameErrorVisibility
        {
            get { return _NameErrorVisibility; }
            set { SetValue(ref _NameErrorVisibility, value); }
        }

        protected override DataRow[] GetChildRows()
        {
            return null;
        }

        /// <summary>
        /// Starts the editor from stored values. With any Template rows present, the one whose Id
        /// equals _TemplateId supplies the name, comment and device-configuration row, and Single
        /// throws if none matches. With no Template row, a single lone row in the LFH's
        /// device-configuration table is used as the starting values and is then removed.
        /// </summary>
        private void FillEditor()
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(FillEditor));

            DataRow deviceConfiguration = null;
            bool deleteNew = false;

            if (_Data.Template.Count > 0)
            {
                // Single throws if no Template row has this Id or if more than one does.
                var templateRow = _Data.Template.Single(templ => templ.Id == _TemplateId);
                Name = templateRow.Name;
                if (!templateRow.IsCommentNull())
                {
                    Config.Comment = templateRow.Comment;
                }
                deviceConfiguration = templateRow.GetDeviceConfigurationRow();
            }
            else
            {
                string deviceConfigurationTableName = PRDM2Config.GetDeviceConfigurationTableName(LFH);
                if (_Data.Tables[deviceConfigurationTableName].Rows.Count == 1)
                {
                    deviceConfiguration = _Data.Tables[deviceConfigurationTableName].Rows[0];
                    deleteNew = true;
                }
            }

            if (deviceConfiguration != null)
            {
                var targetRow = GetDeviceConfiguration(Config);

                // Every column except "Id" is copied, so the editor's row keeps its own key. Its
                // child rows are matched to it through that key.
                foreach (var column in targetRow.Table.Columns.Cast<DataColumn>().Where(col => col.ColumnName != "Id").Select(col => col.ColumnName))
                {
                    targetRow[column] = deviceConfiguration[column];
                }

                // The child rows are copied after the columns and before SetValues, so the
                // editor's row is complete when SetValues runs.
                CopySpeechAirPDRChildRows(deviceConfiguration, targetRow);

                SetValues();
            }

            // The lone starting row is marked deleted together with its child rows. AcceptChanges
            // then commits those deletions, so they leave the dataset instead of staying as
            // pending changes.
            if (deleteNew)
            {
                var emptyRow = _Data.Tables[PRDM2Config.GetDeviceConfigurationTableName(LFH)].Rows[0];
                DeleteAllSpeechAirPDRChildRows(emptyRow);
                emptyRow.Delete();
                _Data.AcceptChanges();
            }
        }

        /// <summary>
        /// Nothing is written unless the window returns true. False or null leave the dataset
        /// unchanged.
        /// </summary>
        public override bool? ShowEditWindow()
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(ShowEditWindow));

            var ret = base.ShowEditWindow();
            if (ret == true)
            {
                TemplateRow templateR;
                DataRow deviceConfiguration;
                var deviceConfigurationTableName = PRDM2Config.GetDeviceConfigurationTableName(LFH);

                // This is the first save of a template into an empty dataset. The
                // device-configuration row is added with Id -2 first, because the child rows
                // copied below take that Id as their foreign key.
                if (_NewTemplate && _Data.Template.Count == 0)
                {
                    deviceConfiguration = _Data.Tables[deviceConfigurationTableName].NewRow();
                    deviceConfiguration["Id"] = -2;
                    _Data.Tables[deviceConfigurationTableName].Rows.Add(deviceConfiguration);

                    templateR = _Data.Template.NewTemplateRow();
                    templateR.Id = -1;
                    // The link column is named after the device-configuration table plus "Id". For
                    // a table named X, that column is "XId", and it holds -2.
                    templateR[deviceConfigurationTableName + "Id"] = -2;

                    // Later saves through this editor take the else branch and find the row by
                    // this Id.
                    _TemplateId = -1;
                }
                else
                {
                    // For an existing template, the row and its linked device configuration are
                    // looked up again, so changes go into the dataset's own rows.
                    templateR = _Data.Template.Single(templ => templ.Id == _TemplateId);
                    deviceConfiguration = templateR.GetDeviceConfigurationRow();
                }

                templateR.Name = Name;
                templateR.LFH = LFH;
                if (Config.IsCommentNull())
                {
                    // A null comment stays DBNull in the template instead of becoming an empty
                    // string.
                    templateR.SetCommentNull();
                }
                else
                {
                    templateR.Comment = Config.Comment;
                }

                var sourceRow = GetDeviceConfiguration(Config);

                // Copies back every column except "Id", so the stored row keeps its key and the
                // links to its child rows.
                foreach (var column in sourceRow.Table.Columns.Cast<DataColumn>().Where(col => col.ColumnName != "Id").Select(col => col.ColumnName))
                {
                    deviceConfiguration[column] = sourceRow[column];
                }

                CopySpeechAirPDRChildRows(sourceRow, deviceConfiguration);

                if (_NewTemplate && _Data.Template.Count == 0)
                {
                    // The new template row is added only after its name, LFH, comment and link are
                    // set. Until then it is detached from the table.
                    _Data.Template.AddTemplateRow(templateR);
                }
            }
            return ret;
        }

        /// <summary>
        /// Brings the three child tables under targetRow in line with those under sourceRow. WLANs
        /// are matched by WLANId, installed apps by AndroidAppId, and uninstalled apps by package
        /// and display name through UninstallApp.EqualityComparer.
        /// </summary>
        internal static void CopySpeechAirPDRChildRows(DataRow sourceRow, DataRow targetRow)
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(CopySpeechAirPDRChildRows));

            CopyConnectionRows(
                sourceRow,
                targetRow,
                "FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration",
                "SpeechAirPDRConfigurationId",
                EqualityComparer<int>.Default,
                r => r.Field<int>("WLANId"),
                (r, v) => r.SetField<int>("WLANId", v));

            CopyConnectionRows(
                sourceRow,
                targetRow,
                "FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration",
                "SpeechAirPDRConfigurationId",
                EqualityComparer<int>.Default,
                r => r.Field<int>("AndroidAppId"),
                (r, v) => r.SetField<int>("AndroidAppId", v));

            CopyConnectionRows(
                sourceRow,
                targetRow,
                "FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration",
                "SpeechAirPDRConfigurationId",
                UninstallApp.EqualityComparer,
                r => new UninstallApp(r.Field<string>("PackageName"), r.Field<string>("DisplayName")),
                (r, v) =>
                {
                    r.SetField<string>("PackageName", v.PackageName);
                    r.SetField<string>("DisplayName", v.DisplayName);
                });
        }

        /// <summary>
        /// Makes targetRow's child rows in one relation hold the same set of values as sourceRow's.
        /// It works on the difference: rows whose value is absent from the source are deleted,
        /// remaining rows are rewritten with the matching source value, and source values missing
        /// from the target are added as new rows. For example, target WLANIds {1, 2} and source {2,
        /// 3} delete the row with 1, rewrite the row with 2, and add a row with 3.
        /// </summary>
        private static void CopyConnectionRows<TYPE>(
            DataRow sourceRow,
            DataRow targetRow,
            string relationName,
            string deviceConfigIdColumnName,
            IEqualityComparer<TYPE> comparer,
            Func<DataRow, TYPE> getValue,
            Action<DataRow, TYPE> setValue)
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(CopyConnectionRows), null, relationName, deviceConfigIdColumnName);

            // When the source table has no such relation, nothing is copied. Otherwise the target
            // table is expected to have the same relation.
            if (!sourceRow.Table.ChildRelations.Contains(relationName))
            {
                return;
            }

            // New child rows take the target's current Id as their foreign key, so the target row
            // must already hold its final Id. For a new template that Id is -2.
            int deviceConfigurationId = targetRow.Field<int>("Id");
            var dataTable = targetRow.Table.ChildRelations[relationName].ChildTable;
            var currentValueList = targetRow.GetChildRows(relationName).Select(r => getValue(r)).ToArray();
            var newValueList = sourceRow.GetChildRows(relationName).Select(r => getValue(r)).ToArray();
            var valuesToDelete = currentValueList.Where(value => !newValueList.Contains(value, comparer)).ToArray();
            var valuesToAdd = newValueList.Where(value => !currentValueList.Contains(value, comparer)).ToArray();

            foreach (var row in targetRow.GetChildRows(relationName))
            {
                if (valuesToDelete.Contains(getValue(row), comparer))
                {
                    row.Delete();
                }
            }

            foreach (var row in targetRow.GetChildRows(relationName))
            {
                var currentValue = getValue(row);
                // Each remaining target value must match exactly one source value. Two source
                // entries that the comparer treats as equal make Single throw.
                var newValue = newValueList.Single(v => comparer.Equals(v, currentValue));
                setValue(row, newValue);
            }

            foreach (var newValue in valuesToAdd)
            {
                var newRow = dataTable.NewRow();
                // The new row gets its foreign key before it is added to the table.
                newRow.SetField<int>(deviceConfigIdColumnName, deviceConfigurationId);
                setValue(newRow, newValue);
                dataTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Marks every child row of the three relations as deleted, so none stays behind when the
        /// parent row is deleted.
        /// </summary>
        internal static void DeleteAllSpeechAirPDRChildRows(DataRow sourceRow)
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(DeleteAllSpeechAirPDRChildRows));

            DeleteChildRows(sourceRow, "FK_SpeechAirPDRConfigurationWLAN_SpeechAirPDRConfiguration");
            DeleteChildRows(sourceRow, "FK_SpeechAirPDRConfigurationInstallApp_SpeechAirPDRConfiguration");
            DeleteChildRows(sourceRow, "FK_SpeechAirPDRConfigurationUninstallApp_SpeechAirPDRConfiguration");
        }

        private static void DeleteChildRows(
            DataRow sourceRow,
            string relationName)
        {
            Trace.LogEnter(nameof(TemplateEditor), nameof(DeleteChildRows), null, relationName);

            // Relations the row's table does not have are skipped.
            if (!sourceRow.Table.ChildRelations.Contains(relationName))
            {
                return;
            }

            foreach (var row in sourceRow.GetChildRows(relationName))
            {
                row.Delete();
            }
        }

        public override Visibility TemplateButtonVisibility
        {
            get { return Visibility.Collapsed; }
        }

        protected override bool IsTemplateEditor
        {
            get { return true; }
        }
    }
}
