/*
 * Runs a dialog that either creates an operation element through a wizard or edits an existing one
 * in place, for six kinds: hotkey, text, start application, mouse button, DragonCommand and delay.
 * A null source element means wizard mode: page 0 picks the kind, Next opens that kind's page, and
 * Finish validates the input and builds a new element. Otherwise LoadValues fills the page from
 * the source, and OK validates the input and writes it back into that object. All buttons share
 * OperationsCommand, chosen by a string parameter. While capture is on, a PreviewKeyDown handler
 * records hotkeys, and GetKeyCharText shows the character each key produces.
 */
namespace GALNENIA.DeviceControlCenter.Configuration
{
	// ************************************************************************
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Forms.VisualStyles;
	using System.Windows.Input;
	using System.Windows.Media.Effects;
	using System.Windows.Shapes;
	using GALNENIA.Common.Logger;
	using Trace = GALNENIA.Common.Logger.Trace;
	using GALNENIA.DeviceControlCenter.Common;
	using GALNENIA.DeviceControlCenter.Common.EngineOperation;

	/// <summary>
	///   Interaction logic for ApplicationControlOperationElementEditorWindow.xaml
	/// </summary>
	public partial class ApplicationControlOperationElementEditorWindow : WindowBase
	{
		/// <summary>
		///   Operations Command.
		/// </summary>
		public static RoutedCommand OperationsCommand = new RoutedCommand("ApplicationControlOperationElementEditorWindow_OperationsCommand", typeof(ApplicationControlOperationElementEditorWindow));

		// ========================================================================

		private OperationElementBase _SourceOperationElement = null;
		/// <summary>
		/// Set only by SaveValues in wizard mode; it stays null until Finish passes validation.
		/// </summary>
		private OperationElementBase _NewOperationElement = null;
		/// <summary>
		/// Starting at false lets the constructor's assignment of true pass the setter's change
		/// check and update the labels.
		/// </summary>
		private bool _IsKeyboardCaptureOn = false;

		// ========================================================================

		/// <summary>
		///   Initializes a new instance of the <see cref="ApplicationControlOperationElementEditorWindow"/> class.
		/// </summary>
		/// <param name="sourceOperationElement"></param>
		public ApplicationControlOperationElementEditorWindow(OperationElementBase sourceOperationElement)
		{
			// The constructor order matters. Controls are created first, then the combo lists are
			// filled, then the source is stored, and only then are WizardMode and LoadValues used.
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "ApplicationControlOperationElementEditorWindow");
			InitializeComponent();
			// Must follow InitializeComponent, since the setter writes to the hotkey controls.
			this.IsKeyboardCaptureOn = true;
			// The lists must be filled before LoadValues selects the element's values from them
			// with Single.
			this.StartModeCombo.ItemsSource = GenericComboItemList<ProcessWindowStyle>.BuildFromEnum("ApplicationControlOperationElementEditorWindow_ApplicationStartMode_", Common.Properties.Resources.ResourceManager, ProcessWindowStyle.Hidden);
			this.MouseCombo.ItemsSource = GenericComboItemList<MouseButtonOperation>.BuildFromEnum("MouseButtonOperation_", Common.Properties.Resources.ResourceManager);
			this.DragonCombo.ItemsSource = GenericComboItemList<DragonCommand>.BuildFromEnum("DragonCommand_", Common.Properties.Resources.ResourceManager);

			// WizardMode, CurrentElementType and LoadValues all read this field, so it must be set
			// before they run.
			this._SourceOperationElement = sourceOperationElement;

			this.WizardButtonsPanel.Visibility = this.WizardMode ? Visibility.Visible : Visibility.Collapsed;
			this.DialogButtonsPanel.Visibility = this.WizardMode ? Visibility.Collapsed : Visibility.Visible;

			// Wizard mode starts on the type picker. Edit mode opens the page for the source
			// element's Type, and an unmapped Type throws.
			this.ContentTab.SelectedIndex = this.WizardMode ? 0 : PageNumberFromType(this.CurrentElementType.Value);
			this.NextButton.IsDefault = this.WizardMode;

			// Does nothing in wizard mode; in edit mode it copies the source element's fields into
			// the controls.
			this.LoadValues();

			Helpers.SetFocus((UIElement)this.ContentTab.SelectedContent);
		}

		// ========================================================================

		private bool WizardMode
		{
			// A null source element means a new element is being created.
			get { return _SourceOperationElement == null; }
		}

		public OperationElementBase Result
		{
			// In edit mode this is the source object even after Cancel; it carries the edits only
			// if OK passed validation.
			get { return this.WizardMode ? _NewOperationElement : _SourceOperationElement; }
		}

		// ========================================================================

		private OperationElementType? CurrentElementType
		{
			// In wizard mode this is the first checked radio of the six, or null if none is
			// checked, and null keeps Next disabled. In edit mode it is the source element's Type.
			get
			{
				if (this.WizardMode)
				{
					if (this.HotkeyRadio.IsChecked.Value) return OperationElementType.Hotkey;
					if (this.TextRadio.IsChecked.Value) return OperationElementType.Text;
					if (this.StartApplicationRadio.IsChecked.Value) return OperationElementType.StartApplication;
					if (this.MouseRadio.IsChecked.Value) return OperationElementType.MouseButton;
					if (this.DragonRadio.IsChecked.Value) return OperationElementType.DragonCommand;
					if (this.DelayRadio.IsChecked.Value) return OperationElementType.Delay;
					return null;
				}
				return _SourceOperationElement.Type;
			}
		}

		/// <summary>
		/// Page 0 is the type picker, so the six kinds take tab indexes 1 through 6 in this order;
		/// for example, MouseButton maps to 4. Any other value throws.
		/// </summary>
		private static int PageNumberFromType(OperationElementType type)
		{
			switch (type)
			{
				case OperationElementType.Hotkey: return 1;
				case OperationElementType.Text: return 2;
				case OperationElementType.StartApplication: return 3;
				case OperationElementType.MouseButton: return 4;
				case OperationElementType.DragonCommand: return 5;
				case OperationElementType.Delay: return 6;
				default: throw new InvalidOperationException("INTERNAL ERROR: unknown element type: " + type.ToString());
			}
		}

		// ========================================================================

		#region Command Handling

		private void OperationsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// Dispatches on the string parameter; each known case sets e.Handled.
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "OperationsCommand_Executed", "Parameter={0}", e.Parameter);

			switch ((string)e.Parameter)
			{
				case "Previous":
					// Goes back to the type picker and makes Next the default button again.
					this.ContentTab.SelectedIndex = 0;
					Helpers.SetFocus((UIElement)this.ContentTab.SelectedContent);
					this.NextButton.IsDefault = true;
					this.FinishButton.IsDefault = false;
					e.Handled = true;
					break;

				case "Next":
					// CanExecute enables Next only when a kind is chosen, so .Value does not
					// throw. Capture is switched on again on arrival at the page.
					this.ContentTab.SelectedIndex = PageNumberFromType(this.CurrentElementType.Value);
					Helpers.SetFocus((UIElement)this.ContentTab.SelectedContent);
					this.IsKeyboardCaptureOn = true;
					this.NextButton.IsDefault = false;
					this.FinishButton.IsDefault = true;
					e.Handled = true;
					break;

				case "Finish":
				case "OK":
					// If validation fails, the window stays open with a message shown. If it
					// succeeds, the values are saved, and DialogResult = true closes a window
					// opened with ShowDialog.
					if (this.ValidateValues())
					{
						this.SaveValues();
						this.DialogResult = true;
					}
					e.Handled = true;
					break;

				case "Cancel":
					// Closes without saving, so an edited source element keeps its earlier field
					// values.
					this.DialogResult = false;
					e.Handled = true;
					break;

				case "ExecutablePathBrowseButton":
					// The current path seeds the dialog, and the text box changes only on OK.
					System.Windows.Forms.OpenFileDialog open = new System.Windows.Forms.OpenFileDialog();
					open.CheckFileExists = true;
					open.CheckPathExists = true;
					open.FileName = this.ExecutablePathText.Text;
					open.ValidateNames = true;
					open.Filter = Properties.Resources.StartApplication_ExecutableBrowseFilter;
					open.Title = Properties.Resources.StartApplication_ExecutableBrowseTitle;
					if (open.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						this.ExecutablePathText.Text = open.FileName;
					}
					e.Handled = true;
					break;

				case "InitialFolderBrowseButton":
					// The folder picker starts at the current folder text and replaces it only on
					// OK.
					System.Windows.Forms.FolderBrowserDialog folder = new System.Windows.Forms.FolderBrowserDialog();
					folder.ShowNewFolderButton = true;
					folder.SelectedPath = this.InitialFolderText.Text;
					folder.Description = Properties.Resources.StartApplication_InitialFolderBrowseDescription;
					if (folder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						this.InitialFolderText.Text = folder.SelectedPath;
					}
					e.Handled = true;
					break;

				default:
					// Unknown parameters are logged and not marked handled.
					Trace.LogError("INTERNAL ERROR: unknown command in ApplicationControlConfigurationPage.OperationsCommand_Executed: {0}", e.Parameter);
					break;
			}
		}

		/// <summary>
		/// Enables buttons by mode and page. In the wizard on page 0, Next needs a chosen kind; on
		/// any later page, Previous and Finish are enabled instead. OK exists only in edit mode.
		/// Unknown parameters leave CanExecute false and unhandled.
		/// </summary>
		private void OperationsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "OperationsCommand_CanExecute", "Parameter={0}", e.Parameter);
			switch ((string)e.Parameter)
			{
				case "Previous":
					e.CanExecute = this.WizardMode && this.ContentTab.SelectedIndex > 0;
					e.Handled = true;
					break;

				case "Next":
					e.CanExecute = this.WizardMode && this.ContentTab.SelectedIndex == 0 && this.CurrentElementType.HasValue;
					e.Handled = true;
					break;

				case "Finish":
					e.CanExecute = this.WizardMode && this.ContentTab.SelectedIndex > 0;
					e.Handled = true;
					break;

				case "OK":
					e.CanExecute = !this.WizardMode;
					e.Handled = true;
					break;

				case "Cancel":
					e.CanExecute = true;
					e.Handled = true;
					break;

				case "ExecutablePathBrowseButton":
				case "InitialFolderBrowseButton":
					// Both browse buttons work only while the start-application page is selected.
					e.CanExecute = this.ContentTab.SelectedItem == this.StartApplicationPage;
					e.Handled = true;
					break;

				default: break;
			}
		}
		#endregion

		// ========================================================================

		#region Load/Save
		private void LoadValues()
		{
			// Copies the source element's fields into its page. Each cast assumes the element's
			// Type matches its runtime class.
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "LoadValues");

			if (this.WizardMode) return;

			// Selects the page for the source element's type.
			this.ContentTab.SelectedIndex = PageNumberFromType(this.CurrentElementType.Value);

			switch (this.CurrentElementType.Value)
			{
				case OperationElementType.Hotkey:
					{
						OperationElementHotkey element = (OperationElementHotkey)_SourceOperationElement;
						// Tag holds the Key itself, and GetHotkey reads it back from there.
						this.HotkeyCodeText.Tag = element.Hotkey.Key;
						this.HotkeyCodeText.Text = element.Hotkey.Key.ToString();
						this.HotkeyCharText.Text = GetKeyCharText(element.Hotkey.Key);
						// Each box is checked by masking one flag; for example, Modifiers =
						// Alt|Windows checks only Alt and Windows.
						this.HotkeyAltCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt);
						this.HotkeyControlCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);
						this.HotkeyShiftCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
						this.HotkeyWindowsCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows);
						break;
					}

				case OperationElementType.Text:
					{
						OperationElementText element = (OperationElementText)_SourceOperationElement;
						this.TextText.Text = element.Text;
						break;
					}

				case OperationElementType.StartApplication:
					{
						OperationElementStartApplication element = (OperationElementStartApplication)_SourceOperationElement;

						this.ExecutablePathText.Text = element.Path;
						this.CommandLineText.Text = element.CommandLine;
						this.InitialFolderText.Text = element.InitialFolder;
						// Single throws unless exactly one list item carries the element's
						// StartMode.
						this.StartModeCombo.SelectedItem = ((GenericComboItemList<ProcessWindowStyle>)this.StartModeCombo.ItemsSource).Single(i => i.Value == element.StartMode);
						break;
					}

				case OperationElementType.MouseButton:
					{
						OperationElementMouseButton element = (OperationElementMouseButton)_SourceOperationElement;
						this.MouseCombo.SelectedItem = ((GenericComboItemList<MouseButtonOperation>)this.MouseCombo.ItemsSource).Single(i => i.Value == element.MouseButton);
						break;
					}

				case OperationElementType.DragonCommand:
					{
						OperationElementDragonCommand element = (OperationElementDragonCommand)_SourceOperationElement;
						// Only the command is loaded for this kind.
						this.DragonCombo.SelectedItem = ((GenericComboItemList<DragonCommand>)this.DragonCombo.ItemsSource).Single(i => i.Value == element.DragonCommand);
						break;
					}

				case OperationElementType.Delay:
					{
						OperationElementDelay element = (OperationElementDelay)_SourceOperationElement;
						this.DelayEdit.Value = element.Delay;
						break;
					}
			}
		}

		/// <summary>
		/// Validates the current kind's page and returns directly from each case. On failure it
		/// shows a message and, in most cases, focuses the control at fault. SaveValues depends on
		/// these checks before it casts or unwraps values. An unlisted kind returns false.
		/// </summary>
		private bool ValidateValues()
		{
			var elementInFocus = FocusManager.GetFocusedElement(this);
			var keyboardElementInFocus = Keyboard.FocusedElement;

			switch (this.CurrentElementType.Value)
			{
				case OperationElementType.Hotkey:
					{
						Hotkey hk = this.GetHotkey();
						if (hk == null)
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_HotkeyMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.HotkeyCodeText.Focus();
							return false;
						}

						// Only an exact key and modifier match against Helpers.InvalidHotkeys is
						// rejected.
						if (Helpers.InvalidHotkeys.Any(i => i.Key == hk.Key && i.Modifiers == hk.Modifiers))
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_HotkeyInvalidCombination, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.HotkeyCodeText.Focus();
							return false;
						}

						return true;
					}

				case OperationElementType.Text:
					{
						// Null or empty text fails; text made only of spaces passes.
						if (String.IsNullOrEmpty(this.TextText.Text))
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_HotkeyMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.TextText.Focus();
							return false;
						}
						return true;
					}

				case OperationElementType.StartApplication:
					{
						if (String.IsNullOrEmpty(this.ExecutablePathText.Text))
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_ExecutablePathMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.ExecutablePathText.Focus();
							return false;
						}

						// A start mode must be chosen, because SaveValues casts SelectedItem
						// without a null check.
						if (this.StartModeCombo.SelectedItem == null)
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_StartModeMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.StartModeCombo.Focus();
							return false;
						}

						return true;
					}

				case OperationElementType.MouseButton:
					{
						if (this.MouseCombo.SelectedItem == null)
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_MouseButtonMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.MouseCombo.Focus();
							return false;
						}
						return true;
					}

				case OperationElementType.DragonCommand:
					{
						if (this.DragonCombo.SelectedItem == null)
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_DragonCommandMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							this.DragonCombo.Focus();
							return false;
						}
						return true;
					}

				case OperationElementType.Delay:
					{
						// UpdateValue runs before Value is read; a missing value fails here so
						// SaveValues can unwrap it.
						this.DelayEdit.UpdateValue();
						if (this.DelayEdit.Value.HasValue == false)
						{
							MessageBox.Show(this, Properties.Resources.ApplicationControlOperationElementEditorWindow_DelayError, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
							return false;
						}
						return true;
					}

				default:
					return false;
			}
		}

		/// <summary>
		/// Call only after ValidateValues has returned true. Wizard mode creates a new element of
		/// the concrete type and stores it in _NewOperationElement; edit mode casts the source
		/// element and overwrites its fields.
		/// </summary>
		private void SaveValues()
		{
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "SaveValues");

			switch (this.CurrentElementType.Value)
			{
				case OperationElementType.Hotkey:
					{
						OperationElementHotkey element;
						if (this.WizardMode)
						{
							// The chained assignment stores the new element in the field and keeps
							// a typed local reference for the field writes below.
							_NewOperationElement = element = new OperationElementHotkey();
						}
						else
						{
							element = (OperationElementHotkey)_SourceOperationElement;
						}
						// GetHotkey builds a new Hotkey from Tag and the modifier check boxes.
						element.Hotkey = this.GetHotkey();
						
						break;
					}

				case OperationElementType.Text:
					{
						OperationElementText element;
						if (this.WizardMode)
						{
							_NewOperationElement = element = new OperationElementText();
						}
						else
						{
							element = (OperationElementText)_SourceOperationElement;
						}
						element.Text = this.TextText.Text;
						break;
					}

				case OperationElementType.StartApplication:
					{
						OperationElementStartApplication element;
						if (this.WizardMode)
						{
							_NewOperationElement = element = new OperationElementStartApplication();
						}
						else
						{
							element = (OperationElementStartApplication)_SourceOperationElement;
						}
						element.Path = this.ExecutablePathText.Text;
						element.CommandLine = this.CommandLineText.Text;
						element.InitialFolder = this.InitialFolderText.Text;
						// ValidateValues has already ensured that a start mode is selected.
						element.StartMode = ((GenericComboItem<ProcessWindowStyle>)this.StartModeCombo.SelectedItem).Value;

						break;
					}

				case OperationElementType.MouseButton:
					{
						OperationElementMouseButton element;
						if (this.WizardMode)
						{
							_NewOperationElement = element = new OperationElementMouseButton();
						}
						else
						{
							element = (OperationElementMouseButton)_SourceOperationElement;
						}
						element.MouseButton = ((GenericComboItem<MouseButtonOperation>)MouseCombo.SelectedItem).Value;
						break;
					}

				case OperationElementType.DragonCommand:
					{
						OperationElementDragonCommand element;
						if (this.WizardMode)
						{
							_NewOperationElement = element = new OperationElementDragonCommand();
						}
						else
						{
							element = (OperationElementDragonCommand)_SourceOperationElement;
						}
						element.DragonCommand = ((GenericComboItem<DragonCommand>)DragonCombo.SelectedItem).Value;
						break;
					}

				case OperationElementType.Delay:
					{
						OperationElementDelay element;
						if (this.WizardMode)
						{
							_NewOperationElement = element = new OperationElementDelay();
						}
						else
						{
							element = (OperationElementDelay)_SourceOperationElement;
						}
						// Value.Value would throw on null; ValidateValues rejected that case
						// first.
						element.Delay = this.DelayEdit.Value.Value;
						break;
					}
			}
		}

		#endregion

		// ========================================================================

		#region Hotkeys

		private bool IsKeyboardCaptureOn
		{
			// The setter acts only on a change. It swaps the on and off labels and makes the
			// hotkey code text box read-only while capture is off.
			get { return _IsKeyboardCaptureOn; }
			set
			{
				if (_IsKeyboardCaptureOn != value)
				{
					Trace.LogInfo("changing IsKeyboardCaptureOn to {0}", value);
					_IsKeyboardCaptureOn = value;

					this.HotkeyKeyCaptureOnLabel.Visibility = _IsKeyboardCaptureOn ? Visibility.Visible : Visibility.Hidden;
					this.HotkeyKeyCaptureOffLabel.Visibility = !_IsKeyboardCaptureOn ? Visibility.Visible : Visibility.Hidden;
					this.HotkeyCodeText.IsReadOnly = !_IsKeyboardCaptureOn;
				}
			}
		}

		/// <summary>
		/// Runs before any control sees a key, and only while the hotkey page is selected. Pause
		/// toggles capture. While capture is on, each key is marked handled so it does not reach
		/// the focused control, and it is turned into a modifier toggle or a key selection.
		/// </summary>
		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Filter input
			if (this.HotkeyPage.IsSelected == false) return;

			// Log
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "Window_PreviewKeyDown", "Key={0}", e.Key);

			// If this turns capture off, the next line returns. If it turns capture on, Pause
			// falls through to its empty case below.
			if (e.Key == Key.Pause)
			{
				Trace.LogInfo("Hotkey: changing keyboard capture");
				this.IsKeyboardCaptureOn = !this.IsKeyboardCaptureOn;
			}
			if (this.IsKeyboardCaptureOn == false) return;

			// Handle
			e.Handled = true;

			// When Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
			// SystemKey is preferred whenever it is set.
			Key key = (e.SystemKey != Key.None) ? e.SystemKey : e.Key;
			Trace.LogInfo("Hotkey: handling key {0}", key);
			switch (key)
			{
				case Key.LeftAlt:
				case Key.RightAlt:
				case Key.System:
					Trace.LogInfo("Hotkey: changing alt state");
					// Modifier keys toggle their check box; pressing Alt twice clears Alt.
					this.HotkeyAltCheck.IsChecked = !this.HotkeyAltCheck.IsChecked.Value;
					break;

				case Key.LeftCtrl:
				case Key.RightCtrl:
					Trace.LogInfo("Hotkey: changing control state");
					this.HotkeyControlCheck.IsChecked = !this.HotkeyControlCheck.IsChecked.Value;
					break;

				case Key.LeftShift:
				case Key.RightShift:
					Trace.LogInfo("Hotkey: changing shift state");
					this.HotkeyShiftCheck.IsChecked = !this.HotkeyShiftCheck.IsChecked.Value;
					break;

				case Key.LWin:
				case Key.RWin:
					Trace.LogInfo("Hotkey: changing windows state");
					this.HotkeyWindowsCheck.IsChecked = !this.HotkeyWindowsCheck.IsChecked.Value;
					break;

				case Key.Pause:
					// Captured already
					break;

				default:
					// Only keys in Helpers.ValidKeys are accepted; any other key clears the
					// current selection.
					if (Helpers.ValidKeys.Contains(key))
					{
						Trace.LogInfo("Hotkey: supported key");
						this.HotkeyCodeText.Tag = key;
						// Tag keeps the Key for GetHotkey, while the two text boxes show its name
						// and its character.
						this.HotkeyCodeText.Text = key.ToString();
						this.HotkeyCharText.Text = GetKeyCharText(key);
					}
					else
					{
						Trace.LogInfo("Hotkey: not supported key");
						// A null Tag makes GetHotkey return null, so validation reports the hotkey
						// as missing.
						this.HotkeyCodeText.Tag = null;
						this.HotkeyCodeText.Text = Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_InvalidKey;
						this.HotkeyCharText.Text = String.Empty;
					}
					break;
			}
		}

		/// <summary>
		/// Turns a WPF Key into the character it produces, or into the non-character resource text.
		/// KeyInterop converts the key to a Win32 virtual-key code, and MapVirtualKey with
		/// MAPVK_VK_TO_CHAR gives the character for that code, or 0 if there is none. For example,
		/// Key.Enter gives code 13, a control character, so the result is the non-character text.
		/// </summary>
		private static string GetKeyCharText(Key key)
		{
			Trace.LogEnter("ApplicationControlOperationElementEditorWindow", "GetKeyCharText", (string)null, key);

			string result;
			int vk_code = KeyInterop.VirtualKeyFromKey(key);
			Trace.LogInfo("GetKeyCharText: Key={0} -> VK_CODE={1}", key, vk_code);

			// The mask keeps only the low 16 bits of the returned value, where the character code
			// sits.
			ushort charCode = (ushort)(WinApi.MapVirtualKey((uint)vk_code, (uint)MAP_TYPE.MAPVK_VK_TO_CHAR) & (uint)0x0000FFFF);
			Trace.LogInfo("GetKeyCharText: VK_CODE={0} -> charCode={1}", vk_code, charCode);

			if (charCode != 0)
			{
				char c = Convert.ToChar(charCode);
				Trace.LogInfo("GetKeyCharText: charCode={0} -> char={1}", charCode, c);
				// Control characters such as carriage return or tab are shown as the non-character
				// text, not as the raw character.
				if (Char.IsControl(c))
				{
					result = Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey;
				}
				else
				{
					result = Convert.ToString(c);
				}
			}
			else
			{
				result = Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey;
			}

			Trace.LogInfo("GetKeyCharText: key={0} -> text={1}", key, result);
			return result;
		}


		/// <summary>
		/// Returns null if no key is stored in Tag. Otherwise the key is combined with an OR of the
		/// checked modifiers; for example, with Control and Shift checked, Modifiers becomes
		/// Control|Shift.
		/// </summary>
		private Hotkey GetHotkey()
		{
			if (this.HotkeyCodeText.Tag == null)
			{
				return null;
			}
			
			Hotkey result = new Hotkey();
			result.Key = (Key)HotkeyCodeText.Tag;

			// IsChecked.Value assumes no box is in the indeterminate state.
			if (HotkeyAltCheck.IsChecked.Value)     result.Modifiers |= ModifierKeys.Alt;
			if (HotkeyControlCheck.IsChecked.Value) result.Modifiers |= ModifierKeys.Control;
			if (HotkeyShiftCheck.IsChecked.Value)   result.Modifiers |= ModifierKeys.Shift;
			if (HotkeyWindowsCheck.IsChecked.Value) result.Modifiers |= ModifierKeys.Windows;

			return result;
		}

		#endregion
	}
}
