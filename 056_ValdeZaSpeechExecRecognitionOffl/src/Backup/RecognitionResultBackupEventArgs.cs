/*
 * Carries the paths and per-file operations of a recognition result's audio, idx and document
 * files, plus its post-processing stage, as event data. The parameterless CreateLogInfo() joins
 * all of these into one log line by calling the per-item overload for each file.
 */
using System;

namespace ValdeZa.SpeechExec.Recognition.Offline.Backup
{
    public class RecognitionResultBackupEventArgs : EventArgs
    {
        public ResultFilePathWithOperation AudioFile { get; set; }

        public ResultFilePathWithOperation IdxFile { get; set; }

        public ResultFilePathWithOperation ResultDocumentFile { get; set; }

        public RecognitionPostProcessingStage RecognitionPostProcessingStage { get; set; }

        public virtual string CreateLogInfo()
        {
            return $"AudioFile : {CreateLogInfo(this.AudioFile)} " +
                $"IdxFile : {CreateLogInfo(this.IdxFile)} " +
                $"ResultDocumentFile : {CreateLogInfo(this.ResultDocumentFile)} " +
                $"RecognitionPostProcessingStage : {this.RecognitionPostProcessingStage}";
        }

        /// <summary>
        /// Null-conditional access makes a missing entry log as an empty path and operation instead
        /// of throwing, so partially filled event args can still be logged.
        /// </summary>
        protected virtual string CreateLogInfo(ResultFilePathWithOperation item)
        {
            return $"item.Path : {item?.Path} " +
                $"item.Operation : {item?.Operation}";
        }
    }

    public class ResultFilePathWithOperation
    {
        public string Path { get; set; }
        public ResultFileOperationType Operation { get; set; }
    }
}
