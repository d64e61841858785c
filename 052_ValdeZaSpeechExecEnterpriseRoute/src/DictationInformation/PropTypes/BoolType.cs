/*
 * Wraps a boolean dictation property value and checks routing-rule conditions against it.
 * ValidateCondition vets the condition's value and operator up front and throws on anything
 * unusable. EvaluateCondition converts the condition value to bool and compares it with the stored
 * value. Only equality and inequality are supported. ValidateDataType is the static gate
 * ConditionHelper uses before it builds an instance from a raw property value.
 */
using ValdeZa.SpeechExec.Internal.Logging;

using System;

using ETask = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    internal class BoolType : BaseType
    {
        /// <summary>
        /// The property value.
        /// </summary>
        private bool m_propertyValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoolType"/> class.
        /// </summary>
        /// <param name="propertyValue">if set to <c>true</c> [property value].</param>
        internal BoolType(bool propertyValue)
        {
            m_propertyValue = propertyValue;
        }

        /// <summary>
        /// taskdescription of condition
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        internal override bool EvaluateCondition(ETask.Rules.Condition condition)
        {
            Trace.LogEnter("BoolType", "EvaluateCondition");
            try
            {
                bool evaluationSuccess = false;

                // A null value is rejected explicitly, but this throw lands in the catch below,
                // which replaces it with a new exception of the same type.
                if (condition.Value == null)
                {
                    throw new Exceptions.ConditionValueNotValidException(condition);
                }

                // Convert.ToBoolean accepts "true" and "false" strings in any case and treats
                // nonzero numbers as true, but it throws on text such as "1" or "yes". Any such
                // failure leaves through the catch as ConditionValueNotValidException.
                bool evaluationValue = System.Convert.ToBoolean(condition.Value);

                switch (condition.Operator)
                {
                    case Tasking.Rules.ConditionOperator.EQUALS:
                        if (m_propertyValue == evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    case Tasking.Rules.ConditionOperator.NOT_EQUALS:
                        if (m_propertyValue != evaluationValue)
                        {
                            evaluationSuccess = true;
                        }

                        break;

                    // Ordering operators such as GREATER end up here and give false rather than an
                    // exception; ValidateCondition is where they are rejected.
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
            Trace.LogEnter("BoolType", "ValidateCondition");
            if (condition.Value == null)
            {
                throw new Exceptions.ConditionValueNotValidException(condition);
            }

            try
            {
                // The result is discarded; the call only proves that the value converts.
                System.Convert.ToBoolean(condition.Value);
            }
            catch
            {
                throw new Exceptions.ConditionValueNotValidException(condition);
            }

            bool result = false;
            // The value is checked before the operator, so a condition with both a bad value and a
            // bad operator reports the value exception.
            switch (condition.Operator)
            {
                case Tasking.Rules.ConditionOperator.EQUALS:
                case Tasking.Rules.ConditionOperator.NOT_EQUALS:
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

            // Any return here is true, because every failure path throws instead.
            return result;
        }

        /// <summary>
        /// Validates the type of the data.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static bool ValidateDataType(object value)
        {
            Trace.LogEnter("BoolType", "ValidateDataType");
            try
            {
                // Convert.ToBoolean returns false for null instead of throwing, so a null value
                // passes this check.
                System.Convert.ToBoolean(value);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
