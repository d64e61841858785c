/*
 * Evaluates and validates rule conditions against one string property value fixed at construction.
 * EvaluateCondition converts the condition's value to a string and applies the chosen operator.
 * ValidateCondition checks beforehand that a value is present and that the string type supports
 * the operator, while ValidateDataType checks a raw value on its own. Any failure during
 * evaluation surfaces as ConditionValueNotValidException.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    using System;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
    using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules;

    class StringType: BaseType
    {
        internal StringType(  string propertyValue )
        {
            m_propertyValue = propertyValue;
        }


        //---------------------------------------------------------------------
        internal override bool EvaluateCondition( Condition condition)
        {
            Trace.LogEnter("StringType", "EvaluateCondition");

            try
            {
                bool bResult         = false;
                // A null condition value is rejected before any comparison. The catch below
                // rethrows it as the same exception type.
                if( condition.Value == null)
                {
                    throw new ConditionValueNotValidException( condition);
                }

                // Non-string values are compared through their string form, so an integer 42
                // matches the property text "42".
                string condValue     = Convert.ToString( condition.Value);
            

                switch( condition.Operator)
                {
                    case ConditionOperator.EQUALS:
                        // The == operator compares ordinally and case-sensitively, so "Abc" does
                        // not equal "abc"; EQUALS_IGNORE_CASE is the case-insensitive form.
                        if( m_propertyValue == condValue)
                        {
                            bResult = true;
                        }
                        break;


                    case ConditionOperator.NOT_EQUALS:
                        if( m_propertyValue != condValue)
                        {
                            bResult = true;
                        }
                        break;


                    case ConditionOperator.CONTAINS:
                        // IndexOf, StartsWith and EndsWith called with a single string argument
                        // compare using the current culture, unlike the ordinal EQUALS cases.
                        if( m_propertyValue.IndexOf( condValue) != -1)
                        {
                            bResult= true;
                        }
                        break;


                    case ConditionOperator.NOT_CONTAINS:
                        if( m_propertyValue.IndexOf( condValue) == -1)
                        {
                            bResult = true;
                        }
                        break;


                    case ConditionOperator.STARTS_WITH:
                        if ( m_propertyValue.StartsWith( condValue))
                        {
                            bResult = true;
                        }
                        break;


                    case ConditionOperator.NOT_STARTS_WITH:
                        if ( !m_propertyValue.StartsWith( condValue))
                        {
                            bResult = true;
                        }
                        break;


                    case ConditionOperator.ENDS_WITH:
                        bResult = m_propertyValue.EndsWith( condValue);
                        break;


                    case ConditionOperator.EQUALS_IGNORE_CASE:
                        bResult = string.Equals( m_propertyValue, condValue, StringComparison.OrdinalIgnoreCase);
                        break;


                    // Operators this type does not support, such as LESS or SPECIAL, evaluate to
                    // false here instead of throwing. ValidateCondition is the step that rejects
                    // them.
                    default:
                        bResult = false;
                        break;
                }
            
                return bResult;
            }
            catch
            {
                // Any failure in the block is turned into ConditionValueNotValidException for the
                // condition. That includes a null property value reaching IndexOf or StartsWith.
                throw new ConditionValueNotValidException( condition);
            }
        }


        internal override bool ValidateCondition( Condition condition)
        {
            Trace.LogEnter("StringType", "ValidateCondition");
            if( condition.Value == null)
            {
                throw new ConditionValueNotValidException( condition);
            }
            
            try
            {
                // The converted string is discarded; only a thrown exception matters here.
                Convert.ToString( condition.Value);
            }
            catch
            {
                throw new ConditionValueNotValidException( condition);
            }

            bool operatorOK = false;
            // Accepts the eight operators that EvaluateCondition handles. Any other, including the
            // ordering operators and SPECIAL, throws ConditionOperatorNotValidException.
            switch( condition.Operator)
            {
                case ConditionOperator.EQUALS:

                case ConditionOperator.NOT_EQUALS:

                case ConditionOperator.CONTAINS:

                case ConditionOperator.STARTS_WITH:

                case ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules.ConditionOperator.NOT_CONTAINS:

                case ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules.ConditionOperator.NOT_STARTS_WITH:

                case ConditionOperator.ENDS_WITH:

                case ConditionOperator.EQUALS_IGNORE_CASE:
                    operatorOK = true;
                    break;


                default:
                    operatorOK = false;
                    break;
            }


            if ( operatorOK == false)
            {
                throw new ConditionOperatorNotValidException( condition);
            }

            // Only true can reach this return, since false throws just above.
            return operatorOK;
        }


        /// <summary>
        /// Unlike ValidateCondition, null is accepted here, because Convert.ToString returns an
        /// empty string for it. The method returns false only when the conversion throws.
        /// </summary>
        internal static bool ValidateDataType( object value)
        {
            Trace.LogEnter("StringType", "ValidateDataType");
            try
            {
                Convert.ToString( value);
            }
            catch
            {
                return false;
            }

            return true;
        }

        string m_propertyValue;
    }
}
