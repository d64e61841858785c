 /*
  * Pairs a SystemVariable with a trimmed, lowercased copy of its value, computed once when the
  * pair is built.
  */
 #region Using Directives

using ValdeZa.SpeechExec.Common.IDs;

#endregion

namespace ValdeZa.SpeechExec.UICommon.Forms
{
  internal class SystemVariableWithLowerCaseValue
  {
    internal SystemVariable SysVar { get; set; }
    internal string ValueAsLowercase { get; set; }

    internal SystemVariableWithLowerCaseValue(SystemVariable origSysVal)
    {
      Trace.LogEnter(nameof(SystemVariableWithLowerCaseValue),  nameof(SystemVariableWithLowerCaseValue));
      SysVar = origSysVal;
      // Value must not be null. " Foo " becomes "foo", using current-culture lowercasing; later
      // changes to SysVar do not update this copy.
      ValueAsLowercase = origSysVal.Value.ToLower().Trim();
    }
  }
}
