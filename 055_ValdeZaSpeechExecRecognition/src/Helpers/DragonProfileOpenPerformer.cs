using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Core.Threading;
using ValdeZa.SpeechExec.Recognition.Dragon;
using ValdeZa.SpeechExec.Recognition.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DNSTools;


namespace ValdeZa.SpeechExec.Recognition.Helpers
{
    /// <summary>
    /// The version of Dragon Helper which performs profile opening in its own thread
    /// </summary>
    internal sealed partial class DragonProfileOpenPerformer
    {
        FrmBackgroundProfileOpen _dragonProfileOpeningForm;
        DgnEngineControlClass _dragonProfileOpeningEngine;
        string _dragonSpeaker = "";
        AsyncResult<Exception> _asyncRes;

        /// <summary>
        /// Gets/sets whether the profile opening crashed
        /// </summary>
        private bool ProfileOpeningCrashed { get; set; }

        /// <summary>
        /// Gets the exception occured during the profile opening in the new thread
        /// </summary>
        internal Exception ExceptionDuringProfileOpening { get; private set; }

        /// <summary>
        /// Does the profile opening
        /// </summary>
        /// <param name="threadParam">the async result to complete when the profile opening has finished</param>
        internal void DoProfileOpening(object threadParam)
        {
            // Only an AsyncResult<Exception> is accepted; any other argument leaves _asyncRes
            // null, and the waiting side is then never signalled.
            Trace.LogEnter("DragonProfileOpenHelper", "DoProfileOpening");
            _asyncRes = threadParam as AsyncResult<Exception>;

            // A hidden form gives this thread a message loop, so the engine events raised on it,
            // such as SpeakerChanged, get delivered.
            _dragonProfileOpeningForm = new FrmBackgroundProfileOpen();
            _dragonProfileOpeningForm.Load += DragonProfileOpeningForm_Load;
            _dragonProfileOpeningForm.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            _dragonProfileOpeningForm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // A 1x1 borderless window at 99999,99999, with no taskbar entry, keeps the form off
            // every visible screen.
            _dragonProfileOpeningForm.ClientSize = new System.Drawing.Size(1, 1);
            _dragonProfileOpeningForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _dragonProfileOpeningForm.Name = "FrmBackgroundRecognition";
            _dragonProfileOpeningForm.ShowInTaskbar = false;
            _dragonProfileOpeningForm.StartPosition = FormStartPosition.Manual;
            _dragonProfileOpeningForm.Location = new Point(99999, 99999);

            // This blocks until the form closes, which on success happens from the SpeakerChanged
            // handler.
            Application.Run(_dragonProfileOpeningForm);

            // Completion is signalled only after the message loop has ended. The exception is null
            // when opening succeeded, and false marks it as not completed synchronously.
            if (_asyncRes != null)
            {
                // mainthread waits on handle
                _asyncRes.SetAsCompleted(ExceptionDuringProfileOpening, false);
            }
        }


        #region GetDefaultSpeakerDirectory

        /// <summary>
        /// Returns the Dragon default speaker directory
        /// </summary>
        /// <param name="engine">the Dragon engine</param>
        /// <returns>the custom profile folder if configured, otherwise the engine's default speaker directory</returns>
        private string GetDefaultSpeakerDirectory(DgnEngineControlClass engine)
        {
            Trace.LogEnter("DragonProfileOpenHelper", "GetDefaultSpeakerDirectory");
            // The custom folder is used only when the options exist and the flag is set. Its path
            // is returned as configured, without checks.
            if (DragonWrapper.CustomProfileFolderPathOptions != null
                && DragonWrapper.CustomProfileFolderPathOptions.UseCustomDragonProfileFolderPath)
            {
                Trace.LogDebug("Using CustomProfileFolderPath.");
                return DragonWrapper.CustomProfileFolderPathOptions.CustomDragonProfileFolderPath;
            }

            Trace.LogDebug("Using engine.DefaultSpeakerDirectory.");
            return engine.DefaultSpeakerDirectory;
        }

        #endregion


        #region DragonProfileOpeningEngine_SpeakerChanged

        /// <summary>
        /// Occurs when Dragon engine has opened the profile
        /// </summary>
        private void DragonProfileOpeningEngine_SpeakerChanged()
        {
            Trace.LogEnter("DragonProfileOpenHelper", "DragonProfileOpeningEngine_SpeakerChanged");
            // The speaker must be read before the form closes, because the FormClosed handler
            // clears the engine field.
            _dragonSpeaker = _dragonProfileOpeningEngine.Speaker;
            CloseDragonProfileOpeningForm();
        }

        #endregion


        #region DragonProfileOpeningForm_FormClosed

        /// <summary>
        /// Occurs when the DragonProfileOpeningForm has closed
        /// We release the engine reference when the openingForm is gone.
        /// </summary>
        /// <param name="sender">the form</param>
        /// <param name="e">the event arguments</param>
        private void DragonProfileOpeningForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Trace.LogEnter("DragonProfileOpenHelper", "DragonProfileOpeningForm_FormClosed");

            try
            {
                // Unsubscribing stops this handler from running again for the same form. A failure
                // here is ignored so the engine field still gets cleared.
                _dragonProfileOpeningForm.FormClosed -= DragonProfileOpeningForm_FormClosed;
            }
            catch
            {
                
            }

            // Only the field is cleared. Afterwards the engine can no longer be reached through
            // this instance.
            if (_dragonProfileOpeningEngine != null)
            {
                try
                {
                    _dragonProfileOpeningEngine = null;
                }
                catch (Exception ex)
                {
                    Trace.LogError(ex);
                }
            }
            Trace.LogEnter("DragonProfileOpenPerformer", "DragonProfileOpeningForm_FormClosed vege");
        }

        #endregion


        #region GetLocalRoamingCachePath

        /// <summary>
        /// Returns the local cache path of a roaming path
        /// </summary>
        /// <param name="roamingPath">the roaming path</param>
        /// <returns>the local path or empty string on failure</returns>
        private string GetLocalRoamingCachePath(string roamingPath)
        {
            Trace.LogEnter("DragonProfileOpenHelper", "GetLocalRoamingCachePath");

            // Location is compared as given, so the roaming path gets a trailing backslash first.
            // A Location stored without one will not match.
            roamingPath = DirectoryHelper.addMissingBackslash(roamingPath);

            string localCacheRootPath = GetLocalRoamingCacheRootPath();

            // The first matching network directory wins. With root "C:\Cache" and DisplayName
            // "Net1" the result is "C:\Cache\Net1".
            foreach (DgnNetworkDirectory dgnNetworkDirectory in _dragonProfileOpeningEngine.RoamingUserNetworkDirectories)
            {
                if (StringHelper.compare(dgnNetworkDirectory.Location, roamingPath, true))
                {
                    return Path.Combine(localCacheRootPath, dgnNetworkDirectory.DisplayName);
                }
            }

            // Callers get an empty string, not null, when no directory matches or the list is
            // empty.
            return "";
        }

        #endregion


        #region GetLocalRoamingCacheRootPath

        /// <summary>
        /// Returns the local roaming cache root path
        /// </summary>
        /// <returns>the local cache root path</returns>
        private string GetLocalRoamingCacheRootPath()
        {
            Trace.LogEnter("DragonProfileOpenHelper", "GetDragonLocalCacheDirectory");
            // A missing or non-string option yields null here, which triggers the fallback below.
            string result = _dragonProfileOpeningEngine.get_RoamingUserOption(DgnRoamingUserOptionConstants.RoamingUserOption_LocalCachePath) as string;

            if (string.IsNullOrEmpty(result))
            {
                result = DragonWrapper.SeDragonLocalCacheDirectory;
            }

            // Forward slashes are normalised, so "C:/Cache/Dragon" becomes "C:\Cache\Dragon".
            return result.Replace('/', '\\');
        }

        #endregion
    }
}
