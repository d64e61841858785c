/*
 * Declares the control's event methods as an IDispatch-only COM interface, so late-bound clients
 * can receive them. The UI control, state, level and stereo level methods share their parameter
 * lists with UIControlDelegate, StateDelegate, LevelDelegate and StereoLevelDelegate.
 */
using System;
using System.Runtime.InteropServices;

namespace ValdeZa.SpeechExec
{
    [Guid("F1EA2220-9C21-42d7-8D30-C61C964976A2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DDictationEvents
    {
        void UIControlEvent(enUIControlEvent eventType);
        void DeviceControlEvent(enAudioControlDeviceEvent eventType, enAudioControlDevice deviceControl);
        void ErrorEvent(enError Error);
        void HideEvent();
        void CloseEvent();
        void FileLengthEvent(Int32 Length);
        void FilePositionEvent(Int32 Position);
        void StateEvent(enAudioState State);
        void LevelEvent(Int32 Level);
        void StereoLevelEvent(Int32 Left, Int32 Right);
    }
}
