/*
 * A voice command entry: its VocalCommandId, a display name and a usage count. The usage count
 * becomes the inherited weight, so the most-used commands sort first.
 */
using ValdeZa.SpeechExec;
using SpeechExec.Recognition.Common.Enums.SpeechMagic;

namespace SpeechExec.Recognition.Common.Data.SpeechMagic
{
	public sealed class VocalCommand : WeightedItem
	{
		public VocalCommand(VocalCommandId id, string displayName, uint usageCount)
			: base(displayName, usageCount)
		{
			Trace.LogEnter("VocalCommand", "VocalCommand", "id = {0}, displayName = {1}, usageCount = {2}", id, displayName, usageCount);
			this.Id = id;
		}

		public VocalCommandId Id { get; private set; }

		/// <summary>
		/// Defaults to false, because the constructor never sets it.
		/// </summary>
		public bool IsEnabled { get; set; }
	}
}
