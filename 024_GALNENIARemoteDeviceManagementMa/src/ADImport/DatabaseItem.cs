/*
 * Describes one database item as shown for AD import. It pairs a current organizational unit and
 * AD user with new values. Action starts as Delete and switches to Update as soon as
 * NewOrganizationalUnit or NewADUser is set to a value other than its current counterpart. Setting
 * LFH also sets Name from DeviceInfo.
 */
using GALNENIA.Common.UI;
using GALNENIA.RemoteDeviceManagement.Common.Device;

namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ADImport
{
    public class DatabaseItem : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        private string _NewOrganizationalUnit;
        private string _NewADUser;
        /// <summary>
        /// An item stays Delete unless a new unit or user differs from the current one, or Action
        /// is set directly.
        /// </summary>
        private DatabaseItemAction _Action = DatabaseItemAction.Delete;
        private int _LFH;

        public int Id { get; set; }
        public DBItemType ItemType { get; set; }
        public string CurrentOrganizationalUnit { get; set; }

        public string NewOrganizationalUnit
        {
            get
            {
                return _NewOrganizationalUnit;
            }
            set
            {
                if (_NewOrganizationalUnit != value)
                {
                    // With CurrentOrganizationalUnit "A", setting "A" keeps Action, and setting
                    // "B" makes it Update. Setting "A" afterwards leaves Update in place.
                    if (value != CurrentOrganizationalUnit)
                        Action = DatabaseItemAction.Update;
                    _NewOrganizationalUnit = value;
                    RaisePropertyChangedEvent(nameof(NewOrganizationalUnit));
                }
            }
        }
        public string Name { get; set; }
        
        public string Serial { get; set; }

        public string CurrentADUser { get; set; }

        public string FinalADUserFriendlyName { get; set; }

        public string NewADUser
        {
            get
            {
                return _NewADUser;
            }
            set
            {
                if (_NewADUser != value)
                {
                    // Same rule as for the unit: only a differing user flips Action. Nothing here
                    // turns it back to Delete.
                    if (value != CurrentADUser)
                        Action = DatabaseItemAction.Update;
                    _NewADUser = value;
                    RaisePropertyChangedEvent(nameof(NewADUser));
                }
            }
        }

        public DatabaseItemAction Action
        {
            get
            {
                return _Action;
            }
            set
            {
                _Action = value;
                RaisePropertyChangedEvent(nameof(Action));
            }
        }

        public int LFH
        {
            get
            {
                return _LFH;
            }
            set
            {
                _LFH = value;
                // Name is recomputed on every LFH assignment, so a Name set earlier is
                // overwritten.
                Name = DeviceInfo.GetDeviceTypeNameWithLFH(_LFH);
            }
        }

        public bool IsNewOrUnassigned { get; set; }
    }
}
