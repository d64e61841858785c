using System;
using ValdeZa.SpeechExec.Common.Enums;
using ValdeZa.SpeechExec.DictController;

namespace ValdeZa.SpeechExec.Recognition.Offline.Interfaces
{
    /// <summary>
    /// A watched dictation folder that reports the dictations arriving in it (ExternalRecognitionListSource), for the
    /// coordinator that adds them to the recognition queue.
    /// </summary>
    public interface IExternalRecognitionListSource
    {
        event Action<IDictationProperty> NewDictationArrived;

        /// <summary>Watches the folder (and as many subfolder levels as given); an empty path stops watching.</summary>
        void SetDictationSourcePath(string sourcePath, FileSystemWatcherSubfolderHierarchyLevelsEnum watchedSubfolderHierarchyLevels);

        string SourcePath { get; }
    }
}
