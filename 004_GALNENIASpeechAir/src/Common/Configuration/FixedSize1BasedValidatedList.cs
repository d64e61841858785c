/*
 * Exposes a List<T> as a 1-based, fixed-length list tied to one configuration setting, with
 * position 1 mapping to element 0. Its contents come from the constructor's defaults, and the
 * public add and remove members throw NotSupportedException. A public index write must first pass
 * the owning setting's modification check and then the validator for its PropertyId, while the
 * internal SetItem writes without either check.
 */
using NLog;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using System.Collections.Generic;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal class FixedSize1BasedValidatedList<T> : List<T>, IList<T>
    {
        private SettingBase<IList<T>> _SettingBase;
        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        public new T this[int index]
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "indexer", null, index);

                    // Index 1 reads element 0; index 0 becomes -1, so List<T> throws
                    // ArgumentOutOfRangeException, which is logged and rethrown.
                    return base[index - 1];
                }
                catch (System.Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
            set
            {
                try
                {
                    SDKLog.Enter(logger, "indexer", null, index, value);
                    // Both checks run before the write, so a rejected value leaves the element
                    // unchanged.
                    _SettingBase.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow(_SettingBase.PropertyId, value);
                    base[index - 1] = value;
                }
                catch (System.Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;

                }
            }
        }
        public new void Add(T item)
        {
            var exception = new System.NotSupportedException();
            SDKLog.Exception(logger, exception);
            throw exception;
        }
        public new void AddRange(IEnumerable<T> list)
        {
            var exception = new System.NotSupportedException();
            SDKLog.Exception(logger, exception);
            throw exception;
        }
        public new void Insert(int index, T item)
        {
            var exception = new System.NotSupportedException();
            SDKLog.Exception(logger, exception);
            throw exception;
        }
        public new bool Remove(T item)
        {
            var exception = new System.NotSupportedException();
            SDKLog.Exception(logger, exception);
            throw exception;
        }
        public new void RemoveAt(int index)
        {
            var exception = new System.NotSupportedException();
            SDKLog.Exception(logger, exception);
            throw exception;
        }
        public new int IndexOf(T item)
        {
            try
            {
                SDKLog.Enter(logger, "IndexOf", null, item);

                // Shifts to 1-based: a match at element 2 returns 3, and a missing item (-1 from
                // List<T>) returns 0.
                return base.IndexOf(item) + 1;
            }
            catch (System.Exception e)
            {
                SDKLog.Exception(logger, e);
                throw;
            }
        }
        public FixedSize1BasedValidatedList(SettingBase<IList<T>> settingBase, T[] defaults)
        {
            _SettingBase = settingBase;
            // The defaults fix the length; base.AddRange is used because this class's own AddRange
            // throws.
            base.AddRange(defaults);
        }

        /// <summary>
        /// Internal write path with the same 1-based mapping but no modification or validation
        /// check.
        /// </summary>
        internal void SetItem(int index, T item)
        {
            SDKLog.Enter(logger, "SetItem", "index = {0}, item = {1}", index, item);
            base[index - 1] = item;

        }
    }
}
