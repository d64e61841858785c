/*
 * Adapts the progress and cancellation interfaces to two events: StepTo raises ConversionProgress
 * and End raises ConversionFinished. A progress handler can set its ref flag to request
 * cancellation, which the cancellation members then report. The other progress calls only log,
 * except the parameterless Begin and SetRange, which throw NotSupportedException.
 */
namespace ValdeZa.SpeechExec.Common.Utility
{
    using ValdeZa.SpeechExec.Core.Interfaces;
    using System;

    public class ConversionProgressCallback : IProgressCallback, ICancelableCallback
    {
        /// <summary>
        /// Shared cancel flag: written by the IsAborting setter and, by reference, by
        /// ConversionProgress handlers; read by both ICancelableCallback members.
        /// </summary>
        private bool _isAborting = false; // letting the creator of the callback to cancel / abort the callback

        public delegate void ConversionProgressDelegate(int progress, ref bool isCancel);

        public event EventHandler ConversionFinished;

        public event ConversionProgressDelegate ConversionProgress;

        public void Begin(int minimum, int maximum)
        {
            Trace.LogEnter("ConversionProgressCallback", "Begin", "{0}, {1}", minimum, maximum);
        }

        //To satisfy old interface
        public void Begin()
        {
            Trace.LogEnter("ConversionProgressCallback", "Begin");
            throw new NotSupportedException();
        }

        public void SetRange(int minimum, int maximum)
        {
            Trace.LogEnter("ConversionProgressCallback", "SetRange", "{0}, {1}", minimum, maximum);
            throw new NotSupportedException();
        }

        public void SetProgressLabel(string progressLabel)
        {
            Trace.LogEnter("ConversionProgressCallback", "SetProgressLabel", "{0}", progressLabel);
        }

        public void StepToMax()
        {
            Trace.LogEnter("ConversionProgressCallback", "StepToMax");
        }

        public void Increment(int val)
        {
            Trace.LogEnter("ConversionProgressCallback", "Increment", "{0}", val);
        }

        /// <summary>
        /// No progress is tracked here; callers always read -1.
        /// </summary>
        public int ProgressValue { get { return -1; } }

        public bool IsAborting
        {
            get
            {
                return _isAborting;
            }
            set
            {
                _isAborting = value;
            }
        }

        /// <summary>
        /// Passes the field itself by ref, so a handler that sets isCancel to true aborts this
        /// callback directly; with several handlers, each sees the value left by the previous one.
        /// Nothing happens if no handler is attached.
        /// </summary>
        public void StepTo(int val)
        {
            Trace.LogEnter("ConversionProgressCallback", "StepTo", "{0}", val);
            //kick of progress event
            ConversionProgress?.Invoke(val, ref _isAborting);
        }

        public void End()
        {
            Trace.LogEnter("ConversionProgressCallback", "End");
            //Signal completion
            ConversionFinished?.Invoke(this, EventArgs.Empty);
        }

        bool ICancelableCallback.IsCancellationRequested => IsAborting;

        void ICancelableCallback.ThrowIfCancellationRequested()
        {
            Trace.LogEnter("ConversionProgressCallback", "ThrowIfCancellationRequested");
            // Throws once the flag is set, whether by a handler during StepTo or through the
            // IsAborting setter.
            if (IsAborting)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
