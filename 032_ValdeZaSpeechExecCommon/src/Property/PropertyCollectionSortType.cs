using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.GroupSettings;
using ValdeZa.SpeechExec.Common.Filtering;
using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.GroupSettings.Datasets;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.Property
{
	/// <summary>
	/// The only member, so it is also the default value 0.
	/// </summary>
	public enum PropertyCollectionSortType
	{
		/// <summary>
		/// in the order as they are in the required / editable /normal
		/// </summary>
		RequiredEditableNormalOrder
	}
}
