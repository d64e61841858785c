/*
 * Wraps a float property value and compares it with a condition value using the six equality and
 * ordering operators. ValidateCondition throws for values that do not convert and for unsupported
 * operators. EvaluateCondition converts the condition value to float and compares it with the
 * stored value on the left; any conversion failure becomes ConditionValueNotValidException.
 * ValidateDataType is much stricter than either method: it accepts only a value that is already
 * boxed as a float.
 */
using ValdeZa.SpeechExec.Internal.Logging;

using System;

using ETask = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    internal class FloatType : BaseType
    {
        /// <summary>
        /// The prop value.
        /// </summary>
        private float m_propValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="FloatType"/> class.
        /// </summary>
        /// <param name="propValue">The prop value.</param>
        internal FloatType(float propValue)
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
            Trace.LogEnter("FloatType", "EvaluateCondition");
            try
            {
                bool evaluationSuccess = false;

                // A null value is rejected here, and the catch below rethrows it as the same
                // exception type.
                if (condition.Value == null)
                {
                    throw new Exceptions.ConditionValueNotValidException(condition);
                }

                // Strings are parsed with the current culture, so the decimal separator this
                // expects depends on regional settings.
                float evaluationValue = System.Convert.ToSingle(condition.Value);

                switch (condition.Operator)
                {
                    case Tasking.Rules.ConditionOperator.EQUALS:
                        // This is an exact float comparison. 0.1f matches a condition of "0.1"
                        // because both round to the same float, but a value produced by arithmetic
                        // may differ in the last bit and fail EQUALS.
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

                    // Only the six operators above are handled; CONTAINS and any other operator
                    // give false here and are rejected by ValidateCondition.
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
        /// Validates the condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        internal override bool ValidateCondition(ETask.Rules.Condition condition)
        {
            Trace.LogEnter("FloatType", "ValidateCondition");
            try
            {
                Convert.ToDouble(condition.Value);
            }
            catch
            {
                throw new Exceptions.ConditionValueNotValidException(condition);
            }

            bool result = false;
            // Any operator outside these six, including CONTAINS, throws
            // ConditionOperatorNotValidException below.
            switch (condition.Operator)
            {
                case Tasking.Rules.ConditionOperator.EQUALS:
                case Tasking.Rules.ConditionOperator.NOT_EQUALS:
                case Tasking.Rules.ConditionOperator.GREATER:
                case Tasking.Rules.ConditionOperator.GREATER_OR_EQUALS:
                case Tasking.Rules.ConditionOperator.LESS:
                case Tasking.Rules.ConditionOperator.LESS_OR_EQUALS:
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
            Trace.LogEnter("FloatType", "ValidateDataType");
            try
            {
                // This is an unboxing cast, not a conversion. A boxed 1.5f passes, while a boxed
                // 1.5 double, an int or a string throws and returns false, and so does null.
                // ConditionHelper supplies 0.0f for an empty string, so that case passes.
                var test = (float)value;
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
