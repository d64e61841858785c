/*
 * Keeps an ordered list of delivery profiles that callers can add to, remove from and search by
 * index, reference, key or type. Every lookup scans from the start and returns the first match, so
 * list order decides which profile wins when keys or types repeat. ToBase64 serializes the whole
 * object, FromBase64 takes the list from a deserialized instance, and Clone chains the two.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Delivery
{
    using System;
    using ValdeZa.SpeechExec.Common.Utility;
    using System.Collections;
    using System.Runtime.InteropServices;

    
    [Serializable]
    [ComVisible(false)]
    public sealed class DeliverySettings
    {
        /// <summary>
        /// Holds the profiles in insertion order. The DeliveryProfiles property hands out this same
        /// list, so changes made through it affect these settings directly.
        /// </summary>
        private ArrayList m_profileList;

        public DeliverySettings()
        {
            Trace.LogEnter("DeliverySettings", "DeliverySettings");
            m_profileList = new ArrayList();
        }


        public void Add( DeliveryProfile profile)
        {
            Trace.LogEnter("DeliverySettings", "Add", "{0}", profile);
            m_profileList.Add( profile);
        }

        public void Add( DeliveryProfile profile, int index)
        {
            Trace.LogEnter("DeliverySettings", "Add", "{0}, {1}", profile, index);
            // ArrayList.Insert accepts indexes from 0 to Count. Passing Count appends, and any
            // index outside that range throws ArgumentOutOfRangeException.
            m_profileList.Insert( index, profile);
        }


        public void Remove( int iIndex)
        {
            Trace.LogEnter("DeliverySettings", "Remove", "{0}", iIndex);
            m_profileList.RemoveAt( iIndex);
        }


        public void Remove( DeliveryProfile profile)
        {
            Trace.LogEnter("DeliverySettings", "Remove", "{0}", profile);
            // ArrayList.Remove uses Equals, and no profile type shown overrides it, so only that
            // same instance is removed. A profile that is not in the list is ignored.
            m_profileList.Remove( profile);
        }


        public void Remove( string sKey)
        {
            Trace.LogEnter("DeliverySettings", "Remove", "{0}", sKey);
            DeliveryProfile profile = GetProfileByKey( sKey);
            if ( profile != null)
            {                
                m_profileList.Remove( profile);
            }
        }


        public DeliveryProfile GetProfileByKey( string sKey)
        {
            Trace.LogEnter("DeliverySettings", "GetProfileByKey", "{0}", sKey);
            DeliveryProfile result = null;

            if ( sKey != null)
            {
                // Both sides are lower-cased, so a lookup for "Mail" finds a profile keyed "mail".
                // A null key returns null without scanning.
                sKey = sKey.ToLower();
                for ( int i=0; i < m_profileList.Count; i++)
                {
                    result = m_profileList[i] as DeliveryProfile;
                    // An entry that is not a DeliveryProfile ends the scan with null, and so does
                    // reaching the end without a match.
                    if ( result == null || result.Key.ToLower() == sKey)
                    {
                        break;
                    }
                    else
                    {
                        result = null;
                    }
                }
            }

            return result;
        }


        public DeliveryProfile GetProfileByType( DeliveryProfileType profileType)
        {
            Trace.LogEnter("DeliverySettings", "GetProfileByType");
            DeliveryProfile result = null;

            for ( int i=0; i < m_profileList.Count; i++)
            {
                result = m_profileList[i] as DeliveryProfile;
                if ( result == null || result.ProfileType == profileType)
                {
                    break;
                }
                else
                {
                    result = null;
                }
            }

            return result;
        }


        public void ReplaceByType( DeliveryProfile profile)
        {
            Trace.LogEnter("DeliverySettings", "ReplaceByType", "{0}", profile);
            DeliveryProfile foundProfile = null;

            int i=0;
            for ( ; i < m_profileList.Count; i++)
            {
                foundProfile = m_profileList[i] as DeliveryProfile;
                if ( foundProfile == null || foundProfile.ProfileType == profile.ProfileType)
                {
                    // The matching profile is taken out and the new one appended, so a replacement
                    // moves to the end: with [A, B] where A matches, the list becomes [B, new].
                    m_profileList.Remove( foundProfile);
                    m_profileList.Add( profile);
                    break;
                }
                else
                {
                    foundProfile = null;
                }
            }

            // Finishing the loop without a break means nothing matched, so the profile is simply
            // appended.
            if( i == m_profileList.Count)
            {
                m_profileList.Add( profile);
            }
        }

        
        public DeliverySettings Clone()
        {
            Trace.LogEnter("DeliverySettings", "Clone");

            DeliverySettings clone = new DeliverySettings();
            // Copies through a ToBase64 and FromBase64 round trip instead of sharing this list. If
            // serialization fails, ToBase64 returns an empty string and the clone keeps the empty
            // list it was built with.
            clone.FromBase64( ToBase64());

            return clone;
        }


        public string ToBase64()
        {
            Trace.LogEnter("DeliverySettings", "ToBase64");
            string result = "";

            try 
            {
                result = Base64Helper.ToBase64( this);
            } 
            catch ( Exception exc) 
            {
                // Failures are logged and swallowed, so callers get an empty string instead of an
                // exception.
                Trace.LogError( exc);
            }

            return result;
        }


        public void FromBase64( string settingsString)
        {
            Trace.LogEnter("DeliverySettings", "FromBase64");
            try
            {
                DeliverySettings settings = Base64Helper.FromBase64( settingsString) as DeliverySettings;
                // The current list is replaced only by a non-null DeliverySettings that carries a
                // non-null list. Anything else, including a thrown exception, leaves the existing
                // profiles untouched.
                if ( settings != null && settings.DeliveryProfiles != null)
                {
                    m_profileList = settings.DeliveryProfiles;
                }
            }
            catch ( Exception exc) 
            {
                // ignore invalid settings, which may be invalid legacy versions
                Trace.LogError( exc);
            }
        }


        public ArrayList DeliveryProfiles
        {
            get { return m_profileList; }
            set { m_profileList = value; }
        }
    }
}
