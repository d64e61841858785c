/*
 * Progress reporting contract: the caller starts with Begin, optionally with a range, moves the
 * value with StepTo, StepToMax or Increment, checks IsAborting, and finishes with End.
 */
using ValdeZa.SpeechExec.Core.Interfaces;

namespace ValdeZa.SpeechExec.Common.Interfaces
{
    public interface IProgressCallback
    {
        void Begin();
        void Begin(int minimum, int maximum);
        void SetRange(int minimum, int maximum);
        void SetProgressLabel(string progressLabel);
        void StepTo(int val);
        void StepToMax();
        void Increment(int val);
        int ProgressValue { get; }        
        bool IsAborting { get; }        
        void End();
    }
}
