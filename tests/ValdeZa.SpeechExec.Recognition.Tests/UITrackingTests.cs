/*
 * Checks how turning UI tracking off for the "SEDict" assembly rewrites an engine system ini file.
 * Each test writes its own ini under the temp folder with a unique name, calls
 * DragonUITrackingManager on it, and then checks the file's text. Both tests delete the ini and
 * the ".SE.bak" file beside it afterwards.
 */
using System;
using System.IO;
using ValdeZa.SpeechExec.Recognition.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Recognition.Tests
{
    /// <summary>
    /// Dragon's UI tracking is turned off for a SpeechExec program in the engine's system ini file.
    /// </summary>
    public class UITrackingTests
    {
        [Fact]
        public void TurningUITrackingOffKeepsTheOtherSettings()
        {
            string ini = Path.Combine(Path.GetTempPath(), "uitracking-" + Guid.NewGuid().ToString("N") + "-nssystem.ini");
            File.WriteAllText(ini, "[Options]" + Environment.NewLine + "Startup Command=natspeak.exe /user=anna" + Environment.NewLine);
            try
            {
                // The ini has an [Options] section and no tracking entry yet, so this call has to
                // add or change a setting without dropping the existing Startup Command line.
                DragonUITrackingManager.SetUITrackingForAssembly("SEDict", ini, false);

                Assert.False(DragonUITrackingManager.IsUITrackingTurnedOnForAssembly("SEDict", ini));
                Assert.Contains("Startup Command=natspeak.exe /user=anna", File.ReadAllText(ini));
            }
            finally
            {
                File.Delete(ini);
                // File.Delete does not throw when the file is absent, so this cleanup works
                // whether or not the call left a backup.
                File.Delete(ini + ".SE.bak");
            }
        }

        [Fact]
        public void AnIniThatCannotBeReadIsLeftAsItWas()
        {
            string ini = Path.Combine(Path.GetTempPath(), "uitracking-" + Guid.NewGuid().ToString("N") + "-nssystem.ini");
            // The only difference from the first test's content is the indented "; set by the
            // administrator" comment line.
            string content = "[Options]" + Environment.NewLine + "  ; set by the administrator" + Environment.NewLine + "Startup Command=natspeak.exe /user=anna" + Environment.NewLine;
            File.WriteAllText(ini, content);
            try
            {
                Assert.ThrowsAny<Exception>(() => DragonUITrackingManager.SetUITrackingForAssembly("SEDict", ini, false));

                // The failed call must leave every byte as written, including the indentation and
                // the line breaks.
                Assert.Equal(content, File.ReadAllText(ini));
            }
            finally
            {
                File.Delete(ini);
                File.Delete(ini + ".SE.bak");
            }
        }
    }
}
