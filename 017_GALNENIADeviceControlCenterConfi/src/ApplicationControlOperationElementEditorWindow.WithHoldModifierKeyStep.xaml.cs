/*
 * Runs a dialog that either creates a new operation element through a two-step wizard or edits an
 * existing one in place. It covers seven kinds: hotkey, text, start application, mouse button,
 * DragonCommand, delay and hold modifier key. A null source element means wizard mode: tab page 0
 * picks the kind by radio button, Next jumps to that kind's page, and Finish validates the input
 * and builds a new element. With a source element, LoadValues copies its fields into the page
 * controls, and OK validates them and writes them back into that same object. Every button goes
 * through OperationsCommand, chosen by a string parameter. While capture is on, a window-level
 * PreviewKeyDown handler turns key presses on the hotkey page into a key and modifier selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;
using Trace = GALNENIA.Common.Logger.Trace;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// Interaction logic for ApplicationControlOperationElementEditorWindow.xaml
    /// </summary>
    public partial class ApplicationControlOperationElementEditorWindow : WindowBase
    {
        #region private instance variables

        /// <summary>
        /// Element being edited; null selects wizard mode. In edit mode SaveValues writes straight
        /// into this object, so OK changes the caller's own instance.
        /// </summary>
        private OperationElementBase _SourceOperationElement;
        /// <summary>
        /// Filled only by SaveValues in wizard mode, so it stays null until Finish passes
        /// validation; after Cancel in wizard mode, Result is null.
        /// </summary>
        private OperationElementBase _NewOperationElement;

        /// <summary>
        /// Backing field for IsKeyboardCaptureOn. It starts false, so the constructor's assignment
        /// of true passes the setter's change check and updates the capture labels and the text
        /// box.
        /// </summary>
        private bool _IsKeyboardCaptureOn;

        #endregion // private instance variables

        #region public static fields

        /// <summary>
        /// One routed command serves every button. The string CommandParameter ("Previous", "Next",
        /// "Finish", "OK", "Cancel", "ExecutablePathBrowseButton", "InitialFolderBrowseButton")
        /// selects the case in both OperationsCommand_Executed and OperationsCommand_CanExecute.
        /// </summary>
        public static RoutedCommand OperationsCommand =
            new RoutedCommand("ApplicationControlOperationElementEditorWindow_OperationsCommand", typeof(ApplicationControlOperationElementEditorWindow));

        #endregion // public static fields

        #region constructor

        /// <summary>
        /// A null sourceOperationElement opens the wizard; otherwise the window edits that element.
        /// allowHoldModifierKey controls whether the hold-modifier radio can be chosen. Steps run
        /// in order: the controls are created, the combo lists are filled, the source is stored,
        /// and then the mode-dependent panels, the page and the loaded values are set up.
        /// </summary>
        public ApplicationControlOperationElementEditorWindow(OperationElementBase sourceOperationElement, bool allowHoldModifierKey)
        {
            Trace.LogEnter();

            this.InitializeComponent();

            // Must come after InitializeComponent, because the setter writes to the hotkey labels
            // and text box. Capture starts on, so the hotkey page records keys at once.
            this.IsKeyboardCaptureOn = true;

            // The item lists must exist before LoadValues runs, because LoadValues picks the
            // element's current value out of each list with Single.
            this.StartModeCombo.ItemsSource = GenericComboItemList<ProcessWindowStyle>.BuildFromEnum("ApplicationControlOperationElementEditorWindow_ApplicationStartMode_", Common.Properties.Resources.ResourceManager, ProcessWindowStyle.Hidden);
            this.MouseCombo.ItemsSource = GenericComboItemList<MouseButtonOperation>.BuildFromEnum("MouseButtonOperation_", Common.Properties.Resources.ResourceManager);
            this.DragonCombo.ItemsSource = GenericComboItemList<DragonCommand>.BuildFromEnum("DragonCommand_", Common.Properties.Resources.ResourceManager);

            // Must be assigned before WizardMode, CurrentElementType or LoadValues is read, since
            // all three depend on it.
            this._SourceOperationElement = sourceOperationElement;

            // Wizard mode shows the Previous/Next/Finish panel; edit mode shows the OK/Cancel
            // panel instead.
            this.WizardButtonsPanel.Visibility = (this.WizardMode ? Visibility.Visible : Visibility.Collapsed);
            this.DialogButtonsPanel.Visibility = (this.WizardMode ? Visibility.Collapsed : Visibility.Visible);

            // In wizard mode: page 0 is the type selection page. In configuration editor: the tab index matches the page type if we enumerate the pages in the OperationElementType order.
            this.ContentTab.SelectedIndex = (this.WizardMode ? 0 : PageNumberFromType(this.CurrentElementType.Value));

            // On the type page, Enter triggers Next. The Previous and Next cases later swap
            // IsDefault between NextButton and FinishButton.
            this.NextButton.IsDefault = this.WizardMode;

            // When false, the user cannot pick the hold-modifier kind in the wizard; in edit mode
            // the kind comes from the source element instead.
            this.HoldModifierKeyRadio.IsEnabled = allowHoldModifierKey;

            // Returns at once in wizard mode; in edit mode it fills the controls of the selected
            // page from the source element.
            this.LoadValues();

            // Runs after LoadValues so the visibility of the mimic text matches whatever
            // DragonCombo selection LoadValues made. In wizard mode the combo is empty, so the
            // mimic text starts hidden.
            this.SetDragonRecognitionMimicText();

            // The cast assumes each tab's content is a UIElement.
            Helpers.SetFocus((UIElement)this.ContentTab.SelectedContent);
        }

        #endregion // constructor

        #region public properties

        /// <summary>
        /// Wizard mode returns the newly built element, or null if Finish never succeeded. Edit
        /// mode always returns the source object, which holds the edits only if OK passed
        /// validation.
        /// </summary>
        public OperationElementBase Result { get { return (this.WizardMode ? this._NewOperationElement : this._SourceOperationElement); } }

        #endregion // public properties

        #region private properties

        /// <summary>
        /// The only switch between the two modes; it is fixed by the constructor argument for the
        /// window's lifetime.
        /// </summary>
        private bool WizardMode { get { return (this._SourceOperationElement == null); } }

        /// <summary>
        /// The element kind the window is working on. In wizard mode it is the first checked radio
        /// in the order shown, or null if none is checked, and a null value disables Next in
        /// OperationsCommand_CanExecute. In edit mode it is the source element's Type.
        /// </summary>
        private OperationElementType? CurrentElementType
        {
            get
            {
                if (this.WizardMode)
                {
                    if (this.HotkeyRadio.IsChecked.Value)
                        return OperationElementType.Hotkey;
                    else if (this.TextRadio.IsChecked.Value)
                        return OperationElementType.Text;
                    else if (this.StartApplicationRadio.IsChecked.Value)
                        return OperationElementType.StartApplication;
                    else if (this.MouseRadio.IsChecked.Value)
                        return OperationElementType.MouseButton;
                    else if (this.DragonRadio.IsChecked.Value)
                        return OperationElementType.DragonCommand;
                    else if (this.DelayRadio.IsChecked.Value)
                        return OperationElementType.Delay;
                    else if (this.HoldModifierKeyRadio.IsChecked.Value)
                        return OperationElementType.HoldModifierKey;
                    else
                        return null;
                }
                else
                    return this._SourceOperationElement.Type;
            }
        }

        #endregion // private properties

        #region private static functions

        /// <summary>
        /// Maps each kind to its ContentTab index. Index 0 is the type picker, so the kinds take 1
        /// through 7, and the tab items must stay in this order; for example, Delay maps to page 6.
        /// Any other value throws.
        /// </summary>
        private static int PageNumberFromType(OperationElementType type)
        {
            switch (type)
            {
                case OperationElementType.Hotkey:
                    return 1;
                case OperationElementType.Text:
                    return 2;
                case OperationElementType.StartApplication:
                    return 3;
                case OperationElementType.MouseButton:
                    return 4;
                case OperationElementType.DragonCommand:
                    return 5;
                case OperationElementType.Delay:
                    return 6;
                case OperationElementType.HoldModifierKey:
                    return 7;
                default:
                    throw new InvalidOperationException("INTERNAL ERROR: unknown element type: " + type.ToString());
            }
        }

        #endregion // private static functions

        #region event handlers

        /// <summary>
        /// Performs the button action named by the string parameter. Each handled case sets
        /// e.Handled so the command stops routing.
        /// </summary>
        private void OperationsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter("Parameter={0}", e.Parameter);

            string controlName = (string)e.Parameter;

            switch (controlName)
            {
                // Goes back to the type picker and makes Next the default button again.
                case "Previous":
                    {
                        this.ContentTab.SelectedIndex = 0;
                        Helpers.SetFocus((UIElement)this.ContentTab.SelectedContent);
                        this.NextButton.IsDefault = true;
                        this.FinishButton.IsDefault = false;
                        e.Handled = true;
                    }
                    break;
                case "Next":
                    {
                        // CanExecute enables Next only when CurrentElementType has a value, so
                        // .Value does not throw here. Capture is switched back on each time a page
                        // is entered.
                        this.ContentTab.SelectedIndex = PageNumberFromType(this.CurrentElementType.Value);
                        Helpers.SetFocus((UIElement)this.ContentTab.SelectedContent);
                        this.IsKeyboardCaptureOn = true;
                        this.NextButton.IsDefault = false;
                        this.FinishButton.IsDefault = true;
                        e.Handled = true;
                    }
                    break;
                // Finish and OK share one path. When validation fails, ValidateValues has already
                // shown a message, and the window stays open. When it succeeds, the values are
                // saved and DialogResult is set to true, which closes a window shown with
                // ShowDialog.
                case "Finish":
                case "OK":
                    {
                        if (this.ValidateValues())
                        {
                            this.SaveValues();
                            this.DialogResult = true;
                        }
                        e.Handled = true;
                    }
                    break;
                case "Cancel":
                    {
                        // Closes without SaveValues, so in edit mode the source element keeps its
                        // previous field values.
                        this.DialogResult = false;
                        e.Handled = true;
                    }
                    break;
                case "ExecutablePathBrowseButton":
                    {
                        // The current path seeds the WinForms open-file dialog, and the text box
                        // changes only when the user confirms with OK.
                        System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
                        dlg.CheckFileExists = true;
                        dlg.CheckPathExists = true;
                        dlg.FileName = this.ExecutablePathText.Text;
                        dlg.ValidateNames = true;

                        dlg.Filter = Configuration.Properties.Resources.StartApplication_ExecutableBrowseFilter;
                        dlg.Title = Configuration.Properties.Resources.StartApplication_ExecutableBrowseTitle;

                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            this.ExecutablePathText.Text = dlg.FileName;

                        e.Handled = true;
                    }
                    break;
                case "InitialFolderBrowseButton":
                    {
                        // The folder picker starts at the current folder text, and its selection
                        // replaces the text only on OK.
                        System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
                        dlg.ShowNewFolderButton = true;
                        dlg.SelectedPath = this.InitialFolderText.Text;
                        dlg.Description = Configuration.Properties.Resources.StartApplication_InitialFolderBrowseDescription;

                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            this.InitialFolderText.Text = dlg.SelectedPath;

                        e.Handled = true;
                    }
                    break;
                default:
                    // Unknown parameters are logged and left unhandled.
                    Trace.LogError("INTERNAL ERROR: unknown command in ApplicationControlConfigurationPage.OperationsCommand_Executed: {0}", e.Parameter);
                    break;
            }
        }
        /// <summary>
        /// Enables each button by mode and page. For example, in the wizard on page 0 with the Text
        /// radio checked, Next is enabled while Previous and Finish are not. After Next the index
        /// is 2, so Previous and Finish become enabled and Next is disabled. Unknown parameters
        /// leave CanExecute at its default of false and are not marked handled.
        /// </summary>
        private void OperationsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Trace.LogEnter("Parameter={0}", e.Parameter);

            string controlName = (string)e.Parameter;

            switch (controlName)
            {
                case "Previous":
                    {
                        e.CanExecute = this.WizardMode && this.ContentTab.SelectedIndex > 0;
                        e.Handled = true;
                    }
                    break;
                case "Next":
                    {
                        e.CanExecute = this.WizardMode && this.ContentTab.SelectedIndex == 0 && this.CurrentElementType.HasValue;
                        e.Handled = true;
                    }
                    break;
                case "Finish":
                    {
                        e.CanExecute = this.WizardMode && this.ContentTab.SelectedIndex > 0;
                        e.Handled = true;
                    }
                    break;
                case "OK":
                    {
                        e.CanExecute = !this.WizardMode;
                        e.Handled = true;
                    }
                    break;
                case "Cancel":
                    {
                        e.CanExecute = true;
                        e.Handled = true;
                    }
                    break;
                case "ExecutablePathBrowseButton":
                case "InitialFolderBrowseButton":
                    {
                        // The browse buttons work only while the start-application page is
                        // showing.
                        e.CanExecute = (this.ContentTab.SelectedItem == this.StartApplicationPage);
                        e.Handled = true;
                    }
                    break;
            }
        }

        #endregion // event handlers

        #region private functions

        /// <summary>
        /// Copies the source element's fields into the controls of its page. It does nothing in
        /// wizard mode, where there is no source. The cast in each case assumes the element's Type
        /// matches its runtime class.
        /// </summary>
        private void LoadValues()
        {
            Trace.LogEnter();

            if (this.WizardMode)
                return;

            this.ContentTab.SelectedIndex = PageNumberFromType(this.CurrentElementType.Value);

            switch (this.CurrentElementType.Value)
            {
                case OperationElementType.Hotkey:
                    {
                        OperationElementHotkey element = (OperationElementHotkey)this._SourceOperationElement;

                        // Tag holds the Key value itself and Text only shows it; GetHotkey reads
                        // the key back from Tag.
                        this.HotkeyCodeText.Tag = element.Hotkey.Key;
                        this.HotkeyCodeText.Text = element.Hotkey.Key.ToString();
                        this.HotkeyCharText.Text = Helpers.GetKeyCharText(element.Hotkey.Key, Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey);
                        // Each check is set by masking one flag. For example, Modifiers =
                        // Control|Shift checks only the Control and Shift boxes.
                        this.HotkeyAltCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt);
                        this.HotkeyControlCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Control) == ModifierKeys.Control);
                        this.HotkeyShiftCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift);
                        this.HotkeyWindowsCheck.IsChecked = ((element.Hotkey.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows);
                    }
                    break;
                case OperationElementType.Text:
                    {
                        OperationElementText element = (OperationElementText)this._SourceOperationElement;

                        this.TextText.Text = element.Text;
                    }
                    break;
                case OperationElementType.StartApplication:
                    {
                        OperationElementStartApplication element = (OperationElementStartApplication)this._SourceOperationElement;

                        this.ExecutablePathText.Text = element.Path;
                        this.CommandLineText.Text = element.CommandLine;
                        this.InitialFolderText.Text = element.InitialFolder;
                        // Single throws unless exactly one list item carries the element's
                        // StartMode.
                        this.StartModeCombo.SelectedItem = ((GenericComboItemList<ProcessWindowStyle>)this.StartModeCombo.ItemsSource).Single(i => i.Value == element.StartMode);
                    }
                    break;
                case OperationElementType.MouseButton:
                    {
                        OperationElementMouseButton element = (OperationElementMouseButton)this._SourceOperationElement;

                        this.MouseCombo.SelectedItem = ((GenericComboItemList<MouseButtonOperation>)this.MouseCombo.ItemsSource).Single(i => i.Value == element.MouseButton);
                    }
                    break;
                case OperationElementType.DragonCommand:
                    {
                        OperationElementDragonCommand element = (OperationElementDragonCommand)this._SourceOperationElement;

                        this.DragonCombo.SelectedItem = ((GenericComboItemList<DragonCommand>)this.DragonCombo.ItemsSource).Single(i => i.Value == element.DragonCommand);
                        // The mimic text is loaded only for the Mimic command; for other commands
                        // the text box keeps its initial content.
                        if (element.DragonCommand == DragonCommand.Mimic)
                        {
                            this.DragonRecognitionMimicText.Text = element.RecognitionMimicText;
                        }
                    }
                    break;
                case OperationElementType.Delay:
                    {
                        OperationElementDelay element = (OperationElementDelay)this._SourceOperationElement;

                        this.DelayEdit.Value = element.Delay;
                    }
                    break;
                case OperationElementType.HoldModifierKey:
                    {
                        OperationElementHoldModifierKey element = (OperationElementHoldModifierKey)this._SourceOperationElement;

                        // The four modifier booleans map one-to-one onto the four check boxes.
                        this.HoldModifierKeyAltCheck.IsChecked = element.AltKey;
                        this.HoldModifierKeyControlCheck.IsChecked = element.ControlKey;
                        this.HoldModifierKeyShiftCheck.IsChecked = element.ShiftKey;
                        this.HoldModifierKeyWindowsCheck.IsChecked = element.WindowsKey;
                    }
                    break;

            }
        }

        /// <summary>
        /// Checks the controls on the current kind's page. On the first failure it shows a message
        /// box, in most cases moves focus to the control at fault, and returns false. SaveValues
        /// relies on these checks when it casts SelectedItem or reads DelayEdit.Value.Value. A kind
        /// not listed returns false.
        /// </summary>
        private bool ValidateValues()
        {
            var focusedElementBeforeValidation = FocusManager.GetFocusedElement(this);
            var focusedElementAfterValidation = Keyboard.FocusedElement;

            switch (this.CurrentElementType.Value)
            {
                case OperationElementType.Hotkey:
                    {
                        // Null means no supported key has been captured, either because none was
                        // pressed or because the last key pressed was unsupported.
                        Hotkey hk = this.GetHotkey();

                        if (hk == null)
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_HotkeyMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.HotkeyCodeText.Focus();
                            return false;
                        }
                        // A match requires the same key and exactly the same modifier set in
                        // Helpers.InvalidHotkeys, so a combination that differs by one modifier
                        // passes.
                        if (Helpers.InvalidHotkeys.Any(i => i.Key == hk.Key && i.Modifiers == hk.Modifiers))
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_HotkeyInvalidCombination, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.HotkeyCodeText.Focus();
                            return false;
                        }
                    }
                    break;
                case OperationElementType.Text:
                    {
                        // Only null or empty text is rejected; text made only of spaces passes.
                        if (string.IsNullOrEmpty(this.TextText.Text))
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_HotkeyMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.TextText.Focus();
                            return false;
                        }
                    }
                    break;
                case OperationElementType.StartApplication:
                    {
                        if (string.IsNullOrEmpty(this.ExecutablePathText.Text))
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_ExecutablePathMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.ExecutablePathText.Focus();
                            return false;
                        }
                        if (this.StartModeCombo.SelectedItem == null)
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_StartModeMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.StartModeCombo.Focus();
                            return false;
                        }
                    }
                    break;
                case OperationElementType.MouseButton:
                    {
                        if (this.MouseCombo.SelectedItem == null)
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_MouseButtonMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.MouseCombo.Focus();
                            return false;
                        }
                    }
                    break;
                case OperationElementType.DragonCommand:
                    {
                        if (this.DragonCombo.SelectedItem == null)
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_DragonCommandMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            this.DragonCombo.Focus();
                            return false;
                        }

                        // The mimic text is required only when the selected command is Mimic.
                        if (((GenericComboItem<DragonCommand>)this.DragonCombo.SelectedItem).Value == DragonCommand.Mimic)
                        {
                            if ((string.IsNullOrEmpty(this.DragonRecognitionMimicText.Text)))
                            {
                                MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_DragonRecognitionMimicTextMissing, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                                this.DragonRecognitionMimicText.Focus();
                                return false;
                            }
                        }
                    }
                    break;
                case OperationElementType.Delay:
                    {
                        // UpdateValue runs before Value is read. A null Value is rejected here,
                        // which SaveValues depends on when it reads Value.Value.
                        this.DelayEdit.UpdateValue();
                        if (this.DelayEdit.Value == null)
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_DelayError, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return false;
                        }
                    }
                    break;
                case OperationElementType.HoldModifierKey:
                    {
                        // GetValueOrDefault treats an indeterminate (null) check box as unchecked.
                        // At least one of the four modifiers must be set.
                        if (!this.HoldModifierKeyAltCheck.IsChecked.GetValueOrDefault() &&
                            !this.HoldModifierKeyControlCheck.IsChecked.GetValueOrDefault() &&
                            !this.HoldModifierKeyShiftCheck.IsChecked.GetValueOrDefault() &&
                            !this.HoldModifierKeyWindowsCheck.IsChecked.GetValueOrDefault())
                        {
                            MessageBox.Show(this, Configuration.Properties.Resources.ApplicationControlOperationElementEditorWindow_HoldModifierKeyError, Common.Properties.Resources.MessageBoxCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
                            return false;
                        }
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Call only after ValidateValues has returned true. In wizard mode each case creates a new
        /// element of the concrete type and stores it in _NewOperationElement. In edit mode it
        /// casts the source element to that type and overwrites its fields.
        /// </summary>
        private void SaveValues()
        {
            Trace.LogEnter();

            switch (this.CurrentElementType.Value)
            {
                case OperationElementType.Hotkey:
                    {
                        OperationElementHotkey element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementHotkey();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementHotkey)this._SourceOperationElement;
                        }
                        // GetHotkey builds a new Hotkey from Tag and the four check boxes, so the
                        // element gets a fresh object rather than an edited one.
                        element.Hotkey = this.GetHotkey();
                    }
                    break;
                case OperationElementType.Text:
                    {
                        OperationElementText element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementText();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementText)this._SourceOperationElement;
                        }
                        element.Text = this.TextText.Text;
                    }
                    break;
                case OperationElementType.StartApplication:
                    {
                        OperationElementStartApplication element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementStartApplication();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementStartApplication)this._SourceOperationElement;
                        }
                        element.Path = this.ExecutablePathText.Text;
                        element.CommandLine = this.CommandLineText.Text;
                        element.InitialFolder = this.InitialFolderText.Text;
                        // ValidateValues has already ensured that SelectedItem is not null.
                        element.StartMode = ((GenericComboItem<ProcessWindowStyle>)this.StartModeCombo.SelectedItem).Value;
                    }
                    break;
                case OperationElementType.MouseButton:
                    {
                        OperationElementMouseButton element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementMouseButton();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementMouseButton)this._SourceOperationElement;
                        }
                        element.MouseButton = ((GenericComboItem<MouseButtonOperation>)this.MouseCombo.SelectedItem).Value;
                    }
                    break;
                case OperationElementType.DragonCommand:
                    {
                        OperationElementDragonCommand element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementDragonCommand();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementDragonCommand)this._SourceOperationElement;
                        }
                        element.DragonCommand = ((GenericComboItem<DragonCommand>)this.DragonCombo.SelectedItem).Value;
                        // RecognitionMimicText is written only for Mimic. For any other command,
                        // an edited element keeps whatever text it had before.
                        if (element.DragonCommand == DragonCommand.Mimic)
                        {
                            element.RecognitionMimicText = this.DragonRecognitionMimicText.Text;
                        }
                    }
                    break;
                case OperationElementType.Delay:
                    {
                        OperationElementDelay element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementDelay();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementDelay)this._SourceOperationElement;
                        }
                        // Value.Value would throw if Value were null; ValidateValues rejected that
                        // case first.
                        element.Delay = this.DelayEdit.Value.Value;
                    }
                    break;
                case OperationElementType.HoldModifierKey:
                    {
                        OperationElementHoldModifierKey element;
                        if (this.WizardMode)
                        {
                            element = new OperationElementHoldModifierKey();
                            this._NewOperationElement = element;
                        }
                        else
                        {
                            element = (OperationElementHoldModifierKey)this._SourceOperationElement;
                        }
                        // All four modifier flags are passed together in one SetValue call.
                        element.SetValue(this.HoldModifierKeyAltCheck.IsChecked.GetValueOrDefault(), this.HoldModifierKeyControlCheck.IsChecked.GetValueOrDefault(), this.HoldModifierKeyShiftCheck.IsChecked.GetValueOrDefault(), this.HoldModifierKeyWindowsCheck.IsChecked.GetValueOrDefault());
                    }
                    break;
            }
        }

        /// <summary>
        /// The setter acts only on a real change. It shows either the capture-on or the capture-off
        /// label, and makes the hotkey code text box read-only while capture is off.
        /// </summary>
        private bool IsKeyboardCaptureOn
        {
            get { return this._IsKeyboardCaptureOn; }
            set
            {
                if (this._IsKeyboardCaptureOn != value)
                {
                    Trace.LogInfo("changing IsKeyboardCaptureOn to {0}", value);

                    this._IsKeyboardCaptureOn = value;

                    this.HotkeyKeyCaptureOnLabel.Visibility = (this._IsKeyboardCaptureOn ? Visibility.Visible : Visibility.Hidden);
                    this.HotkeyKeyCaptureOffLabel.Visibility = (!this._IsKeyboardCaptureOn ? Visibility.Visible : Visibility.Hidden);
                    this.HotkeyCodeText.IsReadOnly = !this._IsKeyboardCaptureOn;
                }
            }
        }

        /// <summary>
        /// Handles keys at window level before any control sees them, and only while the hotkey
        /// page is selected. Pause toggles capture. While capture is on, every key is marked
        /// handled so it does not reach the focused control, and it is turned into a modifier
        /// toggle or a key selection.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!this.HotkeyPage.IsSelected)
                return;
            Trace.LogEnter("Key={0}", e.Key);

            // Pause toggles capture first. If that turns capture off, the check below returns; if
            // it turns capture on, the Pause key is swallowed and reaches the empty Pause case.
            if (e.Key == Key.Pause)
            {
                Trace.LogInfo("Hotkey: changing keyboard capture");

                this.IsKeyboardCaptureOn = !this.IsKeyboardCaptureOn;
            }

            if (!this.IsKeyboardCaptureOn)
                return;

            // stop handling the key event
            e.Handled = true;

            // handle the system key if defined (e.g. for alt-<key>)
            Key key = (e.SystemKey != Key.None ? e.SystemKey : e.Key);

            // Modifier keys go to the modifier cases, Pause is ignored, and any other key goes to
            // the default case.
            Trace.LogInfo("Hotkey: handling key {0}", key);

            switch (key)
            {
                case Key.LeftAlt:
                case Key.RightAlt:
                case Key.System:
                    Trace.LogInfo("Hotkey: changing alt state");
                    // Each modifier key toggles its check box rather than setting it. Pressing
                    // Ctrl twice therefore clears Control again.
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
                    // ignore this key, it changes the capture state (handled above)
                    break;
                default:
                    {
                        // check if the key is supported
                        if (Helpers.ValidKeys.Contains(key))
                        {
                            Trace.LogInfo("Hotkey: supported key");

                            // Tag keeps the Key for GetHotkey. Text shows the formatted key name,
                            // and HotkeyCharText shows the character the key produces, or the
                            // non-character resource text.
                            this.HotkeyCodeText.Tag = key;
                            this.HotkeyCodeText.Text = key.Format();
                            this.HotkeyCharText.Text = Helpers.GetKeyCharText(key, Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_NoncharKey);
                        }
                        else
                        {
                            Trace.LogInfo("Hotkey: not supported key");

                            // Clearing Tag makes GetHotkey return null, so ValidateValues then
                            // reports the hotkey as missing.
                            this.HotkeyCodeText.Tag = null;
                            this.HotkeyCodeText.Text = Common.Properties.Resources.ApplicationControlOperationElementEditorWindow_Hotkey_InvalidKey;
                            this.HotkeyCharText.Text = string.Empty;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null if no key is stored in Tag. Otherwise the key is combined with an OR of the
        /// checked modifiers; for example, with Alt and Shift checked, Modifiers becomes Alt|Shift.
        /// IsChecked.Value assumes no box is in the indeterminate state.
        /// </summary>
        private Hotkey GetHotkey()
        {
            if (this.HotkeyCodeText.Tag == null)
                return null;

            Hotkey hk = new Hotkey();
            hk.Key = (Key)this.HotkeyCodeText.Tag;
            if (this.HotkeyAltCheck.IsChecked.Value)
                hk.Modifiers |= ModifierKeys.Alt;
            if (this.HotkeyControlCheck.IsChecked.Value)
                hk.Modifiers |= ModifierKeys.Control;
            if (this.HotkeyShiftCheck.IsChecked.Value)
                hk.Modifiers |= ModifierKeys.Shift;
            if (this.HotkeyWindowsCheck.IsChecked.Value)
                hk.Modifiers |= ModifierKeys.Windows;

            return hk;
        }

        private void DragonCombo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            Trace.LogEnter();

            // Keeps the visibility of the mimic text in step with the newly selected command.
            this.SetDragonRecognitionMimicText();
        }

        /// <summary>
        /// Shows the mimic label and text box only when the selected command is Mimic, including
        /// when nothing is selected. Hidden rather than Collapsed keeps their layout space, so the
        /// page does not shift when the selection changes.
        /// </summary>
        private void SetDragonRecognitionMimicText()
        {
            Trace.LogEnter();

            if (this.DragonCombo.SelectedItem != null && ((GenericComboItem<DragonCommand>)this.DragonCombo.SelectedItem).Value == DragonCommand.Mimic)
            {
                this.DragonRecognitionMimicTextLabel.Visibility = Visibility.Visible;
                this.DragonRecognitionMimicText.Visibility = Visibility.Visible;
            }
            else
            {
                this.DragonRecognitionMimicTextLabel.Visibility = Visibility.Hidden;
                this.DragonRecognitionMimicText.Visibility = Visibility.Hidden;
            }
        }

        #endregion // private functions
    }
}
