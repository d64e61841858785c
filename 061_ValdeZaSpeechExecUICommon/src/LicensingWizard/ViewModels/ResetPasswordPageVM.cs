using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using ValdeZa.SpeechExec.UICommon.Windows.Teaser;
using SpExec.Property.UI.UserProperty;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.UICommon.ViewModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    #region Class ResetPasswordPageVM

    /// <summary>
    /// Reset password page view model.
    /// </summary>
    public class ResetPasswordPageVM : ValidationPageVMBase
    {
        #region Constructor

        /// <summary>
        /// Builds the email, password and retype-password fields and wires the retype check so it
        /// always compares against the current Password value.
        /// </summary>
        public ResetPasswordPageVM(string emailAddress)
        {
            Trace.LogEnter(CLASS_NAME, nameof(ResetPasswordPageVM));
            TeaserButtonBrush = ZentevikBrushes.LicensingWizardButton;
            TeaserButtonHoverBrush = ZentevikBrushes.LicensingWizardButtonHover;
            TeaserButtonPressedBrush = ZentevikBrushes.LicensingWizardButtonPressed;
            TeaserButtonDisabledBrush = ZentevikBrushes.LicensingWizardButtonDisabled;

            ResetPasswordCommand = new RelayCommand(ResetPassword);

            // An empty email argument is stored as null, so the mandatory check treats it the same
            // as no address at all.
            EmailAddress = new EmailUserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                Value = !string.IsNullOrEmpty(emailAddress) ? emailAddress : null,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.MinimumLength, 1),
                },
            };

            Password = new UserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                Value = null,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountPasswordFormat, null),
                },
                IsPassword = true,
            };

            RetypePassword = new UserProperty()
            {
                IsValidationNeeded = true,
                Type = UserPropertyType.String,
                Value = null,
                Constraints = new List<UserPropertyValidationConstraint>()
                {
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountMatchPassword, Password.Value),
                    new UserPropertyValidationConstraint(UserPropertyValidationKey.CreateAccountPasswordFormat, null),
                },
                IsPassword = true,
            };

            // Callback that is invoked when value of <see cref="RetypePassword"/> or <see cref="Password"/> is changed.
            Action<object> passwordValidateAction = (val) =>
            {
                // Finds the match constraint by key; if the constraint list no longer holds a
                // RetypePassword entry, nothing is updated and no error is raised.
                var constraint = RetypePassword.Constraints.SingleOrDefault(x => x.ValidationKey == UserPropertyValidationKey.CreateAccountMatchPassword);

                if (constraint != null)
                {
                    constraint.ValidationValue = Password.Value;
                }
            };

            // Invoke action directly to ensure, instance at constraints will be updated to current state
            Password.ValueChanged += (val) =>
            {
                // The constraint must be refreshed before RetypePassword is revalidated, otherwise
                // the check would compare against the previous password.
                passwordValidateAction(val);

                // Field validation is required for RetypePassword to check if
                // passwords match when Password is typed
                RetypePassword.ValidateValue();
            };

            // Typing in the retype field only refreshes the match value here; its own validation
            // is not triggered by this handler.
            RetypePassword.ValueChanged += passwordValidateAction;
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Reset password action.
        /// </summary>
        public Action ResetPasswordClicked;

        #endregion

        #region Teaser brushes

        /// <summary>
        /// The button text brush depending on its state.
        /// </summary>
        public Brush TeaserButtonBrush { get; set; }

        /// <summary>
        /// The hover brush.
        /// </summary>
        public Brush TeaserButtonHoverBrush { get; set; }

        /// <summary>
        /// The pressed brush.
        /// </summary>
        public Brush TeaserButtonPressedBrush { get; set; }

        /// <summary>
        /// The disabled brush.
        /// </summary>
        public Brush TeaserButtonDisabledBrush { get; set; }

        #endregion

        #region Controlling properties

        /// <summary>
        /// Gets or sets the email address property.
        /// </summary>
        public EmailUserProperty EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the password property.
        /// </summary>
        public UserProperty Password { get; set; }

        /// <summary>
        /// Gets or sets the retype password property.
        /// </summary>
        public UserProperty RetypePassword { get; set; }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command that is invoked when the user clicks Reset Password Button.
        /// </summary>
        public ICommand ResetPasswordCommand { get; private set; }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Starts reset password if the input is valid.
        /// </summary>
        private void ResetPassword()
        {
            Trace.LogEnter(CLASS_NAME, nameof(ResetPassword));
            // All three fields are validated together, and the callback is skipped while any one
            // of them fails.
            if (!ValidateFields(new List<UserProperty>() { EmailAddress, Password, RetypePassword }, true))
            {
                return;
            }

            ResetPasswordClicked?.Invoke();
        }

        #endregion
        #region Constants

        private const string CLASS_NAME = "ResetPasswordPageVM";

        #endregion
    }

    #endregion
}
