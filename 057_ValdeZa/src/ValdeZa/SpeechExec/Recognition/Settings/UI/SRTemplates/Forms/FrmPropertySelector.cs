using System;
using System.Collections.Generic;
using System.Linq;
using ValdeZa.SpeechExec.Recognition.Helpers;
using ValdeZa.SpeechExec.Recognition.Settings.UI.Resources;
using ValdeZa.SpeechExec.Recognition.Settings.UI.SRTemplates.Forms;
using SpeechExec.Core.UI.WinForms.Forms;
using SpeechExec.Core.UI.WinForms.Styling;
using System.Windows.Forms;
using SpeechExec.Core.UI.Wpf.Wpf.Helpers;
using Infragistics.Win.Misc;
namespace ValdeZa.SpeechExec.Recognition.Settings.UI.SRTemplates.Forms
{
    public partial class FrmPropertySelector : FrmCoreBase
    {
        public FrmPropertySelector()
            : base()
        {
            Trace.LogEnter("FrmPropertySelector", "FrmPropertySelector");

            // This call is required by the designer.
            InitializeComponent();

            // Add your own initialization after the InitializeComponent() call.
            BackColor = StyleConstants.DefaultWindowBackgroundColor;
            lbxProperties.ForeColor = StyleConstants.DefaultForeColor;

            Text = UIStrings.TEXT_SPEECHEXEC_INSERT_PROPERTY_PLACEHOLDER;

            // Initialize the list of properties to display in the form.
            // Set the display/value members based on the keypair.
            lbxProperties.DataSource = TemplateManager.I.TemplatePropertyList.ToList();
        }

        /// <summary>
        /// Key of the selected entry, which the designer binds as ValueMember. Returns null when
        /// nothing is selected, so callers must handle null even after OK.
        /// </summary>
        public string SelectedPropertyId
        {
            get
            {
                if (lbxProperties.SelectedItem == null)
                    return null;

                // This cast holds only while DataSource is filled with KeyValuePair<string,
                // string> entries; any other item type throws here.
                return ((KeyValuePair<string, string>)lbxProperties.SelectedItem).Key; // Value Member of the KeyValuePair
            }
        }

        /// <summary>
        /// Double-click accepts the current selection the same way the OK button does.
        /// </summary>
        private void lbxProperties_DoubleClick(object sender, EventArgs e)
        {
            Trace.LogEnter("FrmPropertySelector", "lbxProperties_DoubleClick");
            // Set the DialogResult to OK automatically. Closing of the form
            // is done by the control's DialogResult property anyway.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
