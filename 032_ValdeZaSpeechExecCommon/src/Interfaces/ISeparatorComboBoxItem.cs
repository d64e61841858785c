/*
 * Contract for a combo box entry that holds a key and the text displayed for it.
 */
namespace ValdeZa.SpeechExec.Common.Interfaces
{
	public interface ISeparatorComboBoxItem
	{
		string Key { get; set; }

		string DisplayedValue { get; set; }
	}
}
