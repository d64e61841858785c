using System;

namespace ValdeZa.SpeechExec.DictController
{
    /// <summary>
    /// Base class of the typed dictation property values (string, integer, date, enumeration...).
    /// Min and Max come from the property configuration; NaN means no bound.
    /// </summary>
    public abstract class DictationPropertyType : ICloneable
    {
        protected string m_sIdentifier = "";
        protected double m_dfMin = double.NaN;
        protected double m_dfMax = double.NaN;

        /// <summary>Name of the dictation property.</summary>
        public string Identifier
        {
            get { return m_sIdentifier; }
            set { m_sIdentifier = value; }
        }

        public double Min
        {
            get { return m_dfMin; }
            set { m_dfMin = value; }
        }

        public double Max
        {
            get { return m_dfMax; }
            set { m_dfMax = value; }
        }

        /// <summary>False marks a value that has not been set yet, such as an unset timestamp.</summary>
        public bool Valid { get; set; } = true;

        public abstract void SetValueAsString(string sValue);

        public abstract override string ToString();

        public virtual bool IsValueInRange()
        {
            return true;
        }

        public abstract object CreateValueInRange();

        public abstract object Clone();
    }
}
