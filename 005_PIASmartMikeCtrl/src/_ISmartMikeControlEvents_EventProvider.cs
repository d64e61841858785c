/*
 * Routes COM events from the SmartMike control to .NET delegates through the connection point
 * protocol. The provider looks up the control's connection point on the first subscription. For
 * each handler added it creates a separate sink, advises that sink and keeps it, with its cookie,
 * in one shared list. The native source calls every method of every sink, and each sink forwards
 * only the call whose delegate field was set. Removing a handler unadvises its sink, and removing
 * the last sink of any kind releases the connection point so the next add starts over, with a
 * monitor on the provider serializing all adds and removes.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
namespace PIA.SmartMikeCtrl
{
	/// <summary>
	/// Sink handed to IConnectionPoint.Advise; with ClassInterface None, COM reaches it only
	/// through the event interface it implements, and FHidden keeps it out of type library
	/// listings.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class _ISmartMikeControlEvents_SinkHelper : _ISmartMikeControlEvents
	{
		/// <summary>
		/// The provider sets exactly one of these handler fields per sink and the other seven stay
		/// null, so a sink made for DeviceConnected ignores every other callback.
		/// </summary>
		public _ISmartMikeControlEvents_SMMEventDeviceConnectedEventHandler m_SMMEventDeviceConnectedDelegate;

		public _ISmartMikeControlEvents_SMMEventDeviceDisconnectedEventHandler m_SMMEventDeviceDisconnectedDelegate;

		public _ISmartMikeControlEvents_SMMEventFirmwareUpgradeProgressEventHandler m_SMMEventFirmwareUpgradeProgressDelegate;

		public _ISmartMikeControlEvents_SMMEventFirmwareTransferErrorEventHandler m_SMMEventFirmwareTransferErrorDelegate;

		public _ISmartMikeControlEvents_SMMEventMicrophoneStateChangedEventHandler m_SMMEventMicrophoneStateChangedDelegate;

		public _ISmartMikeControlEvents_SMMEventUnlockedStateChangedEventHandler m_SMMEventUnlockedStateChangedDelegate;

		public _ISmartMikeControlEvents_SMMEventLicenseErrorEventHandler m_SMMEventLicenseErrorDelegate;

		public _ISmartMikeControlEvents_SMMEventLicenseExpiringSoonEventHandler m_SMMEventLicenseExpiringSoonDelegate;

		/// <summary>
		/// Cookie returned by Advise for this sink; remove passes it to Unadvise to detach exactly
		/// this sink.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Called by the native event source; the null check makes this a no-op on sinks registered
		/// for another event.
		/// </summary>
		public void SMMEventDeviceConnected(int InstanceID)
		{
			if (m_SMMEventDeviceConnectedDelegate != null)
			{
				m_SMMEventDeviceConnectedDelegate(InstanceID);
			}
		}

		public void SMMEventDeviceDisconnected(int InstanceID)
		{
			if (m_SMMEventDeviceDisconnectedDelegate != null)
			{
				m_SMMEventDeviceDisconnectedDelegate(InstanceID);
			}
		}

		/// <summary>
		/// Progress is forwarded unchanged; nothing here limits its range.
		/// </summary>
		public void SMMEventFirmwareUpgradeProgress(int InstanceID, int Progress)
		{
			if (m_SMMEventFirmwareUpgradeProgressDelegate != null)
			{
				m_SMMEventFirmwareUpgradeProgressDelegate(InstanceID, Progress);
			}
		}

		/// <summary>
		/// Error is the smmFirmwareTransferError value from the source, forwarded without checks.
		/// </summary>
		public void SMMEventFirmwareTransferError(int InstanceID, smmFirmwareTransferError Error)
		{
			if (m_SMMEventFirmwareTransferErrorDelegate != null)
			{
				m_SMMEventFirmwareTransferErrorDelegate(InstanceID, Error);
			}
		}

		public void SMMEventMicrophoneStateChanged(int InstanceID, smmMicrophoneStatus State)
		{
			if (m_SMMEventMicrophoneStateChangedDelegate != null)
			{
				m_SMMEventMicrophoneStateChangedDelegate(InstanceID, State);
			}
		}

		public void SMMEventUnlockedStateChanged(int InstanceID, smmUnlockedStatus State)
		{
			if (m_SMMEventUnlockedStateChangedDelegate != null)
			{
				m_SMMEventUnlockedStateChangedDelegate(InstanceID, State);
			}
		}

		/// <summary>
		/// Data is passed through as-is alongside the error code.
		/// </summary>
		public void SMMEventLicenseError(int InstanceID, smmLicenseError Error, int Data)
		{
			if (m_SMMEventLicenseErrorDelegate != null)
			{
				m_SMMEventLicenseErrorDelegate(InstanceID, Error, Data);
			}
		}

		public void SMMEventLicenseExpiringSoon(int InstanceID)
		{
			if (m_SMMEventLicenseExpiringSoonDelegate != null)
			{
				m_SMMEventLicenseExpiringSoonDelegate(InstanceID);
			}
		}

		/// <summary>
		/// Starts empty, with cookie 0 and no handlers, until an add method stores the Advise
		/// cookie and a single delegate.
		/// </summary>
		internal _ISmartMikeControlEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SMMEventDeviceConnectedDelegate = null;
			m_SMMEventDeviceDisconnectedDelegate = null;
			m_SMMEventFirmwareUpgradeProgressDelegate = null;
			m_SMMEventFirmwareTransferErrorDelegate = null;
			m_SMMEventMicrophoneStateChangedDelegate = null;
			m_SMMEventUnlockedStateChangedDelegate = null;
			m_SMMEventLicenseErrorDelegate = null;
			m_SMMEventLicenseExpiringSoonDelegate = null;
		}
	}
	internal sealed partial class _ISmartMikeControlEvents_EventProvider : _ISmartMikeControlEvents_Event, IDisposable
	{
		/// <summary>
		/// Container cast from the object given to the constructor; Init asks it for the event
		/// connection point.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Sinks currently advised, shared by all eight event kinds; null before the first add and
		/// after the last remove.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not yet found or already released; every add checks it to decide whether to
		/// run Init.
		/// </summary>
		private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Finds the connection point and starts a fresh sink list; runs only while
		/// m_ConnectionPoint is null, which is also when the list has been dropped.
		/// </summary>
		private void Init()
		{
			global::System.Runtime.InteropServices.ComTypes.IConnectionPoint ppCP = null;
			// Interface ID of the event interface whose connection point is requested.
			global::System.Guid riid = new global::System.Guid(new byte[16]
			{
				161,
				95,
				78,
				47,
				135,
				132,
				209,
				76,
				144,
				75,
				13,
				185,
				23,
				29,
				237,
				87
			});
			// The ComTypes call turns a failing HRESULT into an exception; ppCP is then never
			// stored, m_ConnectionPoint stays null and the next add tries again.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			// Replaced rather than cleared, since the last remove set the list to null.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Advises a new sink just for this handler, so adding the same delegate twice gives two
		/// sinks and two calls per event.
		/// </summary>
		public void add_SMMEventDeviceConnected(_ISmartMikeControlEvents_SMMEventDeviceConnectedEventHandler handler)
		{
			// Locks the provider itself so Init, Advise and the list update happen as one step
			// relative to other adds and removes.
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				// If Advise throws, the sink is never added to the list, so nothing is left to
				// unadvise.
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				// The delegate is set after Advise, so a callback arriving in between finds a null
				// field and is skipped.
				sink.m_SMMEventDeviceConnectedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes at most one sink, the first whose DeviceConnected delegate equals the handler;
		/// an unknown handler or a null list changes nothing.
		/// </summary>
		public void remove_SMMEventDeviceConnected(_ISmartMikeControlEvents_SMMEventDeviceConnectedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				// A null list means no sink is advised, so there is nothing to remove.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// count is taken before RemoveAt, so it still includes the sink being removed;
				// count 1 means the list is now empty.
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					// For a single-method delegate, Equals matches on target and method, so a new
					// delegate built from the same method and object still finds the sink.
					if (sink.m_SMMEventDeviceConnectedDelegate != null && sink.m_SMMEventDeviceConnectedDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						// Uses the cookie saved at add time to detach this sink from the native
						// source.
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						// count covers sinks of all event kinds: with one DeviceConnected sink and
						// one LicenseError sink, count is 2 and the connection point stays;
						// removing the second later sees count 1 and releases it.
						if (count <= 1)
						{
							// Releasing the COM reference and nulling both fields returns the
							// provider to its starting state, so the next add runs Init again.
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						// Stops after the first match so one remove undoes one add.
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same pattern as add_SMMEventDeviceConnected, storing the handler in the
		/// DeviceDisconnected field of its own sink.
		/// </summary>
		public void add_SMMEventDeviceDisconnected(_ISmartMikeControlEvents_SMMEventDeviceDisconnectedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventDeviceDisconnectedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only sinks whose DeviceDisconnected field holds the handler, so the same
		/// delegate added for another event is left alone.
		/// </summary>
		public void remove_SMMEventDeviceDisconnected(_ISmartMikeControlEvents_SMMEventDeviceDisconnectedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventDeviceDisconnectedDelegate != null && sink.m_SMMEventDeviceDisconnectedDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						// The last sink of any event kind is gone, so the connection point and
						// list are dropped.
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The handler goes into a new sink's FirmwareUpgradeProgress field, and each progress call
		/// from the source reaches every such sink.
		/// </summary>
		public void add_SMMEventFirmwareUpgradeProgress(_ISmartMikeControlEvents_SMMEventFirmwareUpgradeProgressEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventFirmwareUpgradeProgressDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first sink holding this progress handler and unadvises it.
		/// </summary>
		public void remove_SMMEventFirmwareUpgradeProgress(_ISmartMikeControlEvents_SMMEventFirmwareUpgradeProgressEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventFirmwareUpgradeProgressDelegate != null && sink.m_SMMEventFirmwareUpgradeProgressDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Registers a FirmwareTransferError handler on a sink of its own.
		/// </summary>
		public void add_SMMEventFirmwareTransferError(_ISmartMikeControlEvents_SMMEventFirmwareTransferErrorEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventFirmwareTransferErrorDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Unadvises the first sink whose FirmwareTransferError delegate equals the handler; if it
		/// was the only sink, the connection point is released too.
		/// </summary>
		public void remove_SMMEventFirmwareTransferError(_ISmartMikeControlEvents_SMMEventFirmwareTransferErrorEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventFirmwareTransferErrorDelegate != null && sink.m_SMMEventFirmwareTransferErrorDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Registers a MicrophoneStateChanged handler; the smmMicrophoneStatus value from the
		/// source reaches it unchanged.
		/// </summary>
		public void add_SMMEventMicrophoneStateChanged(_ISmartMikeControlEvents_SMMEventMicrophoneStateChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventMicrophoneStateChangedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Detaches one MicrophoneStateChanged sink; other event kinds' sinks keep the connection
		/// point alive.
		/// </summary>
		public void remove_SMMEventMicrophoneStateChanged(_ISmartMikeControlEvents_SMMEventMicrophoneStateChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventMicrophoneStateChangedDelegate != null && sink.m_SMMEventMicrophoneStateChangedDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Registers an UnlockedStateChanged handler; the smmUnlockedStatus value is forwarded as
		/// received.
		/// </summary>
		public void add_SMMEventUnlockedStateChanged(_ISmartMikeControlEvents_SMMEventUnlockedStateChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventUnlockedStateChangedDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Detaches one UnlockedStateChanged sink, releasing the connection point only if no sink
		/// remains.
		/// </summary>
		public void remove_SMMEventUnlockedStateChanged(_ISmartMikeControlEvents_SMMEventUnlockedStateChangedEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventUnlockedStateChangedDelegate != null && sink.m_SMMEventUnlockedStateChangedDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Registers a LicenseError handler, which receives the InstanceID, error code and extra
		/// data.
		/// </summary>
		public void add_SMMEventLicenseError(_ISmartMikeControlEvents_SMMEventLicenseErrorEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventLicenseErrorDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Detaches one LicenseError sink, releasing the connection point only if no sink remains.
		/// </summary>
		public void remove_SMMEventLicenseError(_ISmartMikeControlEvents_SMMEventLicenseErrorEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventLicenseErrorDelegate != null && sink.m_SMMEventLicenseErrorDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Registers a LicenseExpiringSoon handler, which receives only the InstanceID.
		/// </summary>
		public void add_SMMEventLicenseExpiringSoon(_ISmartMikeControlEvents_SMMEventLicenseExpiringSoonEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_ISmartMikeControlEvents_SinkHelper sink = new _ISmartMikeControlEvents_SinkHelper();
				int pdwCookie = default(int);
				m_ConnectionPoint.Advise(sink, out pdwCookie);
				sink.m_dwCookie = pdwCookie;
				sink.m_SMMEventLicenseExpiringSoonDelegate = handler;
				m_aEventSinkHelpers.Add(sink);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Detaches one LicenseExpiringSoon sink, releasing the connection point only if no sink
		/// remains.
		/// </summary>
		public void remove_SMMEventLicenseExpiringSoon(_ISmartMikeControlEvents_SMMEventLicenseExpiringSoonEventHandler handler)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				int index = 0;
				while (index < count)
				{
					_ISmartMikeControlEvents_SinkHelper sink = (_ISmartMikeControlEvents_SinkHelper)m_aEventSinkHelpers[index];
					if (sink.m_SMMEventLicenseExpiringSoonDelegate != null && sink.m_SMMEventLicenseExpiringSoonDelegate.Equals(handler))
					{
						m_aEventSinkHelpers.RemoveAt(index);
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
						if (count <= 1)
						{
							Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
					index++;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// The object must implement IConnectionPointContainer or the cast throws
		/// InvalidCastException; no connection is made until the first add.
		/// </summary>
		public _ISmartMikeControlEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
		}

		public void Dispose()
		{
			// Runs the cleanup in Finalize now, and SuppressFinalize stops the garbage collector
			// from running it again later.
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
