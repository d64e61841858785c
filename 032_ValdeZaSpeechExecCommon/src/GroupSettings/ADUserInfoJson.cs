using System.Collections.Generic;

using Newtonsoft.Json;

namespace ValdeZa.SpeechExec.Common.GroupSettings
{
    /// <summary>
    /// Data object that fits the json structure of a single AD user info stored in the json file
    /// </summary>
    public class ADUserInfoJson
    {
        public string ADLoginName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Data object that fits the json structure of the entire AD user info json file (can contain multiple AD user info Json objects)
    /// </summary>
    public class ADUserInfoFileJson
    {
        public ADUserInfoJson[] ActiveDirectoryUsers { get; set; }
    }

    /// <summary>
    /// Class that implements IEqualityComparer for ADUserInfoJson
    /// </summary>
    public class ADUserInfoComparer : IEqualityComparer<ADUserInfoJson>
    {
        /// <summary>
        /// Compare ADUserInfoJson considering ADloginName because only ADusername needs to be unique
        /// </summary>
        /// <param name="x">[required]</param>
        /// <param name="y">[required]</param>
        /// <returns>true only if both AD usernames are the same</returns>
        public bool Equals(ADUserInfoJson x, ADUserInfoJson y)
        {
            // Two nulls count as equal; a single null never equals a user.
            if (x == null && y == null)
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }

            //Check whether the ADloginName are same
            if (x.ADLoginName == y.ADLoginName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calculate hashcode for ADloginName property of ADUserInfoJson
        /// </summary>
        /// <param name="obj">[required]</param>
        /// <returns>[Integer] hashcode generated using ADloginName property</returns>
        public int GetHashCode(ADUserInfoJson obj)
        {
            // Throws when obj or its login name is null, so every user put into a hashed set needs
            // a login name.
            return obj.ADLoginName.GetHashCode();
        }
    }
}
