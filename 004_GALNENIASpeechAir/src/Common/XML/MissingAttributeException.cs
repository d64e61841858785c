/*
 * Exception for a required XML attribute that is absent, with the standard constructors plus one
 * that names the element and attribute.
 */
using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.Common.XML
{
    [Serializable]
    public class MissingAttributeException : Exception
    {
        public MissingAttributeException(string message, Exception inner)
            : base(message, inner)
        { }
        public MissingAttributeException() : base()
        { }

        public MissingAttributeException(string message)
            : base(message)
        { }

        protected MissingAttributeException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Element Device and attribute Id give "Required attribute is missing.  Element: Device;
        /// attribute: Id", with two spaces after the first period and no final period.
        /// </summary>
        public MissingAttributeException(string elementName, string attributeName)
            : base("Required attribute is missing.  Element: " + elementName + "; attribute: " + attributeName)
        { }
    }
}
