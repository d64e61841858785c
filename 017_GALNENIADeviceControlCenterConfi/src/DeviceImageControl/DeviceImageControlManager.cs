using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using PIA.SpMikeCtrl;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Configuration.Properties;

namespace GALNENIA.DeviceControlCenter.Configuration.DeviceImageControl {
  /// <summary>
  /// Handles interaction between DeviceImageControl instances and the physical hardware
  /// </summary>
  public partial class DeviceImageControlManager {
    /// <summary>
    /// List of all registered DeviceImageControl instances
    /// </summary>
    private List<DeviceImageControl> _ControlList = new List<DeviceImageControl>();
    /// <summary>
    /// True if no image manipulation is performed, because no XML configuration is available and/or the device has no image to begin with
    /// </summary>
    private bool _NoImageMode;
    /// <summary>
    /// Current LFH
    /// </summary>
    private int _LFH;
    /// <summary>
    /// XML configuration loaded from Resources
    /// </summary>
    private XElement _Configuration;
    /// <summary>
    /// Configuration of button-to-event mapping
    /// </summary>
    private ICollection<DeviceButtonSetting> _CurrentButtonEventConfig;
    /// <summary>
    /// The visible image of the device
    /// </summary>
    private ImageSource _CurrentImage;
    /// <summary>
    /// The base device image
    /// </summary>
    private BitmapImage _BackgroundImage;
    /// <summary>
    /// Structure holding details about the images of the device buttons
    /// </summary>
    private class ButtonImage {
      /// <summary>
      /// Matches DeviceButtonSetting.ButtonId and the Id attribute of the Button element in the XML
      /// configuration.
      /// </summary>
      public string Id;
      public BitmapImage Image;
      /// <summary>
      /// Selected and Pressed are independent; CreateStateImage tints blue for selected only,
      /// yellow for pressed only and green for both.
      /// </summary>
      public bool Selected;
      public bool Pressed;
    }
    /// <summary>
    /// List of button images
    /// </summary>
    private List<ButtonImage> _DeviceButtonImageList;

    private bool _SpeechMikeEventHandlerInstalled;

    public string _LastEventId;

    /// <summary>
    /// Registers a new instance of DeviceImageControl with the manager
    /// </summary>
    /// <param name="control"></param>
    public void RegisterControl(DeviceImageControl control) {
      Trace.LogEnter("DeviceImageControlManager", "RegisterControl", "Control.Name={0}", control.Name);

      // The Contains check makes a second registration of the same control a no-op, so mouse
      // handlers are never attached twice.
      lock(_ControlList) {
        if (!_ControlList.Contains(control)) {
          // Called before the control is added so device button events can reach every registered
          // control.
          InstallSpeechMikeEventHandler();

          control.PreviewMouseDown += Control_PreviewMouseDown;
          control.PreviewMouseUp += Control_PreviewMouseUp;
          _ControlList.Add(control);
          // A new control at once shows the current image and last event text instead of waiting
          // for the next change.
          UpdateControl(control);
        }
      }
    }

    /// <summary>
    /// Unregisters an instance of DeviceImageControl from the manager
    /// </summary>
    /// <param name="control"></param>
    public void UnregisterControl(DeviceImageControl control) {
      Trace.LogEnter("DeviceImageControlManager", "UnregisterControl", "Control.Name={0}", control.Name);

      lock(_ControlList) {
        if (_ControlList.Contains(control)) {
          control.PreviewMouseDown -= Control_PreviewMouseDown;
          control.PreviewMouseUp -= Control_PreviewMouseUp;
          _ControlList.Remove(control);
        }
      }
    }

    /// <summary>
    /// Sets the manager to the new device
    /// </summary>
    /// <param name="newLFH"></param>
    /// <param name="buttonConfig"></param>
    public void SetDevice(int newLFH, ICollection<DeviceButtonSetting> buttonConfig) {
      Trace.LogEnter("DeviceImageControlManager", "SetDevice", "LFH={0}", newLFH);

      if (newLFH == 0) {
        // no device is connected

        _LFH = 0;
        // With LFH 0, UpdateControl clears image and text, so stale button config is dropped too.
        _CurrentButtonEventConfig = null;
        UpdateAllControls();
        return;
      }

      if (_LFH != newLFH) {
        // device was changed

        _LFH = newLFH;

        if (_Configuration == null) {
          // Parsed lazily once and kept for later device changes; a malformed resource throws here
          // on the first connected device.
          _Configuration = XElement.Parse(Resources.DeviceImageControlConfiguration);
        }

        _CurrentButtonEventConfig = buttonConfig;
        // LFH 1 or a missing button config means there is no picture; the image list is then left
        // as loaded for the previous device.
        _NoImageMode = _LFH == 1 || buttonConfig == null;

        if (!_NoImageMode) {
          LoadDeviceImages();
        }
      }
      else {
        // Same device: only the button-to-event mapping is refreshed, images and button states are
        // kept.
        _CurrentButtonEventConfig = buttonConfig;
      }

      UpdateAllControls();
    }

    /// <summary>
    /// Sets the selection state of a button
    /// </summary>
    /// <param name="buttonId"></param>
    /// <param name="selected"></param>
    /// <param name="pressed"></param>
    public void SetButtonState(string buttonId, bool? selected, bool? pressed = null) {
      Trace.LogEnter("DeviceImageControlManager", "SetButtonState", null, buttonId, selected, pressed);

      if (_NoImageMode) {
        return;
      }

      // SingleOrDefault throws if two button images share an Id; an unknown Id is silently
      // ignored.
      var buttonImage = _DeviceButtonImageList.SingleOrDefault(b => b.Id == buttonId);

      if (buttonImage == null) {
        return;
      }

      // Null leaves the respective state unchanged, so selection and pressing can be updated
      // separately.
      if (selected != null) {
        buttonImage.Selected = (bool)selected;
      }

      if (pressed != null) {
        buttonImage.Pressed = (bool)pressed;
      }

      // The composite image is rebuilt on every state change; it is not updated incrementally.
      CreateStateImage();
      UpdateAllControls();
    }

    /// <summary>
    /// Sets the selection state of a button, identifying the button by its associated event
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="selected"></param>

    public void SetButtonStateByEventId(string eventId, bool selected) {
      Trace.LogEnter("DeviceImageControlManager", "SetButtonStateByEventId", null, eventId, selected);

      if (_NoImageMode || _CurrentButtonEventConfig == null) {
        return;
      }

      // One event may be mapped to several buttons, and all of them are updated.
      var buttonByEvent = _CurrentButtonEventConfig.Where(b => b.EventId == eventId);

      foreach (var button in buttonByEvent) {
        SetButtonState(button.ButtonId, selected, null);
      }
    }

    /// <summary>
    /// Unselects all buttons
    /// </summary>
    public void ClearButtonSelection() {
      // Only the flags are cleared; the visible image keeps its tint until the next
      // CreateStateImage.
      if (_DeviceButtonImageList == null) {
        return;
      }

      foreach (var buttonImage in _DeviceButtonImageList) {
        buttonImage.Selected = false;
      }
    }

    /// <summary>
    /// Loads the resources for the current configuration
    /// </summary>
    private void LoadDeviceImages() {
      Trace.LogEnter("DeviceImageControlManager", "LoadDeviceImages");

      // Single throws if the XML has no entry or several entries for this LFH.
      var deviceConfig = _Configuration.Element("Devices").Elements("Device").Single(d => (int)d.Attribute("LFH") == _LFH);
      var buttonConfigType = deviceConfig.Attribute("ButtonType").Value;
      var buttonList = _Configuration.Element("Buttons").Elements("Device").Single(d => d.Attribute("Type").Value == buttonConfigType).Elements("Button");

      // load device image
      _BackgroundImage = new BitmapImage(new Uri("pack://application:,,,/GALNENIA.DeviceControlCenter.Configuration;component/DeviceImageControl/Resources/" + deviceConfig.Attribute("Image").Value));
      // Button images are read as 4 bytes per pixel in ButtonHitTest, so only 32-bit formats are
      // accepted.
      if (_BackgroundImage.Format.BitsPerPixel != 32) {
        throw new InvalidOperationException("INTERNAL ERROR: only RGBA images supported: " + _BackgroundImage.UriSource.AbsoluteUri);
      }

      // load button images
      _DeviceButtonImageList = new List<ButtonImage>();
      // Only buttons present both in the event config and in the XML get an image; others cannot
      // be tinted or hit.
      foreach (var button in _CurrentButtonEventConfig) {
        var buttonDef = buttonList.SingleOrDefault(b => b.Attribute("Id").Value == button.ButtonId);
        if (buttonDef != null) {
          // there is an image defined for this button

          var buttonImage = new ButtonImage() { Id = button.ButtonId, Image = new BitmapImage(new Uri("pack://application:,,,/GALNENIA.DeviceControlCenter.Configuration;component/DeviceImageControl/Resources/" + buttonDef.Attribute("Image").Value)) };
          if (buttonImage.Image.Format.BitsPerPixel != 32) {
            throw new InvalidOperationException("INTERNAL ERROR: only RGBA images supported: " + buttonImage.Image.UriSource.AbsoluteUri);
          }
          // The same relative coordinates and rectangle are used for background and button images,
          // so their sizes must match.
          if (buttonImage.Image.PixelWidth != _BackgroundImage.PixelWidth || buttonImage.Image.PixelHeight != _BackgroundImage.PixelHeight) {
            throw new InvalidOperationException("INTERNAL ERROR: button image must be the same size as device image: " + buttonImage.Image.UriSource.AbsoluteUri);
          }

          _DeviceButtonImageList.Add(buttonImage);
        }
      }

      // Starts untinted; all button states of the new list are false.
      _CurrentImage = _BackgroundImage;
    }
    
    /// <summary>
    /// Creates a new CurrentImage to reflect the current button selection state
    /// </summary>
    private void CreateStateImage() {
      // Width and Height are in device-independent units, whereas the bitmap below is sized in
      // pixels at the source DPI.
      var rect = new Rect(0, 0, _BackgroundImage.Width, _BackgroundImage.Height);
      var dv = new DrawingVisual();
      var dc = dv.RenderOpen();

      dc.DrawImage(_BackgroundImage, rect);

      foreach (var buttonImage in _DeviceButtonImageList) {
        if (buttonImage.Selected || buttonImage.Pressed) {
          var brush = new ImageBrush(buttonImage.Image);
          
          // The button image's alpha acts as mask, so only the button's shape is tinted over the
          // background.
          dc.PushOpacityMask(brush);
          // 20% opacity lets the device picture show through the tint.
          dc.PushOpacity(0.2);
          
          Color color = new Color();
          if (buttonImage.Selected && buttonImage.Pressed) {
            color = Colors.Green;
          } else if (buttonImage.Selected) {
            color = Colors.Blue;
          } else if (buttonImage.Pressed) {
            color = Colors.Yellow;
          }
          var maskBrush = new SolidColorBrush(color);

          dc.DrawRectangle(maskBrush, null, rect);
          
          // Pops opacity and mask in reverse order of pushing; both must be popped per button or
          // later buttons inherit them.
          dc.Pop();
          dc.Pop();
        }
      }

      // Must be closed before rendering, otherwise the drawing content is not committed.
      dc.Close();

      var bitmap = new RenderTargetBitmap(_BackgroundImage.PixelWidth, _BackgroundImage.PixelHeight, _BackgroundImage.DpiX, _BackgroundImage.DpiY, PixelFormats.Pbgra32);
      bitmap.Render(dv);

      _CurrentImage = bitmap;
    }

    /// <summary>
    /// Determines the button found at the specified coordinates and its associated event; returns false if there is none
    /// relX: x-coordinate relative to the width of the image in [0, 1]
    /// relY: y-coordinate relative to the height of the image in [0, 1]
    /// </summary>
    /// <param name="relX"></param>
    /// <param name="relY"></param>
    /// <returns></returns>
    public bool ButtonHitTest(double relX, double relY, out string buttonId, out string eventId) {
      Trace.LogEnter("DeviceImageControlManager", "ButtonHitTest", "relX={0:F2}; relY={1:F2}", relX, relY);

      if (_LFH <= 0 || _NoImageMode) {
        buttonId = null;
        eventId = null;
        return false;
      }

      // The first button image with a non-transparent pixel at the point wins; overlapping buttons
      // resolve by list order.
      foreach (var button in _DeviceButtonImageList) {
        // Example: a 200-pixel-wide image at relX 0.5 gives x 100; relX 1.0 gives 200, which is
        // limited to the last column 199.
        int x = Math.Min(Convert.ToInt32(button.Image.PixelWidth * relX), button.Image.PixelWidth - 1);
        int y = Math.Min(Convert.ToInt32(button.Image.PixelHeight * relY), button.Image.PixelHeight - 1);
        byte[] pixel = new byte[4];
        button.Image.CopyPixels(new Int32Rect(x, y, 1, 1), pixel, 4, 0);

        // Byte 3 is alpha for the 32-bit BGRA-ordered formats; any opacity counts as a hit.
        if (pixel[3] > 0) {
          // hit
          Trace.LogInfo("ButtonHitTest:{0}", button.Id);

          var buttonDef = _CurrentButtonEventConfig.SingleOrDefault(b => b.ButtonId == button.Id);

          buttonId = button.Id;
          // Null when the button is in the image list but has no mapping entry.
          eventId = buttonDef?.EventId;
          return true;
        }
      }

      buttonId = null;
      eventId = null;
      return false;
    }

    /// <summary>
    /// Update device image and event text in specified DeviceImageControl instance
    /// </summary>
    /// <param name="control"></param>
    private void UpdateControl(DeviceImageControl control) {
      Trace.LogEnter("DeviceImageControlManager", "UpdateControl", "Control.Name={0}", control.Name);

      if (_LFH > 0) {
        // In no-image mode only the event text is shown.
        control.DeviceImage.Source = _NoImageMode ? null : _CurrentImage;
        control.LastEventText.Content = FormatLastEvent();
      }
      else {
        control.DeviceImage.Source = null;
        control.LastEventText.Content = null;
      }
    }

    /// <summary>
    /// Updates device image and event text in all registered DeviceImageControl instances
    /// </summary>
    private void UpdateAllControls() {
      Trace.LogEnter("DeviceImageControlManager", "UpdateAllControls");

      lock(_ControlList) {
        foreach(DeviceImageControl control in _ControlList) {
          UpdateControl(control);
        }
      }
    }

    /// <summary>
    /// Relays unhandled SpeechMike control button press/release events
    /// </summary>
    /// <param name="lDeviceID"></param>
    /// <param name="SpeechMikeEventId"></param>
    /// <summary>
    /// Listens (once) to the button events of the devices, so that the image shows the buttons pressed.
    /// </summary>
    private void InstallSpeechMikeEventHandler() {
      if (_SpeechMikeEventHandlerInstalled) {
        return;
      }
      SpeechMike.Control.SPMEventButton += SpeechMike_SPMEventButton;
      _SpeechMikeEventHandlerInstalled = true;
    }

    private void SpeechMike_SPMEventButton(int lDeviceID, spmControlDeviceEvent SpeechMikeEventId) {
      Trace.LogEnter("DeviceImageControlManager", "SpeechMike_SPMEventButton", null, lDeviceID, SpeechMikeEventId);

      try {
        // The enum name such as spmXxxPressed is turned into a string so device and mouse events
        // share one path.
        ProcessEvent(SpeechMikeEventId.ToString());
      }
      catch (Exception ex) {
        Trace.LogException(ex, "DeviceImageControlManager.SpeechMike_SPMEventButton");
        Helpers.ShowError(ex, "DeviceImageControlManager.SpeechMike_SPMEventButton");
      }
    }

    private void Control_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      Trace.LogEnter("DeviceImageControlManager", "Control_PreviewMouseDown", "ChangedButton={0}", e.ChangedButton);

      switch (e.ChangedButton) {
        case System.Windows.Input.MouseButton.Left:
          ProcessEvent("MouseButtonLeftPressed");
          break;
        case System.Windows.Input.MouseButton.Right:
          ProcessEvent("MouseButtonRightPressed");
          break;
        case System.Windows.Input.MouseButton.Middle:
          ProcessEvent("ScrollWheelButtonPressed");
          break;
      }
    }

    private void Control_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      Trace.LogEnter("DeviceImageControlManager", "Control_PreviewMouseUp", "ChangedButton={0}", e.ChangedButton);

      switch (e.ChangedButton) {
        case System.Windows.Input.MouseButton.Left:
          ProcessEvent("MouseButtonLeftReleased");
          break;
        case System.Windows.Input.MouseButton.Right:
          ProcessEvent("MouseButtonRightReleased");
          break;
        case System.Windows.Input.MouseButton.Middle:
          ProcessEvent("ScrollWheelButtonReleased");
          break;
      }
    }

    public void ProcessEvent(string eventId) {
      Trace.LogEnter("DeviceImageControlManager", "ProcessEvent", null, eventId);

      // Strips the spm prefix from SpeechMike enum names so ids match the event config.
      if (eventId.StartsWith("spm")) {
        eventId = eventId.Substring(3);
      }
      // Stored with the Pressed or Released suffix, which FormatLastEvent parses again.
      _LastEventId = eventId;

      bool pressed;

      if (eventId.EndsWith("Pressed")) {
        pressed = true;
        // Removes the 7-character Pressed suffix, e.g. PlayPressed becomes Play.
        eventId = eventId.Substring(0, eventId.Length - 7);
      }
      else if (eventId.EndsWith("Released")) {
        pressed = false;
        // Removes the 8-character Released suffix.
        eventId = eventId.Substring(0, eventId.Length - 8);
      }
      else {
        Trace.LogInfo("neither pressed not released event in DeviceImageControlManager.SpeechMike_SPMEventButton:{0}", eventId);
        return;
      }

      Trace.LogInfo("DeviceImageControlManager.SpeechMike_SPMEventButton: eventId={0}; pressed={1}", eventId, pressed);
      if (eventId == "PlayStopToggle") {
        Trace.LogInfo("DeviceImageControlManager.SpeechMike_SPMEventButton: replacing PlayStopToggle with Play");
        // Buttons configured for Play light up when the device reports the toggle.
        eventId = "Play";
      }

      // The last event text is still refreshed when there is no picture.
      if (!_NoImageMode && _CurrentButtonEventConfig != null) {
        var buttonByEvent = _CurrentButtonEventConfig.Where(b => b.EventId == eventId);

        foreach (var buttonStr in buttonByEvent) {
          var buttonImage = _DeviceButtonImageList.SingleOrDefault(b => b.Id == buttonStr.ButtonId);

          if (buttonImage != null) {
            buttonImage.Pressed = pressed;
          }
        }

        CreateStateImage();
      }

      UpdateAllControls();
    }

    public string FormatLastEvent() {
      Trace.LogEnter("DeviceImageControlManager", "FormatLastEvent");

      if (string.IsNullOrEmpty(_LastEventId)) {
        return string.Empty;
      }
      
      var eventId = _LastEventId;

      bool pressed;

      if (eventId.EndsWith("Pressed")) {
        pressed = true;
        eventId = eventId.Substring(0, eventId.Length - 7);
      }
      else if (eventId.EndsWith("Released")) {
        pressed = false;
        eventId = eventId.Substring(0, eventId.Length - 8);
      }
      else {
        Trace.LogInfo("neither pressed not released event in DeviceImageControlManager.SpeechMike_SPMEventButton:{0}", eventId);
        return string.Empty;
      }

      // Single throws when the event id is not in AllEventList (it holds PlayStopToggle too).
      var e = NameIdList.AllEventList.Single(ev => ev.Id == eventId);

      return $"{e.Name} {(pressed ? Resources.PressedEvent : Resources.ReleasedEvent)}";
    }
  }
}
