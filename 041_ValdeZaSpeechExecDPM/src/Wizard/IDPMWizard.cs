/*
 * Delegate signatures for wizard notifications, each receiving the WizardControl involved.
 * Cancelled, Finished, MoveBack and MoveNext also take a CancelEventArgs, whose Cancel flag a
 * handler can set. The move and page-change signatures also name the WizardTabPage concerned.
 */
namespace ValdeZa.SpeechExec.DPM.Wizard
{
    #region Handle Events

    public delegate void Handle_Cancelled(WizardControl pWizardControl, System.ComponentModel.CancelEventArgs e);
    public delegate void Handle_Finished(WizardControl pWizardControl, System.ComponentModel.CancelEventArgs e);
    public delegate void Handle_Initialize(WizardControl pWizardControl);
    public delegate void Handle_MoveBack(WizardControl pWizardControl, WizardTabPage pWizardTab, System.ComponentModel.CancelEventArgs e);
    public delegate void Handle_MoveNext(WizardControl pWizardControl, WizardTabPage pWizardTab, System.ComponentModel.CancelEventArgs e);
    public delegate void Handle_PageChanged(WizardControl pWizardControl, WizardTabPage pWizardTab);
    #endregion
}
