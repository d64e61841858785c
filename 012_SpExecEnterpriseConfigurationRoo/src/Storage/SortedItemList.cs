namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using ValdeZa.SpeechExec;

    /// <summary>
    /// Utility list for <see cref="GroupInformation"/> and <see cref="UserInformation"/> sorting
    /// and data retrieval.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the data stored in the list.
    /// </typeparam>
    /// <typeparam name="TKey">
    /// The key of the data stored in the list.
    /// </typeparam>
    public class SortedItemList<T, TKey> : IList<T> where T : BaseInformation<TKey> where TKey : IComparable
    {
        /// <summary>
        /// All key lookups use binary search, so _data must stay sorted ascending by Key. Insert
        /// and the indexer setter write positions directly and can break that order; Add(T) keeps
        /// it.
        /// </summary>
        private List<T> _data;

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedItemList{T, TKey}"/> class.
        /// </summary>
        public SortedItemList()
        {
            Trace.LogEnter("SortedItemList", "SortedItemList");
            this._data = new List<T>();
        }

        #region IList<T> members
        /// <summary>
        /// IList member.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public int IndexOf(T item)
        {
            if (this.Count != 0)
            {
                // The search is by key, so any item with an equal key matches, not only the same
                // instance.
                return this.IndexOf(item.Key, 0, this.Count - 1);
            }

            return -1;
        }

        /// <summary>
        /// IList member.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <param name="item">
        /// The item.
        /// </param>
        public void Insert(int index, T item)
        {
            // The position is not checked against the sort order.
            this._data.Insert(index, item);
        }

        /// <summary>
        /// IList member.
        /// </summary>
        /// <param name="index">
        /// The index.
        /// </param>
        public void RemoveAt(int index)
        {
            this._data.RemoveAt(index);
        }

        /// <summary>
        /// IList member.
        /// </summary>
        /// <param name="index">Index to get the element by</param>
        /// <returns>The sorted list item.</returns>
        public virtual T this[int index]
        {
            get
            {
                return this._data[index];
            }

            set
            {
                this._data[index] = value;
            }
        }

        #endregion IList<T> members

        #region ICollection<T> members
        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public virtual void Add(T item)
        {
            // Duplicates are allowed here; equal keys end up next to each other.
            this.Add(item, false);
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        public void Clear()
        {
            this._data.Clear();
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool Contains(T item)
        {
            return this.IndexOf(item) != -1;
        }

        /// <summary>
        /// ICollection member.
        /// An extension to the normal collection member set. Returns true when the <see cref="TKey"/> part of <see cref="T"/> is present in the list.
        /// </summary>
        /// <param name="itemKey">
        /// Key part of the list element to check.
        /// </param>
        /// <returns>
        /// True if the element is in the list; false otherwise.
        /// </returns>
        public virtual bool Contains(TKey itemKey)
        {
            Trace.LogEnter("SortedItemList", "Contains", "{0}", itemKey);
            // An empty list returns false before IndexOf touches this[idxMin].
            return this.Count != 0 ? this.IndexOf(itemKey, 0, this.Count - 1) > -1 : false;
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <param name="array">
        /// The array.
        /// </param>
        /// <param name="arrayIndex">
        /// The array index.
        /// </param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            this._data.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public int Count
        {
            get
            {
                return this._data.Count;
            }
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <value>
        /// A value indicating whether is is read only.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool Remove(T item)
        {
            // The search is linear and uses T's Equals, not the key, unlike Remove(TKey).
            int idx = this._data.IndexOf(item);
            if (idx > -1)
            {
                this._data.RemoveAt(idx);
                return true;
            }

            return false;
        }

        /// <summary>
        /// ICollection member.
        /// </summary>
        /// <param name="itemKey">
        /// The item.
        /// </param>
        /// <returns>
        /// When true the element was removed, false if the element does not exist in the list.
        /// </returns>
        public virtual bool Remove(TKey itemKey)
        {
            // Removal by key uses binary search and removes only one of several items with an
            // equal key.
            int idx = this.IndexOf(itemKey);
            if (idx > -1)
            {
                this._data.RemoveAt(idx);
                return true;
            }

            return false;
        }

        #endregion ICollection<T> members

        #region IEnumerable<T> and IEnumerable members
        /// <summary>
        /// IEnumerable and IEnumerable members.
        /// </summary>
        /// <returns>
        /// The <see cref="IEnumerator"/>.
        /// </returns>
        public IEnumerator<T> GetEnumerator()
        {
            return this._data.GetEnumerator();
        }

        /// <summary>
        /// IEnumerable and IEnumerable members.
        /// </summary>
        /// <returns>
        /// The <see cref="IEnumerator"/>.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._data.GetEnumerator();
        }

        #endregion IEnumerable<T> and IEnumerable members

        #region local members
        /// <summary>
        /// Get the index in the list by the name of the <see cref="TKey"/> part of <see cref="T"/>.
        /// </summary>
        /// <param name="itemKey">
        /// Key of the list element to find.
        /// </param>
        /// <returns>
        /// The index of the element; -1 if the element does not exist in the list.
        /// </returns>
        public virtual int IndexOf(TKey itemKey)
        {
            if (this.Count != 0)
            {
                return this.IndexOf(itemKey, 0, this.Count - 1);
            }

            return -1;
        }

        /// <summary>
        /// Get the the sorted list item by the name of the <see cref="TKey"/> part of the <see cref="T"/>.
        /// </summary>
        /// <param name="itemKey">
        /// Key of the list element to return.
        /// </param>
        /// <returns>
        /// The list element if found, null otherwise.
        /// </returns>
        public virtual T GetElementByKey(TKey itemKey)
        {
            int idx = this.IndexOf(itemKey);
            // Returns null when the key is not found.
            return idx > -1 ? this._data[idx] : default(T);
        }

        /// <summary>
        /// Gets the index of the list item identified by the name (<see cref="TKey"/> part of <see cref="T"/>).
        /// </summary>
        /// <param name="itemName">
        /// Name of the element to search for.
        /// </param>
        /// <param name="idxMin">
        /// Min index, the search does not go below this index.
        /// </param>
        /// <param name="idxMax">
        /// Max index, the search does not go above this index.
        /// </param>
        /// <returns>
        /// Index, were the item is. If not found, -1.
        /// </returns>
        internal int IndexOf(TKey itemName, int idxMin, int idxMax)
        {
            Trace.LogEnter("SortedItemList", "IndexOf", "{0}, {1}, {2}", itemName, idxMin, idxMax);
            // The bounds are inclusive. Each recursion both checks the ends and halves the range,
            // so an empty range means the key was not found.
            if (idxMax < idxMin)
            {
                return -1;
            }

            // Both ends are tested first; that is why the recursive calls can shrink past idxMin
            // and idxMax by one.
            if (itemName.CompareTo(this[idxMin].Key) == 0)
            {
                return idxMin;
            }

            if (itemName.CompareTo(this[idxMax].Key) == 0)
            {
                return idxMax;
            }

            // The midpoint is written as min + (max - min) / 2 so it never overflows int, for
            // example min 2 and max 7 give 4.
            int curIdx = idxMin + ((idxMax - idxMin) / 2);
            int cmpRes = itemName.CompareTo(this[curIdx].Key);

            if (cmpRes == 0)
            {
                return curIdx;
            }

            // because of implid idxMin + 1, no lower limit test is necessary.
            if (cmpRes < 0)
            {
                return this.IndexOf(itemName, idxMin + 1, curIdx - 1);
            }

            // because of implid idxMax - 1, no upper limit test is necessary.
            return this.IndexOf(itemName, curIdx + 1, idxMax - 1);
        }

        /// <summary>
        /// Gets the index in the data table where the item would be to sort the item before the item at the index returned.
        /// </summary>
        /// <param name="itemName">
        /// Name of the element to search for.
        /// </param>
        /// <param name="idxMin">
        /// Min index, the search does not go below this index.
        /// </param>
        /// <param name="idxMax">
        /// Max index, the search does not go above this index.
        /// </param>
        /// <returns>
        /// Index, where the item would needs to be to sort be placed. If not found, -1.
        /// </returns>
        internal int FindPlace(TKey itemName, int idxMin, int idxMax)
        {
            Trace.LogEnter("SortedItemList", "FindPlace", "{0}, {1}, {2}", itemName, idxMin, idxMax);
            // An empty range means the item belongs at idxMin, so the result lies in 0..Count.
            if (idxMax < idxMin)
            {
                return idxMin;
            }

            // A key less than or equal to the first one goes before it, so an equal key is
            // inserted ahead of existing equals.
            if (itemName.CompareTo(this[idxMin].Key) <= 0)
            {
                return idxMin;
            }

            if (itemName.CompareTo(this[idxMax].Key) >= 0)
            {
                // A key greater than or equal to the last one goes after it.
                return idxMax + 1;
            }

            int curIdx = idxMin + ((idxMax - idxMin) / 2);
            if (itemName.CompareTo(this[curIdx].Key) < 0)
            {
                return this.FindPlace(itemName, idxMin + 1, curIdx);
            }

            // curIdx is kept in the range because the key may belong right after it.
            return this.FindPlace(itemName, curIdx, idxMax - 1);
        }

        /// <summary>
        /// Internal - adds the item and optionally checks if it is already in the list
        /// using <see cref="FindPlace"/>.
        /// </summary>
        /// <param name="item">
        /// Item to add.
        /// </param>
        /// <param name="check">
        /// True to check if the item is already in the list, false otherwise.
        /// </param>
        /// <returns>
        /// The index of the element just added; -1 if the element was not added to the list.
        /// </returns>
        internal int Add(T item, bool check)
        {
            Trace.LogEnter("SortedItemList", "Add", "{0}", check);
            // Null items are refused so that every stored item has a Key to compare.
            if (item == null)
            {
                return -1;
            }

            if (this.Count != 0)
            {
                int curIdx = this.FindPlace(item.Key, 0, this.Count - 1);

                if (check)
                {
                    // The new item is placed next to any item with an equal key, so checking both
                    // neighbours of curIdx finds a duplicate.
                    if ((curIdx < this.Count && this[curIdx].CompareTo(item) == 0)
                        || (curIdx > 0 && this[curIdx - 1].CompareTo(item) == 0))
                    {
                        return -1;
                    }
                }

                this.Insert(curIdx, item);
                return curIdx;
            }

            // An empty list needs no search, and FindPlace would fail here indexing this[0].
            this._data.Add(item);
            return 0;
        }
        #endregion local members
    }
}
