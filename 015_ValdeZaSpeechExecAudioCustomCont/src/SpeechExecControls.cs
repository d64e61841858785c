/*
 * Shared enums and delegate types for the audio controls: background and orientation modes, plus
 * callback signatures for instruction indication, position and selection.
 */
using System.Windows.Forms;


namespace ValdeZa.SpeechExec.AudioCustomControls
{
    public enum enBackgroundMode { Transparent = 1, SpecifiedColor, SystemColor }

    public enum enOrientation { Vertical = 0, Horizontal = 1 }

    public delegate void SpokenInstructionIndicationDelegate(int iIndex, bool bStart);

    public delegate void PositionDelegate(long lNewPosition);

    public delegate void SelectionDelegate(long lStartPos, long lEndPos);
    

}
