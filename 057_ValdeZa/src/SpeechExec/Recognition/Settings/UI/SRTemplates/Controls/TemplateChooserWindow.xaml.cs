using System; 

namespace SpeechExec.Recognition.Settings.UI.SRTemplates.Controls
{
    /// <summary>
    /// Prepares Custom delegate that takes int and outs int and bool.
    /// </summary>
    /// <param name="index">Input param that is sent to caller.</param>
    /// <param name="line">Out param that will hold line number of Input param</param>
    /// <param name="col">Ref param that will hold Column number if return value is True, can hold value when return value is True.</param>
    /// <returns>True, if it returns value of line and col.  False, when it returns only line value.  </returns>
    public delegate bool BookmarkPositionDelegate(int index, out int line, ref int col);
    /// <summary>
    /// Generic delegate returning two results through out parameters; it shares its name with
    /// System.Action, so it hides it here.
    /// </summary>
    public delegate void Action<R, T, F>(R r, out T t, out F f);
}
