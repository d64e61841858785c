/*
 * Holds process-wide site license details, namely an info string and a count of remaining offline
 * days, and turns the day count into a localized message. Both values are set and read through the
 * shared instance I.
 */
using ValdeZa.SpeechExec.Worklist.Resources;

namespace ValdeZa.SpeechExec.Worklist.Helpers
{
    internal sealed class SiteLicHelper
    {
        private long m_remainingOfflineDays;
        private string m_siteLicInfo = "";
        private static SiteLicHelper m_instance = new SiteLicHelper();

        private SiteLicHelper()
        {
        }

        internal string SiteLicInfo
        {
            get => this.m_siteLicInfo;
            set => this.m_siteLicInfo = value;
        }

        internal long RemainingOfflineDays
        {
            get => this.m_remainingOfflineDays;
            set => this.m_remainingOfflineDays = value;
        }

        /// <summary>
        /// A count of 0 or below gives an empty string. A count of 5 gives the localized message
        /// formatted with 5.
        /// </summary>
        internal string RemainingOfflineDayText => this.m_remainingOfflineDays > 0L ? string.Format(WLStrings.MESSAGE_SITE_LICENSE_X_REMAINING_DAYS, (object)this.m_remainingOfflineDays) : "";

        internal static SiteLicHelper I
        {
            get
            {
                if (m_instance == null)
                    m_instance = new SiteLicHelper();
                return m_instance;
            }
        }
    }
}
