/*
 * Runs one encryption or decryption of a dictation file through the shared dictation property
 * controller and relays its progress to the caller. The constructor captures the source and
 * destination paths, the password, the mode and an optional progress delegate. Encrypt or Decrypt
 * then subscribes OnProgress to the controller's progress event only for the duration of the call,
 * and removes it afterwards even when the call throws.
 */
using System;


using ValdeZa.SpeechExec.Worklist.Controllers;
using ValdeZa.SpeechExec.Common.Utility;

using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    /// <summary>
    /// This class performs the encryption/decryption process.
    /// </summary>
	internal class EncryptionPerformer
	{
		string m_dictationFile;
		string m_destDictationFile;
		string m_password;
		FileOperationEventHandler m_progressDelegate;
		ValdeZa.SpeechExec.DictController.enEncryptMode m_encMode;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dictationFile">Dictation file to encrypt/decrypt</param>
		/// <param name="destDictationFile">Destination Dictation file to encrypt/decrypt</param>
		internal EncryptionPerformer(string dictationFile, string destDictationFile, string password, ValdeZa.SpeechExec.DictController.enEncryptMode encMode,FileOperationEventHandler progressDelegate)
		{
			m_dictationFile = dictationFile;
            m_destDictationFile = destDictationFile;
			m_password = password;
			m_encMode = encMode;
			m_progressDelegate = progressDelegate;
		}

        /// <summary>
        /// This method does all the encryption.
        /// </summary>
		internal void Encrypt()
		{
			Trace.LogEnter("EncryptionPerformer", "EncryptDecrypt");
			try
			{
				// Subscribing before the call lets progress raised during it reach OnProgress;
				// subscribing after it, the caller's delegate would see nothing.
				DictContWrapper.DictPropController.EncryptionDecryptionProgressEvent += new EncryptionDecryptionProgressDelegate(OnProgress);
                DictContWrapper.DictPropController.EncryptDictation(m_dictationFile, m_destDictationFile, m_password, m_encMode);
				return;
			}
			catch(Exception ex)
			{
                throw ex;
			}
			finally
			{
				try
				{
					// A fresh delegate instance still removes the earlier one, because delegates
					// compare equal by target and method. The empty catch keeps a failed removal
					// from replacing an exception that is already propagating.
					DictContWrapper.DictPropController.EncryptionDecryptionProgressEvent -= new EncryptionDecryptionProgressDelegate(OnProgress);
				}
				catch
				{}
			}
		}

        /// <summary>
        /// This method does all the Decryption.
        /// </summary>
        internal void Decrypt()
        {
            Trace.LogEnter("EncryptionPerformer", "EncryptDecrypt");
            try
            {
                DictContWrapper.DictPropController.EncryptionDecryptionProgressEvent += new EncryptionDecryptionProgressDelegate(OnProgress);
                // Decryption takes no mode, so m_encMode is used only by Encrypt.
                DictContWrapper.DictPropController.DecryptDictation(m_dictationFile, m_destDictationFile, m_password);
				return;
			}
			catch(Exception ex)
			{
                throw ex;
			}
			finally
			{
				try
				{
					DictContWrapper.DictPropController.EncryptionDecryptionProgressEvent -= new EncryptionDecryptionProgressDelegate(OnProgress);
				}
				catch
				{}
			}
		}

		private void OnProgress(int iPercentageCompleted)
		{
			// When no delegate was supplied, progress is dropped.
			if( m_progressDelegate != null )
			{
				// The reported name is always the source file's name, never the destination's.
				m_progressDelegate(DirectoryHelper.getFileName(m_dictationFile),iPercentageCompleted);
			}

		}
	}
}
