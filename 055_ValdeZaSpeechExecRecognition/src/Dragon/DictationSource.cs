/*
 * Describes one dictation source of a user by its numeric id. The id and the user name are fixed
 * at construction, while callers set IsDirty and IsTrained. Name and IsWaveFilesSource are not
 * stored but asked from the engine helpers on each read. The static helpers work on lists by id
 * alone, and CompareTo orders sources by id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValdeZa.SpeechExec.Recognition.Helpers;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    /// <summary>
    /// A dictation source (microphone, recorder, wave files ...) of a Dragon user, by its engine id.
    /// </summary>
    public sealed class DictationSource : IComparable
    {
        public DictationSource(int dictationSourceId, string userName)
        {
            Trace.LogEnter("DictationSource", "DictationSource", "{0}, {1}", dictationSourceId, userName);
            DictationSourceId = dictationSourceId;
            UserName = userName;
        }

        public int DictationSourceId { get; private set; }

        public string UserName { get; private set; }

        public bool IsDirty { get; set; }

        /// <summary>Whether the user trained this source (as the engine last said).</summary>
        public bool IsTrained { get; set; }

        /// <summary>Whether the source takes wave files (the offline recorder source).</summary>
        public bool IsWaveFilesSource
        {
            // The source type is asked from DragonWrapper on each read, so the value follows the
            // engine's current answer.
            get { return DragonWrapper.GetSourceType(DictationSourceId) == DragonWrapper.SourceType.Digital; }
        }

        /// <summary>The source's display name.</summary>
        public string Name
        {
            get { return DragonHelper.GetDictationSourceName(DictationSourceId, UserName); }
        }

        /// <summary>
        /// The ids come back in list order, one per source, duplicates included.
        /// </summary>
        public static List<int> GetSourceIds(List<DictationSource> sources)
        {
            var ids = new List<int>();
            foreach (var source in sources)
                ids.Add(source.DictationSourceId);
            return ids;
        }

        /// <summary>
        /// This is a linear search that returns the index of the first match, or -1 when no source
        /// has the id.
        /// </summary>
        public static int IndexOf(List<DictationSource> sources, int dictationSourceId)
        {
            for (var i = 0; i < sources.Count; i++)
                if (sources[i].DictationSourceId == dictationSourceId)
                    return i;
            return -1;
        }

        /// <summary>
        /// This overload runs the same search for a BindingList.
        /// </summary>
        public static int IndexOf(BindingList<DictationSource> sources, int dictationSourceId)
        {
            for (var i = 0; i < sources.Count; i++)
                if (sources[i].DictationSourceId == dictationSourceId)
                    return i;
            return -1;
        }

        public override string ToString()
        {
            // List controls that display items through ToString show the source's name.
            return Name;
        }

        public int CompareTo(object obj)
        {
            // obj must be a DictationSource. For anything else, null included, the as-cast yields
            // null and the member access throws NullReferenceException.
            return DictationSourceId.CompareTo((obj as DictationSource).DictationSourceId);
        }
    }
}
