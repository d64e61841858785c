/*
 * Holds a wave format header followed by a 65535-byte extra-data buffer, which the marshaling
 * attribute makes inline. Instances start from Empty, compare by header fields and declared extra
 * size, and become a WAVEFORMATEX through CreateWAVEFORMATEX, which copies the header and extra
 * bytes.
 */
using System.Runtime.InteropServices;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Audio
{
	public struct WAVEFORMATEXForACMEnum
	{
		#region Public Fields

		public short wFormatTag;

		public short nChannels;

		public int nSamplesPerSec;

		public int nAvgBytesPerSec;

		public short nBlockAlign;

		public short wBitsPerSample;

		public ushort extraInfoSize;

		/// <summary>
		/// SizeConst gives the marshaled struct 65535 inline bytes, the largest size a ushort can
		/// describe.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = ushort.MaxValue)]
		public byte[] arExtra;

		#endregion Public Fields

		#region Private Constructors

		private WAVEFORMATEXForACMEnum(ushort extraSizeMax100Bytes)
		{
			Trace.LogEnter(nameof(AudioFormatHelper), "WAVEFORMATEXForACMEnum");

			wFormatTag = 0;
			nChannels = 0;
			nSamplesPerSec = 0;
			nAvgBytesPerSec = 0;
			nBlockAlign = 0;
			wBitsPerSample = 0;
			extraInfoSize = extraSizeMax100Bytes;
			// The array is allocated at full length so that it matches SizeConst when the struct
			// is marshaled.
			arExtra = new byte[ushort.MaxValue];
		} // eom

		#endregion Private Constructors

		#region Public Properties

		public static WAVEFORMATEXForACMEnum Empty
		{
			get
			{
				// The initializer runs after the constructor, so extraInfoSize ends at 0 while the
				// buffer keeps 65535 bytes.
				WAVEFORMATEXForACMEnum lNew = new WAVEFORMATEXForACMEnum(ushort.MaxValue)
				{
					extraInfoSize = 0
				};
				return lNew;
			}
		}

		#endregion Public Properties

		#region Public Operators

		public static bool operator ==(WAVEFORMATEXForACMEnum a, WAVEFORMATEXForACMEnum b)
		{
			// The contents of arExtra are not compared, so formats whose extra bytes differ can
			// still be equal.
			return
				(a.wFormatTag == b.wFormatTag) &&
				(a.nChannels == b.nChannels) &&
				(a.nSamplesPerSec == b.nSamplesPerSec) &&
				(a.nAvgBytesPerSec == b.nAvgBytesPerSec) &&
				(a.nBlockAlign == b.nBlockAlign) &&
				(a.wBitsPerSample == b.wBitsPerSample) &&
				(a.extraInfoSize == b.extraInfoSize);
		} // eom

		public static bool operator !=(WAVEFORMATEXForACMEnum a, WAVEFORMATEXForACMEnum b)
		{
			return !(a == b);
		} // eom

		#endregion Public Operators

		#region Public Methods

		public override int GetHashCode()
		{
			return base.GetHashCode();
		} // eom

		public override bool Equals(object obj)
		{
			return obj is WAVEFORMATEXForACMEnum other && this == other;
		} // eom

		public WAVEFORMATEX CreateWAVEFORMATEX()
		{
			Trace.LogEnter(nameof(AudioFormatHelper), "CreateWAVEFORMATEX");

			WAVEFORMATEX res = new WAVEFORMATEX((short)extraInfoSize)
			{
				nAvgBytesPerSec = nAvgBytesPerSec,
				nBlockAlign = nBlockAlign,
				nChannels = nChannels,
				nSamplesPerSec = nSamplesPerSec,
				wBitsPerSample = wBitsPerSample,
				wFormatTag = wFormatTag
			};

			// Only as many bytes as both buffers hold are copied; if the new buffer has 22 bytes,
			// just the first 22 are copied.
			for (int i = 0; i < arExtra.Length && i < res.arExtra.Length; i++)
			{
				res.arExtra[i] = arExtra[i];
			}

			return res;
		} // eom

		#endregion Public Methods
	} // eoc
} // eons
