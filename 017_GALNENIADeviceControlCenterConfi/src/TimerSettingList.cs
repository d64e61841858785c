namespace GALNENIA.DeviceControlCenter.Configuration
{
    using System.Collections.Generic;
    using System.Linq;

    using GALNENIA.DeviceControlCenter.Common;


    /// <summary>
    /// Pair of "value/text" for the time ComboBoxes
    /// </summary>
    /// <remarks>Created and filled by <see cref="GeneralSettingsUIData.DSSRecordTimerSettings"/> 
    /// and <see cref="GeneralSettingsUIData.DocFinishedTimerSettings"/>.</remarks>
    public class TimerSetting
    {
        /// <summary>
        /// Gets or sets the time period value (in seconds) for this <see cref="TimerSetting"/>.
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the display text to show in <see cref="TimerSetting"/>-ComboBoxes.
        /// </summary>
        public string DisplayText { get; set; }
    }


    /// <summary>
    /// Provides a list of pairs of "value/text" for the DSS timeout and end recording signal
    /// time.
    /// </summary>
    /// <remarks>Extends <see cref="List{TimerSetting}"/>. Methods
    /// typically use LINQ to search data in the list.</remarks>
    public class TimerSettingList : List<TimerSetting>
    {
        #region Methods

        /// <summary>
        /// Searches for the first pair with a value that is greater or equals <paramref name="valueToFind"/>.
        /// If none fits, the last pair is returned.
        /// </summary>
        /// <param name="valueToFind">Value to search for.</param>
        /// <returns>The matching pair, or the last pair if none matches.</returns>
        /// <remarks>Make sure to not add <see cref="TimerSetting"/>-items while intializing the XAML.</remarks>
        public TimerSetting FindTimer(int valueToFind)
        {
            // Sorting first means the list may be filled in any order. For values 30, 60, 120, a
            // search for 45 returns 60 and a search for 200 returns 120.
            var sortedList = this.OrderBy(t => t.Value);
            var hit = sortedList.FirstOrDefault(t => t.Value >= valueToFind);
            if (hit != null)
            {
                return hit;
            }

            // Last throws on an empty list, so the list must hold at least one pair before this is
            // called.
            return sortedList.Last();
        }

        #endregion Methods
    }
}
