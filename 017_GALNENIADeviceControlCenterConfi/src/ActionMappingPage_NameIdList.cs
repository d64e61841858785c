/*
 * Supplies id and display-name pairs for binding event choices to lists, with one shared, lazily
 * built list per device type. Each static property builds its list on first read through
 * BuildEventList and stores it in a static field, so later reads return the same instance.
 * BuildEventList takes the event ids for one device type from the factory defaults XML and looks
 * up each display name in the assembly's resources. ReplaceContent refills an existing collection
 * in place, so views already bound to it receive the collection's change notifications instead of
 * needing a new object.
 */
namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Resources;
    using System.Xml.Linq;
    using Logger = GALNENIA.Common.Logger;
    using GALNENIA.DeviceControlCenter.Common;

    /// <summary>
    /// Contains the id and the name for static event lists
    /// </summary>
    public class NameIdObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
    }

    /// <summary>
    /// Contains a list of <see cref="NameIdObject"/> for binding
    /// </summary>
    public class NameIdList : ObservableCollection<NameIdObject>
    {
        /// <summary>
        /// Replaces all items in the list.
        /// </summary>
        /// <param name="newList">The new list.</param>
        public void ReplaceContent(NameIdList newList)
        {
            Logger.Trace.LogEnter("NameIdList", "ReplaceContent");

            // Clearing comes first, so a null newList leaves this list empty rather than
            // unchanged.
            Clear();
            if (newList != null)
            {
                foreach (var item in newList)
                {
                    // Items are added by reference, so this list and newList share the same
                    // NameIdObject instances.
                    Add(item);
                }
            }
        }

        /// <summary>
        /// SpeechMike events only
        /// </summary>
        public static NameIdList SpeechMikeEventList
        {
            get
            {
                if (_SpeechMikeEventList == null)
                {
                    // SpeechMike and SpeechMikeAir use the same "SpeechMikeEvent_" resource
                    // prefix, so the same event id gets the same name on both devices; FootControl
                    // and AllEvents use "Event_".
                    _SpeechMikeEventList = BuildEventList("SpeechMike", "SpeechMikeEvent_");
                }
                return _SpeechMikeEventList;
            }
        }
        /// <summary>
        /// Caches the SpeechMike list once the property has built it; null means it has not been
        /// built yet.
        /// </summary>
        private static NameIdList _SpeechMikeEventList;

        /// <summary>
        /// SpeechMikeAir events only
        /// </summary>
        public static NameIdList SpeechMikeAirEventList
        {
            get
            {
                if (_SpeechMikeAirEventList == null)
                {
                    _SpeechMikeAirEventList = BuildEventList("SpeechMikeAir", "SpeechMikeEvent_");
                }
                return _SpeechMikeAirEventList;
            }
        }
        private static NameIdList _SpeechMikeAirEventList;

        /// <summary>
        /// FootControl events only
        /// </summary>
        public static NameIdList FootControlEventList
        {
            get
            {
                if (_FootControlEventList == null)
                {
                    _FootControlEventList = BuildEventList("FootControl", "Event_");
                }
                return _FootControlEventList;
            }
        }
        private static NameIdList _FootControlEventList;

        /// <summary>
        /// All supported events
        /// </summary>
        public static NameIdList AllEventList
        {
            get
            {
                if (_AllEventList == null)
                {
                    _AllEventList = BuildEventList("AllEvents", "Event_");
                }
                return _AllEventList;
            }
        }
        private static NameIdList _AllEventList;

        private static NameIdList BuildEventList(string deviceType, string resourcePrefix)
        {
            Logger.Trace.LogEnter("NameIdList", "BuildEventList", null, deviceType, resourcePrefix);

            NameIdList list = new NameIdList();
            // ResourceManager.GetString returns null for a key that is not in the resources, so an
            // event without a matching entry gets a null Name.
            ResourceManager resources = new ResourceManager("GALNENIA.DeviceControlCenter.Configuration.Properties.Resources", typeof(NameIdList).Assembly);

            XElement root = XElement.Parse(Helpers.FactoryDefaults);
            // Single throws InvalidOperationException unless exactly one EventList has a
            // DeviceType attribute equal to deviceType; the Event elements keep their document
            // order in the result.
            var eventList = root.Element("EventLists").Elements("EventList").Single(type => type.Attribute("DeviceType").Value == deviceType).Elements("Event");
            NameIdObject item;
            foreach (var eventItem in eventList)
            {
                item = new NameIdObject();
                // The Id attribute is required here, because a missing one makes .Value throw
                // NullReferenceException.
                item.Id = eventItem.Attribute("Id").Value;
                // The resource key is the prefix joined to the id: id "3" with prefix "Event_"
                // looks up "Event_3".
                item.Name = resources.GetString(resourcePrefix + item.Id);
                list.Add(item);
            }

            return list;
        }
    }
}
