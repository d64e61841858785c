/*
 * Builds UI view-model dictation properties from the configured property definitions and one
 * dictation's current values. GetProperties fetches the configuration once; for each requested id
 * that is configured and whose value can be read, it builds selectable pairs with GetEnumValues
 * and a typed view model with GetDictationProperty. It then fills in the value and flags according
 * to the user role and master-data assignment, and lets SetSpecialPropertyValues adjust or replace
 * the result. At most the first six built properties are returned, in request order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using SpExec.Common.Environment;
using SpExec.Common.Utility;

namespace ValdeZa.SpeechExec.dictpropui
{
    using Property = SpExec.Property;

    public class DictationPropertySyndicate
    {
        /// <summary>
        /// Ids that are not configured, or whose value cannot be read, are logged and skipped, so
        /// the result can be shorter than the request. An unknown property type throws from
        /// GetDictationProperty, and that exception is not caught here.
        /// </summary>
        public static Property.Interface.IDictationProperty[] GetProperties(DictationPropertyControl dictPropCtrl, string[] requestedPropertyIds, IDictationProperty actDictProps, IPropertyValueFormatter formatter, Dictionary<string, MasterDataTypes> masterDataAssignments)
        {
            Trace.LogEnter("DictationPropertySyndicate", "GetProperties");
            List<Property.Interface.IDictationProperty> dictationProperties = new List<Property.Interface.IDictationProperty>();
            IDictationPropertyConfiguration dictPropConfiguration = null;
            // The configuration is read once and shared by every id in the loop.
            dictPropCtrl.GetDictationPropertyConfiguration(ref dictPropConfiguration);
            foreach (var requestedPropertyId in requestedPropertyIds)
            {
                if (!dictPropConfiguration.HasDictationProperty(requestedPropertyId))
                {
                    Trace.LogDebug(@"Property missing: {0}", requestedPropertyId);
                    continue;
                }

                object dictPropValue = null;
                IDictationPropertyInformation dictPropInfo = null;
                dictPropConfiguration.GetDictationPropertyInformation(requestedPropertyId, ref dictPropInfo);

                try
                {
                    // Only this read is guarded; a failure skips this id and the loop moves on to
                    // the next one.
                    actDictProps.GetCustomProperty(requestedPropertyId, ref dictPropValue);
                }
                catch (Exception e)
                {
                    Trace.LogError(@"Cannot get " + requestedPropertyId + " dictation property value.");
                    Trace.LogDebug(e);
                    continue;
                }

                var enumPairs = GetEnumValues(dictPropInfo);

                var dictationProperty = GetDictationProperty(dictPropInfo, enumPairs, formatter);
                dictationProperty.Value = dictPropValue;
                dictationProperty.IsReadOnly = false;
                // The role picks which definition flags apply: the author flags for Author, the
                // transcriptionist flags for every other role.
                dictationProperty.IsMandatory = ApplicationInfo.I.Role == SpExec.Common.Environment.Role.Author ? dictPropInfo.RequiredByAuthor : dictPropInfo.RequiredByTranscriptionist;
                dictationProperty.PropertyName = dictPropInfo.DisplayName;
                // A master-data assignment disables the property whatever the role allows; a null
                // dictionary means no assignments.
                if (masterDataAssignments != null && masterDataAssignments.ContainsKey(requestedPropertyId))
                {
                    dictationProperty.IsMasterDataAssigned = true;
                    dictationProperty.IsEnabled = false;
                }
                else
                {
                    dictationProperty.IsMasterDataAssigned = false;
                    dictationProperty.IsEnabled = ApplicationInfo.I.Role == SpExec.Common.Environment.Role.Author ? dictPropInfo.EditableByAuthor : dictPropInfo.EditableByTranscriptionist;
                }
                dictationProperty.IsEditableList = dictPropInfo.StringSimpleEdit == enStringEditTypes.EditableList;
                // Runs after the generic setup because it can override IsEnabled or swap the whole
                // object through ref. The object added below is whatever comes back.
                SetSpecialPropertyValues(requestedPropertyId, dictPropInfo, masterDataAssignments, ref dictationProperty);

                dictationProperties.Add(dictationProperty);
            }

            // Properties are collected first and cut afterwards, so ids skipped earlier do not
            // count toward the six.
            return dictationProperties.Take(6).ToArray();
        }

        /// <summary>
        /// Handles ids needing non-generic treatment. Any other id leaves the property unchanged.
        /// </summary>
        private static void SetSpecialPropertyValues(string actRequestedPropertyId, IDictationPropertyInformation actDictPropInfo, Dictionary<string, MasterDataTypes> masterDataAssignments, ref Property.Interface.IDictationProperty dictationProperty)
        {
            Trace.LogEnter("DictationPropertySyndicate", "SetSpecialPropertyValues", "{0}", actRequestedPropertyId);
            // These two ids are always disabled, overriding the role and master-data result set by
            // the caller.
            if (actRequestedPropertyId == "MainDocumentFileName" || actRequestedPropertyId == "Status")
            {
                dictationProperty.IsEnabled = false;
                return;
            }

            // Length properties arrive as integer milliseconds and are replaced by a string
            // property holding a rounded time span, so the value must be a boxed int for the cast.
            if (actRequestedPropertyId == "DictationLength" || actRequestedPropertyId == "SpecialInstructionsLength")
            {
                // The value is taken before the replacement, because the new object would not
                // carry it over.
                var actIntMilli = dictationProperty.Value;
                dictationProperty = new Property.UI.ViewModels.DictationProperty(actDictPropInfo.PropertyIdentifier, new Property.DataTypes.StringPropertyDataType())
                {
                    Value = DateHelper.intMillisecToTimeSpanSecondRounded((int)actIntMilli)
                                                                     .ToString(),
                    IsReadOnly = false,
                    IsMandatory = ApplicationInfo.I.Role == SpExec.Common.Environment.Role.Author ? actDictPropInfo.RequiredByAuthor : actDictPropInfo.RequiredByTranscriptionist,
                    Constraints = new List<Property.Interface.ValidationConstraint>
                    {
                        new Property.Interface.ValidationConstraint(Property.Interface.ValidationKey.MAX_LENGTH, actDictPropInfo.StringMaxLength > 0 ? actDictPropInfo.StringMaxLength : int.MaxValue)
                    },
                    PropertyName = actDictPropInfo.DisplayName,
                };
                // The new object loses the caller's flags, so the master-data and role logic is
                // applied again here.
                if (masterDataAssignments != null && masterDataAssignments.ContainsKey(actRequestedPropertyId))
                {
                    dictationProperty.IsMasterDataAssigned = true;
                    dictationProperty.IsEnabled = false;
                }
                else
                {
                    dictationProperty.IsMasterDataAssigned = false;
                    dictationProperty.IsEnabled = ApplicationInfo.I.Role == SpExec.Common.Environment.Role.Author ? actDictPropInfo.EditableByAuthor : actDictPropInfo.EditableByTranscriptionist;
                }
            }
        }

        /// <summary>
        /// Maps the definition's basic type to a view model with the matching data type and
        /// validation constraints. Value, flags and name are left for the caller.
        /// </summary>
        private static Property.Interface.IDictationProperty GetDictationProperty(IDictationPropertyInformation dictationPropertyInfo, List<Property.Interface.SelectableEnumValuePair> enumPairs, IPropertyValueFormatter formatter)
        {
            Trace.LogEnter("DictationPropertySyndicate", "GetDictationProperty");
            var id = dictationPropertyInfo.PropertyIdentifier;
            switch (dictationPropertyInfo.Type)
            {
                case enBasicTypes.BOOL:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.BoolPropertyDataType());
                case enBasicTypes.DATETIME:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.DateTimePropertyDataType());
                case enBasicTypes.DATE:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.DatePropertyDataType());
                case enBasicTypes.DIRECTORY:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.PathPropertyDataType());
                case enBasicTypes.ENUM:
                    // ENUM and MULTIENUM use the pairs from GetEnumValues as their choices.
                    return new Property.UI.ViewModels.EnumDictationProperty(id, enumPairs.ToArray());
                case enBasicTypes.FILE:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.PathPropertyDataType());
                case enBasicTypes.FLOAT:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.FloatPropertyDataType())
                    {
                        Constraints = new List<Property.Interface.ValidationConstraint>
                    {
                        new Property.Interface.ValidationConstraint(Property.Interface.ValidationKey.MIN, dictationPropertyInfo.Min),
                        new Property.Interface.ValidationConstraint(Property.Interface.ValidationKey.MAX, double.IsNaN(dictationPropertyInfo.Max) ? float.MaxValue : dictationPropertyInfo.Max)
                    },
                    };
                case enBasicTypes.INTEGER:
                    int maxInt = 0;
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.IntPropertyDataType())
                    {
                        Constraints = new List<Property.Interface.ValidationConstraint>
                    {
                        new Property.Interface.ValidationConstraint(Property.Interface.ValidationKey.MIN, dictationPropertyInfo.Min),
                        new Property.Interface.ValidationConstraint(Property.Interface.ValidationKey.MAX, int.TryParse(dictationPropertyInfo.Max.ToString(), out maxInt)
                                                                    ? dictationPropertyInfo.Max
                                                                    : int.MaxValue)
                    },
                    };
                case enBasicTypes.MULTIENUM:
                    return new Property.UI.ViewModels.MultiEnumDictationProperty(id, enumPairs.ToArray(), formatter);
                case enBasicTypes.STRING:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.StringPropertyDataType())
                    {
                        Constraints = new List<Property.Interface.ValidationConstraint>
                    {
                        new Property.Interface.ValidationConstraint(Property.Interface.ValidationKey.MAX_LENGTH, dictationPropertyInfo.StringMaxLength > 0 ? dictationPropertyInfo.StringMaxLength : int.MaxValue)
                    },
                        PreDefinedValues = enumPairs.Select(x => x.DisplayValue)
                    };
                case enBasicTypes.DOCUMENT:
                    return new Property.UI.ViewModels.DictationProperty(id, new Property.DataTypes.PathPropertyDataType());
                default:
                    // Any type not listed here ends up throwing.
                    throw new InvalidOperationException("Unknown Dictation Property Type");
            }
        }

        /// <summary>
        /// Returns an empty list when the definition has no enum values. In that case no custom
        /// strings are added either, even for an editable list.
        /// </summary>
        private static List<Property.Interface.SelectableEnumValuePair> GetEnumValues(IDictationPropertyInformation actDictPropInfo)
        {
            Trace.LogEnter("DictationPropertySyndicate", "GetEnumValues");
            List<Property.Interface.SelectableEnumValuePair> enumPairs = new List<Property.Interface.SelectableEnumValuePair>();
            if (actDictPropInfo.EnumValues != null)
            {
                int maxValue = 0;
                foreach (IEnumDescription aEnum in actDictPropInfo.EnumValues)
                {
                    enumPairs.Add(new Property.Interface.SelectableEnumValuePair(aEnum.Identifier, aEnum.Value));
                    // The next free value goes one past any larger value, for example values 0, 3,
                    // 1 give 4. A single value 0 gives 1.
                    if (maxValue <= aEnum.Value)
                    {
                        maxValue = aEnum.Value + 1;
                    }
                }

                // Only string properties edited as an editable list also get the user's saved
                // custom strings.
                if (actDictPropInfo.Type == enBasicTypes.STRING && actDictPropInfo.StringSimpleEdit == enStringEditTypes.EditableList)
                {
                    var customStrings = Common.UserSettings.UserCustomStringsController.I.GetCustomStringsByPropertyID(actDictPropInfo.PropertyIdentifier);
                    if (customStrings.Length != 0)
                    {
                        // Custom strings are numbered on from the next free value so they do not
                        // collide with configured values. For example, configured values 0, 3 and
                        // 1 make two custom strings 4 and 5.
                        foreach (var customString in customStrings)
                            enumPairs.Add(new Property.Interface.SelectableEnumValuePair(customString, maxValue++));
                    }
                }
            }
            return enumPairs;
        }
    }

}
