namespace GALNENIA.SpeechAir.SDK
{
    /// <summary>
    /// The record screen text configurations
    /// </summary>
    public enum RecordScreenText
    {
        /// <summary>Author is shown on the line</summary>
        Author,
        /// <summary>Worktype is shown on the line</summary>
        Worktype,
        /// <summary>Category is shown on the line</summary>
        Category,
        /// <summary>ListColumn1 is shown on the line</summary>
        Custom1,
        /// <summary>ListColumn2 is shown on the line</summary>
        Custom2,
        /// <summary>ListColumn3 is shown on the line</summary>
        Custom3,
        /// <summary>ListColumn4 is shown on the line</summary>
        Custom4,
        /// <summary>ListColumn5 is shown on the line</summary>
        Custom5,
        /// <summary>Barcode is shown on the line</summary>
        Barcode,
        /// <summary>Comment is shown on the line</summary>
        Comment,
        /// <summary>ListColumn1 is shown on the line</summary>
        ListColumn1,
        /// <summary>ListColumn2 is shown on the line</summary>
        ListColumn2,
        /// <summary>ListColumn3 is shown on the line</summary>
        ListColumn3,
        /// <summary>ListColumn4 is shown on the line</summary>
        ListColumn4,
        /// <summary>ListColumn5 is shown on the line</summary>
        ListColumn5,
        /// <summary>ListColumn6 is shown on the line</summary>
        ListColumn6,
        /// <summary>ListColumn7 is shown on the line</summary>
        ListColumn7,
        /// <summary>ListColumn8 is shown on the line</summary>
        ListColumn8,
        /// <summary>ListColumn9 is shown on the line</summary>
        ListColumn9,
        /// <summary>ListColumn10 is shown on the line</summary>
        ListColumn10,
        /// <summary>Delivery is shown on the line</summary>
        Delivery,
        /// <summary>Nothing is shown on the line</summary>
        None,
    }
}
