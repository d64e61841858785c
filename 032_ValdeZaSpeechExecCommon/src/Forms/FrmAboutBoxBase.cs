/*
 * Shows a modal about dialog that builds its version line from the designer text, the product or
 * enterprise version and the entry assembly's build numbers. It also shows an optional list of
 * extra categories (site and enterprise license, DPM and device details) with a detail pane. Each
 * category setter stores an AdditionalAboutInfo item plus a flag and then calls
 * UpdateAdditionalInfos. That method rebuilds the list in a fixed order and selects the first
 * entry, and the selection handler copies that entry's detail text into the pane. IWindow members
 * forward to the underlying Form. WindowClosed is raised from OnClosed, and AfterShowDialogAsync
 * is raised only after ShowDialog returns, so it always comes second.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SpExec.Core.UI;
using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Constants;
using ValdeZa.SpeechExec.Common.SystemSettings;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Common.Resources;

namespace ValdeZa.SpeechExec.Common.Forms
{
	/// <summary>
	/// Summary description for AboutBox.
	/// </summary>
	public class FrmAboutBoxBase : Form, IWindow
	{



        #region Event temp

        public event System.Action<IWindow> WindowClosed;
        public event System.Action<IWindow> AfterShowDialogAsync;

        /// <summary>
        /// Raises WindowClosed synchronously on the closing thread; with no subscribers nothing
        /// happens.
        /// </summary>
        private void OnWindowClosed()
        {
            Trace.LogEnter("AdditionalAboutInfo", "OnWindowClosed");
            if (WindowClosed != null)
            {
                WindowClosed(this);
            }
        }

        /// <summary>
        /// Queues each subscriber separately with BeginInvoke on a thread-pool thread, so
        /// ShowDialog returns without waiting for any of them. Handlers must therefore check
        /// IsInvokeRequired before touching the form. Because the catch wraps the whole loop, an
        /// exception while queuing one handler stops any later handlers from being queued, and it
        /// is swallowed.
        /// </summary>
        private void OnAfterShowDialogAsync()
        {
            Trace.LogEnter("AdditionalAboutInfo", "OnAfterShowDialogAsync");

            if (AfterShowDialogAsync != null)
            {
                try
                {
                    Delegate[] invocationList = AfterShowDialogAsync.GetInvocationList();

                    foreach (Action<IWindow> action in invocationList)
                    {
                        //final try to execute callback function in event subscriber
                        action.BeginInvoke(this, null, null);
                    }
                }
                catch
                {
                }
            }
        }


        #endregion Event temp

        #region IWindow members
        public bool IsModal
        {
            get { return this.Modal; }
        }

        public bool IsVisible
        {
            get { return this.Visible; }
        }

        public string Title
        {
            get { return this.Text; }
        }

        public System.Windows.Forms.Cursor FormCursor
        {
            get { return this.Cursor; }
            set { this.Cursor = value; }
        }

        public bool IsInvokeRequired
        {
            get { return this.InvokeRequired; }
        }


        public void ActivateForm()
        {
            Trace.LogEnter("AdditionalAboutInfo", "ActivateForm");
            this.Activate();
        }


        public void RefreshWindow()
        {
            Trace.LogEnter("AdditionalAboutInfo", "RefreshWindow");
            this.Refresh();
        }

        public Icon IconDrawing
        {
            get { return this.Icon; }
        }

        /// <summary>
        /// Shared colors: DefaultFrameBorderColor paints the outer panels that frame the borderless
        /// list and detail box.
        /// </summary>
        public static readonly System.Drawing.Color DefaultForeColorForControls = System.Drawing.Color.FromArgb(42,90,125);
        public static readonly System.Drawing.Color DefaultFrameBorderColor = System.Drawing.Color.FromArgb(75,150,204);


        #endregion IWindow members
        #region Nested Types
        internal enum AdditionalAboutInfoType
        {
            SiteLicense = 1,
            EnterpriseLicense = 2,
            DPM = 3,
            SpeechMike = 4,
            SpeechAir = 5
        }


        /// <summary>
        /// private type for wrapping additional about info as listbox items
        /// </summary>
        internal class AdditionalAboutInfo
        {
            #region Fields
            private AdditionalAboutInfoType m_selfType;
            
            private String m_caption = "";

            private String m_detailedInfo = "";
            #endregion
            #region Constructors
            internal AdditionalAboutInfo(String caption, String detailedInfo, AdditionalAboutInfoType infoType)
            {
                Trace.LogEnter("AdditionalAboutInfo", "AdditionalAboutInfo", "{0}, {1}", caption, detailedInfo);

                m_caption = caption;
                m_detailedInfo = detailedInfo;
                m_selfType = infoType;
            }
            #endregion
            #region Internal members
            internal String Caption
            {
                get
                {
                    return m_caption;
                }
            }
            internal String DetailedInfo
            {
                get
                {
                    return m_detailedInfo;
                }
            }
            internal AdditionalAboutInfoType InfoType
            {
                get
                {
                    return m_selfType ;
                }
            }
            #endregion
            #region Overrides
            public override string ToString()
            {
                return m_caption;
            }
            #endregion
        }
        #endregion
        #region Fields
        /// <summary>
        /// Each flag is kept in step with its matching AdditionalAboutInfo field below by the
        /// setters; UpdateAdditionalInfos reads only the flags to decide which items to add.
        /// </summary>
        private bool m_hasDPMInfo = false;
        private bool m_hasSiteLicInfo = false;
        private bool m_hasSpeechMikeInfo = false;
        private bool m_hasEntLicInfo = false;
        private bool m_hasSpeechAirInfo = false;
        /// <summary>
        /// Category captions, assigned once in the constructor from CommonStrings and used by every
        /// setter that builds a list item.
        /// </summary>
        private readonly String m_dpmInfoListBoxText;
        private readonly String m_speechMikeInfoListBoxText;
        private readonly String m_speechOneInfoListBoxText;
        private readonly String m_siteLicenseListBoxText;
        private readonly String m_entLicenseListBoxText;
        private readonly string m_speechAirInfoListBoxText;
        #endregion
        #region VersionInfo Properties
        /// <summary>
        /// Snapshots taken by storeVersionRelatedStrings. They keep the constructor-time values
        /// even if VersionInfo or FullVersionAndBuildText later replace the label text.
        /// </summary>
        public string VersionBaseText
        {
            get;
            private set;
        }
        public string ProductVersionText
        {
            get;
            private set;
        }
        public string BuildVersionText
        {
            get;
            private set;
        }
        #endregion
        private AdditionalAboutInfo m_dpmInfo = null;
        private AdditionalAboutInfo m_speechMikeInfo = null;
        private AdditionalAboutInfo m_siteLicenseInfo = null;
        private AdditionalAboutInfo m_entLicenseInfo = null;
        private AdditionalAboutInfo m_speechAirInfo = null;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pan;
        private Label lblProd;
        private Label lblVersionBuild;
        private Label lblOpSystem;
        private Label lblCopyright;
        private Label lblLegalWarning;
        private LinkLabel link1;
        private Button btnOK;
        private Container components = null;
        private Label lblAdditionalInfo;
        private ListBox lbAdditionalInfos;
        private TextBox txtDetailedAdditionalInfo;
        private Panel pnlAdditionalInfoTextBoxOuter;
        private Panel pnlAdditionalInfoListBoxOuter;
        private Panel pnlAdditionalInfotextBoxInner;
        private Label lblLicenseExpirationDate;

        #region Constructor(s) / Dispose
        public FrmAboutBoxBase()
		{
            Trace.LogEnter("FrmAboutBoxBase", "FrmAboutBoxBase");

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            customControlInitialize();

            storeVersionRelatedStrings();

            lblVersionBuild.Text = this.VersionBaseText + this.ProductVersionText + this.BuildVersionText;

            

            this.lblCopyright.Text = String.Format(this.lblCopyright.Text , StringConstants.COPYRIGHT_YEAR);

            // If loading the shared image throws, the exception is swallowed and the designer
            // image stays.
            try
            {
                this.pictureBox1.Image = CommonImages.AboutBoxImageBase;
            }
            catch
            {
            }

            //store captions for additional categories
            m_dpmInfoListBoxText = CommonStrings.CAPTION_DPM_INFORMATION;
            m_speechMikeInfoListBoxText = CommonStrings.CAPTION_SPEECHMIKE_INFORMATION;
            m_speechOneInfoListBoxText = CommonStrings.CAPTION_SPEECHONE_INFORMATION;
            m_siteLicenseListBoxText = CommonStrings.CAPTION_SITELICENSE_INFORMATION;
            m_entLicenseListBoxText = CommonStrings.CAPTION_ENTLICENSE_INFORMATION;
            m_speechAirInfoListBoxText = CommonStrings.CAPTION_SPEECHAIR_INFORMATION;

            UpdateAdditionalInfos();
		}


        /// <summary>
        /// Sets the list and detail box to borderless with a white background and paints their
        /// outer panels with DefaultFrameBorderColor. Any panel area left around them therefore
        /// shows as a colored frame.
        /// </summary>
        private void customControlInitialize()
        {
            Trace.LogEnter("FrmAboutBoxBase", "customControlInitialize");

            //back color
            BackColor = Color.White;

            //fore color
            Control[] controls = new Control[] { lblAdditionalInfo, lblCopyright, lblLegalWarning, lblOpSystem, lblProd, lblVersionBuild, txtDetailedAdditionalInfo, lbAdditionalInfos };
            foreach (Control ctrl in controls)
            {
                ctrl.ForeColor = Control.DefaultForeColor;
            }

            btnOK.UseVisualStyleBackColor = true;


            BorderStyle style = BorderStyle.None;
            lbAdditionalInfos.BorderStyle = txtDetailedAdditionalInfo.BorderStyle = style;


            lbAdditionalInfos.BackColor = txtDetailedAdditionalInfo.BackColor = Color.White;
            pnlAdditionalInfoListBoxOuter.BackColor = DefaultFrameBorderColor;
            pnlAdditionalInfoTextBoxOuter.BackColor = DefaultFrameBorderColor;
            pnlAdditionalInfotextBoxInner.BackColor = Color.White;

            //don't scroll
            txtDetailedAdditionalInfo.ScrollBars = ScrollBars.None;

            //cursor
            txtDetailedAdditionalInfo.Cursor = Cursors.Arrow;

        }

        /// <summary>
        /// Assembles the three version fragments. The trailing space on ProductVersionText
        /// separates it from the build fragment.
        /// </summary>
        private void storeVersionRelatedStrings()
        {
            Trace.LogEnter("FrmAboutBoxBase", "storeVersionRelatedStrings");

            VersionBaseText = lblVersionBuild.Text;

            // Enterprise builds and the workflow and license manager types show
            // StringConstants.ENTERPRISE_COMMERCIAL_VERSION instead of Application.ProductVersion.
            bool enterprise = AppType.I.IsEnterprise || AppType.I.ManagerAppType == ManagerAppType.WORKFLOW_MANAGER || AppType.I.ManagerAppType == ManagerAppType.LICENSE_MANAGER;
            ProductVersionText = (enterprise == true ? StringConstants.ENTERPRISE_COMMERCIAL_VERSION : Application.ProductVersion) + " ";
            

            System.Version asmVer = null;
            // GetEntryAssembly can return null when called from an unmanaged host. The resulting
            // NullReferenceException falls through to the executing assembly. If both lookups
            // fail, asmVer stays null and BuildVersionText stays null.
            try
            {
                asmVer = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            }
            catch
            {
                try
                {
                    asmVer = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                }
                catch
                {
                }
            }
            if (asmVer != null)
            {
                try
                {
                    BuildVersionText = String.Format("(b {0}.{1}.{2}.{3})", asmVer.Major, asmVer.Minor, asmVer.Build, asmVer.Revision);
                }
                catch
                {
                }
            }
        }

        
        

        
        #endregion Constructor(s) / Dispose
        
        #region GALNENIAProdName
        /// <summary>
        /// The QA team has requested access to the About Box dlg
        /// panel that displays the product binary version.
        /// </summary>
        /// 
        [Browsable(false)]
        public virtual string GALNENIAProdName
        {
            // Reads and writes the product label text directly.
            get
            {
                return this.lblProd.Text;
            }
            set
            {
                this.lblProd.Text = value;
            }
        }
        
        #endregion GALNENIAProdName

        
        #region FullVersionAndBuildText
	/// <summary>
	/// The QA team has requested access to the About Box dlg
	/// panel that displays the product binary version.
	/// </summary>
    /// 
        [Browsable(false)]
	public virtual string FullVersionAndBuildText 
    {
        // Replaces the whole version label, including the base text captured at construction.
        set
        {
            lblVersionBuild.Text = value;
        }
    }
    #endregion FullVersionAndBuildText

    [Browsable(false)]
    public virtual string DPMInfo
    {
        // Only null removes the entry. An empty string still creates a list item with an empty
        // detail text.
        set
        {
            if (value == null)
            {
                m_dpmInfo = null;
                m_hasDPMInfo = false;
            }
            else
            {
                m_dpmInfo = new AdditionalAboutInfo(m_dpmInfoListBoxText, value, AdditionalAboutInfoType.DPM);
                m_hasDPMInfo = true;
            } 
            UpdateAdditionalInfos();
        }
    }

    [Browsable(false)]
    public virtual string SpeechMikeInfo
    {
        set
        {
            // Null or empty removes the entry. Otherwise the caption switches to the
            // m_speechOneInfoListBoxText variant when SpeechOneInfoHelper.IsSpeechOneInString
            // returns true, and the item type stays SpeechMike either way.
            if (value == null  || value == "")
            {
                m_speechMikeInfo = null;
                m_hasSpeechMikeInfo = false;
            }
            else
            {
                m_speechMikeInfo = new AdditionalAboutInfo(SpeechOneInfoHelper.IsSpeechOneInString(value) ? m_speechOneInfoListBoxText : m_speechMikeInfoListBoxText, value, AdditionalAboutInfoType.SpeechMike);
                m_hasSpeechMikeInfo = true;
            }
            UpdateAdditionalInfos();
        }
    }
    [Browsable(false)]
    public virtual string SpeechAirInfo
    {
      set
      {
         // Null or empty removes the entry; any other value replaces the previous item.
         if(value == null || value == "")
         {
            m_speechAirInfo = null;
            m_hasSpeechAirInfo = false;
         }
         else
         {
            m_speechAirInfo = new AdditionalAboutInfo(m_speechAirInfoListBoxText, value, AdditionalAboutInfoType.SpeechAir);
            m_hasSpeechAirInfo = true;
         }
         UpdateAdditionalInfos();
      }
    }

	#region Picture
	/// <summary>
	/// The QA team has requested access to the About Box dlg
	/// panel that displays the product binary version.
	/// </summary>
	public virtual Image Picture
	{
		// The getter returns the current image. The setter leaves the image unchanged.
		get
        { 
           return this.pictureBox1.Image; 
        }
        set
        {
        }
	}
    #endregion Picture

	#region VersionInfo
	/// <summary>
	/// The QA team has requested access to the About Box dlg
	/// panel that displays the product binary version.
	/// </summary>
	public virtual string VersionInfo
	{
		// Same label as FullVersionAndBuildText; setting it discards the composed version line.
		get
		{
            return this.lblVersionBuild.Text;
		}
		set
		{
            this.lblVersionBuild.Text = value;
		}
	}
    #endregion VersionInfo

	#region SupportedOperatingSystems 
	/// <summary>
	/// The QA team has requested access to the About Box dlg
	/// panel that displays the product binary version.
	/// </summary>
	public virtual string SupportedOperatingSystems
	{
		get
        { 
           return this.lblOpSystem.Text; 
        }
		set
		{
            this.lblOpSystem.Text = value; 
		}
	}
    #endregion SupportedOperatingSystems

    public bool IsExpirationWarningVisible
    {
        // Shows or hides the expiration label independently of its text.
        set { lblLicenseExpirationDate.Visible = value; }
    }
    public string LicenseExpirationDate
    {
        // Appends rather than replaces. Each assignment adds a new line to the label's current
        // text, so setting it twice leaves two dates.
        set { lblLicenseExpirationDate.Text += Environment.NewLine + value; }
    }

    /// <summary>
    /// Null or empty license text removes the entry regardless of remainingDaysText. Bare \n is
    /// widened to \r\n so the multiline text box breaks lines. Example: "Lic A\nSeats 5" with "30
    /// days left" becomes "Lic A\r\nSeats 5\r\n30 days left". A null or empty remainingDaysText
    /// adds no extra line.
    /// </summary>
    public void SetSiteLicenseInfo(string siteLicInfo, string remainingDaysText)
    {
        Trace.LogEnter("FrmAboutBoxBase", "SetSiteLicenseInfo", "{0}, {1}", siteLicInfo, remainingDaysText);
        if (siteLicInfo == null || siteLicInfo == "")
        {
            m_siteLicenseInfo = null;
            m_hasSiteLicInfo = false;
            UpdateAdditionalInfos();
            return;
        }

        siteLicInfo = siteLicInfo.Replace("\n", "\r\n");
        if (remainingDaysText == null)
        {
            remainingDaysText = "";
        }

        if (remainingDaysText != "")
        {
            siteLicInfo = siteLicInfo + "\r\n" + remainingDaysText.Replace("\n", "\r\n");
        }

        m_siteLicenseInfo = new AdditionalAboutInfo(m_siteLicenseListBoxText, siteLicInfo, AdditionalAboutInfoType.SiteLicense);
        m_hasSiteLicInfo = true;

        UpdateAdditionalInfos();
    }

    /// <summary>
    /// Only null removes the entry. Any other string, including an empty one, gets \n widened to
    /// \r\n and becomes the enterprise license item.
    /// </summary>
    public void SetEnterpriseLicenseInfo(string entLicInfo)
    {
        Trace.LogEnter("FrmAboutBoxBase", "SetEnterpriseLicenseInfo", "{0}", entLicInfo);
        if (entLicInfo == null)
        {
            m_entLicenseInfo = null;
            m_hasEntLicInfo = false;
            UpdateAdditionalInfos();
            return;
        }

        entLicInfo = entLicInfo.Replace("\n", "\r\n");
        
        m_entLicenseInfo = new AdditionalAboutInfo(m_entLicenseListBoxText, entLicInfo, AdditionalAboutInfoType.EnterpriseLicense);
        m_hasEntLicInfo = true;
        UpdateAdditionalInfos();
    }

    /// <summary>
    /// Rebuilds the list from scratch, so items always appear in the order site license, enterprise
    /// license, DPM, device, air device, whatever order the setters were called in. Setting
    /// SelectedIndex to 0 raises SelectedIndexChanged, which fills the detail box with the first
    /// item's text. When no flag is set, the detail box is emptied and the whole area is hidden.
    /// </summary>
    private void UpdateAdditionalInfos()
    {
        Trace.LogEnter("FrmAboutBoxBase", "UpdateAdditionalInfos");

        lbAdditionalInfos.Items.Clear();
        if (m_hasSiteLicInfo || m_hasDPMInfo || m_hasSpeechMikeInfo || m_hasEntLicInfo || m_hasSpeechAirInfo)
        {
            DisplayAdditionalInfos(true);
            if (m_hasSiteLicInfo)
            {
                lbAdditionalInfos.Items.Add(m_siteLicenseInfo);
            }
            if (m_hasEntLicInfo)
            {
                lbAdditionalInfos.Items.Add(m_entLicenseInfo);
            }
            if (m_hasDPMInfo)
            {
                lbAdditionalInfos.Items.Add(m_dpmInfo);
            }
            if (m_hasSpeechMikeInfo)
            {
                lbAdditionalInfos.Items.Add(m_speechMikeInfo);
            }
            if (m_hasSpeechAirInfo)
            {
                lbAdditionalInfos.Items.Add(m_speechAirInfo);
            }
            lbAdditionalInfos.SelectedIndex = 0;
            return;
        }
        txtDetailedAdditionalInfo.Text = "";
        this.DisplayAdditionalInfos(false);
    }

    /// <summary>
    /// Toggles the caption label and both outer panels; the list and detail box inside them follow
    /// their parents' visibility.
    /// </summary>
    private void DisplayAdditionalInfos(bool visible)
    {
        Trace.LogEnter("FrmAboutBoxBase", "DisplayAdditionalInfos", "{0}", visible);
        lblAdditionalInfo.Visible = visible;
        pnlAdditionalInfoTextBoxOuter.Visible = visible;
        pnlAdditionalInfoListBoxOuter.Visible = visible;
    }

    /// <summary>
    /// Takes the clicked link's target from the label text using the link's start and length. If
    /// that fails, link stays empty and the Process.Start failure is caught and logged. On .NET
    /// Framework, Process.Start with a URL opens it through the shell's default handler.
    /// </summary>
    private void link1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Trace.LogEnter("FrmAboutBoxBase", "link1_LinkClicked");

        string link = "";
        try
        {
            link = this.link1.Text.Substring(e.Link.Start, e.Link.Length);
        }
        catch
        {
        }
        Trace.Log("Starting about box link:" + link);
         
        try
        {
            System.Diagnostics.Process.Start(link);
        }
        catch (Exception x)
        {
            Trace.LogError(x); 
        }
    }

    /// <summary>
    /// Clears the detail box first, so a deselection or a non-AdditionalAboutInfo item leaves it
    /// empty.
    /// </summary>
    private void onSelectedIndexChanged(object sender, EventArgs e)
    {
        Trace.LogEnter("FrmAboutBoxBase", "onSelectedIndexChanged");
        txtDetailedAdditionalInfo.Text = "";
        if (lbAdditionalInfos.SelectedIndex != -1)
        {
        	AdditionalAboutInfo info = lbAdditionalInfos.SelectedItem as AdditionalAboutInfo;
        	if (info != null)
        	{
        		txtDetailedAdditionalInfo.Text = info.DetailedInfo;
        	}
		}
        
    }

    /// <summary>
    /// Hides Form.ShowDialog with new rather than overriding it. A call made through a Form
    /// reference therefore runs the base method and never raises AfterShowDialogAsync.
    /// </summary>
    public new DialogResult ShowDialog()
    {
        Trace.LogEnter("FrmAboutBoxBase", "ShowDialog");

        DialogResult result = base.ShowDialog();

        //after showdialog async processing invoking
        this.OnAfterShowDialogAsync();

        return result;
    }

    /// <summary>
    /// Same as the parameterless overload but with an owner window; it raises AfterShowDialogAsync
    /// after the dialog has closed.
    /// </summary>
    public new DialogResult ShowDialog(IWin32Window owner)
    {
        Trace.LogEnter("FrmAboutBoxBase", "ShowDialog");

        DialogResult result = base.ShowDialog(owner);

        //after showdialog async processing invoking
        this.OnAfterShowDialogAsync();

        return result;
    }
    
    /// <summary>
    /// Runs the base first so Load handlers finish before WindowLoadedNotifier hears about the
    /// window.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        Trace.LogEnter("FrmAboutBoxBase", "OnLoad");
        base.OnLoad(e);
        WindowLoadedNotifier.NotifyWindowLoaded(this);
    }

    /// <summary>
    /// Calls the base before raising WindowClosed, so Closed handlers attached to the form run
    /// first.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
        Trace.LogEnter("FrmAboutBoxBase", "OnClosed");
        base.OnClosed(e);
        OnWindowClosed();
    }



        #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            Trace.LogEnter("FrmAboutBoxBase", "Dispose", "{0}", disposing);
			// Only a managed dispose releases the components container; the null check covers
			// forms whose designer code never creates it.
			if( disposing )
			{
                if( components != null )
				    components.Dispose();
			}
			base.Dispose( disposing );
		}
		
        /// <summary>
        /// Most sizes, positions and texts come from the form's resources through ApplyResources.
        /// btnOK is both AcceptButton and CancelButton with DialogResult.Cancel, so Enter, Escape
        /// and the button all close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAboutBoxBase));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pan = new System.Windows.Forms.Panel();
            this.pnlAdditionalInfoTextBoxOuter = new System.Windows.Forms.Panel();
            this.pnlAdditionalInfotextBoxInner = new System.Windows.Forms.Panel();
            this.txtDetailedAdditionalInfo = new System.Windows.Forms.TextBox();
            this.pnlAdditionalInfoListBoxOuter = new System.Windows.Forms.Panel();
            this.lbAdditionalInfos = new System.Windows.Forms.ListBox();
            this.lblAdditionalInfo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.link1 = new System.Windows.Forms.LinkLabel();
            this.lblLegalWarning = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblOpSystem = new System.Windows.Forms.Label();
            this.lblVersionBuild = new System.Windows.Forms.Label();
            this.lblProd = new System.Windows.Forms.Label();
            this.lblLicenseExpirationDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pan.SuspendLayout();
            this.pnlAdditionalInfoTextBoxOuter.SuspendLayout();
            this.pnlAdditionalInfotextBoxInner.SuspendLayout();
            this.pnlAdditionalInfoListBoxOuter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pan
            // 
            this.pan.Controls.Add(this.pnlAdditionalInfoTextBoxOuter);
            this.pan.Controls.Add(this.pnlAdditionalInfoListBoxOuter);
            this.pan.Controls.Add(this.lblAdditionalInfo);
            this.pan.Controls.Add(this.btnOK);
            this.pan.Controls.Add(this.link1);
            this.pan.Controls.Add(this.lblLegalWarning);
            this.pan.Controls.Add(this.lblCopyright);
            this.pan.Controls.Add(this.lblOpSystem);
            this.pan.Controls.Add(this.lblVersionBuild);
            this.pan.Controls.Add(this.lblProd);
            resources.ApplyResources(this.pan, "pan");
            this.pan.Name = "pan";
            // 
            // pnlAdditionalInfoTextBoxOuter
            // 
            this.pnlAdditionalInfoTextBoxOuter.Controls.Add(this.pnlAdditionalInfotextBoxInner);
            resources.ApplyResources(this.pnlAdditionalInfoTextBoxOuter, "pnlAdditionalInfoTextBoxOuter");
            this.pnlAdditionalInfoTextBoxOuter.Name = "pnlAdditionalInfoTextBoxOuter";
            // 
            // pnlAdditionalInfotextBoxInner
            // 
            this.pnlAdditionalInfotextBoxInner.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdditionalInfotextBoxInner.Controls.Add(this.txtDetailedAdditionalInfo);
            resources.ApplyResources(this.pnlAdditionalInfotextBoxInner, "pnlAdditionalInfotextBoxInner");
            this.pnlAdditionalInfotextBoxInner.Name = "pnlAdditionalInfotextBoxInner";
            // 
            // txtDetailedAdditionalInfo
            // 
            this.txtDetailedAdditionalInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtDetailedAdditionalInfo, "txtDetailedAdditionalInfo");
            this.txtDetailedAdditionalInfo.Name = "txtDetailedAdditionalInfo";
            this.txtDetailedAdditionalInfo.ReadOnly = true;
            // 
            // pnlAdditionalInfoListBoxOuter
            // 
            this.pnlAdditionalInfoListBoxOuter.Controls.Add(this.lbAdditionalInfos);
            resources.ApplyResources(this.pnlAdditionalInfoListBoxOuter, "pnlAdditionalInfoListBoxOuter");
            this.pnlAdditionalInfoListBoxOuter.Name = "pnlAdditionalInfoListBoxOuter";
            // 
            // lbAdditionalInfos
            // 
            this.lbAdditionalInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lbAdditionalInfos, "lbAdditionalInfos");
            this.lbAdditionalInfos.Name = "lbAdditionalInfos";
            this.lbAdditionalInfos.SelectedIndexChanged += new System.EventHandler(this.onSelectedIndexChanged);
            // 
            // lblAdditionalInfo
            // 
            resources.ApplyResources(this.lblAdditionalInfo, "lblAdditionalInfo");
            this.lblAdditionalInfo.Name = "lblAdditionalInfo";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Name = "btnOK";
            // 
            // link1
            // 
            this.link1.ActiveLinkColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.link1, "link1");
            this.link1.Name = "link1";
            this.link1.TabStop = true;
            this.link1.VisitedLinkColor = System.Drawing.Color.Blue;
            this.link1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link1_LinkClicked);
            // 
            // lblLegalWarning
            // 
            resources.ApplyResources(this.lblLegalWarning, "lblLegalWarning");
            this.lblLegalWarning.Name = "lblLegalWarning";
            // 
            // lblCopyright
            // 
            resources.ApplyResources(this.lblCopyright, "lblCopyright");
            this.lblCopyright.Name = "lblCopyright";
            // 
            // lblOpSystem
            // 
            resources.ApplyResources(this.lblOpSystem, "lblOpSystem");
            this.lblOpSystem.Name = "lblOpSystem";
            // 
            // lblVersionBuild
            // 
            resources.ApplyResources(this.lblVersionBuild, "lblVersionBuild");
            this.lblVersionBuild.Name = "lblVersionBuild";
            // 
            // lblProd
            // 
            resources.ApplyResources(this.lblProd, "lblProd");
            this.lblProd.Name = "lblProd";
            // 
            // lblLicenseExpirationDate
            // 
            resources.ApplyResources(this.lblLicenseExpirationDate, "lblLicenseExpirationDate");
            this.lblLicenseExpirationDate.Name = "lblLicenseExpirationDate";
            // 
            // FrmAboutBoxBase
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.lblLicenseExpirationDate);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAboutBoxBase";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pan.ResumeLayout(false);
            this.pan.PerformLayout();
            this.pnlAdditionalInfoTextBoxOuter.ResumeLayout(false);
            this.pnlAdditionalInfotextBoxInner.ResumeLayout(false);
            this.pnlAdditionalInfotextBoxInner.PerformLayout();
            this.pnlAdditionalInfoListBoxOuter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
