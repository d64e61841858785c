/*
 * Wraps List<T> as a fixed-length list with 1-based positions. The constructor fills it from
 * defaults, and the size-changing members are hidden by versions that throw NotSupportedException.
 * Before storing, the indexer setter checks the owning setting and validates the value by its
 * PropertyId. SetItem offers an unchecked internal write. Because the hiding members are declared
 * with new, calls made through a List<T> or IList<T> reference reach the base members, which are
 * 0-based and resizable.
 */
using NLog;
using GALNENIA.SpeechAir.Common.Configuration.Setting;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using System;
using System.Collections;
using System.Collections.Generic;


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
    internal class FixedSize1BasedValidatedList<T> : List<T>
    {
        static NLog.ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        /// <summary>
        /// Setting whose modification check and PropertyId guard writes. FixedSize1BasedList passes
        /// null here and blocks writes itself.
        /// </summary>
        SettingBase<IList<T>> _SettingBase;

        public new T this[int index]
        {
            get
            {

                try
                {
                    SDKLog.Enter(logger, "indexer", index);
                    // Valid positions are 1 to Count. Position 0 maps to base[-1], and the
                    // resulting ArgumentOutOfRangeException is logged and rethrown.
                    return base[index - 1];
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }

            set
            {
                try
                {
                    SDKLog.Enter(logger, "indexer", index, value);
                    // Both the modification check and validation run before the store, so a
                    // rejected value leaves the element unchanged.
                    _SettingBase.ThrowIfModificationIsNotEnabled();
                    ConfigurationSettingValidator.I.ValidateWithThrow(_SettingBase.PropertyId, value);
                    base[index - 1] = value;
                }
                catch (Exception e)
                {
                    SDKLog.Exception(logger, e);
                    throw;
                }
            }
        }

        public new void Add(T item)
        {
            var e = new NotSupportedException();
            SDKLog.Exception(logger, e);
            throw e;
        }

        public new void AddRange(IEnumerable<T> list)
        {
            var e = new NotSupportedException();
            SDKLog.Exception(logger, e);
            throw e;
        }

        public new void Insert(int index, T item)
        {
            var e = new NotSupportedException();
            SDKLog.Exception(logger, e);
            throw e;
        }

        public new bool Remove(T item)
        {
            var e = new NotSupportedException();
            SDKLog.Exception(logger, e);
            throw e;
        }

        public new void RemoveAt(int index)
        {
            var e = new NotSupportedException();
            SDKLog.Exception(logger, e);
            throw e;
        }

        public new int IndexOf(T item)
        {
            try
            {
                SDKLog.Enter(logger, "IndexOf", item);
                // Shifts the result to 1-based, so a missing item gives -1 + 1 = 0, and 0 means
                // not found.
                return base.IndexOf(item) + 1;
            }
            catch (Exception e)
            {
                SDKLog.Exception(logger, e);
                throw;
            }
        }


        public FixedSize1BasedValidatedList(SettingBase<IList<T>> settingBase, T[] defaults)
        {
            _SettingBase = settingBase;
            // The length is fixed here. With no defaults the list is empty and every index is out
            // of range.
            base.AddRange(defaults);
        }

        /// <summary>
        /// Interal access (DIRTY) API to modify the entry. Doesn't involve any validation done. Should be used for only internal purpose
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        internal void SetItem(int index, T item)
        {
            SDKLog.Enter(logger, "SetItem", "index = {0}, item = {1}", index, item);
            // Skips the modification check and validation. Out-of-range positions throw without
            // being logged here.
            base[index - 1] = item;
        }
    }
}
