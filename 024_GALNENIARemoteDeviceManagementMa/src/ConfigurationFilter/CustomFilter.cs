namespace GALNENIA.RemoteDeviceManagement.ManagementConsole.ConfigurationFilter
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Common;
    using Common.Device;

    /// <summary>
    /// The custom filter of the configuration page: device configurations whose login or serial contains a text,
    /// of the device types checked (none checked: all types). Update turns the choice into a DataView row filter
    /// and a line that describes it.
    /// </summary>
    public class CustomFilter : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        private string _SearchText = string.Empty;

        /// <param name="factoryDefault">The factory default configurations: one per device type that can be chosen.</param>
        public CustomFilter(PRDM2Config factoryDefault)
        {
            DeviceTypes = factoryDefault.Configuration
                .Select(c => c.LFH).Distinct().OrderBy(lfh => lfh)
                .Select(lfh => new CustomFilterDeviceType(lfh)).ToList();
            Update();
        }

        public IList<CustomFilterDeviceType> DeviceTypes { get; private set; }

        /// <summary>Text the login or the serial must contain.</summary>
        public string SearchText
        {
            get { return _SearchText; }
            set { SetValue(ref _SearchText, value ?? string.Empty); }
        }

        /// <summary>Row filter of the configuration list.</summary>
        public string Filter { get; private set; }

        /// <summary>The filter as shown above the list.</summary>
        public string FilterToDisplay { get; private set; }

        public void Update()
        {
            // Only device configurations (a login or a serial), as in every unit of the tree.
            var filter = new StringBuilder("(Serial is not null or Login is not null)");
            var display = new List<string>();

            var text = SearchText.Trim();
            if (text.Length > 0)
            {
                var pattern = "'*" + EscapeLikeValue(text) + "*'";
                filter.Append(" and (Login like ").Append(pattern).Append(" or Serial like ").Append(pattern).Append(")");
                display.Add(Res.ManagementConsole_ConfigurationColumn_Login + "/" + Res.ManagementConsole_ConfigurationColumn_Serial + ": " + text);
            }

            var checkedTypes = DeviceTypes.Where(d => d.IsChecked).ToList();
            if (checkedTypes.Count > 0)
            {
                filter.Append(" and LFH in (").Append(string.Join(",", checkedTypes.Select(d => d.LFH))).Append(")");
                display.Add(string.Join(", ", checkedTypes.Select(d => d.Name)));
            }

            Filter = filter.ToString();
            FilterToDisplay = string.Join("; ", display);
            RaisePropertyChangedEvent(nameof(Filter));
            RaisePropertyChangedEvent(nameof(FilterToDisplay));
        }

        /// <summary>
        /// A text taken literally in a DataView LIKE pattern: quotes doubled, wildcards and brackets in brackets.
        /// </summary>
        internal static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '*':
                    case '%':
                    case '[':
                    case ']':
                        sb.Append('[').Append(c).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>A device type that the custom filter can be limited to.</summary>
    public class CustomFilterDeviceType : GALNENIA.Common.UI.NotifyPropertyChangedObjectBase
    {
        private bool _IsChecked;

        public CustomFilterDeviceType(int lfh)
        {
            LFH = lfh;
            Name = DeviceInfo.GetDeviceTypeNameWithLFH(lfh);
        }

        public int LFH { get; private set; }

        public string Name { get; private set; }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set { SetValue(ref _IsChecked, value); }
        }
    }
}
