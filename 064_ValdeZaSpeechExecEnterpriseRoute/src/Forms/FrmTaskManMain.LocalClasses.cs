/*
 * Declares small helper types nested in FrmTaskManMain that carry state between its code and other
 * work. They hold the status of a license request, a checkbox paired with a group box, the input
 * of a task state change with its progress and finish events, and the values passed to those
 * events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Security.Principal;
using System.Xml.Serialization;


using ValdeZa.SpeechExec.Enterprise.RouterInterface;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.Internal;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Settings;
using ValdeZa.SpeechExec.UICommon.Forms.TemplateForms;
using CorpLib = ValdeZa.SpeechExec.Shared;
using ValdeZa.SpeechExec.UICommon.Forms;
using Infragistics.Win.UltraWinGrid;

using ValdeZa.SpeechExec.Common;
using ValdeZa.SpeechExec.Common.Utility;
using ERA = ValdeZa.SpeechExec.Enterprise.RouterAdmin;
using ERI = ValdeZa.SpeechExec.Enterprise.RouterInterface;
using Infragistics.Win.UltraWinTabControl;
using Microsoft.Win32;

namespace ValdeZa.SpeechExec.Enterprise.RouterAdmin.Forms
{
  public partial class FrmTaskManMain : ValdeZa.SpeechExec.UICommon.Forms.FrmBase
    {

    #region Local classes

    /// <summary>
    /// Holds the outcome of a license request: whether it finished, whether it succeeded, and the
    /// exception raised while it ran.
    /// </summary>
    private class LicenseRequestResult
    {
      internal bool IsRequestFinished;
      internal bool IsRequestSucceeded;
      /// <summary>
      /// Is UI ready to get updated from separated thread
      /// </summary>
      internal bool CanUIBeUpdated;

      internal Exception ExceptionDuringRequest;
    }

    /// <summary>
    /// Pairs a checkbox with a group box so the two are stored and passed as one object.
    /// </summary>
    private class CheckButtonGroupBoxPair
    {
      internal System.Windows.Forms.CheckBox m_chk;
      internal Infragistics.Win.Misc.UltraGroupBox m_grp;
      internal CheckButtonGroupBoxPair(System.Windows.Forms.CheckBox chk, Infragistics.Win.Misc.UltraGroupBox grp)
      {
          Trace.LogEnter("CheckButtonGroupBoxPair", "CheckButtonGroupBoxPair");
        m_chk = chk;
        m_grp = grp;
      }
    }

    /// <summary>
    /// Bundles the tasks to change, the target State and the progress form. Listeners subscribe to
    /// ProgressChanged and Finished, and the two On methods raise them.
    /// </summary>
    class TaskStateSetThreadParam
    {
        internal event Action<ProgressParams> ProgressChanged;

        internal event Action<ProgressParams> Finished;
      internal List<ITask> Tasks { get; set; }
      internal bool State { get; set; }

      internal FrmProgress ProgressForm { get; set; }

      internal void OnProgressChanged(ProgressParams param)
      {
          // Checks for subscribers first, because raising an event with no handler attached would
          // throw a NullReferenceException.
          if (ProgressChanged != null)
              ProgressChanged(param);
      }

      internal void OnFinished(ProgressParams param)
      {
          if (Finished != null)
              Finished(param);
      }
    }

    class ProgressParams
    {
      internal int ProgressValue { get; set; }
      internal FrmProgress ProgressForm { get; set; }
    }
    #endregion
  }
}
