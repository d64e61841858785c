/*
 * Common base for the configuration pages. It holds the DeviceSettings object that every page
 * reads and writes, and it derives device type flags from that object. The constructor stores the
 * settings before calling the virtual Initialize. As a result, overrides run before their own
 * class's constructor body, and they must call base.Initialize to get the flags.
 */
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Interfaces;
using ValdeZa.SpeechExec.DPM.Resources;
using System.Runtime.Remoting;
using System.Windows;
using PIA.DpmCtrlLib;
using SpExec.Core.UI;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4.Configuration
{
    public abstract class BaseConfigPageVM : ObservableObject, IDpm4ConfigurationPage
    {
        #region constructor
        
        public BaseConfigPageVM(DeviceSettings deviceSettings)
        {
            DeviceSettings = deviceSettings;

            Initialize();
        }

        #endregion

        #region initialize

        protected virtual void Initialize()
        {
            Trace.LogEnter(nameof(BaseConfigPageVM), nameof(Initialize));

            dpmDeviceType deviceType = DeviceSettings.DeviceType;
            IsDpm8500 = deviceType == dpmDeviceType.dpmDevice8500;
            IsDpm6000 = deviceType == dpmDeviceType.eDPM6000;
            // The 7x00 flag covers both the 7200 and 7700 types. For any other device type, all
            // three flags stay false.
            IsDpm7x00 = deviceType == dpmDeviceType.eDPM7200 || deviceType == dpmDeviceType.eDPM7700;
        }

        #endregion

        #region interface IWizardPageVM

        public abstract string Title { get; }
        public abstract bool IsValid { get; }
        public abstract int HelpID { get; }

        #endregion

        #region properties

        [NotNotifyProperty]
        public DeviceSettings DeviceSettings { get; private set; }

        public bool IsDpm8500 { get; private set; }
        public bool IsDpm6000 { get; private set; }
        public bool IsDpm7x00 { get; private set; }
        /// <summary>
        /// True when either the 6000 flag or the 7x00 flag is set.
        /// </summary>
        public bool IsDpm6000or7x00 => IsDpm6000 || IsDpm7x00;

        #endregion
    }
}
