using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace GALNENIA.DeviceControlCenter.Common.EngineOperation
{
    /// <summary>How Dragon and the microphone are muted against each other.</summary>
    public enum DragonMuteMode
    {
        NoMute,
        MuteDragon,
        MuteDevice,
    }

    /// <summary>
    /// The application control configuration: one profile per target program (the default profile has none), each
    /// mapping device button events to operations. It is kept as an XML file (Save/Load; export and import).
    /// </summary>
    [XmlRoot("ApplicationControlConfiguration")]
    public class ApplicationControlConfiguration : NotifyPropertyChangedObjectBase
    {
        private static readonly XmlSerializer _Serializer = CreateSerializer();

        /// <summary>The serializer of the file; the modified flag of the objects is no part of it.</summary>
        private static XmlSerializer CreateSerializer()
        {
            var overrides = new XmlAttributeOverrides();
            overrides.Add(typeof(GALNENIA.Common.UI.NotifyPropertyChangedObjectBase), "IsModified", new XmlAttributes { XmlIgnore = true });
            return new XmlSerializer(typeof(ApplicationControlConfiguration), overrides);
        }

        public ApplicationControlConfiguration()
        {
            ApplicationProfileList = new ObservableCollection<ApplicationProfile>();
        }

        [XmlArray("Profiles"), XmlArrayItem("Profile")]
        public ObservableCollection<ApplicationProfile> ApplicationProfileList { get; set; }

        private DragonMuteMode _DragonMuteMode = DragonMuteMode.MuteDragon;
        public DragonMuteMode DragonMuteMode { get { return _DragonMuteMode; } set { SetValue(ref _DragonMuteMode, value); } }

        private bool _EnableDragonReRecordingWithMicrophoneMute;
        public bool EnableDragonReRecordingWithMicrophoneMute
        {
            get { return _EnableDragonReRecordingWithMicrophoneMute; }
            set { SetValue(ref _EnableDragonReRecordingWithMicrophoneMute, value); }
        }

        /// <summary>The active profile of a program (by file name without extension), else the active default profile.</summary>
        public ApplicationProfile GetProfile(string applicationName)
        {
            return ApplicationProfileList.FirstOrDefault(p => p.Active && !string.IsNullOrEmpty(p.TargetApplication)
                                                             && string.Equals(p.TargetApplication, applicationName, System.StringComparison.OrdinalIgnoreCase))
                ?? ApplicationProfileList.FirstOrDefault(p => p.Active && string.IsNullOrEmpty(p.TargetApplication));
        }

        public void Save(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                Save(stream);
        }

        public void Save(Stream stream)
        {
            _Serializer.Serialize(stream, this);
        }

        /// <summary>Replaces this configuration's content with the file's.</summary>
        public void Load(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                Load(stream);
        }

        public void Load(Stream stream)
        {
            var loaded = (ApplicationControlConfiguration)_Serializer.Deserialize(stream);
            ApplicationProfileList = loaded.ApplicationProfileList;
            DragonMuteMode = loaded.DragonMuteMode;
            EnableDragonReRecordingWithMicrophoneMute = loaded.EnableDragonReRecordingWithMicrophoneMute;
        }

        /// <summary>A deep copy: the copy shares no profile, operation or step with this one.</summary>
        public object Clone()
        {
            using (var stream = new MemoryStream())
            {
                Save(stream);
                stream.Position = 0;
                var copy = new ApplicationControlConfiguration();
                copy.Load(stream);
                return copy;
            }
        }
    }

    /// <summary>The operations of one target program (TargetApplication null or empty: the default profile).</summary>
    public class ApplicationProfile : NotifyPropertyChangedObjectBase
    {
        public ApplicationProfile()
        {
            OperationList = new ObservableCollection<Operation>();
        }

        private string _TargetApplication;
        [XmlAttribute]
        public string TargetApplication { get { return _TargetApplication; } set { SetValue(ref _TargetApplication, value); } }

        private bool _Active;
        [XmlAttribute]
        public bool Active { get { return _Active; } set { SetValue(ref _Active, value); } }

        [XmlArray("Operations"), XmlArrayItem("Operation")]
        public ObservableCollection<Operation> OperationList { get; set; }
    }
}
