using System;

namespace SpExec.Core.UI.Wpf.Mvvm.Foundation
{
    /// <summary>
    /// Marks a property of an ObservableObject whose changes are not announced: PropertyChanged is
    /// not raised for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class NotNotifyPropertyAttribute : Attribute
    {
    }
}
