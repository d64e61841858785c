using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Forms
{
	/// <summary>
	/// Cursor filter for the settings tree: any element other than node text or an image gets the
	/// default cursor, including node rows and expansion indicators.
	/// </summary>
	internal class SysConfMainToolTreeCursorFilter : IUIElementCursorFilter
	{
		void IUIElementCursorFilter.BeforeSetCursor(UIElement element, bool adjustableCursor, ref Cursor cursor)
		{
			// On an exception the cursor keeps the value passed in.
			try
			{
				NodeTextUIElement nodeTextUIElement = element as NodeTextUIElement;
				ImageUIElement imageUIElement = element as ImageUIElement;
				// if we're over a node's text or image, set the hand cursor
				cursor = nodeTextUIElement != null || imageUIElement != null ? Cursors.Hand : Cursors.Default;

			}
			catch
			{
				/// just in case, let the control do whatever it would 
				/// normally do
			}
		}
	}
}
