namespace GALNENIA.SpeechAir.SDK
{
    using System.Collections.Generic;

    /// <summary>
    /// The <see cref="ICompositeSetting{TYPE}"/> interface list of <see cref="WLAN"/> configurations. 
    /// </summary>
    public interface IWLANList : IList<ICompositeSetting<WLAN>>
    {
        /// <summary>
        /// Add new item to WLAN list.
        /// </summary>
        /// <param name="item">The <see cref="WLAN"/> to be added.</param>
        /// <param name="locked">The item locked state. False = unlocked.</param>
        void Add(WLAN item, bool locked);
    }
}
