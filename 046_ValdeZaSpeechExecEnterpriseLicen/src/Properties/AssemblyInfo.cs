using System.Runtime.CompilerServices;

// The Enterprise License Server encrypts its database and verifies licence files with CryptoHelper.
[assembly: InternalsVisibleTo("GALNENIA.SpeechExec.Enterprise.LicenseServer")]
