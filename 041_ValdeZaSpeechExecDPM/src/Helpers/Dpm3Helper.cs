/*
 * Decides which device types count as DPM3 and loads, per device type, the XML tables that drive
 * control visibility and enabled state. Membership is a fixed list. The overloads taking the
 * control library's dpmDeviceType cast it to enDpmDeviceType and reuse the same checks and
 * loaders. Each loader reads a string resource named after the enum member, parses it as XML into
 * a DataSet, and keys its first table on the Name column so DPMControlVisibilityLoader can find
 * rows by control name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.DPM.Enums;

namespace ValdeZa.SpeechExec.DPM.Helpers {
    public static class Dpm3Helper {
        private static readonly List<enDpmDeviceType> _Dpm3Devices = new List<enDpmDeviceType>() {
            enDpmDeviceType.DPM3_9370,
            enDpmDeviceType.DPM3_9500,
            enDpmDeviceType.DPM3_9520,
            enDpmDeviceType.DPM3_955,
            enDpmDeviceType.DPM3_9600,
            enDpmDeviceType.DPM3_9620,
            enDpmDeviceType.DPM3_9380,
            enDpmDeviceType.DPM3_9390,
            enDpmDeviceType.DPM3_9375_SemiPro,

        };

        /// <summary>
        /// These are the column names of the control-state tables. Only Name is read here; the
        /// loader reads IsVisible and IsEnabled by literal string.
        /// </summary>
        public const string XML_ATTR_CTRL_NAME = "Name";
        public const string XML_ATTR_CTRL_ISVISIBLE = "IsVisible";
        public const string XML_ATTR_CTRL_ISENABLED = "IsEnabled";
        /// <summary>
        /// Returns the shared list itself, so any change made through it affects IsDpm3Device
        /// everywhere.
        /// </summary>
        public static List<enDpmDeviceType> Dpm3Devices {
            get { return _Dpm3Devices; }
        }
        public static bool IsDpm3Device(enDpmDeviceType deviceType) {
            return _Dpm3Devices.Contains(deviceType);
        }
        /// <summary>The same for the control's device type, which shares its values.</summary>
        public static bool IsDpm3Device(PIA.DpmCtrlLib.dpmDeviceType deviceType) {
            return IsDpm3Device((enDpmDeviceType)deviceType);
        }
        public static DataSet LoadDataSetForDPM3AdvSettControlsState(PIA.DpmCtrlLib.dpmDeviceType deviceType) {
            return LoadDataSetForDPM3AdvSettControlsState((enDpmDeviceType)deviceType);
        }
        public static DataSet LoadDataSetForDPM3WizardControlsState(PIA.DpmCtrlLib.dpmDeviceType deviceType) {
            return LoadDataSetForDPM3WizardControlsState((enDpmDeviceType)deviceType);
        }
        public static bool IsDpm4Device(enDpmDeviceType deviceType) {
            return deviceType.IsDpm4();
        }
        public static DataSet LoadDataSetForDPM3AdvSettControlsState(enDpmDeviceType deviceType) {
            Trace.LogEnter("DPMAdvSett", "LoadDataSetForDPM3AdvSettControlsState");
            try {
                // The resource key is the member name, for example DPM3_9500. A missing resource
                // gives null here, GetBytes then throws, and that exception is logged and
                // rethrown.
                var resObject = Properties.Resources.ResourceManager.GetObject(deviceType.ToString());
                var ds = new DataSet();
                var ms = new MemoryStream(new UnicodeEncoding().GetBytes(resObject as string));
                ds.ReadXml(ms);
                // Without this primary key, Rows.Find in DPMControlVisibilityLoader throws.
                ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns[XML_ATTR_CTRL_NAME] };
                return ds;
            } catch (Exception exc) {
                Trace.LogError(exc);
                throw exc;
            }
        }
        public static DataSet LoadDataSetForDPM3WizardControlsState(enDpmDeviceType deviceType) {
            Trace.LogEnter("DPMAdvSett", "LoadDataSetForDPM3WizardControlsState");
            try {
                // Works the same way for the wizard's controls, using the key with _Wizard
                // appended, for example DPM3_9500_Wizard.
                var resObject = Properties.Resources.ResourceManager.GetObject(deviceType.ToString()+"_Wizard");
                var ds = new DataSet();
                var ms = new MemoryStream(new UnicodeEncoding().GetBytes(resObject as string));
                ds.ReadXml(ms);
                ds.Tables[0].PrimaryKey = new DataColumn[] { ds.Tables[0].Columns[XML_ATTR_CTRL_NAME] };
                return ds;
            } catch (Exception exc) {
                Trace.LogError(exc);
                throw exc;
            }
        }
    }
}
