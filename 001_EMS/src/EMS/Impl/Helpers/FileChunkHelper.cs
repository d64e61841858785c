/*
 * Moves dictation files between disk and chunked transfers. Incoming request bodies are saved as
 * chunk files; MergeDictationChunksAndDecrypt joins a transfer's chunks in block-ID order into a
 * ".encrypted" file and then decrypts it into the target path. Outgoing files are encrypted whole
 * into a second file by EncryptFileAndGetLength and then served by byte range through
 * GetEncryptedFileChunk. Data is read in ChunkSize pieces, and both cipher objects are driven by
 * the same StringConstants.SESSION_INFO_32 value through the same Init, DoEncryptDecryptChunk,
 * EndEncryptDecryptChunk and DeInit sequence. When a range read ends exactly at the file's end,
 * the staging folder gets a ".done" marker and is queued for background purge.
 */
using System.IO;
using System.Linq;

using ValdeZa.SpeechExec;

using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;

using SELive.Service.Logic;
using SELive.Service.Logic.Controllers;

using SpExec.WebDrive.WebRole.Service;

namespace EMS.Impl.Helpers
{
    /// <summary>
    /// This class provides method to help implement the file based download/upload
    /// </summary>
    public class FileChunkHelper
    {
        /// <summary>
        /// Integer division runs first, so ChunkSize is 3200 times BlockSize / 8, with any
        /// remainder of that division dropped.
        /// </summary>
        public static readonly int ChunkSize = FileTransferControllerEncryptDecryptBase.BlockSize / 8 * 3200;
        /// <summary>
        /// Save buffered stream into chunk files
        /// </summary>
        /// <param name="requestStream"></param>
        /// <param name="chunkFilePath"></param>
        public static void SaveDictationChunk(Stream requestStream, string chunkFilePath)
        {
            Trace.LogEnter("FileChunkHelper", "SaveDictationChunk", "chunkFilePath: {0}", chunkFilePath);

            int fileOffset = 0;
            // CreateNew throws if the chunk file already exists, so one chunk path can never be
            // written twice or overwritten.
            using (Stream chunkFileStream = new FileStream(chunkFilePath,
                FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                try
                {
                    while (true)
                    {
                        byte[] chunkData = new byte[ChunkSize];
                        // Each pass seeks the request stream to an absolute offset, so the stream
                        // must support seeking; Stream.Seek throws NotSupportedException on
                        // streams that cannot.
                        requestStream = SeekWithOffset(requestStream, fileOffset, SeekOrigin.Begin);
                        int bytesRead = 0;

                        requestStream = ReadChunk(requestStream, chunkData, 0, ChunkSize,
                            out bytesRead);

                        // A read of zero bytes marks the end of the request body; the return still
                        // passes through finally, which closes the chunk file.
                        if (bytesRead == 0)
                            return;
                        if (bytesRead < ChunkSize)
                            chunkData = chunkData.Take(bytesRead).ToArray();

                        chunkFileStream.Write(chunkData, 0, bytesRead);

                        fileOffset += bytesRead;
                    }
                }
                finally
                {
                    chunkFileStream.Close();
                }
            }
        }

        private static Stream ReadChunk(Stream requestStream, byte[] chunkData,
            int offset, int count, out int readBytes)
        {
            readBytes = requestStream.Read(chunkData, offset, count);
            return requestStream;
        }

        private static Stream SeekWithOffset(Stream requestStream, int offset, SeekOrigin origin)
        {
            requestStream.Seek(offset, origin);
            return requestStream;
        }

        /// <summary>
        /// Merge the dictation chunks
        /// </summary>
        /// <param name="transferID"></param>
        /// <param name="blockIDs"></param>
        /// <param name="mergedDictationFilePath"></param>
        public static void MergeDictationChunksAndDecrypt(string transferID, string[] blockIDs,
            string mergedDictationFilePath)
        {
            Trace.LogEnter("FileChunkHelper", "MergeDictationChunksAndDecrypt",
                "transferID: {0}, mergedDictationFilePath: {1}", transferID, mergedDictationFilePath);
            int fileOffset = 0;
            // The merged encrypted data goes to mergedDictationFilePath + ".encrypted", and the
            // plain result to mergedDictationFilePath; both are opened with CreateNew, so either
            // file existing already makes the call throw.
            string encryptedDictationFilePath = mergedDictationFilePath + ".encrypted";
            using (Stream encryptedFileStream = new FileStream(encryptedDictationFilePath,
                FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                try
                {
                    // The order of blockIDs fixes the byte order of the merged file: blocks of
                    // 51,200 and 10,000 bytes are written at offsets 0 and 51,200, giving a
                    // 61,200-byte file.
                    foreach (string blockID in blockIDs)
                    {
                        encryptedFileStream.Seek(fileOffset, SeekOrigin.Begin);
                        // Each chunk path comes from the transfer ID and block ID, so a missing or
                        // misnamed block makes the read below fail and stops the merge.
                        string chunkFilePath = new DictationFileNameHelper().GetDictationChunkFilePath(transferID, blockID);

                        byte[] binaryData = FileHelper.ReadAllBytesWithRetry(chunkFilePath);
                        encryptedFileStream.Write(binaryData, 0, binaryData.Length);

                        fileOffset += binaryData.Length;
                    }
                }
                finally
                {
                    encryptedFileStream.Close();
                }
            }

            // Decryption starts only after the encrypted file has been fully written and closed.
            DecryptDictation(encryptedDictationFilePath, mergedDictationFilePath);
        }

        private static void DecryptDictation(string encryptedDictationFilePath,
            string decryptedDictationFilePath)
        {
            Trace.LogEnter("FileChunkHelper", "DecryptDictation",
                "encryptedDictationFilePath: {0}, decryptedDictationFilePath: {1}",
                encryptedDictationFilePath, decryptedDictationFilePath);

            int fileOffset = 0;
            using (Stream encrypedFileStream = new FileStream(encryptedDictationFilePath,
                FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (Stream decryptedFileStream = new FileStream(decryptedDictationFilePath,
                    FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    FileTransferControllerDecryption fileTransferControllerDecryption =
                        new FileTransferControllerDecryption(StringConstants.SESSION_INFO_32);

                    // The decryptor writes its output into the stream given to Init, so decrypted
                    // bytes reach the target file as each chunk is processed.
                    fileTransferControllerDecryption.Init(decryptedFileStream);

                    try
                    {
                        while (true)
                        {
                            byte[] chunkData = new byte[ChunkSize];

                            encrypedFileStream.Seek(fileOffset, SeekOrigin.Begin);
                            int readCount = encrypedFileStream.Read(chunkData, 0, ChunkSize);

                            // Returning here still runs the finally block, so
                            // EndEncryptDecryptChunk and DeInit are called after the last chunk,
                            // and also when a read throws.
                            if (readCount == 0)
                                return;
                            if (readCount < ChunkSize)
                                chunkData = chunkData.Take(readCount).ToArray();

                            fileTransferControllerDecryption.DoEncryptDecryptChunk(chunkData);
                            fileOffset += readCount;
                        }
                    }
                    finally
                    {
                        fileTransferControllerDecryption.EndEncryptDecryptChunk();
                        fileTransferControllerDecryption.DeInit();

                        decryptedFileStream.Close();
                        encrypedFileStream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Read the full file and save to the encrypted file, and get the encrypted file length
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="encryptedFilePath"></param>
        /// <returns></returns>
        public static long EncryptFileAndGetLength(string filePath, string encryptedFilePath)
        {
            Trace.LogEnter("FileChunkHelper", "EncryptFileAndGetLength",
                "filePath: {0}, encryptedFilePath: {1}", filePath, encryptedFilePath);
            long encryptedFileLength = 0;

            using (Stream fileStream = new FileStream(filePath,
                FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (Stream encryptedFileStream = new FileStream(encryptedFilePath,
                    FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    FileTransferControllerEncryption fileTransferControllerEncryption =
                        new FileTransferControllerEncryption(StringConstants.SESSION_INFO_32);

                    fileTransferControllerEncryption.Init(encryptedFileStream);

                    try
                    {
                        while (true)
                        {
                            // ReadSingleChunk reads on from the stream's current position without
                            // seeking; the loop stops when it returns an empty array.
                            byte[] chunkData = ReadSingleChunk(fileStream, ChunkSize);

                            if (chunkData.Length == 0)
                                break;

                            fileTransferControllerEncryption.DoEncryptDecryptChunk(chunkData);
                        }
                    }
                    finally
                    {
                        fileTransferControllerEncryption.EndEncryptDecryptChunk();
                        // The length is read after EndEncryptDecryptChunk but before DeInit and
                        // Close, so it includes whatever the final call writes.
                        encryptedFileLength = encryptedFileStream.Length;
                        fileTransferControllerEncryption.DeInit();

                        encryptedFileStream.Close();
                        fileStream.Close();
                    }
                }
            }

            return encryptedFileLength;
        }

        /// <summary>
        /// Read a single chunk from the encrypted file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="rangeFrom"></param>
        /// <param name="rangeTo"></param>
        /// <returns></returns>
        public static byte[] GetEncryptedFileChunk(string filePath, long rangeFrom, long rangeTo)
        {
            Trace.LogEnter("FileChunkHelper", "GetEncryptedFileChunk",
                "filePath: {0}, rangeFrom: {1}, rangeTo: {2}", filePath, rangeFrom, rangeTo);

            byte[] chunkData = null;

            long fileLength = 0;

            using (Stream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                try
                {
                    fileLength = fileStream.Length;
                    fileStream.Seek(rangeFrom, SeekOrigin.Begin);
                    // rangeTo is exclusive: a range from 0 to 51,200 reads 51,200 bytes, offsets 0
                    // through 51,199; the difference is cast to int, so one range must fit in an
                    // int.
                    int chunkSize = (int)(rangeTo - rangeFrom);
                    chunkData = ReadSingleChunk(fileStream, chunkSize);
                }
                finally
                {
                    fileStream.Close();
                }
            }

            // If download reaches the end of file, delete the whole staging folder in background
            if (fileLength == rangeTo)
            {
                // Completion needs rangeTo to equal the file length exactly: for a 61,200-byte
                // file, the range 51,200 to 61,200 triggers it, but a range ending past 61,200
                // does not.
                string stagingFolderPath = DirectoryHelper.getDirectory(filePath);
                DirectoryHelper.createFile(Path.Combine(stagingFolderPath, ".done"));
                BackgroundPurgeHelper.AddToQueue(stagingFolderPath);
            }

            return chunkData;
        }

        private static byte[] ReadSingleChunk(Stream fileStream, int chunkSize)
        {
            Trace.LogEnter(nameof(FileChunkHelper), nameof(ReadSingleChunk), "chunkSize: {0}", chunkSize);

            byte[] chunkData = new byte[chunkSize];

            // One Read call can return fewer bytes than asked for; the array is cut to what was
            // read, and zero gives an empty array, which callers take as the end of the file.
            int readBytes = fileStream.Read(chunkData, 0, chunkSize);

            if (readBytes == 0)
                return new byte[0];

            if (readBytes < chunkSize)
                chunkData = chunkData.Take(readBytes).ToArray();

            return chunkData;
        }
    }
}
