namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationEditor
{
    /// <summary>
    /// An Name-Id-Tooltip Container
    /// </summary>
    public class NameIdTooltip : NameId
    {
        private object _Tooltip;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NameIdTooltip"/> Klasse.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="tooltip">
        /// The tooltip.
        /// </param>
        public NameIdTooltip(object id, string name, object tooltip) : base(id, name)
        {
            // Stored alongside the id and name so a list entry can show its own tooltip.
            Tooltip = tooltip;
        }

        public object Tooltip
        {
            get { return _Tooltip; }
            set { SetValue(ref _Tooltip, value, "Tooltip"); }
        }
    }
}
