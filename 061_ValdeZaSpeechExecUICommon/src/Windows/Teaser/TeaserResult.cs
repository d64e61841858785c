/*
 * Lists the outcomes a teaser window can report; None is 0, so default(TeaserResult) is None.
 */
namespace ValdeZa.SpeechExec.UICommon.Windows.Teaser
{

    public enum TeaserResult
    {
        None,
        ShowSpeechRecognitionWebsite,
        ShowDealerLocatorWebsite,
        DoNotShowAgain
    }
}
