/*
 * Turns a value typed into a grid filter into a literal for either SQL or the filestore syntax,
 * choosing the conversion by the column's data type and the filter operator.
 * getFilterValueDBString sends each type to a private helper; strings get their quotes doubled,
 * wildcards added by operator (% for SQL, * otherwise) and are wrapped in single quotes. Any other
 * exception raised while converting is rethrown as ExFilterValueConversion with a localized
 * message. getFormattedDBStringForColumns builds a concatenation expression from a format string
 * with {column} placeholders. The localized yes/true/no/false words are read once and shared by
 * both boolean helpers.
 */
using System;

using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.UICommon.Exceptions;
using ValdeZa.SpeechExec.UICommon.Resources;


namespace ValdeZa.SpeechExec.UICommon.Filtering
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class GridFilterStringConverter
	{
		/// <summary>
		/// Read once when the type is initialized; the boolean helpers compare them after ToUpper,
		/// so case in the typed value does not matter.
		/// </summary>
		private static readonly string sLocalizedBoolYes = EnumHelper.getYesLocalized();
		private static readonly string sLocalizedBoolTrue = EnumHelper.getTrueLocalized();
		private static readonly string sLocalizedBoolNo = EnumHelper.getNoLocalized();
		private static readonly string sLocalizedBoolFalse = EnumHelper.getFalseLocalized();
		

		public static string getFilterValueDBString(string sValue, enGridColumnDataTypes dataType, bool useSQLSyntax, FilterOperatorEnum filterOperator)
		{
			Trace.LogEnter("GridFilterStringConverter", "getFilterValueDBString", "{0}, {1}", sValue, useSQLSyntax);
			//Only SQL syntax is using %, while Filestore is using *
			string wildcard;
			if (useSQLSyntax)
			{
				wildcard = "%";
			}
			else
			{
				wildcard = "*";
			}

			try
			{
				switch (dataType)
				{
					case enGridColumnDataTypes.BOOLEAN:
						if (useSQLSyntax)
						{
							return getBitValueDBString(sValue);
						}
						else
						{
							return getBooleanValueDBString(sValue);
						}

					case enGridColumnDataTypes.STRING:
						// Quotes are doubled before wildcards are added, so with SQL syntax and
						// CONTAINS, "O'Neil" becomes '%O''Neil%'.
						string sResult = getStringValueDBString(sValue);
						//Add appropriate wildcards based on filter operator
						if (filterOperator == FilterOperatorEnum.CONTAINS)
						{
							sResult = wildcard + sResult + wildcard;
						}
						else if (filterOperator == FilterOperatorEnum.STARTS_WITH)
						{
							sResult = sResult + wildcard;
						}
						else if (filterOperator == FilterOperatorEnum.ENDS_WITH)
						{
							sResult = wildcard + sResult;
						}
						//Historical reasons
						if (filterOperator == FilterOperatorEnum.NOT_CONTAINS)
						{
							// The NOT_ operators get the same wildcards as their positive forms;
							// no negation is added here.
							sResult = wildcard + sResult + wildcard;
						}
						else if (filterOperator == FilterOperatorEnum.NOT_STARTS_WITH)
						{
							sResult = sResult + wildcard;
						}
						else if ((filterOperator == FilterOperatorEnum.LIKE || filterOperator == FilterOperatorEnum.NOT_LIKE)
							&& useSQLSyntax)
						{
							//In case of Like operator, SQL syntax is using %, while Filestore is using *
							sResult = sResult.Replace("*", "%");
						}

						// For LIKE or NOT_LIKE with SQL syntax, a typed * has already become %, so
						// a*b returns 'a%b'.
						return "'" + sResult + "'"; 

					case enGridColumnDataTypes.ENUM:
						try
						{
							// Numeric enum text is returned bare ("3" gives 3); anything that
							// fails Int32.Parse is returned quoted ("Open" gives 'Open').
							Int32.Parse(sValue); //Check whether it is an integer or not. If not a string will be given back by the catch block
							return getIntegerValueDBString(sValue);
						}
						catch
						{
							return "'" + getStringValueDBString(sValue) + "'";
						}

					case enGridColumnDataTypes.INTEGER:
						// The text is returned unchanged once Int64.Parse accepts it; "12x" throws
						// FormatException, which the generic catch rewraps.
						return getIntegerValueDBString(sValue);

					case enGridColumnDataTypes.FLOAT:
						// In a culture with a comma decimal separator, "1,5" becomes 1.5.
						return getFloatValueDBString(sValue);

					default:
						throw new ExFilterValueConversion("getFilterValueDBString: " + dataType + " has not been implemented!");
				}
			}
			catch (ExFilterValueConversion)
			{
				// Lets the helpers' own ExFilterValueConversion, and the one for unhandled types,
				// pass through without being replaced by the generic message.
				throw;
			}
			catch (Exception)
			{
				throw new ExFilterValueConversion(String.Format(UICommonStrings.ERROR_SPECIFIED_VALUE_CANT_BE_CONVERTED_TO_DATATYPE,
													   sValue, dataType));
			}
		}

		public static string getFormattedDBStringForColumns(string[] columns, string format, bool useSQLSyntax)
		{
			Trace.LogEnter("GridFilterStringConverter", "getFormattedDBStringForColumns", "{0}, {1}", format, useSQLSyntax);
			// Null or empty columns, or a null format, yield null rather than an expression.
			if (columns == null || columns.Length == 0 || format == null)
			{
				return null;
			}

			string sResult = format;

			foreach (string column in columns)
			{
				string sDummy = "{" + column + "}";
				if (useSQLSyntax)
				{
					// With columns A and B and format "{A}-{B}", SQL syntax ends as
					// (''+CONVERT(VARCHAR(255),A)+'-'+CONVERT(VARCHAR(255),B)+''), with each
					// placeholder closing and reopening the quoted literal.
					sResult = sResult.Replace(sDummy, String.Format("'+CONVERT(VARCHAR(255),{0})+'", column));
				}
				else
				{
					sResult = sResult.Replace(sDummy, String.Format("'+{0}+'", column));
				}
			}
			sResult = "('" + sResult + "')";
			return sResult;
		}


		#region Private Helper Methods

		private static string getFloatValueDBString(string sValue)
		{
			Trace.LogEnter("GridFilterStringConverter", "getFloatValueDBString", "{0}", sValue);
			// The value is parsed in the current culture and written as a round-trip literal with a
			// point, the form that the row filter and SQL read.
			return double.Parse(sValue).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
		}

		private static string getBooleanValueDBString(string sValue)
		{
			Trace.LogEnter("GridFilterStringConverter", "getBooleanValueDBString", "{0}", sValue);
			// Trimmed and uppercased first, so " yes " and "Yes" both give true; the filestore
			// form is the words true or false.
			string sValueUpper = sValue.Trim().ToUpper(); 
			if (sValueUpper == "TRUE" || 
				sValueUpper == "YES" ||
				sValueUpper == "1" ||
				sValueUpper == sLocalizedBoolTrue.ToUpper() || 
				sValueUpper == sLocalizedBoolYes.ToUpper())
			{
				return "true";
			}
			if (sValueUpper == "FALSE" || 
				sValueUpper == "NO" ||
				sValueUpper == "0" ||
				sValueUpper == sLocalizedBoolFalse.ToUpper() || 
				sValueUpper == sLocalizedBoolNo.ToUpper())
			{
				return "false";
			}
			throw new ExFilterValueConversion("Couldn't find a matching logical value for: " + sValue);
		}

		private static string getBitValueDBString(string sValue)
		{
			Trace.LogEnter("GridFilterStringConverter", "getBitValueDBString", "{0}", sValue);
			// Same matching as getBooleanValueDBString, but SQL gets the bit values 1 or 0.
			string sValueUpper = sValue.Trim().ToUpper(); 
			if (sValueUpper == "TRUE" || 
				sValueUpper == "YES" ||
				sValueUpper == "1" ||
				sValueUpper == sLocalizedBoolTrue.ToUpper() || 
				sValueUpper == sLocalizedBoolYes.ToUpper())
			{
				return "1";
			}
			if (sValueUpper == "FALSE" || 
				sValueUpper == "NO" ||
				sValueUpper == "0" ||
				sValueUpper == sLocalizedBoolFalse.ToUpper() || 
				sValueUpper == sLocalizedBoolNo.ToUpper())
			{
				return "0";
			}
			throw new ExFilterValueConversion("Couldn't find a matching logical value for: " + sValue);
		}

		private static string getStringValueDBString(string sValue)
		{
			Trace.LogEnter("GridFilterStringConverter", "getStringValueDBString", "{0}", sValue);
			// Doubling single quotes keeps the value inside the quoted literal its callers build.
			return sValue.Replace("'", "''");
		}

		private static string getIntegerValueDBString(string sValue)
		{
			Trace.LogEnter("GridFilterStringConverter", "getIntegerValueDBString", "{0}", sValue);
			Int64.Parse(sValue); //Check whether it is an integer or not
			return sValue;
		}

		private static string getMoneyValueDBString(string sValue, string sqlType)
		{
			Trace.LogEnter("GridFilterStringConverter", "getMoneyValueDBString", "{0}, {1}", sValue, sqlType);
			bool overFlowOccured = false;

			try
			{ //. amd , problem remains (because of regional settings)
				// A value that does not parse, or lies outside the money or smallmoney range,
				// raises ExFilterValueConversion; "300000" as smallmoney exceeds 214748.3647 and
				// throws.
				double dTemp = Double.Parse(sValue);
				if (sqlType == "smallmoney")
					overFlowOccured = dTemp > 214748.3647 || dTemp < -214748.3648;
				else
					overFlowOccured = dTemp < -922337203685477 || dTemp > 922337203685477;
			}
			catch (FormatException)
			{
				overFlowOccured = true;
			}
			catch (OverflowException)
			{
				overFlowOccured = true;
			}

			if (overFlowOccured)
				throw new ExFilterValueConversion(String.Format(UICommonStrings.ERROR_SPECIFIED_VALUE_CANT_BE_CONVERTED_TO_DATATYPE,
													   sValue, sqlType.ToUpper()));

			// The value is not reformatted, so it appears in the CAST exactly as typed.
			return "CAST(" + sValue + " AS " + sqlType + ")"; //. and , problem remains  (because of regional settings)
		}

		#endregion
	}
}
