using ValdeZa.SpeechExec.Core;
using SpeechExec.Recognition.Common.Functionality.SpeechMagic;
using SpeechExec.Recognition.SpeechMagic.LocalCache;

namespace ValdeZa.SpeechExec.Worklist.SR.SpeechMagic.Functionality
{
    /// <summary>
    /// This functionality gets all ConTexts, which are prepared for a distribution
    /// in a given Context-Language-LocalCache path.
    /// </summary>
    internal class GetAvailableContexts : SpeechMagicFunctionalityBase<GetAvailableContextsArgs>
    {
        #region Methods

        /// <summary>
        /// Gets all ConTexts, which are prepared for a distribution in
        /// a given Context-Language-LocalCache path.
        /// </summary>
        /// <param name="args">The GetAvailableContexts instruction arguments.</param>
        public override void Execute(GetAvailableContextsArgs args)
        {
            Trace.LogEnter(nameof(GetAvailableContexts), nameof(Execute), "{0}", args);

            // Failures do not propagate. The caller sees ErrorMessage set and AvailableContexts
            // left unassigned.
            try
            {
               args.AvailableContexts = ObjectFactory.GetInstance<LocalCacheManager>().GetAvailableContexts();
            }
            catch (System.Exception ex)
            {
               Trace.LogError("Exception occured while retrieving all SpeechMagic ConText from local cache folder.", ex);
               args.ErrorMessage = ex.Message;
            }
        }

        #endregion
    }
}
