using System;
using System.Linq;
using System.Text;
using System.Data;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.Enums;
using UICommonStrings = ValdeZa.SpeechExec.UICommon.Resources.UICommonStrings;

namespace ValdeZa.SpeechExec.UICommon
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class FilteringHelper
    {
        #region Private constants

        /// <summary>
        /// Filter operator string resource ID prefix
        /// </summary>
        private const string PREFIX_FILTER_OPERATOR = "FILTER_OPERATOR_";
        #endregion
        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        private FilteringHelper() { }
        #endregion

        #region Localization helper methods

        /// <summary>
        /// Gets localized filter operator string
        /// </summary>
        /// <param name="opName">Filter operator name</param>
        /// <returns>Localized operator string</returns>
        public static string getOperatorStringLocalized(String opName)
        {
            // The resource key is the prefix plus the operator name, e.g. "FILTER_OPERATOR_" +
            // opName; ResourceManager.GetString returns null when no such key exists.
            return UICommonStrings.ResourceManager.GetString(PREFIX_FILTER_OPERATOR + opName);
        }

        /// <summary>
        /// Gets localized filter operator string
        /// </summary>
        /// <param name="op">Filter operator enum</param>
        /// <returns>Localized operator string</returns>
        public static string getFilterOperatorStringLocalized(FilterOperatorEnum op)
        {
            return UICommonStrings.ResourceManager.GetString(getFilterOperatorStringResourceID(op));
        }

        /// <summary>
        /// Gets resource ID for the specified filter operator.
        /// </summary>
        /// <param name="op">Filter operator to get ID for</param>
        /// <returns></returns>
        private static string getFilterOperatorStringResourceID(FilterOperatorEnum op)
        {
            // Uses the enum member name, so renaming a FilterOperatorEnum member requires renaming
            // its resource key as well.
            return PREFIX_FILTER_OPERATOR + op.ToString();
        }
        
        /// <summary>
        /// Gets enGridColumnDataTypes for filtering from DataColumn
        /// </summary>
        /// <param name="dataColumn">DataColumn</param>
        /// <returns></returns>
        public static enGridColumnDataTypes getFilterDataTypeByColumnType(DataColumn dataColumn)
        {
            // Any column type other than bool, DateTime, Double or Int32, including other numeric
            // types such as Int64 or Decimal, stays UnknownType.
            enGridColumnDataTypes columnDataType = enGridColumnDataTypes.UNKNOWN;

            if (dataColumn.DataType == typeof(bool))
                columnDataType = enGridColumnDataTypes.BOOLEAN;

            else if (dataColumn.DataType == typeof(DateTime))
                columnDataType = enGridColumnDataTypes.DATETIME;

            else if (dataColumn.DataType == typeof(Double))
                columnDataType = enGridColumnDataTypes.FLOAT;

            else if (dataColumn.DataType == typeof(Int32))
                columnDataType = enGridColumnDataTypes.INTEGER;
            return columnDataType;
        }
        #endregion
    }
}
