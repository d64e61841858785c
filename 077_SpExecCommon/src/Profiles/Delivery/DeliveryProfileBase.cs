namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// A profile through which dictations are delivered (e-mail or FTP); the delivery plug-in that
	/// handles it keeps its settings in SpecialSettingString (the plug-in's XML settings).
	/// </summary>
	public abstract class DeliveryProfileBase : ProfileBase
	{
		protected DeliveryProfileBase()
		{
		}

		protected DeliveryProfileBase(string name)
		{
			CollectionKey = name;
		}

		public string SpecialSettingString { get; set; } = "";
	}
}
