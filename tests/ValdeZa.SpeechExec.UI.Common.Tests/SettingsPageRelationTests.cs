/*
 * Tests that the speech service check box on the enterprise settings page enables and disables the
 * controls it governs, once the page is watched through a ControlAccessHelper. Find returns the
 * single control of that name at any depth and throws if there are none or several.
 */
using System.Linq;
using System.Windows.Forms;
using ValdeZa.SpeechExec.UICommon.Controls.SettingsPanelPages.Enterprise;
using ValdeZa.SpeechExec.UICommon.UIHelper;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// A settings page's check box governs the controls it names through the ControlAccessHelper of the panel
    /// that shows the page (SettingsPanel.setSettIDsToControls hands its helper to WatchCheckRelatedControls).
    /// </summary>
    public class SettingsPageRelationTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void UncheckingTheSpeechServiceBoxDisablesTheControlsItGovernsAndCheckingEnablesThem()
        {
            using (var form = new Form())
            using (var page = new EnterpriseSpeechServiceSettingsPage(null))
            using (var controlAccessHelper = new ControlAccessHelper())
            {
                form.Controls.Add(page);
                // Showing the form creates the window handles before the controls are used.
                form.Show();
                var enableService = Find<CheckBox>(page, "chkEntEnableSpeechService");
                // The box is checked before watching starts, so the governed controls start out
                // enabled.
                enableService.Checked = true;
                page.WatchCheckRelatedControls(controlAccessHelper);
                Control[] governed = { Find<Control>(page, "txtEntSpeechServiceServiceAddress"), Find<Control>(page, "grpEntSpeechServiceTSSettings"), Find<Control>(page, "grpEntSpeechServiceSRSettings") };
                Assert.All(governed, control => Assert.True(control.Enabled));

                // Changing the box alone, with no other call, switches the governed controls.
                enableService.Checked = false;
                Assert.All(governed, control => Assert.False(control.Enabled));

                enableService.Checked = true;
                Assert.All(governed, control => Assert.True(control.Enabled));
            }
        }
    }
}
