/*
 * Tests the keyboard-mode and browser-mode button assignment lists against the device file named
 * by SPEECHMIKE_STANDIN_FILE. Each test gets its own temporary folder, sets the variable, calls
 * SpeechMike.Init and picks the device with LFH 3500. Dispose shuts the static control down before
 * deleting the folder. The "speechmike" collection makes xUnit run these tests one after another
 * with the other classes that share the static control and the variable. Assignments are uploaded
 * by one list and downloaded into a fresh one, which proves they reached the device.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Configuration;
using PIA.SpMikeCtrl;
using Xunit;
using MicrophoneEvent = GALNENIA.DeviceControlCenter.Common.SpeechMike.MicrophoneEvent;

namespace GALNENIA.DeviceControlCenter.Tests
{
    /// <summary>
    /// The keyboard and browser mode assignments of a SpeechMike's buttons (SpeechMikeButton.cs) on the stand-in
    /// control's device: what the lists write to the device and read back, and how an assignment is shown.
    /// </summary>
    [Collection("speechmike")]
    public class ButtonKeyboardAssignmentTests : IDisposable
    {
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "dcc-" + Guid.NewGuid().ToString("N"));
        private readonly DeviceInfo _Mike;

        public ButtonKeyboardAssignmentTests()
        {
            Directory.CreateDirectory(_Folder);
            // Set before Init so the control works on this test's own device file.
            Environment.SetEnvironmentVariable("SPEECHMIKE_STANDIN_FILE", Path.Combine(_Folder, "devices.xml"));
            SpeechMike.Init();
            // Single throws unless exactly one listed device has LFH 3500.
            _Mike = SpeechMike.DeviceList.Single(d => d.LFH == 3500);
        }

        public void Dispose()
        {
            SpeechMike.Shutdown();
            Directory.Delete(_Folder, true);
        }

        /// <summary>The device's buttons as DeviceSettings lists them (ButtonEventList), from the factory defaults.</summary>
        private DeviceButtonSetting[] Buttons()
        {
            // Finds the factory-defaults Device element with the same LFH, failing if there is
            // none or more than one, and makes one setting per Button element, in file order.
            return XElement.Parse(Helpers.FactoryDefaults).Element("Devices").Elements("Device").Single(d => (int)d.Attribute("LFH") == _Mike.LFH)
                .Element("Buttons").Elements("Button").Select(b => new DeviceButtonSetting((string)b.Attribute("Id"), null)).ToArray();
        }

        [Fact]
        public void KeyboardAssignmentsAreWrittenToTheDeviceAndReadBack()
        {
            var list = new SpeechMikeButtonKeyboardConfigList(_Mike, Buttons());
            // Ten entries, one for each button of this device.
            Assert.Equal(10, list.Count);
            var record = list.Single(c => c.Button == spmSpeechMikeButtons.spmButton1);
            Assert.Equal("Record", record.ButtonName);
            Assert.Equal("Trigger", list.Single(c => c.Button == spmSpeechMikeButtons.spmButtonUnderneath1).ButtonName);
            record.ControlKey = true;
            record.ShiftKey = true;
            record.Key = Key.D7;
            // Modifiers are shown in Ctrl then Shift order before the key, inside braces. Key.D7
            // is shown as 7.
            Assert.Equal("{Ctrl+Shift+7}", record.DisplayText);
            var stop = list.Single(c => c.Button == spmSpeechMikeButtons.spmButton2);
            stop.CurrentMicrophoneEvent = MicrophoneEvent.SM_MICROPHONEEVENT_SHORTCLICK;
            // With a microphone event and no key, only the event's text is shown.
            Assert.Equal("Microphone short click", stop.DisplayText);
            list.UploadSettings();

            var read = new SpeechMikeButtonKeyboardConfigList(_Mike, Buttons());
            // The fresh list starts empty of assignments, so every value checked below comes from
            // the device.
            read.DownloadSettings();
            var readRecord = read.Single(c => c.Button == spmSpeechMikeButtons.spmButton1);
            Assert.True(readRecord.ControlKey && readRecord.ShiftKey && !readRecord.AltKey && !readRecord.WindowsKey);
            Assert.Equal(Key.D7, readRecord.Key);
            Assert.Equal(MicrophoneEvent.SM_MICROPHONEEVENT_SHORTCLICK, read.Single(c => c.Button == spmSpeechMikeButtons.spmButton2).CurrentMicrophoneEvent);
            var play = read.Single(c => c.Button == spmSpeechMikeButtons.spmButton3);
            Assert.Null(play.Key);
            // A button with no assignment reads back with no key and an empty display text.
            Assert.Equal("", play.DisplayText);
        }

        [Fact]
        public void BrowserAssignmentsSendNoKeysWhileTheHotkeyIsOff()
        {
            var list = new SpeechMikeButtonBrowserConfigList(_Mike, Buttons());
            var record = list.Single(c => c.Button == spmSpeechMikeButtons.spmButton1);
            record.AltKey = true;
            record.Key = Key.F5;
            record.CurrentMicrophoneEvent = MicrophoneEvent.SM_MICROPHONEEVENT_LONGCLICK;
            // While the hotkey is off, only the microphone event is shown. Once it is on, the key
            // comes first and the event follows after a comma.
            Assert.Equal("Microphone long click", record.DisplayText);
            record.HotkeyEnabled = true;
            Assert.Equal("{Alt+F5}, Microphone long click", record.DisplayText);
            var stop = list.Single(c => c.Button == spmSpeechMikeButtons.spmButton2);
            stop.WindowsKey = true;
            stop.GamepadEnabled = true;
            list.UploadSettings();

            var read = new SpeechMikeButtonBrowserConfigList(_Mike, Buttons());
            read.DownloadSettings();
            var readRecord = read.Single(c => c.Button == spmSpeechMikeButtons.spmButton1);
            Assert.True(readRecord.HotkeyEnabled && readRecord.AltKey);
            Assert.Equal(Key.F5, readRecord.Key);
            Assert.Equal(MicrophoneEvent.SM_MICROPHONEEVENT_LONGCLICK, readRecord.CurrentMicrophoneEvent);
            var readStop = read.Single(c => c.Button == spmSpeechMikeButtons.spmButton2);
            Assert.True(readStop.GamepadEnabled);
            // The Windows key was set while the hotkey stayed off, so it was never written and
            // reads back false. The gamepad flag is stored on its own and still arrives.
            Assert.False(readStop.HotkeyEnabled || readStop.WindowsKey);
            // the keyboard mode of the same button is another assignment
            var keyboard = new SpeechMikeButtonKeyboardConfigList(_Mike, Buttons());
            keyboard.DownloadSettings();
            // The browser assignment made above does not show up as a keyboard-mode key for the
            // same button.
            Assert.Null(keyboard.Single(c => c.Button == spmSpeechMikeButtons.spmButton1).Key);
        }

        [Fact]
        public void ButtonListNeedsOneSettingPerButtonAndForwardsTheBarcodeTrigger()
        {
            var buttons = Buttons();
            // One button setting short, the constructor throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new SpeechMikeButtonKeyboardConfigList(_Mike, buttons.Skip(1)));
            var list = new SpeechMikeButtonKeyboardConfigList(_Mike, buttons);
            var trigger = list.Single(c => c.Button == spmSpeechMikeButtons.spmButtonUnderneath1);
            string changed = null;
            trigger.PropertyChanged += (s, e) => changed = e.PropertyName;
            // The list entry follows the shared DeviceButtonSetting object, so changing the
            // setting raises PropertyChanged on the entry.
            buttons.Single(b => b.ButtonId == "ButtonUnderneath1").BarcodeTrigger = true;
            Assert.Equal("BarcodeTrigger", changed);
            Assert.True(trigger.BarcodeTrigger);

            // The slider-up button counts as a slider and allows key capture, unlike button 1. OK
            // closes the dialog with a true result.
            var dialog = new SpeechMikeButtonKeyboardConfigViewModel(_Mike, spmSpeechMikeButtons.spmRecSliderUp);
            Assert.True(dialog.IsSliderButton && dialog.IsKeyCaptureEnabled);
            Assert.False(new SpeechMikeButtonKeyboardConfigViewModel(_Mike, spmSpeechMikeButtons.spmButton1).IsSliderButton);
            dialog.OKCommand.Execute(null);
            Assert.True(dialog.DialogResult);
        }
    }
}
