/*
 * Builds the bearer token for the dealer service. It takes the current Unix time rounded down to
 * ten seconds, hashes it with HMAC-SHA256 keyed with the trimmed key, and returns the result as
 * lower-case hex.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ValdeZa.SpeechExec.UICommon.LicensingWizard.Helpers
{
	public class DealerServiceTokenGenerator
	{
		public static string Generate(string key)
		{
			// A null key throws NullReferenceException here.
			var cleanKey = key.Trim();

			// Rounding down to a multiple of ten gives the same token for every call within one
			// ten-second window; for example, 123457 becomes 123450.
			long unixTime = (currentUnixTime() / 10) * 10;
			return getToken(unixTime.ToString(), cleanKey);
		}

		private static long currentUnixTime()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		private static string getToken(string textToHash, string hmacKey)
		{
			// https://stackoverflow.com/questions/27734565/hmacsha256-get-hash-of-a-string-in-c-sharp-to-match-javascript-cryptojs-encryptio
			var encoding = new UTF8Encoding();
			var hashMessageAuthenticationCodeHasher = new HMACSHA256(encoding.GetBytes(hmacKey));

			hashMessageAuthenticationCodeHasher.Initialize();

			byte[] HashByteArrayOriginal = encoding.GetBytes(textToHash);

			byte[] HashByteArrayComputed = hashMessageAuthenticationCodeHasher.ComputeHash(HashByteArrayOriginal);

			// BitConverter gives dash-separated upper-case pairs; removing the dashes and lowering
			// the case yields 64 hex characters.
			string OutputString = BitConverter.ToString(HashByteArrayComputed);
			OutputString = OutputString.Replace("-", "");
			return OutputString.ToLower();
		}
	}
}
