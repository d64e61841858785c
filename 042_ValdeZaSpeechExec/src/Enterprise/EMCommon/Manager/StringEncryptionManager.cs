/*
 * Turns a string into Base64 text and back. Encrypt writes the string into a small binary record
 * layout, puts four random bytes in front, encrypts with DES under m_Key and m_IV and
 * Base64-encodes the result. Decrypt undoes each step in reverse order and checks the record
 * markers. Both methods must agree on the prefix length and record layout, or previously stored
 * values stop decoding.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ValdeZa.SpeechExec.Enterprise.EMCommon.Manager
{
	/// <summary>
	/// Summary description for StringEncryptionManager.
	/// </summary>
	public abstract class StringEncryptionManager
	{
		/// <summary>
		/// Length of the random prefix that Encrypt writes before the record and Decrypt skips
		/// after decrypting.
		/// </summary>
		private const int c_PrefixBufLen = 4;

		public static string Encrypt(string stringValue)
		{
			Trace.LogEnter("StringEncryptionManager", "Encrypt");

			string retVal;
			
			Trace.Log("Manager.StringEncryptionManager.Encrypt");
			// Serializing the string value to a Memory Stream
			MemoryStream memStreamToSerialize = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(memStreamToSerialize, Encoding.UTF8);

			// Stream header record: root id, header id, major and minor version
			writer.Write((byte)0);
			// These four Int32 values make 16 bytes after the marker byte, which is exactly what
			// Decrypt skips once it has checked the marker is 0.
			writer.Write(1);
			writer.Write(-1);
			writer.Write(1);
			writer.Write(0);
			// String object record with its object id
			writer.Write((byte)6);
			writer.Write(1);
			// BinaryWriter writes a 7-bit-encoded length followed by the UTF-8 bytes, the form
			// BinaryReader.ReadString reads back; a null string throws here.
			writer.Write(stringValue);
			// Message end record
			writer.Write((byte)11);
			writer.Flush();

			byte[] inStream = memStreamToSerialize.ToArray();
			// Encrypting the serialized stream
			MemoryStream outStream		  = new MemoryStream();
			// DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so the output
			// length is a multiple of 8 bytes.
			DESCryptoServiceProvider csp  = new DESCryptoServiceProvider();
			CryptoStream cstream		  = new CryptoStream(outStream, csp.CreateEncryptor(m_Key, m_IV), CryptoStreamMode.Write);

			byte[] bytes = new byte[c_PrefixBufLen];
			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				// CBC carries each block into the next, so these random bytes change the whole
				// ciphertext, and equal inputs give different Base64 text on each call.
				random.GetBytes(bytes);
			}
			cstream.Write(bytes, 0, c_PrefixBufLen);

			cstream.Write(inStream, 0, inStream.Length);
			// Closing the CryptoStream writes the final padded block, so outStream is read only
			// after this.
			cstream.Close();

			retVal = Convert.ToBase64String(outStream.ToArray());

			return retVal;
		}

		internal static string Decrypt(string encodedValue)
		{
			Trace.LogEnter("StringEncryptionManager", "Decrypt");

			string retVal = null;

			Trace.Log("Manager.StringEncryptionManager.Decrypt");
			// Decrypting the serialized stream
			MemoryStream inStrm		   = new MemoryStream(Convert.FromBase64String(encodedValue), false);
			DESCryptoServiceProvider DSP = new DESCryptoServiceProvider();
			CryptoStream cstr		   = new CryptoStream(inStrm, DSP.CreateDecryptor(m_Key, m_IV), CryptoStreamMode.Read);
			// Deserializing the decrypted stream
			byte[] retData = new byte[100];
			int i;
			MemoryStream outStream = new MemoryStream();

			// Reads the decrypted bytes in 100-byte chunks until the CryptoStream returns 0,
			// collecting everything before parsing.
			while((i = cstr.Read(retData, 0, 100)) != 0)
			{
				outStream.Write(retData, 0, i);
			}
			cstr.Close();

			outStream.Seek(c_PrefixBufLen, SeekOrigin.Begin);

			if (outStream.Length == 0)
			{
				return string.Empty;
			}

			BinaryReader reader = new BinaryReader(outStream, Encoding.UTF8);
			// Checks the markers Encrypt wrote, 0 for the header and 6 for the string record, and
			// skips the 16 header bytes and the Int32 object id between them. The trailing end
			// byte is not read.
			if (reader.ReadByte() != 0)
			{
				throw new InvalidDataException("Unexpected stream header.");
			}
			reader.ReadBytes(16);
			if (reader.ReadByte() != 6)
			{
				throw new InvalidDataException("The stored value is not a string.");
			}
			reader.ReadInt32();
			retVal = reader.ReadString();

			return retVal;
		}

		private static byte[] m_Key = new byte[]{0x11,0x22,0x33,0x44,0x55,0x66,0x77,0x88};
		private static byte[] m_IV  = new byte[]{0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08};
	}
}
