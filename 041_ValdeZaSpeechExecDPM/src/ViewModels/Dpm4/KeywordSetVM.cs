/*
 * Edits one numbered keyword set from the device settings as two to five editable string wrappers.
 * Each wrapper starts with the stored text for its slot and this set's index. Any change to a
 * wrapper is written straight back through SetKeywordContentString, so DeviceSettings always holds
 * the current text. IsValid combines the validity of the wrappers that exist. SetKeywordValue cuts
 * input to MaxKeywordLength and routes it to a slot by its zero-based index.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using ValdeZa.SpeechExec.Core;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.DPM.ViewModels.Dpm4;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class KeywordSetVM : ObservableObject
    {
        /// <summary>
        /// Longest keyword SetKeywordValue will store; a 35-character value keeps only its first 30
        /// characters.
        /// </summary>
        public const int MaxKeywordLength = 30;

        /// <summary>
        /// DeviceSettings and Index are assigned before Initialize runs, because Initialize reads
        /// both to load the stored keyword texts.
        /// </summary>
        public KeywordSetVM(int index, DeviceSettings deviceSettings)
        {
            Trace.LogEnter("KeywordSetVM", "KeywordSetVM");
            DeviceSettings = deviceSettings;
            Index = index;
            
            Initialize(index);
        }

        protected virtual void Initialize(int index)
        {
            Trace.LogEnter("KeywordSetVM", "Initialize", "{0}", index);
            
            // Settings calls take the slot number first and the set index second, so slot 0 of set
            // 3 is read with (0, 3).
            Keyword1 = ObjectFactory.GetInstance<DpmEnabledString>(false, DeviceSettings.GetKeywordContentString(0, index));
            Keyword1.PropertyChanged += Keyword1_PropertyChanged;
            // Links this object's IsValid to the wrapper's IsValid, so that a wrapper's validity
            // feeds into the combined value.
            this.AddPropertyDependecy(Keyword1, x => x.IsValid, x => x.IsValid);

            Keyword2 = ObjectFactory.GetInstance<DpmEnabledString>(false, DeviceSettings.GetKeywordContentString(1, index));
            Keyword2.PropertyChanged += Keyword2_PropertyChanged;
            this.AddPropertyDependecy(Keyword2, x => x.IsValid, x => x.IsValid);

            // The usage count decides which optional slots exist: 3 adds Keyword3, 4 adds Keyword3
            // and Keyword4, and exactly 5 adds all three. A count above 5 creates Keyword3 and
            // Keyword4 but not Keyword5.
            var keywordCounts = DeviceSettings.KeywordUsageCount;

            if (keywordCounts > 2)
            {
                Keyword3 = ObjectFactory.GetInstance<DpmEnabledString>(false, DeviceSettings.GetKeywordContentString(2, index));
                Keyword3.PropertyChanged += Keyword3_PropertyChanged;
                this.AddPropertyDependecy(Keyword3, x => x.IsValid, x => x.IsValid);
            }

            if (keywordCounts > 3)
            {
                Keyword4 = ObjectFactory.GetInstance<DpmEnabledString>(false, DeviceSettings.GetKeywordContentString(3, index));
                Keyword4.PropertyChanged += Keyword4_PropertyChanged;
                this.AddPropertyDependecy(Keyword4, x => x.IsValid, x => x.IsValid);
            }

            if (keywordCounts == 5)
            {
                Keyword5 = ObjectFactory.GetInstance<DpmEnabledString>(false, DeviceSettings.GetKeywordContentString(4, index));
                Keyword5.PropertyChanged += Keyword5_PropertyChanged;
                this.AddPropertyDependecy(Keyword5, x => x.IsValid, x => x.IsValid);
            }
        }

        [NotNotifyProperty]
        public DeviceSettings DeviceSettings { get; private set; }

        [NotNotifyProperty]
        public int Index { get; private set; }

        [NotNotifyProperty]
        public virtual DpmEnabledString Keyword1 { get; private set; }

        [NotNotifyProperty]
        public virtual DpmEnabledString Keyword2 { get; private set; }

        [NotNotifyProperty]
        public virtual DpmEnabledString Keyword3 { get; private set; }
        
        [NotNotifyProperty]
        public virtual DpmEnabledString Keyword4 { get; private set; }
        
        [NotNotifyProperty]
        public virtual DpmEnabledString Keyword5 { get; private set; }
        
        public virtual bool IsValid
        {
            // A slot that was never created counts as valid, so only the existing keywords decide
            // the result.
            get { return (Keyword1.IsValid) && (Keyword2.IsValid) && ((Keyword3 == null) || (Keyword3.IsValid)) && ((Keyword4 == null) || (Keyword4.IsValid)) && ((Keyword5 == null) || (Keyword5.IsValid)); }
        }
        
        /// <summary>
        /// Any property change on the wrapper, whatever its name, writes the wrapper's string form
        /// back to slot 0 of this set.
        /// </summary>
        void Keyword1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceSettings.SetKeywordContentString(0, Index, (string)Keyword1);
        }

        void Keyword2_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceSettings.SetKeywordContentString(1, Index, (string)Keyword2);
        }

        void Keyword3_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceSettings.SetKeywordContentString(2, Index, (string)Keyword3);
        }

        void Keyword4_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceSettings.SetKeywordContentString(3, Index, (string)Keyword4);
        }

        void Keyword5_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceSettings.SetKeywordContentString(4, Index, (string)Keyword5);
        }

        public void SetKeywordValue(int keywordIndex, string value) 
        {
            Trace.LogEnter("KeywordSetVM", "SetKeywordValue", "{0}, {1}", keywordIndex, value);

            // truncate input to maxlength
            string truncedString = (value.Length > MaxKeywordLength) ? value.Substring(0, MaxKeywordLength) : value; 

            // Zero-based slot index; any index outside 0 to 4 is ignored.
            switch (keywordIndex)
            {
                case 0:
                    Keyword1.Value = truncedString;
                    break;
                case 1:
                    Keyword2.Value = truncedString;
                    break;
                case 2:
                    Keyword3.Value = truncedString;
                    break;
                case 3:
                    Keyword4.Value = truncedString;
                    break;
                case 4:
                    // Keyword5 is written only when it was created, that is when the usage count
                    // was exactly 5.
                    if (Keyword5 != null) Keyword5.Value = truncedString;
                    break;
                default:
                    break;
            }
        }
    }
}
