namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using ValdeZa.SpeechExec;
    using System;

    /// <summary>
    /// Base class for all information data in configuration root
    /// </summary>
    /// <typeparam name="T"> Type parameter is the index key in data tables</typeparam>
    public abstract class BaseInformation<T> : IComparable, IComparable<BaseInformation<T>> where T : IComparable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseInformation{T}"/> class.
        /// </summary>
        /// <param name="key">
        /// The key to be stores, a unique identifier per class instance.
        /// </param>
        protected BaseInformation(T key)
        {
            // The key is fixed at construction because its setter is private; sorted lists rely on
            // it not changing while an item is stored.
            this.Key = key;
        }

        /// <summary>
        /// Gets the identifier key of the class instance.
        /// </summary>
        /// <value>
        /// The key, a unique identifier per class instance.
        /// </value>
        internal virtual T Key { get; private set; }

        #region IComparable members
        /// <summary>
        /// IComparable members - compares the current instance within a sorted list if items.
        /// </summary>
        /// <param name="other">
        /// The other class instance it is compared with.
        /// </param>
        /// <returns>
        /// -1 : null or less than <paramref name="other"/>.
        /// 0 : equal to <paramref name="other"/>.
        /// 1 : greater than<paramref name="other"/>.
        /// </returns>
        public virtual int CompareTo(BaseInformation<T> other)
        {
            Trace.LogEnter("BaseInformation", "CompareTo");
            // Null sorts before every instance here. Two instances with equal keys compare as 0,
            // which is the test SortedItemList uses for duplicates.
            if (other == null)
            {
                return -1;
            }

            return this.Key.CompareTo(other.Key);
        }

        /// <summary>
        /// IComparable members - compares the current instance within a sorted list if items.
        /// </summary>
        /// <param name="obj">
        /// The other class instance it is compared with.
        /// </param>
        /// <returns>
        /// -1 : null or less than <paramref name="obj"/>.
        /// 0 : equal to <paramref name="obj"/>.
        /// 1 : greater than<paramref name="obj"/>.
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            BaseInformation<T> other = obj as BaseInformation<T>;
            // Objects that are not a BaseInformation<T> with the same T are treated like null and
            // return -1 rather than throwing.
            if (other == null)
            {
                return -1;
            }

            // Comparison goes through the virtual Key, so a subclass that overrides Key, as
            // UserInformation does with lower-casing, changes the sort order.
            return this.Key.CompareTo(other.Key);
        }

        #endregion IComparable members
    }
}
