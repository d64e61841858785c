/*
 * Carries one conversion job: the source path, the output folder, the name the converter returns,
 * and the target audio format.
 */
using ValdeZa.SpeechExec.Common.Audio;
using ValdeZa.SpeechExec.Common.Audio.SupportedFormats;
using ValdeZa.SpeechExec.Shared;

namespace SEEDNSSrServerImpl.Conversion
{
public  class ConvertParams
  {
    public WAVEFORMATEX ActualTargetWaveFormat {
      // If no format has been set and the field still holds WAVEFORMATEX.Empty, the getter returns
      // the SupportedAudioFormats.CELP8kHzMono format.
      get => (m_ActualTargetWaveFormat == WAVEFORMATEX.Empty) ? @SupportedAudioFormats.CELP8kHzMono.WaveFormatEx : m_ActualTargetWaveFormat;
      set => m_ActualTargetWaveFormat = value;
    }
    public enAudioFormat AudioFormat;
    public string DestinationFolder;
    public string FileName;
    public string NewFileName;
    private WAVEFORMATEX m_ActualTargetWaveFormat = WAVEFORMATEX.Empty;

    public override string ToString()
    {
      return "DestinationFolder=" + DestinationFolder + " FileName=" + FileName + " NewFileName=" + NewFileName;
    }
  }
}
