/*
 * Declares the dual COM interface for a special-instruction recording. It mirrors the file,
 * transport and state members of ISpeechExecDictation: new, open, save, close and delete, record,
 * play and stop, plus its own length, position and enAudioState.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [Guid("F1EA2201-9C21-42d7-8D30-C61C964976A2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISpecialInstruction
    {
        string FileName { get; set; }
        bool FileModified { get; }
        Int32 FileLength { get; }
        Int32 FilePosition { get; set; }
        void New(String sFileName);
        void Open(String sFileName);
        void Save();
        void Close();
        void Delete();
        void Record();
        void Play();
        void PlayFromTo(Int32 From, Int32 To);
        void Stop();
        enAudioState State { get; }
    }
}
