/*
 * Builds test WAV files byte by byte and makes unique temporary folders to hold them.
 */
using System;
using System.IO;
using System.Text;

namespace ValdeZa.SpeechExec.AudioManager.Tests
{
    /// <summary>
    /// Writes the WAV files the tests open: 16-bit mono PCM with a tone of the given amplitude.
    /// </summary>
    internal static class Wave
    {
        public static string Write(string path, int milliseconds, int samplesPerSec = 16000, short amplitude = 16000)
        {
            // The sample count comes from rate and duration: 11025 Hz for 2000 ms gives 22050
            // samples, or 44100 data bytes.
            int samples = samplesPerSec * milliseconds / 1000;
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                // The RIFF size counts everything after this field: the 36 header bytes that
                // follow plus 2 bytes per sample.
                w.Write(36 + samples * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                w.Write(samplesPerSec);
                // Byte rate and block align use 2 bytes per mono 16-bit sample.
                w.Write(samplesPerSec * 2);
                w.Write((short)2);
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(samples * 2);
                for (int i = 0; i < samples; i++)
                {
                    // A 440 Hz sine scaled by amplitude, so every value lies within plus or minus
                    // amplitude.
                    w.Write((short)(amplitude * Math.Sin(2 * Math.PI * 440 * i / samplesPerSec)));
                }
            }
            return path;
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "AudioManagerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
