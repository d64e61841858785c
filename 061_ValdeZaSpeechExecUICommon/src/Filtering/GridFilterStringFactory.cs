/*
 * Turns a grid filter, a list of items that each name a column, an operator, a value and a data
 * type, into one condition string: either a localized text for display or a database condition
 * whose dates are enclosed in hash marks or, for SQL Server, in single quotes. The three public
 * entry points differ only in the flags they pass to the private createGridFilterString, which
 * looks up each item's column, pre-validates the item, builds its condition by data type and joins
 * the results with the filter's logical operator. Per-item failures are collected as messages in
 * the caller's collection and the loop goes on, so the result can be partial. The public static
 * IsNeededForWFM flag is shared by all callers and only changes which operator texts the display
 * form of date items uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Property;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.UICommon.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;

namespace ValdeZa.SpeechExec.UICommon.Filtering
{
    /// <summary>
    /// Class used to convert the filter into db condition string.
    /// </summary>
    public class GridFilterStringFactory
    {
        #region - Static ReadOnly Strings -
        /// <summary>
        /// Appended after a date-only inner string so that day bounds fall exactly at midnight,
        /// e.g. the date part followed by " 00:00".
        /// </summary>
        static readonly string ZERO_HOUR_ZERO_MINUTES = " 00:00";
        /// <summary>
        /// Encloses date values when useSQLSyntax is false.
        /// </summary>
        static readonly string ENCLOSING_HASH_MARK = "#";
        /// <summary>
        /// Encloses date values when useSQLSyntax is true.
        /// </summary>
        static readonly string ENCLOSING_QUOTES = "'";
        #endregion- Static ReadOnly Strings -

        /// <summary>
        /// Create the display only filter string.
        /// </summary>
        /// <param name="filter">The filter object.</param>
        /// <returns>The created display string.</returns>
        public static String createGridFilterLocalizedDisplayedString(GridFilter filter, GridColumnCollection columns)
        {
            Trace.LogEnter("GridFilterStringFactory", "createGridFilterLocalizedDisplayedString");

            // The error collection is local and dropped after the call, so any item that fails to
            // build is simply left out of the displayed text.
            StringCollection collErrors = new StringCollection();
            // Display mode: column captions and localized operator words are used instead of
            // bracketed IDs and SQL operators.
            return createGridFilterString(true, filter, columns, ref collErrors, false);
        }

        /// <summary>
        /// Create the string with values only for actual processing.
        /// </summary>
        /// <param name="filter">The filter object.</param>
        /// <returns>The created DB string.</returns>
        public static String createGridFilterString(GridFilter filter, GridColumnCollection columns, ref StringCollection collErrorStrings)
        {
            Trace.LogEnter("GridFilterStringFactory", "createGridFilterString");

            // Database mode without SQL syntax, so date items are enclosed in '#' rather than
            // quotes.
            return createGridFilterString(false, filter, columns, ref collErrorStrings, false);
        }

        /// <summary>
        /// Create the string with SQL values only for actual processing.
        /// </summary>
        /// <param name="filter">The filter object.</param>
        /// <returns>The created DB string.</returns>
        public static String createGridFilterStringForSQLServer(GridFilter filter, GridColumnCollection columns, ref StringCollection collErrorStrings)
        {
            Trace.LogEnter("GridFilterStringFactory", "createGridFilterStringForSQLServer");

            // Same as createGridFilterString except that date values are enclosed in single
            // quotes.
            return createGridFilterString(false, filter, columns, ref collErrorStrings, true);
        }

        /// <summary>
        /// Rejects text-matching operators on non-string items by throwing ExFilterIncorrectSyntax.
        /// STRING items pass with any operator, and CONTAINS is also allowed on MULTIENUM items.
        /// Other operators on other data types pass here.
        /// </summary>
        public static void preValidateFilterItem(GridFilterItem filterItem)
        {
            Trace.LogEnter("GridFilterStringFactory", "preValidateFilterItem");

            // Every operator is allowed on strings, so there is nothing to check.
            if (filterItem.Datatype == enGridColumnDataTypes.STRING)
                return;

            // CONTAINS is excluded only for MULTIENUM because that type has its own CONTAINS
            // handling in getMultienumFilterItemDBConditionString.
            if (filterItem.Operator == FilterOperatorEnum.LIKE ||
                filterItem.Operator == FilterOperatorEnum.NOT_LIKE ||
                filterItem.Operator == FilterOperatorEnum.STARTS_WITH ||
                filterItem.Operator == FilterOperatorEnum.NOT_STARTS_WITH ||
                (filterItem.Operator == FilterOperatorEnum.CONTAINS && filterItem.Datatype != enGridColumnDataTypes.MULTIENUM) ||
                filterItem.Operator == FilterOperatorEnum.NOT_CONTAINS)
            {
                throwFilterIncorrectSyntax(filterItem.Operator);
            }
        }

        /// <summary>
        /// Picks the localized message that names the offending operator and always throws.
        /// Operators without their own message get the generic "cannot be used for this datatype"
        /// text.
        /// </summary>
        private static void throwFilterIncorrectSyntax(FilterOperatorEnum filterOp)
        {
            Trace.LogEnter("GridFilterStringFactory", "throwFilterIncorrectSyntax");

            string sErrorString;
            if (filterOp == FilterOperatorEnum.CONTAINS)
                sErrorString = UICommonStrings.ERROR_CONTAINS_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS_AND_MULTIENUMS;
            else if (filterOp == FilterOperatorEnum.NOT_CONTAINS)
                sErrorString = UICommonStrings.ERROR_NOT_CONTAINS_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS;
            else if (filterOp == FilterOperatorEnum.LIKE)
                sErrorString = UICommonStrings.ERROR_LIKE_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS;
            else if (filterOp == FilterOperatorEnum.NOT_LIKE)
                sErrorString = UICommonStrings.ERROR_NOT_LIKE_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS;
            else if (filterOp == FilterOperatorEnum.STARTS_WITH)
                sErrorString = UICommonStrings.ERROR_STARTS_WITH_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS;
            else if (filterOp == FilterOperatorEnum.NOT_STARTS_WITH)
                sErrorString = UICommonStrings.ERROR_NOT_STARTS_WITH_OPERATOR_CAN_ONLY_BE_USED_FOR_STRINGS;
            else
                sErrorString = UICommonStrings.ERROR_THIS_OPERATOR_CANNOT_BE_USED_FOR_THIS_DATATYPE;

            // Thrown as ExFilterIncorrectSyntax, which createGridFilterString catches as
            // ExFilterCreationBase and records by message.
            throw new ExFilterIncorrectSyntax(sErrorString);
        }

        /// <summary>
        /// Shared worker for all three entry points. It returns an empty string when the filter has
        /// no items or there are no columns. Items are joined in their stored order, and the first
        /// kept item gets no operator in front of it. Exceptions never leave this method. Each one
        /// adds its message to collErrorStrings and the loop moves to the next item.
        /// </summary>
        static String createGridFilterString(Boolean bReturnLocalizedString, GridFilter filter, GridColumnCollection columns, ref StringCollection collErrorStrings, Boolean useSQLSyntax)
        {
            Trace.LogEnter("GridFilterStringFactory", "createGridFilterString", "{0}, {1}", new object[] { bReturnLocalizedString, useSQLSyntax });

            // A null or empty item array yields an empty string and records no error.
            if (filter.FilterItems == null || filter.FilterItems.Length == 0)
                return String.Empty;

            if (columns.Count == 0)
                return String.Empty;

            String sReturnString = String.Empty;
            // Computed once, because all items in one filter share the same logical operator.
            String sLogicalOperator = getLogicalOperatorDBString(filter.LogicalOperator);
            // Stays set across iterations so that consecutive items on the same column reuse one
            // lookup.
            GridColumn column = null;
            String uniqueID = String.Empty;
            foreach (GridFilterItem filterItem in filter.FilterItems)
            {
                // A new lookup happens only when the ID differs from the previous item's. For IDs
                // A, A, B the collection is searched twice, not three times.
                if (uniqueID != filterItem.UniqueID)
                {
                    column = columns[filterItem.UniqueID];
                    uniqueID = filterItem.UniqueID;
                }
                // An item whose column is not found is skipped without adding an error message.
                if (column != null)
                {
                    try
                    {
                        // Runs before any string is built, so an operator/type mismatch fails the
                        // item before the converters see its value.
                        preValidateFilterItem(filterItem);

                        // Dispatches by data type. In database mode this throws for bad values,
                        // and in display mode it returns whatever it could build.
                        String sFilterItemConditionString = createFilterItemDBConditionString(bReturnLocalizedString, filterItem, column, useSQLSyntax);
                        // Items that produce an empty string, for example a multienum CONTAINS
                        // whose value cannot be parsed, are dropped, and no dangling logical
                        // operator is left.
                        if (sFilterItemConditionString != String.Empty)
                        {
                            // An item holding an OR is put in brackets, so a date NOT_EQUAL item
                            // (A OR B) combined with other items using AND stays whole.
                            sReturnString += (sReturnString == String.Empty ? String.Empty : sLogicalOperator) + (bReturnLocalizedString || !sFilterItemConditionString.Contains(" OR ") ? sFilterItemConditionString : "(" + sFilterItemConditionString + ")");
                        }
                    }
                    catch (ExFilterCreationBase exInFilterCreation)
                    {
                        // The collection is passed by ref and created only on the first error, so
                        // a caller that passes null gets a new collection back only when something
                        // failed.
                        if (collErrorStrings == null)
                            collErrorStrings = new StringCollection();
                        // Filter-creation exceptions carry a message meant for the user, so the
                        // message is stored as it is.
                        collErrorStrings.Add(exInFilterCreation.Message);
                    }
                    catch (Exception ex)
                    {
                        // Any other exception, such as a FormatException from parsing, is recorded
                        // the same way, so one bad item never stops the remaining items.
                        if (collErrorStrings == null)
                            collErrorStrings = new StringCollection();
                        collErrorStrings.Add(ex.Message);
                    }
                }
            }
            // For items X and Y under OR, the result is X + " OR " + Y. Under AND, any item text
            // that itself contains " OR " is wrapped in brackets first.
            return sReturnString;
        }

        /// <summary>
        /// Builds the condition for a column whose value is a bit mask of enum IDs. The selected
        /// IDs come from selectedIDs when that list is non-empty, and otherwise from strValue read
        /// as an integer mask. CONTAINS gets special handling in both modes. Other operators
        /// compare against the joined enum text list.
        /// </summary>
        static String getMultienumFilterItemDBConditionString(Boolean bReturnLocalizedString, String sColumnName, EnumValueCollection enumValues, String strValue,
                                                              IdList selectedIDs, FilterOperatorEnum filterOperator, Boolean useSQLSyntax)
        {
            Trace.LogEnter("GridFilterStringFactory", "getMultienumFilterItemDBConditionString", "{0}, {1}, {2}, {3}", new object[] { bReturnLocalizedString, sColumnName, strValue, useSQLSyntax });

            // Remains empty when nothing is selected, giving a result of column plus operator with
            // no value after it.
            String sValue = "";
            // Used for the display form and the non-CONTAINS forms. The database CONTAINS form
            // writes its own " = " comparisons instead.
            String sOperator = getDBConditionOperator(filterOperator, bReturnLocalizedString);

            // When there are no selected IDs and the value is empty or "0", all building is
            // skipped.
            if (selectedIDs.Count != 0 || (strValue != "" && strValue != "0"))
            {
                if (filterOperator == FilterOperatorEnum.CONTAINS)
                {
                    // Collects either the display text or the chain of OR'ed equality tests, which
                    // is returned whole.
                    var useOrOperator = new StringBuilder();

                    if (bReturnLocalizedString)
                    {
                        // Explicit ID selections take priority over the numeric value.
                        if (selectedIDs.Count > 0)
                        {
                            for (int i = 0; i < selectedIDs.Count; i++)
                            {
                                ExecId id = (ExecId)selectedIDs[i];
                                // An ID that is not in the column's enum collection is skipped, so
                                // it adds no text.
                                EnumValue enumValue = enumValues.GetItemToValue(id);
                                if (enumValue != null)
                                {
                                    // Puts a ';' between texts, so texts A and C display as "A;C".
                                    StringHelper.addPostfixIfNotEmpty(ref sValue, ";");
                                    sValue += enumValue.Text;
                                }
                            }
                            // Display form: caption, localized contains-word, and the joined
                            // texts.
                            sValue = sColumnName + sOperator + sValue;
                            useOrOperator.Append(sValue);
                        }
                        else
                        {
                            try
                            {
                                // A value that is not an integer throws here. The empty catch
                                // below then leaves the builder empty, and the caller drops the
                                // item.
                                int iValue = Convert.ToInt32(strValue);
                                foreach (EnumValue enumValue in enumValues)
                                {
                                    // Matches every enum whose bits are all set in the mask. With
                                    // IDs 1, 2 and 4 and a mask of 5, IDs 1 and 4 match and their
                                    // texts are joined.
                                    if ((enumValue.Value.Id & iValue) == enumValue.Value.Id)
                                    {
                                        StringHelper.addPostfixIfNotEmpty(ref sValue, ";");
                                        sValue += enumValue.Text;

                                        // Removes the matched bits, so iValue reaches 0 once all
                                        // bits of the mask are accounted for.
                                        iValue = iValue - enumValue.Value.Id;
                                        if (iValue != 0)
                                        {
                                            // While bits remain, an AND separator is appended to
                                            // the builder. It precedes the text appended after
                                            // this loop.
                                            useOrOperator.Append(getLogicalOperatorDBString(FilterLogicalOperatorEnum.AND));
                                        }
                                    }
                                }
                                sValue = sColumnName + sOperator + sValue;
                                useOrOperator.Append(sValue);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        // Works on a clone so that removing entries does not change the column's
                        // own enum collection. After removal it holds only the enums that are not
                        // selected.
                        EnumValueCollection enumCollToRemove = enumValues.Clone();

                        List<int> currentEnumValues = new List<int>();
                        // The stored value of a row that has exactly the selected flags. Further
                        // matches are built by adding the other flags to it.
                        int currentEnumValuesSum = 0;
                        if (selectedIDs.Count > 0)
                        {
                            foreach (ExecId id in selectedIDs)
                            {
                                // Adding the IDs gives their bitwise OR when each ID is a distinct
                                // single bit, so selecting 1 and 4 gives 5.
                                currentEnumValuesSum += id.Id;
                                enumCollToRemove.Remove(id);
                            }
                        }
                        else
                        {
                            // If parsing fails, the sum stays 0.
                            int.TryParse(strValue, out currentEnumValuesSum);
                            foreach (EnumValue enumValue in enumValues)
                            {
                                // Every enum already contained in the mask is treated as selected
                                // and removed from the remaining candidates.
                                if ((enumValue.Value.Id & currentEnumValuesSum) == enumValue.Value.Id)
                                {
                                    enumCollToRemove.Remove(enumValue.Value);
                                }
                            }
                        }
                        // The number is always enclosed in single quotes, whatever useSQLSyntax
                        // says.
                        sValue = "'" + currentEnumValuesSum + "'";
                        sValue = sColumnName + " = " + sValue;
                        useOrOperator.Append(sValue);
                        // Seeds the list of values already emitted, which the loop below extends.
                        currentEnumValues.Add(currentEnumValuesSum);

                        // Emits every superset of the selected flags. With enums 1, 2 and 4 and
                        // selection {1}, the candidates are 2 and 4. Candidate 2 adds 3. Candidate
                        // 4 adds 5 and 7. The result is "[C] = '1' OR [C] = '3' OR [C] = '5' OR
                        // [C] = '7'", which is 2^n terms for n unselected enums.
                        foreach (EnumValue enumCandidateToRemove in enumCollToRemove)
                        {
                            var resultsArr = new int[currentEnumValues.Count];
                            // A snapshot is iterated because currentEnumValues grows inside this
                            // loop, and enumerating a List while adding to it throws
                            // InvalidOperationException.
                            currentEnumValues.CopyTo(resultsArr, 0);

                            foreach (int existingEnum in resultsArr)
                            {
                                // Combines the candidate flag with an already emitted value to
                                // form the next superset.
                                sValue = "'" + (enumCandidateToRemove.Value.Id | existingEnum) + "'";
                                sValue = sColumnName + " = " + sValue;

                                useOrOperator.Append(getLogicalOperatorDBString(FilterLogicalOperatorEnum.OR));
                                useOrOperator.Append(sValue);
                                // Recorded so that later candidates are also combined with this
                                // combination.
                                currentEnumValues.Add(enumCandidateToRemove.Value.Id | existingEnum);
                            }
                        }
                    }

                    // The result contains " OR ", so createGridFilterString wraps it in brackets
                    // when the filter joins items with AND.
                    sValue = useOrOperator.ToString();
                    return sValue;
                }
                else if (selectedIDs.Count > 0)
                {
                    // Other operators compare against the enum text list formatted as a STRING
                    // value, so they match stored texts, not numbers.
                    sValue = EnumHelper.createMultiEnumTextList(enumValues, selectedIDs);
                    sValue = GridFilterStringConverter.getFilterValueDBString(sValue, enGridColumnDataTypes.STRING, useSQLSyntax, filterOperator);
                }
                else
                {
                    try
                    {
                        // The same numeric path as above. Parse failures are swallowed, leaving
                        // only column plus operator.
                        int iValue = Convert.ToInt32(strValue);
                        sValue = EnumHelper.createMultiEnumTextList(enumValues, iValue);
                        sValue = GridFilterStringConverter.getFilterValueDBString(sValue, enGridColumnDataTypes.STRING, useSQLSyntax, filterOperator);
                    }
                    catch { }
                }
            }

            // Reached by non-CONTAINS operators and by the nothing-selected case.
            String sReturnString = sColumnName + sOperator + sValue;

            return sReturnString;
        }

        /// <summary>
        /// Builds a boolean comparison. Every operator collapses to either equality (EQUALS or
        /// LIKE) or inequality (all others). An empty or null value becomes a NULL test instead of
        /// a comparison.
        /// </summary>
        static String getBooleanFilterItemDBConditionString(Boolean bReturnLocalizedString, String sColumnName, String sValue, FilterOperatorEnum filterOperator, Boolean useSQLSyntax)
        {
            Trace.LogEnter("GridFilterStringFactory", "getBooleanFilterItemDBConditionString", "{0}, {1}, {2}, {3}", new object[] { bReturnLocalizedString, sColumnName, sValue, useSQLSyntax });

            // An empty value with EQUALS gives "[C] IS NULL", and with any other operator except
            // LIKE it gives "[C] IS NOT NULL".
            if (sValue == null || sValue == String.Empty)
            {
                if (filterOperator == FilterOperatorEnum.EQUALS || filterOperator == FilterOperatorEnum.LIKE)
                    return sColumnName + " IS NULL";
                else
                    return sColumnName + " IS NOT NULL";
            }

            // Converted in both modes, so a value the converter rejects throws even when only
            // display text is wanted. In that mode the caller ignores the exception.
            string sDBCondValue = GridFilterStringConverter.getFilterValueDBString(sValue, enGridColumnDataTypes.BOOLEAN, useSQLSyntax, filterOperator);

            string sOperator = String.Empty;
            if (filterOperator == FilterOperatorEnum.EQUALS || filterOperator == FilterOperatorEnum.LIKE)
                sOperator = getDBConditionOperator(FilterOperatorEnum.EQUALS, bReturnLocalizedString);
            else
                sOperator = getDBConditionOperator(FilterOperatorEnum.NOT_EQUALS, bReturnLocalizedString);

            // The display form shows the user's value unchanged. The database form shows the
            // converted literal.
            return sColumnName + sOperator + (bReturnLocalizedString ? sValue : sDBCondValue);
        }

        /// <summary>
        /// Turns a date or date-time value into a range test, because stored values carry times. A
        /// date-only value covers the whole day from midnight to midnight. A date-time value covers
        /// one second. The value is parsed in the current culture, and unreadable text throws to
        /// the caller.
        /// </summary>
        static String getDateFilterItemDBConditionString(Boolean bReturnLocalizedString, String sColumnName, String sValue, FilterOperatorEnum filterOperator, Boolean useSQLSyntax)
        {
            Trace.LogEnter("GridFilterStringFactory", "getDateFilterItemDBConditionString", "{0}, {1}, {2}, {3}", new object[] { bReturnLocalizedString, sColumnName, sValue, useSQLSyntax });

            // Throws FormatException on text the current culture cannot read.
            // createFilterItemDBConditionString catches it and rethrows it only in database mode.
            DateTime dt = DateTime.Parse(sValue, DateTimeFormatInfo.CurrentInfo);
            // Drops milliseconds, so the one-second windows below start on a whole second.
            dt = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0);

            // Is this a datetime filter or just date? Check if the filter string contains a time segment (locale specific)
            Boolean bIsDateTimeFilter = (sValue.IndexOf(DateTimeFormatInfo.CurrentInfo.TimeSeparator) != -1);

            // The display form shows the parsed value re-formatted by DateHelper, not the raw
            // typed text.
            if (bReturnLocalizedString)
            {
                // IsNeededForWFM chooses the date-specific operator words from
                // getDBConditionOperatorForDateTime over the general ones.
                return sColumnName + (IsNeededForWFM ? getDBConditionOperatorForDateTime(filterOperator, bReturnLocalizedString) : getDBConditionOperator(filterOperator, bReturnLocalizedString)) + (bIsDateTimeFilter ? DateHelper.dateTimeToDisplayedDateTimeString(dt) : DateHelper.dateTimeToDisplayedDateString(dt));
            }

            // Quotes for SQL Server syntax, otherwise hash marks.
            string sValueEnclosingString = useSQLSyntax ? ENCLOSING_QUOTES : ENCLOSING_HASH_MARK;
            switch (filterOperator)
            {
                case FilterOperatorEnum.LESS:
                    {
                        if (bIsDateTimeFilter)
                        {
                            return sColumnName + "<" + sValueEnclosingString + DateHelper.dateTimeToInnerString(dt) + sValueEnclosingString;
                        }
                        else
                        {
                            // A date-only LESS means before midnight at the start of that day, so
                            // the day itself is excluded.
                            return sColumnName + "<" + sValueEnclosingString + DateHelper.dateToInnerString(dt) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString;
                        }
                    }
                case FilterOperatorEnum.LESS_OR_EQUALS:
                    {
                        if (bIsDateTimeFilter)
                        {
                            // <= is written as < next second, so every time within the given
                            // second is included.
                            return sColumnName + "<" + sValueEnclosingString + DateHelper.dateTimeToInnerString(dt.AddSeconds(1)) + sValueEnclosingString;
                        }
                        else
                        {
                            // A date-only <= includes the whole day by testing against midnight of
                            // the following day.
                            return sColumnName + "<" + sValueEnclosingString + DateHelper.dateToInnerString(dt.AddDays(1)) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString;
                        }
                    }
                // Equality becomes a half-open range, because a stored value rarely equals the
                // filter value exactly.
                case FilterOperatorEnum.EQUALS:
                    {
                        if (bIsDateTimeFilter)
                        {
                            // For a time T this gives >= T AND < T+1s.
                            return sColumnName + ">=" + (sValueEnclosingString + DateHelper.dateTimeToInnerString(dt) + sValueEnclosingString) + " AND " + sColumnName + "<" + (sValueEnclosingString + DateHelper.dateTimeToInnerString(dt.AddSeconds(1)) + sValueEnclosingString);
                        }
                        else
                        {
                            // For day D this gives >= D 00:00 AND < D+1 00:00, which matches any
                            // time on that day.
                            return sColumnName + ">=" + (sValueEnclosingString + DateHelper.dateToInnerString(dt) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString) + " AND " + sColumnName + "<" + (sValueEnclosingString + DateHelper.dateToInnerString(dt.AddDays(1)) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString);
                        }
                    }
                // >= starts at the first moment of the given second or day.
                case FilterOperatorEnum.GREATER_OR_EQUALS:
                    {
                        if (bIsDateTimeFilter)
                        {
                            return sColumnName + ">=" + sValueEnclosingString + DateHelper.dateTimeToInnerString(dt) + sValueEnclosingString;
                        }
                        else
                        {
                            return sColumnName + ">=" + sValueEnclosingString + DateHelper.dateToInnerString(dt) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString;
                        }
                    }
                case FilterOperatorEnum.GREATER:
                    {
                        if (bIsDateTimeFilter)
                        {
                            // GREATER is written as >= the next second, so the given second itself
                            // is excluded.
                            return sColumnName + ">=" + sValueEnclosingString + DateHelper.dateTimeToInnerString(dt.AddSeconds(1)) + sValueEnclosingString;
                        }
                        else
                        {
                            // A date-only GREATER starts the day after, so all of day D is
                            // excluded.
                            return sColumnName + ">=" + sValueEnclosingString + DateHelper.dateToInnerString(dt.AddDays(1)) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString;
                        }
                    }
                // The complement of the EQUALS range. The " OR " makes the caller bracket it when
                // items are joined with AND.
                case FilterOperatorEnum.NOT_EQUALS:
                    {
                        if (bIsDateTimeFilter)
                        {
                            return sColumnName + "<" + (sValueEnclosingString + DateHelper.dateTimeToInnerString(dt) + sValueEnclosingString) + " OR " + sColumnName + ">=" + (sValueEnclosingString + DateHelper.dateTimeToInnerString(dt.AddSeconds(1)) + sValueEnclosingString);
                        }
                        else
                        {
                            return sColumnName + "<" + (sValueEnclosingString + DateHelper.dateToInnerString(dt) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString) + " OR " + sColumnName + ">=" + (sValueEnclosingString + DateHelper.dateToInnerString(dt.AddDays(1)) + ZERO_HOUR_ZERO_MINUTES + sValueEnclosingString);
                        }
                    }
                // Any other operator, for example a text-matching one that reached this point,
                // only requires a value to be present.
                default:
                    {
                        return sColumnName + " IS NOT NULL";
                    }
            }
        }
        /// <summary>
        /// Builds one item's condition and, in database mode, decides whether to throw.
        /// Value-building errors are captured in exInDBCondString instead of being thrown at once,
        /// so the empty-string null test can still be produced. Display mode never stores these
        /// errors and returns whatever text was built.
        /// </summary>
        static String createFilterItemDBConditionString(Boolean bReturnLocalizedString, GridFilterItem filterItem, GridColumn column, Boolean useSQLSyntax)
        {
            Trace.LogEnter("GridFilterStringFactory", "createFilterItemDBConditionString", "{0}, {1}", new object[] { bReturnLocalizedString, useSQLSyntax });

            // Display shows the column caption. The database form uses the column's unique ID in
            // brackets.
            String sColumnName = bReturnLocalizedString ? column.Text : getDBConditionColumnName(column.UniqueID);
            // Used only by the ENUM, default and null-test paths. Date, boolean and multienum
            // items pick their own operators.
            String sOperator = getDBConditionOperator(filterItem.Operator, bReturnLocalizedString);

            // Set only in database mode, and thrown, or used to cut the condition down to its null
            // test, after the type-specific string is built.
            Exception exInDBCondString = null;
            String sConditionString = String.Empty;
            String sValue = String.Empty;

            // Special case when Data Type is a date
            if (filterItem.Datatype == enGridColumnDataTypes.DATE || filterItem.Datatype == enGridColumnDataTypes.DATETIME)
            {
                // Create contition string and store the exception thrown while creating the condition string.
                try
                {
                    // A failed date parse leaves sConditionString empty, so in display mode the
                    // item drops out.
                    sConditionString = getDateFilterItemDBConditionString(bReturnLocalizedString, sColumnName, filterItem.Value, filterItem.Operator, useSQLSyntax);
                }
                catch (Exception exInDateCondString)
                {
                    // In display mode the exception is discarded.
                    if (!bReturnLocalizedString)    // Store it only if not asking for displyed string - it is anyway not validated
                        exInDBCondString = exInDateCondString;
                }
            }
            else if (filterItem.Datatype == enGridColumnDataTypes.BOOLEAN)
            {
                // Create contition string and store the exception thrown while creating the condition string.
                try
                {
                    // Empty values are handled inside as IS NULL or IS NOT NULL tests.
                    sConditionString = getBooleanFilterItemDBConditionString(bReturnLocalizedString, sColumnName, filterItem.Value, filterItem.Operator, useSQLSyntax);
                }
                catch (Exception exInBooleanDBCondString)
                {
                    if (!bReturnLocalizedString)
                        exInDBCondString = exInBooleanDBCondString;
                }
            }
            else if (filterItem.Datatype == enGridColumnDataTypes.MULTIENUM)
            {
                try
                {
                    // The column's current enum IDs are passed along. When non-empty they override
                    // the item's numeric value.
                    sConditionString = getMultienumFilterItemDBConditionString(bReturnLocalizedString, sColumnName, column.EnumValues, filterItem.Value,
                                                                               column.SelectedEnumIDs, filterItem.Operator, useSQLSyntax);
                }
                catch (Exception exInMultienumDBCondString)
                {
                    if (!bReturnLocalizedString)
                        exInDBCondString = exInMultienumDBCondString;
                }
            }
            else if (filterItem.Datatype == enGridColumnDataTypes.ENUM)
            {
                sValue = String.Empty;

                // Create contition string and store the exception thrown while creating the condition string.
                try
                {
                    // Display form: shows the enum's text instead of its number.
                    if (bReturnLocalizedString)
                    {
                        int iValue;
                        // A non-numeric value leaves iValue at 0, which is then looked up like any
                        // other ID.
                        Int32.TryParse(filterItem.Value, out iValue);
                        String s = column.EnumValues.GetTextToValue(new ExecId(iValue));
                        // Falls back to the raw value when no enum text matches.
                        sValue = getDBConditionValue(s != "" ? s : filterItem.Value, column.Datatype, useSQLSyntax, filterItem.Operator);
                    }
                    else
                        sValue = getDBConditionValue(filterItem.Value, column.Datatype, useSQLSyntax, filterItem.Operator);
                }
                catch (Exception exInDBConditionValue)
                {
                    if (!bReturnLocalizedString)
                        exInDBCondString = exInDBConditionValue;
                }

                // Built even when conversion failed, in which case sValue stays empty. In database
                // mode the stored exception is thrown below.
                sConditionString = sColumnName + sOperator + sValue;
            }
            else
            {
                sValue = String.Empty;

                // Create contition string and store the exception thrown while creating the condition string.
                try
                {
                    // The conversion is keyed on the column's data type, not on the item's.
                    sValue = getDBConditionValue(filterItem.Value, column.Datatype, useSQLSyntax, filterItem.Operator);
                    // The display form shows a number in the current culture.
                    if (bReturnLocalizedString && column.Datatype == enGridColumnDataTypes.FLOAT)
                        sValue = float.Parse(filterItem.Value).ToString();
                }
                catch (Exception exInDBConditionValue)
                {
                    // In display mode a float that does not parse keeps the converter's string.
                    if (!bReturnLocalizedString)    // Store it only if not asking for displyed string - it is anyway not validated
                        exInDBCondString = exInDBConditionValue;
                }
                // For example, the caption or "[ID]", then " = ", then the converted value.
                sConditionString = sColumnName + sOperator + sValue;
            }

            // Every check below applies to the database form only. The display form is returned
            // without validation.
            if (!bReturnLocalizedString)
            {
                // An empty string with = or <> must also match NULL rows, because a NULL value
                // never equals an empty string.
                bool filterForNullEntries = filterItem.Value == String.Empty
                                            && filterItem.Datatype == enGridColumnDataTypes.STRING
                                            && (filterItem.Operator == FilterOperatorEnum.EQUALS || filterItem.Operator == FilterOperatorEnum.NOT_EQUALS);

                if (filterForNullEntries)
                {
                    // sOperator " = " contains '=', giving IS NULL. " <> " does not, giving IS NOT
                    // NULL. Only these two operators reach this point.
                    var multiEnumFormat = "(" + sColumnName + (sOperator.IndexOf("=") != -1 ? " IS NULL " : " IS NOT NULL ");
                    // If conversion failed, only the null test is kept. For example, EQUALS gives
                    // "([N] IS NULL  OR [N] = <converted empty value>)".
                    if (exInDBCondString == null)
                        multiEnumFormat += ((sOperator.IndexOf("=") != -1 ? " OR " : " AND ") + sConditionString);
                    // The closing bracket keeps the OR/AND inside when items are joined.
                    sConditionString = multiEnumFormat + ")";
                }
                else if (exInDBCondString != null)
                {
                    // The captured exception is thrown now, so createGridFilterString records its
                    // message and leaves the item out.
                    throw exInDBCondString;
                }
                else
                {
                    // Runs only after a successful build, and checks wildcard placement and
                    // operator/type pairs.
                    validateDBConditionValue(filterItem.Value, column.Datatype, filterItem.Operator);
                }
            }

            return sConditionString;
        }

        /// <summary>
        /// Checks only the text-matching operators listed here. Other operators pass whatever the
        /// data type. STRING values have their wildcards checked, MULTIENUM CONTAINS passes, and
        /// every other pair throws.
        /// </summary>
        static void validateDBConditionValue(String sValue, enGridColumnDataTypes dataType, FilterOperatorEnum itemOperator)
        {
            Trace.LogEnter("GridFilterStringFactory", "validateDBConditionValue", "{0}", new object[] { sValue });

            if (itemOperator == FilterOperatorEnum.LIKE ||
                itemOperator == FilterOperatorEnum.NOT_LIKE ||
                itemOperator == FilterOperatorEnum.CONTAINS ||
                itemOperator == FilterOperatorEnum.STARTS_WITH ||
                itemOperator == FilterOperatorEnum.NOT_CONTAINS ||
                itemOperator == FilterOperatorEnum.NOT_STARTS_WITH
                )
            {
                if (dataType == enGridColumnDataTypes.STRING)
                {
                    validateDBStringLIKE(sValue);
                }
                else if (dataType == enGridColumnDataTypes.MULTIENUM && itemOperator == FilterOperatorEnum.CONTAINS)
                {
                    // Do nothing
                }
                else
                {
                    // A second guard behind preValidateFilterItem, applied to the column's data
                    // type rather than to the item's.
                    throwFilterIncorrectSyntax(itemOperator);
                }
            }
        }

        /// <summary>
        /// Allows '*' or '%' only as the first or last character. "ab*", "*ab" and "*" pass, and
        /// "a*b" throws ExFilterIncorrectSyntax with the value in the message.
        /// </summary>
        static void validateDBStringLIKE(String sValue)
        {
            Trace.LogEnter("GridFilterStringFactory", "validateDBStringLIKE", "{0}", new object[] { sValue });

            // An empty pattern is accepted.
            if (sValue == String.Empty)
                return;

            int iPos = 0;
            int iLen = sValue.Length;
            for (iPos = 0; iPos < iLen; iPos++)
            {
                char c = sValue[iPos];
                if (c == '*' || c == '%')
                {
                    // Position 0 and position Length-1 are allowed. Any wildcard in between fails.
                    if (iPos > 0 && iPos < iLen - 1)
                        throw new ExFilterIncorrectSyntax(String.Format(UICommonStrings.ERROR_SPECIFIED_VALUE_IS_NOT_LIKE_OPERAND, sValue));
                }
            }
        }

        /// <summary>
        /// Thin pass-through, so every value conversion goes through GridFilterStringConverter with
        /// the operator attached.
        /// </summary>
        static String getDBConditionValue(String sValue, enGridColumnDataTypes dataType, Boolean useSQLSyntax, FilterOperatorEnum filterOperator)
        {
            Trace.LogEnter("GridFilterStringFactory", "getDBConditionValue", "{0}, {1}", new object[] { sValue, useSQLSyntax });

            String sReturnValue = String.Empty;
            sReturnValue = GridFilterStringConverter.getFilterValueDBString(sValue, dataType, useSQLSyntax, filterOperator);
            return sReturnValue;
        }

        /// <summary>
        /// Maps an operator to its SQL symbol, or to its localized word for display, and pads it
        /// with spaces. Operators without a case here fall back to "=".
        /// </summary>
        static String getDBConditionOperator(FilterOperatorEnum columnOperator, Boolean bReturnLocalizedString)
        {
            Trace.LogEnter("GridFilterStringFactory", "getDBConditionOperator", "{0}", new object[] { bReturnLocalizedString });

            String sReturnOperator = "=";
            switch (columnOperator)
            {
                case FilterOperatorEnum.LESS: sReturnOperator = "<"; break;
                case FilterOperatorEnum.LESS_OR_EQUALS: sReturnOperator = "<="; break;
                case FilterOperatorEnum.EQUALS: sReturnOperator = "="; break;
                case FilterOperatorEnum.GREATER_OR_EQUALS: sReturnOperator = ">="; break;
                case FilterOperatorEnum.GREATER: sReturnOperator = ">"; break;
                case FilterOperatorEnum.NOT_EQUALS: sReturnOperator = "<>"; break;
                // Each text-matching operator becomes "like" or "not like". The operator string
                // alone does not tell STARTS_WITH, CONTAINS or ENDS_WITH apart. The value
                // formatting call receives the operator as well.
                case FilterOperatorEnum.LIKE:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_LIKE;
                        }
                        else
                        {
                            sReturnOperator = "like";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_LIKE:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_NOT_LIKE;
                        }
                        else
                        {
                            sReturnOperator = "not like";
                        }
                        break;
                    }
                case FilterOperatorEnum.STARTS_WITH:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_STARTS_WITH;
                        }
                        else
                        {
                            sReturnOperator = "like";
                        }
                        break;
                    }
                case FilterOperatorEnum.CONTAINS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_CONTAINS;
                        }
                        else
                        {
                            sReturnOperator = "like";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_STARTS_WITH:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_NOT_STARTS_WITH;
                        }
                        else
                        {
                            sReturnOperator = "not like";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_CONTAINS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_NOT_CONTAINS;
                        }
                        else
                        {
                            sReturnOperator = "not like";
                        }
                        break;
                    }
                case FilterOperatorEnum.ENDS_WITH:
                    // The display text is looked up by resource name at run time rather than
                    // through a typed property.
                    sReturnOperator = bReturnLocalizedString ? UICommonStrings.ResourceManager.GetString("FILTER_OPERATOR_ENDS_WITH") : "like";
                    break;
            }
            // The padding lets callers join column + operator + value with no separators, for
            // example "[C]" + " < " + "5".
            return " " + sReturnOperator + " ";
        }

        /// <summary>
        /// Same mapping as getDBConditionOperator, but the comparison operators use date-specific
        /// display words. It is called only for date display text when IsNeededForWFM is set.
        /// Operators not listed here, such as ENDS_WITH, fall back to "=".
        /// </summary>
        static String getDBConditionOperatorForDateTime(FilterOperatorEnum columnOperator, Boolean bReturnLocalizedString)
        {
            Trace.LogEnter("GridFilterStringFactory", "getDBConditionOperator", "{0}", new object[] { bReturnLocalizedString });

            String sReturnOperator = "=";
            switch (columnOperator)
            {
                case FilterOperatorEnum.LESS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_DATETIME_LESS;
                        }
                        else
                        {
                            sReturnOperator = "<";
                        }
                        break;
                    }
                case FilterOperatorEnum.LESS_OR_EQUALS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_DATETIME_LESS_OR_EQUALS;
                        }
                        else
                        {
                            sReturnOperator = "<=";
                        }
                        break;
                    }
                case FilterOperatorEnum.EQUALS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_DATETIME_EQUALS;
                        }
                        else
                        {
                            sReturnOperator = "=";
                        }
                        break;
                    }
                case FilterOperatorEnum.GREATER_OR_EQUALS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_DATETIME_GREATER_OR_EQUALS;
                        }
                        else
                        {
                            sReturnOperator = ">=";
                        }
                        break;
                    }
                case FilterOperatorEnum.GREATER:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_DATETIME_GREATER;
                        }
                        else
                        {
                            sReturnOperator = ">";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_EQUALS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_DATETIME_NOT_EQUALS;
                        }
                        else
                        {
                            sReturnOperator = "<>";
                        }
                        break;
                    }
                case FilterOperatorEnum.LIKE:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_LIKE;
                        }
                        else
                        {
                            sReturnOperator = "like";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_LIKE:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_NOT_LIKE;
                        }
                        else
                        {
                            sReturnOperator = "not like";
                        }
                        break;
                    }
                case FilterOperatorEnum.STARTS_WITH:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_STARTS_WITH;
                        }
                        else
                        {
                            sReturnOperator = "like";
                        }
                        break;
                    }
                case FilterOperatorEnum.CONTAINS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_CONTAINS;
                        }
                        else
                        {
                            sReturnOperator = "like";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_STARTS_WITH:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_NOT_STARTS_WITH;
                        }
                        else
                        {
                            sReturnOperator = "not like";
                        }
                        break;
                    }
                case FilterOperatorEnum.NOT_CONTAINS:
                    {
                        if (bReturnLocalizedString)
                        {
                            sReturnOperator = UICommonStrings.FILTER_OPERATOR_NOT_CONTAINS;
                        }
                        else
                        {
                            sReturnOperator = "not like";
                        }
                        break;
                    }
            }
            return " " + sReturnOperator + " ";
        }

        /// <summary>
        /// Wraps the unique ID in square brackets. "Author" becomes "[Author]".
        /// </summary>
        static String getDBConditionColumnName(String columnName)
        {
            Trace.LogEnter("GridFilterStringFactory", "getDBConditionColumnName", "{0}", new object[] { columnName });

            return "[" + columnName + "]";
        }

        /// <summary>
        /// Only OR gives " OR ". Any other value gives " AND ", with spaces included so that
        /// conditions can be joined directly.
        /// </summary>
        static String getLogicalOperatorDBString(FilterLogicalOperatorEnum logicalOperator)
        {
            Trace.LogEnter("GridFilterStringFactory", "getLogicalOperatorDBString");

            if (logicalOperator == FilterLogicalOperatorEnum.OR)
                return " OR ";
            else
                return " AND ";
        }

        #region - IfNeededForWFM -
        /// <summary>
        /// Flag indicating whether filtering should work for WFM as well
        /// </summary>
        public static Boolean IsNeededForWFM = false;
        #endregion - IfNeededForWFM -
    }
}
