/*
 * Holds the settings for one smart button mode: a display name taken from the mode's localized
 * description, an image, a lock flag, and, for each of three smart buttons, a table of selectable
 * behaviours with the one currently chosen. Each button's choice is stored as a position in its
 * behaviour dictionary. The Text and Value properties read the entry at that position, and setting
 * Value searches the dictionary for the key and stores the position it finds. The dictionaries
 * start empty and must be filled before Text or Value is read, because reading position 0 of an
 * empty dictionary throws.
 */
using ValdeZa.SpeechExec.Core.Attributes;
using ValdeZa.SpeechExec.Core.UI.Wpf.Mvvm.Foundation;
using ValdeZa.SpeechExec.DPM.Enums;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Core.UI.Wpf.Mvvm.Foundation.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ValdeZa.SpeechExec.DPM.ViewModels.Dpm4
{
    public class SmartButtonConfigVM : ObservableObject
    {
        SmartButtonMode _mode;
        string _image = null;
        string _name = null;
        bool _isLocked = false;
        /// <summary>
        /// These are positions in the matching behaviour dictionary, not behaviour values; 0 is
        /// both the starting value and the fallback for any rejected position.
        /// </summary>
        int _selectedSmartButton1Behaviour = 0;
        int _selectedSmartButton2Behaviour = 0;
        int _selectedSmartButton3Behaviour = 0;

        public SmartButtonConfigVM()
        {
            // The class never adds entries itself. Entries are added through the returned
            // dictionary objects, since only the property reference has a private setter.
            SmartButton1Behaviours = new Dictionary<SmartButtonBehaviour, string>();
            SmartButton2Behaviours = new Dictionary<SmartButtonBehaviour, string>();
            SmartButton3Behaviours = new Dictionary<SmartButtonBehaviour, string>();

            // Each button's index property is linked to its Text and Value properties. A change to
            // the index is then also reported for the two derived properties, which raise no
            // change of their own.
            this.AddPropertyDependecy(this, (SmartButtonConfigVM x) => x.SelectedSmartButton1Behaviour, (SmartButtonConfigVM x) => x.SelectedSmartButton1BehaviourText);
            this.AddPropertyDependecy(this, (SmartButtonConfigVM x) => x.SelectedSmartButton1Behaviour, (SmartButtonConfigVM x) => x.SelectedSmartButton1BehaviourValue);
            this.AddPropertyDependecy(this, (SmartButtonConfigVM x) => x.SelectedSmartButton2Behaviour, (SmartButtonConfigVM x) => x.SelectedSmartButton2BehaviourText);
            this.AddPropertyDependecy(this, (SmartButtonConfigVM x) => x.SelectedSmartButton2Behaviour, (SmartButtonConfigVM x) => x.SelectedSmartButton2BehaviourValue);
            this.AddPropertyDependecy(this, (SmartButtonConfigVM x) => x.SelectedSmartButton3Behaviour, (SmartButtonConfigVM x) => x.SelectedSmartButton3BehaviourText);
            this.AddPropertyDependecy(this, (SmartButtonConfigVM x) => x.SelectedSmartButton3Behaviour, (SmartButtonConfigVM x) => x.SelectedSmartButton3BehaviourValue);
        }

        /// <summary>
        /// The event argument objects are built once for the type and reused for every
        /// notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs _ImageChangedArgs = CreateArgs((SmartButtonConfigVM o) => o.Image);
        private static readonly PropertyChangedEventArgs _NameChangedArgs = CreateArgs((RecordModeVM o) => o.Name);
        private static readonly PropertyChangedEventArgs _IsLockedChangedArgs = CreateArgs((SmartButtonConfigVM o) => o.IsLocked);
        private static readonly PropertyChangedEventArgs _SelectedSmartButton1BehaviourChangedArgs = CreateArgs((SmartButtonConfigVM o) => o.SelectedSmartButton1Behaviour);
        private static readonly PropertyChangedEventArgs _SelectedSmartButton2BehaviourChangedArgs = CreateArgs((SmartButtonConfigVM o) => o.SelectedSmartButton2Behaviour);
        private static readonly PropertyChangedEventArgs _SelectedSmartButton3BehaviourChangedArgs = CreateArgs((SmartButtonConfigVM o) => o.SelectedSmartButton3Behaviour);

        /// <summary>
        /// Setting Mode stores it without a notification of its own and derives Name from the
        /// enum's localized description. Name raises a change only when the text differs, so
        /// switching between two modes with the same description produces no event.
        /// </summary>
        [NotNotifyProperty]
        public SmartButtonMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;

                // Get the localized Description attribute value for this enum.
                Name = value.GetLocalizedDescriptionForField();
            }
        }

        public string Name
        {
            get { return _name; }
            // The setter is private, so Name changes only through the Mode setter.
            private set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(_NameChangedArgs);
                }
            }
        }

        public string Image
        {
            get { return _image; }
            set
            {
                if (_image != value)
                {
                    _image = value;
                    RaisePropertyChanged(_ImageChangedArgs);
                }
            }
        }

        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                if (_isLocked != value)
                {
                    _isLocked = value;
                    RaisePropertyChanged(_IsLockedChangedArgs);
                }
            }
        }

        /// <summary>
        /// Each key is a behaviour and its value is the text shown for it. Positions follow the
        /// dictionary's enumeration order, and position 0 is the default entry.
        /// </summary>
        [NotNotifyProperty]
        public Dictionary<SmartButtonBehaviour, string> SmartButton1Behaviours
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public int SelectedSmartButton1Behaviour
        {
            get { return _selectedSmartButton1Behaviour; }
            set
            {
                // Any position outside 1 to Count-1 is replaced by 0. For example, with three
                // entries, 2 is kept while 3 or -1 becomes 0. The event is raised only when the
                // stored position actually changes.
                int newValue = 0;
                if (value > 0 && value < SmartButton1Behaviours.Count)
                {
                    newValue = value;
                }

                if (_selectedSmartButton1Behaviour != newValue)
                {
                    _selectedSmartButton1Behaviour = newValue;
                    RaisePropertyChanged(_SelectedSmartButton1BehaviourChangedArgs);
                }
            }
        }

        public string SelectedSmartButton1BehaviourText
        {
            // This reads the entry at the stored position. ElementAt walks the entries in order,
            // so the cost grows with the position.
            get { return SmartButton1Behaviours.ElementAt(SelectedSmartButton1Behaviour).Value; }
        }

        [NotNotifyProperty]
        public SmartButtonBehaviour SelectedSmartButton1BehaviourValue
        {
            get { return SmartButton1Behaviours.ElementAt(SelectedSmartButton1Behaviour).Key; }
            // This is a linear search for the key, and the position found is stored through the
            // index setter, which raises the change. An unknown key falls back to position 0, the
            // first entry, rather than keeping the previous choice.
            set
            {
                for (int i = 0; i < SmartButton1Behaviours.Count; i++)
                {
                    if (SmartButton1Behaviours.ElementAt(i).Key == value)
                    {
                        SelectedSmartButton1Behaviour = i;
                        return;
                    }
                }
                SelectedSmartButton1Behaviour = 0;
            }
        }

        [NotNotifyProperty]
        public Dictionary<SmartButtonBehaviour, string> SmartButton2Behaviours
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public int SelectedSmartButton2Behaviour
        {
            get { return _selectedSmartButton2Behaviour; }
            // This uses the same clamping as button 1, checked against the number of entries in
            // SmartButton2Behaviours.
            set
            {
                int newValue = 0;
                if (value > 0 && value < SmartButton2Behaviours.Count)
                {
                    newValue = value;
                }

                if (_selectedSmartButton2Behaviour != newValue)
                {
                    _selectedSmartButton2Behaviour = newValue;
                    RaisePropertyChanged(_SelectedSmartButton2BehaviourChangedArgs);
                }
            }
        }

        public string SelectedSmartButton2BehaviourText
        {
            // Reading this throws when SmartButton2Behaviours is empty, since position 0 does not
            // exist.
            get { return SmartButton2Behaviours.ElementAt(SelectedSmartButton2Behaviour).Value; }
        }

        [NotNotifyProperty]
        public SmartButtonBehaviour SelectedSmartButton2BehaviourValue
        {
            get { return SmartButton2Behaviours.ElementAt(SelectedSmartButton2Behaviour).Key; }
            // This searches in the same way as button 1: a matching key stores its position, and
            // an unknown key falls back to position 0.
            set
            {
                for (int i = 0; i < SmartButton2Behaviours.Count; i++)
                {
                    if (SmartButton2Behaviours.ElementAt(i).Key == value)
                    {
                        SelectedSmartButton2Behaviour = i;
                        return;
                    }
                }
                SelectedSmartButton2Behaviour = 0;
            }
        }

        [NotNotifyProperty]
        public Dictionary<SmartButtonBehaviour, string> SmartButton3Behaviours
        {
            get;
            private set;
        }

        [NotNotifyProperty]
        public int SelectedSmartButton3Behaviour
        {
            get { return _selectedSmartButton3Behaviour; }
            // This uses the same clamping as button 1, checked against the number of entries in
            // SmartButton3Behaviours.
            set
            {
                int newValue = 0;
                if (value > 0 && value < SmartButton3Behaviours.Count)
                {
                    newValue = value;
                }

                if (_selectedSmartButton3Behaviour != newValue)
                {
                    _selectedSmartButton3Behaviour = newValue;
                    RaisePropertyChanged(_SelectedSmartButton3BehaviourChangedArgs);
                }
            }
        }

        public string SelectedSmartButton3BehaviourText
        {
            // Reading this throws when SmartButton3Behaviours is empty, since position 0 does not
            // exist.
            get { return SmartButton3Behaviours.ElementAt(SelectedSmartButton3Behaviour).Value; }
        }

        [NotNotifyProperty]
        public SmartButtonBehaviour SelectedSmartButton3BehaviourValue
        {
            get { return SmartButton3Behaviours.ElementAt(SelectedSmartButton3Behaviour).Key; }
            // This searches in the same way as button 1: a matching key stores its position, and
            // an unknown key falls back to position 0.
            set
            {
                for (int i = 0; i < SmartButton3Behaviours.Count; i++)
                {
                    if (SmartButton3Behaviours.ElementAt(i).Key == value)
                    {
                        SelectedSmartButton3Behaviour = i;
                        return;
                    }
                }
                SelectedSmartButton3Behaviour = 0;
            }
        }
    }
}
