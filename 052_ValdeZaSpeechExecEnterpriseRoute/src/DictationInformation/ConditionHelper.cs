using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Internal.Logging;

using System;

using ETask = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using PSPSCORE = ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation.CoreProperties;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.DictationInformation
{
    /// <summary>
    /// Entry point for checking and evaluating routing rule conditions. It picks a typed wrapper
    /// for the condition's property and hands the work to it.
    /// </summary>
    public class ConditionHelper
    {
        #region protected

        /// <summary>
        /// Initializes a new instance of the <see cref="ConditionHelper"/> class.
        /// </summary>
        protected ConditionHelper()
        {
            Trace.LogEnter("ConditionHelper", "ConditionHelper");
        }

        #endregion protected

        #region private

        /// <summary>
        /// The m_dictProp control object.
        /// </summary>
        private DictController.DictationPropertyControl m_dictPropControl;

        #endregion private

        #region public

        /// <summary>
        /// Gets the i.
        /// </summary>
        /// <returns></returns>
        public static ConditionHelper I
        {
            // The first access registers a new instance; every later access returns the one
            // already registered.
            get
            {
                if (!ObjectFactory.ContainsInstance<ConditionHelper>())
                {
                    ObjectFactory.RegisterInstance(typeof(ConditionHelper), new ConditionHelper());
                }

                return ObjectFactory.GetInstance<ConditionHelper>();
            }
        }

        /// <summary>
        /// Initializes the specified dictProp control.
        /// </summary>
        /// <param name="dictPropControl">The dictProp control.</param>
        public void Initialize(DictController.DictationPropertyControl dictPropControl)
        {
            // This must run before any non-core property is resolved, because
            // GetPropertyTypeInstance reads the configuration through this control.
            Trace.LogEnter("ConditionHelper", "Initialize");
            m_dictPropControl = dictPropControl;
        }

        /// <summary>
        /// Validates the condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns></returns>
        public bool ValidateCondition(ETask.Rules.Condition condition)
        {
            Trace.LogEnter("ConditionHelper", "ValidateCondition");
            // Core properties are typed by CorePropertyHelper; all other identifiers are looked up
            // in the dictation property configuration.
            var basicTypeObj = ObjectFactory.GetInstance<PSPSCORE.CorePropertyHelper>().IsCoreProperty(condition.DictationPropertyId) ? ObjectFactory.GetInstance<PSPSCORE.CorePropertyHelper>().GetPropertyTypeInstance(condition.DictationPropertyId) : GetPropertyTypeInstance(condition.DictationPropertyId);

            // A property type with no wrapper gives false here. A wrapper throws instead of
            // returning false when the value or operator is not valid.
            return basicTypeObj != null && basicTypeObj.ValidateCondition(condition);
        }

        /// <summary>
        /// Evaluates the condition.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public virtual bool EvaluateCondition(ETask.Rules.Condition condition, object value)
        {
            Trace.LogEnter("ConditionHelper", "EvaluateCondition");
            // Here the wrapper is built from the dictation's actual value, so the comparison runs
            // against that value and not against a placeholder.
            var basicTypeObj = ObjectFactory.GetInstance<PSPSCORE.CorePropertyHelper>().IsCoreProperty(condition.DictationPropertyId) ? ObjectFactory.GetInstance<PSPSCORE.CorePropertyHelper>().GetPropertyTypeInstance(condition.DictationPropertyId, value) : GetPropertyTypeInstance(condition.DictationPropertyId, value);

            // False when the value does not suit the property type, because no wrapper is built in
            // that case.
            return basicTypeObj != null && basicTypeObj.EvaluateCondition(condition);
        }

        /// <summary>
        /// Gets a Type object corresponding to the requested basic type.
        /// </summary>
        /// <param name="basicType">Basic type for which to retrieve the appropriate Type instance.</param>
        /// <returns>Instance of the <see cref="PropTypes.BaseType"/> class.</returns>
        internal PropTypes.BaseType GetPropTypeBasedOnBasicType(Shared.enBasicTypes basicType)
        {
            Trace.LogEnter("ConditionHelper", "GetPropTypeBasedOnBasicType");

            // Each case puts a placeholder value of the right type here, so only the type of the
            // resulting wrapper matters during validation. DOCUMENT has no case and keeps the
            // plain object.
            object value = new object();
            switch (basicType)
            {
                case Shared.enBasicTypes.ENUM:
                    value = 0;
                    break;

                case Shared.enBasicTypes.INTEGER:
                    value = 0;
                    break;

                case Shared.enBasicTypes.DIRECTORY:
                    value = "";
                    break;

                case Shared.enBasicTypes.FILE:
                    value = "";
                    break;

                case Shared.enBasicTypes.STRING:
                    value = "";
                    break;

                case Shared.enBasicTypes.MULTIENUM:
                    // Enum placeholders go through the flag-summing branch below, which parses the
                    // value's text, so any number gives an IntegerType.
                    value = 2;
                    break;

                case Shared.enBasicTypes.BOOL:
                    value = true;
                    break;

                case Shared.enBasicTypes.DATETIME:
                    value = new DateTime();
                    break;

                case Shared.enBasicTypes.FLOAT:
                    value = 0.0f;
                    break;

                case Shared.enBasicTypes.DATE:
                    value = new DateTime();
                    break;
            }
            // Falls through to the value overload so that the type mapping lives in one place.
            return GetPropTypeBasedOnBasicType(basicType, value);
        }

        /// <summary>
        /// Gets a Type object corresponding to the requested basic type.
        /// </summary>
        /// <param name="basicType">Basic type for which to retrieve the appropriate Type instance.</param>
        /// <param name="value">The value.</param>
        /// <returns>Instance of the <see cref="PropTypes.BaseType"/> class.</returns>
        internal PropTypes.BaseType GetPropTypeBasedOnBasicType(Shared.enBasicTypes basicType, object value)
        {
            Trace.LogEnter("ConditionHelper", "GetPropTypeBasedOnBasicType");
            PropTypes.BaseType basicTypeObj = null;
            // Types with no case, or values that fail their type check, return null, and the
            // caller treats null as a condition that is not met.
            switch (basicType)
            {
                case Shared.enBasicTypes.ENUM:
                    // An empty text value is read as zero, so a blank address property compares as
                    // 0.
                    if (value.ToString() == "")
                    {
                        value = 0;
                    }

                    if (PropTypes.IntegerType.ValidateDataType(value))
                    {
                        // The value is converted as in the integer case, so a value that passes
                        // ValidateDataType through conversion is accepted whatever type it is boxed as.
                        basicTypeObj = new PropTypes.IntegerType(System.Convert.ToInt32(value));
                    }
                    break;

                case Shared.enBasicTypes.DIRECTORY:
                    if (PropTypes.StringType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.StringType(System.Convert.ToString(value));
                    }
                    break;

                case Shared.enBasicTypes.BOOL:
                    // Empty text becomes false, so a blank flag matches conditions that compare
                    // against false.
                    if (value.ToString() == "")
                    {
                        value = false;
                    }

                    if (PropTypes.BoolType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.BoolType(System.Convert.ToBoolean(value));
                    }
                    break;

                case Shared.enBasicTypes.DATETIME:
                    // Empty text becomes DateTime.MinValue, which is the value new DateTime()
                    // produces.
                    if (value.ToString() == "")
                    {
                        value = new DateTime();
                    }

                    if (PropTypes.DateTimeType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.DateTimeType(System.Convert.ToDateTime(value));
                    }
                    break;

                case Shared.enBasicTypes.FLOAT:
                    if (value.ToString() == "")
                    {
                        value = 0.0f;
                    }

                    if (PropTypes.FloatType.ValidateDataType(value))
                    {
                        // The cast needs a boxed float.
                        // FloatType.ValidateDataType already rejects anything else, so a double or
                        // text is skipped and the result is null.
                        basicTypeObj = new PropTypes.FloatType((float)value);
                    }
                    break;

                case Shared.enBasicTypes.INTEGER:
                    if (value.ToString() == "")
                    {
                        value = 0;
                    }

                    if (PropTypes.IntegerType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.IntegerType(System.Convert.ToInt32(value));
                    }
                    break;

                case Shared.enBasicTypes.DATE:
                    if (value.ToString() == "")
                    {
                        value = new DateTime();
                    }

                    if (PropTypes.DateTimeType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.DateTimeType(System.Convert.ToDateTime(value));
                    }
                    break;

                // Text-like types (directory, file, string, document) are all compared as strings.
                case Shared.enBasicTypes.FILE:
                    if (PropTypes.StringType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.StringType(System.Convert.ToString(value));
                    }
                    break;

                case Shared.enBasicTypes.STRING:
                    if (PropTypes.StringType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.StringType(System.Convert.ToString(value));
                    }
                    break;

                case Shared.enBasicTypes.DOCUMENT:
                    if (PropTypes.StringType.ValidateDataType(value))
                    {
                        basicTypeObj = new PropTypes.StringType(System.Convert.ToString(value));
                    }
                    break;

                case Shared.enBasicTypes.MULTIENUM:
                    // An empty enum value means no flags are set, so it becomes IntegerType(0).
                    if (value.ToString() == "")
                    {
                        value = 0;
                        basicTypeObj = new PropTypes.IntegerType(0);
                    }
                    else
                    {
                        int count = 0;
                        // Comma-separated flag values are summed into one mask. For example, "1,4"
                        // gives 5. Parts that cannot be parsed count as 0, and a flag listed twice
                        // is added twice.
                        foreach (string attrib in value.ToString().Split(','))
                        {
                            int attribConverted;
                            int.TryParse(attrib, out attribConverted);
                            count += attribConverted;
                        }
                        basicTypeObj = new PropTypes.IntegerType(count);
                    }
                    break;
            }

            return basicTypeObj;
        }

        /// <summary>
        /// Gets the type of the property, based on the dictation property.
        /// </summary>
        /// <param name="dictationPropertyId">The dictation property id.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private PropTypes.BaseType GetPropertyTypeInstance(string dictationPropertyId, object value)
        {
            Trace.LogEnter("ConditionHelper", "GetPropertyTypeInstance", "{0}", dictationPropertyId);
            // receive dictation property type information
            IDictationPropertyConfiguration dictPropConf = null;
            // Throws a NullReferenceException if Initialize has not been called.
            m_dictPropControl.GetDictationPropertyConfiguration(ref dictPropConf);
            IDictationPropertyInformation dictPropInfo = null;
            // Unlike the overload without a value, a failed lookup here is not wrapped, so the
            // original exception reaches the caller.
            dictPropConf.GetDictationPropertyInformation(dictationPropertyId, ref dictPropInfo);
            return GetPropTypeBasedOnBasicType(dictPropInfo.Type, value);
        }

        /// <summary>
        /// Gets the type of the property.
        /// </summary>
        /// <param name="dictationPropertyId">The dictation property id.</param>
        /// <returns></returns>
        private PropTypes.BaseType GetPropertyTypeInstance(string dictationPropertyId)
        {
            Trace.LogEnter("ConditionHelper", "GetPropertyTypeInstance", "{0}", dictationPropertyId);
            // receive dictation property type information
            IDictationPropertyConfiguration dictPropConf = null;
            m_dictPropControl.GetDictationPropertyConfiguration(ref dictPropConf);
            IDictationPropertyInformation dictPropInfo = null;
            try
            {
                // A lookup failure here is rethrown as ConditionPropertyIdNotValidException, so an
                // unknown property id is reported as a condition error.
                dictPropConf.GetDictationPropertyInformation(dictationPropertyId, ref dictPropInfo);
            }
            catch (Exception ex)
            {
                throw new Exceptions.ConditionPropertyIdNotValidException(string.Format("The dictation property identifier ({0}) of the condition couldn't be parsed by the Workflow Manager. Check whether this property identifier exists in the DictationPropertyConfiguration.xml file.", dictationPropertyId), ex);
            }
            return GetPropTypeBasedOnBasicType(dictPropInfo.Type);
        }
        #endregion public
    }
}
