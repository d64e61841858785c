using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    /// <summary>
    /// Class defines how group properties are stored in the XML settings file
    /// It also offers some utilities for working with lists of GroupPropertyValues
    /// </summary>
    public class GroupPropertyValues : ICloneable
    {
        #region Fields

        private string m_ID;
        private string m_propertyName;
        private string m_customValues;
        private string m_systemValues;
        private int m_useValues;

        #endregion

        #region Constructor(s)
        /// <summary>
        /// [GroupPropertyValues - Constructor]
        /// Class constructor with all the possible parameters
        ///	useValues = 0 - use system values
        ///	useValues = 1 - use group values
        ///	useValues = 2 - use additive values of group and system values 
        /// </summary>
        /// <param name="id">[string] ID of the element to wich these settings are related to</param>
        /// <param name="propertyName">[string] Name of the property or clue in the case of command label group property</param>
        /// <param name="customValues">[string] Custom values for the property</param>
        /// <param name="systemValues">[string] System values for the property</param>
        /// <param name="useValues">[int] How the values are to be used</param>
        public GroupPropertyValues(string id, string propertyName, string customValues, string systemValues, int useValues)
        {
            // useValues is stored as given: only 0, 1 and 2 have a documented meaning, and other
            // numbers are not rejected.
            Trace.LogEnter("GroupPropertyValues", "GroupPropertyValues", "{0}, {1}, {2}, {3}, {4}", id, propertyName, customValues, systemValues, useValues);
            this.ID = id;
            this.PropertyName = propertyName;
            // Goes through the property setters so that empty strings become null at construction
            // too.
            this.CustomValues = customValues;
            this.SystemValues = systemValues;
            this.UseValues = useValues;
        }

		#endregion

		#region Properties

        /// <summary>
        /// [Get]
        /// Returns the ID of the element to wich these settings are related to
        /// [Set]
        /// Sets the ID of the element to wich these settings are related to
        /// </summary>
		public string ID
        {
			get { return this.m_ID; }
			set { this.m_ID = value; }
		}

        /// <summary>
        /// [Get]
        /// Returns the name of the property or clue in the case of command label group property
        /// [Set]
        /// Sets the name of the property or clue in the case of command label group property
        /// </summary>
        public string PropertyName
        {
			get { return this.m_propertyName; }
			set { this.m_propertyName = value; }
		}

        /// <summary>
        /// [Get]
        /// Returns how the values are saved
        ///	useValues = 0 - use system values
        ///	useValues = 1 - use group values
        ///	useValues = 2 - use additive values of group and system values 
        /// [Set]
        /// Sets how the values are saved
        ///	useValues = 0 - use system values
        ///	useValues = 1 - use group values
        ///	useValues = 2 - use additive values of group and system values 
        /// </summary>
        public int UseValues
        {
			get { return this.m_useValues; }
			set { this.m_useValues = value; }
		}

        /// <summary>
        /// [Get]
        /// Returns custom values for the property
        /// [Set]
        /// Sets custom values for the property
        /// </summary>
        public string CustomValues
        {
			get { return this.m_customValues; }
            // An empty string is stored as null, so "" and null read back the same as null.
            set { this.m_customValues = (value != null) && (value.Length != 0) ? value : null; }
		}

        /// <summary>
        /// [Get]
        /// Returns system values for the property
        /// [Set]
        /// Sets system values for the property
        /// </summary>
        public string SystemValues
        {
			get { return this.m_systemValues; }
            // Same normalisation as CustomValues: "" is kept as null.
            set { this.m_systemValues = (value != null) && (value.Length != 0) ? value : null; }
		}

		#endregion

		#region Static members

        /// <summary>
        /// [IndexOf - static]
        /// Retrieves the index in the list matches the search ID
        /// </summary>
        /// <param name="items">[List of GroupPropertyValues] Values to search in</param>
        /// <param name="id">[string] ID to be found</param>
        /// <returns>0 or greater when item found, -1 - otherwise</returns>
        static public int IndexOf(List<GroupPropertyValues> items, string id)
        {
            Trace.LogEnter("GroupPropertyValues", "IndexOf", "{0}", id);
            // Returns the first match only; later items with the same ID are never seen. A null
            // items list throws.
            for (int i = 0; i < items.Count; i++)
            {
                // Matching ignores surrounding spaces and letter case, so " Abc" finds "abc".
                if (GroupPropertyValues.Compare(items[i].ID, ref id) == 0)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// [Compare - static]
        /// Compares passed string with the string passed to the method by reference
        /// </summary>
        /// <param name="s1">[string by value] String to compare</param>
        /// <param name="s2">[string by reference[ String to compare</param>
        /// <returns>0 - strings are same</returns>
        static public int Compare(string s1, ref string s2)
        {
            Trace.LogEnter("GroupPropertyValues", "Compare", "{0}, {1}", s1, s2);
            return GroupPropertyValues.Compare(ref s1, ref s2);
        }

        /// <summary>
        /// [Compare - static]
        /// Compare 2 strings passed by reference
        /// </summary>
        /// <param name="s1">[string] String to compare</param>
        /// <param name="s2">[string] String to compare</param>
        /// <returns>0 - strings are same</returns>
        static public int Compare(ref string s1, ref string s2)
        {
            Trace.LogEnter("GroupPropertyValues", "Compare", "{0}, {1}", s1, s2);
            // Trim and ToLower use the current culture for casing, and either string being null
            // throws. Only 0 carries a meaning for callers: " A " versus "a" gives 0.
            return s1.Trim().ToLower().CompareTo(s2.Trim().ToLower());
        }

		#endregion

		#region ICloneable Members

       /// <summary>
       /// [Clone]
       /// Clone the values in the current object 
       /// </summary>
       /// <returns>[Object] Cloned object</returns>
        public object Clone()
        {
            Trace.LogEnter("GroupPropertyValues", "Clone");
            // Strings are shared, which is fine because they are immutable. The setters turn empty
            // values into null again, with no change.
            return new GroupPropertyValues(this.ID, this.PropertyName, this.CustomValues, this.SystemValues, this.UseValues);
        }

		#endregion
	}
}
