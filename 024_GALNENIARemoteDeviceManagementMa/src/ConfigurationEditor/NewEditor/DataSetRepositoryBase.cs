/*
 * Wraps up to three data rows of one configuration (a group row, a device row and a
 * last-known-value row) and reads and writes single settings by property name. Each access maps
 * the property name to a column through the subclass, then converts the cell through the enum map,
 * the encrypted-column list or a type rule. A non-null cell in the device row marks a setting as
 * locked, and SaveField keeps that rule by writing DBNull for unlocked settings. Static helpers
 * sync and read child rows reached through named data relations. The nested Factory picks the
 * concrete subclass from the LFH value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GALNENIA.RemoteDeviceManagement.Common;
using GALNENIA.RemoteDeviceManagement.Common.Device;
using System.Linq;
using GALNENIA.ConfigurationEditor.Configuration;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor
{
    abstract class DataSetRepositoryBase
    {
        /// <summary>
        /// The group and last-known-value rows may be null, which IsLockedInGroup and
        /// HasLastKnownValue handle; the device row is used without a null check.
        /// </summary>
        protected DataSetRepositoryBase(DataRow groupConfigurationRow, DataRow deviceConfigurationRow, DataRow lastKnownValueRow)
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(DataSetRepositoryBase), nameof(DataSetRepositoryBase));
            this.GroupConfigurationRow = groupConfigurationRow;
            this.DeviceConfigurationRow = deviceConfigurationRow;
            this.LastKnownValueRow = lastKnownValueRow;
        }

        #region Factory

        internal class Factory
        {
            /// <summary>
            /// The first three device checks share one repository class and the next three share
            /// another; any other LFH value throws NotSupportedException.
            /// </summary>
            internal static IConfigurationRepository Create(int LFH, DataRow groupConfigurationRow, DataRow deviceConfigurationRow, DataRow lastKnownValueRow)
            {
                if (DeviceInfo.IsSpeechMikePremiumII(LFH) ||
                    DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechMikeAir ||
                    DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechOne)
                {
                    return new SpeechMikePremiumDataSetRepository(groupConfigurationRow, deviceConfigurationRow, lastKnownValueRow);
                }
                else if (DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirOS ||
                         DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirAndroid ||
                         DeviceInfo.GetDeviceType(LFH) == DeviceType.SpeechAirIOS)
                {
                    return new SpeechAirPDRDataSetRepository(groupConfigurationRow, deviceConfigurationRow, lastKnownValueRow);
                }
                else
                {
                    throw new NotSupportedException(string.Format("INTERNAL ERROR: not supported device type {0}", LFH));
                }
            }
        }
        #endregion

        #region Internal class - ChildRelationDescription

        /// <summary>
        /// Pairs a data relation name with the child column that holds the value; both are fixed
        /// after construction.
        /// </summary>
        protected class ChildRelationDescription
        {
            public ChildRelationDescription(string relationName, string valueIdColumnName)
            {
                this.RelationName = relationName;
                this.ValueIdColumnName = valueIdColumnName;
            }

            public string RelationName { get; private set; }
            public string ValueIdColumnName { get; private set; }
        }

        #endregion

        #region Methods - for subclass

        /// <summary>
        /// Keyed by property name rather than column name, so an entry takes priority over the
        /// encrypted and uint handling in LoadField.
        /// </summary>
        protected abstract IDictionary<string, System.Type> EnumTypeMap { get; }
        /// <summary>
        /// lastKnownValue selects the column naming of the last-known-value row, which can differ
        /// from that of the configuration rows.
        /// </summary>
        protected abstract string MapPropertyNameToColumnName(string propertyName, bool lastKnownValue = false);

        protected abstract IEnumerable<string> EncryptedTextColumnNames { get; }

        /// <summary>
        /// The checks run in a fixed order and the first match wins: enum map, then encrypted
        /// column, then uint, then a direct Field read. Example: a property mapped to an enum type
        /// whose cell holds 2 comes back as that enum's member with value 2.
        /// </summary>
        protected virtual DATATYPE LoadField<DATATYPE>(DataRow row, string propertyName)
        {
            var columnName = this.MapPropertyNameToColumnName(propertyName);

            Type enumType = null;

            if (this.EnumTypeMap?.TryGetValue(propertyName, out enumType) ?? false)
            {
                // convert from id to enum
                return (DATATYPE)Enum.ToObject(enumType, row.Field<int>(columnName));
            }

            // Encrypted cells are stored as byte arrays and come back as the decrypted string, so
            // DATATYPE must be string for such columns.
            if (this.EncryptedTextColumnNames?.Contains(columnName) == true)
            {
                // decrypt
                return (DATATYPE)(object)PRDM2Config.DecryptString(row.Field<byte[]>(columnName));
            }

            // uint values are kept in int columns; a negative stored value makes
            // Convert.ChangeType throw OverflowException.
            if (typeof(DATATYPE) == typeof(uint))
            {
                return (DATATYPE)Convert.ChangeType(row.Field<int>(columnName), typeof(DATATYPE));
            }

            // A DBNull cell read as a non-nullable value type throws InvalidCastException, so
            // unlocked cells need a nullable DATATYPE or a prior LoadLocked check.
            return row.Field<DATATYPE>(columnName);
        }

        /// <summary>
        /// A group locks a property by holding a non-null value in its column; without a group row,
        /// nothing is locked by a group.
        /// </summary>
        public virtual bool IsLockedInGroup(string propertyName)
        {
            if (this.GroupConfigurationRow == null)
            {
                return false;
            }

            var columnName = this.MapPropertyNameToColumnName(propertyName);
            return !this.GroupConfigurationRow.IsNull(columnName);
        }

        /// <summary>
        /// True when the device row holds a value in the column, the same mark that SaveField sets
        /// for a locked setting and clears for an unlocked one.
        /// </summary>
        public virtual bool LoadLocked(string propertyName)
        {
            var columnName = this.MapPropertyNameToColumnName(propertyName);

            return !this.DeviceConfigurationRow.IsNull(columnName);
        }

        public DATATYPE LoadGroupConfigValue<DATATYPE>(string propertyName)
        {
             return this.LoadField<DATATYPE>(this.GroupConfigurationRow, propertyName);
        }

        public DATATYPE LoadValue<DATATYPE>(string propertyName)
        {
            return this.LoadField<DATATYPE>(this.DeviceConfigurationRow, propertyName);
        }
        public bool HasLastKnownValue(string propertyName)
        {
            if (this.LastKnownValueRow == null)
            {
                return false;
            }

            // Uses the last-known-value column naming.
            var columnName = this.MapPropertyNameToColumnName(propertyName, true);
            return !this.LastKnownValueRow.IsNull(columnName);
        }

        public DATATYPE LoadLastKnownValue<DATATYPE>(string propertyName)
        {
            var columnName = this.MapPropertyNameToColumnName(propertyName, true);
            return this.LoadField<DATATYPE>(this.LastKnownValueRow, columnName);
        }

        /// <summary>
        /// Only locked settings keep a value. For example, SaveField("X", false, 5) stores DBNull,
        /// and LoadLocked("X") then returns false. Encrypted columns take the value as a string and
        /// store the encrypted bytes.
        /// </summary>
        public virtual void SaveField<DATATYPE>(string propertyName, bool locked, DATATYPE value)
        {
            var columnName = this.MapPropertyNameToColumnName(propertyName);

            if (locked)
            {
                if (this.EncryptedTextColumnNames?.Contains(columnName) == true)
                {
                    // encrypt
                    byte[] encryptedValue = PRDM2Config.EncryptString(value as string);

                    this.DeviceConfigurationRow.SetField(columnName, encryptedValue);
                }
                else
                {
                    this.DeviceConfigurationRow.SetField(columnName, value);
                }
            }
            else
            {
                // only unset value - do not delete the row here!
                this.DeviceConfigurationRow[columnName] = DBNull.Value;
            }
        }

        /// <summary>
        /// Brings the child rows of the relation in line with newValueList by difference and leaves
        /// matching rows untouched. Example: children holding 1, 2 and 3 with a new list of 2 and 4
        /// delete the rows for 1 and 3 and add one for 4. A null list counts as empty and deletes
        /// every child row; a value listed twice and not yet present is added twice.
        /// </summary>
        protected static void SaveRelatedList<TYPE>(DataRow row, string relationName, TYPE[] newValueList, Func<DataRow, TYPE> convertRowToValue, Action<DataRow, TYPE> setValueInRow, IEqualityComparer<TYPE> valueComparer)
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(DataSetRepositoryBase), nameof(SaveRelatedList), null, new object[] { typeof(TYPE), relationName });

            DataRelation relation = row.Table.ChildRelations[relationName];

            if (newValueList == null)
            {
                newValueList = new TYPE[] { };
            }

            // get current child rows
            var childRows = row.GetChildRows(relation);

            // make values from current child rows
            TYPE[] currentValueList = childRows.Select(r => convertRowToValue.Invoke(r)).ToArray();

            // get values that has to be removed from child rows
            TYPE[] valueListToRemove = currentValueList.Where(id => !newValueList.Contains(id, valueComparer)).ToArray();

            // get values that is not yet presend in child rows
            TYPE[] valueListToAdd = newValueList.Where(id => !currentValueList.Contains(id, valueComparer)).ToArray();

            // remove rows from child rows
            foreach (DataRow childRow in childRows)
            {
                if (valueListToRemove.Contains(convertRowToValue.Invoke(childRow), valueComparer))
                {
                    // DataRow.Delete removes rows that were only added and marks the others as
                    // deleted until changes are accepted.
                    childRow.Delete();
                }
            }

            // add rows to child rows
            foreach (TYPE value in valueListToAdd)
            {
                DataRow newChildRow = relation.ChildTable.NewRow();
                // The relation must have exactly one child column, or Single throws. That column
                // receives the parent's int Id, so the parent row needs an Id value before this
                // runs.
                newChildRow.SetField<int>(relation.ChildColumns.Single(), row.Field<int>("Id"));
                setValueInRow.Invoke(newChildRow, value);
                relation.ChildTable.Rows.Add(newChildRow);
            }
        }

        /// <summary>
        /// A null parent row yields null rather than an empty array, so callers can tell a missing
        /// row from a row without children.
        /// </summary>
        protected static TYPE[] LoadRelatedList<TYPE>(DataRow row, string relationName, Func<DataRow, TYPE> convertRowToValue)
        {
            GALNENIA.Common.Logger.Trace.LogEnter(nameof(DataSetRepositoryBase), nameof(LoadRelatedList), null, new object[] { typeof(TYPE), relationName });

            if (row == null)
            {
                return null;
            }
            else
            {
                return row.GetChildRows(relationName).Select(r => convertRowToValue.Invoke(r)).ToArray();
            }
        }
        #endregion

        protected DataRow DeviceConfigurationRow { get; private set; }
        /// <summary>
        /// May be null when no group applies.
        /// </summary>
        protected DataRow GroupConfigurationRow { get; private set; }

        /// <summary>
        /// May be null when no last-known-value row is given.
        /// </summary>
        protected DataRow LastKnownValueRow { get; private set; }
    }
}
