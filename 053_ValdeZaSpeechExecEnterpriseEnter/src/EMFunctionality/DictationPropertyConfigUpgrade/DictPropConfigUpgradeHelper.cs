/*
 * Upgrades the dictation property configuration file, either directly or behind a modal progress
 * window. UpgradeDictPropConfigWithProgress runs UpgradeDictPropConfig on a task while a marquee
 * progress dialog blocks the caller, and shows any failure on the UI thread. UpgradeDictPropConfig
 * checks the configured path and passes it with the current SpeechExec culture name to
 * DictationPropertyConfigUpdater.Update. It then logs the property and enum IDs the updater
 * reports as added.
 */
using ValdeZa.SpeechExec.Common.Resources;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core;
using ValdeZa.SpeechExec.DictController;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Helpers;
using ValdeZa.SpeechExec.Enterprise.EMCommon.Manager;
using ValdeZa.SpeechExec.Enterprise.EnterpriseManager.Properties;
using ValdeZa.SpeechExec.UICommon.Forms.ProgressForms;
using ValdeZa.SpeechExec.Worklist.Forms;
using SpeechExec.Core.UI.WinForms.Forms;
using System;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Windows.Forms;

using static ValdeZa.SpeechExec.Common.Utility.DirectoryHelper;

namespace ValdeZa.SpeechExec.Enterprise.EnterpriseManager.EMFunctionality.DictationPropertyConfigUpgrade
{
    /// <summary>
    /// Helper class for upgrade of the dictationpropertyconfig.json
    /// </summary>
    public class DictPropConfigUpgradeHelper
    {
        /// <summary>
        /// Upgrade dictationpropertyconfig.json with progress window, the actual work is done in UpgradeDictPropConfig
        /// </summary>
        /// <param name="parent">Parent form</param>
        public static void UpgradeDictPropConfigWithProgress(Form parent)
        {
            Trace.LogEnter(nameof(DictPropConfigUpgradeHelper), nameof(UpgradeDictPropConfigWithProgress));

            var progress = new FrmProgressWindow();
            progress.Text = EMStrings.MESSAGE_CAPTION;
            progress.ProgressBarStyle = ProgressBarStyle.Marquee;
            // The task has no cancellation, so the cancel button is disabled.
            progress.CancelButtonEnabled = false;
            progress.StartPosition = FormStartPosition.CenterParent;
            var task = new Task(() =>
            {
                progress.SetProgressLabel(EMStrings.TEXT_UPGRADING_DICT_PROP_CONFIG);
                try
                {
                    // End sits in finally so the progress window is ended even when the upgrade
                    // throws.
                    progress.Begin();
                    UpgradeDictPropConfig();
                }
                finally
                {
                    progress.End();
                }
            });

            // FromCurrentSynchronizationContext captures the caller's context, so the error is
            // shown on the UI thread; it throws InvalidOperationException when called where no
            // synchronization context is set.
            task.ContinueWith(t2 =>
            {
                if (t2.IsFaulted)
                {
                    // Returning true marks every inner exception handled, so each is shown and
                    // none is rethrown.
                    t2.Exception.Handle(ex =>
                    {
                        ErrorHelper.ShowAndLogErrorMessage(parent, ex);
                        return true; // Exception handled
                    });
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Started before ShowDialog because ShowDialog blocks the caller until the dialog
            // closes.
            task.Start();
            progress.ShowDialog(parent);
        }

        /// <summary>
        /// Upgrade dictationpropertyconfig.json (actual implementation - consider to run it inside a progress window)
        /// </summary>
        public static void UpgradeDictPropConfig()
        {
            Trace.LogEnter(nameof(DictPropConfigUpgradeHelper), nameof(UpgradeDictPropConfig));

            var configPath = ConfigurationManager.Instance.PropertyConfigPath;

            // A missing file is only logged and the method returns normally, so the progress
            // wrapper shows no error.
            if (!CommonFastFileExists(configPath, Common.Enums.FileExistsCheckMethod.FileExists))
            {
                Trace.LogError("Dictation property configuration file does not exist: " + configPath);
                return;
            }

            // These instances are replaced by the out arguments of Update.
            var hasDictationPropertyIDExtended = new StringCollection();
            var hasDictationPropertyEnumIDExtended = new StringCollection();

            var dictPropConfigUpgrader = new DictationPropertyConfigUpdater();
            dictPropConfigUpgrader.Update(
                configPath,
                CultureInfoManager.CurrentSpeechExecCultureInfo.Name,
                out hasDictationPropertyIDExtended,
                out hasDictationPropertyEnumIDExtended
                );

            // Skips null or empty collections and joins IDs with a trailing separator, e.g. A and
            // B give "A, B, ".
            void logIDsAsList(StringCollection ids, string paramName)
            {
                if (ids?.Count > 0)
                {
                    var idStrings = "";
                    foreach (var newID in ids)
                    {
                        idStrings = idStrings + newID + ", ";
                    }
                    Trace.LogError("The following " + paramName + " have been added to the dictation property configuration: " + idStrings);
                }
            };

            logIDsAsList(hasDictationPropertyIDExtended, "property IDs");
            logIDsAsList(hasDictationPropertyEnumIDExtended, "enum IDs");

        }

    }
}
