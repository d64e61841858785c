using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Base label of border at left bottom.
	/// </summary>
	public class LabelBase : Label
	{
		/// <summary>
		/// Starts false and is never reset, so Painted stays true for the life of the control after
		/// the first paint.
		/// </summary>
		private bool m_bPainted;

		/// <summary>
		/// default constructor, initializes object
		/// with default settings.
		/// </summary>		
		public LabelBase()
		{
			// LogEnter
			Trace.LogEnter("LabelBase", "LabelBase");
		}

		/// <summary>
		/// gets the flag indicates if the base label already being painted.
		/// </summary>
		protected bool Painted
		{
			get { return m_bPainted; }
		}

		/// <summary>
		/// Handles the OnPaint event.
		/// </summary>
		/// <param name="e">PaintEventArgs.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// LogEnter
			Trace.LogEnter("LabelBase", "OnPaint");

			// The flag is set only after the base paint has run, so derived classes reading
			// Painted see true once a full paint has finished.
			base.OnPaint (e);
			m_bPainted = true;
		}
	}
}
