/*
 * Serializable holder pairing a WAVEFORMATEX audio format with a file extension.
 */
using System;
using ValdeZa.SpeechExec.Shared;

namespace ValdeZa.SpeechExec.Common.SystemSettings.SettingItems
{
    [Serializable]
    public class XMLAudioFormat
    {
        public ValdeZa.SpeechExec.Shared.WAVEFORMATEX m_wfx;
        /// <summary>
        /// Starts empty, and neither constructor sets it.
        /// </summary>
        public string m_sExtension = "";

        public XMLAudioFormat()
        {
        }

        public XMLAudioFormat(ValdeZa.SpeechExec.Shared.WAVEFORMATEX wfx)
        {
            m_wfx = wfx;
        }
    }
}
