/*
 * Exception for an XML attribute whose value is invalid; besides the standard constructors, one
 * builds its message from element, attribute, type and value.
 */
using System;
using System.Runtime.Serialization;

namespace GALNENIA.SpeechAir.Common.XML
{
    [Serializable]
    internal class InvalidAttributeException : Exception
    {
        public InvalidAttributeException(string message, Exception inner)
            : base(message, inner)
        { }
        public InvalidAttributeException() : base()
        { }

        public InvalidAttributeException(string message)
            : base(message)
        { }

        protected InvalidAttributeException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Enum types print as Enum and others by TypeCode name: element Device, attribute Volume,
        /// type int and value abc give "Attribute is invalid. Element: Device; attribute: Volume;
        /// type: Int32; value: abc.".
        /// </summary>
        public InvalidAttributeException(string elementName, string attributeName, Type attributeType, string value, Exception innerException) :
            base("Attribute is invalid. Element: " + elementName + "; attribute: " + attributeName + "; type: " + ((attributeType.IsEnum) ? "Enum" : Type.GetTypeCode(attributeType).ToString()) + "; value: " + value + ".", innerException)
        { }
    }
}
