/*
 * Base for SpeechMike editor configurations that builds rows into Settings, each row created with
 * a SpeechMikePremiumDefaultsRepository made for the device's LFH. Subclasses call the Add methods
 * in the order they want the sections shown. AddButtonSettings makes one event row per button ID,
 * plus a section of barcode-mapping rows on barcode devices. AddSpeechMikePremiumSettings adds the
 * general rows: PickAndDropTime offers 0 to 250 in steps of 10, from Enumerable.Range(0, 26) times
 * 10, and BarcodeMode appears only on barcode devices, with null in its slot otherwise.
 * AddSpeechMikeAirSettings adds the Air rows under a caption the caller chooses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.ConfigurationEditor.Configuration.Rows;
using GALNENIA.ConfigurationEditor.Configuration.Cells;
using GALNENIA.ConfigurationEditor;
using PIA.SpMikeCtrl;
using GALNENIA.SpeechAir.SDK;
using GALNENIA.RemoteDeviceManagement.Common;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor.NewEditor 
{
    internal abstract class SpeechMikeEditorConfigurationBase : RemoteDeviceManagerEditorConfigurationBase
    {
        /// <summary>
        /// Prefix for every resource key and setting ID built here, including button captions and
        /// section titles.
        /// </summary>
        protected const string ResourcePrefixText = "SMPII";


        protected SpeechMikeEditorConfigurationBase(int LFH, DisplayMode displayMode) : base(LFH, displayMode)
        {
            // Set once in the constructor, before any Add method runs, because every Add method
            // reads the button IDs, the barcode flag or the row source from it.
            FactoryDefaults = new SpeechMikePremiumDefaultsRepository(LFH);
        }

        protected SpeechMikePremiumDefaultsRepository FactoryDefaults
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds all button event settings depending on the connected device type
        /// </summary>
        protected void AddButtonSettings()
        {
            // add button settings
            var buttonIds = FactoryDefaults.GetButtonIdList();
            var buttonEventsSection = new CollapsibleSection(ResourcePrefixText, "ButtonEvents_Section");
            foreach (var buttonId in buttonIds)
            {
                // Each button ID is also the setting name of its row; the choices come from
                // spmConfigurationEvents and each choice's text from GetButtonEventDisplayText.
                EditorRow<object, string> buttonEventRow = EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, buttonId, EnumCellEditor.GetEnumSpec<spmConfigurationEvents>(), x => GetButtonEventDisplayText(x)), FactoryDefaults);
                SetButtonCaption(buttonEventRow, buttonId);
                buttonEventsSection.Settings.Add(buttonEventRow);
            }
            this.Settings.Add(buttonEventsSection);

            // add map barcode settings if applicable
            if (FactoryDefaults.IsBarcodeDevice)
            {
                var mapBarcodeEventsSection = new CollapsibleSection(ResourcePrefixText, "MapBarcodeEvents_Section");
                foreach (var buttonId in buttonIds)
                {
                    Func<bool, string>  getTextFunc = GetMapBarcodetDisplayText;
                    // The setting name is the button ID with MapBarcode appended. On barcode
                    // devices each button gets one event row and one mapping row, and
                    // SetButtonCaption captions both.
                    EditorRow<bool, string> mapBarcodeRow = EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, buttonId + "MapBarcode", getTextFunc, null), FactoryDefaults);
                    SetButtonCaption(mapBarcodeRow, buttonId);
                    mapBarcodeEventsSection.Settings.Add(mapBarcodeRow);
                }
                this.Settings.Add(mapBarcodeEventsSection);
            }
        }



        /// <summary>
        /// Add all the settings of a speech mike premium device
        /// </summary>
        protected void AddSpeechMikePremiumSettings()
        {
            // Add SpeechMike settings
            this.Settings.AddRange(new ISetting[] 
            {
                new CollapsibleSection(ResourcePrefixText, "Settings_Section", new ISetting[]
                {
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "ScrollWheelVolume"), FactoryDefaults),
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "Trackball"), FactoryDefaults),
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "SwitchClicks"), FactoryDefaults),
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "LowPowerMode"), FactoryDefaults),
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "Lock"), FactoryDefaults),
                    EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "TrackballSensitivity", EnumCellEditor.GetEnumSpec<spmTrackballSensitivity>()), FactoryDefaults),
                    FactoryDefaults.IsBarcodeDevice ? EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "BarcodeMode", EnumCellEditor.GetEnumSpec<spmBarcodeMode>()), FactoryDefaults) : null,
                    EditorRowFactory.Create<int>(new IntWithListCellEditor(ResourcePrefixText, "PickAndDropTime", Enumerable.Range(0,26).Select(x=> x * 10)), FactoryDefaults),
                    EditorRowFactory.Create<object>(new EnumCellEditor(ResourcePrefixText, "MotionControl", EnumCellEditor.GetEnumSpec<spmMotionControlConfigurationType>()), FactoryDefaults),
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "ScrollWheelOnFKeys"), FactoryDefaults)

                }),
            });
        }

        /// <summary>
        /// bool.ToString gives True or False, so the keys are ConfigurationEditor.bool.True and
        /// ConfigurationEditor.bool.False.
        /// </summary>
        private string GetMapBarcodetDisplayText(bool value)
        {
            return GALNENIA.RemoteDeviceManagement.Common.Res.ResourceManager.GetString($"ConfigurationEditor.bool.{value}");
        }
        protected void SetButtonCaption(ISetting editorRow, string buttonId)
        {
            string caption;
            // A device-specific caption with the LFH as the last key part is tried first, then the
            // general caption for the button. If neither resource exists, the row keeps its
            // caption.
            if (GALNENIA.ConfigurationEditor.Res.GetString(out caption, "Settings", ResourcePrefixText, buttonId, LFH.ToString()))
            {
                editorRow.Caption = caption;
            }
            else if (GALNENIA.ConfigurationEditor.Res.GetString(out caption, "Settings", ResourcePrefixText, buttonId))
            {
                editorRow.Caption = caption;
            }

        }

        protected string GetButtonEventDisplayText(object eventId)
        {
                // Unboxing with (int) requires the boxed event to be an int or an int-based enum,
                // otherwise it throws InvalidCastException. The key uses the numeric value, so
                // event 5 gives ConfigurationEditor.speechmike_event.5.
                return GALNENIA.RemoteDeviceManagement.Common.Res.ResourceManager.GetString($"ConfigurationEditor.speechmike_event.{(int)eventId}");
        }

        /// <summary>
        /// captionResourceId picks the section title, and additionalSetting, if given, becomes the
        /// last row. The three timing rows offer only their listed values, each shown through a
        /// resource key ending in that value.
        /// </summary>
        protected void AddSpeechMikeAirSettings(string captionResourceId, ISetting additionalSetting = null)
        {
            // Add SpeechMikeAir settings
            this.Settings.AddRange(new ISetting[]
            {
                new CollapsibleSection(ResourcePrefixText, captionResourceId, new ISetting[]
                {
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "AcousticalWarning"), FactoryDefaults),
                    EditorRowFactory.Create<bool>(new BooleanCellEditor(ResourcePrefixText, "Haptical"), FactoryDefaults),
                    EditorRowFactory.Create<int?>(new NullableIntWithListCellEditor(ResourcePrefixText, "SleepModeTime", new int[]{3, 6, 12, 18, 24,30,60,120,180,240,0}, x=> GetSleepModeTimeDisplayText(x)),FactoryDefaults),
                    EditorRowFactory.Create<int?>(new NullableIntWithListCellEditor(ResourcePrefixText, "OORDisconnectTimeout", new int[]{0,6,12,24,60,120,180,240,255},x=> GetOORDisconnectTimeoutDisplayText(x)),FactoryDefaults),
                    EditorRowFactory.Create<int?>(new NullableIntWithListCellEditor(ResourcePrefixText, "SwitchOffTime", new int[]{1,2,6,12,24,60,72,120,240,0}, x=> GetSwitchOffTimeDisplayText(x)),FactoryDefaults),
                    additionalSetting,
                })
            });
        }

        /// <summary>
        /// Example: 30 gives the key ConfigurationEditor.SM.SleepModeTime.30;
        /// ResourceManager.GetString returns null for a value that has no resource entry.
        /// </summary>
        private string GetSleepModeTimeDisplayText(int value)
        {
            return GALNENIA.RemoteDeviceManagement.Common.Res.ResourceManager.GetString($"ConfigurationEditor.SM.SleepModeTime.{value}");
        }
        
        private string GetOORDisconnectTimeoutDisplayText(int value)
        {
            return GALNENIA.RemoteDeviceManagement.Common.Res.ResourceManager.GetString($"ConfigurationEditor.SM.OORDisconnectTimeout.{value}");
        }      
        
        private string GetSwitchOffTimeDisplayText(int value)
        {
            return GALNENIA.RemoteDeviceManagement.Common.Res.ResourceManager.GetString($"ConfigurationEditor.SM.SwitchOffTime.{value}");
        }
    }
}
