/*
 * Holds one chosen audio wave format and shows a text description of it on a single related label,
 * either a WinForms Label or an Infragistics UltraLabel, depending on which constructor built the
 * wrapper. Calling setAudioFormat stores the format and its file extension, raises ValueChanged,
 * then rebuilds the label text from the extension, the format name and the sub-format name.
 */
using Infragistics.Win.Misc;
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Shared;
using System;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// a wrapper for Winforms control
    /// </summary>
    public class AudioSettingItemWrapperControl : Control
    {
        /// <summary>
        /// Only one of the two label fields is set, by whichever constructor is used; the other
        /// stays null.
        /// </summary>
        private Label m_relatedWinFormsLabel = null;

        private UltraLabel m_relatedUltraLabel = null;

        internal event System.EventHandler ValueChanged;

        internal AudioSettingItemWrapperControl(Label relatedLabel)
        {
            Trace.LogEnter("AudioSettingItemWrapperControl", "AudioSettingItemWrapperControl");
            m_relatedWinFormsLabel = relatedLabel;
        }

        internal AudioSettingItemWrapperControl(UltraLabel relatedUltraLabel)
        {
            Trace.LogEnter("AudioSettingItemWrapperControl", "AudioSettingItemWrapperControl");
            m_relatedUltraLabel = relatedUltraLabel;
        }

        private string m_Extension = "";

        internal string Extension
        {
            get { return m_Extension; }
        }

        private WAVEFORMATEX m_waveFormat = WAVEFORMATEX.Empty;

        internal WAVEFORMATEX WaveFormatEX
        {
            get { return m_waveFormat; }
        }

        internal bool ConversionMode = true;

        internal void setAudioFormat(WAVEFORMATEX waveFormat)
        {
            Trace.LogEnter("AudioSettingItemWrapperControl", "setAudioFormat");
            m_Extension = AudioFormatHelper.getFileExtensionByAudioFormat(waveFormat);
            m_waveFormat = waveFormat;

            // Listeners run while the label still shows the previous format's text.
            if (ValueChanged != null) ValueChanged(this, new System.EventArgs());

            RelatedLabelText = "";

            // The text is the extension, then the format name, then the sub-format name, each on
            // its own line; the sub-format line is left out when there is none, and an
            // unrecognised format gets a fixed unsupported/unknown line.
            string strResult = m_Extension;
            AudioFormat audioFormat = AudioFormatHelper.getAudioFormat(waveFormat);
            if (audioFormat != null)
            {
                strResult += System.Environment.NewLine + audioFormat.Text;
                AudioSubFormat audioSubFormat = audioFormat.getSubFormat(waveFormat);
                if (audioSubFormat != null)
                {
                    strResult += System.Environment.NewLine + audioSubFormat.Text;
                }
            }
            else
            {
                strResult += System.Environment.NewLine + "(Unsupported/unknown audio format)";
            }
            RelatedLabelText = strResult;
        }

        private string RelatedLabelText
        {
            set
            {
                // The WinForms label wins if both are set; with neither set, the text is
                // discarded.
                if (m_relatedWinFormsLabel != null) m_relatedWinFormsLabel.Text = value;
                else if (m_relatedUltraLabel != null) m_relatedUltraLabel.Text = value;
            }
        }
    }
}
