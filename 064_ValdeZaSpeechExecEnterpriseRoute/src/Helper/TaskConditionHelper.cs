/*
 * Builds the set of columns that a routing rule condition can filter on, and turns conditions into
 * filter strings and display text. GetFilterableGridColumns reads the dictation property
 * configuration. It adds four fixed router columns, then one column for each configured property
 * that is not in the hidden list. The result is cached until NewDictPropConfigFileApplied is set
 * true again. ValidateConditions and the GetConditionText overloads look up each condition's
 * column in that collection to get its data type, then pass an AND filter to
 * GridFilterStringFactory. Date values are stored as base64 text of a binary-serialized object:
 * ToBase64 writes it, and FromBase64 reads it back through a binder that limits the accepted
 * types.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms.Datasets;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon;
using ValdeZa.SpeechExec.UICommon.Filtering;
using ValdeZa.SpeechExec.UICommon.UIHelper;

using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Settings;


namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper
{
    #region TaskConditionHelper
    internal sealed class TaskConditionHelper
    {
        /// <summary>
        /// Path of the configuration that was last used to build the cached columns; it is written
        /// when a rebuild starts.
        /// </summary>
        private static string m_dictPropConfigFile = string.Empty;
        /// <summary>
        /// Starts true, so the first GetFilterableGridColumns call builds the columns. The build
        /// clears it, and setting it true again through NewDictPropConfigFileApplied forces the
        /// next call to reload the configuration.
        /// </summary>
        private static bool m_newDictPropConfigFileApplied = true;

        /// <summary>
        /// Cached result returned while the flag is false; it is null until the first build.
        /// </summary>
        private static GridColumnCollection m_selectableGridColumns;

        /// <summary>
        /// Property identifiers that never become filterable columns. The static constructor fills
        /// it once and nothing in this class changes it afterwards.
        /// </summary>
        private static List<string> m_collAlwaysHiddenColumnIDs = new List<string>();

        /// <summary>
        /// Runs once before the first use of the class, so the hidden list is filled exactly once
        /// and holds no duplicates.
        /// </summary>
        static TaskConditionHelper()
        {
            Initialize();
        }

        private static void Initialize()
        {
            m_collAlwaysHiddenColumnIDs.Add("DictationPosition");
            m_collAlwaysHiddenColumnIDs.Add("TranscriptionPosition");
            m_collAlwaysHiddenColumnIDs.Add("DPMKeywordContent1");
            m_collAlwaysHiddenColumnIDs.Add("DPMKeywordContent2");
            m_collAlwaysHiddenColumnIDs.Add("DPMKeywordContent3");
            m_collAlwaysHiddenColumnIDs.Add("DPMKeywordContent4");
            m_collAlwaysHiddenColumnIDs.Add("DPMKeywordContent5");
            m_collAlwaysHiddenColumnIDs.Add("DictationHistory");

            //custom columns
            m_collAlwaysHiddenColumnIDs.Add("Delivery");
            m_collAlwaysHiddenColumnIDs.Add("SRInformation");
            m_collAlwaysHiddenColumnIDs.Add("AuthorDocumentFilePosition");
            m_collAlwaysHiddenColumnIDs.Add("TransDocumentFilePosition");
            m_collAlwaysHiddenColumnIDs.Add("RecognitionPosition");
            m_collAlwaysHiddenColumnIDs.Add("CorrectionPosition");
        }

        /// <summary>
        /// Set the Enum Values
        /// </summary>
        /// <param name="gridColumn"></param>
        /// <param name="dictPropInfo"></param>
        private static void SetGridColumnEnumInformation(GridColumn gridColumn, IDictationPropertyInformation dictPropInfo)
        {
            Trace.LogEnter("TaskConditionHelper", "SetGridColumnEnumInformation");
            // Maps the property's basic type to a grid data type. For example, INTEGER becomes
            // INTEGER, and DATE and DATETIME keep their kind.
            switch (dictPropInfo.Type)
            {
                case enBasicTypes.INTEGER:
                    gridColumn.Datatype = enGridColumnDataTypes.INTEGER;
                    break;

                case enBasicTypes.DATETIME:
                    gridColumn.Datatype = enGridColumnDataTypes.DATETIME;
                    break;

                case enBasicTypes.DATE:
                    gridColumn.Datatype = enGridColumnDataTypes.DATE;
                    break;

                case enBasicTypes.BOOL:
                    gridColumn.Datatype = enGridColumnDataTypes.BOOLEAN;
                    gridColumn.EnumValues = EnumHelper.YesNoEnumValues;
                    // Returning here skips the enum loop below, so a boolean column always keeps
                    // the yes/no values, even if the property defines its own enum values.
                    return;  // boolean user properties are handled as ENUM

                // Every other basic type, strings included, is filtered as text.
                default: //any other not supported type
                    gridColumn.Datatype = enGridColumnDataTypes.STRING;
                    break;
            }

            // Enum values are copied only when the property defines them; otherwise EnumValues
            // stays as the GridColumn constructor left it.
            if (dictPropInfo.EnumValues != null)
            {
                EnumValueCollection enumValueCollection = new EnumValueCollection();
                foreach (IEnumDescription enumDescription in dictPropInfo.EnumValues)
                {
                    enumValueCollection.Add(new EnumValue(enumDescription.Value, enumDescription.Identifier));
                }
                gridColumn.EnumValues = enumValueCollection;
            }
        }

        /// <summary>
        /// Public entry point that always uses the configured path from AppSettings.
        /// </summary>
        internal static GridColumnCollection GetFilterableGridColumns()
        {
            Trace.LogEnter("TaskConditionHelper", "GridColumnCollection");
            return GetFilterableGridColumns(AppSettings.DictPropConfigXmlPath);
        }

        private static GridColumnCollection GetFilterableGridColumns(string dictPropConfigFile)
        {
            Trace.LogEnter("TaskConditionHelper", "GetFilterableGridColumns");
            // While the cache is valid, it is returned without reading any file, even if a
            // different path is passed.
            if (!m_newDictPropConfigFileApplied)
                return m_selectableGridColumns;

            m_dictPropConfigFile = dictPropConfigFile;

            IDictationPropertyInformation[] columnsDesc = null;

            // A new collection replaces the old one, so callers that hold the previous reference
            // keep the previous columns.
            m_selectableGridColumns = new GridColumnCollection();

            DictationPropertyControl dictationPropertyControl = new DictationPropertyControl(); // dictionary control to execute dictation property information requests

            IDictationPropertyConfiguration configControl = null;

            // The control must be initialized with the file before it can hand out its
            // configuration object through the ref parameter.
            dictationPropertyControl.Initialize(dictPropConfigFile, false);
            dictationPropertyControl.GetDictationPropertyConfiguration(ref configControl); // configControl is used to collect dictation properties

            // get all default workflow properties
            configControl.GetDictationPropertyInformationForAll(ref columnsDesc, true);//all columns - but unsorted

            // Shares the same property control with ConditionHelper, so both work from the
            // configuration loaded here.
            ConditionHelper.I.Initialize(dictationPropertyControl);


            // -------------------------------------------------------------------
            GridColumn gridColumn;
            // The four fixed router columns always come first, in this order, ahead of the
            // configured properties.
            gridColumn = new GridColumn("Router_DictationFileName", RouterStrings.CorePropFileName);
            gridColumn.Datatype = enGridColumnDataTypes.STRING;
            m_selectableGridColumns.Add(gridColumn);

            // -------------------------------------------------------------------
            gridColumn = new GridColumn("Router_MediaType", RouterStrings.CorePropMediaType);
            gridColumn.Datatype = enGridColumnDataTypes.INTEGER;

            EnumValueCollection enumValueCollectionMediaType = new EnumValueCollection();
            // Adds one entry per MediaExtension member, using its integer value and its member
            // name as text.
            foreach (MediaExtension mediaExtension in Enum.GetValues(typeof(MediaExtension)))
            {
                enumValueCollectionMediaType.Add(new EnumValue((int)mediaExtension, mediaExtension.ToString()));
            }
            gridColumn.EnumValues = enumValueCollectionMediaType;

            m_selectableGridColumns.Add(gridColumn);

            // -------------------------------------------------------------------
            gridColumn = new GridColumn("Router_HasSpecialInstruction", RouterStrings.CorePropHasSpecIntr);
            gridColumn.Datatype = enGridColumnDataTypes.BOOLEAN;
            gridColumn.EnumValues = EnumHelper.YesNoEnumValues;

            m_selectableGridColumns.Add(gridColumn);

            // -------------------------------------------------------------------
            gridColumn = new GridColumn("Router_DictationLength", RouterStrings.CorePropDictLengthSeconds);
            gridColumn.Datatype = enGridColumnDataTypes.INTEGER;

            m_selectableGridColumns.Add(gridColumn);
            //-------------------------------------------------------------------

            foreach (IDictationPropertyInformation dictObjectPropertyInfo in columnsDesc)
            {
                // Hidden identifiers are skipped; every other configured property becomes a column
                // in the order the configuration returns it.
                if (m_collAlwaysHiddenColumnIDs.Contains(dictObjectPropertyInfo.PropertyIdentifier))
                    continue;

                string propID = dictObjectPropertyInfo.PropertyIdentifier;
                gridColumn = new GridColumn(propID, dictObjectPropertyInfo.DisplayName);
                SetGridColumnEnumInformation(gridColumn, dictObjectPropertyInfo);
                m_selectableGridColumns.Add(gridColumn);
            }

            // Cleared only after the build has finished. If an exception is thrown earlier, the
            // flag stays true and the next call tries again.
            m_newDictPropConfigFileApplied = false;

            return m_selectableGridColumns;
        }

        /// <summary>
        /// Returns the localized version (without the prefix) of the entered control operator
        /// </summary>
        internal static string GetConditionOperatorLocalizedText(ConditionOperator op)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionOperatorLocalizedText");
            // The operator's enum member name is the lookup key for the localized text.
            return FilteringHelper.getOperatorStringLocalized(op.ToString());
        }

        /// <summary>
        /// Returns the localized version for items of type DateTime (without the prefix) of the entered control operator
        /// </summary>
        internal static string GetConditionOperatorLocalizedText(ConditionOperator op, enGridColumnDataTypes dataType)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionOperatorLocalizedText");
            // Date columns use a separate key set. For example, EQUALS is looked up as
            // "DATETIME_EQUALS".
            if (dataType == enGridColumnDataTypes.DATETIME || dataType == enGridColumnDataTypes.DATE)
            {
                return FilteringHelper.getOperatorStringLocalized("DATETIME_" + op.ToString());
            }
            else
            {
                return FilteringHelper.getOperatorStringLocalized(op.ToString());
            }
        }

        /// <summary>
        /// Joins every non-date condition with AND and returns the filter string built by the
        /// factory. The factory appends errors to collErrors; the empty-value warning is added at
        /// most once.
        /// </summary>
        internal static string ValidateConditions(Condition[] conditions, GridColumnCollection selectableColumns, ref StringCollection collErrors, ref List<string> collWarnings)
        { // all conditions need to fullfil AND filter. For other condition combinatoins conditions need to be put into subgroups.
            Trace.LogEnter("TaskConditionHelper", "ValidateConditions");

            List<GridFilterItem> gridFilterItems = new List<GridFilterItem>();

            foreach (Condition condition in conditions)
            {
                // Date conditions are left out of the filter entirely. The lookup expects every
                // condition's property ID to exist in selectableColumns.
                if (selectableColumns[condition.DictationPropertyId].Datatype == enGridColumnDataTypes.DATETIME || selectableColumns[condition.DictationPropertyId].Datatype == enGridColumnDataTypes.DATE)
                    continue;

                // Because of the "as string" cast, any value that is not a non-empty string
                // triggers the warning. The Contains check keeps the warning from being added
                // twice.
                if (string.IsNullOrEmpty(condition.Value as string) && !collWarnings.Contains(RouterStrings.WarningACriteriaValueIsEmpty))
                {
                    collWarnings.Add(RouterStrings.WarningACriteriaValueIsEmpty);
                }

                FilterOperatorEnum filterOperator = GetOperator(condition.Operator);

                // The condition value is converted to text first, so a RelativeDateTime would
                // become its readable description.
                GridFilterItem gridFilterItem = new GridFilterItem(condition.DictationPropertyId, "", filterOperator, GetConditionValueText(condition.Value));
                gridFilterItem.Datatype = selectableColumns[condition.DictationPropertyId].Datatype;

                gridFilterItems.Add(gridFilterItem);
            }
            // A throwaway filter with a new GUID on every call; only the string it produces is
            // used.
            GridFilter gridFilter = new GridFilter(FilterLogicalOperatorEnum.AND, gridFilterItems.ToArray(), "DummyFilter", Guid.NewGuid().ToString());

            return GridFilterStringFactory.createGridFilterString(gridFilter, selectableColumns, ref collErrors);
        }

        /// <summary>
        /// Map Condition Operator to Filter Operator
        /// </summary>
        internal static FilterOperatorEnum GetOperator(ConditionOperator condOperator)
        {
            // Matches operators by enum member name. A ConditionOperator whose name has no
            // FilterOperatorEnum member of the same name maps to UNKNOWN.
            FilterOperatorEnum filterOperator = FilterOperatorEnum.UNKNOWN;
            foreach (FilterOperatorEnum op in Enum.GetValues(typeof(FilterOperatorEnum)))
            {
                if (op.ToString() == condOperator.ToString())
                {
                    filterOperator = op;
                    break;
                }
            }
            return filterOperator;
        }

        internal static string GetConditionText(Condition condition, GridColumnCollection selectableColumns)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionText");
            FilterOperatorEnum filterOperator = GetOperator(condition.Operator);

            // String values go through the localized filter-string overload. Other values, such as
            // RelativeDateTime, go through the overload that joins column text, operator and value
            // text.
            if (condition.Value is string)
            {
                return GetConditionText(condition.DictationPropertyId, filterOperator, GetConditionValueText(condition.Value), selectableColumns);
            }
            else
            {
                return GetConditionText(condition.DictationPropertyId, filterOperator, condition.Value, selectableColumns);
            }
        }

        internal static string GetConditionText(DSROUTING.CRIRow row, GridColumnCollection selectableColumns)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionText");
            // For date columns the real value is the base64 object in CRI_OBJECT_VALUE. If it is
            // empty or cannot be decoded, the plain CRI_VALUE text is shown instead.
            if (selectableColumns[row.CRI_PROPERTY_ID].Datatype == enGridColumnDataTypes.DATETIME || selectableColumns[row.CRI_PROPERTY_ID].Datatype == enGridColumnDataTypes.DATE) // DateTime objects are serialized
            {
                ICloneable innerRelDateTime = FromBase64(row.CRI_OBJECT_VALUE);
                if (innerRelDateTime != null)
                {
                    // The stored operator number is cast directly to FilterOperatorEnum, so the
                    // row holds filter operator values, not ConditionOperator values.
                    return (GetConditionText(row.CRI_PROPERTY_ID, (FilterOperatorEnum)row.CRI_OPERATOR, innerRelDateTime, selectableColumns));
                }
            }
            return (GetConditionText(row.CRI_PROPERTY_ID, (FilterOperatorEnum)row.CRI_OPERATOR, row.CRI_VALUE, selectableColumns));
        }

        internal static string GetConditionText(string propID, FilterOperatorEnum filterOperator, ICloneable obj, GridColumnCollection selectableColumns)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionText");
            // Joins column caption, padded operator and value text. For example, a caption
            // "Length", EQUALS and the value 5 give "Length = 5".
            return selectableColumns[propID].Text + GetOperatorText(obj, filterOperator) + GetConditionValueText(obj);
        }

        internal static string GetConditionText(string propID, FilterOperatorEnum filterOperator, string value, GridColumnCollection selectableColumns)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionText");

            GridFilterItem[] gridFilterItems = new GridFilterItem[1];
            gridFilterItems[0] = new GridFilterItem(propID, "", filterOperator, value);
            gridFilterItems[0].Datatype = selectableColumns[propID].Datatype;
            GridFilter gridFilter = new GridFilter(FilterLogicalOperatorEnum.AND, gridFilterItems, "DummyFilter", Guid.NewGuid().ToString());

            // This static factory flag is set before every display string and is never reset here,
            // so it stays set for later factory calls.
            GridFilterStringFactory.IsNeededForWFM = true;

            return GridFilterStringFactory.createGridFilterLocalizedDisplayedString(gridFilter, selectableColumns);
        }

        internal static string GetConditionValueText(ICloneable value)
        {
            Trace.LogEnter("TaskConditionHelper", "GetConditionValueText");
            // A Specific relative date reads as the interval, the localized time type and a
            // postfix, for example "3", the type's text, then the postfix. Other relative dates
            // show only their localized type name.
            if (value is RelativeDateTime)
            {
                RelativeDateTime condValue = value as RelativeDateTime;
                if (condValue.RelativeDateType == RelativeDateType.Specific)
                {
                    return string.Format("{0} {1} {2}", condValue.SpecificTimeInterval.Interval, RouterAdminHelper.GetEnumValueText(typeof(RelativeSpecificTimeType), condValue.SpecificTimeInterval.SpecificTimeType), RouterStrings.RelativeSpecificTimeType_PostFix);
                }
                else
                {
                    return RouterAdminHelper.GetEnumValueText(typeof(RelativeDateType), condValue.RelativeDateType);
                }
            }
            else
            {
                // Every other value uses ToString, so a null value throws here.
                return value.ToString();
            }
        }

        internal static string GetOperatorText(ICloneable value, FilterOperatorEnum filterOperator)
        {
            if (value is RelativeDateTime)
            {
                // Falls back to a single space if the resource lookup throws. A missing resource
                // gives two spaces, because the null text concatenates as empty.
                string retval = " ";
                try
                {
                    retval = " " + ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings.ResourceManager.GetString("FILTER_OPERATOR_DATETIME_" + filterOperator.ToString()) + " ";
                }
                catch { }
                return retval;
            }
            else
            {
                // Non-date values get symbolic operators; any operator not listed, UNKNOWN
                // included, becomes a single space.
                switch (filterOperator)
                {
                    case FilterOperatorEnum.LESS:
                        return " < ";

                    case FilterOperatorEnum.LESS_OR_EQUALS:
                        return " <= ";

                    case FilterOperatorEnum.EQUALS:
                        return " = ";

                    case FilterOperatorEnum.GREATER_OR_EQUALS:
                        return " >= ";

                    case FilterOperatorEnum.GREATER:
                        return " > ";

                    case FilterOperatorEnum.NOT_EQUALS:
                        return " <> ";

                    default:
                        return " ";
                }
            }
        }

        /// <summary>
        /// True only for the two date types, which are the ones whose condition values are stored
        /// as serialized objects.
        /// </summary>
        internal static bool CanHaveObjectValue(enGridColumnDataTypes propType)
        {
            Trace.LogEnter("TaskConditionHelper", "HasObjectValue");
            return ((propType == enGridColumnDataTypes.DATETIME) || (propType == enGridColumnDataTypes.DATE));
        }

        internal static string ToBase64(ICloneable obj)
        {
            Trace.LogEnter("TaskConditionHelper", "toBase64");
            // Serializes the object to memory and returns its base64 text, which FromBase64 reads
            // back. An object that cannot be serialized makes Serialize throw.
            BinaryFormatter formatter = new BinaryFormatter(); MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, obj);
            stream.Flush();
            return Convert.ToBase64String(stream.ToArray());
        }

        internal static ICloneable FromBase64(string s64)
        {
            Trace.LogEnter("TaskConditionHelper", "fromBase64", "{0}", s64);
            try
            {
                // Empty or whitespace input means that no object value is stored.
                if (string.IsNullOrWhiteSpace(s64))
                    return null;

                BinaryFormatter formatter = new BinaryFormatter();
                // The binder must be set before Deserialize, so that every type named in the
                // stream passes through BindToType.
                formatter.Binder = new ConditionValueBinder();
                MemoryStream stream1 = new MemoryStream(Convert.FromBase64String(s64));

                // A result that is not ICloneable throws here and is caught below.
                return (ICloneable)formatter.Deserialize(stream1);
            }
            catch
            {
                // Bad base64, a rejected type and a failed cast all return null. GetConditionText
                // treats null as "fall back to the text value".
                return null;
            }
        }

        /// <summary>
        /// Setting this to true makes the next GetFilterableGridColumns call reload the
        /// configuration file.
        /// </summary>
        internal static bool NewDictPropConfigFileApplied
        {
            get { return TaskConditionHelper.m_newDictPropConfigFileApplied; }
            set { TaskConditionHelper.m_newDictPropConfigFileApplied = value; }
        }

        /// <summary>
        /// Restricts deserialized condition values to the router's own types and simple value types
        /// </summary>
        private sealed class ConditionValueBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the assembly-qualified name without throwing. An unresolved or
                // disallowed type raises SerializationException, which FromBase64 turns into null.
                Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Type not allowed in condition value: " + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by their innermost element type. For example, int[][] is
                // checked as int.
                while (type.IsArray)
                    type = type.GetElementType();

                // Any type from the assembly that defines RelativeDateTime is accepted.
                if (type.Assembly == typeof(RelativeDateTime).Assembly)
                    return true;

                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(Guid))
                    return true;

                // List<T> is accepted only if T itself passes, checked recursively. For example,
                // List<string> passes, but List<object> fails because object matches no rule.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    foreach (Type argument in type.GetGenericArguments())
                    {
                        if (!IsAllowed(argument))
                            return false;
                    }
                    return true;
                }

                return false;
            }
        }
    }
    #endregion TaskConditionHelper

}
