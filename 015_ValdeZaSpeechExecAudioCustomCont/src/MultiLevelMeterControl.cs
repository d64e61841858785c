using System;
using System.Drawing;
using System.Windows.Forms;
[assembly: CLSCompliant(true)]

namespace ValdeZa.SpeechExec.AudioCustomControls
{
    /// <summary>
    /// A MultiLevelMeterControl displays stereo audio level using a LevelMeterControl per channel
    /// </summary>
    public class MultiLevelMeterControl : System.Windows.Forms.UserControl
    {
        int m_iNrOfSegments = 40;
        enOrientation m_orientation = enOrientation.Horizontal;
        bool m_bInvertDirection;
        int m_xBorder = 6;
        int m_yBorder = 4;
        int m_iSpacing = 1;
        private LevelMeterControl[] m_channels;
        enBackgroundMode m_enBackgroundMode = enBackgroundMode.SpecifiedColor;
        Color m_cBackground = Color.Black;
        bool m_bBorderInPercent;
        private int m_channelNumber = 2;
        int m_maxTextWidth;
        bool m_syncTextSize = true;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public MultiLevelMeterControl()
        {
            InitializeComponent();
            // ResizeChannels returns early while m_channels is null, so a size change before the
            // channels exist does no harm.
            SizeChanged += new EventHandler(MultiLevelMeterControl_SizeChanged);
            // No channels exist yet, so this only sets the base color. InitializeChannels then
            // copies it into each channel.
            this.ForeColor = Color.White;
            InitializeChannels();
        }

        /// <summary>
        /// Called by channels to synchronize the width of the label shown.
        /// </summary>
        /// <param name="width">the actual width required by the channel's label</param>
        internal void SynchronizeTextWidth(float width)
        {            
            // Widths are pushed to every channel only while syncing is on and the requested width
            // exceeds m_maxTextWidth. Narrower requests are ignored.
            if(m_syncTextSize && m_maxTextWidth<width)
            {
                m_maxTextWidth=(int)Math.Ceiling(width);
                foreach(LevelMeterControl channel in m_channels)
                {
                    channel.TextWidth=m_maxTextWidth;
                    channel.Invalidate();
                }              
            }
        }

        /// <summary>
        /// Initializes channel controls
        /// </summary>
        private void InitializeChannels()
        {
            // Removes the previous channel controls so each call builds a fresh set of
            // m_channelNumber meters.
            Controls.Clear();
            // The new channels report their label widths again.
            m_maxTextWidth=0;
            //allocate channels
            m_channels=new LevelMeterControl[m_channelNumber];
            //configure channel
            for(int i=0;i<m_channelNumber;i++)
            {
                m_channels[i]=new LevelMeterControl();
                // Channels stretch horizontally through anchoring. Vertical position and height
                // are recomputed in ResizeChannels.
                m_channels[i].Anchor=AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right ;
                // Channels stack top to bottom, each Height/m_channelNumber tall with integer
                // division. With a height of 32, two channels get 16 pixels each at y 0 and 16.
                // Three channels get 10 each and the bottom 2 pixels stay unused.
                m_channels[i].Location=new Point(0,i*(Height/m_channelNumber));
                m_channels[i].Name="Channel"+(i+1);
                m_channels[i].Size=new Size(Width,Height/m_channelNumber);
                m_channels[i].BackgroundMode=m_enBackgroundMode;
                m_channels[i].BackgroundColor=m_cBackground;
                m_channels[i].XBorder=m_xBorder;
                m_channels[i].YBorder=m_yBorder;
                m_channels[i].BorderInPercent=m_bBorderInPercent;     
                // A rebuilt channel always starts at level 0, whatever the previous channels
                // showed.
                m_channels[i].Level=0;
                m_channels[i].Orientation=m_orientation;
                m_channels[i].InvertDirection=m_bInvertDirection;
                m_channels[i].Segments=m_iNrOfSegments;
                m_channels[i].Spacing=m_iSpacing;
                m_channels[i].ForeColor=ForeColor;
                m_channels[i].TextVisible=false;
                //add channels
                Controls.Add(m_channels[i]);
            }
        }

        /// <summary>
        /// Resizes channel controls when this control is resized
        /// </summary>
        private void ResizeChannels()
        {           
            // Size events can arrive before InitializeChannels has allocated the array.
            if(m_channels==null) return;
            for(int i=0;i<m_channelNumber;i++)
            {
                // This must use the same formula as InitializeChannels so that resized channels
                // keep the same stacking.
                m_channels[i].Location=new Point(0,i*(Height/m_channelNumber));
                m_channels[i].Size=new Size(Width,Height/m_channelNumber);   
            }
        }

        /// <summary>
        /// SizeChange handler
        /// </summary>
        /// <param name="sender">control raising the event</param>
        /// <param name="e">ignored</param>
        private void MultiLevelMeterControl_SizeChanged(object sender, EventArgs e)
        {
            //resize channels
            ResizeChannels();
        }

        /// <summary>
        /// Gets/Sets the number of channels
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(2)]
        [System.ComponentModel.Description("Specifies the number of channels. Must be an non-zero positive number.")]
        public int ChannelNumber
        {
            get
            {
                return m_channelNumber;
            }
            set
            {
                // Zero or negative values are clamped to 1, so the layout division by
                // m_channelNumber never divides by zero. Every set rebuilds all channels, even for
                // an unchanged value, so settings made directly on single channels are lost.
                m_channelNumber=value<=0?1:value;
                InitializeChannels();
            }
        }
        /// <summary>
        /// An array cantaining the LevelMeterControls used for the horizontal/verical channels
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public LevelMeterControl[] Channels
        {
            get
            {
                // This is the live array. Setting ChannelNumber replaces it, so any reference held
                // from before then points at controls no longer shown.
                return m_channels;
            }
        }

        /// <summary>
        /// Access to the channels using their index
        /// </summary>
        public LevelMeterControl this[int index]
        {
            get
            {
                // An index at or past the channel count returns null. A negative index still
                // throws from the array access.
                return index<m_channelNumber?m_channels[index]:null;
            }
        }

        /// <summary>
        /// Sets/Gets the orientation of the audio level indicator.
        /// </summary>
        [System.ComponentModel.DefaultValue(enOrientation.Horizontal)]
        public enOrientation Orientation
        {           
            get
            {
                return m_orientation;
            }
            set
            {
                m_orientation=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].Orientation=m_orientation;
            }
        }

        /// <summary>
        /// Gets/Sets direction use for audio level indication
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool InvertDirection
        {
            get
            {
                return m_bInvertDirection;
            }
            set
            {
                m_bInvertDirection=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].InvertDirection=m_bInvertDirection;
            }
        }

        /// <summary>
        /// Gets/sets the spacing in pixels between segments
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int Spacing
        {
            get
            {
                return m_iSpacing;
            }
            set
            {
                m_iSpacing=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].Spacing=m_iSpacing;               
            }
        }

        /// <summary>
        /// Gets/sets the number of available segments
        /// </summary>
        [System.ComponentModel.DefaultValue(40)]
        public int Segments
        {
            get
            {
                return m_iNrOfSegments;
            }
            set
            {
                // The stored value is also what InitializeChannels gives to channels created
                // later. This loop updates the existing ones.
                m_iNrOfSegments=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].Segments=m_iNrOfSegments;
            }
        }

        /// <summary>
        /// Gets/sets the background mode
        /// </summary>
        [System.ComponentModel.DefaultValue(enBackgroundMode.SpecifiedColor)]
        public enBackgroundMode BackgroundMode
        {
            get
            {
                return m_enBackgroundMode;
            }
            set
            {
                m_enBackgroundMode=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].BackgroundMode=m_enBackgroundMode;
            }
        }


        /// <summary>
        /// Gets/sets the background color
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return m_cBackground;
            }
            set
            {
                m_cBackground=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].BackgroundColor=m_cBackground;
            }
        }

        /// <summary>
        /// Gets/sets the border around segments in X direction
        /// </summary>
        [System.ComponentModel.DefaultValue(6)]
        public int XBorder
        {
            get
            {
                return m_xBorder;
            }
            set
            {
                // Pixels or percent, depending on BorderInPercent. Each channel interprets the
                // value itself.
                m_xBorder=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].XBorder=m_xBorder;
                   
            }
        }

        /// <summary>
        /// Gets/ sets the border around segments in Y direction
        /// </summary>
        [System.ComponentModel.DefaultValue(4)]
        public int YBorder
        {
            get
            {
                return m_yBorder;
            }
            set
            {
                m_yBorder=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].YBorder=m_yBorder;
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        /// <summary>
        /// Indicates whether the border is shown in pixels or percent.
        /// </summary>
        public bool BorderInPercent
        {
            get
            {
                return m_bBorderInPercent;
            }
            set
            {
                m_bBorderInPercent=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].BorderInPercent=m_bBorderInPercent;
            }
        }

        /// <summary>
        /// The setter reads base.ForeColor back instead of using value. An empty color therefore
        /// reaches the channels as the color the base control resolves for it.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor=value;
                if(m_channels==null) return;
                for(int i=0;i<m_channelNumber;i++)
                    m_channels[i].ForeColor=base.ForeColor;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The channels sit in Controls and are disposed along with this control by
            // base.Dispose.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // StereoLevelMeterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StereoLevelMeterControl";
            this.Size = new System.Drawing.Size(240, 32);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
