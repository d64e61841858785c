/*
 * Typed store for dictation audio and window settings, built on the user settings base class. The
 * static constructor registers each of the six IDs once per type, with its data type and default
 * text, in the shared SettingItemDefaults registry. Construction, and every load from file, calls
 * AddDefaultItems, so an item missing from the file is filled in from its registered default. Each
 * property reads an item by ID, casts it to IntSettingItem, and on write stores the changed item
 * back with setItem.
 */
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;
using ValdeZa.SpeechExec.Common.UserSettings;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Settings
{
    //----------------------------------------------------------------------
    internal class DictationSettings:UserSettingsBase
    {
        // -----------------------------------------------------------------
        //  Static Initialization
        // -----------------------------------------------------------------
        static DictationSettings()
        {
            // The defaults are given as text and typed as INT. Volume starts at -1, tone and speed
            // at 50, and each window coordinate at 100.
            SettingItemDefaults.I.addItemDefinition(
                DictationSettingIDs.Audio_Volume,
                SettingDataType.INT,
                "-1");
            SettingItemDefaults.I.addItemDefinition(
                DictationSettingIDs.Audio_Tone,
                SettingDataType.INT,
                "50");
            SettingItemDefaults.I.addItemDefinition(
                DictationSettingIDs.Audio_PlaybackSpeed,
                SettingDataType.INT,
                "50");
            SettingItemDefaults.I.addItemDefinition(
                DictationSettingIDs.Audio_StereoChannelMode,
                SettingDataType.INT,
                "-1"); //-1=STEROE, 0=LEFT, 1=RIGHT

            SettingItemDefaults.I.addItemDefinition(
                DictationSettingIDs.Window_X_Position,
                SettingDataType.INT,
                "100");
            SettingItemDefaults.I.addItemDefinition(
                DictationSettingIDs.Window_Y_Position,
                SettingDataType.INT,
                "100");
        }

        // define a magic id number to be a valid role ID which should 
        //  never appear as a valid role ID in a stand-alone solution
        readonly private int SettingsRole = 1000000;
		
        //-------------------------------------------------------------------
        public DictationSettings():base(enWorklistUserRoleEnum.USERROLE_SETTING_DICTATION)
        {
            // The base class is given the dictation user role. The items themselves are added
            // under SettingsRole.
            Trace.LogEnter("DictationSettings", "DictationSettings");
            // Adding defaults at construction means every setting has an item before any property
            // is used.
            AddDefaultItems();
        }

        //----------------------------------------------------------------------
        public override void initFromFile( string sFileSpec )
        {
            Trace.LogEnter("DictationSettings", "initFromFile", @"{0}", sFileSpec);

            try
            {
                // Errors from the base loader are logged and not rethrown, so callers go on with
                // whatever items exist.
                base.initFromFile(sFileSpec);
            }
            catch
            {
                Trace.LogError(string.Format(@"error occured in reading config file {0}",
                    sFileSpec));
            }

            // Runs after loading, whether or not the load succeeded. Only IDs still missing get a
            // default item, and values read from the file are kept.
            AddDefaultItems();
        }

        //----------------------------------------------------------------------
        void AddDefaultItems()
        {
            Trace.LogEnter("DictationSettings", "AddDefaultItems");
            // Each call adds an item under SettingsRole only if that ID has none yet.
            addDefaultItemIfNew(SettingsRole, DictationSettingIDs.Audio_Volume);
            addDefaultItemIfNew(SettingsRole, DictationSettingIDs.Audio_Tone);
            addDefaultItemIfNew(SettingsRole, DictationSettingIDs.Audio_PlaybackSpeed);
            addDefaultItemIfNew(SettingsRole, DictationSettingIDs.Audio_StereoChannelMode);
            addDefaultItemIfNew(SettingsRole, DictationSettingIDs.Window_X_Position);
            addDefaultItemIfNew(SettingsRole, DictationSettingIDs.Window_Y_Position);
        }

        //----------------------------------------------------------------------
        public int Audio_Volume
        {
            get
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_Volume);
                // A null item returns -1 here, not the registered default.
                if (item == null)
                {
                    // The value is not available in ini file
                    // Set to default
                    return -1;
                }

                // The cast relies on the item being an integer item, which matches the INT type
                // registered for this ID.
                return ((IntSettingItem)item).IntValue;
            }
            set
            {
                // Setters have no fallback, so the item must already exist; AddDefaultItems
                // provides it.
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_Volume);

                ((IntSettingItem)item).IntValue = value;

                // The changed item is written back with setItem; the value is only in memory until
                // the file is saved.
                setItem(item);
            }
        }
        //----------------------------------------------------------------------
        public int Audio_Tone
        {
            get
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_Tone);
                if (item == null)
                {
                    // The value is not available in ini file
                    // Set to default 
                    return -1;
                }

                // The null fallback here is -1, while the registered default for tone is "50".
                return ((IntSettingItem)item).IntValue;
            }
            set
            {
                 SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_Tone);

                ((IntSettingItem)item).IntValue = value;

                setItem(item);
            }
        }
        //----------------------------------------------------------------------
        public int Audio_PlaybackSpeed
        {
            get
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_PlaybackSpeed);
                if (item == null)
                {
                    // The value is not available in ini file
                    // Set to default  
                    return -1;
                }

                // The null fallback here is also -1, while the registered default for playback
                // speed is "50".
                return ((IntSettingItem)item).IntValue;
           }
           set
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_PlaybackSpeed);

                ((IntSettingItem)item).IntValue = value;

                setItem(item);
            }
        }
        //----------------------------------------------------------------------
        public int Audio_StereoChannelMode
        {
            get
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_StereoChannelMode);
                if (item == null)
                {
                    // The value is not available in ini file
                    // Set to Pres:-1=STEROE, 0=LEFT, 1=RIGHT
                    return -1;
                }

                return ((IntSettingItem)item).IntValue;
            }
            set
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Audio_StereoChannelMode);

                ((IntSettingItem)item).IntValue = value;

                setItem(item);
            }
        }

        //----------------------------------------------------------------------
        public int Window_X_Position
        {
            get
            {
                // Unlike the audio getters, the window getters have no null fallback and rely on
                // the item existing.
                return ((IntSettingItem)getItem(DictationSettingIDs.Window_X_Position)).IntValue;
            }
            set
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Window_X_Position);

                ((IntSettingItem)item).IntValue = value;

                setItem(item);
            }
        }
        //----------------------------------------------------------------------
        public int Window_Y_Position
        {
            get
            {
                return ((IntSettingItem)getItem(DictationSettingIDs.Window_Y_Position)).IntValue;
            }
            set
            {
                SettingItemBase item =
                    getItem(DictationSettingIDs.Window_Y_Position);

                ((IntSettingItem)item).IntValue = value;

                setItem(item);
            }
        }

        //----------------------------------------------------------------------
        public override SettingItemBase[] getItemArray(int iRoleID)
        {
            // Only adds trace logging; the items come unchanged from the base class.
            Trace.LogEnter("DictationSettings", "getItemArray", @"{0}", iRoleID);
            return base.getItemArray(iRoleID);
        }
    }
}
