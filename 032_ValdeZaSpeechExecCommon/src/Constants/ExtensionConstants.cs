/*
 * Holds dotted file extensions as constants and answers whether a file name or extension falls
 * into one of two fixed sets, comparing without regard to case. The media check goes through
 * MediaExtensions, while the predefined check names its ten extensions inline, so the two sets
 * differ and each must be edited separately. getMediaExtensionID maps an extension onto a
 * MediaExtension value by member name, and fileHasMediaExtensionSafe wraps the media check so that
 * blank names and thrown exceptions both yield false.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.Common.Enums;

namespace ValdeZa.SpeechExec.Common.Constants
{
    public sealed class ExtensionConstants
    {
        //Media extensions
        public const string DRA_Extension = ".dra";
        public const string DS2_Extension = ".ds2";
        public const string DSS_Extension = ".dss";
        public const string WAV_Extension = ".wav";
        public const string SFD_Extension = ".sfd";
        public const string MP3_Extension = ".mp3";
        public const string WMA_Extension = ".wma";

        //Xml Extension for profiles
        public const string XML_Extension = ".xml";

        //Dictation History document
        public const string DIR_Extension = ".dir";

        public const string BKP_Extension = ".bkp";
        public const string TMP_Extension = ".tmp";

        public const string RTF_Extension = ".rtf";
        public const string DOC_Extension = ".doc";
        public const string TXT_Extension = ".txt";

        public const string FRESH_Extension = ".fresh";

        //PNG extension
        public const string PNG_Extension = ".png";
        //Audio extensions
        public const string M4A_Extension = ".m4a";

        /// <summary>
        /// Seven media extensions, each with its leading dot; fileHasMediaExtension tests
        /// membership in this array and nothing else.
        /// </summary>
        public static readonly string[] MediaExtensions = { MP3_Extension, WAV_Extension, DSS_Extension, DS2_Extension, WMA_Extension, DRA_Extension, M4A_Extension }; //use getMediaextensionId() below


        public static int getMediaExtensionID(string extension)
        {
            Trace.LogEnter("ExtensionConstants", "getMediaExtensionID", "{0}", extension);
            // Every leading dot is trimmed and the rest upper-cased, so ".ds2" and "ds2" both
            // become "DS2" before being matched against the enum member names.
            extension = extension.TrimStart('.').ToUpper();
            foreach (MediaExtension ext in Enum.GetValues(typeof(MediaExtension)))
            {
                if (extension == ext.ToString())
                    return (int)ext;
            }
            // Returned when no member name matches.
            return 0;
        }

        public static Boolean fileHasPredefinedExtension(String filename)
        {
            Trace.LogEnter("ExtensionConstants", "fileHasPredefinedExtension", "{0}", filename);
            // Path.GetExtension keeps only the last dotted part, so "memo.backup.DSS" yields
            // ".DSS" and matches; a name with no dot yields an empty string and therefore false.
            return isAPredefinedExtension(Path.GetExtension(filename));
        }

        public static bool isAPredefinedExtension(string extension)
        {
            Trace.LogEnter("ExtensionConstants", "isAPredefinedExtension", "{0}", extension);
            // Unlike MediaExtensions, this set also takes .sfd, .xml and .dir, but none of the
            // document, backup, temporary or image extensions.
            return (string.Compare(DS2_Extension, extension, true) == 0
                 || string.Compare(DSS_Extension, extension, true) == 0
                 || string.Compare(WAV_Extension, extension, true) == 0
                 || string.Compare(SFD_Extension, extension, true) == 0
                 || string.Compare(XML_Extension, extension, true) == 0
                 || string.Compare(MP3_Extension, extension, true) == 0
                 || string.Compare(WMA_Extension, extension, true) == 0
                 || string.Compare(DIR_Extension, extension, true) == 0
                 || string.Compare(DRA_Extension, extension, true) == 0
                 || string.Compare(M4A_Extension, extension, true) == 0);
        }

        public static Boolean fileHasMediaExtension(String filename)
        {
            Trace.LogEnter("ExtensionConstants", "fileHasMediaExtension", "{0}", filename);
            string extension = Path.GetExtension(filename);
            foreach (string s in MediaExtensions)
                if (string.Compare(extension, s, true) == 0) return true;
            return false;
        }

        public static Boolean fileHasMediaExtensionSafe(String filename)
        {
            Trace.LogEnter("ExtensionConstants", "fileHasMediaExtensionSafe", "{0}", filename);

            try
            {
                // Null, empty and whitespace-only names skip the check and fall through to false.
                if (String.IsNullOrWhiteSpace(filename) == false)
                {
                    return (fileHasMediaExtension(filename));
                }
            }
            catch (Exception e)
            {
                // Any exception raised while reading the extension is logged at debug level and
                // turned into a false result.
                Trace.LogDebug(string.Format("{0}.{1} ignored exception: {2}", "ExtensionConstants", "fileHasMediaExtensionSafe", e));
                Trace.LogDebug(e);
            }

            return false;
        }
    }
}
