using System;
using ValdeZa.SpeechExec.DictController;
using Xunit;

namespace GALNENIA.SpeechExec.DictController.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void Dss_dictation_is_encrypted_with_its_password_and_opens_again_after_decryption()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                string dss = files.Dss("rec0001.dss", DictationFiles.Dpm2Header("SMITH", "Letter", true, DateTime.Now, 1000));
                string encrypted = files.Path_("rec0001.ds2");
                string decrypted = files.Path_("back.ds2");

                control.EncryptDictation(dss, encrypted, "secret", enEncryptMode.Enc_Auto);

                Assert.True(control.IsDictationEncrypted(encrypted));
                Assert.False(control.IsDictationEncrypted(dss));
                Assert.False(control.IsPasswordValidForDictation(encrypted, "wrong"));
                Assert.True(control.IsPasswordValidForDictation(encrypted, "secret"));

                control.DecryptDictation(encrypted, decrypted, "secret");
                Assert.False(control.IsDictationEncrypted(decrypted));
                Assert.Equal("SMITH", control.GetDictationProperty(decrypted).Author);
            }
        }
    }
}
