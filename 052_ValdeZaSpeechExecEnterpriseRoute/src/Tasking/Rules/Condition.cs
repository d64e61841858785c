/*
 * A rule condition pairs a dictation property id with an operator and a cloneable value. Validate
 * throws for a null id or null value, then returns the result of
 * ConditionHelper.I.ValidateCondition for this condition.
 */
using System;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules
{
    /// <summary>
    /// Condition that is part of a Rule
    /// </summary>
    [Serializable]
    public class Condition
    {
        private string m_dictPropId;
        private ConditionOperator m_operator;
        private ICloneable m_value;

        public Condition(string dictPropId, ConditionOperator op, ICloneable value)
        {
            Trace.LogEnter("Condition", "Condition", "{0}", dictPropId);
            m_dictPropId = dictPropId;
            m_operator = op;
            m_value = value;
        }

        public Condition Clone()
        {
            Trace.LogEnter("Condition", "Clone");
            // Copies the value through ICloneable; a null value makes this throw
            // NullReferenceException, so Clone relies on the same non-null value that Validate
            // checks.
            return new Condition(m_dictPropId, m_operator, (ICloneable)m_value.Clone());
        }

        public bool Validate()
        {
            Trace.LogEnter("Condition", "Validate");
            // Only null is rejected here; an empty id is passed on to the helper.
            if (m_dictPropId == null)
            {
                throw new ConditionPropertyIdNotValidException(this);
            }

            if (m_value == null)
            {
                throw new ConditionValueNotValidException(this);
            }

            return ConditionHelper.I.ValidateCondition(this);
        }

        public string DictationPropertyId
        {
            get { return m_dictPropId; }
        }

        public ConditionOperator Operator
        {
            get { return m_operator; }
        }

        public ICloneable Value
        {
            get { return m_value; }
        }
    }
}
