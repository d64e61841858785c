using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Tests;
using ValdeZa.SpeechExec.Shared.Exceptions;
using ValdeZa.SpeechExec.Worklist.Forms.Licensing;
using ValdeZa.SpeechExec.Worklist.Helpers;
using Xunit;

namespace ValdeZa.SpeechExec.Worklist.Tests
{
    /// <summary>
    /// The refusal of an invalid licence: the recorder's licence check (SpeechExecDictation.Initialize, after a granted
    /// request, when the installed licence library's hash doesn't match) throws ExInvalidLicense, and the start's catch
    /// in InternalMain hands it to ErrorHelper, which shows the invalid licence window instead of a message. Here no
    /// licence is granted and the recorder can't be made (its window is WPF), so the test begins at that catch. The
    /// window reads the icon of the program that runs (the entry assembly): it runs in a domain that started the
    /// worklist's Main, which stops under Mono at its first WPF type, as the README says.
    /// </summary>
    [Collection("Worklist")]
    public class InvalidLicenseTests
    {
        [Fact]
        public void AnInvalidLicenseIsShownInItsOwnWindow()
        {
            string exe = typeof(WorklistMainClass).Assembly.Location;
            AppDomain worklist = AppDomain.CreateDomain("worklist", null, new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(exe),
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile,
            });
            try
            {
                var stop = Assert.Throws<FileNotFoundException>(() => worklist.ExecuteAssembly(exe, new string[0]));
                Assert.Contains("PresentationFramework", stop.Message);
                worklist.DoCallBack(ShowInvalidLicense);
                Assert.Equal("Invalid license|The license is not valid.", worklist.GetData("window"));
            }
            finally
            {
                AppDomain.Unload(worklist);
            }
        }

        private static void ShowInvalidLicense()
        {
            // What the start has made when it asks for the licence: the worklist's instance (initializeInstance's first
            // step; the method itself takes a WPF window).
            typeof(WorklistMainClass).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new WorklistMainClass());
            new UiThread()
                .On<FrmInvalidLicense>(f =>
                {
                    AppDomain.CurrentDomain.SetData("window", f.Text + "|" + UiThread.Find<Label>(f, "label1").Text);
                    UiThread.Find<Button>(f, "btnOK").PerformClick();
                })
                .Run(() =>
                {
                    ErrorHelper.ShowErrorMessage(new ExInvalidLicense(CommonErrorStrings.SPX_E_INVALIDLICENSE));
                    Application.DoEvents(); // the closed window leaves the display before the domain goes
                });
        }
    }
}
