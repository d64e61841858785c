/*
 * A named, typed variable whose value is either a stored string or computed by a delegate on each
 * read; passing a delegate to the constructor also marks the variable read-only.
 */
using System;
using System.Runtime.InteropServices;

using ValdeZa.SpeechExec.Common.EventHandling;

namespace ValdeZa.SpeechExec.Common.IDs
{
    [Serializable]
    [ComVisible(false)]
    public class SystemVariable
    {
        private string m_id;
        /// <summary>
        /// Starts as an empty string, so a variable built without a value reads as "" rather than
        /// null.
        /// </summary>
        private string m_value = "";
        private TemplatedEmptyDelegate<string> m_valueFunction;
        private bool m_readOnly = false;
        private VariableType m_type;

        private SystemVariable() { }

        public SystemVariable(string id, VariableType type)
        {
            m_id = id;
            m_type = type;
        }

        public SystemVariable(string id, VariableType type, string value) : this(id, type)
        {
            m_value = value;
        }

        public SystemVariable(string id, VariableType type, TemplatedEmptyDelegate<string> valueFunction) : this(id, type)
        {
            m_valueFunction = valueFunction;
            m_readOnly = true;
        }

        public string ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// A value function, when present, takes priority over the stored string, so assigning
        /// Value does not change what later reads return.
        /// </summary>
        public virtual string Value
        {
            get
            {
                if (m_valueFunction != null)
                    return m_valueFunction();
                else
                    return m_value;
            }

            set { m_value = value; }
        }

        public TemplatedEmptyDelegate<string> ValueFunction
        {
            set { m_valueFunction = value; }
        }

        public bool ReadOnly
        {
            // A variable reports read-only whenever a value function is set, even after ReadOnly
            // has been set to false.
            get { return (m_valueFunction != null) || m_readOnly; }
            set { m_readOnly = value; }
        }

        public VariableType Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
    }
}
