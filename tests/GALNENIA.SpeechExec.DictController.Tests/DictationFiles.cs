/*
 * Test helper that owns a temporary folder, a default dictation property configuration in its
 * config subfolder, and the audio files the tests write into it. The constructor creates the
 * folder and configuration, and NewControl returns a DictationPropertyControl initialized from
 * that configuration. The Wav, Dss, Mp3 and Wma builders write minimal files in each format,
 * filling in header fields and leaving the audio as zero bytes. Dpm2Header fills a header
 * structure that Dss writes with SPCAPIWrapper once the raw file exists. Dispose removes the
 * folder and everything in it.
 */
using System;
using System.IO;
using System.Text;
using ValdeZa.SpeechExec.DictController;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    /// <summary>
    /// A temporary folder with a dictation property configuration and the dictation files a test makes.
    /// </summary>
    public sealed class DictationFiles : IDisposable
    {
        public DictationFiles()
        {
            // The dictation controller finds the temp folder through TEMP, as on Windows.
            if (Environment.GetEnvironmentVariable("TEMP") == null) Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());
            Folder = Path.Combine(Path.GetTempPath(), "dictctl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The configuration is kept in its own subfolder, apart from the files the tests write
            // to Folder.
            ConfigFile = Path.Combine(Folder, "config", "DictationPropConfiguration.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            // Every instance starts from a freshly made English default configuration, which tests
            // may then edit.
            new DictationPropertyConfigUpdater().CreateDefaultPropConfigFile("en", ConfigFile);
        }

        public string Folder { get; }

        public string ConfigFile { get; }

        public DictationPropertyControl NewControl()
        {
            // Each call gives a new controller with no state from earlier ones, which the cache
            // tests rely on to show that data persists.
            var control = new DictationPropertyControl();
            control.Initialize(ConfigFile);
            return control;
        }

        public string Path_(string name) => Path.Combine(Folder, name);

        /// <summary>16-bit mono PCM of the given length; a DPM2 header image goes into a "dpm2" chunk.</summary>
        public string Wav(string name, int milliseconds, int samplesPerSec = 8000, bool withDpm2Chunk = false)
        {
            // Bytes of 16-bit mono audio: 8000 Hz for 1000 ms gives 8000 * 2 * 1000 / 1000 =
            // 16000. The product is an int, so at 8000 Hz lengths above about 134 seconds
            // overflow.
            int dataLength = samplesPerSec * 2 * milliseconds / 1000;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(Encoding.ASCII.GetBytes("RIFF"));
            // Placeholder for the RIFF size, patched once the total length is known.
            w.Write(0);
            w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16);
            // PCM format tag 1, one channel, the sample rate, bytes per second (rate * 2), block
            // align 2 and 16 bits per sample.
            w.Write((short)1); w.Write((short)1); w.Write(samplesPerSec); w.Write(samplesPerSec * 2); w.Write((short)2); w.Write((short)16);
            if (withDpm2Chunk)
            {
                w.Write(Encoding.ASCII.GetBytes("dpm2"));
                // The chunk size comes before its body of 488 zero bytes.
                w.Write(488);
                w.Write(new byte[488]);
            }
            w.Write(Encoding.ASCII.GetBytes("data"));
            w.Write(dataLength);
            w.Write(new byte[dataLength]);
            w.Seek(4, SeekOrigin.Begin);
            // The RIFF size excludes the 8 bytes of the "RIFF" tag and this field. A 1000 ms file
            // at 8000 Hz without dpm2 is 44 + 16000 = 16044 bytes, so 16036 is written.
            w.Write((int)ms.Length - 8);
            string path = Path_(name);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        /// <summary>A DSS (or DS2) file with its header block, followed by audio bytes that are not decoded.</summary>
        public string Dss(string name, SPCAPIWrapper.SMSPC_DPM2_HEADER header)
        {
            // A 1024-byte leading block, followed by 4000 zero bytes.
            var bytes = new byte[1024 + 4000];
            // The extension check ignores case, so .DS2 also gets the ds2 marker.
            bool ds2 = name.EndsWith(".ds2", StringComparison.OrdinalIgnoreCase);
            bytes[0] = (byte)(ds2 ? 3 : 2);
            // The leading byte and the three-letter tag after it depend on the extension: 3 and
            // "ds2", or 2 and "dss".
            Encoding.ASCII.GetBytes(ds2 ? "ds2" : "dss").CopyTo(bytes, 1);
            string path = Path_(name);
            File.WriteAllBytes(path, bytes);
            // The header is written into the file through the wrapper once the file exists on
            // disk.
            WriteHeader(path, header);
            return path;
        }

        public static void WriteHeader(string path, SPCAPIWrapper.SMSPC_DPM2_HEADER header)
        {
            // Any nonzero result from the wrapper is treated as failure.
            if (SPCAPIWrapper.SMSPCWriteDPM2Header(path, ref header) != 0) throw new IOException("header not written: " + path);
        }

        /// <summary>A DPM2 dictation header with author (keyword 1), worktype (keyword 2), EOL and download time.</summary>
        public static SPCAPIWrapper.SMSPC_DPM2_HEADER Dpm2Header(string author, string worktype, bool eol, DateTime download, uint lengthMs)
        {
            // Starts from the wrapper's empty header, so every field not set below keeps that
            // header's value.
            var h = SPCAPIWrapper.getEmptyDPM2DssHeader();
            h.wHeader2VersionID = 2;
            // Tests set bDictation back to 0 to make a file that is no dictation.
            h.bDictation = 1;
            h.bEOL = (byte)(eol ? 1 : 0);
            h.bPriorityLevel = 3;
            h.dwExactLengthOfDictation = lengthMs;
            // Author and worktype go into keyword 1 and keyword 2, each limited to
            // DPM2HEADER_OTHER_SIZE.
            SPCAPIWrapper.StringToByteArray(ref h.szKeyword1String, author, SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
            SPCAPIWrapper.StringToByteArray(ref h.szKeyword2String, worktype, SPCAPIWrapper.DPM2HEADER_OTHER_SIZE);
            SPCAPIWrapper.DateTime2DPM2TimeStamp(ref h.szDownloadDate, ref h.szDownloadTime, download);
            // Recording is set to start five minutes and end four minutes before the download
            // time.
            SPCAPIWrapper.DateTime2DPM2TimeStamp(ref h.szDictationStartDate, ref h.szDictationStartTime, download.AddMinutes(-5));
            SPCAPIWrapper.DateTime2DPM2TimeStamp(ref h.szDictationEndDate, ref h.szDictationEndTime, download.AddMinutes(-4));
            return h;
        }

        /// <summary>MPEG-1 Layer III frames of 128 kbit/s at 44.1 kHz (26.12 ms each), with silent payload.</summary>
        public string Mp3(string name, int frames)
        {
            var ms = new MemoryStream();
            for (int i = 0; i < frames; i++)
            {
                // At 128 kbit/s and 44.1 kHz an unpadded frame is 144 * 128000 / 44100 = 417
                // bytes. Only the four header bytes are set; the payload stays zero.
                var frame = new byte[417];
                frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0xC4;
                ms.Write(frame, 0, frame.Length);
            }
            string path = Path_(name);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        /// <summary>An ASF (Windows Media) file whose header holds the play duration and preroll.</summary>
        public string Wma(string name, int milliseconds)
        {
            const int preroll = 3000;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(new Guid("75B22630-668E-11CF-A6D9-00AA0062CE6C").ToByteArray());
            // The header object is 30 bytes of its own plus the 104-byte object it holds, and the
            // count after it says it holds one object.
            w.Write((long)(30 + 104));
            w.Write(1);
            w.Write((short)0x0201);
            w.Write(new Guid("8CABDCA1-A947-11CF-8EE4-00C00C205365").ToByteArray());
            // 104 bytes: GUID, size, file id, then six 8-byte and four 4-byte fields.
            w.Write((long)104);
            w.Write(Guid.NewGuid().ToByteArray());
            // File size, then a zero creation date and a zero packet count.
            w.Write((long)(30 + 104)); w.Write(0L); w.Write(0L);
            // Play and send durations in 100-ns units include the preroll, then the preroll
            // follows in milliseconds: 12345 ms gives (12345 + 3000) * 10000 = 153450000.
            w.Write((milliseconds + preroll) * 10000L); w.Write((milliseconds + preroll) * 10000L); w.Write((long)preroll);
            // Flags, followed by zero minimum and maximum packet sizes and a zero bitrate.
            w.Write(2); w.Write(0); w.Write(0); w.Write(0);
            string path = Path_(name);
            File.WriteAllBytes(path, ms.ToArray());
            return path;
        }

        public void Dispose()
        {
            // Deletion errors from a file still open or read-only are ignored, so such leftovers
            // don't fail a test.
            try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
