/*
 * Edits the download filter and the delete-after-download option on a shared DeviceSettings
 * object. The keyword used for keyword-based filtering is wrapped in a DpmEnabledString. Its
 * changes are copied back to DeviceSettings only while the wrapper reports a valid value. The page
 * as a whole is valid unless keyword filtering is chosen with an invalid keyword.
 */
using System;
using System.ComponentModel;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.ComponentModel.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Defaults;
using ValdeZa.SpeechExec.DPM.Resources;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Interfaces;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public class DownloadConfigPageVM : ObservableObject, IDpm4ConfigurationPage
	{
		#region Ctor

        public DownloadConfigPageVM( DeviceSettings deviceSettings )
		{
            Trace.LogEnter("DownloadConfigPageVM", "DownloadConfigPageVM");
            // DeviceSettings has to be assigned before Initialize, which reads Keyword1String from
            // it.
            DeviceSettings = deviceSettings;
			Initialize();
		}
		#endregion // Ctor

		#region Private Initialization and Overrides

		protected virtual void Initialize()
		{
            Trace.LogEnter("DownloadConfigPageVM", "Initialize");
            Keyword1DownloadFilterValue = new DpmEnabledString( DeviceSettings.Keyword1String );
            Keyword1DownloadFilterValue.PropertyChanged += Keyword1DownloadFilterValue_PropertyChanged;
            // Registers DownloadFilter and the wrapper's IsValid as sources for this page's
            // IsValid, which depends on both.
            this.AddPropertyDependecy(this, x => x.DownloadFilter, x => x.IsValid);
            this.AddPropertyDependecy(Keyword1DownloadFilterValue, x => x.IsValid, x => x.IsValid);
		}
        #endregion // Private Initialization and Overrides
		#region Internal properties

        public DeviceSettings DeviceSettings
        {
            get;
            private set;
        }
		#endregion // Internal properties

        #region IDpm4ConfigurationPage Members

        public String Title
        {
            get { return DPMStrings.ConfigDownloadPageTitle; }
        }

        public Boolean IsValid
        {
            // True for any filter other than SelectByKeyword. With SelectByKeyword it follows the
            // keyword wrapper, so an invalid keyword makes the page invalid only while that filter
            // is chosen.
            get { return DownloadFilter != enDownloadFilter.SelectByKeyword || Keyword1DownloadFilterValue.IsValid; }
        }

        public Int32 HelpID
        {
            get { return 150; }
        }

        #endregion

        #region Public properties

        public virtual enDownloadFilter DownloadFilter
        {
            get
            {
                return (enDownloadFilter)DeviceSettings.DownloadFilter;
            }
            set
            {
                if (DeviceSettings.DownloadFilter != (int)value)
                {
                    DeviceSettings.DownloadFilter = (int)value;
                    RaisePropertyChanged(_DownloadFilterChangedArgs);
                }
            }
        }
        private static readonly PropertyChangedEventArgs _DownloadFilterChangedArgs = ObservableObject.CreateArgs<DownloadConfigPageVM>(o => o.DownloadFilter);

        [NotNotifyProperty]
        public virtual DpmEnabledString Keyword1DownloadFilterValue
        {
            get;
            set;
        }

        /// <summary>
        /// Writes through to DeleteFilesAfterDownload only when the value differs, and raises no
        /// notification.
        /// </summary>
        [NotNotifyProperty]
        public Boolean DeleteAfterDownload
        {
            get
            {
                return DeviceSettings.DeleteFilesAfterDownload;
            }
            set
            {
                if (DeviceSettings.DeleteFilesAfterDownload != value)
                {
                    DeviceSettings.DeleteFilesAfterDownload = value;
                }
            }
        }

        #endregion // Public properties

        #region Event Handling

        /// <summary>
        /// Invalid text stays in the wrapper only; this handler never copies a value the wrapper
        /// rejects, so DeviceSettings keeps the last valid keyword.
        /// </summary>
        private void Keyword1DownloadFilterValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Keyword1DownloadFilterValue.IsValid)
            {
                DeviceSettings.Keyword1String = Keyword1DownloadFilterValue.Value;
            }
        }

        #endregion // Event Handling
    }
}
