using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace ValdeZa.SpeechExec.Common.UserSettings
{
    /// <summary>
    /// One value that the user typed into an editable list property and that the list offers again.
    /// </summary>
    [Serializable]
    public class UserCustomStringProperty
    {
        public string PropertyID { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// The user's custom string values, a property ID and a value each; adding one raises the controller's change event.
    /// </summary>
    public class UserCustomStringPropertyCollection
    {
        private readonly List<UserCustomStringProperty> m_items = new List<UserCustomStringProperty>();
        private readonly Action m_changed;

        internal UserCustomStringPropertyCollection(Action changed)
        {
            m_changed = changed;
        }

        internal List<UserCustomStringProperty> Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// The entry with this property ID and value; null when there is none.
        /// </summary>
        public UserCustomStringProperty this[string propertyID, string value]
        {
            get { return m_items.FirstOrDefault(item => item.PropertyID == propertyID && item.Value == value); }
        }

        public void Add(string propertyID, string value)
        {
            m_items.Add(new UserCustomStringProperty { PropertyID = propertyID, Value = value });
            m_changed?.Invoke();
        }
    }

    /// <summary>
    /// Keeps the custom string values of the user (setting Dict_CustomStringPropValues, as Base64 text) and hands
    /// them to the property lists.
    /// </summary>
    public sealed class UserCustomStringsController
    {
        private static readonly UserCustomStringsController m_instance = new UserCustomStringsController();

        private UserCustomStringsController()
        {
            CustomStringProperties = new UserCustomStringPropertyCollection(() => UserCustomStringPropertiesChanged?.Invoke());
        }

        public static UserCustomStringsController I
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Raised when a value is added, so that the owner stores the list.
        /// </summary>
        public event Action UserCustomStringPropertiesChanged;

        /// <summary>
        /// Whether typed values are remembered (setting Dict_CustomStringPropValuesEnabled).
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// True once the stored values have been read.
        /// </summary>
        public bool Initialized { get; private set; }

        public UserCustomStringPropertyCollection CustomStringProperties { get; private set; }

        /// <summary>
        /// The values kept for the property, in the order they were added.
        /// </summary>
        public string[] GetCustomStringsByPropertyID(string propertyID)
        {
            return CustomStringProperties.Items.Where(item => item.PropertyID == propertyID).Select(item => item.Value).ToArray();
        }

        public string ToBase64()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(typeof(List<UserCustomStringProperty>)).Serialize(stream, CustomStringProperties.Items);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Replaces the values with those of the Base64 text.
        /// </summary>
        public void FromBase64(string base64)
        {
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64)))
            {
                List<UserCustomStringProperty> items = (List<UserCustomStringProperty>)new XmlSerializer(typeof(List<UserCustomStringProperty>)).Deserialize(stream);
                CustomStringProperties.Items.Clear();
                CustomStringProperties.Items.AddRange(items);
            }
            Initialized = true;
        }
    }
}
