/*
 * Base for device configuration editors whose column layout depends on a display mode fixed at
 * construction. The mode decides whether the last-known-value column shows and which application
 * resource supplies the GridView columns. That resource is looked up on each read of
 * EditorColumnList. Static helpers read the firmware table of the configuration data set to offer
 * firmware ids for a device type and the display name of one id.
 */
using GALNENIA.Common.Logger;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal abstract class RemoteDeviceManagerEditorConfigurationBase : EditorConfigurationBase
    {

        /// <summary>
        /// Each value maps to one column resource key in EditorColumnList.
        /// </summary>
        public enum DisplayMode { EditorWithLastKnownValue, EditorWithoutLastKnownValue, DisplayWithLastKnownValue, DisplayWithoutLastKnownValue, DisplayForNewConfiguration };
        /// <summary>
        /// Set once in the constructor, where the column visibility is also computed from it.
        /// </summary>
        internal DisplayMode CurrentDisplayMode { get; private set; }

        public RemoteDeviceManagerEditorConfigurationBase(int LFH, DisplayMode displayMode) : base(LFH)
        {
            Trace.LogEnter("RemoteDeviceManagerEditorConfigurationBase", "RemoteDeviceManagerEditorConfigurationBase", null, LFH, displayMode);
            CurrentDisplayMode = displayMode;
            // The group editor mode and the display mode without last known value hide the
            // last-known-value column; the other modes show it.
            IsLastKnownValueColumnVisible = displayMode != DisplayMode.EditorWithoutLastKnownValue
                && displayMode != DisplayMode.DisplayWithoutLastKnownValue;
        }

        #region Columns

        public override bool IsLastKnownValueColumnVisible { get; }

        /// <summary>
        /// Not cached: every read repeats the trace and the resource lookup.
        /// </summary>
        public override GridViewColumnCollection EditorColumnList
        {
            get
            {
                Trace.LogEnter("RemoteDeviceManagerEditorConfigurationBase", "EditorColumnList", null, CurrentDisplayMode);
                string key;
                // Example: EditorWithoutLastKnownValue uses the "GroupEditorColumns" resource.
                switch (CurrentDisplayMode)
                {
                    case DisplayMode.EditorWithLastKnownValue:
                        key = "DeviceEditorColumns";
                        break;
                    case DisplayMode.EditorWithoutLastKnownValue:
                        key = "GroupEditorColumns";
                        break;
                    case DisplayMode.DisplayWithLastKnownValue:
                        key = "ConfigurationWithLastKnownValueDisplayModeColumns";
                        break;
                    case DisplayMode.DisplayWithoutLastKnownValue:
                        key = "ConfigurationWithoutLastKnownValueDisplayModeColumns";
                        break;
                    case DisplayMode.DisplayForNewConfiguration:
                        key = "NewConfigurationDisplayModeColumns";
                        break;
                    default:
                        throw new InvalidOperationException(string.Format("INTERNAL ERROR: unknown display mode {0}", CurrentDisplayMode));
                }
                // FindResource throws when the key is missing; the as cast gives null if the
                // resource is not a GridViewColumnCollection.
                GridViewColumnCollection columns = Application.Current.FindResource(key) as GridViewColumnCollection;
                return columns;
            }
        }

        #endregion

        #region Firmware

        /// <summary>
        /// Returns a deferred query: the table is read when the result is enumerated, newest
        /// version first.
        /// </summary>
        protected static IEnumerable<int> GetFirmwareIdList(FirmwareFileDeviceType deviceType)
        {
            var idList =
                from firmware in ConfigurationManager.ConfigDS.FirmwareWithFile.AsEnumerable()
                where firmware.Type == deviceType
                orderby firmware.Version descending
                select firmware.Id;
            return idList;
        }

        /// <summary>
        /// Single throws if no firmware row, or more than one, has this id.
        /// </summary>
        protected static string GetFirmwareDisplayText(int firmwareId)
        {
            var firmwareData =
                from firmware in ConfigurationManager.ConfigDS.FirmwareWithFile.AsEnumerable()
                where firmware.Id == firmwareId
                select firmware.OriginalName;
            string text = firmwareData.Single();
            return text;
        }

        #endregion

    }
}
