using System;
using System.ComponentModel;
using System.Reflection;

namespace ValdeZa.SpeechExec.Core.Attributes
{
    /// <summary>
    /// Description attribute whose text is the string resource of the given name, read from the
    /// static property of that name on the given resource class (a generated Resources.Designer class).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type _resourceType;

        public LocalizableDescriptionAttribute(string resourceName, Type resourceType)
            : base(resourceName)
        {
            _resourceType = resourceType;
        }

        /// <summary>
        /// The resource text in the current UI culture; the resource name when there is no such resource.
        /// </summary>
        public override string Description
        {
            get
            {
                PropertyInfo property = _resourceType == null ? null :
                    _resourceType.GetProperty(DescriptionValue, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                return property == null ? DescriptionValue : property.GetValue(null, null) as string;
            }
        }
    }
}
