namespace ValdeZa.SpeechExec.Delivery
{
    /// <summary>
    /// Help topics of the delivery settings dialogs, as the other dialogs of this part number them: the
    /// administrator's delivery topic 2, the user's e-mail topic 55, the FTP topic 14.
    /// </summary>
    internal enum HelpIDs
    {
        HID_DELIVERY_NOVELL_GROUPWISE_ADMIN = 2,
        HID_DELIVERY_NOVELL_GROUPWISE = 55,
        HID_DELIVERY_FTP_PAGE_ADMIN = 2,
        HID_DELIVERY_FTP_PAGE = 14
    }
}
