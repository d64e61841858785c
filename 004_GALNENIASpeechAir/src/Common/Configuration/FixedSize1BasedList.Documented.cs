/*
 * Read-only 1-based list of fixed defaults. It builds the validated base list without a setting
 * and hides the indexer. Reads go through the base's 1-based lookup, and every write is refused.
 */
using NLog;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using System;


namespace GALNENIA.SpeechAir.Common.Configuration
{
    /// <summary>
    /// <note>
    /// ** ALWAYS ** code following raw pattern for all thin layers
    /// </note>
    /// </summary>
    /// 
    /// <remarks>
    /// API involving sockets or threading
    /// None
    /// </remarks>
    /// 
    internal class FixedSize1BasedList<T> : FixedSize1BasedValidatedList<T>
    {
        static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();

        public T this[int index]
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "indexer", index);
                    // base[index] is the 1-based indexer, so with defaults (a, b) index 1 returns
                    // a and index 0 throws.
                    return base[index];
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }

            set
            {
                SDKLog.Enter(logger, "indexer", index, value);

                // Thrown after the attempted write is logged. Hiding only applies to calls made
                // through this type.
                var e = new NotSupportedException();
                SDKLog.Exception(logger, e);
                throw e;
            }
        }

        public FixedSize1BasedList(params T[] defaults)
            : base(null, defaults)
        {
        }
    }
}
