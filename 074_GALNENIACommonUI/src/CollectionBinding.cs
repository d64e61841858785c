using System.Collections.Generic;
using System.Linq;

namespace GALNENIA.Common.UI
{
    /// <summary>A list to bind a selector to (Source) with the item selected in it (SelectedItem).</summary>
    public class CollectionBinding<T> : NotifyPropertyChangedObjectBase
    {
        private T _SelectedItem;

        public CollectionBinding(IEnumerable<T> source)
        {
            Source = source.ToList();
        }

        public IList<T> Source { get; private set; }

        public T SelectedItem
        {
            get { return _SelectedItem; }
            set { SetValue(ref _SelectedItem, value); }
        }
    }
}
