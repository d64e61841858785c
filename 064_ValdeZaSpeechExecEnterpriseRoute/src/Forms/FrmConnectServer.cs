/*
 * Lets the user choose a workflow server address, port and protocol (TCP or HTTP), then connects
 * over .NET Remoting and keeps proxies to the server's router, settings and licensing interfaces.
 * On OK, a named client channel for the chosen protocol is registered once per process. Three
 * endpoint URLs are then built from the address and port, and each proxy is probed with one
 * property read, so an unreachable server fails inside the dialog. The dialog result becomes OK
 * only when the router and settings probes both succeed; licensing may be missing and is then
 * null. Callers read the proxies through the internal properties and call deinitializeInstance to
 * unregister the channels and drop the proxies.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Messaging;

using Infragistics.Win;
using ValdeZa.SpeechExec.UICommon.Forms;
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Constants;
using Infragistics.Win.UltraWinEditors;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Helper;
using ValdeZa.SpeechExec.Core.Communication.Remoting;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls;
using ValdeZa.SpeechExec.UICommon.UIHelper;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
    public class FrmConnectServer : FrmBase
	{
		private ValdeZa.SpeechExec.Enterprise.RouterInterface.IRouterManager m_manager;
		private ValdeZa.SpeechExec.Enterprise.RouterInterface.ISettingsManager m_settings;
		private ValdeZa.SpeechExec.Enterprise.RouterInterface.IWorkflowLicensing m_licensing;

		private System.ComponentModel.IContainer components = null;
		private ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupBox chkgrpAdvancedSettings;
		private System.Windows.Forms.RadioButton radTcp;
		private System.Windows.Forms.RadioButton radHttp;
		/// <summary>
		/// Set only when this instance registered the channel, so deinitializeInstance unregisters
		/// just the channels created here.
		/// </summary>
		private TcpChannel m_tcpClientChannel = null;
		private HttpChannel m_httpClientChannel = null;
		private Infragistics.Win.Misc.UltraButton btnOk;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private Infragistics.Win.Misc.UltraButton btnDefault;
		private Infragistics.Win.Misc.UltraLabel lblProtocolType;
		private Infragistics.Win.Misc.UltraLabel lblServerAddress;
        private Infragistics.Win.Misc.UltraLabel lblServerPort;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtServerAddress;

		private System.Windows.Forms.Panel panUpperArea;
		private Infragistics.Win.Misc.UltraLabel lblLoginToEM;
		private System.Windows.Forms.PictureBox pictureBox1;
		private UltraNumericEditor nudServerPort;

		public FrmConnectServer() : base()
		{
			Trace.LogEnter("FrmConnectServer", "FrmConnectServer");

			InitializeComponent();

			// Enter runs btnOk_Click, and Escape closes the dialog through btnCancel, whose
			// DialogResult is Cancel.
			this.CancelButton = btnCancel;
			this.AcceptButton = btnOk;
			RestoreSizeInFirstPaint = false;
			RestorePositionInFirstPaint = false;
		}

        /// <summary>
        /// Frees the call-context slot named by RemotingContextData.SessionDataName, unregisters
        /// this form's channels and drops the proxies; any error is only logged. Afterwards the
        /// proxy properties return null, and a later connect registers new channels because
        /// GetChannel no longer finds them.
        /// </summary>
        internal void deinitializeInstance()
		{
			Trace.LogEnter("FrmConnectServer", "deinitializeInstance");

			try
			{
				CallContext.FreeNamedDataSlot(RemotingContextData.SessionDataName);

				if(m_tcpClientChannel != null)
				{
					ChannelServices.UnregisterChannel(m_tcpClientChannel);
					m_tcpClientChannel = null;
				}

				if(m_httpClientChannel != null)
				{
					ChannelServices.UnregisterChannel(m_httpClientChannel);
					m_httpClientChannel = null;
				}

				m_manager = null;
				m_settings = null;
				m_licensing = null;

				CallContext.FreeNamedDataSlot(RemotingContextData.SessionDataName);
			}
			catch (Exception ex)
			{
				// Ignore any failure of this procedure (even if it can't work afterwards, because the APplication will close.
				Trace.LogError(ex);
			}
		}
		/// <summary>
		/// Null until btnOk_Click succeeds, and null again after deinitializeInstance.
		/// </summary>
		internal IRouterManager RouterManager
		{
			get
			{
				return m_manager;
			}
		}
		internal ISettingsManager RouterSettings
		{
			get
			{
				return m_settings;
			}
		}
		/// <summary>
		/// Also null when the licensing probe failed, so callers must handle a connection without
		/// licensing.
		/// </summary>
		internal IWorkflowLicensing RouterLicensing
		{
			get
			{
				return m_licensing;
			}
		}

		/// <summary>
		/// Returned as typed and untrimmed, while the check that enables OK trims.
		/// </summary>
		internal string ServerAddress
		{
			get
			{
				return txtServerAddress.Text;
			}
		}
		/// <summary>
		/// Text of an editor limited to 1..65535, trimmed before it goes into the URLs.
		/// </summary>
		internal string ServerPort
		{
			get
			{
				return nudServerPort.Text.Trim();
			}
		}

		private void FrmConnectServer_Load(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmConnectServer", "FrmConnectServer_Load");

			// Only the address and port are restored; the protocol starts at the designer default,
			// TCP.
			txtServerAddress.Text = Properties.Settings.Default.WorkflowServerAddress;
			nudServerPort.Text = Properties.Settings.Default.WorkflowServerPort;

			BindUltraTextEditorToUltraButtonHelper.I.Bind(new UltraTextEditor[] {txtServerAddress}, btnOk);
		}

        private void btnOk_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmConnectServer", "btnOk_Click");

			try
			{
				this.Cursor = Cursors.WaitCursor;
                string serverAddress;
                // A channel name can be registered only once per AppDomain, so the lookup by name
                // skips creation when an earlier attempt already registered it; the TCP and HTTP
                // channels can exist side by side.
                if (((radTcp.Checked) && (ChannelServices.GetChannel("SpExecWorfklowManagerClientTcp") == null)))
				{
					Hashtable props = new Hashtable();
					// With includeVersions false, assembly versions are left out of the serialized
					// type names, so client and server need not match exact assembly versions.
					props["includeVersions"] = false;

					// Binary: under Mono the SOAP formatter can't carry the service's exceptions back.
					BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider(props, null);

					IDictionary tcpProps = new Hashtable();
					tcpProps["name"] = "SpExecWorfklowManagerClientTcp";
					m_tcpClientChannel = new TcpChannel(tcpProps, clientSinkProvider, null);

					// Register the Clients channel.
					ChannelServices.RegisterChannel(m_tcpClientChannel, false);
				}

				if(radHttp.Checked && (ChannelServices.GetChannel("SpExecWorfklowManagerClientHttp")==null))
				{
					Hashtable props = new Hashtable();
					props["includeVersions"] = false;

					// Each response read whole and closed, so that the calls don't use up the connections to the server.
					BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider(props, null) { Next = new HttpResponseClosingSinkProvider() };

					IDictionary httpProps = new Hashtable();
					httpProps["name"] = "SpExecWorfklowManagerClientHttp";
					m_httpClientChannel = new HttpChannel(httpProps, clientSinkProvider, null);

					// Register the Clients channel.
					ChannelServices.RegisterChannel(m_httpClientChannel, false);
				}

                serverAddress = (txtServerAddress.Text.Contains(":") && !txtServerAddress.Text.StartsWith("[")) ? "[" + txtServerAddress.Text + "]" : txtServerAddress.Text;

                String url = radTcp.Checked ? String.Format(CultureInfo.InvariantCulture, "tcp://{0}:{1}/SpeechExecWorkflowManagerRouterInterface.rem", serverAddress, ServerPort) : String.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/SpeechExecWorkflowManagerRouterInterface.rem", serverAddress, ServerPort);

				// GetObject only builds a transparent proxy and does not contact the server. The
				// property read below is the first real call, so a wrong address or port throws
				// there and lands in the outer catch.
				m_manager = (IRouterManager)Activator.GetObject(typeof(ValdeZa.SpeechExec.Enterprise.RouterInterface.IRouterManager), url);

				_ = m_manager.TaskListVersion;

				url = radTcp.Checked ? String.Format(CultureInfo.InvariantCulture, "tcp://{0}:{1}/SpeechExecWorkflowManagerSettingsInterface.rem", serverAddress, ServerPort) : String.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/SpeechExecWorkflowManagerSettingsInterface.rem", serverAddress, ServerPort);

				m_settings = (ISettingsManager)Activator.GetObject(typeof(ValdeZa.SpeechExec.Enterprise.RouterInterface.ISettingsManager), url);
				_ = m_settings.SettingsVersion;

				// Licensing is optional: any failure here leaves m_licensing null and still lets
				// the dialog close with OK.
				try
				{
					url = radTcp.Checked ? String.Format(CultureInfo.InvariantCulture, "tcp://{0}:{1}/SpeechExecWorkflowManagerLicensingInterface.rem", serverAddress, ServerPort) : String.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/SpeechExecWorkflowManagerLicensingInterface.rem", serverAddress, ServerPort);

					m_licensing = (IWorkflowLicensing)Activator.GetObject(typeof(ValdeZa.SpeechExec.Enterprise.RouterInterface.IWorkflowLicensing), url);
					_ = m_licensing.LicenseStatusVersion;
				}
				catch
				{
					// If the licensing interface is not available 
					m_licensing = null;
				}

				// Reached only after both the router and settings probes succeeded; setting
				// DialogResult closes the modal dialog.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch(Exception ex)
			{
				// Wraps the cause together with the address as typed, e.g. "Connection refused
				// (srv01)". The dialog stays open for another try.
				RouterServerConnectionException _ex = new RouterServerConnectionException(String.Format(CultureInfo.InvariantCulture, "{0} ({1})", ex.Message, txtServerAddress.Text), ex);
				Trace.LogError(_ex);
				RouterAdminHelper.ShowError(this, _ex, this.Text);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmConnectServer", "btnDefault_Click");

			// Resets the port to the default of whichever protocol is selected.
			nudServerPort.Value = radTcp.Checked ? ServerConstants.WorkflowServerTcpPort : ServerConstants.WorkflowServerHttpPort;
		}

		private void protocolTypeChanged(object sender, System.EventArgs e)
		{
			Trace.LogEnter("FrmConnectServer", "protocolTypeChanged");

			// Swaps the port only when it still holds the other protocol's default, so a custom
			// port survives a protocol change. Both radio buttons raise CheckedChanged on one
			// switch, so this runs twice; the second run finds the port already matching and
			// changes nothing.
			if (radHttp.Checked && ((int)nudServerPort.Value == ServerConstants.WorkflowServerTcpPort))
			{
				nudServerPort.Value = ServerConstants.WorkflowServerHttpPort;
			}
			else if (radTcp.Checked && ((int)nudServerPort.Value == ServerConstants.WorkflowServerHttpPort))
			{
				nudServerPort.Value = ServerConstants.WorkflowServerTcpPort;
			}
		}

		private void txtServerAddress_TextChanged(object sender, EventArgs e)
		{
			Trace.LogEnter("FrmConnectServer", "txtServerAddress_TextChanged");

			// An empty or whitespace-only address keeps OK disabled.
			btnOk.Enabled = txtServerAddress.Text.Trim() != "";
		}

		/// <summary>
		/// Only the designer components are disposed here; the channels and proxies are released by
		/// deinitializeInstance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConnectServer));
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.btnOk = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.lblServerAddress = new Infragistics.Win.Misc.UltraLabel();
			this.txtServerAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblLoginToEM = new Infragistics.Win.Misc.UltraLabel();
			this.panUpperArea = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.chkgrpAdvancedSettings = new ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupBox();
			this.nudServerPort = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.lblServerPort = new Infragistics.Win.Misc.UltraLabel();
			this.lblProtocolType = new Infragistics.Win.Misc.UltraLabel();
			this.radHttp = new System.Windows.Forms.RadioButton();
			this.radTcp = new System.Windows.Forms.RadioButton();
			this.btnDefault = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.txtServerAddress)).BeginInit();
			this.panUpperArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkgrpAdvancedSettings)).BeginInit();
			this.chkgrpAdvancedSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudServerPort)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// lblServerAddress
			// 
            appearance3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance3, "appearance3");
			this.lblServerAddress.Appearance = appearance3;
			resources.ApplyResources(this.lblServerAddress, "lblServerAddress");
			this.lblServerAddress.Name = "lblServerAddress";
			// 
			// txtServerAddress
			// 
			resources.ApplyResources(this.txtServerAddress, "txtServerAddress");
			this.txtServerAddress.Name = "txtServerAddress";
			this.txtServerAddress.TextChanged += new System.EventHandler(this.txtServerAddress_TextChanged);
			// 
			// lblLoginToEM
			// 
			resources.ApplyResources(this.lblLoginToEM, "lblLoginToEM");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			this.lblLoginToEM.Appearance = appearance1;
			this.lblLoginToEM.Name = "lblLoginToEM";
			this.lblLoginToEM.StyleLibraryName = "SEE_EM";
			this.lblLoginToEM.StyleSetName = "SEE_EM_HEADER_LABELS_RECT_BORDER";
			// 
			// panUpperArea
			// 
			resources.ApplyResources(this.panUpperArea, "panUpperArea");
			this.panUpperArea.BackColor = System.Drawing.Color.White;
			this.panUpperArea.Controls.Add(this.pictureBox1);
			this.panUpperArea.Controls.Add(this.lblLoginToEM);
			this.panUpperArea.Controls.Add(this.txtServerAddress);
			this.panUpperArea.Controls.Add(this.chkgrpAdvancedSettings);
			this.panUpperArea.Controls.Add(this.lblServerAddress);
			this.panUpperArea.Name = "panUpperArea";
            // 
			// pictureBox1
			// 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::ValdeZa.SpeechExec.Enterprise.RouterAdmin.Properties.Resources.WFMAN_LOGIN_SCREEN_PICTURE;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
            // 
			// chkgrpAdvancedSettings
			// 
			this.chkgrpAdvancedSettings.Controls.Add(this.nudServerPort);
			this.chkgrpAdvancedSettings.Controls.Add(this.lblServerPort);
			this.chkgrpAdvancedSettings.Controls.Add(this.lblProtocolType);
			this.chkgrpAdvancedSettings.Controls.Add(this.radHttp);
			this.chkgrpAdvancedSettings.Controls.Add(this.radTcp);
			this.chkgrpAdvancedSettings.Controls.Add(this.btnDefault);
            appearance5.ForeColor = System.Drawing.Color.Transparent;
			this.chkgrpAdvancedSettings.HeaderAppearance = appearance5;
			resources.ApplyResources(this.chkgrpAdvancedSettings, "chkgrpAdvancedSettings");
			this.chkgrpAdvancedSettings.Name = "chkgrpAdvancedSettings";
			this.chkgrpAdvancedSettings.ShowGroupBoxWhenUnchecked = false;
			this.chkgrpAdvancedSettings.Style = ValdeZa.SpeechExec.Enterprise.RouterAdmin.Controls.CheckGroupStyle.ExpandableWithForm;
			this.chkgrpAdvancedSettings.UseMnemonic = false;
            this.chkgrpAdvancedSettings.ViewStyle = GroupBoxViewStyle.Office2003;
			// 
			// nudServerPort
			// 
			resources.ApplyResources(this.nudServerPort, "nudServerPort");
			this.nudServerPort.MaxValue = 65535;
			this.nudServerPort.MinValue = 1;
			this.nudServerPort.Name = "nudServerPort";
			this.nudServerPort.PromptChar = ' ';
			// 
			// lblServerPort
			// 
            appearance2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(appearance2, "appearance2");
			this.lblServerPort.Appearance = appearance2;
			resources.ApplyResources(this.lblServerPort, "lblServerPort");
			this.lblServerPort.Name = "lblServerPort";
			// 
			// lblProtocolType
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			this.lblProtocolType.Appearance = appearance4;
			resources.ApplyResources(this.lblProtocolType, "lblProtocolType");
			this.lblProtocolType.Name = "lblProtocolType";
			// 
			// radHttp
			// 
			resources.ApplyResources(this.radHttp, "radHttp");
			this.radHttp.BackColor = System.Drawing.Color.Transparent;
			this.radHttp.Name = "radHttp";
			this.radHttp.UseVisualStyleBackColor = false;
			this.radHttp.CheckedChanged += new System.EventHandler(this.protocolTypeChanged);
			// 
			// radTcp
			// 
			resources.ApplyResources(this.radTcp, "radTcp");
            this.radTcp.BackColor = System.Drawing.Color.Transparent;
			this.radTcp.Checked = true;
			this.radTcp.Name = "radTcp";
			this.radTcp.TabStop = true;
            this.radTcp.UseVisualStyleBackColor = false;
			this.radTcp.CheckedChanged += new System.EventHandler(this.protocolTypeChanged);
			// 
			// btnDefault
			// 
			resources.ApplyResources(this.btnDefault, "btnDefault");
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// FrmConnectServer
			// 
			this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.panUpperArea);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FrmConnectServer";
			this.Load += new System.EventHandler(this.FrmConnectServer_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtServerAddress)).EndInit();
			this.panUpperArea.ResumeLayout(false);
			this.panUpperArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkgrpAdvancedSettings)).EndInit();
			this.chkgrpAdvancedSettings.ResumeLayout(false);
			this.chkgrpAdvancedSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudServerPort)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
