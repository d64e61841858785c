/*
 * Sets Visible and Enabled on every named control below a WinForms root from rows of a DataSet's
 * first table, matched by control name. The public entry passes each direct child of the root to a
 * recursive setter, which applies that control's row and then descends into its children. The
 * root's own state is left unchanged. Rows are looked up with Rows.Find, so the table needs its
 * primary key on the name column, as the Dpm3Helper loaders set it.
 */
using System.Data;
using System.Windows.Forms;
using PIA.DpmCtrlLib;
using Infragistics.Win.Misc;

namespace ValdeZa.SpeechExec.DPM.Forms {
    public class DPMControlVisibilityLoader {
        public void LoadControlsStateForDPM3Devices(Control rootControl, DataSet Dpm3ControlsVisibility) {
            Trace.LogEnter("DPMControlVisibilityLoader", "LoadControlsStateForDPM3Devices");
            try {
                foreach (Control ctrl in this.getContainedControlsColl(rootControl)) {
                    this.SetControlsVisibilityForDPM3Devices(Dpm3ControlsVisibility.Tables[0].Rows, ctrl);
                }
            } catch (System.Exception exc) {
                Trace.LogError(exc);
                throw exc;
            }
        }
        private void SetControlsVisibilityForDPM3Devices(DataRowCollection rows, Control ctrl) {
            Trace.LogEnter("DPMControlVisibilityLoader", "SetControlsVisibilityForDPM3Devices");
            // An unnamed control ends the walk for its whole subtree, not just for itself.
            if (ctrl == null || string.IsNullOrEmpty(ctrl.Name)) return;
            try {
                var row = rows.Find(ctrl.Name);
                ctrl.Visible = bool.Parse(row["IsVisible"] as string);
                // These two controls take visibility from their row but keep their current Enabled
                // state.
                if (ctrl.Name != "checkLinkedKw9450" && ctrl.Name != "checkBoxLinkedKw") ctrl.Enabled = bool.Parse(row["IsEnabled"] as string);
            } catch (System.Exception exc) {
                throw new System.Exception($"The control '{ctrl.Name}' is not defined in the xml file!", exc);
            }
            foreach (Control childctrl in this.getContainedControlsColl(ctrl)) {
                this.SetControlsVisibilityForDPM3Devices(rows, childctrl);
            }
        }

        private Control.ControlCollection getContainedControlsColl(Control ctrl) {
            Trace.LogEnter("DPMControlVisibilityLoader", "getContainedControlsColl");
            Control.ControlCollection ctrlColl = null;

            // An UltraPanel's children sit in its client area, not in its own Controls collection.
            if (ctrl is UltraPanel) {
                ctrlColl = ((UltraPanel)ctrl).ClientArea.Controls;
            } else {
                ctrlColl = ctrl.Controls;
            }
            return ctrlColl;
        }
    }
}
