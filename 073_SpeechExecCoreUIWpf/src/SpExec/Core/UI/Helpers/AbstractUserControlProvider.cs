using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpExec.Core.UI.Helpers
{
    /// <summary>
    /// Lets the Windows Forms designer open controls derived from an abstract user control: the
    /// abstract base is described to it as UserControl.
    /// </summary>
    public class AbstractUserControlProvider : TypeDescriptionProvider
    {
        public AbstractUserControlProvider() : base(TypeDescriptor.GetProvider(typeof(UserControl)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            return objectType.IsAbstract && typeof(UserControl).IsAssignableFrom(objectType) ? typeof(UserControl) : base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            if (objectType.IsAbstract && typeof(UserControl).IsAssignableFrom(objectType)) objectType = typeof(UserControl);
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
