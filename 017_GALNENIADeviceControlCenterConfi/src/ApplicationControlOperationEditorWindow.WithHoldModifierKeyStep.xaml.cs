/*
 * Edits an application-control operation in a modal window. The constructor copies the caller's
 * Operation into a working Operation taken from the window's resources, which the UI binds to, and
 * every edit happens on that copy. A single routed command, dispatched on its string parameter,
 * adds, edits, deletes and reorders steps or closes the window, and its CanExecute handler enables
 * each action from the current list selection. Only the OK path writes back, replacing the
 * source's name and steps with clones of the working ones, so Cancel leaves the source untouched.
 * The hold-modifier-key flag given to the constructor is passed to every step editor opened here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;

namespace GALNENIA.DeviceControlCenter.Configuration
{
    /// <summary>
    /// EditorWindow visualizzata per permettere l'inserimento e la modifica di un OperationEngine in modalit&#224; di controllo
    /// delle applicazioni.
    /// </summary>
    public partial class ApplicationControlOperationEditorWindow : WindowBase
    {
        #region private members
        /// <summary>
        /// Caller's operation; read once by LoadValues and overwritten only by SaveValues on OK.
        /// </summary>
        Operation _SourceOperation;
        /// <summary>
        /// Working copy bound to the UI; AddStep appends to its Steps, while delete and move act on
        /// OperationStepList.ItemsSource.
        /// </summary>
        Operation _EditorBindedOperation;
        /// <summary>
        /// Forwarded unchanged to each ApplicationControlOperationElementEditorWindow created for
        /// adding or editing a step.
        /// </summary>
        private readonly bool _AllowHoldModifierKeyStep;
        #endregion

        #region public members
        /// <summary>
        /// RoutedCommand di supporto per la gestione dell'inserimento/modifica di un OperationEngine in modalit&#224;
        /// di controllo delle applicazioni.
        /// </summary>
        /// <remarks>
        /// I comandi interni previsti sono:
        /// <list type="bullet">
        ///     <item><term>Cancel</term><description>Annulla le modifiche senza salvarle e chiude la finestra</description></item>
        ///     <item><term>OK</term><description>Salva le modifiche e chiude la finestra</description></item>
        ///     <item><term>AddStep</term><description>Aggiunge un nuovo passo per la composizione dell'operazione</description></item>
        ///     <item><term>EditStep</term><description>Modifica il passo selezionato per l'operazione</description></item>
        ///     <item><term>DeleteStep</term><description>Elimina  il passo selezionato dall'operazione</description></item>
        ///     <item><term>MoveStepUp</term><description>Sposta in alto di un posto il passo selezionato</description></item>        
        ///     <item><term>MoveStepDown</term><description>Sposta in basso di un posto il passo selezionato</description></item>        
        /// </list>
        /// </remarks>
        public static RoutedCommand OperationsCommand = new RoutedCommand("ApplicationControlOperationEditorWindow_OperationsCommand", typeof(ApplicationControlOperationEditorWindow));
        #endregion

        #region private enums
        /// <summary>
        /// Direction for InternalMoveStep, which turns Up into -1 and Down into +1 only when the
        /// move stays inside the list.
        /// </summary>
        enum MoveStepDirection
        {
            Up,
            Down
        }
        #endregion

        #region public methods
        /// <summary>
        /// Crea e inizializza un nuovo oggetto della classe <see cref="ApplicationControlOperationEditorWindow"/> 
        /// </summary>
        /// <param name="operation">Rappresentazione dell'operazione di tipo <see cref="Operation"/> in fase di modifica.</param>
        public ApplicationControlOperationEditorWindow(Operation operation, bool allowHoldModifierKeyStep)
        {
            Trace.LogEnter("ApplicationControlOperationEditorWindow", "ApplicationControlOperationEditorWindow");

            // InitializeComponent runs first so that the resources loaded from XAML, including
            // OperationSource, can be found below.
            this.InitializeComponent();

            _SourceOperation = operation;
            _AllowHoldModifierKeyStep = allowHoldModifierKeyStep;
            // The resource instance is the object the bindings use, so it is filled in place
            // rather than replaced by a new Operation.
            _EditorBindedOperation = (Operation)this.FindResource("OperationSource");

            // Must come after both fields are set, because LoadValues reads _SourceOperation and
            // writes into _EditorBindedOperation.
            LoadValues();
        }
        #endregion

        #region private methods
        /// <summary>
        /// The parameter must be a string naming one of the seven actions; any other name throws
        /// InvalidOperationException.
        /// </summary>
        private void OperationsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Trace.LogEnter("ApplicationControlOperationEditorWindow", "OperationsCommand_Executed", "Parameter={0}", e.Parameter);

            switch ((string)e.Parameter)
            {
                case "AddStep":
                    {
                        // A null step asks the element editor for a new step; its Result is
                        // appended only when the dialog returns true.
                        ApplicationControlOperationElementEditorWindow win = new ApplicationControlOperationElementEditorWindow(null, _AllowHoldModifierKeyStep);

                        if (win.ShowDialog(this).Value == true)
                        {
                            _EditorBindedOperation.Steps.Add(win.Result);
                        }

                        e.Handled = true;
                    }
                    break;
                case "EditStep":
                    {
                        // The selected working step itself, not a clone, is handed to the element
                        // editor.
                        OperationElementBase element = OperationStepList.SelectedItem as OperationElementBase;
                        if (element != null)
                        {
                            ApplicationControlOperationElementEditorWindow win = new ApplicationControlOperationElementEditorWindow(element, _AllowHoldModifierKeyStep);

                            win.ShowDialog(this);
                        }

                        e.Handled = true;
                    }
                    break;
                case "DeleteStep":
                    {
                        OperationElementBase element = OperationStepList.SelectedItem as OperationElementBase;
                        if (element != null)
                        {
                            // The step is removed only when the confirmation window returns the
                            // Delete choice; any other answer keeps it.
                            if (TaskWindow.Show(TaskWindows.DeleteApplicationControlOperationStepConfirmation, this) == "Delete")
                            {
                                ((ObservableCollection<OperationElementBase>)OperationStepList.ItemsSource).Remove(element);
                            }
                        }

                        e.Handled = true;
                    }
                    break;
                case "MoveStepUp":
                    MoveStep(MoveStepDirection.Up);
                    e.Handled = true;
                    break;
                case "MoveStepDown":
                    MoveStep(MoveStepDirection.Down);
                    e.Handled = true;
                    break;
                case "OK":
                    // SaveValues runs before DialogResult is set, because setting DialogResult
                    // closes the modal window.
                    SaveValues();
                    this.DialogResult = true;
                    e.Handled = true;
                    break;
                case "Cancel":
                    // Skipping SaveValues means edits made on the working copy are dropped with
                    // the window.
                    this.DialogResult = false;
                    e.Handled = true;
                    break;
                default:
                    throw new InvalidOperationException("INTERNAL ERROR: unknow parameter in ApplicationControlOperationEditorWindow.OperationsCommand_Executed: " + e.Parameter.ToString());
            }
        }

        /// <summary>
        /// Add, OK and Cancel are always enabled, Edit and Delete need a selected step, and the
        /// move commands also need room to move; unknown parameters are left unhandled.
        /// </summary>
        private void OperationsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            Trace.LogEnter("ApplicationControlOperationEditorWindow", "OperationsCommand_CanExecute", "Parameter={0}", e.Parameter);
            bool selectedItem = OperationStepList.SelectedItem != null;

            switch ((string)e.Parameter)
            {
                case "AddStep":
                case "OK":
                case "Cancel":
                    e.CanExecute = true;
                    e.Handled = true;
                    break;
                case "EditStep":
                case "DeleteStep":
                    e.CanExecute = selectedItem;
                    e.Handled = true;
                    break;
                case "MoveStepUp":
                    e.CanExecute = selectedItem && CanStepMove(MoveStepDirection.Up);
                    e.Handled = true;
                    break;
                case "MoveStepDown":
                    e.CanExecute = selectedItem && CanStepMove(MoveStepDirection.Down);
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clones each source step into the working list, so edits in the window cannot reach the
        /// caller's objects before OK.
        /// </summary>
        private void LoadValues()
        {
            Trace.LogEnter("ApplicationControlOperationEditorWindow", "LoadValues");

            //Name
            this._EditorBindedOperation.Name = _SourceOperation.Name;

            //Step di configurazione
            foreach (OperationElementBase step in _SourceOperation.Steps)
            {
                _EditorBindedOperation.Steps.Add((OperationElementBase)step.Clone());
            }
        }

        /// <summary>
        /// Replaces rather than merges: the source list is cleared and refilled with fresh clones
        /// in the order shown in the editor, so the caller never shares step objects with the
        /// window.
        /// </summary>
        private void SaveValues()
        {
            Trace.LogEnter("ApplicationControlOperationEditorWindow", "SaveValues");

            _SourceOperation.Name = this._EditorBindedOperation.Name;
            _SourceOperation.Steps.Clear();
            foreach (OperationElementBase step in _EditorBindedOperation.Steps)
            {
                _SourceOperation.Steps.Add((OperationElementBase)step.Clone());
            }
        }

        /// <summary>
        /// Query form of the move logic, used by CanExecute; it changes nothing.
        /// </summary>
        private bool CanStepMove(MoveStepDirection direction)
        {
            return InternalMoveStep(direction, true);
        }

        private void MoveStep(MoveStepDirection direction)
        {
            InternalMoveStep(direction, false);
        }

        /// <summary>
        /// Shared by the test and the move so both follow the same bounds. With three steps and the
        /// last one (index 2) selected, Down leaves increment at 0 and the test returns false,
        /// while Up sets -1 and moves the step from index 2 to 1. Returns false when nothing is
        /// selected.
        /// </summary>
        private bool InternalMoveStep(MoveStepDirection direction, bool testOnly)
        {
            OperationElementBase element = OperationStepList.SelectedItem as OperationElementBase;
            if (element == null)
                return false;

            // Assumes ItemsSource is an ObservableCollection of steps; any other type makes this
            // cast throw.
            ObservableCollection<OperationElementBase> deviceInfoParameters = (ObservableCollection<OperationElementBase>)OperationStepList.ItemsSource;
            int elementIndex = deviceInfoParameters.IndexOf(element);
            int increment = 0;

            switch (direction)
            {
                case MoveStepDirection.Up:
                    if (elementIndex > 0)
                        increment = -1;
                    break;
                case MoveStepDirection.Down:
                    if (elementIndex < deviceInfoParameters.Count - 1)
                        increment = 1;
                    break;
                default:
                    throw new InvalidOperationException("INTERNAL ERROR: invalid direction");
            }

            // A zero increment in test mode means the step is already at the edge in that
            // direction.
            if (testOnly == true)
                return (increment != 0);

            // If increment is zero, the step is moved onto its own index and true is still
            // returned.
            deviceInfoParameters.Move(elementIndex, elementIndex + increment);

            return true;
        }
        #endregion
    }
}
