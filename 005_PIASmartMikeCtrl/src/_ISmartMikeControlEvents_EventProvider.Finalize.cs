using System.Runtime.InteropServices;
using System.Threading;

namespace PIA.SmartMikeCtrl
{
	internal sealed partial class _ISmartMikeControlEvents_EventProvider
	{
		/// <summary>
		/// Called by Dispose: unadvises every sink that is still attached and releases the
		/// connection point.
		/// </summary>
		public void Finalize()
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				{
					return;
				}
				if (m_aEventSinkHelpers != null)
				{
					foreach (_ISmartMikeControlEvents_SinkHelper sink in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(sink.m_dwCookie);
					}
				}
				Marshal.ReleaseComObject(m_ConnectionPoint);
				m_ConnectionPoint = null;
				m_aEventSinkHelpers = null;
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
