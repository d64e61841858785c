/*
 * Holds the product key a user types on a change-key page and tracks whether it is valid.
 * Assigning a different NewProductKey runs ValidateKey. ValidateKey passes the raw key and
 * ProductName to the caller-supplied ValidateProductKey function and turns the result into an
 * error, or a cleared error, on NewProductKey. It then announces IsNewProductKeyValid and reports
 * it through ProductKeyChanged. Without a ValidateProductKey function nothing is validated or
 * reported.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    using ValdeZa.SpeechExec.Common.Enums;
    using ValdeZa.SpeechExec.Common.Resources;
    using ValdeZa.SpeechExec.Core;
    using ValdeZa.SpeechExec.Core.Extensions;
    using ValdeZa.SpeechExec.Core.Threading;
    using System;
    using System.ComponentModel;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;
    using SpExec.Core.UI.Wpf.Mvvm.Validation;

    public class ChangeProductKeyPageVM : ValidationObservableObject
    {
        #region Constructors

        public ChangeProductKeyPageVM(ProductName productName)
        {
            Trace.LogEnter(nameof(ChangeProductKeyPageVM), nameof(ChangeProductKeyPageVM));

            this.ProductName = productName;
        }

        #endregion Constructors

        #region Methods

        internal virtual void ValidateKey()
        {
            Trace.LogEnter(nameof(ChangeProductKeyPageVM), nameof(ValidateKey));

            // With no validator assigned the method returns silently, so neither the
            // property-change notification nor ProductKeyChanged fires.
            if (this.ValidateProductKey != null)
            {
                // The stored key is passed as typed, not in the upper-cased form that
                // NewProductKey returns.
                var result = this.ValidateProductKey.Invoke(this._newProductKey, this.ProductName);
                switch (result)
                {
                    case ProductKeyValidationResult.InvalidKey:
                        this.SetError(this.GetPropertyName(x => x.NewProductKey), CommonStrings.ErrorInvalidProductKey);
                        break;

                    case ProductKeyValidationResult.InvalidPrefix:
                        this.SetError(this.GetPropertyName(x => x.NewProductKey), CommonStrings.ErrorInvalidProductKeyForProduct);
                        break;

                    case ProductKeyValidationResult.Valid:
                        this.ClearError(this.GetPropertyName(x => x.NewProductKey));
                        break;

                    // Any other result leaves the existing error state of NewProductKey as it was.
                    default:
                        break;
                }

                // IsNewProductKeyValid is computed from the error table and has no setter, so its
                // change must be raised by hand after the error is set or cleared.
                this.RaisePropertyChanged(_IsNewProductKeyValidChangedArgs);
                ProductKeyChanged?.Invoke(this.IsNewProductKeyValid);
            }
        }

        #endregion Methods

        #region Properties

        public ProductName ProductName { get; private set; }

        public virtual string NewProductKey
        {
            get
            {
                // A null key reads as an empty string; otherwise the text is upper-cased, e.g. a
                // stored "ab-12" reads as "AB-12".
                return (this._newProductKey != null) ? this._newProductKey.ToUpper() : "";
            }
            set
            {
                // The comparison is against the stored raw value, so assigning the same text again
                // does not validate again.
                if (this._newProductKey != value)
                {
                    this._newProductKey = value;
                    this.ValidateKey();
                }
            }
        }

        public bool IsNewProductKeyValid
        {
            get
            {
                // True exactly when no error is recorded for NewProductKey, as set or cleared by
                // ValidateKey.
                return !this.HasError[this.GetPropertyName(x => x.NewProductKey)];
            }
        }

        // Product key can not change in admin mode
        public bool IsNotInAdminMode
        {
            get
            {
                // Looked up through the factory on every read rather than cached.
                return !ObjectFactory.GetInstance<ProcessHelper>(true).IsInAdminMode;
            }
        }

        public string ProductKeyExample
        {
            get
            {
                // The example takes the leading letters of the enum name: for SpeechLive,
                // "SpeechLive".Substring(0, 4) gives "Spee", so the text starts "Spee-11X-". Other
                // products use the first two letters followed by "CO", so the name needs at least
                // four characters in the first two branches and two in the last.
                if (ProductName == ProductName.SpeechLive)
                {
                    return ProductName.ToString().Substring(0, 4) + "-11X-XXXX-XXXX-XXXX-XXXX-XX";
                }
                else if (ProductName == ProductName.SpeechProfile)
                {
                    return ProductName.ToString().Substring(0, 4) + "-11X-XXXX-XXXX-XXXX-XXXX-XX";
                }
                else
                {
                    return ProductName.ToString().Substring(0, 2) + "CO-11X-XXXX-XXXX-XXXX-XXXX-XX";
                }
            }
        }

        // To manage IsFocused for bound TextBox
        public bool IsProductKeyFocused { get; set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Built once and shared by all instances, so a validation run does not create new event
        /// arguments.
        /// </summary>
        private static readonly PropertyChangedEventArgs _IsNewProductKeyValidChangedArgs = CreateArgs<ChangeProductKeyPageVM>(o => o.IsNewProductKeyValid);

        public const int KEY_LENGTH = 31;

        private string _newProductKey;

        /// <summary>
        /// Receives the validity after each validation run; it is a single field, so assigning it
        /// replaces any earlier handler.
        /// </summary>
        public Action<bool> ProductKeyChanged;

        /// <summary>
        /// Supplied by the owner; it takes the raw key and the product and decides which error, if
        /// any, ValidateKey shows.
        /// </summary>
        public Func<string, ProductName, ProductKeyValidationResult> ValidateProductKey;

        #endregion Fields
    }
}
