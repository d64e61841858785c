using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Xml.Serialization;
using PIA.SpMikeCtrl;

namespace GALNENIA.DeviceControlCenter.Common.EngineOperation
{
    /// <summary>The steps run for one device event (pressed or released) with one modifier key.</summary>
    public class Operation : NotifyPropertyChangedObjectBase
    {
        public Operation()
        {
            Steps = new ObservableCollection<OperationElementBase>();
            Steps.CollectionChanged += (s, e) => FireDescriptionModified();
        }

        private string _Name;
        [XmlAttribute]
        public string Name { get { return _Name; } set { if (SetValue(ref _Name, value)) FireDescriptionModified(); } }

        /// <summary>The device event (stored by its number: the control's enum names some numbers twice).</summary>
        [XmlIgnore]
        public spmControlDeviceEvent Event { get; set; }

        [XmlAttribute("Event")]
        public int EventNumber { get { return (int)Event; } set { Event = (spmControlDeviceEvent)value; } }

        [XmlAttribute]
        public ModifierKeys ModifierKey { get; set; }

        [XmlArray("Steps")]
        [XmlArrayItem(typeof(OperationElementHotkey)), XmlArrayItem(typeof(OperationElementText)),
         XmlArrayItem(typeof(OperationElementStartApplication)), XmlArrayItem(typeof(OperationElementMouseButton)),
         XmlArrayItem(typeof(OperationElementDragonCommand)), XmlArrayItem(typeof(OperationElementDelay))]
        public ObservableCollection<OperationElementBase> Steps { get; private set; }

        /// <summary>The name, else the steps one after the other.</summary>
        [XmlIgnore]
        public string Description
        {
            get { return !string.IsNullOrEmpty(Name) ? Name : string.Join(", ", Steps.Select(s => s.ToString())); }
        }

        public void FireDescriptionModified()
        {
            FirePropertyChangedEvent("Description");
        }

    }
}
