using System;
using System.Collections;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    /// <summary>
    /// Base of the typed collections of this library (UltraGridColumnCollection,
    /// AdminDefaultableControlContCollection): they keep their items in List.
    /// </summary>
    [Serializable]
    public abstract class CollectionWithEvents : CollectionBase
    {
    }
}
