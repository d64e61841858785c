using GALNENIA.Common.Logger;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    /// <summary>
    /// Compares data rows by one column. Two rows that are both null in that column are never
    /// equal, yet they can share a hash code, which the interface allows.
    /// </summary>
    public class DataRowEqualityComparer<DATAROWTYPE> : IEqualityComparer<DATAROWTYPE> where DATAROWTYPE: DataRow
    {
        public DataRowEqualityComparer(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }

        public bool Equals(DATAROWTYPE x, DATAROWTYPE y)
        {
            return !(x.IsNull(ColumnName) || y.IsNull(ColumnName)) && x[ColumnName].Equals(y[ColumnName]);
        }

        public int GetHashCode(DATAROWTYPE obj)
        {
            // If the column is null, this hashes DBNull and does not throw.
            return obj[ColumnName].GetHashCode();
        }
    }

    /// <summary>
    /// Manager class for handling factory default setting of device configuration
    /// </summary>
    public static class FactoryDefaultManager
    {
        /// <summary>
        /// Get factory defaults from the configuration database for the given LFH
        /// </summary>
        /// <param name="LFH">LFH of the device</param>
        /// <param name="deviceConfigurationRow">Parent device config row for DPM or SM or Fc</param>
        public static void GetFactoryDefaultsForLFH(int LFH, out DataRow deviceConfigurationRow)
        {
            // The throw below leaves no factory default row for PDR devices, SpeechAir and unknown
            // device types.
            Trace.LogEnter("Editor", nameof(GetFactoryDefaultsForLFH));

            // Find original configuration row from database
            var configId = Globals.FactoryDefault.Configuration.First(c => c.LFH == LFH).Id;

            // Find device specific child table row
            switch (DeviceInfo.GetDeviceType(LFH))
            {
                // The child rows share the Id of the configuration row. First throws if no
                // configuration has this LFH.
                case DeviceType.DPM3:
                    // FindById returns null when there is no child row, so the out value can be
                    // null even when the main configuration row exists.
                    deviceConfigurationRow = Globals.FactoryDefault.DPMConfiguration.FindById(configId);
                    break;
                case DeviceType.DPM4:
                    deviceConfigurationRow = Globals.FactoryDefault.DPM4Configuration.FindById(configId);
                    break;
                case DeviceType.SpeechMikeII:
                case DeviceType.SpeechMikeAir:
                case DeviceType.SpeechMike3:
                case DeviceType.SpeechMikePremium:
                case DeviceType.SpeechMikePremiumAir:
                case DeviceType.SpeechOne:
                    deviceConfigurationRow = Globals.FactoryDefault.SpeechMikeConfiguration.FindById(configId);
                    break;
                case DeviceType.FootControl:
                    deviceConfigurationRow = Globals.FactoryDefault.FootControlConfiguration.FindById(configId);
                    break;
                default:
                    throw new InvalidOperationException("Invalid DeviceType");
            }
        }
    }
}
