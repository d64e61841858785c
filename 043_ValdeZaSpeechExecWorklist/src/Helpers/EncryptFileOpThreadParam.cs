/*
 * File-operation parameter object for encryption work: a mode, a password that starts empty, and
 * an operation that starts as DECR.
 */
namespace ValdeZa.SpeechExec.Worklist.Helpers
{
	class EncryptFileOpThreadParam : FileOpThreadParam
	{
		internal DictController.enEncryptMode EncryptionMode;
		internal string Password = "";
		internal EncryptionHelper.enEncryptionOp EncrOperation = EncryptionHelper.enEncryptionOp.DECR;

		public EncryptFileOpThreadParam()
		{
		}
	}
}
