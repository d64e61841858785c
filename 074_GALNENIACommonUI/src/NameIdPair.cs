namespace GALNENIA.Common.UI
{
    /// <summary>An item of a selection list: the value (Id) and the text shown for it (Name).</summary>
    public class NameIdPair<T>
    {
        public NameIdPair(T id, string name)
        {
            Id = id;
            Name = name;
        }

        public T Id { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
