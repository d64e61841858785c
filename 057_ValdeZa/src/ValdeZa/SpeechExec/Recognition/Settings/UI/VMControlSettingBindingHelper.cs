/*
 * Binds WinForms and Infragistics controls to view-model properties by reflection and gates each
 * control's Enabled state on a setting's lock flags. The base constructor works out Locked, clears
 * the control's bindings and binds Enabled to IsEnabled. It optionally watches a separate view
 * model for an enabled-property name. The derived constructors then run their value setup: a
 * CheckedListBox maps to an enum array, a ComboBox to an EnumValue, and other controls go through
 * a standard data binding. Dispose detaches the view-model and control handlers that these classes
 * subscribe by method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using System.Windows.Forms;
using System.Reflection;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.IDs;
using Infragistics.Win.UltraWinEditors;

namespace ValdeZa.SpeechExec.Recognition.Settings.UI
{
    /// <summary>
    /// Base for all three bindings; a null settingItem skips every step in the constructor, so the
    /// control stays unbound and Locked stays false.
    /// </summary>
    public class VMControlSettingBindingBase : ViewModelBase, IDisposable
    {
        /// <summary>
        /// May be null when a short constructor passes no enabled view model; only read when
        /// _enabledPropName is non-empty.
        /// </summary>
        protected INotifyPropertyChanged _viewModelEnabled;
        private string _enabledPropName;

        public VMControlSettingBindingBase(SettingItemBase settingItem, Control control, INotifyPropertyChanged vm, string enabledPropName, SettingsWorkingTypeEnum workingType)
        {
            Trace.LogEnter("VMControlSettingBindingBase", "VMControlSettingBindingBase", "{0}", enabledPropName);
            if (settingItem != null)
            {
                // Lock rule by working type. A system admin is never locked, a user admin is
                // locked only by SysOverride, and any other type is locked by either flag.
                // Example: SysOverride false and UserLocked true gives Locked true for a plain
                // user but false for a user admin.
                if (workingType == SettingsWorkingTypeEnum.SystemAdmin)
                {
                    Locked = false;
                }
                else if (workingType == SettingsWorkingTypeEnum.UserAdmin)
                {
                    Locked = settingItem.SysOverride;
                }
                else
                {
                    Locked = settingItem.SysOverride || settingItem.UserLocked;
                }

                _viewModelEnabled = vm;
                _enabledPropName = enabledPropName;
                // Clearing first lets a control be bound again: WinForms rejects a second binding
                // to the same Enabled property. It also drops earlier value bindings, which the
                // derived constructors add only after this base constructor has run.
                control.DataBindings.Clear();
                // Never means the control's Enabled is only read from IsEnabled, never written
                // back; it refreshes when IsEnabled is announced as changed.
                control.DataBindings.Add("Enabled", this, "IsEnabled", false, DataSourceUpdateMode.Never);
                if (!string.IsNullOrEmpty(_enabledPropName))
                {
                    // Subscribed only when an enabled property is named, matching the null check
                    // in IsEnabled and the guarded unsubscribe in Dispose.
                    vm.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                }
                // These two lambdas read the callback properties at event time, so hosts may
                // assign or replace the callbacks after construction.
                control.GotFocus += (sender, e) => HandleControlFocus?.Invoke(control);
                control.Validated += (sender, e) => HandleControlChanged?.Invoke(control);
            }
        }

        /// <summary>Called with the control when it gets the focus (the host may show it).</summary>
        public Action<Control> HandleControlFocus { get; set; }

        /// <summary>Called with the control when the user has changed its value (the host marks its settings changed).</summary>
        public Action<Control> HandleControlChanged { get; set; }

        /// <summary>
        /// Turns a change of the watched enabled property into an IsEnabled change, so the Enabled
        /// binding re-reads the value.
        /// </summary>
        void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Trace.LogEnter("VMControlSettingBindingBase", "vm_PropertyChanged");
            if (e.PropertyName == _enabledPropName)
            {
                OnPropertyChanged("IsEnabled");
            }
        }

        public bool Locked { get; private set; }
        /// <summary>
        /// Enabled only when not locked and, if a property is named, when that property reads true.
        /// The property is read by reflection, so it must exist and be a bool.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                bool bEnabled = !Locked;
                if (string.IsNullOrEmpty(_enabledPropName))
                {
                    return bEnabled;
                }
                return ((bool)_viewModelEnabled.GetType().GetProperty(_enabledPropName).GetValue(_viewModelEnabled, null)) && bEnabled;
            }
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate equality compares target and
        /// method. Any failure is ignored so that Dispose can go on.
        /// </summary>
        public virtual void Dispose()
        {
            Trace.LogEnter("VMControlSettingBindingBase", "Dispose");
            if (_viewModelEnabled != null)
            {
                try
                {
                    _viewModelEnabled.PropertyChanged -= new PropertyChangedEventHandler(vm_PropertyChanged);
                }
                catch
                { }
            }
        }
    }


    /// <summary>
    /// Data binding for CheckedListBox control
    /// </summary>
    public class VMControlSettingBindingForCheckedListBox<T> : VMControlSettingBindingBase where T : struct
    {
        private CheckedListBox _control;
        private INotifyPropertyChanged _vmValue;
        private string _valuePropName;
        private EnumValueCollection _items;
        /// <summary>
        /// True while control_ItemCheck writes the array, so vmValue_PropertyChanged does not
        /// redraw the control from its own write.
        /// </summary>
        private bool _settingValue;

        public VMControlSettingBindingForCheckedListBox(SettingItemBase settingItem, CheckedListBox control, INotifyPropertyChanged vmValue, string valuePropName, EnumValueCollection items, SettingsWorkingTypeEnum workingType) :
            this(settingItem, control, vmValue, valuePropName, null, null, items, workingType)
        {

        }
        public VMControlSettingBindingForCheckedListBox(SettingItemBase settingItem, CheckedListBox control, INotifyPropertyChanged vmValue, string valuePropName, INotifyPropertyChanged vmEnabled, string enabledPropName, EnumValueCollection items, SettingsWorkingTypeEnum workingType)
            : base(settingItem, control, vmEnabled, enabledPropName, workingType)
        {
            Trace.LogEnter("VMControlSettingBindingForCheckedListBox", "VMControlSettingBindingForCombobox", "{0}, {1}", valuePropName, enabledPropName);
            Type gType = typeof(T);
            PropertyInfo valuePropInfo = vmValue.GetType().GetProperty(valuePropName);

            // Binds only when T is an enum and the property is exactly T[]; otherwise every field
            // stays null and Dispose skips the unsubscribes.
            if (gType.IsEnum && valuePropInfo.PropertyType == typeof(T[]))
            {
                _control = control;
                _vmValue = vmValue;
                _valuePropName = valuePropName;
                _items = items;

                control.DataSource = items;
                // The checks are filled before ItemCheck is subscribed, so the first fill does not
                // write back to the view model.
                SetControlValueFromProperty(vmValue, control, items, valuePropInfo);
                control.ItemCheck += new ItemCheckEventHandler(control_ItemCheck);
                vmValue.PropertyChanged += new PropertyChangedEventHandler(vmValue_PropertyChanged);
            }
        }

        void vmValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Here ItemCheck is already subscribed, so each SetItemChecked goes through
            // control_ItemCheck and writes the array back; the flag keeps that write from looping
            // here.
            if (e.PropertyName == _valuePropName && !_settingValue)
            {
                PropertyInfo valuePropInfo = _vmValue.GetType().GetProperty(_valuePropName);
                SetControlValueFromProperty(_vmValue, _control, _items, valuePropInfo);
            }
        }

        /// <summary>
        /// ItemCheck fires before the change takes effect, so CheckedIndices still shows the old
        /// state and e.NewValue is applied by hand. Example: enum A=1, B=2, C=3 with B checked;
        /// checking C gives [B, C], then unchecking B gives [C]. Indeterminate leaves the old set
        /// unchanged.
        /// </summary>
        void control_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Type gType = typeof(T);
            PropertyInfo valuePropInfo = _vmValue.GetType().GetProperty(_valuePropName);
            // Maps each numeric value to its enum member. Dictionary.Add throws if two members of
            // T share a number, so each value needs its own number.
            Dictionary<int, T> dic = new Dictionary<int, T>();
            foreach (var item in Enum.GetValues(gType))
            {
                dic.Add(Convert.ToInt32(item), (T)item);
            }

            var newEnumValues = new List<T>();
            foreach (int indx in _control.CheckedIndices)
            {
                EnumValue enumVal = _control.Items[indx] as EnumValue;
                // Each item's Id must be a numeric value of T, or the dictionary lookup throws
                // KeyNotFoundException.
                newEnumValues.Add(dic[enumVal.Value.Id]);
            }

            EnumValue changeEnumVal = _control.Items[e.Index] as EnumValue;
            if (e.NewValue == CheckState.Checked)
            {
                if (!newEnumValues.Contains(dic[changeEnumVal.Value.Id]))
                {
                    newEnumValues.Add(dic[changeEnumVal.Value.Id]);
                }
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                if (newEnumValues.Contains(dic[changeEnumVal.Value.Id]))
                {
                    newEnumValues.Remove(dic[changeEnumVal.Value.Id]);
                }
            }
            // The whole array is replaced. A PropertyChanged event this may raise is ignored by
            // vmValue_PropertyChanged, because the control already shows the new state.
            _settingValue = true;
            try
            {
                valuePropInfo.SetValue(_vmValue, newEnumValues.ToArray(), null);
            }
            finally
            {
                _settingValue = false;
            }
        }

        /// <summary>
        /// Only checks the items whose values are in the array; items not in it keep their current
        /// state, and a null array checks nothing.
        /// </summary>
        private void SetControlValueFromProperty(INotifyPropertyChanged vmValue, CheckedListBox control, EnumValueCollection enumValues, PropertyInfo propInfo)
        {
            T[] controlValue = propInfo.GetValue(vmValue, null) as T[];
            if (controlValue != null)
            {
                foreach (var val in controlValue)
                {
                    control.SetItemChecked(enumValues.GetIndexToValue(new ExecId(Convert.ToInt32(val))), true);
                }
            }
        }

        /// <summary>
        /// The base Dispose runs first and detaches the enabled watcher. The value and ItemCheck
        /// handlers are then removed only if the constructor bound them.
        /// </summary>
        public override void Dispose()
        {
            Trace.LogEnter("VMControlSettingBindingForCheckedListBox", "Dispose");
            base.Dispose();
            if (_control != null)
            {
                try
                {
                    _control.ItemCheck -= new ItemCheckEventHandler(control_ItemCheck);
                }
                catch
                { }
            }

            if (_vmValue != null)
            {
                try
                {
                    _vmValue.PropertyChanged -= new PropertyChangedEventHandler(vmValue_PropertyChanged);
                }
                catch
                { }
            }

        }
    }

    /// <summary>
    /// Data binding for combobox control
    /// </summary>
    public class VMControlSettingBindingForCombobox : VMControlSettingBindingBase
    {
        private ComboBox _control;
        private INotifyPropertyChanged _vmValue;
        private string _valuePropName;
        public VMControlSettingBindingForCombobox(IntSettingItem settingItem, ComboBox control, EnumValueCollection items, INotifyPropertyChanged vmValue, string valuePropName, SettingsWorkingTypeEnum workingType) :
            this(settingItem, control, items, vmValue, valuePropName, null, null, workingType)
        {

        }
        public VMControlSettingBindingForCombobox(IntSettingItem settingItem, ComboBox control, EnumValueCollection items, INotifyPropertyChanged vmValue, string valuePropName, INotifyPropertyChanged vmEnabled, string enabledPropName, SettingsWorkingTypeEnum workingType)
            : base(settingItem, control, vmEnabled, enabledPropName, workingType)
        {
            Trace.LogEnter("VMControlSettingBindingForCombobox", "VMControlSettingBindingForCombobox", "{0}, {1}", valuePropName, enabledPropName);
            _control = control;
            _vmValue = vmValue;
            _valuePropName = valuePropName;

            // DataSource is set before the view model gets the current item, so the SelectedItem
            // binding finds that item in the list.
            control.DataSource = items;

            if (settingItem != null)
            {
                // The value is taken from items at IntValue and written to the view-model
                // property, which the SelectedItem binding then shows.
                SetPropertyValue(vmValue, valuePropName, items[settingItem.IntValue]);
            }

            // Never mode means user selections do not flow through this binding;
            // control_SelectedIndexChanged writes them instead.
            control.DataBindings.Add("SelectedItem", vmValue, valuePropName, false, DataSourceUpdateMode.Never);
            // Subscribed last, so setting DataSource and the first selection above do not trigger
            // a write back.
            control.SelectedIndexChanged += new EventHandler(control_SelectedIndexChanged);
        }

        void control_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item must be an EnumValue, and the property must accept one.
            SetPropertyValue(_vmValue, _valuePropName, (EnumValue)_control.SelectedItem);
        }

        private void SetPropertyValue(INotifyPropertyChanged viewModel, string valuePropName, object value)
        {
            PropertyInfo pi = viewModel.GetType().GetProperty(valuePropName);
            pi.SetValue(viewModel, value, null);
        }

        public override void Dispose()
        {
            Trace.LogEnter("VMControlSettingBindingForCombobox", "Dispose");
            base.Dispose();
            if (_control != null)
            {
                try
                {
                    _control.SelectedIndexChanged -= new EventHandler(control_SelectedIndexChanged);
                }
                catch
                { }
            }
        }
    }

    /// <summary>
    /// Data binding for simple control (for example - textbox, checkbox, etc.)
    /// </summary>
    public class VMControlSettingBindingForSimpleControl : VMControlSettingBindingBase
    {
        public VMControlSettingBindingForSimpleControl(SettingItemBase settingItem, Control control, INotifyPropertyChanged vmValue, string valuePropName, SettingsWorkingTypeEnum workingType) :
            this(settingItem, control, vmValue, valuePropName, null, null, workingType)
        {

        }

        public VMControlSettingBindingForSimpleControl(SettingItemBase settingItem, Control control, INotifyPropertyChanged vmValue, string valuePropName, INotifyPropertyChanged vmEnabled, string enabledPropName, SettingsWorkingTypeEnum workingType)
            : base(settingItem, control, vmEnabled, enabledPropName, workingType)
        {
            Trace.LogEnter("VMControlSettingBindingForSimpleControl", "VMControlSettingBindingForSimpleControl", "{0}, {1}", valuePropName, enabledPropName);

            // Without a value property only the Enabled binding from the base is kept.
            if (string.IsNullOrEmpty(valuePropName))
                return;
            string controlPropName = string.Empty;

            if (control is CheckBox || control is UltraCheckEditor)
            {
                controlPropName = "Checked";
                if (settingItem != null)
                {
                    if (settingItem.DataType == SettingDataType.INT)
                    {
                        // INT settings map to a checkbox by non-zero test. Example: IntValue 2
                        // gives checked, 0 gives unchecked.
                        vmValue.GetType().GetProperty(valuePropName).SetValue(vmValue, ((IntSettingItem)settingItem).IntValue != 0, null);
                    }
                    else if (settingItem.DataType == SettingDataType.BOOL)
                    {
                        vmValue.GetType().GetProperty(valuePropName).SetValue(vmValue, ((BoolSettingItem)settingItem).BoolValue, null);
                    }
                }
            }
            else if (control is TextBox || control is UltraTextEditor)
            {
                controlPropName = "Text";
                if (settingItem != null)
                {
                    vmValue.GetType().GetProperty(valuePropName).SetValue(vmValue, settingItem.Value, null);
                }
            }
            else if (control is UltraNumericEditor)
            {
                controlPropName = "Value";

                // Only INT settings seed a numeric editor; other data types leave the view-model
                // value as it was.
                if (settingItem != null && settingItem.DataType == SettingDataType.INT)
                {
                    vmValue.GetType().GetProperty(valuePropName).SetValue(vmValue, ((IntSettingItem)settingItem).IntValue, null);
                }
            }
            else if (control is UltraDateTimeEditor)
            {
                // Date editors are bound but not seeded from the setting.
                controlPropName = "DateTime";
            }


            // An unknown control type leaves controlPropName empty and gets no value binding.
            // OnPropertyChanged writes each control change back to the view model at once.
            if (!string.IsNullOrEmpty(controlPropName) && !string.IsNullOrEmpty(valuePropName))
            {
                control.DataBindings.Add(controlPropName, vmValue, valuePropName, false, DataSourceUpdateMode.OnPropertyChanged);
            }
        }



    }

}
