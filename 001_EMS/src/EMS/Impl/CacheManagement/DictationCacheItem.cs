/*
 * Holds what is cached for one dictation: its id, audio file name, state, attachment flag,
 * hierarchy and last change time in UTC.
 */
using System;
using ValdeZa.SpeechExec.DictController;

namespace EMS.Impl.CacheManagement
{
    public class DictationCacheItem
    {
        private DateTime? _LastChangedDateTimeUtc;

        #region Properties
        public Guid DictationID { get; set; }
        public string AudioFileName { get; set; }
        public enDictationState State { get; set; }
        public bool HasAttachment { get; set; }
        public string Hierarchy { get; set; }
        /// <summary>
        /// Nullable, so an item may carry no change time; the setter stores the value as given.
        /// </summary>
        public DateTime? LastChangedDateTimeUtc
        {
            get { return _LastChangedDateTimeUtc; }
            set
            {
                _LastChangedDateTimeUtc = value;
            }
        }
        #endregion
    }

}
