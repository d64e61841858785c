namespace SpExec.Enterprise.ADSync
{
    /// <summary>
    /// An enterprise group: its ID and name.
    /// </summary>
    public class GroupItem
    {
        public GroupItem(int id, string name)
        {
            this.ID = id;
            this.Name = name;
        }

        public int ID { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
