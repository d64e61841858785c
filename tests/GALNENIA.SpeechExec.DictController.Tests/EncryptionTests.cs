/*
 * Round-trips dictations through DictationPropertyControl's password encryption. A DSS file with a
 * DPM2 header and a plain PCM WAV file are each encrypted with Enc_Auto and checked as encrypted.
 * Each is then tested against a wrong and the right password and decrypted again. The DSS test
 * checks that the header's author survives; the WAV test checks that the decrypted bytes equal the
 * original.
 */
using System;
using System.IO;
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
                // The encrypted copy of the .dss source is written under a .ds2 name.
                string encrypted = files.Path_("rec0001.ds2");
                string decrypted = files.Path_("back.ds2");

                control.EncryptDictation(dss, encrypted, "secret", enEncryptMode.Enc_Auto);

                Assert.True(control.IsDictationEncrypted(encrypted));
                Assert.False(control.IsDictationEncrypted(dss));
                // A wrong password is reported as false rather than thrown.
                Assert.False(control.IsPasswordValidForDictation(encrypted, "wrong"));
                Assert.True(control.IsPasswordValidForDictation(encrypted, "secret"));

                control.DecryptDictation(encrypted, decrypted, "secret");
                Assert.False(control.IsDictationEncrypted(decrypted));
                Assert.Equal("SMITH", control.GetDictationProperty(decrypted).Author);
            }
        }

        [Fact]
        public void Wav_dictation_is_encrypted_with_the_speechexec_password_and_decrypted_only_with_it()
        {
            using (var files = new DictationFiles())
            {
                var control = files.NewControl();
                string wav = files.Wav("letter.wav", 1000);
                byte[] original = File.ReadAllBytes(wav);
                string encrypted = files.Path_("secret.wav");

                control.EncryptDictation(wav, encrypted, "secret", enEncryptMode.Enc_Auto);

                Assert.True(control.IsDictationEncrypted(encrypted));
                Assert.False(control.IsDictationEncrypted(wav));
                // The encrypted file's bytes differ from the original, so the content itself is
                // changed.
                Assert.NotEqual(original, File.ReadAllBytes(encrypted));
                Assert.False(control.IsPasswordValidForDictation(encrypted, "wrong"));
                Assert.True(control.IsPasswordValidForDictation(encrypted, "secret"));
                // Decrypting with the wrong password throws, and the encrypted file is still
                // encrypted afterwards.
                Assert.ThrowsAny<Exception>(() => control.DecryptDictation(encrypted, files.Path_("bad.wav"), "wrong"));
                Assert.True(control.IsDictationEncrypted(encrypted));

                control.DecryptDictation(encrypted, files.Path_("back.wav"), "secret");
                // Decrypting with the right password gives back the original bytes exactly.
                Assert.Equal(original, File.ReadAllBytes(files.Path_("back.wav")));
            }
        }
    }
}
