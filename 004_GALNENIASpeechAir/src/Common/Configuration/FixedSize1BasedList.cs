/*
 * Read-only form of the 1-based fixed-size list. It is built from default values with no owning
 * setting, reads go through the base 1-based indexer, and writes through this indexer are refused.
 */
using NLog;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal class FixedSize1BasedList<T> : FixedSize1BasedValidatedList<T>
    {
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        public new T this[int index]
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "indexer", null, index);

                    return base[index];
                }
                catch (System.Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
            // Always logs and throws NotSupportedException; because this indexer hides rather than
            // overrides, a write through a base-typed reference reaches the base setter instead.
            set
            {
                SDKLog.Enter(logger, "indexer", null, index, value);
                var exception = new System.NotSupportedException();
                SDKLog.Exception(logger, exception);
                throw exception;
            }
        }

        public FixedSize1BasedList(params T[] defaults) : base(null, defaults) { }
    }
}
