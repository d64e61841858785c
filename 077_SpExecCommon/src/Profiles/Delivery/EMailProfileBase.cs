namespace SpExec.Common.Profiles.Delivery
{
	/// <summary>
	/// An e-mail delivery profile; its settings are the delivery plug-in's XML settings string.
	/// </summary>
	public abstract class EMailProfileBase : DeliveryProfileBase
	{
		protected EMailProfileBase()
		{
		}

		protected EMailProfileBase(string name) : base(name)
		{
		}
	}
}
