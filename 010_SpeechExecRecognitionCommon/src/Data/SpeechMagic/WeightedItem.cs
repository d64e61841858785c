/*
 * Base class for items ranked by a usage weight. CompareTo puts heavier items first and breaks
 * ties by display name.
 */
using System;
using System.Xml.Serialization;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	public abstract class WeightedItem : IComparable<WeightedItem>
	{
		#region Constructors --------------------------

		protected WeightedItem()
		{
		}

		public WeightedItem(string displayName, uint weight)
		{
			this.DisplayName = displayName;
			this.Weight = weight;
		}

		#endregion

		#region Properties --------------------------

		[XmlIgnore]
		public string DisplayName { get; protected set; }

		[XmlIgnore]
		public uint Weight { get; protected set; }

		#endregion

		#region Methods --------------------------

		/// <summary>
		/// In the default unchecked context, uint.MaxValue wraps to 0.
		/// </summary>
		public void IncrementWeight()
		{
			this.Weight++;
		}

		/// <summary>
		/// With weights 5 and 3, the item weighing 5 returns -1 and sorts first. Equal weights fall
		/// back to a culture-sensitive comparison of DisplayName. item must not be null.
		/// </summary>
		public int CompareTo(WeightedItem item)
		{
			if (this.Weight > item.Weight)
			{
				return -1;
			}

			if (this.Weight < item.Weight)
			{
				return 1;
			}

			return this.DisplayName.CompareTo(item.DisplayName);
		}

		#endregion
	}
}
