using System.Drawing;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls
{
	/// <summary>
	/// Changed size delegate.
	/// </summary>
	public delegate void SizeChangedEventHandler( Size sizeBefore, Size sizeAfter );

	/// <summary>
	/// Indicator type
	/// </summary>
	public enum StepControlIndicatorType
	{
		/// <summary>
		/// Continuous indicator
		/// </summary>
		Continuous, 
		/// <summary>
		/// Block indicator
		/// </summary>
		Block
	}
}
