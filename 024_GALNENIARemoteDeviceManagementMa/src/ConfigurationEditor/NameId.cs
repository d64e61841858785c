/*
 * Holds one id and display name pair for choice-style settings, storing both through the base
 * class's SetValue.
 */
using GALNENIA.Common.UI;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// Id+Name pair. Used for numeric or enumeration (ComobBox) settings.
    /// </summary>
    public class NameId : NotifyPropertyChangedObjectBase
    {
        private object _Id;

        private string _Name;

        public NameId(object id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Id is an object, and ConfigEditRow matches it with Equals, so a boxed int id matches
        /// only an int value, not a long or string.
        /// </summary>
        public object Id
        {
            get { return _Id; }
            set { SetValue(ref _Id, value, "Id"); }
        }

        public string Name
        {
            get { return _Name; }
            set { SetValue(ref _Name, value, "Name"); }
        }
    }
}
