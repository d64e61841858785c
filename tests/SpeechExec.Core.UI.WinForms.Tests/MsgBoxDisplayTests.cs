/*
 * Checks how MsgBoxDisplay chooses a caption and what it returns. A null caption falls back to the
 * default for that message type, while an empty caption is kept. The result is the button pressed,
 * or Cancel when the box is closed.
 */
using System.Linq;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.MessageBoxCustom;
using Xunit;

public class MsgBoxDisplayTests
{
    [Fact]
    public void ShowErrorShowsTextUnderTheDefaultCaptionAndReturnsTheButtonPressed()
    {
        var display = new MsgBoxDisplay { DefaultErrorCaption = "License Manager" };
        string caption = null, text = null;
        // The caption argument is null, so DefaultErrorCaption is used. The detail text does not
        // appear in the message text, and the error box has a single button, which returns OK.
        var result = DialogDriver.Run(() => display.ShowError(null, "The server cannot be reached.", null, "details stay hidden"), box =>
        {
            caption = box.Text;
            text = DialogDriver.MessageBoxText(box);
            DialogDriver.All(box).OfType<Button>().Single().PerformClick();
        });
        Assert.Equal(DialogResult.OK, result);
        Assert.Equal("License Manager", caption);
        Assert.Equal("The server cannot be reached.", text);
    }

    [Fact]
    public void ShowInfoKeepsAnEmptyCaptionInsteadOfTheDefault()
    {
        IMsgBoxDisplay display = new MsgBoxDisplay { DefaultInfoCaption = "Info" };
        string caption = null;
        // An empty caption counts as given, so DefaultInfoCaption is not applied. Closing the box
        // without pressing a button gives Cancel.
        var result = DialogDriver.Run(() => display.ShowInfo(null, "Saved.", ""), box =>
        {
            caption = box.Text;
            box.Close();
        });
        Assert.Equal("", caption);
        Assert.Equal(DialogResult.Cancel, result);
    }
}
