// Stand-in for the native SpeechExecSpcapi.dll (sound file header and conversion library), written from what 039's SPCAPIWrapper asks of it.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SpeechExecSpcapi
{
    /// <summary>
    /// Works on the files themselves. A DSS/DS2 stand-in file starts with a 1024-byte block: the magic 02 "dss" or 03 "ds2",
    /// the DPM2 header image at 4 (488 bytes, the caller's SMSPC_DPM2_HEADER as laid out in memory), the DSS Pro flag at 492,
    /// salt and password check at 496, the Olympus worktype at 512; the audio follows and is not decoded. An MP3 with a
    /// DSS header starts with the same block; a WAV file keeps the header image in a "dpm2" RIFF chunk.
    /// PCM WAV and MPEG Layer III headers are read; PCM is converted to PCM, and DSS/DS2 to PCM silence of the header's
    /// length. Other audio it cannot decode gets ERR_NOT_SUPPORTED (SPC_ERR_COMPRESSIONID_NOT_SUPPORTED).
    /// </summary>
    public static class Spcapi
    {
        // Result codes, numbered as SPCAPIWrapper's SPCAPIError; 2 means aborted by the progress callback.
        public const int OK = 0, ABORTED = 2, ERR = 10, ERR_OPEN_FILE = 14, ERR_WRITE_FILE = 15, ERR_NOT_SUPPORTED = 19,
            ERR_INVALID_PARAMETER = 36, ERR_INVALID_FILE = 38, ERR_FILECOPY = 40, ERR_FILEDELETE = 41;
        // File types, numbered as SPCAPIWrapper.SMSPC_DPM2FILETYPE.
        public const int OTHER = 0, DPM2_DICT = 1, DPM2_INS = 2, NON_DPM2 = 3;

        const int HeaderSize = 488, BlockSize = 1024, EncFlag = 492, Salt = 496;
        const int OffDictation = 28, OffVersion = 62, OffExactLength = 80;   // bDictation, wHeader2VersionID and dwExactLengthOfDictation in the header image
        const short DssTag = 289, Mp3Tag = 0x55;

        public static int IsValidDPM2File(string file, out int type)
        {
            type = OTHER;
            byte[] f;
            if (!Read(file, out f)) return ERR_OPEN_FILE;
            int h = HeaderPos(f);
            // A header with version 0 is a legacy (DPM1) header; bDictation tells dictation from instruction.
            if (h >= 0) type = BitConverter.ToUInt16(f, h + OffVersion) == 0 ? NON_DPM2 : f[h + OffDictation] != 0 ? DPM2_DICT : DPM2_INS;
            return OK;
        }

        public static int ReadDPM2Header(string file, byte[] header)
        {
            byte[] f;
            if (!Read(file, out f)) return ERR_OPEN_FILE;
            int h = HeaderPos(f);
            if (h < 0) return ERR_INVALID_FILE;
            Array.Copy(f, h, header, 0, Math.Min(HeaderSize, header.Length));
            return OK;
        }

        public static int WriteDPM2Header(string file, byte[] header)
        {
            byte[] f;
            if (!Read(file, out f)) return ERR_OPEN_FILE;
            int h = HeaderPos(f);
            if (h < 0) return ERR_INVALID_FILE;
            try
            {
                using (var s = new FileStream(file, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    s.Position = h;
                    s.Write(header, 0, HeaderSize);
                }
                return OK;
            }
            catch (Exception) { return ERR_WRITE_FILE; }
        }

        /// <summary>Fills a WAVEFORMATEX image: the "fmt " chunk of a WAV, or the format a DSS/DS2/MP3 header tells.</summary>
        public static int ReadWAVFormat(string file, byte[] fmt)
        {
            byte[] f;
            if (!Read(file, out f)) return ERR_OPEN_FILE;
            Array.Clear(fmt, 0, fmt.Length);
            int len, c = Chunk(f, "fmt ", out len), rate, channels, kbps;
            long ms;
            if (c >= 0)
                Array.Copy(f, c, fmt, 0, Math.Min(len, fmt.Length));
            else if (Mp3(f, out rate, out channels, out kbps, out ms))
                Format(fmt, Mp3Tag, channels, rate, kbps * 125, 1, 0);
            else if (HeaderPos(f) == 4)
                Format(fmt, DssTag, 1, f[0] == 3 ? 16000 : 12000, 0, 1, 0);
            else
                return ERR_NOT_SUPPORTED;
            return OK;
        }

        /// <summary>Length of the sound data in milliseconds.</summary>
        public static int WAVGetSndDataLength(string file, out int lengthMs)
        {
            lengthMs = 0;
            byte[] f;
            if (!Read(file, out f)) return ERR_OPEN_FILE;
            int fl, dl, fc = Chunk(f, "fmt ", out fl), dc = Chunk(f, "data", out dl), rate, channels, kbps;
            long ms;
            if (fc >= 0 && dc >= 0 && BitConverter.ToInt32(f, fc + 8) > 0)
                lengthMs = (int)(Math.Min(dl, f.Length - dc) * 1000L / BitConverter.ToInt32(f, fc + 8));
            else if (Mp3(f, out rate, out channels, out kbps, out ms))
                lengthMs = (int)ms;
            else
                return ERR_NOT_SUPPORTED;
            return OK;
        }

        /// <summary>
        /// Converts a PCM WAV file into the PCM format given as WAVEFORMATEX image (nearest sample, 8 or 16 bit). The audio
        /// of a DSS/DS2 file is not decoded: it becomes silence as long as its header's exact length.
        /// </summary>
        public static int Convert(string src, string dst, byte[] wfx, Func<int, int> progress)
        {
            byte[] f;
            if (!Read(src, out f)) return ERR_OPEN_FILE;
            int fl, dl, fc = Chunk(f, "fmt ", out fl), dc = Chunk(f, "data", out dl);
            bool dss = fc < 0 && HeaderPos(f) == 4;
            if (!dss && (fc < 0 || dc < 0 || BitConverter.ToInt16(f, fc) != 1) || BitConverter.ToInt16(wfx, 0) != 1) return ERR_NOT_SUPPORTED;
            int sc = dss ? 1 : BitConverter.ToInt16(f, fc + 2), sr = dss ? 1000 : BitConverter.ToInt32(f, fc + 4), sb = dss ? 16 : BitConverter.ToInt16(f, fc + 14);
            int oc = BitConverter.ToInt16(wfx, 2), orate = BitConverter.ToInt32(wfx, 4), ob = BitConverter.ToInt16(wfx, 14);
            if (sc < 1 || oc < 1 || sr < 1 || orate < 1 || (sb != 8 && sb != 16) || (ob != 8 && ob != 16)) return ERR_NOT_SUPPORTED;
            long frames = (dss ? BitConverter.ToUInt32(f, 4 + OffExactLength) : (long)Math.Min(dl, f.Length - dc) / (sc * sb / 8)) * orate / sr;
            var o = new byte[44 + frames * oc * ob / 8];
            Encoding.ASCII.GetBytes("RIFF").CopyTo(o, 0);
            BitConverter.GetBytes(o.Length - 8).CopyTo(o, 4);
            Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(o, 8);
            BitConverter.GetBytes(16).CopyTo(o, 16);
            Format(o, 1, oc, orate, orate * oc * ob / 8, oc * ob / 8, ob, 20);
            Encoding.ASCII.GetBytes("data").CopyTo(o, 36);
            BitConverter.GetBytes(o.Length - 44).CopyTo(o, 40);
            for (long i = 0, p = 44; i < frames; i++)
                for (int c = 0; c < oc; c++, p += ob / 8)
                {
                    long q = dc + ((i * sr / orate) * sc + Math.Min(c, sc - 1)) * (sb / 8);
                    int v = dss ? 0 : sb == 16 ? BitConverter.ToInt16(f, (int)q) : (f[q] - 128) << 8;
                    if (ob == 16) BitConverter.GetBytes((short)v).CopyTo(o, p); else o[p] = (byte)((v >> 8) + 128);
                }
            if (progress != null && progress(100) == ABORTED) return ABORTED;
            return Write(dst, o);
        }

        /// <summary>Splitting and joining work on the audio itself, which the stand-in cannot decode.</summary>
        public static int SplitOrJoin() { return ERR_NOT_SUPPORTED; }

        public static int CopyFile(string src, string dst)
        {
            try { File.Copy(src, dst, true); return OK; } catch (Exception) { return ERR_FILECOPY; }
        }

        public static int DeleteFile(string file)
        {
            try { File.Delete(file); return OK; } catch (Exception) { return ERR_FILEDELETE; }
        }

        /// <summary>DSS Pro encryption stand-in: AES over the audio after the block, key and check value from the password.</summary>
        public static int EncryptDSSFile(string src, string dst, string password)
        {
            byte[] f;
            if (!Read(src, out f)) return ERR_OPEN_FILE;
            if (HeaderPos(f) != 4 || f[EncFlag] != 0) return ERR_INVALID_FILE;
            var salt = new byte[8];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
            salt.CopyTo(f, Salt);
            byte[] k = Key(password, f), audio = Crypt(f, k, true), o = new byte[BlockSize + audio.Length];
            Array.Copy(f, o, BlockSize);
            audio.CopyTo(o, BlockSize);
            o[0] = 3; o[3] = (byte)'2'; o[EncFlag] = 1;
            Array.Copy(k, 48, o, Salt + 8, 8);
            return Write(dst, o);
        }

        public static int DecryptDSSFile(string src, string dst, string password)
        {
            byte[] f;
            int r = CheckDSSFilePassword(src, password, out f);
            if (r != OK) return r;
            byte[] audio = Crypt(f, Key(password, f), false), o = new byte[BlockSize + audio.Length];
            Array.Copy(f, o, BlockSize);
            audio.CopyTo(o, BlockSize);
            o[EncFlag] = 0;
            return Write(dst, o);
        }

        public static int CheckDSSFilePassword(string file, string password)
        {
            byte[] f;
            return CheckDSSFilePassword(file, password, out f);
        }

        public static bool IsEncryptedDSSFile(string file)
        {
            byte[] f;
            return Read(file, out f) && HeaderPos(f) == 4 && f[EncFlag] == 1;
        }

        static int CheckDSSFilePassword(string file, string password, out byte[] f)
        {
            if (!Read(file, out f)) return ERR_OPEN_FILE;
            if (HeaderPos(f) != 4 || f[EncFlag] != 1) return ERR_INVALID_FILE;
            byte[] k = Key(password, f);
            for (int i = 0; i < 8; i++) if (k[48 + i] != f[Salt + 8 + i]) return ERR_INVALID_PARAMETER;
            return OK;
        }

        static byte[] Key(string password, byte[] f)
        {
            using (var d = new Rfc2898DeriveBytes(password ?? "", f.Skip(Salt).Take(8).ToArray(), 1000)) return d.GetBytes(56);
        }

        static byte[] Crypt(byte[] f, byte[] k, bool encrypt)
        {
            using (var aes = Aes.Create())
            using (var t = encrypt ? aes.CreateEncryptor(k.Take(32).ToArray(), k.Skip(32).Take(16).ToArray())
                                   : aes.CreateDecryptor(k.Take(32).ToArray(), k.Skip(32).Take(16).ToArray()))
                return t.TransformFinalBlock(f, BlockSize, f.Length - BlockSize);
        }

        static int HeaderPos(byte[] f)
        {
            if (f.Length >= BlockSize && (f[0] == 2 || f[0] == 3) && f[1] == 'd' && f[2] == 's') return 4;
            int len, c = Chunk(f, "dpm2", out len);
            return c >= 0 && len >= HeaderSize ? c : -1;
        }

        static int Chunk(byte[] f, string id, out int len)
        {
            len = 0;
            if (f.Length < 12 || Encoding.ASCII.GetString(f, 0, 4) != "RIFF" || Encoding.ASCII.GetString(f, 8, 4) != "WAVE") return -1;
            for (int p = 12; p + 8 <= f.Length; p += 8 + len + (len & 1))
            {
                len = BitConverter.ToInt32(f, p + 4);
                if (Encoding.ASCII.GetString(f, p, 4) == id) return p + 8;
                if (len < 0) break;
            }
            return -1;
        }

        /// <summary>Walks the MPEG Layer III frame headers (after an ID3v2 tag or a DSS header block).</summary>
        static bool Mp3(byte[] f, out int rate, out int channels, out int kbps, out long ms)
        {
            rate = channels = kbps = 0;
            long samples = 0;
            int p = HeaderPos(f) == 4 ? BlockSize : 0, frames = 0;
            if (f.Length > p + 10 && f[p] == 'I' && f[p + 1] == 'D' && f[p + 2] == '3')
                p += 10 + (f[p + 6] << 21 | f[p + 7] << 14 | f[p + 8] << 7 | f[p + 9]);
            while (p + 4 <= f.Length && f[p] == 0xFF && (f[p + 1] & 0xE0) == 0xE0)
            {
                int ver = (f[p + 1] >> 3) & 3, layer = (f[p + 1] >> 1) & 3, bi = f[p + 2] >> 4, si = (f[p + 2] >> 2) & 3;
                if (layer != 1 || ver == 1 || bi == 0 || bi == 15 || si == 3) break;
                int r = new[] { 44100, 48000, 32000 }[si] >> (ver == 3 ? 0 : ver == 2 ? 1 : 2);
                int b = (ver == 3 ? new[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 }
                                  : new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 })[bi];
                int spf = ver == 3 ? 1152 : 576;
                if (frames++ == 0) { rate = r; kbps = b; channels = (f[p + 3] >> 6) == 3 ? 1 : 2; }
                samples += spf;
                p += spf / 8 * b * 1000 / r + ((f[p + 2] >> 1) & 1);
            }
            ms = rate == 0 ? 0 : samples * 1000 / rate;
            return frames > 0;
        }

        static void Format(byte[] b, short tag, int channels, int rate, int avgBytes, int align, int bits, int at = 0)
        {
            BitConverter.GetBytes(tag).CopyTo(b, at);
            BitConverter.GetBytes((short)channels).CopyTo(b, at + 2);
            BitConverter.GetBytes(rate).CopyTo(b, at + 4);
            BitConverter.GetBytes(avgBytes).CopyTo(b, at + 8);
            BitConverter.GetBytes((short)align).CopyTo(b, at + 12);
            BitConverter.GetBytes((short)bits).CopyTo(b, at + 14);
        }

        static bool Read(string file, out byte[] f)
        {
            f = null;
            try
            {
                using (var s = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    f = new byte[s.Length];
                    for (int n = 0; n < f.Length; ) n += s.Read(f, n, f.Length - n);
                }
                return true;
            }
            catch (Exception) { return false; }
        }

        static int Write(string file, byte[] o)
        {
            try { File.WriteAllBytes(file, o); return OK; } catch (Exception) { return ERR_WRITE_FILE; }
        }
    }
}
