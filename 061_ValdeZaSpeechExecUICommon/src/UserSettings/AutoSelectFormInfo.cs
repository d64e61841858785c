using ValdeZa.SpeechExec.Internal;

namespace ValdeZa.SpeechExec.UICommon.UserSettings
{
	/// <summary>
	/// Description of the auto select form user settings information.
	/// </summary>
	/// <history revision="2.1.0">
	/// Created.
	/// </history>
	[System.Runtime.InteropServices.ComVisible( false )]
	public class AutoSelectFormInfo
	{
		#region Member variables

		/// <summary>
		/// Immutable snapshot of one AUTO_SELECT_FORM row; the fields are only set by the
		/// constructor and are exposed read-only.
		/// </summary>
		protected string m_sFormID;
		/// <summary>
		/// Defaults mean "show the dialog, no stored answer"; the constructor always overwrites
		/// both.
		/// </summary>
		protected bool m_bDisplayed = true;
		protected int m_iStoredValue = -1;

		#endregion Member variables

		#region Construction

		/// <summary>
		/// Creates an instance of AutoSelectFormInfo.
		/// </summary>
		/// <param name="sFormID">The Id of the form to which we are applying the information.</param>
		/// <param name="bDisplayed">True if the form will be displayed when selected.</param>
		/// <param name="iStoredValue">Stored result of the dialog.</param>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		internal AutoSelectFormInfo( string sFormID, bool bDisplayed, int iStoredValue )
		{
			Trace.LogEnter( "AutoSelectFormInfo", "AutoSelectFormInfo", "{0}, {1}, {2}", sFormID, bDisplayed, iStoredValue );
			m_sFormID = sFormID;
			m_bDisplayed = bDisplayed;
			// When Displayed is false, callers use this value as the dialog result instead of
			// showing the form.
			m_iStoredValue = iStoredValue;
		}

		#endregion Construction

		#region Properties

		/// <summary>
		/// The Id of the form on which we apply the settings.
		/// </summary>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		public string FormID
		{
			get
			{
				return m_sFormID;
			}
		}

		/// <summary>
		/// Gets whether the form will be displayed when selected. If not,
		/// the stored value will be returned as dialog result.
		/// </summary>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		public bool Displayed
		{
			get
			{
				return m_bDisplayed;
			}
		}

		/// <summary>
		/// Stored result of the dialog.
		/// </summary>
		/// <history revision="2.1.0">
		/// Created.
		/// </history>
		public int StoredValue
		{
			get
			{
				return m_iStoredValue;
			}
		}

		#endregion Properties
	}
}
