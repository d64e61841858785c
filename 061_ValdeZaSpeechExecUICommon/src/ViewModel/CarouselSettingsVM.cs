/*
 * Holds the images folder path for a settings page and reports whether that path is unusable.
 * Setting a new path raises property change for the path and for the derived flag. It then fires
 * SettingChanged so a listener can react to the edit.
 */
namespace ValdeZa.SpeechExec.UICommon.ViewModel
{
    using System;
    using ValdeZa.SpeechExec.Core.UI.ViewModel;
    using ValdeZa.SpeechExec.Common.Utility;

    public class CarouselSettingsVM : ViewModelBase
    {
        private bool _IsImagesFolderInvalid;
        private string _ImagesFolderPath;


        public event EventHandler SettingChanged;

        public CarouselSettingsVM()
            :base()
        {
            Trace.LogEnter(nameof(CarouselSettingsVM), nameof(CarouselSettingsVM));
        }

        private void OnUISettingChanged()
        {
            Trace.LogEnter(nameof(CarouselSettingsVM), nameof(OnUISettingChanged));
            if (SettingChanged != null)
            {
                 SettingChanged(this, new EventArgs());
            }
        }

        public bool IsImagesFolderInvalid
        {
            get
            {
                // Null or empty counts as not invalid, so "" gives false. Any other text is
                // invalid when DirectoryHelper.validateUNCPath rejects it.
                return !string.IsNullOrEmpty(_ImagesFolderPath) && !DirectoryHelper.validateUNCPath(_ImagesFolderPath);

            }

        }

        public string ImagesFolderPath
        {
            get
            {
                return _ImagesFolderPath;

            }
            set
            {
                // Assigning the current text again raises nothing.
                if (_ImagesFolderPath != value)
                {
                    _ImagesFolderPath = value;
                    OnPropertyChanged("ImagesFolderPath");
                    OnPropertyChanged("IsImagesFolderInvalid");
                    OnUISettingChanged();
                }

            }


        }

    }

}
