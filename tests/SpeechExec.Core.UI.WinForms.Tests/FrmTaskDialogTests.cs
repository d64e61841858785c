/*
 * Drives FrmTaskDialog through a real ShowDialog. DialogDriver.Run starts the modal call and gives
 * the open form to a callback, which reads controls or presses buttons, and Run returns the value
 * of the show call. The tests check how options are ordered and which result they return, the
 * cancel rules, and the values read back from the speaker list, the do-not-show check box and the
 * language selection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SpeechExec.Core.UI.WinForms.Forms;
using ValdeZa.SpeechExec.Common.Interfaces;
using ValdeZa.SpeechExec.Common.Property;
using Xunit;

public class FrmTaskDialogTests
{
    private static List<Button> Options(Form dialog)
    {
        // Option buttons are told apart from other buttons by an int Tag. Buttons without one are
        // left out, so the list holds options only, in the form's control order.
        return DialogDriver.All(dialog).OfType<Button>().Where(b => b.Tag is int).ToList();
    }

    [Fact]
    public void ShowDialogShowsTheTextsAndReturnsTheResultOfTheOptionPressed()
    {
        using (var dlg = new FrmTaskDialog())
        {
            dlg.Title = "Take over dictation";
            dlg.Message = "The dictation is archived.";
            dlg.Icon = SystemIcons.Question;
            // Places decide the order, not the order of the calls.
            dlg.SetButtonOptions(1, "Take over and resume now", "Opens it at once", 6, null);
            // The result numbers are arbitrary (6 and 999). They only show that the dialog returns
            // whatever value was registered with the option pressed.
            dlg.SetButtonOptions(0, "Nothing", "Leave it archived", 999, null);
            List<string> shown = null, texts = null;
            int result = DialogDriver.Run(() => dlg.ShowDialog(), form =>
            {
                var buttons = Options(form);
                // A button's text holds the option title on its first line, with the description
                // after it. TrimEnd('\r') removes the carriage return that a CRLF line break
                // leaves behind.
                shown = buttons.Select(b => b.Text.Split('\n')[0].TrimEnd('\r')).ToList();
                texts = DialogDriver.All(form).OfType<Label>().Select(l => l.Text).ToList();
                // Button 1 is the option set for place 1, so pressing it must return 6.
                buttons[1].PerformClick();
            });
            Assert.Equal(6, result);
            // The dialog's own DialogResult also reports the option's number, not a standard
            // DialogResult member.
            Assert.Equal(6, dlg.DialogResult);
            Assert.Equal(new[] { "Nothing", "Take over and resume now" }, shown);
            Assert.Contains("Take over dictation", texts);
            Assert.Contains("The dictation is archived.", texts);
        }
    }

    [Fact]
    public void ACancelableDialogClosedWithoutAChoiceReturnsTheCancelResult()
    {
        using (var dlg = new FrmTaskDialog { IsCancelable = true })
        {
            dlg.SetButtonOptions(0, "Synchronize", "", 1);
            // Closing a cancelable dialog without choosing returns the CANCEL_RESULT constant,
            // even though the only option would return 1.
            Assert.Equal(FrmTaskDialog.CANCEL_RESULT, DialogDriver.Run(() => dlg.ShowDialog(), form => form.Close()));
        }
    }

    [Fact]
    public void ANotCancelableDialogStaysOpenUntilAnOptionIsPressed()
    {
        using (var dlg = new FrmTaskDialog())
        {
            dlg.SetButtonOptions(0, "Turn standby off", "", 0);
            dlg.SetButtonOptions(1, "Leave it on", "", 1);
            bool stayedOpen = false;
            int result = DialogDriver.Run(() => dlg.ShowDialog(), form =>
            {
                form.Close();
                // Read straight after Close: a dialog that is not cancelable ignores the close and
                // stays visible. Only the option pressed next ends the modal loop, with result 0.
                stayedOpen = form.Visible;
                Options(form)[0].PerformClick();
            });
            Assert.True(stayedOpen);
            Assert.Equal(0, result);
        }
    }

    [Fact]
    public void TheListAndTheCheckBoxGiveBackWhatTheUserChose()
    {
        using (var dlg = new FrmTaskDialog())
        {
            var speakers = new EnumValueCollection();
            speakers.Add(new EnumValue(1, "One speaker"));
            speakers.Add(new EnumValue(3, "Three speakers"));
            dlg.NumberOfSpeakersText = "Number of speakers";
            dlg.DoNotShowCheckBoxText = "Do not show again";
            dlg.SetNumberOfSpeakers(speakers);
            dlg.SetButtonOptions(0, "Yes", "", (int)DialogResult.Yes);
            // Before showing, the selection is already the value of the first entry, 1.
            Assert.Equal(1, dlg.SelectedNumberOfSpeakersOption);
            DialogDriver.Run(() => dlg.ShowDialog(), form =>
            {
                // Index 1 is "Three speakers", so the value read back after the dialog closes is
                // 3.
                DialogDriver.All(form).OfType<ComboBox>().Single().SelectedIndex = 1;
                DialogDriver.All(form).OfType<CheckBox>().Single().Checked = true;
                Options(form)[0].PerformClick();
            });
            Assert.Equal(3, dlg.SelectedNumberOfSpeakersOption);
            Assert.True(dlg.DoNotShowAgain);
        }
    }

    private sealed class Language : ISeparatorComboBoxItem
    {
        public string Key { get; set; }
        public string DisplayedValue { get; set; }
    }

    [Fact]
    public void ALanguageIsChosenByItsKeyWithoutRegardToCase()
    {
        using (var dlg = new FrmTaskDialog())
        {
            // The index -1 leaves no language selected, so the selected key reads as null.
            dlg.SetVoiceRecognitionLanguages(new List<ISeparatorComboBoxItem> { new Language { Key = "eng-USA", DisplayedValue = "English" }, new Language { Key = "deu-DEU", DisplayedValue = "German" } }, -1);
            Assert.Null(dlg.SelectedVoiceRecLanguageOption);
            // The key matches "deu-DEU" without regard to case, and the stored spelling is what is
            // returned.
            dlg.SelectedVoiceRecLanguageOption = "DEU-deu";
            Assert.Equal("deu-DEU", dlg.SelectedVoiceRecLanguageOption);
            // A key that matches no item is ignored and the previous selection stays.
            dlg.SelectedVoiceRecLanguageOption = "fra-FRA";
            Assert.Equal("deu-DEU", dlg.SelectedVoiceRecLanguageOption);
        }
    }
}
