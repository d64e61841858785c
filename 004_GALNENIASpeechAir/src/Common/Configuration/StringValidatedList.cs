/*
 * Keeps an ordered list of unique strings for one property id and applies rules on the way in. Add
 * and Insert follow one sequence: require a mutable context, reject an item already present, run
 * the property's validators when the context is in SDKMode, and only then touch the inner list. A
 * failed check therefore leaves the list unchanged. The index setter always throws, so Add and
 * Insert are the only ways to put a string in. Remove, RemoveAt and Clear go straight to the inner
 * list without the mutability check, and reads simply forward to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using GALNENIA.SpeechAir.Common.Configuration.Validation;
using GALNENIA.SpeechAir.Properties;
using GALNENIA.SpeechAir.SDK;

namespace GALNENIA.SpeechAir.Common.Configuration
{
    internal class StringValidatedList:IList<string>
    {
        /// <summary>
        /// Supplies the mutability check and the AccessMode that decides whether items are
        /// validated.
        /// </summary>
        private ISDKContext _Context;
        /// <summary>
        /// Used both to look up validators and as the prefix of the duplicate-item message.
        /// </summary>
        private string _PropertyId;

        private List<string> _list = new List<string>();

        private static ILogger logger = SDKLog.Factory.GetCurrentClassLogger();
        public StringValidatedList(ISDKContext context,string propertyId)
        {
            _Context = context;
            _PropertyId = propertyId;
        }

        #region IList<string> implementation


        public string this[int index]
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "indexer", null, index);
                    return _list[index];
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
            set
            {
                // Throws NotSupportedException for every index, valid or not, so replacing an
                // entry cannot bypass the uniqueness and validation checks in Add and Insert.
                SDKLog.Enter(logger, "indexer", null, index, value);

                // do not allow index setter.
                var Exc = new NotSupportedException();
                SDKLog.Exception(logger, Exc);
                throw Exc;
            }
        }

        public int Count
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "Count");
                    return _list.Count;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                try
                {
                    SDKLog.Enter(logger, "IsReadOnly");
                    // List<string> reports false here, even though the index setter of this class
                    // always throws.
                    return ((ICollection<string>)_list).IsReadOnly;
                }
                catch (Exception exc)
                {
                    SDKLog.Exception(logger, exc);
                    throw;
                }
            }
        }

        public void Add(string item)
        {
            try
            {
                SDKLog.Enter(logger, "Add", null, item);

                // Must be in mutable state.
                _Context.ThrowIfNotMutable();

                // Uniqueness uses List.Contains, which compares strings ordinally and
                // case-sensitively. So "abc" and "ABC" are both accepted, while a second null is
                // rejected like any other duplicate.
                if (Contains(item))
                {
                    throw new ArgumentException(_PropertyId + " item must be unique.", "item");
                }

                if( _Context.AccessMode == SpeechAirControlAccessMode.SDKMode)
                {
                    // T is string here, so any validator registered for _PropertyId must be an
                    // ISettingValidator<string>.
                    ConfigurationSettingValidator.I.ValidateWithThrow<string>(_PropertyId, item);
                }

                _list.Add(item);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public void Clear()
        {
            try
            {
                SDKLog.Enter(logger, "Clear");
                _list.Clear();
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public bool Contains(string item)
        {
            try
            {
                SDKLog.Enter(logger, "Contains");
                return _list.Contains(item);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public void CopyTo(string[] array, int arrayIndex)
        {
            try
            {
                SDKLog.Enter(logger, "CopyTo");
                _list.CopyTo(array, arrayIndex);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public IEnumerator<string> GetEnumerator()
        {
            try
            {
                SDKLog.Enter(logger, "GetEnumerator");
                // Returns the inner list's own enumerator, so adding or removing items during a
                // foreach makes List<T> throw InvalidOperationException.
                return _list.GetEnumerator();
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public int IndexOf(string item)
        {
            try
            {
                SDKLog.Enter(logger, "IndexOf");
                return _list.IndexOf(item);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public void Insert(int index, string item)
        {
            try
            {
                SDKLog.Enter(logger, "Insert");

                // Must be in mutable state.
                _Context.ThrowIfNotMutable();

                // Same checks in the same order as Add. The index is checked only by the inner
                // Insert at the end, so an out-of-range index throws ArgumentOutOfRangeException
                // only after the item has passed uniqueness and validation.
                if (Contains(item))
                {
                    throw new ArgumentException(_PropertyId + " item must be unique.", "item");
                }

                if( _Context.AccessMode == SpeechAirControlAccessMode.SDKMode)
                {
                    ConfigurationSettingValidator.I.ValidateWithThrow<string>(_PropertyId, item);
                }

                _list.Insert(index, item);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public bool Remove(string item)
        {
            try
            {
                SDKLog.Enter(logger, "Remove");
                return _list.Remove(item);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        public void RemoveAt(int index)
        {
            try
            {
                SDKLog.Enter(logger, "RemoveAt");
                // An index outside 0..Count-1 throws ArgumentOutOfRangeException from the inner
                // list, which is logged and rethrown.
                _list.RemoveAt(index);
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            try
            {
                SDKLog.Enter(logger, "GetEnumerator");
                return _list.GetEnumerator();
            }
            catch (Exception exc)
            {
                SDKLog.Exception(logger, exc);
                throw;
            }
        }


        #endregion
    }
}
