/*
 * Keeps dictation property values so they can be copied into a later dictation, when the setting
 * to reuse previous properties is on. SaveEditablePropertiesIfEnabled replaces the stored set with
 * a dictation's values. It keeps only IDs listed in the settings that have a value and are
 * editable by the current role. InitializePropertiesFromSavedData writes the stored values onto
 * another dictation. The single instance is created by the static constructor and exposed through
 * I.
 */
using System;
using System.Collections.Generic;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.Worklist.Helpers;

namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    internal sealed class StorePropertyController
    {
        //
        // singleton member
        //
        private static StorePropertyController m_instance;
        /// <summary>
        /// Stored values keyed by property ID; the set is replaced as a whole on each successful
        /// save.
        /// </summary>
        private Dictionary<string, object> m_hshSavedProperties;
        private System.Collections.Specialized.StringCollection m_colAllowedToSavePropIDs;

        static StorePropertyController()
        {
            if (m_instance == null)
            {
                m_instance = new StorePropertyController();
            }
        }

        private StorePropertyController()
        {
            Trace.LogEnter("StorePropertyController", "StorePropertyController");
            m_hshSavedProperties = new Dictionary<string, object>();
        }
        /// <summary>
        /// Gets this singleton object.
        /// </summary>
        internal static StorePropertyController I
        {
            get
            {
                return m_instance;
            }
        }

        public System.Collections.Specialized.StringCollection SavedPropertyIDs
        {
            get
            {
                // A new collection is built on each call, so changing it does not affect the
                // stored values.
                System.Collections.Specialized.StringCollection collIDs = new System.Collections.Specialized.StringCollection();
                foreach (string id in m_hshSavedProperties.Keys)
                {
                    collIDs.Add(id);
                }
                return collIDs;
            }
        }

        public bool IsPropertyStoringEnabled
        {
            get
            {
                return UserSettController.QuickAccess.Dict_AutoReusePreviousDictPropAtNewDict;
            }
        }

        public void InitializePropertiesFromSavedData(IDictationProperty dictInfo)
        {
            Trace.LogEnter("StorePropertyController", "InitializePropertiesFromSavedData");
            // With the setting off, the target dictation is left unchanged even if values are
            // stored.
            if (!IsPropertyStoringEnabled)
            {
                return;
            }
            foreach (string sPropID in m_hshSavedProperties.Keys)
            {
                dictInfo.SetCustomProperty(sPropID, m_hshSavedProperties[sPropID]);
            }
        }

        public void SaveEditablePropertiesIfEnabled(IDictationProperty dictInfo)
        {
            Trace.LogEnter("StorePropertyController", "SaveEditablePropertiesIfEnabled");
            if (!IsPropertyStoringEnabled)
            {
                return;
            }

            // The allowed IDs are read again from the settings on every save.
            m_colAllowedToSavePropIDs = new System.Collections.Specialized.StringCollection();
            m_colAllowedToSavePropIDs.AddRange(UserSettController.QuickAccess.Dict_AutoReusePreviousDictPropIDs);
            if (m_colAllowedToSavePropIDs.Count == 0)
            {
                // An empty allowed list returns before Clear, so previously stored values remain.
                return;
            }

            string[] asIDs = null;
            string sPropID;
            object oValue = null;
            IDictationPropertyInformation propInfo = null;

            dictInfo.GetDictationPropertyIdentifiers(ref asIDs);
            // Clearing only after these checks means a save that returns early keeps the old
            // values.
            m_hshSavedProperties.Clear();
            for (int i = 0; i < asIDs.Length; i++)
            {
                sPropID = asIDs[i];
                if (!m_colAllowedToSavePropIDs.Contains(sPropID))
                {
                    continue;
                }
                try
                {
                    // oValue is reset per property, so if this call fails nothing is
                    // stored under this ID.
                    oValue = null;
                    dictInfo.GetCustomProperty(sPropID, ref oValue);
                }
                catch (Exception e)
                {
                    Trace.LogError("Cannot get " + sPropID + " dictation property value.", null);
                    Trace.LogDebug(e);
                }

                // Properties without a value, or whose value could not be read, are not stored.
                if (oValue == null)
                {
                    continue;
                }
                propInfo = DictContWrapper.getDictationPropertyInfoObject(sPropID);
                if (propInfo == null)
                {
                    continue;
                }
                // A value is stored only if the current role may edit the property. For example, a
                // property editable only by transcriptionists is skipped when an author saves.
                if ((propInfo.EditableByAuthor && RoleInfo.IsAuthor) ||
                    (propInfo.EditableByTranscriptionist && RoleInfo.IsTranscriptionist))
                {
                    m_hshSavedProperties.Add(sPropID, oValue);
                }
            }
        }

        public void ClearSavedProperties()
        {
            Trace.LogEnter("StorePropertyController", "ClearSavedProperties");
            m_hshSavedProperties.Clear();
        }
    }
}
