/*
 * Carries the outcome of an update run to event handlers: success or user abort, the failure
 * exception and message, the new version, an install-now flag and a list of binaries. Reset puts
 * every field back to its default so one instance can serve the next run. The Binaries list is
 * created once and only cleared, never replaced.
 */
using System;

namespace ValdeZa.SpeechExec.Updater
{
	public class UpdateCompleteEventArgs : EventArgs
	{
		private System.Collections.ArrayList m_binaries = new System.Collections.ArrayList();
		private bool m_UpdateSucceeded;
		private Exception m_FailureException;
		private string m_ErrorMessage;
		private System.Version m_NewVersion;
		private bool m_bInstallNow;
		private bool m_bAbortedByUser;

		public void Reset()
		{
			m_UpdateSucceeded = false;
			m_FailureException = null;
			m_ErrorMessage = "";
			m_NewVersion = null;
			m_bInstallNow = false;
			m_bAbortedByUser = false;
			m_binaries.Clear();
		}
		public bool UpdateSucceeded
		{
			get
			{
				return m_UpdateSucceeded;
			}
			set 
			{
				m_UpdateSucceeded = value;
			}
		}
		public bool AbortedByUser
		{
			get
			{
				return m_bAbortedByUser;
			}
			set 
			{
				m_bAbortedByUser = value;
			}
		}
		/// <summary>
		/// InstallNow and NewVersion are internal, so handlers outside this assembly can neither
		/// read nor set them.
		/// </summary>
		internal bool InstallNow
		{
			get
			{
				return m_bInstallNow;
			}
			set 
			{
				m_bInstallNow = value;
			}
		}
		public Exception FailureException
		{
			get
			{
				return m_FailureException;
			}
			set 
			{
				m_FailureException = value;
			}
		}
		public string ErrorMessage
		{
			get
			{
				return m_ErrorMessage;
			}
			set 
			{
				m_ErrorMessage = value;
			}
		}
		internal System.Version NewVersion
		{
			get
			{
				return m_NewVersion;
			}
			set 
			{
				m_NewVersion = value;
			}
		}
		public System.Collections.ArrayList Binaries
		{
			get
			{
				return m_binaries;
			}
		}

		public UpdateCompleteEventArgs()
		{
		}
	}
}
