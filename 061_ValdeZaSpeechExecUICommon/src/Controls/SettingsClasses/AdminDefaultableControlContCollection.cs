/*
 * Keeps a list of AdminDefaultableControlCont items plus three Hashtables that map a notification,
 * value or related locked control back to its container, so a handler that knows only the control
 * can find its setting. Add fills the tables before appending to the list, and Remove clears them
 * after removing from the list. The getItemBy methods read only the tables and the indexer reads
 * only the list, so items must go in and out through Add and Remove to keep both in step.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.SettingsClasses
{
    internal class AdminDefaultableControlContCollection : CollectionWithEvents
    {
		protected Hashtable m_hshRelatedLockedCtrlToContainerAssignment = new Hashtable( 50 );
		protected Hashtable m_hshNotificationCtrlToContainerAssignment = new Hashtable( 50 );
		protected Hashtable m_hshValueCtrlToContainerAssignment = new Hashtable( 50 );

        public AdminDefaultableControlContCollection() : base()
        {
        }

      /// <summary>
      /// A null container is ignored and yields -1. Keys are written with the indexer, so a control
      /// already mapped is reassigned: if containers A and B share notification control X, adding A
      /// then B makes getItemByNotificationControl(X) return B.
      /// </summary>
      public int Add( AdminDefaultableControlCont value )
      {
		 Trace.LogEnter("AdminDefaultableControlContCollection", "Add");

		 if ( value == null )
			{
				return -1;
			}

			if ( value.NotificationIconControl != null )
			{
				m_hshNotificationCtrlToContainerAssignment[ value.NotificationIconControl ] = value;
			}
			if ( value.ValueControl != null )
			{
				m_hshValueCtrlToContainerAssignment[ value.ValueControl ] = value;
			}
			if ( value.RelatedLockedControls != null )
			{
				foreach ( Control c in value.RelatedLockedControls )
				{
					m_hshRelatedLockedCtrlToContainerAssignment[ c ] = value;
				}
			}

		 return List.Add( value );
      }


		/// <summary>
		/// value must not be null, since its properties are read after the list removal. Each key
		/// is dropped without checking which container it maps to, and the locked keys come from
		/// the array the container holds at this moment.
		/// </summary>
		public void Remove( AdminDefaultableControlCont value ) 
		{
			Trace.LogEnter("AdminDefaultableControlContCollection", "Remove");

			List.Remove     ( value );

			if ( value.NotificationIconControl != null && m_hshNotificationCtrlToContainerAssignment.Contains( value.NotificationIconControl ) )
			{
				m_hshNotificationCtrlToContainerAssignment.Remove( value.NotificationIconControl );
			}
			if ( value.ValueControl != null && m_hshValueCtrlToContainerAssignment.Contains( value.ValueControl ) )
			{
				m_hshValueCtrlToContainerAssignment.Remove( value.ValueControl );
			}
			if ( value.RelatedLockedControls != null )
			{
				foreach ( Control c in value.RelatedLockedControls )
				{
					if ( c != null && m_hshRelatedLockedCtrlToContainerAssignment.Contains( c ) )
					{
						m_hshRelatedLockedCtrlToContainerAssignment.Remove( c );
					}
				}
			}
		}

		public bool Contains( AdminDefaultableControlCont value )
		{
			Trace.LogEnter("AdminDefaultableControlContCollection", "Contains");

			return List.Contains( value );
		}

		public AdminDefaultableControlCont getItemByNotificationControl( Control notificationControl )
		{
			Trace.LogEnter("AdminDefaultableControlContCollection", "getItemByNotificationControl");

			AdminDefaultableControlCont adcc = null;
			// The argument must not be null, because Hashtable.Contains throws
			// ArgumentNullException for a null key; a control that is not mapped returns null.
			if ( m_hshNotificationCtrlToContainerAssignment.Contains( notificationControl ) )
			{
				adcc = m_hshNotificationCtrlToContainerAssignment[ notificationControl ] as AdminDefaultableControlCont;
			}
			return adcc;
		}

		public AdminDefaultableControlCont getItemByValueControl( Control valueControl )
		{
			Trace.LogEnter("AdminDefaultableControlContCollection", "getItemByValueControl");

			AdminDefaultableControlCont adcc = null;
			if ( m_hshValueCtrlToContainerAssignment.Contains( valueControl ) )
			{
				adcc = m_hshValueCtrlToContainerAssignment[ valueControl ] as AdminDefaultableControlCont;
			}
			return adcc;
		}

		public AdminDefaultableControlCont getItemByRelatedLockedControl( Control relatedLockedControl )
		{
			Trace.LogEnter("AdminDefaultableControlContCollection", "getItemByRelatedLockedControl");

			AdminDefaultableControlCont adcc = null;
			if ( m_hshRelatedLockedCtrlToContainerAssignment.Contains( relatedLockedControl ) )
			{
				adcc = m_hshRelatedLockedCtrlToContainerAssignment[ relatedLockedControl ] as AdminDefaultableControlCont;
			}
			return adcc;
		}

		public AdminDefaultableControlCont this[ int index ]
		{
			get
			    {
					// An index outside the list throws from List; the as cast yields null if the
					// stored item is not a container.
					return List[ index ] as AdminDefaultableControlCont;
				}
		}
    }
}
