using System.ComponentModel;
using ValdeZa.SpeechExec.Common.Property;

namespace ValdeZa.SpeechExec.UICommon.Forms.Classes
{
	/// <summary>
	/// Extension of the cancel event args that also holds a propertyColl that
	/// can updated depending on what to do.
	/// </summary>
	public class PropertyListCancelEventArgs : CancelEventArgs
	{
		public PropertyColl Properties;
		/// <summary>
		/// The single-argument form chains to the two-argument one, so Properties starts as null
		/// and handlers must check before using it.
		/// </summary>
		public PropertyListCancelEventArgs(bool bCancel) :
			this(bCancel, null)
		{
			Trace.LogEnter("PropertyListCancelEventArgs", "PropertyListCancelEventArgs", "{0}",
				bCancel);
		}

		public PropertyListCancelEventArgs(bool bCancel, PropertyColl collProperties) :
			base(bCancel)
		{
			Trace.LogEnter("PropertyListCancelEventArgs", "PropertyListCancelEventArgs", "{0}",
				bCancel);

			// The collection is stored as given, not copied, so handler changes reach the caller.
			this.Properties = collProperties;
		}
	}
}
