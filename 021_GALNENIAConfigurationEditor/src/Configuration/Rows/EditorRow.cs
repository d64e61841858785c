namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using System;
    using ConfigurationEditor.Configuration.Cells;
    using NLog;
    using GALNENIA.SpeechAir.Common;

    /// <summary>
    /// Single setting with a text caption plus an editor to modify the setting value,
    /// plus a checkbox for copy-to-service/template/machine.
    /// </summary>
    /// <typeparam name="DATATYPE">value type of modified setting</typeparam>
    /// <typeparam name="LASTKNOWNVALUETYPE">value type of latest read value</typeparam>
    internal class EditorRow<DATATYPE, LASTKNOWNVALUETYPE> : EditorRowHelper, ISetting
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        private string _storageof_Caption;
        private bool _storageof_Locked;
        private bool _storageof_LockedEnabled;
        private bool OriginalLocked;
        private bool _storageof_IsGroupLocked;
        private string _storageof_GroupDisplayValue;
        private bool _storageof_IsValid;
        private string _storageof_ErrorText;
        private bool _storageof_HasWarning;
        private string _storageof_WarningText;
        private bool _storageof_LockedModified;
        private bool _storageof_ValueModified;
        private bool _storageof_HasLastKnownValue;
        private LASTKNOWNVALUETYPE _storageof_LastKnownValue;
        private string _storageof_ToolTipText;

        /// <summary>
        /// Flag whether the last known value consists of the same type (DATATYPE) as the other settings.
        /// </summary>
        public bool LoadLastKnownValueAsDATATYPE { get; set; } = true;


        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="cellEditor">editor to this setting</param>
        /// <param name="hideLocked">flag whether the lock checkbox is shown</param>
        public EditorRow(ICellEditor<DATATYPE> cellEditor, bool hideLocked = false)
        {
            SDKLog.Enter(logger, "EditorRow", null, cellEditor.PropertyName, hideLocked);

            EditorCell = cellEditor;

            // proxy
            EditorCell.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName == "Value")
                    {
                        CurrentValueChanged();
                    }
                };

            Caption = Res.GetString("Settings", cellEditor.PrefixText, EditorCell.PropertyName);

            HideLocked    = hideLocked;
            Locked        = false;
            LockedEnabled = true;

            // Validation runs once before the handler is attached so the row starts with a
            // consistent IsValid and ErrorText.
            ValidateAndCheckWarning();
            EditorCell.ValidationChanged += EditorCell_ValidationChanged;            
        }

        /// <summary>
        /// Name of settings property, e.g. "InactivityTimeout"
        /// </summary>
        public string PropertyName
        {
            get { return EditorCell.PropertyName; }
        }

        /// <summary>
        /// Caption shown in LVCP to the left of the value editor.
        /// </summary>
        public string Caption
        {
            get { return _storageof_Caption; }
            set { SetValue(ref _storageof_Caption, value, nameof(Caption)); }
        }

        /// <summary>
        /// Gets or sets whether the value should be synchronized with other instances
        /// (updated with every new config broadcast).
        /// </summary>
        public bool Locked
        {
            get
            {
                // Rows without a lock checkbox always report Locked as true, and writes to Locked
                // are ignored, so their value is always validated and saved as locked.
                if ( HideLocked )
                {
                    // servers are always locked per design
                    return true;
                }

                return _storageof_Locked;
            }
            set
            {
                if ( HideLocked ) return; // ignore what's trying to change the value later

                if (SetValue(ref _storageof_Locked, value, nameof(Locked)))
                {
                    logger.Debug(string.Format("locked changed to {0} for setting {1}", _storageof_Locked, PropertyName));

                    // Checking the lock (while the checkbox is enabled) resets the editor to its
                    // default value; that reset raises Value and so also sets ValueModified
                    // through CurrentValueChanged.
                    if (Locked && LockedEnabled)
                    {
                        EditorCell.ResetToDefault();
                    }

                    // The lock counts as modified only when it differs from the state read at load
                    // time; for example, loaded false, checked, then unchecked gives
                    // LockedModified false again.
                    LockedModified = (Locked == OriginalLocked) ? false : true;
                    // This runs after ResetToDefault and overrides the ValueModified set by it, so
                    // unlocking clears the value change and relocking back to the loaded state
                    // clears it as well.
                    ValueModified  = Locked && LockedModified;

                    // Validation and warnings depend on Locked, so both are rerun whenever the
                    // lock changes.
                    ValidateAndCheckWarning();
                }
            }
        }

        /// <summary>
        /// Whether checking the lock checkbox is blocked due to the
        /// current SW being configured as group config provider.
        /// </summary>
        public bool LockedEnabled
        {
            get { return _storageof_LockedEnabled; }
            set { SetValue(ref _storageof_LockedEnabled, value, nameof(LockedEnabled)); }
        }

        /// <summary>
        /// Whether the lock checkbox should be hidden, i.e. the value is always non-modifiable.
        /// </summary>
        public bool HideLocked { get; private set; }

        /// <summary>
        /// Editor to the stored value
        /// </summary>
        public ICellEditor<DATATYPE> EditorCell { get; private set; }

        /// <summary>
        /// Property changed callback of EditorCell 
        /// </summary>
        private void CurrentValueChanged()
        {
            SDKLog.Enter(logger, "CurrentValueChanged", null, PropertyName);

            ValidateAndCheckWarning();

            // Any Value notification marks the value as modified, even if the new value equals the
            // loaded one.
            ValueModified = true;

            RaisePropertyChangedEvent(nameof(ValueDisplayText));
        }

        /// <summary>
        /// Gets or sets whether this setting is synchronized across all LVC servers. 
        /// Used for display purposes except
        /// for LVCP where it was also used internally before introducing global/local setting loading.
        /// </summary>
        public bool IsGroupLocked
        {
            get { return _storageof_IsGroupLocked; }
            set { SetValue(ref _storageof_IsGroupLocked, value, nameof(IsGroupLocked)); }
        }

        /// <summary>
        /// Value displayed in the locked area, for instance to show lock groups.
        /// </summary>
        public string GroupDisplayValue
        {
            get { return _storageof_GroupDisplayValue; }
            set { SetValue(ref _storageof_GroupDisplayValue, value, nameof(GroupDisplayValue)); }
        }

        /// <summary>
        /// Value display text from EditorCell
        /// </summary>
        public string ValueDisplayText
        {
            get { return EditorCell.GetDisplayText(EditorCell.Value); }
        }

        /// <summary>
        /// Saves the value of this setting into the repository.
        /// </summary>
        public void SaveTo(IConfigurationRepository repository)
        {
           SDKLog.Enter(logger, "SaveTo", null, PropertyName, repository.GetType());

           // The lock state is saved together with the value, so an unlocked row still writes its
           // current editor value.
           repository.SaveField<DATATYPE>(PropertyName, Locked, EditorCell.Value);
        }

        /// <summary>
        /// Loads the value of this setting from the repository.
        /// </summary>
        public void LoadFrom(IConfigurationRepository repository, bool withLastKnownValues, bool asTemplateUpdate)
        {
            SDKLog.Enter(logger, "LoadFrom", null, PropertyName, repository.GetType(), withLastKnownValues);

            // In a template update only fields locked in the repository are taken over; unlocked
            // fields keep their current lock and value.
            if ( asTemplateUpdate )
            { // load from template for new machine

                if ( repository.LoadLocked(PropertyName) )
                {
                    Locked = true;

                    // List editors get only the non-locked items selected instead of the whole
                    // value being assigned.
                    var listEditor = EditorCell as IListItemsLockable<DATATYPE>;

                    if ( listEditor != null )
                    {
                        var value = (DATATYPE)repository.LoadValue<DATATYPE>(PropertyName);
                        listEditor.SelectNonLockedItems(value);
                    }
                    else
                    {
                        EditorCell.Value = repository.LoadValue<DATATYPE>(PropertyName);
                    }
                }

            }
            else
            { // load from machine for adjust screen

                // A group-locked setting is shown unlocked here, and its group value is only
                // displayed; the editor value is left as it was.
                IsGroupLocked = repository.IsLockedInGroup(PropertyName);

                if ( IsGroupLocked )
                {
                    Locked            = false;
                    GroupDisplayValue = EditorCell.GetDisplayText(repository.LoadGroupConfigValue<DATATYPE>(PropertyName));
                }
                else
                {
                    // OriginalLocked is set before Locked is read back, but the Locked setter has
                    // already compared against the old OriginalLocked; the flags are cleared at
                    // the end of this method anyway.
                    Locked = OriginalLocked = repository.LoadLocked(PropertyName);

                    if ( Locked )
                    {
                        var value = repository.LoadValue<DATATYPE>(PropertyName);

                        // for CellListEditor, the list of allowed items has to be updated
                        var listEditor = EditorCell as IListItemsLockable<DATATYPE>;
                        if (listEditor != null)
                        {
                            // Items fixed by the group config are locked in the list editor before
                            // the value is assigned, so the loaded value is applied with the
                            // restricted item list.
                            var groupConfigValue = repository.LoadGroupConfigValue<DATATYPE>(PropertyName);
                            if (groupConfigValue != null)
                            {
                                listEditor.LockItems(groupConfigValue);
                            }
                        }

                        EditorCell.Value         = value;
                        // OriginalValue is set to the same value so the editor starts unchanged.
                        EditorCell.OriginalValue = value;
                    }
                }

            } // load from machine for adjust screen

            // Last known values are never loaded during a template update.
            if ( ! asTemplateUpdate && withLastKnownValues)
            {
                LoadLastKnownValueFrom(repository);
            }

            // Clearing both flags last discards the modifications raised by the Locked and Value
            // assignments above, so a freshly loaded row has no changes.
            LockedModified = false;
            ValueModified  = false;
        }

        /// <summary>
        /// Loads the last known value handling the various ways it may be provided in the config.xml.
        /// </summary>
        public void LoadLastKnownValueFrom(IConfigurationRepository repository)
        {
            // When the type argument is EmptyLastKnownValue, HasLastKnownValue is set true without
            // reading the repository.
            if (!IsLastKnownValueSupported)
            {
                HasLastKnownValue = true;
                return;
            }

            HasLastKnownValue = repository.HasLastKnownValue(PropertyName);

            if ( HasLastKnownValue )
            {
                if (LoadLastKnownValueAsDATATYPE)
                {
                    var value =  repository.LoadLastKnownValue<DATATYPE>(PropertyName);
                    // With LoadLastKnownValueAsDATATYPE the stored value is converted to the
                    // editor's display text, so this cast only works when LASTKNOWNVALUETYPE is
                    // string; otherwise it throws InvalidCastException.
                    LastKnownValue = (LASTKNOWNVALUETYPE) (object) EditorCell.GetDisplayText(value);
                }
                else
                {
                    LastKnownValue = (LASTKNOWNVALUETYPE)repository.LoadLastKnownValue<LASTKNOWNVALUETYPE>(PropertyName);
                }
            }
        }

        /// <summary>
        /// Validates the current settings.
        /// </summary>
        private void ValidateAndCheckWarning()
        {
            Validate();
            CheckWarning();
        }

        /// <summary>
        /// Validates the current setting (format checks) and updates IsValid and ErrorText properties.
        /// </summary>
        private void Validate()
        {
            SDKLog.Enter(logger, "Validate", null, PropertyName);

            // Unlocked rows always count as valid and never show a warning.
            if (!Locked)
            {
                // not modifiable ->always ok
                IsValid   = true;
                ErrorText = null;
                return;
            }

            var validationResult = EditorCell.Validate();
            EditorCell_ValidationChanged(validationResult, null);
        }

        private void EditorCell_ValidationChanged(string validationResult, string errorDetails)
        {
            SDKLog.Enter(logger, "EditorCell_ValidationChanged", null);

            // A null result or the text "OK" both mean valid.
            if ( (validationResult == null) || (validationResult == "OK") )
            {
                IsValid   = true;
                ErrorText = null;
                return;
            }

            IsValid = false;

            // The error text is the resource looked up from the validation result, with the
            // details appended in parentheses when present, e.g. "<message> (<details>)".
            var error = Res.GetString("Editor_Error", validationResult.ToString());
            if (!string.IsNullOrEmpty(errorDetails))
            {
                error += " (" + errorDetails + ")";
            }
            ErrorText = error;
            logger.Debug("validation failed: " + ErrorText);
        }


        /// <summary>
        /// Gets whether the currently adjusted setting is valid and can be saved.
        /// </summary>
        public bool IsValid
        {
            get { return _storageof_IsValid; }
            set { SetValue(ref _storageof_IsValid, value, nameof(IsValid)); }
        }

        /// <summary>
        /// Gets the reason why current value is invalid.
        /// </summary>
        public string ErrorText
        {
            get { return _storageof_ErrorText; }
            set { SetValue(ref _storageof_ErrorText, value, nameof(ErrorText)); }
        }

        /// <summary>
        /// Checks whether the current setting field shall be in "warning" state.
        /// </summary>
        private void CheckWarning()
        {
            SDKLog.Enter(logger, "CheckWarning", null, PropertyName);

            if (!Locked)
            {
                // not modifiable -> always ok
                HasWarning  = false;
                WarningText = null;
                return;
            }

            WarningText = EditorCell.WarningText;
            HasWarning  = WarningText != null;
        }

        /// <summary>
        /// Gets whether warning notifications shall be displayed in the input field area.
        /// </summary>
        public bool HasWarning
        {
            get { return _storageof_HasWarning; }
            set { SetValue(ref _storageof_HasWarning, value, nameof(HasWarning)); }
        }

        /// <summary>
        /// Gets the full warning notification on the current value.
        /// </summary>
        public string WarningText
        {
            get { return _storageof_WarningText; }
            set { SetValue(ref _storageof_WarningText, value, nameof(WarningText)); }
        }

        /// <summary>
        /// Gets or sets whether the lock checkbox has been changed from its initial state.
        /// </summary>
        public bool LockedModified
        {
            get { return _storageof_LockedModified; }
            set
            {
                if (SetValue(ref _storageof_LockedModified, value, nameof(LockedModified)))
                {
                    RaisePropertyChangedEvent(nameof(HasChanges));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the value has been changed from its initial state.
        /// </summary>
        public bool ValueModified
        {
            get { return _storageof_ValueModified; }
            set
            {
                if (SetValue(ref _storageof_ValueModified, value, nameof(ValueModified)))
                {
                    RaisePropertyChangedEvent(nameof(HasChanges));
                }
            }
        }

        /// <summary>
        /// Gets whether this setting contains unsaved changes.
        /// </summary>
        public bool HasChanges
        {
            // Changes to either flag raise HasChanges so bindings to it refresh.
            get { return LockedModified || ValueModified; }
        }

        /// <summary>
        /// Gets the text describing exactly what has changed in the current configuration.
        /// Suitable for displaying as an additional tooltip.
        /// </summary>
        public string ModifiedFieldsText
        {
            get
            {
                if (LockedModified && ValueModified)
                {
                    return Res.GetString("ConfigurationEditor_Modified_LockAndValue");
                }
                else if (LockedModified)
                {
                    return Res.GetString("ConfigurationEditor_Modified_Lock");
                }
                else if (ValueModified)
                {
                    return Res.GetString("ConfigurationEditor_Modified_Value");
                }

                return Res.GetString("ConfigurationEditor_Modified_Nothing");
            }
        }

        /// <summary>
        /// Gets whether the setting's config file contains info about displaying its last known value.
        /// </summary>
        public bool HasLastKnownValue
        {
            get { return _storageof_HasLastKnownValue; }
            set { SetValue(ref _storageof_HasLastKnownValue, value, nameof(HasLastKnownValue)); }
        }

        /// <summary>
        /// Flag whether the last known value is supported.
        /// </summary>
        public bool IsLastKnownValueSupported
        {
            get
            {
                return typeof(LASTKNOWNVALUETYPE) != typeof(EmptyLastKnownValue);
            }
        }

        /// <summary>
        /// Gets the latest actually configured value before restart.
        /// </summary>
        public LASTKNOWNVALUETYPE LastKnownValue
        {
            get { return _storageof_LastKnownValue; }
            set { SetValue(ref _storageof_LastKnownValue, value, nameof(LastKnownValue)); }
        }

        /// <summary>
        /// Returns the row itself so the tooltip can be set inline where settings are listed.
        /// </summary>
        internal ISetting WithToolTipText(string text)
        {
            ToolTipText = text;
            return this;
        }

        /// <summary>
        /// Gets or sets the tooltip of this row.
        /// </summary>
        public string ToolTipText
        {
            get { return _storageof_ToolTipText; }
            set
            {
                if(SetValue(ref _storageof_ToolTipText, value, nameof(ToolTipText)))
                {
                    RaisePropertyChangedEvent(nameof(HasToolTipText));
                }
            }
        }

        /// <summary>
        /// Gets whether this row has a tooltip.
        /// </summary>
        public bool HasToolTipText
        {
            get { return !string.IsNullOrEmpty(ToolTipText); }
        }
    }
}
