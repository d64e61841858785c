/*
 * Encrypts or decrypts file-transfer data with Rijndael (256-bit key, 128-bit block) in CBC mode
 * with PKCS7 padding, taking both key and IV from one 32-character password. A controller is used
 * in a fixed order: construct it with the password, call Init with the destination stream, call
 * DoEncryptDecryptChunk as often as needed, call EndEncryptDecryptChunk once, then call DeInit.
 * The two subclasses differ only in whether Init creates an encryptor or a decryptor.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Web;

namespace SELive.Service.Logic.Controllers
{
	public abstract class FileTransferControllerEncryptDecryptBase
	{
		public static readonly int KeySize = 256;
		public static readonly int BlockSize = 128;
		/// <summary>
		/// 16-byte blocks times 30000 gives 480000 bytes, a whole number of cipher blocks.
		/// </summary>
		public static readonly int ChunkSize = (BlockSize / 8) * 30000;

		protected Rijndael _rijndael;
		protected CryptoStream _cryptoStream;
		protected ICryptoTransform _encryptor;
		protected Stream _outputStream;
		
		public FileTransferControllerEncryptDecryptBase(string password)
		{
			_rijndael = Rijndael.Create();
			_rijndael.KeySize = KeySize;
			_rijndael.BlockSize = BlockSize;
			_rijndael.Mode = CipherMode.CBC;
			_rijndael.Padding = PaddingMode.PKCS7;
			
			if(string.IsNullOrEmpty(password) || password.Length != 32)
			{
				throw new ArgumentException("Password must be 32 characters long!");
			}
			
			// Code page 1252 maps each character to one byte. The 32 characters therefore give the
			// 32-byte key that KeySize 256 needs, and the first 16 characters give the 16-byte IV.
			_rijndael.Key = Encoding.GetEncoding(1252).GetBytes(password.Substring(0, 32));
			_rijndael.IV = Encoding.GetEncoding(1252).GetBytes(password.Substring(0, 16));
		}

		public virtual void Init(Stream streamToStoreData)
		{
			// Relies on a subclass having set _encryptor first; the CryptoStream writes its output
			// into the given stream.
			_cryptoStream = new CryptoStream(streamToStoreData, _encryptor, CryptoStreamMode.Write);
		}
		
		public virtual void DeInit()
		{
			_cryptoStream.Dispose();
			_encryptor.Dispose();
		}
		
		public virtual void EndEncryptDecryptChunk()
		{
			// Writes the last block with PKCS7 padding. Call it once, after the final chunk,
			// because the plain Flush in DoEncryptDecryptChunk does not emit a partial block.
			_cryptoStream.FlushFinalBlock();
		}
		
		public virtual void DoEncryptDecryptChunk(byte[] data)
		{
			_cryptoStream.Write(data, 0, data.Length);
			_cryptoStream.Flush();
		}
	}
	public class FileTransferControllerEncryption : FileTransferControllerEncryptDecryptBase
	{
		public FileTransferControllerEncryption(string password) : base(password)
		{
		}
		
		public override void Init (Stream streamToStoreData)
		{
			_encryptor = _rijndael.CreateEncryptor();
			
			base.Init(streamToStoreData);
		}
	}
	public class FileTransferControllerDecryption : FileTransferControllerEncryptDecryptBase
	{
		public FileTransferControllerDecryption(string password) : base(password)
		{
		}
		
		public override void Init (Stream streamToStoreData)
		{
			_encryptor = _rijndael.CreateDecryptor();
			
			base.Init(streamToStoreData);
		}
	}
}
