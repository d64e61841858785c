/*
 * Holds the choice on a page for an existing speech profile: whether to create a new one, plus
 * demographic data from the last login. Only CreateNewSpeechProfile notifies bindings of changes;
 * the other two properties are plain auto-properties.
 */
namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.ViewModels
{
    using ValdeZa.SpeechExec.UICommon.LicensingWizard.Data;
    using System.ComponentModel;
    using SpExec.Core.UI.Wpf.Mvvm.Foundation;

    public class ExistingSpeechProfilePageVM : ObservableObject
    {
        #region Constructors

        public ExistingSpeechProfilePageVM()
        {
            Trace.LogEnter(nameof(ExistingSpeechProfilePageVM), nameof(ExistingSpeechProfilePageVM));

            // False equals the field's default, so this assignment raises no notification.
            this.CreateNewSpeechProfile = false;
        }

        #endregion Constructors

        #region Properties

        public bool CreateNewSpeechProfile
        {
            get
            {
                return _createNewSpeechProfile;
            }
            set
            {
                if (_createNewSpeechProfile != value)
                {
                    _createNewSpeechProfile = value;
                    this.RaisePropertyChanged(_createNewSpeechProfileChangedArgs);
                }
            }
        }

        // Demographic info is available from last registration/login.
        public bool IsUserDemographicInfoAvailableFromLastLogin { get; set; }

        public UserDemographicInfo UserDemographicInfoFromLastLogin { get; set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Shared by all instances and raised on every change of CreateNewSpeechProfile.
        /// </summary>
        private static readonly PropertyChangedEventArgs _createNewSpeechProfileChangedArgs = CreateArgs<ExistingSpeechProfilePageVM>(o => o.CreateNewSpeechProfile);

        private bool _createNewSpeechProfile;
        #endregion Fields
    }
}
