using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SpExec.Core.UI.Wpf.Mvvm.Validation;
using SpExec.Property.Interface;

namespace SpExec.Property.UI.UserProperty
{
    /// <summary>
    /// One field of a registration or sign-in form (e-mail, password, name, country...): its text or
    /// chosen item, the checks it must pass (<see cref="Constraints"/>) and the error those checks
    /// found. A value is checked whenever it changes; a value never entered (null) has no error until
    /// the form sets it to "" (see the pages' ValidateFields). The error of the value is under
    /// "Value" in <see cref="Errors"/> and <see cref="ValidationObservableObject.HasError"/>, and is
    /// shown to WPF bindings through IDataErrorInfo.
    /// </summary>
    public class UserProperty : ValidationObservableObject
    {
        private const string ValueKey = "Value";
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.CultureInvariant);

        private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();
        private string _value;
        private SelectableEnumValuePair _enumValue;
        private IPropertyDataType _propertyDataType;
        private List<UserPropertyValidationConstraint> _constraints = new List<UserPropertyValidationConstraint>();
        private bool _isFocused;
        private bool _isEnabled = true;

        /// <summary>Raised after <see cref="Value"/> changed and was checked; the argument is the new value.</summary>
        public event Action<object> ValueChanged;

        /// <summary>Raised after <see cref="EnumValue"/> changed: the new item's value, and false (the
        /// change did not come from stored data).</summary>
        public event Action<object, bool> EnumValueChanged;

        public UserPropertyType Type { get; set; }

        /// <summary>The label of the field.</summary>
        public string PropertyName { get; set; }

        /// <summary>The text shown in the empty field.</summary>
        public string HintText { get; set; }

        /// <summary>Whether the view shows the field's error as soon as it is typed (sign-in and
        /// password fields) rather than only when the page is submitted.</summary>
        public bool IsValidationNeeded { get; set; }

        /// <summary>The field hides what is typed.</summary>
        public bool IsPassword { get; set; }

        /// <summary>The error messages, by property ("Value").</summary>
        public IReadOnlyDictionary<string, string> Errors => _errors;

        public List<UserPropertyValidationConstraint> Constraints
        {
            get { return _constraints; }
            set
            {
                _constraints = value ?? new List<UserPropertyValidationConstraint>();
                Revalidate();
            }
        }

        /// <summary>The list of choices of an <see cref="UserPropertyType.Enum"/> field.</summary>
        public IPropertyDataType PropertyDataType
        {
            get { return _propertyDataType; }
            set
            {
                _propertyDataType = value;
                RaisePropertyChanged(nameof(PropertyDataType));
            }
        }

        public string Value
        {
            get { return _value; }
            set
            {
                if (_value == value) return;
                _value = value;
                RaisePropertyChanged(nameof(Value));
                ValidateValue();
                ValueChanged?.Invoke(value);
            }
        }

        /// <summary>The chosen item of an <see cref="UserPropertyType.Enum"/> field.</summary>
        public SelectableEnumValuePair EnumValue
        {
            get { return _enumValue; }
            set
            {
                if (ReferenceEquals(_enumValue, value)) return;
                _enumValue = value;
                RaisePropertyChanged(nameof(EnumValue));
                ValidateEnumValue();
                EnumValueChanged?.Invoke(value?.Value, false);
            }
        }

        public bool IsFocused
        {
            get { return _isFocused; }
            set
            {
                if (_isFocused == value) return;
                _isFocused = value;
                RaisePropertyChanged(nameof(IsFocused));
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value) return;
                _isEnabled = value;
                RaisePropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>Checks the text against the constraints; a text never entered (null) has no error.</summary>
        public void ValidateValue()
        {
            if (_value == null)
            {
                SetValueError(null);
                return;
            }

            string error = CheckText(_value);
            foreach (var constraint in _constraints)
            {
                if (error != null) break;
                error = CheckText(_value, constraint);
            }
            SetValueError(error);
        }

        /// <summary>Checks the chosen item: none chosen, or the "please select" item, is an error
        /// when a constraint asks for a choice (or the field is mandatory).</summary>
        public void ValidateEnumValue()
        {
            string error = null;
            if (_enumValue == null && IsMandatory)
            {
                error = UserPropertyMessages.Mandatory;
            }
            foreach (var constraint in _constraints.Where(c => c.ValidationKey == UserPropertyValidationKey.CountryValidator))
            {
                if (error != null) break;
                if (_enumValue == null || Equals(_enumValue.Value, constraint.ValidationValue))
                {
                    error = UserPropertyMessages.SelectionRequired;
                }
            }
            SetValueError(error);
        }

        /// <summary>Whether an empty value is an error whatever the constraints say.</summary>
        protected virtual bool IsMandatory => false;

        /// <summary>The check a kind of field makes on any text it is given (before the constraints);
        /// null when the text passes.</summary>
        protected virtual string CheckText(string text)
        {
            return IsMandatory && text.Length == 0 ? UserPropertyMessages.Mandatory : null;
        }

        protected static bool IsEmailAddress(string text)
        {
            return EmailPattern.IsMatch(text);
        }

        private static string CheckText(string text, UserPropertyValidationConstraint constraint)
        {
            switch (constraint.ValidationKey)
            {
                case UserPropertyValidationKey.MinimumLength:
                    int min = Convert.ToInt32(constraint.ValidationValue ?? 1);
                    if (text.Length < min)
                        return min <= 1 ? UserPropertyMessages.Mandatory : string.Format(UserPropertyMessages.MinimumLength, min);
                    return null;
                case UserPropertyValidationKey.MaximumStringLength:
                    int max = Convert.ToInt32(constraint.ValidationValue);
                    return text.Length > max ? string.Format(UserPropertyMessages.MaximumLength, max) : null;
                case UserPropertyValidationKey.Mandatory:
                    return text.Length == 0 ? UserPropertyMessages.Mandatory : null;
                case UserPropertyValidationKey.Email:
                    return text.Length > 0 && !IsEmailAddress(text) ? UserPropertyMessages.Email : null;
                case UserPropertyValidationKey.CreateAccountPasswordFormat:
                    bool valid = text.Length >= 8 && text.Any(char.IsUpper) && text.Any(char.IsLower) && text.Any(char.IsDigit);
                    return valid ? null : UserPropertyMessages.PasswordFormat;
                case UserPropertyValidationKey.CreateAccountMatchPassword:
                    return text == (constraint.ValidationValue as string) ? null : UserPropertyMessages.PasswordsDiffer;
                default:
                    return null;
            }
        }

        private void Revalidate()
        {
            if (Type == UserPropertyType.Enum)
            {
                if (_enumValue != null) ValidateEnumValue();
            }
            else
            {
                ValidateValue();
            }
        }

        private void SetValueError(string error)
        {
            if (error == null)
            {
                _errors.Remove(ValueKey);
                ClearError(ValueKey);
            }
            else
            {
                _errors[ValueKey] = error;
                SetError(ValueKey, error);
            }
        }
    }

    /// <summary>A field that must not stay empty (or without a choice).</summary>
    public class MandatoryUserProperty : UserProperty
    {
        protected override bool IsMandatory => true;
    }

    /// <summary>A field for an e-mail address: a text that is not one is an error.</summary>
    public class EmailUserProperty : UserProperty
    {
        protected override string CheckText(string text)
        {
            return text.Length > 0 && !IsEmailAddress(text) ? UserPropertyMessages.Email : base.CheckText(text);
        }
    }

    internal static class UserPropertyMessages
    {
        public const string Mandatory = "This field is required.";
        public const string MinimumLength = "Enter at least {0} characters.";
        public const string MaximumLength = "Enter at most {0} characters.";
        public const string Email = "Enter a valid e-mail address.";
        public const string PasswordFormat = "The password needs at least 8 characters, with an upper-case letter, a lower-case letter and a digit.";
        public const string PasswordsDiffer = "The passwords do not match.";
        public const string SelectionRequired = "Select an item from the list.";
    }
}
