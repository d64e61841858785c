/*
 * Wraps a DateTime property value and compares it with a condition value that is either a
 * RelativeDateTime or anything Convert.ToDateTime accepts. ValidateCondition checks that the value
 * converts and limits operators to the six equality and ordering comparisons. EvaluateCondition
 * picks the relative or absolute branch from the runtime type of the condition value, then applies
 * the operator with the stored value on the left. ConditionHelper builds instances for both
 * DATETIME and DATE properties, so both go through the same full DateTime comparison.
 */
using ValdeZa.SpeechExec.Internal.Logging;

using System;

using ETask = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    internal class DateTimeType : BaseType
    {
        #region public

        /// <summary>
        /// The prop value.
        /// </summary>
        private DateTime m_propValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeType"/> class.
        /// </summary>
        /// <param name="propValue">The prop value.</param>
        internal DateTimeType(DateTime propValue)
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
            Trace.LogEnter("DateTimeType", "EvaluateCondition");
            try
            {
                bool evaluationSuccess = false;

                // A null value is rejected here, and the catch below rethrows it as the same
                // exception type.
                if (condition.Value == null)
                {
                    throw new Exceptions.ConditionValueNotValidException(condition);
                }

                bool isRelativeTime = false;

                // The runtime type decides the branch: a RelativeDateTime is used as it is and
                // never passed to Convert.ToDateTime.
                if (condition.Value is RelativeDateTime)
                {
                    isRelativeTime = true;
                }

                RelativeDateTime relativeEvaluationValue;

                if (isRelativeTime)
                {
                    // The comparisons below mix DateTime with RelativeDateTime, so their results
                    // depend on the operators or conversion that RelativeDateTime itself defines.
                    relativeEvaluationValue = (RelativeDateTime)condition.Value;

                    switch (condition.Operator)
                    {
                        case Tasking.Rules.ConditionOperator.EQUALS:
                            if (m_propValue == relativeEvaluationValue)
                            {
                                evaluationSuccess = true;
                            }

                            break;

                        case Tasking.Rules.ConditionOperator.NOT_EQUALS:
                            if (m_propValue != relativeEvaluationValue)
                            {
                                evaluationSuccess = true;
                            }

                            break;

                        // The stored value is on the left, so GREATER holds when the property is
                        // later than the condition value.
                        case Tasking.Rules.ConditionOperator.GREATER:
                            if (m_propValue > relativeEvaluationValue)
                            {
                                evaluationSuccess = true;
                            }

                            break;

                        case Tasking.Rules.ConditionOperator.GREATER_OR_EQUALS:
                            if (m_propValue >= relativeEvaluationValue)
                            {
                                evaluationSuccess = true;
                            }

                            break;

                        case Tasking.Rules.ConditionOperator.LESS:
                            if (m_propValue < relativeEvaluationValue)
                            {
                                evaluationSuccess = true;
                            }

                            break;

                        case Tasking.Rules.ConditionOperator.LESS_OR_EQUALS:
                            if (m_propValue <= relativeEvaluationValue)
                            {
                                evaluationSuccess = true;
                            }

                            break;

                        default:
                            evaluationSuccess = false;
                            break;
                    }
                }
                else
                {
                    // Strings are parsed with the current culture, so the same text can give
                    // different dates under different regional settings. Unparseable text or a
                    // type that cannot be converted throws, and the catch rethrows it as
                    // ConditionValueNotValidException.
                    DateTime evaluationValue = Convert.ToDateTime(condition.Value);

                    switch (condition.Operator)
                    {
                        // DateTime equality compares ticks exactly and ignores Kind. A value one
                        // tick apart is not EQUALS, and neither is a midnight value compared with
                        // a timestamp later the same day.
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

                        // Any other operator, such as CONTAINS, gives false here;
                        // ValidateCondition rejects it earlier.
                        default:
                            evaluationSuccess = false;
                            break;
                    }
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
            Trace.LogEnter("DateTimeType", "ValidateCondition");
            // RelativeDateTime values skip the conversion check. Unlike EvaluateCondition, there
            // is no null check here, and Convert.ToDateTime(null) returns DateTime.MinValue. A
            // null value therefore passes validation and fails only at evaluation.
            if (!(condition.Value is RelativeDateTime))
            {
                try
                {
                    Convert.ToDateTime(condition.Value);
                }
                catch
                {
                    throw new Exceptions.ConditionValueNotValidException(condition);
                }
            }

            bool result = false;
            // CONTAINS, and any operator outside these six, raises
            // ConditionOperatorNotValidException.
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

            // This is always true when reached, because each failure throws.
            return result;
        }

        /// <summary>
        /// Validates the type of the data.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        internal static bool ValidateDataType(object value)
        {
            Trace.LogEnter("DateTimeType", "ValidateDataType");
            try
            {
                // ConditionHelper substitutes new DateTime() for an empty string before calling
                // this, and null converts to DateTime.MinValue without throwing. False therefore
                // comes from unparseable text or from types that Convert.ToDateTime cannot handle.
                System.Convert.ToDateTime(value);
            }
            catch
            {
                return false;
            }
            return true;
        }

        #endregion public
    }
}
