using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace ValdeZa.SpeechExec.UICommon.Controls.PriorityList
{
	/// <summary>
	/// The priority bands of the dictation list (DSS priorities 0 to 15): each band of consecutive
	/// priorities has the colour its dictations are shown in, and may mark them urgent. Kept in the
	/// settings as Base64 of its XML serialization (List_DictationPriorityList).
	/// </summary>
	[Serializable]
	public class PriorityList : List<DictationPriority>
	{
		public const int MIN_PRIORITY = 0;
		public const int MAX_PRIORITY = 15;

		/// <summary>The colour of a priority that no band holds.</summary>
		public static readonly Color DEFAULT_COLOR_FOR_NO_PRIORITY = SystemColors.WindowText;

		/// <summary>
		/// Replaces the bands by the standard ones: normal (0-7), high (8-14) and urgent (15), with
		/// the inner bounds editable.
		/// </summary>
		public void InitializeDefaults()
		{
			Clear();
			Add(new DictationPriority(0, 7, KnownColor.WindowText) { UpperBoundEditable = true });
			Add(new DictationPriority(8, 14, KnownColor.DarkOrange) { LowerBoundEditable = true, UpperBoundEditable = true });
			Add(new DictationPriority(15, 15, KnownColor.Red) { LowerBoundEditable = true, IsUrgent = true });
		}

		/// <summary>
		/// Makes the bands cover MIN_PRIORITY to MAX_PRIORITY without gaps or overlaps: the first starts
		/// at the minimum, each next one right after the one before, the last ends at the maximum, and
		/// no band ends before it starts.
		/// </summary>
		public void FixBoundaries()
		{
			for (int i = 0; i < Count; i++)
			{
				DictationPriority band = this[i];
				band.LowerBound = i == 0 ? MIN_PRIORITY : Math.Min(this[i - 1].UpperBound + 1, MAX_PRIORITY);
				band.UpperBound = i == Count - 1 ? MAX_PRIORITY : Math.Min(Math.Max(band.UpperBound, band.LowerBound), MAX_PRIORITY);
			}
		}

		private DictationPriority Find(int priority)
		{
			return Find(band => band.LowerBound <= priority && priority <= band.UpperBound);
		}

		/// <summary>The colour of the band that holds the priority.</summary>
		public Color GetColor(int priority)
		{
			DictationPriority band = Find(priority);
			return band == null ? DEFAULT_COLOR_FOR_NO_PRIORITY : band.Color;
		}

		/// <summary>Whether the band that holds the priority marks it urgent.</summary>
		public bool IsUrgent(int priority)
		{
			DictationPriority band = Find(priority);
			return band != null && band.IsUrgent;
		}

		public string toBase64()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new XmlSerializer(typeof(PriorityList)).Serialize(stream, this);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		/// <summary>Replaces the bands by the ones serialized in the Base64 text.</summary>
		public void fromBase64(string base64)
		{
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(base64)))
			{
				PriorityList list = (PriorityList)new XmlSerializer(typeof(PriorityList)).Deserialize(stream);
				Clear();
				AddRange(list);
			}
		}
	}
}
