using System;
using Infragistics.Win.UltraWinTabControl;

namespace ValdeZa.SpeechExec.PropertyControls
{
	
	internal class AdvPropTabPage  : UltraTab
	{
		
		/// <summary>
		/// Assigned only in the constructor.
		/// </summary>
		protected int m_iAbsoluteIndex;

		/// <summary>
		/// UltraTab derived class where the absolute index is set instead of being retreived from the collections Index property
		/// </summary>
		/// <param name="sText">The tab page text</param>
		/// <param name="iAbsoluteIndex">The tab's absolute index in the collections of AdvPropTabPage objects</param>
		internal AdvPropTabPage(String sText,
							    int iAbsoluteIndex)
		{
			m_iAbsoluteIndex = iAbsoluteIndex;
			this.Text = sText;
		}

		/// <summary>
		/// Returns the index given at construction, which never changes when tabs are hidden,
		/// removed or reordered, unlike the collection's Index.
		/// </summary>
		internal int AbsoluteIndex
		{
			get
			{
				return (m_iAbsoluteIndex);
			}
		}
	}
}
