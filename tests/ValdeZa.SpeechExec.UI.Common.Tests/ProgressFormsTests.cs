using System;
using System.Windows.Forms;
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
                DialogResult result = progress.ShowDialogWithBackgroundTask(parent, () =>
                {
                    workerThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    progress.SetRange(0, 10);
                    progress.StepTo(7);
                }, null);

                Assert.Equal(DialogResult.OK, result);
                Assert.NotEqual(System.Threading.Thread.CurrentThread.ManagedThreadId, workerThread);
                Assert.Equal(7, progress.ProgressValue);
                Assert.Equal("Export", progress.Text);
            }
        }

        [Fact]
        public void TheStepProgressClosesByItselfOnlyWhenNoStepFailed()
        {
            using (Form parent = new Form())
            using (StepProgress progress = new StepProgress { CloseDialogIfSucceeded = true })
            {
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
                timer.Tick += (s, e) => { closedByUser = true; progress.Close(); };
                timer.Start();
                progress.ShowDialogWithBackgroundTask(parent, (IStepProgressCallback callback) =>
                {
                    using (IStepProgress step = callback.AddNewStep("Creating groups"))
                    {
                        step.SetError("The domain is not reachable");
                    }
                }, progress, null);
                timer.Stop();
                // a failed step keeps the dialog open, with its error on the step's row
                Assert.True(closedByUser);
            }
        }
    }
}
