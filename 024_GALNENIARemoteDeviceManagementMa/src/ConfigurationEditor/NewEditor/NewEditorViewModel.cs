/*
 * View model of the configuration edit dialog. Two static factories and a private constructor
 * choose the editor pages and the identification type from the LFH value: three device kinds
 * identify by login and three by serial with a matching serial validator mode, and a group or
 * template request then overrides that type. IdentificationType is set only in the constructor, so
 * every visibility property is a fixed function of it. Validation through IDataErrorInfo checks
 * only the field that belongs to the identification type, and ValidateAndClose also requires every
 * editor page to be valid before raising CloseRequested. The template commands move settings
 * between the editors and a data row through DataSetRepositoryBase.Factory.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.ComponentModel;
using GALNENIA.Common.UI;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    /// <summary>
    /// Основная модель представления для окна редактирования конфигурации
    /// </summary>
    class NewEditorViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IClosableViewModel, IDataErrorInfo
    {
        /// <summary>
        /// A group request forces the Group type; otherwise null leaves the type chosen by device
        /// in the constructor.
        /// </summary>
        public static NewEditorViewModel Create(
            int LFH,
            bool isGroupConfiguration,
            bool isLastKnownValueColumnVisible,
            IEnumerable<NameIdPair<int>> organizationUnitListSource)
        {
            return new NewEditorViewModel(
                LFH,
                isGroupConfiguration ? (ConfigurationIdentificationType?)ConfigurationIdentificationType.Group : null,
                isLastKnownValueColumnVisible,
                organizationUnitListSource);
        }

        /// <summary>
        /// Templates never show the last-known-value column and get no organization unit source.
        /// </summary>
        public static NewEditorViewModel CreateForTemplate(int LFH)
        {
            return new NewEditorViewModel(
                LFH,
                ConfigurationIdentificationType.Template,
                isLastKnownValueColumnVisible: false,
                organizationUnitListSource: null);
        }

        /// <summary>
        /// Any LFH value outside the six handled branches throws NotSupportedException before any
        /// override is applied.
        /// </summary>
        private NewEditorViewModel(
            int LFH,
            ConfigurationIdentificationType? identificationTypeOverride,
            bool isLastKnownValueColumnVisible,
            IEnumerable<NameIdPair<int>> organizationUnitListSource)
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(NewEditorViewModel), nameof(NewEditorViewModel), null, LFH, isLastKnownValueColumnVisible);

            this.OrganizationUnitList = new CollectionBinding<NameIdPair<int>>(organizationUnitListSource);
            this.ValidateAndCloseCommand = new RelayCommand(this.ValidateAndClose);
            this.ApplyTemplateCommand = new RelayCommand(this.ApplyTemplate);
            this.SaveAsTemplateCommand = new RelayCommand(this.SaveAsTemplate);

            var displayMode = isLastKnownValueColumnVisible ? RemoteDeviceManagerEditorConfigurationBase.DisplayMode.EditorWithLastKnownValue : RemoteDeviceManagerEditorConfigurationBase.DisplayMode.EditorWithoutLastKnownValue;

            // The login branches leave _SerialValidatorMode at its default value; only the serial
            // branches set it.
            if (DeviceInfo.IsSpeechMikePremiumII(LFH))
            {
                this.Editors = new MultiPageEditorViewModel(new SpeechMikePremiumIIEditorConfiguration(LFH, displayMode));
                this.IdentificationType = ConfigurationIdentificationType.Login;
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechMikeAir)
            {
                this.Editors = new MultiPageEditorViewModel(new SpeechMikePremiumAirEditorConfiguration(LFH, displayMode));
                this.IdentificationType = ConfigurationIdentificationType.Login;
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechOne)
            {
                this.Editors = new MultiPageEditorViewModel(new SpeechOneEditorConfiguration(displayMode));
                this.IdentificationType = ConfigurationIdentificationType.Login;
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirOS)
            {
                // This branch builds two pages, each with its own header; the other branches build
                // a single page.
                this.Editors = new MultiPageEditorViewModel(
                    new SpeechAirOSEditorConfiguration(LFH, displayMode), Common.Res.NewEditorWindow_OSPageHeader,
                    new PDRSpeechAirEditorConfiguration(LFH, displayMode), Common.Res.NewEditorWindow_PDRPageHeader);
                this.IdentificationType = ConfigurationIdentificationType.Serial;
                this._SerialValidatorMode = SerialValidator.Mode.SpeechAir;
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirAndroid)
            {
                this.Editors = new MultiPageEditorViewModel(new PDRAndroidEditorConfiguration(displayMode));
                this.IdentificationType = ConfigurationIdentificationType.Serial;
                this._SerialValidatorMode = SerialValidator.Mode.PDRAndroid;
            }
            else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirIOS)
            {
                this.Editors = new MultiPageEditorViewModel(new PDRiOSEditorConfiguration(displayMode));
                this.IdentificationType = ConfigurationIdentificationType.Serial;
                this._SerialValidatorMode = SerialValidator.Mode.PDRiOS;
            }
            else
            {
                throw new System.NotSupportedException(string.Format("INTERNAL ERROR: not supported device type {0}", LFH));
            }

            // Applied after the device branch, so Group or Template replaces Login or Serial,
            // while any serial validator mode set above stays.
            if (identificationTypeOverride.HasValue)
            {
                this.IdentificationType = identificationTypeOverride.Value;
            }

            // Shown only for serial identification when AD synchronization is enabled on the
            // server. Single requires exactly one SystemInfo entry and throws otherwise. The value
            // is computed once, because IdentificationType does not change later.
            this.ADUserVisibility = this.IdentificationType == ConfigurationIdentificationType.Serial && Globals.GetServerSettings(true).SystemInfo.Single().ADSynchronizationEnabled ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public ConfigurationIdentificationType IdentificationType { get; private set; }

        #region Property - Login - string
        private string _storageof_Login;
        public string Login
        {
            get
            {
                return this._storageof_Login; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_Login, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_Login, value, nameof(this.Login)))
                {
                    // react on changed value here
                }
            }
        }
        #endregion
        /// <summary>
        /// Like the other visibility properties here, this depends on IdentificationType alone, so
        /// no change notification is ever needed for it.
        /// </summary>
        public Visibility LoginVisibility
        {
            get { return this.IdentificationType == ConfigurationIdentificationType.Login ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region Property - Serial - string
        private string _storageof_Serial;
        public string Serial
        {
            get
            {
                return this._storageof_Serial; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_Serial, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_Serial, value, nameof(this.Serial)))
                {
                    // react on changed value here
                }
            }
        }
        #endregion

        public Visibility SerialVisibility
        {
            get { return this.IdentificationType == ConfigurationIdentificationType.Serial ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region Property - SerialDisplayText - string
        private string _storageof_SerialDisplayText;

        public string SerialDisplayText
        {
            get
            {
                return this._storageof_SerialDisplayText; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_SerialDisplayText, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_SerialDisplayText, value, nameof(this.SerialDisplayText)))
                {
                    // react on changed value here
                    this.RaisePropertyChangedEvent(nameof(this.SerialDisplayTextVisibility));
                }
            }
        }
        #endregion

        /// <summary>
        /// Depends on SerialDisplayText, which is why that property's setter raises a change for
        /// this one; null or empty text collapses it.
        /// </summary>
        public Visibility SerialDisplayTextVisibility
        {
            get { return !string.IsNullOrEmpty(this.SerialDisplayText) ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region Property - ADUser - string
        private string _storageof_ADUser;
        public string ADUser
        {
            get
            {
                return this._storageof_ADUser; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_ADUser, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_ADUser, value, nameof(this.ADUser)))
                {
                    // react on changed value here
                }
            }
        }
        #endregion

        #region Property - ADUserVisibility - Visibility

        private Visibility _storageof_ADUserVisibility;
        public Visibility ADUserVisibility
        {
            get
            {
                return this._storageof_ADUserVisibility; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_ADUserVisibility, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_ADUserVisibility, value, nameof(this.ADUserVisibility)))
                {
                    // react on changed value here
                }
            }
        }

        #endregion

        #region Property - Name - string
        private string _storageof_Name;
        public string Name
        {
            get
            {
                return this._storageof_Name; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_Name, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_Name, value, nameof(this.Name)))
                {
                    // react on changed value here
                }
            }
        }
        #endregion
        /// <summary>
        /// Only templates carry a name, which matches the Name check in the indexer.
        /// </summary>
        public Visibility NameVisibility
        {
            get { return this.IdentificationType == ConfigurationIdentificationType.Template ? Visibility.Visible : Visibility.Collapsed; }
        }

        #region Property - OrganizationUnitList - CollectionBinding<NameIdPair> readonly

        public CollectionBinding<NameIdPair<int>> OrganizationUnitList { get; private set; }

        #endregion
        /// <summary>
        /// Visible for Login, Serial and Group and hidden for Template, the same split that
        /// TemplateOperationVisibility uses.
        /// </summary>
        public Visibility OrganizationUnitListVisibility
        {
            get { return this.IdentificationType != ConfigurationIdentificationType.Template? Visibility.Visible : Visibility.Collapsed; }
        }

        #region Property - Comment - string
        private string _storageof_Comment;
        public string Comment
        {
            get
            {
                return this._storageof_Comment; // Read from storage
            }
            set
            {
                // IMPORTANT! don't write _storageof_Comment, write 'value'

                // value has been changed ?
                if (this.SetValue(ref this._storageof_Comment, value, nameof(this.Comment)))
                {
                    // react on changed value here
                }
            }
        }
        #endregion
        public Visibility TemplateOperationVisibility
        {
            get { return this.IdentificationType == ConfigurationIdentificationType.Template ? Visibility.Collapsed : Visibility.Visible; }
        }

        #region Property - Editors - MultiPageEditorViewModel readonly

        public MultiPageEditorViewModel Editors { get; private set; }

        #endregion

        #region Property - SerialMaxLength - int readonly

        /// <summary>
        /// Set only by the serial branches of the constructor.
        /// </summary>
        private SerialValidator.Mode _SerialValidatorMode;
        /// <summary>
        /// Returns 100, 16 or 36 depending on the serial validator mode; any other mode throws
        /// InvalidOperationException, so it should be read only for serial identification.
        /// </summary>
        public int SerialMaxLength
        {
            get
            {
                switch (this._SerialValidatorMode)
                {
                    case SerialValidator.Mode.SpeechAir:
                        return 100;
                    case SerialValidator.Mode.PDRAndroid:
                        return 16;
                    case SerialValidator.Mode.PDRiOS:
                        return 36;
                    default:
                        throw new System.InvalidOperationException(string.Format("INTERNAL ERROR: invalid mode: {0}", this._SerialValidatorMode));
                }
            }
        }


        #endregion

        #region IDataErrorInfo members - controlling using IDataErrorInfo bindings do not need the binding ValidatesOnDataErrors = True
        /// <summary>
        /// Returns the first non-empty message, checking Login, Serial and Name in that order. The
        /// indexer validates only the field of the current identification type, so at most one
        /// check can yield a message, and for Group all three return null. Example: a serial device
        /// with an invalid serial gets null for Login and the serial validator's message for
        /// Serial.
        /// </summary>
        public string Error
        {
            get
            {
                string result;

                result = this["Login"];
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                result = this["Serial"];
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                result = this["Name"];
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }

                return null;
            }
        }

        /// <summary>
        /// Keys are the property names. Validators are built fresh on each call from the current
        /// value, and any other key, or a field not used by the identification type, gives null,
        /// which means no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Login":
                        if (this.IdentificationType == ConfigurationIdentificationType.Login)
                        {
                            var loginValidator = new LoginValidator(this.Login);
                            return loginValidator.ErrorMessage;
                        }
                        break;
                    case "Serial":
                        if (this.IdentificationType == ConfigurationIdentificationType.Serial)
                        {
                            var serialValidator = new SerialValidator(this._SerialValidatorMode, this.Serial);
                            return serialValidator.ErrorMessage;
                        }
                        break;
                    case "Name":
                        if (this.IdentificationType == ConfigurationIdentificationType.Template)
                        {
                            var nameValidator = new TemplateNameValidator(this.Name);
                            return nameValidator.ErrorMessage;
                        }
                        break;
                    default:
                        break;
                }
              
                return null;
            }
        }
        #endregion

        #region Closing and command related properties

        /// <summary>
        /// Raised only with true, after successful validation; with no subscriber nothing happens.
        /// </summary>
        public event System.Action<bool?> CloseRequested;

        public RelayCommand ValidateAndCloseCommand { get; private set; }

        /// <summary>
        /// Both the view model's own Error and every editor configuration's IsValid must pass;
        /// otherwise a message box owned by the main window is shown and the dialog stays open.
        /// </summary>
        private void ValidateAndClose()
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(NewEditorViewModel), nameof(ValidateAndClose));

            if (string.IsNullOrEmpty(this.Error) && this.Editors.EditorConfigurations.All(c => c.IsValid))
            {
                this.CloseRequested?.Invoke(true);
            }
            else
            {
                MessageBox.Show(
                    Application.Current.MainWindow,
                    Common.Res.NewEditorWindow_ValidatorError,
                    Common.Res.MessageBoxCaption);
            }
        }

        #endregion
        public RelayCommand ApplyTemplateCommand { get; private set; }

        /// <summary>
        /// A null result from SelectTemplateConfiguration skips loading. The template row is passed
        /// as the device row with no group or last-known-value row, so IsLockedInGroup reports
        /// false for every property.
        /// </summary>
        private void ApplyTemplate()
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(NewEditorViewModel), nameof(ApplyTemplate));

            var templateSettings = Editor.SelectTemplateConfiguration(this.Editors.LFH);
            if (templateSettings != null)
            {
                var templateRepository = DataSetRepositoryBase.Factory.Create(this.Editors.LFH, null, templateSettings, null);
                // Every editor page loads from the same repository, so a template that spans two
                // pages fills both.
                foreach (var editorConfiguration in this.Editors.EditorConfigurations)
                {
                    editorConfiguration.LoadFrom(templateRepository, true);
                }
            }
        }
        public RelayCommand SaveAsTemplateCommand { get; private set; }

        /// <summary>
        /// The row comes from a new PRDM2Config instance, and NewRow leaves it detached; it is
        /// filled through the repository and then handed to AddNewTemplate.
        /// </summary>
        private void SaveAsTemplate()
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(NewEditorViewModel), nameof(SaveAsTemplate));

            DataRow templateRow = new PRDM2Config().Tables[PRDM2Config.GetDeviceConfigurationTableName(Editors.LFH)].NewRow();
            // SaveRelatedList copies the parent's Id into new child rows, so Id is set before any
            // SaveTo call.
            templateRow.SetField<int>("Id", -2);

            var repository = DataSetRepositoryBase.Factory.Create(this.Editors.LFH, null, templateRow, null);
            foreach (var editorConfiguration in this.Editors.EditorConfigurations)
            {
                editorConfiguration.SaveTo(repository);
            }

            var viewModelToCreate = new TemplateConfigurationViewModel();
            // After the template is added, this handler refreshes the configuration manager.
            viewModelToCreate.Changed += () => ConfigurationPage.ConfigManager.Refresh();

            viewModelToCreate.AddNewTemplate(this.Editors.LFH, templateRow);
        }

    }
}
