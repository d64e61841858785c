/*
 * Starts a workflow service, fills the connect dialog's private address and port fields by
 * reflection, and calls its private OK handler directly without showing the dialog. The dialog
 * must close with OK and hold a router manager, a settings manager and a licensing object, which
 * reports no licence.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms;
using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.WorkflowServer.Tests;
using Xunit;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Tests
{
    /// <summary>
    /// The Workflow Manager client's connect dialog against a running Workflow Manager service (TCP port 24820).
    /// </summary>
    public class FrmConnectServerTests
    {
        [Fact]
        public void Connecting_over_tcp_reaches_the_three_interfaces_and_the_service_holds_no_licence()
        {
            // The service takes two ports; the dialog here uses the first, over TCP.
            using (var service = new WorkflowService(24820, 24821))
            using (var form = new FrmConnectServer())
            {
                service.Start();
                Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(form, "txtServerAddress").Text = "127.0.0.1";
                Field<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(form, "nudServerPort").Text = "24820";
                // The handler is private, so it is called by reflection and runs at once on this
                // thread.
                typeof(FrmConnectServer).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { form, EventArgs.Empty });

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.NotNull(Field<IRouterManager>(form, "m_manager"));
                Assert.NotNull(Field<ISettingsManager>(form, "m_settings"));
                Assert.False(Field<IWorkflowLicensing>(form, "m_licensing").IsLicenseAcquired);
            }
        }

        /// <summary>
        /// Reads a private instance field; a wrong name makes GetField return null and the call
        /// throws.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
