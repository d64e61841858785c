/*
 * Holds one author/PIN pair for editing and reports its validation through IDataErrorInfo: the
 * indexer checks one field, Error gives the first failing message, and IsValid is true only when
 * both fields pass. Setters turn null into an empty string and, when the value changes, also
 * announce IsValid, because it is computed and has no setter of its own to raise the event.
 */
using System.ComponentModel;
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole
{
    /// <summary>
    /// One line of an organizational unit's author/PIN list: both fields are needed, the author name takes the
    /// characters a SpeechAir author name takes, and the PIN is 4 to 16 digits (the SpeechAir SDK's rules).
    /// </summary>
    public class AuthorPINLinkingViewModel : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase, IDataErrorInfo
    {
        private string _AuthorName = string.Empty;
        private string _PIN = string.Empty;
        private bool _IsSelected;

        public string AuthorName
        {
            get { return _AuthorName; }
            set
            {
                // Null becomes an empty string so the indexer's Trim and Length calls never see
                // null.
                if (SetValue(ref _AuthorName, value ?? string.Empty))
                    RaisePropertyChangedEvent(nameof(IsValid));
            }
        }

        public string PIN
        {
            get { return _PIN; }
            set
            {
                if (SetValue(ref _PIN, value ?? string.Empty))
                    RaisePropertyChangedEvent(nameof(IsValid));
            }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetValue(ref _IsSelected, value); }
        }

        public bool IsValid
        {
            get { return string.IsNullOrEmpty(this[nameof(AuthorName)]) && string.IsNullOrEmpty(this[nameof(PIN)]); }
        }

        public string Error
        {
            // AuthorName's message wins over PIN's, so an empty name with a bad PIN reports the
            // empty-field message; null means both fields pass.
            get { return this[nameof(AuthorName)] ?? this[nameof(PIN)]; }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(AuthorName):
                        // Trimmed, so a name of only spaces counts as empty; the PIN check below
                        // is not trimmed, so a PIN of spaces goes to PINValidator instead.
                        if (AuthorName.Trim().Length == 0)
                            return Res.AuthorPINLinkingViewModel_EmptyError;
                        // Any result other than OK yields the same author-name message, whatever
                        // the kind of failure.
                        if (new AuthorNameValidator().Validate(AuthorName) != ValidationResult.OK)
                            return Res.AuthorPINLinkingViewModel_AuthorNameError;
                        return null;
                    case nameof(PIN):
                        if (PIN.Length == 0)
                            return Res.AuthorPINLinkingViewModel_EmptyError;
                        if (new PINValidator().Validate(PIN) != ValidationResult.OK)
                            return Res.AuthorPINLinkingViewModel_PINError;
                        return null;
                    // Other properties, such as IsSelected, never report an error.
                    default:
                        return null;
                }
            }
        }
    }
}
