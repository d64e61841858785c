/*
 * Cache entry for DirNameCache that holds a folder's last-write time and its subfolder paths;
 * DirNameCache treats the entry as outdated once the folder's current time differs from the stored
 * one.
 */
namespace ValdeZa.SpeechExec.Common.DirNameCaching
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;
	using ValdeZa.SpeechExec.Common.Interfaces;
	using ValdeZa.SpeechExec.Common.Resources;
	using ValdeZa.SpeechExec.Common.Utility;

	#region Documentation Header
	/// <summary>
	/// class for storing Directory Information:<br/>
	/// - LastModifiedDate<br/>
	/// - SubDirs
	/// </summary>
	#endregion

	[ComVisibleAttribute(false)]
	internal class DirNameCacheItem
	{
		private DateTime	m_datLastModified;
		private string[]	m_arrSubDirs;


		internal DirNameCacheItem(DateTime lastModifiedDate, string[] arrSubDirs)
		{
			Trace.LogEnter("DirNameCacheItem", "DirNameCacheItem", "{0}", lastModifiedDate);
			m_datLastModified = lastModifiedDate;
			// The array is stored by reference, not copied.
			m_arrSubDirs = arrSubDirs;
		}

		/// <summary>
		/// Sub Directories
		/// </summary>
		internal string[] SubDirs
		{
			get
			{
				// Returns the stored array instance itself, so changing its elements changes what
				// later cache hits return.
				return m_arrSubDirs;
			}
		}

		/// <summary>
		/// LastModifiedDate
		/// </summary>
		internal DateTime LastModifiedDate
		{
			get
			{
				return m_datLastModified;
			}
		}

	}
}
