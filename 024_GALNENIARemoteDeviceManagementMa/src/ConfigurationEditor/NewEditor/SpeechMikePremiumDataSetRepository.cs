/*
 * Adapts the data set repository base to SpeechMike Premium rows: it tells the base which
 * properties hold enum values and how property names map to column names.
 */
using PIA.SpMikeCtrl;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.Common.Logger;
using System;
using System.Collections.Generic;
using System.Data;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    internal class SpeechMikePremiumDataSetRepository : DataSetRepositoryBase, IConfigurationRepository
    {

        #region Constructor

        public SpeechMikePremiumDataSetRepository(DataRow groupConfigurationRow, DataRow deviceConfigurationRow, DataRow lastKnownValueRow)
            : base(groupConfigurationRow, deviceConfigurationRow, lastKnownValueRow)
        {
            Trace.LogEnter("SpeechMikePremiumDataSetRepository", "SpeechMikePremiumDataSetRepository");
        }

        #endregion Constructor

        #region EnumMap

        /// <summary>
        /// Shared by all instances and filled once by the static constructor.
        /// </summary>
        private static IDictionary<string, Type> _EnumTypeMap;
        protected override IDictionary<string, Type> EnumTypeMap
        {
            get { return _EnumTypeMap; }
        }

        /// <summary>
        /// Runs once per type. Every button id from the defaults repository maps to
        /// spmConfigurationEvents, and Add throws if an id repeated a key already present.
        /// </summary>
        static SpeechMikePremiumDataSetRepository()
        {
            _EnumTypeMap = new Dictionary<string, Type>()
            {
                { "TrackballSensitivity", typeof(spmTrackballSensitivity) },
                { "BarcodeMode", typeof(spmBarcodeMode) },
                { "MotionControl", typeof(spmMotionControlConfigurationType) },
                { "VoicePromptLanguage", typeof(spmVoicePromptLanguage) }
            };
            SpeechMikePremiumDefaultsRepository.AllButtonIds.ForEach(id => _EnumTypeMap.Add(id, typeof(spmConfigurationEvents)));
        }

        /// <summary>
        /// Only Firmware is renamed: "FirmwareVersion" for the last known value row and
        /// "FirmwareId" otherwise. Other names pass through unchanged as column names.
        /// </summary>
        protected override string MapPropertyNameToColumnName(string propertyName, bool lastKnownValue = false)
        {
            if (propertyName != "Firmware")
            {
                return propertyName;
            }
            else
            {
                if (lastKnownValue)
                {
                    return "FirmwareVersion";
                }
                else
                {
                    return "FirmwareId";
                }
            }
        }

        #endregion EnumMap

        /// <summary>
        /// Returns null instead of a list of column names.
        /// </summary>
        protected override IEnumerable<string> EncryptedTextColumnNames
        {
            get { return null; }
        }

    }
}
