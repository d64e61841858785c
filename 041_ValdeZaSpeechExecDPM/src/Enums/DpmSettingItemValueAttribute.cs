using System;

namespace ValdeZa.SpeechExec.DPM.Enums
{
    /// <summary>
    /// Custom attribute for a property where there is a corresponding DpmSetting. 
    /// Naming of the DPM settings is inconsistent. This avoids tying the code to very specific
    /// string names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class DpmSettingItemValueAttribute : System.Attribute
    {
    
        /// <summary>
        /// Initializes a new instance of the DpmSettingItemValueAttribute class.
        /// </summary>
        /// <param name="dpmSettingItem">DpmSettingItem</param>
        public DpmSettingItemValueAttribute(DpmSettingItems dpmSettingItem)
        {
            // One setting per property, not inherited, so a lookup reads just the attribute on the
            // declaring property.
            this.Value = dpmSettingItem;
        }

        /// <summary>
        /// Gets the value of the Setting.
        /// </summary>
        public DpmSettingItems Value { get; private set; }
    }
}
