/*
 * Opens FrmAboutBoxBase, fills its licence fields and checks the shown texts through controls
 * looked up by name.
 */
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Forms;
using Xunit;

namespace ValdeZa.SpeechExec.Common.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel.
    /// </summary>
    [Collection("Globals")]
    public class AboutBoxTests
    {
        private static Control Find(Control parent, string name)
        {
            // Single throws unless exactly one control with that name exists anywhere below the
            // parent.
            return parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void TheAboutBoxShowsVersionAndLicenceTexts()
        {
            EnterpriseAuthor.Start();
            using (var about = new FrmAboutBoxBase())
            {
                about.SetSiteLicenseInfo("Site licence for 10 users", "30 days remaining");
                about.SetEnterpriseLicenseInfo("Enterprise licence server: 127.0.0.1");
                about.IsExpirationWarningVisible = true;
                about.LicenseExpirationDate = "2030-01-31";
                about.Show();
                // Lets the form handle its pending messages, so it is shown before the checks run.
                Application.DoEvents();

                Assert.True(about.IsVisible);
                Assert.StartsWith("Version ", about.VersionInfo);
                Assert.Contains("(b ", about.VersionInfo);
                Assert.EndsWith("2030-01-31", Find(about, "lblLicenseExpirationDate").Text);
                // With the site licence selected, its two texts appear joined by a line break.
                Assert.Equal("Site licence for 10 users\r\n30 days remaining", Find(about, "txtDetailedAdditionalInfo").Text);

                var infos = (ListBox)Find(about, "lbAdditionalInfos");
                Assert.Equal(2, infos.Items.Count);
                infos.SelectedIndex = 1;
                Assert.Equal("Enterprise licence server: 127.0.0.1", Find(about, "txtDetailedAdditionalInfo").Text);

                about.SetSiteLicenseInfo(null, null);
                about.SetEnterpriseLicenseInfo(null);
                // Clearing both licence infos hides the list.
                Assert.False(Find(about, "lbAdditionalInfos").Visible);
                about.Close();
            }
        }
    }
}
