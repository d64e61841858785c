/*
 * Holds an ordered list of delivery profiles, lets callers add, remove and look them up by key or
 * by type, and turns the whole object into bytes or Base64 text and back with BinaryFormatter.
 * ToBase64 and FromBase64 wrap ToByteArray and FromByteArray, and Clone chains the two to build a
 * copy through a serialization round trip. Reading back goes through a nested binder that resolves
 * only types from this assembly or ArrayList. The list is the only state, and FromBase64 replaces
 * it wholesale rather than merging.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ValdeZa.SpeechExec;
using SpExec.Core.Email.Profiles;

namespace SpExec.Core.Email.Settings
{
    /// <summary>
    /// This class contains the parameters for the email and print profiles.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class DeliverySettings
    {
        /// <summary>
        /// Untyped list: lookups cast each entry with 'as DeliveryProfile', so an entry of any
        /// other type stops a search early and the search yields null.
        /// </summary>
        private ArrayList m_profileList;

        // IMPORTANT:
        // Note that we can allow ourselves to keep this property public because class DeliverySettings
        // is sealed and this property cannot therefore be manipulated via derivation.
        public ArrayList DeliveryProfiles {
            get {return m_profileList;}
            set {m_profileList = value;}
        }

        public DeliverySettings()
        {
            Trace.LogEnter("DeliverySettings", "DeliverySettings");
            m_profileList = new ArrayList(); 
        }

        public void Add(DeliveryProfile profile)
        {
            Trace.LogEnter("DeliverySettings", "Add", "{0}", profile);
            m_profileList.Add(profile);
        }

        /// <summary>
        /// index must lie between 0 and Count or ArrayList.Insert throws; the profile then sits at
        /// that position and later entries shift up by one.
        /// </summary>
        public void Add(DeliveryProfile profile, int index)
        {
            Trace.LogEnter("DeliverySettings", "Add", "{0}, {1}", profile, index);
            m_profileList.Insert(index, profile);
        }

        public void Remove(int iIndex)
        {
            Trace.LogEnter("DeliverySettings", "Remove", "{0}", iIndex);
            m_profileList.RemoveAt(iIndex);
        }

        public void Remove(DeliveryProfile profile)
        {
            Trace.LogEnter("DeliverySettings", "Remove", "{0}", profile);
            // Removes only the first entry equal to profile; nothing happens if none matches.
            m_profileList.Remove(profile);
        }

        public void Remove(string sKey)
        {
            // Does nothing when sKey is null or no profile has that key.
            Trace.LogEnter("DeliverySettings", "Remove", "{0}", sKey);
            DeliveryProfile profile = GetProfileByKey(sKey);
            if (profile != null) {
                m_profileList.Remove(profile);
            }
        }

        public DeliveryProfile GetProfileByKey(string sKey)
        {
            Trace.LogEnter("DeliverySettings", "GetProfileByKey", "{0}", sKey);
            DeliveryProfile profile = null;
            if (sKey != null) {
                // Both sides are lowercased, so the match ignores case, e.g. "Mail" finds a
                // profile keyed "MAIL".
                sKey = sKey.ToLower();

                for (int i=0; i < m_profileList.Count; i++) {
                    profile = m_profileList[i] as DeliveryProfile;
                    if (profile == null || profile.Key.ToLower() == sKey) {
                        break;
                    }
                    // Resetting to null here means a full pass without a match returns null rather
                    // than the last profile examined.
                    profile = null;
                }
            }
            return profile;
        }

        public DeliveryProfile GetProfileByType(DeliveryProfileType profileType)
        {
            Trace.LogEnter("DeliverySettings", "GetProfileByType");
            DeliveryProfile profile = null;

            for (int i=0; i < m_profileList.Count; i++) {
                profile = m_profileList[i] as DeliveryProfile;
                // Returns the first profile of the given type only; later profiles of the same
                // type are never reached.
                if (profile == null || profile.ProfileType == profileType) {
                    break;
                }
                profile = null;
            }
            return profile;
        }

        public void ReplaceByType(DeliveryProfile profile)
        {
            Trace.LogEnter("DeliverySettings", "ReplaceByType", "{0}", profile);
            DeliveryProfile prevProfile = null;

            int i;
            for (i=0; i < m_profileList.Count; i++) {
                prevProfile = m_profileList[i] as DeliveryProfile;
                if (prevProfile == null || prevProfile.ProfileType == profile.ProfileType) {
                    // The matching profile is removed and the new one appended, so a replacement
                    // moves to the end of the list instead of keeping its position, and only the
                    // first of several same-type profiles is replaced.
                    m_profileList.Remove(prevProfile);
                    m_profileList.Add(profile);
                    break;
                }
                prevProfile = null;
            }
            // Not found -> add
            if (i == m_profileList.Count) {
                m_profileList.Add(profile);
            }
        }

        /// <summary>
        /// Create a copy
        /// </summary>
        /// <returns></returns>
        public DeliverySettings Clone()
        {
            Trace.LogEnter("DeliverySettings", "Clone");
            DeliverySettings copySettings = new DeliverySettings();
            // The round trip serializes the profiles as well, so changes to the clone don't reach
            // this instance; if reading back fails, FromBase64 leaves the new instance with its
            // empty list.
            copySettings.FromBase64(ToBase64());
            return copySettings;
        }

        public string ToBase64()
        {
            Trace.LogEnter("DeliverySettings", "ToBase64");
            string result = "";
            try {
                // Serialization errors are logged and swallowed, so callers get an empty result
                // instead of an exception.
                result = Convert.ToBase64String(ToByteArray());
            }
            catch (Exception exc) {
                Trace.LogError(exc);
            }
            return result;
        }

        public void FromBase64(string settingsString)
        {
            Trace.LogEnter("DeliverySettings", "FromBase64");
            try {
                DeliverySettings inputSettings = FromByteArray(Convert.FromBase64String(settingsString));
                // The current list is kept when the text doesn't decode to a settings object that
                // has a list.
                if (inputSettings != null && inputSettings.DeliveryProfiles != null) {
                    m_profileList = inputSettings.DeliveryProfiles;
                }
            }
            catch (Exception exc) {
                Trace.LogError(exc);
            }
        }

        public byte[] ToByteArray()
        {
            Trace.LogEnter("DeliverySettings", "ToByteArray");
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();

            // Serializes the whole object graph, so every entry in the list must be serializable
            // or Serialize throws; unlike ToBase64, this method doesn't catch that.
            formatter.Serialize(stream, this);
            stream.Flush();

            return(stream.ToArray());
        }

        public static DeliverySettings FromByteArray(byte[] byteArray)
        {
            Trace.LogEnter("DeliverySettings", "FromByteArray");
            try {
                BinaryFormatter formatter = new BinaryFormatter();
                // The binder is set before Deserialize so that every type name in the stream
                // passes through BindToType.
                formatter.Binder = new DeliveryTypesBinder();
                MemoryStream stream = new MemoryStream(byteArray);

                return formatter.Deserialize(stream) as DeliverySettings;
            }
            catch {
                // Any failure, including a rejected type or malformed bytes, becomes null; a
                // stream holding some other type also yields null through the as cast.
                return (DeliverySettings) null;
            }
        }

        /// <summary>
        /// Limits the types read back to the ones ToByteArray writes: this assembly's settings,
        /// profiles and enums, and the ArrayList that holds the profiles.
        /// </summary>
        private sealed class DeliveryTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the name without throwing; an unknown name gives null and is rejected
                // below like any type outside the allowed set.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || (type.Assembly != typeof(DeliverySettings).Assembly && type != typeof(ArrayList))) {
                    throw new SerializationException("Type not allowed in delivery settings: " + typeName);
                }
                return type;
            }
        }
    }
}
