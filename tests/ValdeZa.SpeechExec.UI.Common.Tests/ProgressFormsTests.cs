/*
 * Runs the progress dialogs' ShowDialogWithBackgroundTask, which shows a modal dialog while the
 * given job runs on another thread and returns the dialog result once the dialog closes. The tests
 * check when each dialog closes by itself: on a successful end, after a job that throws, or after
 * a step that failed. WinForms timers fire on the UI thread while the modal dialog runs; they act
 * for the user, or end a dialog that stays open so that the assertion fails instead of hanging.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Core.Interfaces;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using Xunit;

namespace ValdeZa.SpeechExec.UI.Common.Tests
{
    /// <summary>
    /// The progress dialogs run a job on a worker thread and close or stay open as the job ends.
    /// </summary>
    public class ProgressFormsTests
    {
        [Fact]
        public void TheTransparentProgressRunsTheJobAndClosesWhenItEnds()
        {
            using (Form parent = new Form { Text = "Export" })
            using (TransparentProgress progress = new TransparentProgress())
            {
                int workerThread = 0;
                // The job runs on a worker thread and reports its range and position from there;
                // the last argument, the exception handler, is left null.
                DialogResult result = progress.ShowDialogWithBackgroundTask(parent, () =>
                {
                    workerThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    progress.SetRange(0, 10);
                    progress.StepTo(7);
                }, null);

                Assert.Equal(DialogResult.OK, result);
                Assert.NotEqual(System.Threading.Thread.CurrentThread.ManagedThreadId, workerThread);
                Assert.Equal(7, progress.ProgressValue);
                // The dialog takes its title from the parent form.
                Assert.Equal("Export", progress.Text);
            }
        }

        [Fact]
        public void TheTransparentProgressClosesWhenTheJobFailsAndTheHandlerDoesNotHandleIt()
        {
            using (Form parent = new Form())
            using (TransparentProgress progress = new TransparentProgress())
            {
                // should the dialog stay open, a logoff closes it after a while
                var timer = new Timer { Interval = 3000 };
                // Called through reflection, WndProc gets the logoff message so the dialog accepts
                // closing; the Abort result then makes the assertion on OK fail.
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    typeof(TransparentProgress).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(progress, new object[] { Message.Create(progress.Handle, 0x11, IntPtr.Zero, IntPtr.Zero) });
                    progress.DialogResult = DialogResult.Abort;
                };
                timer.Start();
                // The handler returns false, so the exception stays unhandled, and the dialog
                // still closes with OK.
                DialogResult result = progress.ShowDialogWithBackgroundTask(parent, () => { throw new InvalidOperationException("The disk is full"); }, exc => false);
                timer.Stop();
                Assert.Equal(DialogResult.OK, result);
            }
        }

        [Fact]
        public void TheStepProgressClosesByItselfOnlyWhenNoStepFailed()
        {
            using (Form parent = new Form())
            using (StepProgress progress = new StepProgress { CloseDialogIfSucceeded = true })
            {
                // With CloseDialogIfSucceeded set and only a successful step, the dialog closes
                // without any user action.
                DialogResult result = progress.ShowDialogWithBackgroundTask(parent, (IStepProgressCallback callback) =>
                {
                    IStepProgress step = callback.AddNewStep("Creating users", "Users created");
                    step.SetProgress(100);
                    step.SetState(StepState.Success);
                }, progress, null);
                Assert.Equal(DialogResult.OK, result);
            }

            using (Form parent = new Form())
            using (StepProgress progress = new StepProgress { CloseDialogIfSucceeded = true })
            {
                // the user closes the dialog; until the job has ended the dialog refuses, so the close is repeated
                bool closedByUser = false;
                var timer = new Timer { Interval = 300 };
                // The timer is never stopped inside the tick, so Close runs every 300 ms until the
                // dialog accepts it after the job has ended.
                timer.Tick += (s, e) => { closedByUser = true; progress.Close(); };
                timer.Start();
                progress.ShowDialogWithBackgroundTask(parent, (IStepProgressCallback callback) =>
                {
                    using (IStepProgress step = callback.AddNewStep("Creating groups"))
                    {
                        // Disposing the step after SetError ends it as failed, and a failed step
                        // keeps the dialog open even though CloseDialogIfSucceeded is set.
                        step.SetError("The domain is not reachable");
                    }
                }, progress, null);
                timer.Stop();
                // a failed step keeps the dialog open, with its error on the step's row
                Assert.True(closedByUser);
            }
        }

        [Fact]
        public void AfterTheJobHasEndedAnAltF4LeavesTheCloseButtonClosingTheDialog()
        {
            using (Form parent = new Form())
            using (StepProgress progress = new StepProgress())
            {
                var button = (Button)progress.Controls.Find("btnCancel", true)[0];
                MethodInfo wndProc = typeof(StepProgress).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                Action<int, int> send = (msg, wParam) => wndProc.Invoke(progress, new object[] { Message.Create(progress.Handle, msg, (IntPtr)wParam, IntPtr.Zero) });
                int clicks = 0;
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The button text changes to Close only when the job has ended, so nothing is
                    // sent before that.
                    if (clicks == 0 && button.Text != CommonStrings.CLOSE)
                        return;
                    // The first tick after the job ends sends the close command and then clicks
                    // the button, which must still close the dialog with OK. Any later tick means
                    // the dialog stayed open, so it is closed with Abort and the test fails.
                    if (clicks++ == 0)
                    {
                        send(0x112, 0xF060); // WM_SYSCOMMAND SC_CLOSE: Alt+F4 or the system menu's Close
                        button.PerformClick();
                        return;
                    }
                    // the dialog is still open: a logoff lets it close
                    send(0x11, 0);
                    progress.DialogResult = DialogResult.Abort;
                };
                timer.Start();
                DialogResult result = progress.ShowDialogWithBackgroundTask(parent, (IStepProgressCallback callback) =>
                {
                    using (IStepProgress step = callback.AddNewStep("Creating users"))
                    {
                        step.SetState(StepState.Success);
                    }
                }, progress, null);
                timer.Stop();
                Assert.Equal(DialogResult.OK, result);
            }
        }
    }
}
