/*
 * Builds the wizard's page list from a table of control states, keeping only the pages whose row
 * marks them visible.
 */
using ValdeZa.SpeechExec.DPM.Enums;
using ValdeZa.SpeechExec.DPM.Properties;
using ValdeZa.SpeechExec.Core.UI.ViewModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System;
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.DPM.ViewModels
{	
	public class DpmWizardVM : WizardViewModelBase<DpmWizardPages>
	{
		/// <summary>
		/// Constructor of DpmWizardVM
		/// </summary>
		public DpmWizardVM(Dictionary<DpmWizardPages, string> dpmWizardPagesToTabPages, DataSet controlStates)
		{
			Trace.LogEnter(nameof(DpmWizardVM), nameof(DpmWizardVM));
            InitializeWizardPages(dpmWizardPagesToTabPages, controlStates);
        }

        /// <summary>
        /// Initialization of the Pages property
        /// </summary>
        protected override void InitializeWizardPages()
        {
			// This hook does no work here; the pages are set by the private overload called from
			// the constructor.
			Trace.LogEnter(nameof(DpmWizardVM), nameof(InitializeWizardPages));
        }

        private void InitializeWizardPages(Dictionary<DpmWizardPages, string> dpmWizardPagesToTabPages, DataSet controlStates)
        {
			Trace.LogEnter(nameof(DpmWizardVM), nameof(InitializeWizardPages));
			var wizardPages = new List<DpmWizardPages>();
            // Pages are tested in ascending order of their enum values and keep that order in
            // Pages.
            foreach (DpmWizardPages tabEnum in Enum.GetValues(typeof(DpmWizardPages)))
            {
                // Each page's tab name must be a primary key of the first table, and its IsVisible
                // field must be a string such as "True". A missing mapping, row or string makes
                // this throw.
                bool isVisible = bool.Parse(controlStates.Tables[0].Rows.Find(dpmWizardPagesToTabPages[tabEnum])["IsVisible"] as string);
                if (isVisible)
                {
                    wizardPages.Add(tabEnum);
                }
            }

            Pages = wizardPages.ToArray();
        }
    }
}
