/*
 * Derives a token from a dictation GUID: SHA-256 over the UTF-8 bytes of its hex form, returned as
 * Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ValdeZa.SpeechExec.Common.Utility
{
    public class SpeechKitDocumentTokenHelper
    {
        public static string CalculateDocumentTokenFromDictationID(Guid dictationID)
        {
            Trace.LogEnter(nameof (SpeechKitDocumentTokenHelper), nameof (CalculateDocumentTokenFromDictationID), "dictationID: {0}", dictationID);
            // The "N" format gives 32 hex digits without hyphens, so one GUID always yields the
            // same token.
            byte[] bytes = Encoding.UTF8.GetBytes(dictationID.ToString("N"));
            byte[] hashed_bytes = new SHA256Managed().ComputeHash(bytes);

            string session_token = Convert.ToBase64String(hashed_bytes);

            return session_token;
        }
    }
}
