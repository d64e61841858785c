/*
 * Loads one configuration row into an editable list of settings, shows it in an edit dialog and
 * writes the result back to the DataSet on OK. The constructor finds the row's device-specific
 * settings row, builds a ConfigEditList from the XML template for its LFH, and fills it in a fixed
 * order: factory defaults, the row's own values, group-locked values, item lists, then last-known
 * values. ShowEditWindow uses one of two paths. Device types accepted by UseNewEditorControl go to
 * NewEditorViewModel and a data-set repository. All others use the classic EditWindow bound to
 * this object, where one routed command dispatches on its parameter type. Both paths create a
 * missing group configuration for the unit and LFH after saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using GALNENIA.Common.UI;
using static GALNENIA.RemoteDeviceManagement.Common.PRDM2Config;
using System.Text.RegularExpressions;
using WinForms = System.Windows.Forms;
using GALNENIA.Common.Logger;
using GALNENIA.ConfigurationEditor;
using System.Windows.Threading;
using System.IO;
using GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor;
using Configuration = GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration;
using Res = GALNENIA.RemoteDeviceManagement.Common.Res;

using Pair = System.Collections.Generic.KeyValuePair<int, GALNENIA.RemoteDeviceManagement.Common.Device.FirmwareFileDeviceType>;


namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// View model for the classic configuration dialog. Only the properties whose setters call
    /// SetValue or RaisePropertyChangedEvent notify the view; Serial, Login, ADUser and the
    /// computed visibilities do not.
    /// </summary>
    public class Editor : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        /// <summary>
        /// Group configuration row. It is set when the constructor receives one or OrgUnitChanged
        /// finds one, and stays null when the group was found through
        /// GetGroupDeviceConfigForConfig.
        /// </summary>
        private PRDM2Config.ConfigurationRow _group;
        /// <summary>
        /// Device-specific settings row of the group. Its non-null columns lock the matching editor
        /// rows, and RemoveGroupValues reverses that when the unit changes.
        /// </summary>
        private DataRow _groupDeviceConfigRow;
        /// <summary>
        /// Rows looked up by setting name, or null when the template has no such setting.
        /// GetFilterForItemlist uses them to let ProMode and RecordingMode restrict each other's
        /// choices.
        /// </summary>
        private ConfigEditRow _proModeRow;
        private ConfigEditRow _recordingModeRow;
        private XMLConfigurator _XMLConfigurator;
        /// <summary>
        /// Device-specific row of Config. SetValues reads from it, SaveDeviceConfigurationSettings
        /// writes to it, and the new editor's repository wraps it.
        /// </summary>
        private DataRow _DeviceConfigRow;
        /// <summary>
        /// Set only on the classic path. It is the owner of validation message boxes and receives
        /// DialogResult = true to close on OK.
        /// </summary>
        private EditWindow _window;
        private ConfigEditList _list;

        /// <summary>
        /// this is needed for usage with SpeechAir config options
        /// </summary>
        static Editor()
        {
            // Runs once per type before any Editor is created, so every later string lookup in the
            // configuration editor library can resolve ids from both resource managers registered
            // here.
            GALNENIA.ConfigurationEditor.Res.AddStringSource(GALNENIA.ConfigurationEditor.SpeechAir.Properties.Resources.ResourceManager.GetString);
            GALNENIA.ConfigurationEditor.Res.AddStringSource((id) => { return RemoteDeviceManagement.Common.Res.ResourceManager.GetString(id); });

            // Static default, so every collapsible section built after this point starts expanded.
            Configuration.Rows.CollapsibleSection.DefaultIsExpanded = true;
        }
         

		public string WindowTitle
		{
			get;
			private set;
		}
		private bool _ConfigIdentifierReadonly;
		public bool ConfigIdentifierReadonly
		{
			get
			{
				return _ConfigIdentifierReadonly;
			}
			set
			{
				// When SetValue reports a change, SerialReadOnly is announced as well, because its
				// getter reads this flag.
				if ( SetValue< bool >( ref _ConfigIdentifierReadonly, value, "ConfigIdentifierReadonly" ) )
				{
					RaisePropertyChangedEvent( "SerialReadOnly" );
				}
			}
		}
		public bool SerialReadOnly
		{
			get
			{
				// True for fixed identifiers and for login-based configurations. A change of Login
				// raises no notification for this property.
				return ConfigIdentifierReadonly || Login != null;
			}
		}

		private Visibility _EditGridVisibility;
		public Visibility EditGridVisibility
		{
			get
			{
				return _EditGridVisibility;
			}
			set
			{
				SetValue< Visibility >( ref _EditGridVisibility, value, "EditGridVisibility" );
			}
		}
		
        /// <summary>
        /// is wrong login error visible
        /// </summary>
        private Visibility _LoginErrorVisibility = Visibility.Collapsed;
        public Visibility LoginErrorVisibility
        {
            get
            {
                return _LoginErrorVisibility;
            }
            set
            {
                SetValue<Visibility>( ref _LoginErrorVisibility, value, "LoginErrorVisibility" );
            }
        }

        private string _storageof_LoginErrorText;
        public string LoginErrorText
        {
            get
            {
                return _storageof_LoginErrorText;
            }
            set
            {
				SetValue< string >( ref _storageof_LoginErrorText, value, "LoginErrorText" );
            }
        }

    
        /// <summary>
        /// is wrong serial error visible
        /// </summary>

        private Visibility _SerialErrorVisibility = Visibility.Collapsed;
        public Visibility SerialErrorVisibility
        {
            get
            {
                return _SerialErrorVisibility;
            }
            set
            {
				SetValue< Visibility >( ref _SerialErrorVisibility, value, "SerialErrorVisibility" );
            }
        }

        /// <summary>
        /// Called from the Serial setter. A missing serial or a login-based configuration never
        /// shows the error. Otherwise the serial must be exactly eight digits: "12345678" hides the
        /// error, while "1234567" or "1234567a" shows it.
        /// </summary>
        private void validateSerial()
        {
            if ( Serial == null || Login != null )
            {
                SerialErrorVisibility = Visibility.Collapsed;
                return;
            }

            SerialErrorVisibility = Regex.Match( Serial, @"^[0-9]{8}$" ).Success ? Visibility.Collapsed : Visibility.Visible;
        }

        private void validateLogin()
        {
            // No login means no login error. Otherwise LoginValidator decides, and its
            // ErrorMessage is copied even when the login is valid.
            if ( Login == null )
            {
                LoginErrorVisibility = Visibility.Collapsed;
                return;
            }
            LoginValidator validator = new LoginValidator( Login );
            LoginErrorVisibility = validator.IsValid ? Visibility.Collapsed : Visibility.Visible;
            LoginErrorText = validator.ErrorMessage;
        }
        public Visibility OrganisationUnitTextVisibility
        {
            get
            {
                // A row with neither login nor serial is a group configuration, whose unit is
                // shown as text rather than as a selectable combo.
                if ( Config.IsLoginNull() && Config.IsSerialNull() )
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public Visibility OrganisationUnitComboVisibility
        {
            get
            {
                // Always the opposite of OrganisationUnitTextVisibility, so exactly one of the two
                // unit controls is shown.
                if( OrganisationUnitTextVisibility == Visibility.Collapsed )
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// -1 stands for "unassigned". It matches the first OrgunitList entry, and
        /// storeValuesToConfig turns it into a null column.
        /// </summary>
        public int OrganizationalUnitId
        {
            get;
            set;
        }
        public NameIdList OrgunitList
        {
            get;
            set;
        }
        #region constructors 
        /// <summary>
        /// The order of steps matters: SetValues must run before SetGroupValues so group values
        /// overwrite own values, and item lists must exist before last-known values are evaluated.
        /// </summary>
        public Editor( ConfigurationRow config,
            PRDM2Config.OrganizationalUnitRow orgUnitRow, PRDM2Config.ConfigurationRow group)
        {
            WindowTitle = Res.ManagementConsole_EditorWindow_Title;

            // The unit is written into the configuration row itself, so the null check further
            // down sees it and group lookups by unit use it.
            if (orgUnitRow != null)
            {
                config.OrganizationalUnitId = orgUnitRow.Id;
                OrganizationalUnitId = orgUnitRow.Id;
            }

            OrgunitList = new NameIdList();
            // The -1 entry comes first so unassigned configurations have a selectable item.
            // ShowNewEditorWindow relies on it when it selects -1.
            OrgunitList.Add(new NameId(-1, Res.ManagementConsole_ConfigurationPage_UnassignedDevices));

            foreach (var orgRow in ConfigurationManager.ConfigDS.OrganizationalUnit)
            {
                OrgunitList.Add(new NameId(orgRow.Id, orgRow.Name));
            }

            Config = config;

            // save it to a local variable since it will be needed to store the edited values back to DataSet
            _DeviceConfigRow = GetDeviceConfiguration(Config);

            // The grid's rows come from the XML template for this LFH. ProMode and RecordingMode
            // are looked up by name in it next.
            _XMLConfigurator = new XMLConfigurator(Config.LFH);
            _list = _XMLConfigurator.BuildEditorGrid(true, false);

            // Any guards against a missing row. Single throws if the template defines the setting
            // twice.
            if (_list.Any(r => r.SettingName == "ProMode"))
            {
                _proModeRow = _list.Single(r => r.SettingName == "ProMode");
            }

            if (_list.Any(r => r.SettingName == "RecordingMode"))
            {
                _recordingModeRow = _list.Single(r => r.SettingName == "RecordingMode");
            }

            // Factory defaults are filled only for the classic editor, where OverwriteCheck_Click
            // uses them when a row is switched to overwrite.
            if (!UseNewEditor)
            {
                SetFactoryDefaults();
            }

            SetValues();

            // set group values and Item lists
            if (group != null)
            {
                // An explicit group wins. Otherwise the group is searched by LFH and unit; see
                // GetGroupDeviceConfigForConfig.
                _group = group;
                _groupDeviceConfigRow = GetDeviceConfiguration(group);
            }
            else
            {
                _groupDeviceConfigRow = GetGroupDeviceConfigForConfig(config);
            }

            if (_groupDeviceConfigRow != null)
            {
                // Runs after SetValues, so each non-null group column replaces the row's own value
                // and locks the row.
                SetGroupValues(_groupDeviceConfigRow);
            }

            // GetFilterForItemlist reads the current ProMode and RecordingMode values, so the
            // values must already be loaded.
            SetItemLists(List);

            // main identification
            // note: this function call must be after filling editor list because value evaluations
            //       in the setLastKnownValues() required the editor lists!!!
            if (IsLastKnownValueColumnHidden())
            {
                LastKnownValueVisibility = Visibility.Collapsed;
            }
            else
            {
                LastKnownValueVisibility = Visibility.Visible;
                setLastKnownValues();
            }

            // Going through the Login and Serial setters runs validation, which sets the error
            // visibilities used when OK is pressed.
            if (!config.IsLoginNull())
            {
                Login = Config.Login;
            }

            if (!config.IsSerialNull())
            {
                Serial = Config.Serial;
                // ADUser is read only for serial-based configurations, matching ADUserVisibility.
                if (!config.IsADUserNull())
                {
                    ADUser = config.ADUser;
                }
            }
            // A null unit maps to -1, the "unassigned" entry of OrgunitList.
            if (config.IsOrganizationalUnitIdNull())
            {
                OrganizationalUnitId = -1;
            }
            else
            {
                OrganizationalUnitId = config.OrganizationalUnitId;
            }



            ApplyTemplateCommand = new RelayCommand( () => ApplyTemplate() ) ;
            SaveAsTemplateCommand = new RelayCommand( () => SaveAsTemplate() );
        }
        #endregion

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the column is hidden for group configurations (no
        /// serial and no login) or for a row not yet saved (Id -1), whatever its identifiers.
        /// </summary>
        private bool IsLastKnownValueColumnHidden()
        {
            return (Config.IsSerialNull() && Config.IsLoginNull() || Config.Id == -1);
        }

        #region last known value helpers

        /// <summary>
        /// Copies each row's last-known value from the LFH-specific last-known row. The continue
        /// statements inside the switch skip to the next row of the foreach.
        /// </summary>
        private void setLastKnownValues()
        {
            Trace.LogEnter( "Editor", "setLastKnownValues" );
            // dump data into GUI data lists. editor just needs this infos
            DataRow clv = GetLastKnownValueRow(Config);
            // A configuration without a last-known row leaves every LastKnownValue untouched.
            if (clv == null) return;

            // fills last known values into ConfigEditor
            foreach (ConfigEditRow row in _list)
            {
                if (row.EditorType == "None") continue;

                switch (row.SettingName)
                {
                    // PIN and EncryptionPassword are both stored under SecuritySettings, so a null
                    // SecuritySettings skips both. The cast requires a DPM4 last-known row.
                    case "PIN":
                    case "EncryptionPassword":
                        DPM4Configuration_LastKnownValueRow securityRow = (DPM4Configuration_LastKnownValueRow)clv;
                        if (securityRow.IsSecuritySettingsNull()) continue;
                        row.LastKnownValue = row.SettingName == "PIN" ? securityRow.PIN : securityRow.EncryptionPassword;
                        break;

                    case "WelcomeScreenImageId":
                        DPM4Configuration_LastKnownValueRow imageRow = (DPM4Configuration_LastKnownValueRow)clv;
                        if (imageRow.IsWelcomeScreenImageIdNull()) continue;
                        var image = ConfigurationManager.ConfigDS.ImageWithFile.FindById(imageRow.WelcomeScreenImageId);
                        if (image != null)
                        {
                            // Same "Id - OriginalName" format as the image combo items built in
                            // SetItemLists. An id with no matching image leaves the value unset.
                            row.LastKnownValue = string.Format("{0} - {1}", image.Id, image.OriginalName);
                        }
                        break;

                    default:
                        // The last-known table stores the firmware as a version in FirmwareVersion
                        // rather than as FirmwareId. All other settings use a column named like
                        // the setting.
                        string columnName = row.SettingName == "FirmwareId" ? "FirmwareVersion" : row.SettingName;
                        if (!clv.IsNull(columnName))
                        {
                            row.LastKnownValue = clv[columnName];
                        }
                        break;
                }
            }
        }

        #endregion

        public ConfigurationRow Config
        {
            get;
            private set;
        }
        /// <summary>
        /// list to show in main grid: <para />
        /// 1. all gui defined properties in template xml <para />
        /// 2. loaded configuration ( last ) counters <para />
        /// 3. escalated group settings
        /// </summary>
        public ConfigEditList List
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }

        public int LFH
        {
            get
            {
                return Config.LFH;
            }
        }

        public string OrganisationUnit
        {
            get;
            set;
        }
        
        public Visibility LoginVisibility
        {
            get
            {
                if( Config.IsLoginNull() )
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// A null comment reads as an empty string. The setter writes straight into Config instead
        /// of waiting for storeValuesToConfig.
        /// </summary>
        public string Comment
        {
            get
            {
                if( Config.IsCommentNull() )
                {
                    return string.Empty;
                }
                return Config.Comment;
            }
            set
            {
                Config.Comment = value;
            }
        }
        private string _Serial;
        public string Serial
        {
            get
            {
                return _Serial;
            }
            // Assigning revalidates at once, so SerialErrorVisibility always reflects the current
            // text.
            set
            {
                _Serial = value;
                this.validateSerial();
            }
        }
        private string _Login;
        public string Login
        {
            get
            {
                return _Login;
            }
            // Revalidates both the error flag and the error text on every assignment.
            set
            {
                _Login = value;
                this.validateLogin();
            }
        }

        public virtual Visibility SerialVisibility
        {
            get
            {
                if (Config.IsSerialNull())
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Static, so all Editor instances share it, and each constructor overwrites the value set
        /// by the previous one.
        /// </summary>
        public static Visibility LastKnownValueVisibility
        {
            get;
            set;
        }

        public string ADUser
        {
            get;
            set;
        }

        public Visibility ADUserVisibility
        {
            get
            {
                // Hidden for configurations without a serial. Otherwise it depends on the cached
                // server settings, and Single throws unless there is exactly one SystemInfo row.
                if ( Config.IsSerialNull() || !Globals.GetServerSettings( useCache: true ).SystemInfo.Single().ADSynchronizationEnabled )
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public virtual Visibility OrganizationalUnitVisibility
        {
            get
            {
                return Visibility.Visible;
            }
        }

        public virtual Visibility NameVisibility
        {
            get
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// As defined here the setter discards values and the getter is always Collapsed, so the
        /// name check in CommandBinding_Executed does not block OK for this class.
        /// </summary>
        public virtual Visibility NameErrorVisibility
        {
            set
            {
            }
            get
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The classic path creates a fresh command and binding for each call, shows the window
        /// modally with this object as DataContext, and saves only on a true result. It then
        /// removes the handlers it added.
        /// </summary>
        public virtual bool? ShowEditWindow()
        {
            Trace.LogEnter( "Editor", "ShowEditWindow" );

            if (UseNewEditor)
                return ShowNewEditorWindow();
            else
            {

                Command = new RoutedUICommand();
                CommandBinding = new CommandBinding( Command );

                CommandBinding.CanExecute += new CanExecuteRoutedEventHandler( CommandBinding_CanExecute );
                CommandBinding.Executed += new ExecutedRoutedEventHandler( CommandBinding_Executed );
                _window = new EditWindow();
                _window.CommandBindings.Add( CommandBinding );
                _window.DataContext = this;
                var result = _window.ShowDialog( System.Windows.Application.Current.MainWindow );

                // A false or null result (for example, the window was closed) leaves the device
                // settings and identifiers unchanged.
                if (result.HasValue && result.Value)
                {
                    storeValuesToConfig();
                }

                // Clearing DataContext and the binding releases the window's references to this
                // editor. The -= calls with new delegates still detach the handlers, because
                // delegates compare equal by target and method.
                _window.DataContext = null;

                _window.CommandBindings.Remove( CommandBinding );
                CommandBinding.CanExecute -= new CanExecuteRoutedEventHandler( CommandBinding_CanExecute );
                CommandBinding.Executed -= new ExecutedRoutedEventHandler( CommandBinding_Executed );

                return result;
            }
        }



        /// <summary>
        /// returns device configurations which are identified by serial
        /// </summary>
        protected virtual DataRow[] GetChildRows()
        {
            // This matches every other configuration in the same unit with the same LFH, meaning
            // the devices and users governed by this group. A null OrganizationalUnitId matches the
            // other unassigned configurations.
            string unitFilter = Config.IsOrganizationalUnitIdNull() ? "OrganizationalUnitId IS NULL" : "OrganizationalUnitId=" + Config.OrganizationalUnitId;
            // Example: Id 7, unit 3, LFH 12 gives "Id <> 7 AND OrganizationalUnitId=3 AND LFH=12",
            // so the group row itself is excluded.
            return ((DataRow)Config).Table.Select( "Id <> " + Config.Id + " AND " + unitFilter + " AND LFH=" + Config.LFH );
        }

        /// <summary>
        /// Writes the dialog back: device settings first (clearing child overrides for group
        /// configurations), then the identifiers that are visible, the unit, the status, and
        /// finally a missing group configuration.
        /// </summary>
        public void storeValuesToConfig()
        {
            Trace.LogEnter("Editor", "storeValuesToConfig");

            DataRow[] deviceConfigurationRowsForSerial = null;
            // Only a group configuration has child rows whose overriding values are cleared when
            // the group sets them.
            if( Config.IsSerialNull() && Config.IsLoginNull() )
            {
                deviceConfigurationRowsForSerial = GetChildRows();
            }
            SaveDeviceConfigurationSettings(deviceConfigurationRowsForSerial, _DeviceConfigRow);

            if( SerialVisibility == Visibility.Visible )
            {
                Config.Serial = Serial;
            }
            if( LoginVisibility == Visibility.Visible )
            {
                Config.Login = Login;
            }
            // -1 is the "unassigned" entry and is stored as a null column, which matches the "IS
            // NULL" unit filters used elsewhere.
            if (OrganizationalUnitId == -1)
            {

                Config.SetOrganizationalUnitIdNull();
            }
            else
            {
                Config.OrganizationalUnitId = OrganizationalUnitId;
            }

            // Every save marks the configuration RemoteAllowed, whatever its previous status.
            Config.Status = (int)DeviceStatus.RemoteAllowed;
            CheckAndCreateGroupConfiguration();
        }

        /// <summary>
        /// For each editable row, a null or group-locked value stores DBNull, so the device keeps
        /// inheriting instead of duplicating the group value. Other values are written, with PIN
        /// and EncryptionPassword mapped onto the DPM4 row. SaveAsTemplate passes null child rows,
        /// so only the target row changes.
        /// </summary>
        private void SaveDeviceConfigurationSettings(DataRow[] childrows, DataRow targetDeviceConfigRow)
        {
            foreach (var row in _list)
            {
                if (row.EditorType == "None")
                {
                    continue;
                }

                string columnName;
                // PIN and EncryptionPassword share the SecuritySettings column, so clearing either
                // clears both.
                if( row.Value == null || row.IsGroupLocked )
                {
                    switch( row.SettingName )
                    {
                        case "PIN":
                        case "EncryptionPassword":
                            columnName = "SecuritySettings";
                            break;
                        default:
                            columnName = row.SettingName;
                            break;
                    }
                    targetDeviceConfigRow[columnName] = DBNull.Value;
                }
                else
                {
                    // special handling for PIN and EncryptionPassword
                    switch( row.SettingName )
                    {
                        case "PIN":
                        case "EncryptionPassword":
                            // These settings require a DPM4ConfigurationRow target; otherwise the
                            // cast throws. With Overwrite off, SecuritySettings is cleared instead
                            // of storing the text.
                            DPM4ConfigurationRow dpm4Row = (DPM4ConfigurationRow)targetDeviceConfigRow;
                            if( row.Overwrite )
                            {
                                if( row.SettingName == "PIN" )
                                {
                                    dpm4Row.PIN = (string)row.Value;
                                }
                                else
                                {
                                    dpm4Row.EncryptionPassword = (string)row.Value;
                                }
                            }
                            else
                            {
                                dpm4Row.SetSecuritySettingsNull();
                            }
                            break;
                        default:
                            targetDeviceConfigRow[row.SettingName] = row.Value;
                            break;
                    }

                    // reset pin or encryption if not override
                    if( childrows != null  )
                    {
                        // Example: a group sets a value while two children each hold their own
                        // value in that column. Both child columns become DBNull so the group
                        // value governs, and each changed child also takes this LFH.
                        foreach (ConfigurationRow child in childrows)
                        {
                            // find column name of device config table
                            DataRow childDeviceConfig = GetDeviceConfiguration(child);

                            switch( row.SettingName )
                            {
                                case "PIN":
                                case "EncryptionPassword":
                                    columnName = "SecuritySettings";
                                    break;
                                default:
                                    columnName = row.SettingName;
                                    break;
                            }

                            if( !childDeviceConfig.IsNull( columnName ) )
                            {
                                childDeviceConfig[columnName] = DBNull.Value;
                                // copy template to available device -> also LFH settings to the device
                                child.LFH = LFH;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only device or user configurations with a unit need a group. If none exists for their
        /// LFH and unit, a fresh configuration with no login is created and its unit is set.
        /// </summary>
        private void CheckAndCreateGroupConfiguration()
        {
            if ((Config.IsSerialNull() && Config.IsLoginNull()) || Config.IsOrganizationalUnitIdNull())
            {
                return;
            }

            // check that configuration already exists
            if (ConfigurationManager.ConfigDS.Configuration.Select("Login is null and Serial is null and LFH=" + Config.LFH + " and OrganizationalUnitId=" + Config.OrganizationalUnitId).Length != 0)
            {
                return;
            }

            PRDM2Config copy = ((PRDM2Config)Config.Table.DataSet);
            PRDM2Config groupConfig = ConfigurationManager.CreateNewConfiguration(Config.LFH, null /* login */, -2 /* new id */);
            groupConfig.Configuration[0].OrganizationalUnitId = Config.OrganizationalUnitId;
            copy.Merge(groupConfig);
        }


        /// <summary>
        /// resolves LFH specific configuration row
        /// </summary>
        public static DataRow GetDeviceConfiguration(ConfigurationRow configRow)
        {
            Trace.LogEnter( "Editor", "GetDeviceConfiguration" );

            if (configRow.DPMConfigurationRow != null)
            {
                return configRow.DPMConfigurationRow;
            }
            else if (configRow.DPM4ConfigurationRow != null)
            {
                return configRow.DPM4ConfigurationRow;
            }
            else if (configRow.SpeechMikeConfigurationRow != null)
            {
                return configRow.SpeechMikeConfigurationRow;
            }
            else if (configRow.SpeechAirPDRConfigurationRow != null)
            {
                return configRow.SpeechAirPDRConfigurationRow;
            }

            
            return configRow.FootControlConfigurationRow;
        }

        /// <summary>
        /// resolves LFH specific lastknowvalue row
        /// </summary>
        public static DataRow GetLastKnownValueRow (ConfigurationRow configRow)
        {
            Trace.LogEnter( "Editor", "GetLastKnownValues" );

            if (configRow.DPMConfiguration_LastKnownValueRow != null)
            {
                return configRow.DPMConfiguration_LastKnownValueRow;
            }
            else if (configRow.DPM4Configuration_LastKnownValueRow != null)
            {
                return configRow.DPM4Configuration_LastKnownValueRow;
            }
            else if (configRow.SpeechMikeConfiguration_LastKnownValueRow != null)
            {
                return configRow.SpeechMikeConfiguration_LastKnownValueRow;
            }
            
            return configRow.FootControlConfiguration_LastKnownValueRow;
        }
		
		/// <summary>
		/// Finds a group configuration (no serial, no login) with the same LFH and unit, excluding
		/// the row itself. Example: LFH 12, Id 7, null unit gives "LFH = 12 AND Serial IS NULL AND
		/// Login IS NULL AND Id&lt;&gt;7 AND OrganizationalUnitId IS NULL". The first match is used
		/// when there are several.
		/// </summary>
		internal static DataRow GetGroupDeviceConfigForConfig(ConfigurationRow config)
		{
			string filter = "LFH = " + config.LFH + " AND Serial IS NULL AND Login IS NULL AND Id<>" + config.Id;
			if (config.IsOrganizationalUnitIdNull())
			{
				filter += " AND OrganizationalUnitId IS NULL";
			}
			else
			{
				filter += " AND OrganizationalUnitId = " + config.OrganizationalUnitId;
			}
			var groupConfigurations = ConfigurationManager.ConfigDS.Configuration.Select(filter);
			// With no match the constructor skips SetGroupValues, and every row keeps its own
			// value unlocked.
			if (groupConfigurations == null || groupConfigurations.Length == 0)
			{
				return null; // NO group configuration/row found
			}

			return GetDeviceConfiguration((ConfigurationRow)groupConfigurations[0]);
		}
		
		/// <summary>
        /// sets factory default in editor list
        /// </summary>
        private void SetFactoryDefaults()
        {
            Trace.LogEnter( "Editor", "SetFactoryDefaults" );
			
			DataRow deviceConfigRow;
			FactoryDefaultManager.GetFactoryDefaultsForLFH(Config.LFH, out deviceConfigRow);
          

            foreach (var row in _list)
            {
                // serial must not have factory default!
                if (row.SettingName == "Serial") continue;

                // exclude none rows
                if (row.EditorType == "None")
                {
                    continue;
                }

                switch (row.SettingName)
                {
                    case "FirmwareId":
					{
						FirmwareFileDeviceType fwDevType;
						// Device types outside this switch throw, so a template with a FirmwareId
						// row must belong to one of these types.
						switch (DeviceInfo.GetDeviceType( Config.LFH ))
						{
							case DeviceType.DPM:
								fwDevType = FirmwareFileDeviceType.DPM;
								break;
							case DeviceType.SpeechMikeClassic:
								fwDevType = FirmwareFileDeviceType.SpeechMike;
								break;
							case DeviceType.SpeechMikePremiumWW:
								fwDevType = FirmwareFileDeviceType.SpeechMikePremiumWirelessWW;
								break;
							case DeviceType.SpeechMikeZentevikClassic:
								fwDevType = FirmwareFileDeviceType.SpeechMikePremiumWW;
								break;
							case DeviceType.DPM4:
								fwDevType = FirmwareFileDeviceType.DPM4;
								break;
							default:
								throw new InvalidOperationException( "FW file is not supported of this LFH" );
						}

						// The default is the highest-Version firmware of the mapped type, or null
						// when none is stored.
						var firmware = ConfigurationManager.ConfigDS.FirmwareWithFile.Cast<FirmwareWithFileRow>()
							.Where(fw => fw.Type == fwDevType)
							.OrderByDescending(fw => fw.Version)
							.FirstOrDefault();
						row.FactoryDefaultValue = firmware?.Id;
						break;
					}

                    case "WelcomeScreenImageId":
						row.FactoryDefaultValue = null;
                        break;

                    case "PIN":
                    case "EncryptionPassword":
                        // Security settings default to empty strings, not to values from the
                        // factory row.
                        row.FactoryDefaultValue = string.Empty;
                        break;

                    default:
                        // Copies the factory column as stored, which may be DBNull.
                        row.FactoryDefaultValue = deviceConfigRow[row.SettingName];
                        break;
                }
            }
        }

        /// <summary>
        /// Loads the row's own values. Overwrite true means the configuration sets its own value,
        /// while a null value with Overwrite false means it inherits. Only the default branch
        /// records OriginalValue and OriginalOverwrite, which OverwriteCheck_Click uses to restore
        /// a value.
        /// </summary>
        protected void SetValues()
        {
            Trace.LogEnter("Editor", "SetValues" );

            foreach (var row in _list)
            {
                // serial must not have factory default!
                if (row.SettingName == "Serial") continue;

                // exclude none rows
                if (row.EditorType == "None")
                {
                    continue;
                }

                switch( row.SettingName )
                {
                    case "PIN":
                    case "EncryptionPassword":
                        // The as-cast yields null for a non-DPM4 row, so these settings require a
                        // DPM4ConfigurationRow.
                        DPM4ConfigurationRow configRow = _DeviceConfigRow as DPM4ConfigurationRow;
                        if( configRow.IsSecuritySettingsNull() )
                        {
                            row.Value = null;
                            row.Overwrite = false;
                        }
                        else
                        {
                            row.Value = row.SettingName == "PIN" ? configRow.PIN : configRow.EncryptionPassword;
                            row.Overwrite = true;
                        }
                        break;
                    default:
                        if( _DeviceConfigRow.IsNull( row.SettingName ) )
                        {
                            row.Value = null;
                            row.Overwrite = false;
                        }
                        else
                        {
                            row.Value = _DeviceConfigRow[row.SettingName];
                            row.Overwrite = true;
                        }
                        row.OverwriteModified = false;
                        row.ValueModified = false;
                        row.OriginalValue = row.Value;
                        row.OriginalOverwrite = row.Overwrite;
                        break;
                }
            }
        }

        /// <summary>
        /// Each non-null group column replaces the row's value and locks the row, while null group
        /// columns leave the row unchanged. Example: a group with only SecuritySettings set locks
        /// both PIN and EncryptionPassword and nothing else.
        /// </summary>
        private void SetGroupValues( DataRow groupRow )
        {
            foreach( var row in _list )
            {
                if( row.EditorType == "None" )
                {
                    continue;
                }

                switch( row.SettingName )
                {
                    case "PIN":
                    case "EncryptionPassword":
                        DPM4ConfigurationRow configRow = (DPM4ConfigurationRow)groupRow;
                        if( !configRow.IsSecuritySettingsNull() )
                        {
                            row.Value = row.SettingName == "PIN" ? configRow.PIN : configRow.EncryptionPassword;
                            // there are no modified values here -> first time we fill the list
                            row.IsGroupLocked = true;
                            row.Overwrite = true;
                        }
                        break;
                    default:
                        if( !groupRow.IsNull( row.SettingName ) )
                        {
                            row.Value = groupRow[row.SettingName];
                            // there are no modified values here -> first time we fill the list
                            row.IsGroupLocked = true;
                            row.Overwrite = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Undoes SetGroupValues for each column the group had set: the value becomes null,
        /// unlocked and not overwritten. The row's own value that the group value replaced is not
        /// restored.
        /// </summary>
        private void RemoveGroupValues(DataRow groupRow)
        {
            foreach (var row in _list)
            {
                if (row.EditorType == "None")
                {
                    continue;
                }

                string columnName;
                
                switch( row.SettingName )
                {
                    case "PIN":
                    case "EncryptionPassword":
                        columnName = "SecuritySettings";
                        break;
                    default:
                        columnName = row.SettingName;
                        break;
                }

                if ( !groupRow.IsNull( columnName ))
                {
                    row.Value = null;
                    row.IsGroupLocked = false;
                    row.Overwrite = false;
                }
            }
        }

        public RoutedUICommand Command
        {
            get;
            private set;
        }

        public CommandBinding CommandBinding
        {
            get;
            private set;
        }

        private void CommandBinding_CanExecute( object sender, CanExecuteRoutedEventArgs e )
        {
            // The command can always run; validation happens inside CommandBinding_Executed.
            e.CanExecute = true;
        }

        /// <summary>
        /// One routed command serves the whole window, and the parameter type selects the action. A
        /// string parameter is the OK button, a CheckBox is an overwrite toggle, a Button opens the
        /// keyword input options editor, and a CommandComboBox reports a selection change.
        /// </summary>
        private void CommandBinding_Executed( object sender, ExecutedRoutedEventArgs e )
        {
            Trace.LogEnter("Editor", "CommandBinding_Executed" );
            Trace.LogInfo("e.Parameter = {0}", e.Parameter);

            if( e.Parameter is string )
            {
                e.Handled = true;
                // validate all controls
                if( List.Any( r => !r.IsValid ) ||
                    LoginErrorVisibility == Visibility.Visible ||
                    SerialErrorVisibility == Visibility.Visible ||
                    NameErrorVisibility == Visibility.Visible )
                {
                    if (SerialErrorVisibility == Visibility.Visible)
                    {
                        MessageBox.Show(_window, Res.ERROR_IncorrectSerial, Res.MessageBoxCaption );
                    }
                    if (LoginErrorVisibility == Visibility.Visible)
                    {
                        MessageBox.Show(_window, Res.ERROR_IncorrectLogin, Res.MessageBoxCaption );
                    }
                    if ( NameErrorVisibility == Visibility.Visible )
                    {
                        MessageBox.Show(_window, Res.ERROR_IncorrectName, Res.MessageBoxCaption );
                    }
                    return;
                }

                 // The wait cursor is set before DialogResult = true closes the modal window and
                 // storeValuesToConfig runs.
                 Mouse.OverrideCursor = Cursors.Wait;
                _window.DialogResult = true;
                return;
            }
            else if( e.Parameter is CheckBox )
            {
                string checkBoxName = ((CheckBox)e.Parameter).Name;
                switch( checkBoxName )
                {
                    case "OverwriteCheck":
                        OverwriteCheck_Click( (CheckBox)e.Parameter, e );
                        break;
                    default:
                        break;
                }
            }
            else if( e.Parameter is Button )
            {
                ConfigEditRow row = (e.Parameter as Button).Tag as ConfigEditRow;
                // The options editor is read-only for group-locked rows. Only an OK result
                // replaces the row value, and using disposes the form either way.
                using(var kioe = new KeywordInputOptionsEditorForm ())
                {
                    kioe.Readonly = row.IsGroupLocked;
                    kioe.SetKeywordInputOptions(LFH, (string)row.Value);

                    if (WinForms.DialogResult.OK == kioe.ShowDialog())
                    {
                        row.Value = kioe.GetKeywordInputOptions();
                    }
                }                
            }
            else if (e.Parameter is CommandComboBox)
            {
                CommandComboBox combo = e.Parameter as CommandComboBox;

                // A collapsed combo is ignored, so its list is not rebuilt and the org-unit check
                // below is also skipped.
                if (combo.Tag is ConfigEditRow)
                {
                    if (combo.Visibility == Visibility.Collapsed)
                    {
                        return;
                    }

                    ConfigEditRow editorRow = (ConfigEditRow)combo.Tag;

                    switch (editorRow.SettingName)
                    {
                        // The list is rebuilt with the filter from the other mode row, then the
                        // old selection is kept if it is still offered. Example: with ProMode
                        // false, RecordingMode offers only DPS, so a SpeechScribe selection falls
                        // back to ItemList[0], which requires a non-empty list.
                        case "ProMode":
                        case "RecordingMode":
                            object oldSelectedValue = editorRow.Value;

                            bool oldValueModified = editorRow.ValueModified;

                            // update list (pro mode combo)
                            setRecordingOrProModeItemlist(editorRow);

                            // restore selected value
                            if (editorRow.ItemList.Any(i => i.Id.Equals(oldSelectedValue)))
                            {
                                editorRow.Value = oldSelectedValue;
                                // Restoring the old flag keeps a value that was only reselected
                                // from counting as a user change.
                                editorRow.ValueModified = oldValueModified;
                            }
                            else
                            { // fixup value if not in list
                                editorRow.Value = editorRow.ItemList[0].Id;
                            }

                            break;
                    }
                }

                switch (combo.Name)
                {
                    case "OrganisationUnitCombo":
                        // The selected item is a NameId whose Id must unbox to int, including the
                        // -1 "unassigned" entry.
                        OrgUnitChanged((int)((NameId)combo.SelectedItem).Id);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Swaps group locks when the unit changes: locks from the previous group are removed, then
        /// a group for the new unit is applied only if exactly one matches. For -1, group rows
        /// store a null unit, which never equals -1, so no group is applied.
        /// </summary>
        private void OrgUnitChanged(int newOrgId)
        {
            // reset any previous group settings
            if( _groupDeviceConfigRow != null )
            {
                RemoveGroupValues( _groupDeviceConfigRow );
                _groupDeviceConfigRow = null;
                _group = null;
            }
            var newOrgRows = ConfigurationManager.ConfigDS.Configuration.Select("Login IS NULL AND Serial IS NULL AND OrganizationalUnitId="+newOrgId+" AND LFH=" + Config.LFH);
            // get new
            if( newOrgRows.Length == 1)
            {
                DataRow groupConfig = GetDeviceConfiguration((ConfigurationRow)newOrgRows[0]);
                SetGroupValues( groupConfig );
                _groupDeviceConfigRow = groupConfig;
                _group = (ConfigurationRow)newOrgRows[0];
            }
        }

        /// <summary>
        /// Gives each editable row its editor type and choices, based on the setting's type string.
        /// XML lookups use the setting name with a device prefix: "FC.", "SM." or "DPM4.", or none
        /// for other device types. For example, a DPM4 "PIN" row is looked up as "DPM4.PIN".
        /// Unknown types or text rules throw.
        /// </summary>
        private void SetItemLists( ConfigEditList rows )
        {
            DeviceType deviceType = DeviceInfo.GetDeviceType(LFH);

            foreach( ConfigEditRow row in rows )
            {
                if( row.EditorType == "None" )
                {
                    continue;
                }

                string xmlPropertyName = String.Empty;
                switch (deviceType)
                {
                    case DeviceType.FootControl:
                        xmlPropertyName = "FC.";
                        break;
                    case DeviceType.SpeechMikePremiumWW_A02:
                    case DeviceType.SpeechMikeClassic:
                    case DeviceType.SpeechMikePremiumWW:
                    case DeviceType.SpeechMikeZentevikClassic:
                        xmlPropertyName = "SM.";
                        break;
                    case DeviceType.DPM4:
                        xmlPropertyName = "DPM4.";
                        break;
                }
                xmlPropertyName += row.SettingName;

                switch (row.Type)
                {
                    case "enum:firmware":
                        row.EditorType = "ComboEditor";

                        // fill firmware data
                        List<FirmwareFileDeviceType> firmwareTypeList = new List<FirmwareFileDeviceType>();
                        switch (deviceType)
                        {
                            case DeviceType.DPM:
                                firmwareTypeList.Add(FirmwareFileDeviceType.DPM);
                                break;
                            case DeviceType.DPM4:
                                firmwareTypeList.Add(FirmwareFileDeviceType.DPM4);
                                break;
                            case DeviceType.SpeechMikeClassic:
                                firmwareTypeList.Add(FirmwareFileDeviceType.SpeechMike);
                                break;
							// The mapping here differs from SetFactoryDefaults for
							// SpeechMikePremiumWW and SpeechMikeZentevikClassic. The combo lists
							// SpeechMikePremium files, while the default was chosen from other
							// file types.
							case DeviceType.SpeechMikePremiumWW:
                                firmwareTypeList.Add(FirmwareFileDeviceType.SpeechMikePremium);
                                break;
                            case DeviceType.SpeechMikeZentevikClassic:
                                firmwareTypeList.Add(FirmwareFileDeviceType.SpeechMikePremium);
                                break;
                            default:
                                throw new InvalidOperationException(String.Format("INTERNAL ERROR: deviceType '{0}' does not have firmware type", deviceType));
                        }

                        // Firmware entries are listed by ascending Version, showing the version
                        // text with the firmware Id as value.
                        ConfigurationManager.ConfigDS.FirmwareWithFile
                            .Where(fw => firmwareTypeList.Contains(fw.Type))
                            .OrderBy(fw => fw.Version)
                            .Select(fw => new NameId(fw.Id, fw.Version))
                            .ToList()
                            .ForEach(fwi => row.ItemList.Add(fwi));
                        break;
                    case "enum:image_file":
                        // fill image data
                        row.EditorType = "ComboEditor";
                        // Welcome-screen images are listed by Id, as "Id - OriginalName".
                        foreach (var image in ConfigurationManager.ConfigDS.ImageWithFile
                            .Where(img => img.Type == ImageType.WelcomeScreenImage)
                            .OrderBy(img => img.Id))
                        {
                            row.ItemList.Add(new NameId(image.Id, image.Id + " - " + image.OriginalName));
                        }
                        break;
                    case "enum:int32":
                    case "enum:bool":
                    case "config:Group":
                    case "enum:custom":
                        row.EditorType = "ComboEditor";
                        // The prefixed name is passed, so the ProMode and RecordingMode cases of
                        // GetFilterForItemlist match only when no prefix was added, for example
                        // for DeviceType.DPM.
                        object[] propertyFilterArray = GetFilterForItemlist(xmlPropertyName);
                        XMLConfigurator.FillValueList(row.ItemList, row.SectionId, xmlPropertyName, row.Type, row.EnumId, propertyFilterArray);
                        break;
                    case "bool":
                        row.EditorType = "ComboEditor";
                        NameIdList boolList = row.ItemList;
                        // The bool choices are true, then false, with labels from the XML strings.
                        boolList.Add(new NameId(true, XMLConfigurator.GetString("bool.True")));
                        boolList.Add(new NameId(false, XMLConfigurator.GetString("bool.False")));
                        break;
                    case "string":
                        row.EditorType = "TextEditor";
                        string maxLength = XMLConfigurator.QueryConfigurationAttributeValue("maxLength", "Sections/Section[@id='{0}']/Setting[@propertyName='{1}']", row.SectionId, xmlPropertyName);
                        // An empty attribute means no length limit. A non-numeric value makes
                        // Convert.ToInt32 throw.
                        if (maxLength.Length > 0)
                        {
                            row.MaxLength = Convert.ToInt32( maxLength );
                        }
                        string textRule = XMLConfigurator.QueryConfigurationAttributeValue("textRule", "Sections/Section[@id='{0}']/Setting[@propertyName='{1}']", row.SectionId, xmlPropertyName);
                        switch (textRule)
                        {
                            case "":
                                break;
                            case "Keyword":
                                row.RegexRule = Globals.ValidDPMCharactersRegex;
                                row.ErrorToolTip = XMLConfigurator.GetString("KeywordErrorToolTip");
                                break;
                            case "FileName":
                                row.RegexRule = @"^[^/:""<>\\\*\?\|]*$"; // = all chars except / : ,  < > \ | * ?
                                row.ErrorToolTip = XMLConfigurator.GetString("FileNameErrorToolTip");
                                break;
                            case "PIN":
                                // Empty, or a whole number of four-digit groups: "", "1234" and
                                // "12345678" pass, while "123" and "12345" fail.
                                row.RegexRule = @"^([0-9]{4})*$";
                                row.ErrorToolTip = XMLConfigurator.GetString("PINErrorToolTip");
                                break;
                            case "EncryptionPassword":
                                row.RegexRule = @"^[ !""\#\$%\&\'\(\)\*\+\,\-\./0123456789\:;\<\=\>\?@ABCDEFGHIJKLMNOPQRSTUVWXYZ\[\\\]\^_`abcdefghijklmnopqrstuvwxyz\{\|\}~]*$";
                                row.ErrorToolTip = XMLConfigurator.GetString("EncryptionPasswordErrorToolTip");
                                break;
                            default:
                                throw new RemoteDeviceManagementInternalException("unknown text rule: " + textRule);
                        }
                        break;
                    case "spec:KeywordInputOptions":
                        row.EditorType = "KeywordInputOptionsEditor";
                        break;
                    default:
                        throw new RemoteDeviceManagementInternalException("unknown propertyType");
                }
            }
        }

        /// <summary>
        /// Computes the allowed values for the ProMode and RecordingMode combos from the other
        /// row's current value. An empty array means no restriction was computed, which
        /// OverwriteCheck_Click tests through Length.
        /// </summary>
        private object[] GetFilterForItemlist(string propertyName)
        {
            switch (propertyName)
            { // dependency from recording mode to pro mode
                case "ProMode":
                    // RecordingMode set to SpeechScribe allows only ProMode true. The cast
                    // requires the stored value to be a boxed int.
                    if (_recordingModeRow.Value != null && ( Convert.ToInt32((int)_recordingModeRow.Value)) == (int)RecordingMode.SpeechScribe )
                    {
                        return new object[] { true };
                    }
                    break;
                // recording mode should depend on pro mode (ProMode == null is the old template)
                case "RecordingMode":
                    // With no ProMode row or no ProMode value, both recording modes are offered.
                    // ProMode false offers only DPS, and the (bool) cast requires a boolean value.
                    if (_proModeRow == null) return new object[] { (int)RecordingMode.DPS, (int)RecordingMode.SpeechScribe };
                    if (_proModeRow.Value == null) return new object[] { (int)RecordingMode.DPS, (int)RecordingMode.SpeechScribe };
                    if ((bool)_proModeRow.Value == false) return new object[] { (int)RecordingMode.DPS };
                    return new object[] { (int)RecordingMode.DPS, (int)RecordingMode.SpeechScribe };
            }
            return new object[0];
        }

        /// <summary>
        /// Called from the combo handler with the bare setting name, so the mode filters always
        /// apply on this path.
        /// </summary>
        private void setRecordingOrProModeItemlist(ConfigEditRow row)
        {
            XMLConfigurator.FillValueList(row.ItemList, row.SectionId, row.SettingName, row.Type, row.EnumId, GetFilterForItemlist(row.SettingName));
        }

        /// <summary>
        /// The click has already toggled the box. UpdateTarget resets IsChecked to the bound value,
        /// and the code flips it itself before UpdateSource writes it back. Checked becomes
        /// unchecked with a null (inherited) value. Unchecked becomes checked with the original
        /// value, or else the factory default. The indeterminate state becomes checked with the
        /// factory default.
        /// </summary>
        private void OverwriteCheck_Click( CheckBox sender, ExecutedRoutedEventArgs e )
        {
            Trace.LogEnter( "Editor", "OverwriteCheck_Click" );
            Trace.LogInfo("sender = {0}", sender);

            CheckBox checkBox = (CheckBox)sender;
            ConfigEditRow row = (ConfigEditRow)checkBox.Tag;

            // propagate change back to value property
            var bindingExpresssion = checkBox.GetBindingExpression(CheckBox.IsCheckedProperty);
            bindingExpresssion.UpdateTarget();

            if (checkBox.IsChecked == true)
            {
                checkBox.IsChecked = false;
                row.Value = null;
            }
            else if (checkBox.IsChecked == false)
            {
                checkBox.IsChecked = true;


                if (row.OriginalOverwrite)
                {
                    row.Value = row.OriginalValue;
                }
                else
                {
                    // When RecordingMode restricts ProMode, its only allowed value is true, so
                    // true replaces the factory default.
                    if (row.SettingName == "ProMode")
                    {
                        if (GetFilterForItemlist(row.SettingName).Length > 0)
                        {
                            row.Value = true;
                        }
                        else
                        {
                            row.Value = row.FactoryDefaultValue;
                        }
                    }
                    else
                    {
                        row.Value = row.FactoryDefaultValue;
                    }
                }
            }
            else
            {
                checkBox.IsChecked = true;
                row.Value = row.FactoryDefaultValue;
            }

            bindingExpresssion.UpdateSource();

            // check also if override is again set to original value
            if (row.OriginalOverwrite == row.Overwrite)
            {
                row.ClearModified();
            }

            e.Handled = true;
        }

        public RelayCommand ApplyTemplateCommand
        {
            get;
            private set;
        }
		
		private void ApplyTemplate()
		{
			Trace.LogEnter( "Editor", "ApplyTemplate" );
			var deviceConfiguration = SelectTemplateConfiguration(this.LFH);
			if (deviceConfiguration != null)
			{
				ApplyTemplateDeviceConfiguration (deviceConfiguration);
			}
		}

        /// <summary>
        /// Returns null with a message when the LFH has no templates, and null when nothing is
        /// selected. Otherwise it follows the relation "FK_Template_" plus the LFH's device table
        /// name to the template's settings row, and throws if none is found.
        /// </summary>
        internal static DataRow SelectTemplateConfiguration(int LFH)
        {
            Trace.LogEnter( "Editor", "SelectTemplateConfiguration" );

            TemplateSelectorViewModel viewModel = new TemplateSelectorViewModel (LFH);
            if (viewModel.TemplateCount == 0)
            {
                MessageBox.Show( Application.Current.MainWindow, Res.NoTemplatesFoundForDevice, Res.MessageBoxCaption );
                return null;
            }

            var dlg = new TemplateSelectorWindow
            {
                DataContext = viewModel
            };
            dlg.ShowDialog(Application.Current.MainWindow);

			var selectedTemplate = viewModel.SelectedTemplate;
			if (selectedTemplate != null)
			{
				var deviceConfiguration = selectedTemplate.GetParentRow("FK_Template_"+PRDM2Config.GetDeviceConfigurationTableName(LFH));
                if (deviceConfiguration == null)
                {
                    throw new InvalidOperationException("INTERNAL ERROR: no device config returned for selected template");
                }
				return deviceConfiguration;
            }
			return null;
		}

        /// <summary>
        /// Only settings the template defines overwrite editor rows, with PIN and
        /// EncryptionPassword keyed on SecuritySettings. Other rows keep their values, and group
        /// locks are not changed.
        /// </summary>
        private void ApplyTemplateDeviceConfiguration(DataRow deviceConfiguration)
        {
            Trace.LogEnter("Editor", "ApplyTemplateDeviceConfiguration");

            // Parsed as (EditorType == "None") == false, which excludes rows without an editor.
            var rowsToApply = _list
                .Where( candidate => candidate.EditorType == "None" == false )
                .Where( candidate => candidate.SettingName == "PIN" || candidate.SettingName == "EncryptionPassword" ? 
                    deviceConfiguration.IsNull( "SecuritySettings" ) == false : 
                    deviceConfiguration.IsNull( candidate.SettingName ) == false );

            foreach (var row in rowsToApply)
            {
                row.Overwrite = true;
                switch( row.SettingName )
                {
                    case "PIN":
                    case "EncryptionPassword":
                        DPM4ConfigurationRow dpm4Row = (DPM4ConfigurationRow)deviceConfiguration;
                        row.Value = row.SettingName == "PIN" ? dpm4Row.PIN : dpm4Row.EncryptionPassword;
                        break;
                    default:
                        row.Value = deviceConfiguration[row.SettingName];
                        break;
                }
            }
        }

        public virtual Visibility TemplateButtonVisibility
        {
            get { return Visibility.Visible; }
        }

        #region new editor

        private bool UseNewEditor
        {
            get { return UseNewEditorControl(LFH); }
        }

        /// <summary>
        /// Device types listed here use NewEditorViewModel instead of EditWindow, and the
        /// constructor skips SetFactoryDefaults for them.
        /// </summary>
        internal static bool UseNewEditorControl(int LFH)
        {
            return DeviceInfo.IsSpeechMikePremiumII(LFH) 
                || DeviceInfo.GetDeviceType(LFH) == DeviceType.DPMWithAdvancedKeywords
                || DeviceInfo.GetDeviceType(LFH) == DeviceType.DPM4Audio
                || DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirClassic
                || DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirRangeWireless
                || DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirPushbuttonWireless;

        }

        protected virtual bool IsTemplateEditor
        {
            get { return false; }
        }

        /// <summary>
        /// Builds the new view model, loads every editor from a repository over the group, device
        /// and last-known rows, then copies the identifiers and comment in. On OK it saves each
        /// editor back, writes the identifiers and unit, and creates a missing group configuration.
        /// </summary>
        bool? /* dialog result */ ShowNewEditorWindow()
        {
            Trace.LogEnter("Editor","ShowNewEditorWindow");

            // prepare new UI
            var viewModel = IsTemplateEditor ? NewEditorViewModel.CreateForTemplate(LFH) :
                NewEditorViewModel.Create( LFH, isGroupConfiguration: Config.IsLoginNull() && Config.IsSerialNull(), isLastKnownValueColumnVisible: IsLastKnownValueColumnHidden() == false, 
                    organizationUnitListSource: this.OrgunitList.Select(org => new NameIdPair<int>((int)org.Id, org.Name )));

            bool speechAirOSConfigLoaded = false;

            // special handling for SpeechAir because we can not load the LastKnownValues of the AP *************
            if (!IsTemplateEditor)
            {
                // SpeechAir last-known values are downloaded from the server and shown directly,
                // so the editors later load without last-known values from the repository.
                if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirClassic)
                {
                    DownloadAndShowSpeechAirPDRLastKnownValues(viewModel.Editors, Config, OS: true, PDR: true);
                    speechAirOSConfigLoaded = true; 

                    viewModel.Editors.EditorConfigurations.OfType<SpeechAirOSEditorConfiguration>()
                        .Single()
                        .UpdateUninstallAppList();
                }
                else if( DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirPushbuttonWireless || DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirRangeWireless )
                {
                    DownloadAndShowSpeechAirPDRLastKnownValues(viewModel.Editors, Config, OS: false, PDR: true);
                    speechAirOSConfigLoaded = true;
                }
                else if (DeviceInfo.IsSpeechMikePremiumII(LFH) || DeviceInfo.GetDeviceType(LFH) == DeviceType.DPMWithAdvancedKeywords || DeviceInfo.GetDeviceType(LFH) == DeviceType.DPM4Audio)
                {
                    viewModel.SerialDisplayText = Config.IsSerialNull() ? null : Config.Serial;
                }
            }
            // ********************************************

            var repository = NewEditor.DataSetRepositoryBase.Factory.Create(LFH, _groupDeviceConfigRow, _DeviceConfigRow, GetLastKnownValueRow(Config));

            foreach (var editor in viewModel.Editors.EditorConfigurations)
            {
                if (speechAirOSConfigLoaded)
                {
                    editor.LoadWithoutLastKnownValues(repository);
                }
                else
                {
                    editor.LoadFrom(repository);
                }
            }

            // The Editor_EnterNewValue placeholder text is not copied into the login or serial
            // fields.
            if (viewModel.IdentificationType == ConfigurationIdentificationType.Login && Config.Login != RemoteDeviceManagement.Common.Res.Editor_EnterNewValue)
            {
                viewModel.Login = Config.Login;
            }

            if (viewModel.IdentificationType == ConfigurationIdentificationType.Serial && Config.Serial != RemoteDeviceManagement.Common.Res.Editor_EnterNewValue)
            {
                viewModel.Serial = Config.Serial;
                if (!Config.IsADUserNull())
                {
                    viewModel.ADUser = Config.ADUser;
                }
            }

            if (viewModel.IdentificationType == ConfigurationIdentificationType.Template)
            {
                if (Config.Name != RemoteDeviceManagement.Common.Res.Editor_EnterNewValue)
                {
                    viewModel.Name = this.Name;
                }
            }

            if (viewModel.IdentificationType != ConfigurationIdentificationType.Template)
            {
                var orgUnitIdToSelect = Config.IsOrganizationalUnitIdNull() ? -1 : Config.OrganizationalUnitId;
                // Single throws unless the unit id is in the list. A null unit maps to the -1
                // entry added in the constructor.
                viewModel.OrganizationUnitList.SelectedItem = viewModel.OrganizationUnitList.Source.Single(o => o.Id == orgUnitIdToSelect);
            }

            if (!Config.IsCommentNull())
            {
                viewModel.Comment = Config.Comment;
            }

            // let user edit values
            bool? result = new NewEditorWindow { DataContext = viewModel }.ShowDialog(Application.Current.MainWindow);

            // and save value if OK button was pressed
            if (result == true)
            {
                // As in the classic path, an OK result always marks the configuration
                // RemoteAllowed before the editors write back through the repository.
                Config.Status = (int)DeviceStatus.RemoteAllowed;
                foreach (var editor in viewModel.Editors.EditorConfigurations)
                {
                    editor.SaveTo(repository);
                }

                if (viewModel.IdentificationType == ConfigurationIdentificationType.Login)
                {
                   Config.Login = viewModel.Login;
                }

                if (viewModel.IdentificationType == ConfigurationIdentificationType.Serial)
                {
                    Config.Serial = viewModel.Serial;
                }

                if (viewModel.IdentificationType == ConfigurationIdentificationType.Template)
                {
                    this.Name = viewModel.Name;
                }

                if (viewModel.IdentificationType != ConfigurationIdentificationType.Template)
                {
                    // -1 maps to a null unit, matching the "IS NULL" filters used for group
                    // lookups.
                    if (viewModel.OrganizationUnitList.SelectedItem.Id == -1)
                    {
                        Config.SetOrganizationalUnitIdNull();
                    }
                    else
                    {
                        Config.OrganizationalUnitId = viewModel.OrganizationUnitList.SelectedItem.Id;
                    }
                }

                Config.Comment = viewModel.Comment;
                CheckAndCreateGroupConfiguration();
            }

            return result;
        }

        /// <summary>
        /// Nothing happens when no last-known id is stored. Otherwise the flags go into the request
        /// path: id 42 with both flags set requests
        /// "api/ManagementConsole/GetSpeechAirPDRLastKnownValues/42/True/True". Single requires
        /// exactly one returned row.
        /// </summary>
        private void DownloadAndShowSpeechAirPDRLastKnownValues(MultiPageEditorViewModel editor, ConfigurationRow configurationRow, bool OS, bool PDR)
        {
            Trace.LogEnter("ConfigurationManager", "DownloadAndShowSpeechAirPDRLastKnownValues", null, new object[] { configurationRow.LFH, configurationRow.Id, OS, PDR });

            if (configurationRow.IsSpeechAirPDRConfigurationLastKnownValueIdNull())
                return;

            PRDM2Config server = WebServiceClient.Call<PRDM2Config>
                (string.Format("api/ManagementConsole/GetSpeechAirPDRLastKnownValues/{0}/{1}/{2}", configurationRow.SpeechAirPDRConfigurationLastKnownValueId, OS, PDR));

            SpeechAirPDRConfiguration_LastKnownValueRow lastKnownValueRow = server.SpeechAirPDRConfiguration_LastKnownValue.Single();

            GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationManager.ShowSpeechAirPDRLastKnownValues(editor, OS, PDR, lastKnownValueRow);
        }
        #endregion



        public virtual string Name
        {
            // As defined here the name is ignored on set and read as null.
            set { }
            get { return null; }
        }

        public RelayCommand SaveAsTemplateCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Saves the current settings as a new template. The settings row comes from NewRow on a
        /// new PRDM2Config and is not added to its table. Passing null child rows leaves all other
        /// configurations untouched, and the configuration manager is refreshed whenever the
        /// template view model reports a change.
        /// </summary>
        void SaveAsTemplate()
        {
            Trace.LogEnter("Editor", "SaveAsTemplate");

            var newConfig = new PRDM2Config();

            var newDeviceConfig = newConfig.Tables[PRDM2Config.GetDeviceConfigurationTableName(this.LFH)].NewRow();
            SaveDeviceConfigurationSettings(null, newDeviceConfig);

            var editor = new TemplateConfigurationViewModel();
            editor.Changed += () => { ConfigurationPage.ConfigManager.Refresh(); };

            editor.AddNewTemplate(this.LFH, newDeviceConfig);
        }
    }
}
