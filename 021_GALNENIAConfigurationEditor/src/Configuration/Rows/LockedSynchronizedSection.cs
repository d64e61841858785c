namespace GALNENIA.ConfigurationEditor.Configuration.Rows
{
    using NLog;
    using GALNENIA.SpeechAir.Common;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;

    /// <summary>
    /// Container for a set of "locked" settings which must be synchronized with
    /// one single "lock" checkbox per set. Other settings are rendered ungrouped.
    /// </summary>
    internal class LockedSynchronizedSection : CompositeSectionBase, ISetting
    {
        /// <summary>
        /// Set while the lock state is being propagated so that change events raised by the other
        /// members are ignored instead of propagating again.
        /// </summary>
        private bool _SuspendLockedListening;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="settings">Content, i.e. the original and nested child settings.
        /// They are presented as ungrouped. Settings may be null (i.e. ignored here).</param>
        public LockedSynchronizedSection(params ISetting[] settings)
            : base(settings)
        {
            // Observers are attached to the initial settings here; settings added or removed later
            // are handled through CollectionChanged.
            AttachObservers(Settings);

            // add/remove
            Settings.CollectionChanged += SettingList_CollectionChanged;
        }

        /// <summary>
        /// Implements the synchronization of ISetting.Locked
        /// </summary>
        private void Setting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Locked changes are propagated; other property changes are ignored.
            if ( _SuspendLockedListening  || e.PropertyName != "Locked")
            {
                return; // not me or circular
            }

            _SuspendLockedListening = true;
            try
            {
                var setting = sender as ISetting;
                if (setting == null)
                {
                    return; // nothing to do
                }

                // propagate state of the current "sender" setting to other members
                var newState = setting.Locked;
                // The sender is included in the loop; assigning its own state back is harmless
                // because a setter that sees no change raises no event.
                foreach (var other in Settings)
                {
                    // Every member receives the new state, so a member whose Locked setter throws,
                    // such as a composite section, must not be placed directly in this list.
                    other.Locked = newState;
                }
            }
            finally
            {
                _SuspendLockedListening = false;
            }
        }

        private void SettingList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // remove observation from old/removed settings
            RemoveObservers(e.OldItems);

            // observe new added settings
            AttachObservers(e.NewItems);
        }

        /// <summary>
        /// Adds PropertyChanged observers to the provided list of items.
        /// </summary>
        /// <param name="list">List of objects</param>
        private void AttachObservers(IEnumerable list)
        {
            if (list == null)
            {
                return;
            }

            foreach (var item in list)
            {
                // Members that do not raise PropertyChanged are not observed and so never start
                // propagation, but they still receive the new state.
                var notify = item as INotifyPropertyChanged;
                if (notify != null)
                {
                    notify.PropertyChanged += Setting_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Removes PropertyChanged observers to the provided list of items.
        /// </summary>
        /// <param name="list">List of objects</param>
        private void RemoveObservers(IEnumerable list)
        {
            if (list == null)
            {
                return;
            }

            foreach (var item in list)
            {
                var notify = item as INotifyPropertyChanged;
                if (notify != null)
                {
                    notify.PropertyChanged -= Setting_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// <overridedoc/>
        /// </summary>
        public string Caption
        {
            get { return null; }
            // This section has no caption; reads give null and writes throw.
            set { throw new System.NotSupportedException("INTERNAL ERROR: should not be called"); }
        }

        /// <summary>
        /// <overridedoc/>
        /// </summary>
        public bool Locked
        {
            get { throw new System.NotSupportedException(); }
            set { throw new System.NotSupportedException(); }
        }
    }
}
