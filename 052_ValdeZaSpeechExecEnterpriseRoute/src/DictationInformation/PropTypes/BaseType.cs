using ValdeZa.SpeechExec.Internal.Logging;


using ETask = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.PropTypes
{
    /// <summary>
    /// Base class for the typed wrappers that check a rule condition's value and operator, and
    /// compare that value with a dictation property value.
    /// </summary>
    internal abstract class BaseType
    {
        /// <summary>
        /// The m_dict prop id.
        /// </summary>
        private string m_dictPropId;

        /// <summary>
        /// The m_prop value.
        /// </summary>
        private object m_propValue;

        /// <summary>
        /// Validates the condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        internal abstract bool ValidateCondition(ETask.Rules.Condition condition);

        /// <summary>
        /// taskdescription of condition
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        internal abstract bool EvaluateCondition(ETask.Rules.Condition condition);

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseType"/> class.
        /// </summary>
        internal BaseType()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseType"/> class.
        /// </summary>
        /// <param name="dictPropId">The dict prop id.</param>
        /// <param name="propValue">The prop value.</param>
        internal BaseType(string dictPropId, object propValue)
        {
            // Only this constructor stores these fields; the subclasses shown here use the
            // parameterless one and keep their own typed value.
            m_dictPropId = dictPropId;
            m_propValue = propValue;
        }
    }
}
