// Stand-in part of the SpeechMagic audio engine: reads and writes the RIFF WAVE files it works on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ValdeZa.SpeechMagic.SmXAudioLib
{
    /// <summary>
    /// A PCM sound in memory: its format and its sample bytes.
    /// </summary>
    internal sealed class WaveData
    {
        internal const short WAVE_FORMAT_PCM = 1;

        public SmXAudioWAVEFORMATEX Format;
        public List<byte> Data = new List<byte>();

        public static SmXAudioWAVEFORMATEX PcmFormat(int samplesPerSec, short bitsPerSample, short channels)
        {
            short blockAlign = (short)(channels * bitsPerSample / 8);
            return new SmXAudioWAVEFORMATEX
            {
                wFormatTag = WAVE_FORMAT_PCM,
                nChannels = channels,
                nSamplesPerSec = samplesPerSec,
                nAvgBytesPerSec = samplesPerSec * blockAlign,
                nBlockAlign = blockAlign,
                wBitsPerSample = bitsPerSample,
                cbSize = 0,
                cbExtra = new byte[0]
            };
        }

        public static bool IsSupported(SmXAudioWAVEFORMATEX format)
        {
            return format.wFormatTag == WAVE_FORMAT_PCM && (format.wBitsPerSample == 8 || format.wBitsPerSample == 16)
                && format.nChannels >= 1 && format.nChannels <= 2 && format.nSamplesPerSec > 0
                && format.nBlockAlign == format.nChannels * format.wBitsPerSample / 8;
        }

        public int BytesToMs(long bytes)
        {
            return (int)(bytes * 1000 / Format.nAvgBytesPerSec);
        }

        /// <summary>
        /// Byte offset of a time, rounded down to a whole sample block.
        /// </summary>
        public int MsToBytes(long ms)
        {
            long bytes = ms * Format.nAvgBytesPerSec / 1000;
            return (int)(bytes - bytes % Format.nBlockAlign);
        }

        public int LengthMs
        {
            get { return BytesToMs(Data.Count); }
        }

        /// <summary>
        /// Peak of the samples in [from, to) as 0..100, per channel (left, right; mono gives both).
        /// </summary>
        public void Peak(int from, int to, out int left, out int right)
        {
            int max0 = 0, max1 = 0;
            int bytesPerSample = Format.wBitsPerSample / 8;
            for (int i = Math.Max(0, from); i + Format.nBlockAlign <= Math.Min(to, Data.Count); i += Format.nBlockAlign)
            {
                for (int ch = 0; ch < Format.nChannels; ch++)
                {
                    int at = i + ch * bytesPerSample;
                    int v = bytesPerSample == 2 ? Math.Abs((int)(short)(Data[at] | (Data[at + 1] << 8))) * 100 / 32768
                                                : Math.Abs(Data[at] - 128) * 100 / 128;
                    if (ch == 0) max0 = Math.Max(max0, v); else max1 = Math.Max(max1, v);
                }
            }
            left = max0;
            right = Format.nChannels == 2 ? max1 : max0;
        }

        public static WaveData Read(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw Failure(Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(fileName)))
                    ? SmXAudioError.AERR_FILE_NOT_FOUND : SmXAudioError.AERR_PATH_NOT_FOUND, fileName);
            }
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(fileName);
            }
            catch (IOException)
            {
                throw Failure(SmXAudioError.AERR_FILE_IN_USE, fileName);
            }
            if (bytes.Length < 12 || Encoding.ASCII.GetString(bytes, 0, 4) != "RIFF" || Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE")
            {
                throw Failure(SmXAudioError.ZENTEVIK_ERR_INVALID_AUDIO_FILE, fileName);
            }
            var wave = new WaveData();
            bool haveFormat = false, haveData = false;
            int pos = 12;
            while (pos + 8 <= bytes.Length)
            {
                string id = Encoding.ASCII.GetString(bytes, pos, 4);
                int size = BitConverter.ToInt32(bytes, pos + 4);
                int body = pos + 8;
                if (size < 0 || body + size > bytes.Length)
                {
                    size = bytes.Length - body;
                }
                if (id == "fmt " && size >= 16)
                {
                    wave.Format = new SmXAudioWAVEFORMATEX
                    {
                        wFormatTag = BitConverter.ToInt16(bytes, body),
                        nChannels = BitConverter.ToInt16(bytes, body + 2),
                        nSamplesPerSec = BitConverter.ToInt32(bytes, body + 4),
                        nAvgBytesPerSec = BitConverter.ToInt32(bytes, body + 8),
                        nBlockAlign = BitConverter.ToInt16(bytes, body + 12),
                        wBitsPerSample = BitConverter.ToInt16(bytes, body + 14),
                        cbSize = size >= 18 ? BitConverter.ToInt16(bytes, body + 16) : (short)0
                    };
                    int extra = Math.Max(0, Math.Min(wave.Format.cbSize, size - 18));
                    wave.Format.cbExtra = new byte[extra];
                    Array.Copy(bytes, body + 18, wave.Format.cbExtra, 0, extra);
                    haveFormat = true;
                }
                else if (id == "data")
                {
                    var data = new byte[size];
                    Array.Copy(bytes, body, data, 0, size);
                    wave.Data = new List<byte>(data);
                    haveData = true;
                }
                pos = body + size + (size & 1);
            }
            if (!haveFormat || !haveData)
            {
                throw Failure(SmXAudioError.ZENTEVIK_ERR_INVALID_AUDIO_FILE, fileName);
            }
            if (!IsSupported(wave.Format))
            {
                throw Failure(SmXAudioError.AERR_UNSUPPORTED_FILE_FORMAT, fileName);
            }
            wave.Data.RemoveRange(wave.Data.Count - wave.Data.Count % wave.Format.nBlockAlign, wave.Data.Count % wave.Format.nBlockAlign);
            return wave;
        }

        public void Write(string fileName)
        {
            using (var writer = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write)))
            {
                writer.Write(Encoding.ASCII.GetBytes("RIFF"));
                writer.Write(4 + 8 + 16 + 8 + Data.Count + (Data.Count & 1));
                writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                writer.Write(16);
                writer.Write(Format.wFormatTag);
                writer.Write(Format.nChannels);
                writer.Write(Format.nSamplesPerSec);
                writer.Write(Format.nAvgBytesPerSec);
                writer.Write(Format.nBlockAlign);
                writer.Write(Format.wBitsPerSample);
                writer.Write(Encoding.ASCII.GetBytes("data"));
                writer.Write(Data.Count);
                writer.Write(Data.ToArray());
                if ((Data.Count & 1) == 1)
                {
                    writer.Write((byte)0);
                }
            }
        }

        public static COMException Failure(SmXAudioError error, string detail)
        {
            return new COMException(error + ": " + detail, (int)error);
        }
    }
}
