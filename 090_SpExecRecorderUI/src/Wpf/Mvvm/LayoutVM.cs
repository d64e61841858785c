/*
 * Keeps the recorder window's layout state: which elements, menu items, commands and toolbar
 * buttons are hidden, text overrides, custom toolbar buttons and the flags the window binds to,
 * plus a few properties that read and write the window itself. Every visibility change goes
 * through SetVisibility and every plain flag through Set, so each raises a notification only when
 * the state really changes. Text and custom button changes always notify. Toolbar calls check
 * their id first, and a custom slot is accepted only between AddCustomToolbarButton and
 * RemoveCustomToolbarButton. The dictation properties command either toggles the panel flag here
 * or hands a click event to the AudioManagerVM.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using SpExec.Core.UI.Wpf.Mvvm.Foundation;
using SpExec.Recorder.Types.UI;
using SpExec.Recorder.UI.Wpf.Exceptions;
using SpExec.Recorder.UI.Wpf.Windows;
using ValdeZa.SpeechExec;
using ValdeZa.SpeechExec.Common.SystemSettings.SettingItems;

namespace SpExec.Recorder.UI.Wpf.Mvvm
{
    /// <summary>
    /// The recorder window's layout: which elements, menu items, commands and toolbar buttons it
    /// shows, its custom buttons, texts and labels, and the window's place and mode.
    /// </summary>
    public class LayoutVM : ObservableObject
    {
        private readonly AudioManagerVM _audioManagerVM;
        private readonly WndRecorder _window;
        /// <summary>
        /// Visibility is stored inverted: an id is shown unless it is in one of these hidden sets,
        /// so every element, menu item, command and toolbar button starts visible.
        /// </summary>
        private readonly HashSet<enUIElement> _hiddenUIElements = new HashSet<enUIElement>();
        private readonly Dictionary<enUIElement, string> _uiElementTexts = new Dictionary<enUIElement, string>();
        private readonly HashSet<RecorderMenuItem> _hiddenMenuItems = new HashSet<RecorderMenuItem>();
        private readonly HashSet<enCommand> _hiddenCommands = new HashSet<enCommand>();
        private readonly HashSet<enToolbarButton> _hiddenToolbarButtons = new HashSet<enToolbarButton>();
        /// <summary>
        /// Caption and icon for each added custom button; whether a key is present is what
        /// CheckToolbarButton tests.
        /// </summary>
        private readonly Dictionary<enCustomButtonId, Tuple<string, string>> _customButtons = new Dictionary<enCustomButtonId, Tuple<string, string>>();
        private bool _isSequencedRecording;
        /// <summary>
        /// The only flag that starts true; every other field keeps its default until set.
        /// </summary>
        private bool _isXVisible = true;
        private bool _useToggleForDictationProperties;
        private bool _isDictationPropertiesPanelVisible;
        private enUIMode _uiMode;
        private string _statusbarLabel;
        private TitleBarVisibility _titleBarInCompactMode;
        private bool _isSimplePlayer;
        private string[] _userLabels;

        /// <summary>
        /// Both references are kept for the object's lifetime: the window for the position and mode
        /// properties, and the audio manager for the properties click event.
        /// </summary>
        public LayoutVM(AudioManagerVM audioManagerVM, WndRecorder window)
        {
            _audioManagerVM = audioManagerVM;
            _window = window;
            DictationPropertiesCommand = new RelayCommand(ShowDictationProperties);
        }

        /// <summary>
        /// Shows or hides the properties panel when it is toggled in the window, else asks the
        /// application for its properties dialog.
        /// </summary>
        public ICommand DictationPropertiesCommand { get; }

        public bool IsSequencedRecording
        {
            get { return _isSequencedRecording; }
            set { Set(ref _isSequencedRecording, value, nameof(IsSequencedRecording)); }
        }

        /// <summary>Whether the window shows its cancel (X) button.</summary>
        public bool IsXVisible
        {
            get { return _isXVisible; }
            set { Set(ref _isXVisible, value, nameof(IsXVisible)); }
        }

        public bool UseToggleForDictationProperties
        {
            get { return _useToggleForDictationProperties; }
            set { Set(ref _useToggleForDictationProperties, value, nameof(UseToggleForDictationProperties)); }
        }

        public bool IsDictationPropertiesPanelVisible
        {
            get { return _isDictationPropertiesPanelVisible; }
            set { Set(ref _isDictationPropertiesPanelVisible, value, nameof(IsDictationPropertiesPanelVisible)); }
        }

        public enUIMode UIMode
        {
            get { return _uiMode; }
            set { Set(ref _uiMode, value, nameof(UIMode)); }
        }

        public string StatusbarLabel
        {
            get { return _statusbarLabel; }
            set { Set(ref _statusbarLabel, value, nameof(StatusbarLabel)); }
        }

        public TitleBarVisibility TitleBarInCompactMode
        {
            get { return _titleBarInCompactMode; }
            set { Set(ref _titleBarInCompactMode, value, nameof(TitleBarInCompactMode)); }
        }

        /// <summary>The simple player shows only the playback controls.</summary>
        public bool IsSimplePlayer
        {
            get { return _isSimplePlayer; }
            set { Set(ref _isSimplePlayer, value, nameof(IsSimplePlayer)); }
        }

        /// <summary>Texts of the user menu commands.</summary>
        public string[] UserLabels
        {
            get { return _userLabels; }
            // The default comparer compares arrays by reference, so changing items of the same
            // array and setting it again raises no notification.
            set { Set(ref _userLabels, value, nameof(UserLabels)); }
        }

        /// <summary>The application's hotkeys, which the window's menu shows beside its commands.</summary>
        public HotkeyItem[] Hotkeys { get; private set; }

        /// <summary>
        /// The window properties below read and write the window directly and raise no notification
        /// of their own, so bindings to them are not refreshed when they change.
        /// </summary>
        public bool IsAlwaysOnTop
        {
            get { return _window.Topmost; }
            set { _window.Topmost = value; }
        }

        public bool ShowInTaskbar
        {
            get { return _window.ShowInTaskbar; }
            set { _window.ShowInTaskbar = value; }
        }

        public Visibility Visibility
        {
            get { return _window.Visibility; }
        }

        public int WindowLeft
        {
            // The window's double coordinate is cut to an int, e.g. 120.7 becomes 120.
            get { return (int)_window.Left; }
            set { _window.Left = value; }
        }

        public int WindowTop
        {
            get { return (int)_window.Top; }
            set { _window.Top = value; }
        }

        public bool GetUIElementVisibility(enUIElement id)
        {
            return !_hiddenUIElements.Contains(id);
        }

        public void SetUIElementVisibility(enUIElement id, bool visible)
        {
            SetVisibility(_hiddenUIElements, id, visible);
        }

        /// <summary>The text shown on a UI element, or null for its own.</summary>
        public string GetUIElementText(enUIElement element)
        {
            string text;
            // Null means no override is set; storing null reads back the same way.
            return _uiElementTexts.TryGetValue(element, out text) ? text : null;
        }

        public void SetUIElementText(enUIElement element, string text)
        {
            _uiElementTexts[element] = text;
            // Notifies with an empty property name, which by the INotifyPropertyChanged convention
            // stands for all properties, and does so even when the text is unchanged.
            RaisePropertyChanged(string.Empty);
        }

        public bool GetMenuItemVisibility(RecorderMenuItem item)
        {
            return !_hiddenMenuItems.Contains(item);
        }

        public void SetMenuItemVisibility(RecorderMenuItem item, bool visible)
        {
            SetVisibility(_hiddenMenuItems, item, visible);
        }

        public bool GetCommandVisibility(enCommand id)
        {
            return !_hiddenCommands.Contains(id);
        }

        public void SetCommandVisibility(enCommand id, bool visible)
        {
            SetVisibility(_hiddenCommands, id, visible);
        }

        /// <summary>A custom button counts only once it was added.</summary>
        public bool GetToolbarButtonVisibility(enToolbarButton id)
        {
            // Checks before reading, so an undefined value or a custom button not yet added throws
            // instead of reading as visible.
            CheckToolbarButton(id);
            return !_hiddenToolbarButtons.Contains(id);
        }

        public void SetToolbarButtonVisibility(enToolbarButton id, bool visible)
        {
            CheckToolbarButton(id);
            SetVisibility(_hiddenToolbarButtons, id, visible);
        }

        public void AddCustomToolbarButton(enCustomButtonId id, string caption, string icon)
        {
            // Adding the same id twice throws; to change a caption or icon, remove the button
            // first.
            if (_customButtons.ContainsKey(id))
            {
                throw new CustomButtonAlreadyExistsException("The custom button " + id + " already exists.");
            }
            _customButtons[id] = Tuple.Create(caption, icon);
            // Clears any hidden mark left from an earlier use of this slot, so a newly added
            // button always starts visible.
            _hiddenToolbarButtons.Remove(ToToolbarButton(id));
            RaisePropertyChanged(string.Empty);
        }

        public void RemoveCustomToolbarButton(enCustomButtonId id)
        {
            // Removing an id that was never added changes nothing but still notifies. A hidden
            // mark stays until the next add clears it, and until then the toolbar calls for this
            // slot throw.
            _customButtons.Remove(id);
            RaisePropertyChanged(string.Empty);
        }

        public void UpdateHotkeys(HotkeyItem[] hotkeys)
        {
            Hotkeys = hotkeys;
            RaisePropertyChanged(nameof(Hotkeys));
        }

        private void ShowDictationProperties()
        {
            // With the toggle on, the flag flips here and the application hears nothing; otherwise
            // the flag is left alone and the click goes out as DictPropertyClicked.
            if (UseToggleForDictationProperties)
            {
                IsDictationPropertiesPanelVisible = !IsDictationPropertiesPanelVisible;
                return;
            }
            _audioManagerVM.RaiseCommandExecuting(UIControlEvent.DictPropertyClicked);
        }

        private void CheckToolbarButton(enToolbarButton id)
        {
            if (!Enum.IsDefined(typeof(enToolbarButton), id))
            {
                throw new ArgumentOutOfRangeException(nameof(id), id, "No such toolbar button.");
            }
            // Custom1 to Custom4 map to custom ids by their offset from Custom1. For example,
            // Custom3 minus Custom1 is 2, so Custom3 needs custom id 2 to have been added. The
            // range test and the offset both rely on the four values being consecutive.
            if (id >= enToolbarButton.Custom1 && id <= enToolbarButton.Custom4 && !_customButtons.ContainsKey((enCustomButtonId)(id - enToolbarButton.Custom1)))
            {
                throw new ArgumentOutOfRangeException(nameof(id), id, "The custom button was not added.");
            }
        }

        private static enToolbarButton ToToolbarButton(enCustomButtonId id)
        {
            // Inverse of the offset in CheckToolbarButton: custom id 0 gives Custom1 and 3 gives
            // Custom4.
            return enToolbarButton.Custom1 + (int)id;
        }

        private void SetVisibility<T>(HashSet<T> hidden, T id, bool visible)
        {
            // HashSet Remove and Add return whether the set changed, so showing an id that is
            // already visible, or hiding one already hidden, raises nothing.
            if (visible ? hidden.Remove(id) : hidden.Add(id))
            {
                RaisePropertyChanged(string.Empty);
            }
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // Uses the type's default equality, so setting an equal string or enum value is
            // skipped and only a real change notifies the one named property.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                RaisePropertyChanged(propertyName);
            }
        }
    }
}
