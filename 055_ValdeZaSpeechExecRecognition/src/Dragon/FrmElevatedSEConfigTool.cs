/*
 * Runs the configuration tool elevated behind a borderless, maximized form that stays off the
 * taskbar and paints fully transparent, because its back color equals its transparency key. The
 * form raises SecondPaint once, after its second paint has happened. UpdateSettings reads
 * AssemblyPath and XmlData, so both must be set before it runs. It stores the tool's result in Ret
 * and then closes the form.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Core.Threading.Exceptions;

using ValdeZa.SpeechExec.Recognition.Helpers;

using ValdeZa.SpeechExec.Common;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    internal class FrmElevatedSEConfigTool : Form
    {
        /// <summary>
        /// Holds the value returned by StartElevated, or a ConfigUtilityReturnValue code when the
        /// launch throws; it is set before the form closes.
        /// </summary>
        public int Ret;
        public string AssemblyPath;
        public string XmlData;
        /// <summary>
        /// This flag and the next make sure SecondPaint is raised only once per form instance.
        /// </summary>
        private bool m_firstPaintOccured;
        private bool m_secondPaintEventHappened;

        public event EventHandler SecondPaint;

        public FrmElevatedSEConfigTool()
        {
            Trace.LogEnter("FrmElevatedSEConfigTool", "FrmElevatedSEConfigTool");
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            // Since BackColor matches TransparencyKey, everything painted in the back color shows
            // through.
            TransparencyKey = System.Drawing.Color.Red;
            BackColor = System.Drawing.Color.Red;
            WindowState = FormWindowState.Maximized;
        }

        private void CloseMySelf()
        {
            Trace.LogEnter("FrmElevatedSEConfigTool", "CloseMySelf");
            // Close has to run on the form's thread, so a call from another thread is passed back
            // through Invoke.
            if(InvokeRequired)
            {
                Invoke(new ValdeZa.SpeechExec.Common.EventHandling.VoidDelegate(CloseMySelf));
                return;
            }
            Close();
        }

        public void UpdateSettings()
        {
            Trace.LogEnter("FrmElevatedSEConfigTool", "UpdateSettings");
            try
            {
                // Arguments are the verb, XmlData and the first two letters of the UI culture
                // name, so "de-DE" gives "de". The tool's folder is the folder of AssemblyPath.
                Ret = ObjectFactory.GetInstance<ProcessHelper>(true).StartElevated("SpeechExecConfigurationTool.exe", Path.GetDirectoryName(AssemblyPath), string.Format("{0} {1} {2}", "ChangeRoamingSettings", XmlData, Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2)), int.MaxValue);
            }
            catch (UserCanceledElevationException)
            {
                // A cancelled elevation prompt gives UserCanceled (4). Any other failure gives Failure (500).
                Ret = (int)ConfigUtilityReturnValue.UserCanceled;
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                Ret = (int)ConfigUtilityReturnValue.Failure;
            }
            finally
            {
                // The form closes whether the tool succeeded, was cancelled or failed.
                CloseMySelf();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Trace.LogEnter("FrmElevatedSEConfigTool", "OnPaint");
            base.OnPaint(e);

            if (!m_secondPaintEventHappened)
            {
                if (!m_firstPaintOccured)
                {
                    m_firstPaintOccured = true;
                    // Refresh forces an immediate repaint, which re-enters OnPaint and takes the
                    // else branch.
                    Refresh();
                }
                else
                {
                    m_secondPaintEventHappened = true ;
                    OnSecondPaint();
                }
            }
        }

        private void OnSecondPaint()
        {
            Trace.LogEnter("FrmElevatedSEConfigTool", "OnSecondPaint");
            if (SecondPaint != null)
            {
                SecondPaint.Invoke(this, null);
            }
        }

        public string FormText
        {
            set { Text = value; }
        }
    }
}
