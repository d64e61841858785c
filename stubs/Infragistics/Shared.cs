// Stand-in for Infragistics.Shared (Infragistics WinForms): the base classes of the sub-objects (appearances, tabs, tools, columns).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Infragistics.Shared
{
    /// <summary>A sub-object of a control; its properties are kept in a bag, and a change is reported to the owner.</summary>
    public abstract class SubObjectBase
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object Tag { get; set; }
        public string ForceApplyResources { get; set; }

        /// <summary>Raised after any property of the object is set.</summary>
        internal event EventHandler SubObjectPropChanged;

        protected T Get<T>(T fallback = default(T), [CallerMemberName] string name = null)
        {
            object v;
            return values.TryGetValue(name, out v) ? (T)v : fallback;
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            values[name] = value;
            OnSubObjectPropChanged();
        }

        /// <summary>Whether the property was given a value.</summary>
        protected bool IsSet(string name) { return values.ContainsKey(name); }

        protected void CopyValuesFrom(SubObjectBase other)
        {
            foreach (var kv in other.values) values[kv.Key] = kv.Value;
        }

        protected void ResetValues() { values.Clear(); OnSubObjectPropChanged(); }

        protected virtual void OnSubObjectPropChanged()
        {
            SubObjectPropChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Something that can be selected: a row or a cell.</summary>
    public interface ISelectableItem { bool Selected { get; } }

    public abstract class KeyedSubObjectBase : SubObjectBase
    {
        public virtual string Key { get; set; }
        public override string ToString() { return Key ?? base.ToString(); }
    }
}
