/*
 * Reads and writes the encrypted settings file for an XDocumentRepository. The file holds a fixed
 * five-byte header, then one variant byte (2 with PDR data, 1 without), then the repository's XML
 * encrypted with AES in CBC mode with PKCS7 padding. Save and Load each take a fresh algorithm
 * from GetAlgorithm, so both sides always use the same key, IV and mode. Load rejects a file whose
 * header or variant byte differs from what the caller asked for, before any decryption starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Schema;

using NLog;
using GALNENIA.ConfigurationEditor.Configuration;
using GALNENIA.SpeechAir.Common;
using GALNENIA.SpeechAir.Common.Crypto;

namespace GALNENIA.SpeechAir.Management
{
    /// <summary>
    /// 設定情報ファイル処理クラス。
    /// どちらかというと XDocumentRepository のヘルパークラスっていう位置付けのつもり。
    /// </summary>
    internal static class ConfigurationFile
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        /// <summary>
        /// 設定ファイルの正しさをチェックするヘッダ
        /// </summary>
        private static byte[] _HeaderPrefix = new byte[]
        {
            (byte)'P', (byte)'S', (byte)'A', (byte)'M', 0x01,
        };

        /// <summary>
        /// アルゴリズムを取得する
        /// </summary>
        private static AesManaged GetAlgorithm()
        {
        	SDKLog.Enter(logger, "GetAlgorithm", null);
            // Every call returns a new, identically configured AesManaged that the caller owns. A
            // file written by Save decrypts only if Load configures the algorithm the same way.
            var algorithm = new AesManaged()
            {
                Key = new byte[]
                {
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                },
                IV = new byte[]
                {
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                },
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
            };

            return algorithm;
        }

        /// <summary>
        /// 設定情報ファイルを保存する。
        /// </summary>
        /// <param name="path">設定情報ファイルパス</param>
        /// <param name="repository">保存対象設定情報格納リポジトリ</param>
        /// <param name="withPDR">PDR 情報ありの場合は、True は、PDR 情報なしの場合は、False</param>
        public static void Save(string path, XDocumentRepository repository, bool withPDR)
        {
        	SDKLog.Enter(logger, "Save", null, path, withPDR);
            // FileMode.Create truncates an existing file, so a write that fails part-way leaves a
            // partial file rather than the old contents.
            using(var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                stream.Write(_HeaderPrefix, 0, _HeaderPrefix.Length);
                // The variant byte sits unencrypted after the header so Load can check it without
                // decrypting.
                stream.WriteByte((byte)(withPDR ? 2 : 1));

                using(var encryptor = GetAlgorithm().CreateEncryptor())
                using(var crypt = new CryptoStream(new NonClosingStreamWrapper(stream), encryptor, CryptoStreamMode.Write))
                {
                    // Leaving the inner usings disposes the CryptoStream, which writes the final
                    // padded block; only after that does the outer using close the file.
                    repository.WriteXmlTo(crypt);
                }
            }
        }

        /// <summary>
        /// 設定情報ファイルを読み込む。
        /// </summary>
        /// <param name="path">設定情報ファイルパス</param>
        /// <param name="withPDR">PDR 情報ありの場合は、True は、PDR 情報なしの場合は、False</param>
        public static XDocumentRepository Load(string path, bool withPDR)
        {
        	SDKLog.Enter(logger, "Load", null, path, withPDR);
            using(var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var prefix = new byte[_HeaderPrefix.Length];

                // A short read, such as a file under five bytes, gets the same invalid-header
                // error as a byte mismatch.
                if(stream.Read(prefix, 0, prefix.Length) != prefix.Length || !Enumerable.SequenceEqual<byte>(prefix, _HeaderPrefix))
                {
                    throw new ConfigurationFileException(Properties.Resources.ConfigurationFile_InvalidHeader);
                }
                // ReadByte returns -1 at end of file, which never equals 1 or 2. A file cut off
                // right after the header therefore fails here with the variant message.
                if(stream.ReadByte() != (withPDR ? 2 : 1))
                {
                    throw new ConfigurationFileException(withPDR ? Properties.Resources.ConfigurationFile_WithPDRExpected : Properties.Resources.ConfigurationFile_WithoutPDRExpected);
                }

                using(var decryptor = GetAlgorithm().CreateDecryptor())
                using(var crypt = new CryptoStream(new NonClosingStreamWrapper(stream), decryptor, CryptoStreamMode.Read))
                {
                    // The repository is built while the streams are still open and they are
                    // disposed on return, so it has to read everything it needs inside its
                    // constructor.
                    return new XDocumentRepository(crypt, XDocumentRepository.RepositoryType.ConfigurationFile);
                }
            }
        }
    }
}
