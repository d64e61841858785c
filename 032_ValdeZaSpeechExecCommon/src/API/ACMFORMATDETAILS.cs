/*
 * Mirrors a native ACM format-details record for interop: integer fields in native order, a
 * 256-byte inline text buffer, and a pointer to an unmanaged WAVEFORMATEXForACMEnum buffer that
 * the struct allocates itself. Empty sets the size field and allocates that buffer;
 * getWAVEFORMATEX marshals it back out; the two resetWAVEFORMATEX overloads replace it or zero it
 * in place; freeCOMAllocMemory releases it.
 */
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Shared;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ValdeZa.SpeechExec.Common.API
{
	/// <summary>
	/// Summary description for ACMFORMATDETAILS.
	/// </summary>
	public struct ACMFORMATDETAILS
	{
		#region Fields
		private int cbStruct;
		private int dwFormatIndex;
		private int dwFormatTag;
		private int fdwSupport;
		/// <summary>
		/// Copies of this struct copy the pointer, not the buffer, so they share one allocation,
		/// which must be freed only once.
		/// </summary>
		private IntPtr ptrWAVEFORMATEX;
		private int sizeWAVEFORMATEX;

		/// <summary>
		/// Inlined as exactly 256 bytes; FormatText decodes them as UTF-16, which leaves room for
		/// 128 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		private byte[] szFormatText;
		#endregion

		#region Properties

		/// <summary>
		/// Empty ACMFORMATDETAILS
		/// </summary>
		public static ACMFORMATDETAILS Empty(WAVEFORMATEXForACMEnum waveFormatEx)
		{
			ACMFORMATDETAILS structDetails = new ACMFORMATDETAILS();
			structDetails.szFormatText = new byte[256];
			// Native code reads the structure size from this first field, so it is set to the
			// marshaled size.
			structDetails.cbStruct = Marshal.SizeOf(typeof(ACMFORMATDETAILS));
			structDetails.resetWAVEFORMATEX(waveFormatEx);
			return structDetails;
		}

		public string FormatText
		{
			get
			{
				string sFormatName = Encoding.Unicode.GetString(szFormatText);
				sFormatName = sFormatName.Substring(0, sFormatName.IndexOf("\0"));
				return sFormatName;
			}
		}

		public int FormatTag
		{
			get { return dwFormatTag; }
			set { dwFormatTag = value; }
		}

		/// <summary>
		/// Marshalls the WAVEFORMATEX out from the allocated pointer
		/// </summary>
		/// <returns></returns>
		public WAVEFORMATEXForACMEnum getWAVEFORMATEX()
		{
			WAVEFORMATEXForACMEnum structWAVEFORMATEX = WAVEFORMATEXForACMEnum.Empty;

			// memory never allocated
			if (ptrWAVEFORMATEX == IntPtr.Zero) return structWAVEFORMATEX;

			// marshall out structure
			return (WAVEFORMATEXForACMEnum) Marshal.PtrToStructure(this.ptrWAVEFORMATEX, typeof(WAVEFORMATEXForACMEnum));
		}

		/// <summary>
		/// Called to re-initialise the pointer to WAVEFORMATEX structure.
		/// </summary>
		public void resetWAVEFORMATEX(WAVEFORMATEXForACMEnum waveFormatEx)
		{
			// Freeing first keeps a repeated reset from leaking the earlier buffer.
			if (ptrWAVEFORMATEX != IntPtr.Zero) freeCOMAllocMemory();
			sizeWAVEFORMATEX = Marshal.SizeOf(typeof(WAVEFORMATEXForACMEnum));
			System.IntPtr pNewFormatEx = Marshal.AllocHGlobal(sizeWAVEFORMATEX);
			ptrWAVEFORMATEX = pNewFormatEx;
			Marshal.StructureToPtr(waveFormatEx, ptrWAVEFORMATEX, true);
		}

		internal void freeCOMAllocMemory()
		{
			try
			{
				if (ptrWAVEFORMATEX != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(ptrWAVEFORMATEX);
					// Zeroing the pointer makes later frees and resets skip it, so nothing is
					// freed twice.
					ptrWAVEFORMATEX = IntPtr.Zero;
				}
			}
			catch (Exception ex)
			{
                Trace.LogError(ex);
			}
		}

		public void resetWAVEFORMATEX()
		{
			if (this.ptrWAVEFORMATEX != IntPtr.Zero)
			{
				// Clears the buffer over the size recorded at allocation and keeps the allocation;
				// nothing happens when no buffer exists.
				for (int i = 0; i < sizeWAVEFORMATEX; i++)
				{
					Marshal.WriteByte(this.ptrWAVEFORMATEX, i, (byte) 0);
				}
			}
		}
		#endregion		
	}
}
