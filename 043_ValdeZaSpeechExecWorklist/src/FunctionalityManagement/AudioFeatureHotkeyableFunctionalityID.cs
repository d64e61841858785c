namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    //This class is for the FuctionalityID class to handle the ChangeBy property
    class AudioFeatureHotkeyableFunctionalityID : FunctionalityID
    {
        /// <summary>
        /// A default of 5 is used only until the constructor assigns the passed value.
        /// </summary>
        protected int m_iChangeBy = 5;

        internal AudioFeatureHotkeyableFunctionalityID(string idBase, enFunctionalityType type, int iChangeBy)
            : base(idBase)
        {
            setType(type);
            ChangeBy = iChangeBy;
        }

        /// <summary>
        /// This is virtual, so subclasses may change how the step value is read or stored.
        /// </summary>
        internal virtual int ChangeBy
        {
            get { return m_iChangeBy; }
            set { m_iChangeBy = value; }
        }
    }
}
