/*
 * Bundles the Windows Forms controls that make up one setting: the control holding the value, the
 * control carrying a notification icon, and optional arrays of related value, icon and locked
 * controls, plus two flags that force the admin default or a user lock. The value and icon
 * controls are fixed at construction, while the arrays and flags can be set afterwards.
 * AdminDefaultableControlContCollection.Add indexes a container by its value, notification and
 * related locked controls, reading them at the moment it is added.
 */
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class AdminDefaultableControlCont
    {
        /// <summary>
        /// Set only by the constructor; when not null, the collection uses it as a lookup key.
        /// </summary>
        protected System.Windows.Forms.Control m_ValueControl = null;
        protected System.Windows.Forms.Control m_NotificationIconControl = null;
        protected System.Windows.Forms.Control[] m_AdditionalValueRelatedControls = null;
        protected System.Windows.Forms.Control[] m_RelatedIconControls = null;
        /// <summary>
        /// Of the three arrays, only this one is indexed by the collection's Add, and only the
        /// elements present when Add runs, so assign it before adding the container. Its elements
        /// must not be null, because they become Hashtable keys.
        /// </summary>
        protected System.Windows.Forms.Control[] m_RelatedLockedControls = null;

        protected bool m_bForceAdminDefault = false;
        protected bool m_bForceUserLocked = false;

        /// <summary>
        /// Protected, so outside code obtains instances through createContainer or a subclass.
        /// </summary>
        protected AdminDefaultableControlCont(System.Windows.Forms.Control valueControl, System.Windows.Forms.Control notificationControl)
        {
            Trace.LogEnter("AdminDefaultableControlCont", "AdminDefaultableControlCont");

            m_ValueControl = valueControl;
            m_NotificationIconControl = notificationControl;
        }

        /// <summary>
        /// Passes the value control as its own notification control, so one control fills both
        /// roles and the collection maps it in both its value and notification tables.
        /// </summary>
        public static AdminDefaultableControlCont createContainer(System.Windows.Forms.Control valueControl)
        {
            Trace.LogEnter("AdminDefaultableControlCont", "createContainer");

            return createContainer(valueControl, valueControl);
        }

        public static AdminDefaultableControlCont createContainer(System.Windows.Forms.Control valueControl, System.Windows.Forms.Control notificationControl)
        {
            Trace.LogEnter("AdminDefaultableControlCont", "createContainer");

            return new AdminDefaultableControlCont(valueControl, notificationControl);
        }

        public System.Windows.Forms.Control ValueControl
        {
            get
            {
                return m_ValueControl;
            }
        }

        public System.Windows.Forms.Control NotificationIconControl
        {
            get
            {
                return m_NotificationIconControl;
            }
        }

        public System.Windows.Forms.Control[] AdditionalValueRelatedControls
        {
            get
            {
                return m_AdditionalValueRelatedControls;
            }
            set
            {
                m_AdditionalValueRelatedControls = value;
            }
        }

        public System.Windows.Forms.Control[] RelatedIconControls
        {
            get
            {
                return m_RelatedIconControls;
            }
            set
            {
                m_RelatedIconControls = value;
            }
        }

        public System.Windows.Forms.Control[] RelatedLockedControls
        {
            get
            {
                return m_RelatedLockedControls;
            }
            set
            {
                m_RelatedLockedControls = value;
            }
        }

        public bool ForceAdminDefault
        {
            get
            {
                return m_bForceAdminDefault;
            }
            set
            {
                m_bForceAdminDefault = value;
            }
        }

        public bool ForceUserLocked
        {
            get
            {
                return m_bForceUserLocked;
            }
            set
            {
                m_bForceUserLocked = value;
            }
        }
    }
}
