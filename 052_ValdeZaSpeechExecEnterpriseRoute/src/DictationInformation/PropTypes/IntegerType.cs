/*
 * Wraps an integer property value and tests conditions against it, with a bit-mask CONTAINS test
 * on top of the six equality and ordering comparisons. ConditionHelper creates instances directly
 * for INTEGER and ENUM properties. For MULTIENUM properties it creates them from the sum of
 * comma-separated flags, which is what gives CONTAINS its meaning. ValidateCondition throws for an
 * unconvertible value or an unsupported operator. EvaluateCondition converts the condition value
 * with Convert.ToInt32 and compares it with the stored value on the left.
 */
using ValdeZa.SpeechExec.Internal.Logging;

using System;

using ETask = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    internal class IntegerType : BaseType
    {
        /// <summary>
        /// The prop value.
        /// </summary>
        private int m_propValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntegerType"/> class.
        /// </summary>
        /// <param name="propValue">The prop value.</param>
        internal IntegerType(int propValue)
        {
            m_propValue = propValue;
        }

        /// <summary>
        /// taskdescription of condition
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        internal override bool EvaluateCondition(ETask.Rules.Condition condition)
        {
            Trace.LogEnter("IntegerType", "EvaluateCondition");
            try
            {
                bool evaluationSuccess = false;

                // A null value is rejected here, and the catch below rethrows it as the same
                // exception type.
                if (condition.Value == null)
                {
                    throw new Exceptions.ConditionValueNotValidException(condition);
                }

                // Convert.ToInt32 rounds fractional numbers to the nearest even integer, so 2.5
                // becomes 2 and 3.5 becomes 4. It throws on text such as "3.5" and on values
                // outside the int range, and those failures are rethrown as
                // ConditionValueNotValidException.
                int evaluationValue = System.Convert.ToInt32(condition.Value);

                switch (condition.Operator)
                {
                    case Tasking.Rules.ConditionOperator.EQUALS:
                        if (m_propValue == evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.NOT_EQUALS:
                        if (m_propValue != evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.GREATER:
                        if (m_propValue > evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.GREATER_OR_EQUALS:
                        if (m_propValue >= evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.LESS:
                        if (m_propValue < evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.LESS_OR_EQUALS:
                        if (m_propValue <= evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.CONTAINS:
                        // True when every bit set in the condition value is also set in the
                        // property. With a property of 6 (from "2,4" summed by ConditionHelper), a
                        // condition of 4 gives 6 & 4 = 4, which is true. A condition of 5 gives 6
                        // & 5 = 4, not 5, which is false. A condition value of 0 always matches.
                        if ((m_propValue & evaluationValue) == evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    // Any other operator gives false here; ValidateCondition rejects it earlier.
                    default:
                        evaluationSuccess = false;
                        break;
                }

                return evaluationSuccess;
            }
            catch
            {
                throw new Exceptions.ConditionValueNotValidException(condition);
            }
        }

        /// <summary>
        /// Validates the specified condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        internal override bool ValidateCondition(ETask.Rules.Condition condition)
        {
            Trace.LogEnter("IntegerType", "Validates the specified condition.");
            try
            {
                // Unlike EvaluateCondition, there is no null check here. Convert.ToInt32(null)
                // returns 0, so a null value passes validation.
                Convert.ToInt32(condition.Value);
            }
            catch
            {
                throw new Exceptions.ConditionValueNotValidException(condition);
            }

            bool result = false;
            // CONTAINS is accepted here, unlike in the bool, float and date types; any other
            // operator throws ConditionOperatorNotValidException below.
            switch (condition.Operator)
            {
                case Tasking.Rules.ConditionOperator.EQUALS:
                case Tasking.Rules.ConditionOperator.NOT_EQUALS:
                case Tasking.Rules.ConditionOperator.GREATER:
                case Tasking.Rules.ConditionOperator.GREATER_OR_EQUALS:
                case Tasking.Rules.ConditionOperator.LESS:
                case Tasking.Rules.ConditionOperator.LESS_OR_EQUALS:
                case Tasking.Rules.ConditionOperator.CONTAINS:
                    result = true;
                    break;

                default:
                    result = false;
                    break;
            }
            if (!result)
            {
                throw new Exceptions.ConditionOperatorNotValidException(condition);
            }

            return result;
        }

        /// <summary>
        /// Validates the type of the data.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        internal static bool ValidateDataType(object value)
        {
            Trace.LogEnter("IntegerType", "ValidateDataType");
            try
            {
                // ConditionHelper replaces an empty string with 0 before calling this, and null
                // converts to 0 without throwing. False therefore comes only from conversion
                // failures such as non-numeric text, an unsupported type or an out-of-range value.
                Convert.ToInt32(value);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
