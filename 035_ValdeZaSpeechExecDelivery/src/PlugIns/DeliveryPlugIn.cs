using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Delivery.Templates;

namespace ValdeZa.SpeechExec.Delivery.PlugIns
{
	/// <summary>
	/// Base of all delivery plug-ins (e-mail, FTP): the contract through which
	/// <see cref="Delivery"/> sends and receives items.
	/// </summary>
	public abstract class DeliveryPlugIn
	{
		/// <summary>
		/// Raised when the plug-in shows a window of its own (e.g. a logon dialog).
		/// </summary>
		public event EventHandler DeliveryCustomWindowDisplayed;

		/// <summary>
		/// Raised when that window has been closed.
		/// </summary>
		public event EventHandler DeliveryCustomWindowClosed;

		/// <summary>
		/// Raised when the plug-in needs the handle of the window that owns its dialogs.
		/// </summary>
		public event RequestWindowHandleEventHandler RequestWindowHandle;

		/// <summary>
		/// The plug-in instance's id as chosen by the client.
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// Whether the plug-in can send notifications besides items (mail can, FTP cannot).
		/// </summary>
		public bool CanSubmitNotifications { get; protected set; }

		/// <summary>
		/// Set once sending, or receiving, has been prepared; cleared when it ends.
		/// </summary>
		protected bool m_bSendHasBeenPrepared;
		protected bool m_bReceiveHasBeenPrepared;

		/// <summary>
		/// Reads the properties of the dictations a plug-in receives; null reads none.
		/// </summary>
		protected ValdeZa.SpeechExec.DictController.DictationPropertyControl m_oDictPropControl;

		public abstract Int32 NumberOfItemsToBeReceived { get; }
		public abstract Int32 NumberOfItemsAlreadyReceived { get; }
		public abstract Boolean DeleteItemAfterReceiving { get; set; }

		public abstract void Initialize(String sPlugInId, String sEMailAddressHistoryFileFullPath);
		public abstract void ApplyXMLSettingsString(String sSettingsAsXML);
		public abstract void FetchXMLSettingsString(ref String sSettingsAsXML);
		public abstract TemplateClass CreateTemplate(string sGUID, string sItemPath);
		public abstract void PrepareTransmitItems(Boolean bForSending);
		public abstract void Transmit(String sItemPath, String sDeliverySettings);
		public abstract void EndTransmitItems();
		public abstract void PrepareReceiveItems(Delivery.enReceivingMode nMode);
		public abstract void ReceiveItem(string sReceivingFolder, ref TemplateClass roReceivingTemplate, Action<CancelEventArgs> peekForCancel);
		public abstract void EndReceiveItems(out DeliveryFailInfo[] deliveryFailInfos);
		public abstract void DeleteCurrentItem();
		public abstract void DisplaySettingsDialog(IWin32Window owner, bool bEnableSendSpecificSettings, ref string rsSettingsAsXML, ref bool rbClosedWithOK);
		public abstract void DisplayDeliveryDialog(IWin32Window owner, String sDictationFile, String sDeliveryInfo);

		protected void OnDeliveryCustomWindowDisplayed()
		{
			var handler = DeliveryCustomWindowDisplayed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected void OnDeliveryCustomWindowClosed()
		{
			var handler = DeliveryCustomWindowClosed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected void OnRequestWindowHandle(RequestWindowHandleEventArgs e)
		{
			var handler = RequestWindowHandle;
			if (handler != null)
				handler(e);
		}
	}
}
