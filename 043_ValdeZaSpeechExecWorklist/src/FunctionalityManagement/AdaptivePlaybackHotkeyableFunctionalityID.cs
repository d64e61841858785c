/*
 * Defines the hotkey ID for adaptive playback: its seconds value becomes the base class's change
 * amount, and its functionality type is AdaptivePlayback.
 */
using ValdeZa.SpeechExec.Common.Constants;
using System;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    class AdaptivePlaybackHotkeyableFunctionalityID : AudioFeatureHotkeyableFunctionalityID
    {
        internal AdaptivePlaybackHotkeyableFunctionalityID(String idBase, int iAdaptivePBSeconds)
            : base(idBase, enFunctionalityType.AdaptivePlayback, iAdaptivePBSeconds)
        {
            setType(enFunctionalityType.AdaptivePlayback);
        }
    }
}
