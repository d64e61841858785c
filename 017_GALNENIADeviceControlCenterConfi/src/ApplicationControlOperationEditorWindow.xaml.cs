/*
 * Provides the same operation editor without the hold-modifier-key option. The constructor clones
 * the caller's Operation into the XAML resource instance bound to the UI, and a routed command
 * with a string parameter edits that working copy. Add, edit, delete and move act on the step
 * list, OK copies the working name and steps back as clones, and Cancel closes without writing.
 * Add is handled after the switch, because its case is the only one that breaks instead of
 * returning.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Windows.Interop;
using GALNENIA.Common.Logger;
using GALNENIA.DeviceControlCenter.Common;
using GALNENIA.DeviceControlCenter.Common.EngineOperation;

namespace GALNENIA.DeviceControlCenter.Configuration
{
	/// <summary>
	/// Interaction logic for ApplicationControlOperationEditorWindow.xaml
	/// </summary>

	public partial class ApplicationControlOperationEditorWindow : WindowBase
	{
		#region Members

		public static RoutedCommand OperationsCommand = new RoutedCommand("ApplicationControlOperationEditorWindow_OperationsCommand", typeof(ApplicationControlOperationEditorWindow));
		private enum MoveStepDirection
		{
			Up,
			Down
		};

		/// <summary>
		/// Caller's operation; changed only by SaveValues when OK is chosen.
		/// </summary>
		private Operation _SourceOperation = null;

		/// <summary>
		/// This is the setting used by the editor itself
		/// It is binded to the UI. Values in this setting are not aplied to the
		/// source setting until the user clicks OK
		/// </summary>
		private Operation _EditorBindedOperation = null;

		#endregion

		#region Constructor

		public ApplicationControlOperationEditorWindow(Operation operation)
		{
			Trace.LogEnter("ApplicationControlOperationEditorWindow", "ApplicationControlOperationEditorWindow");

			InitializeComponent();

			_SourceOperation = operation;

			// _EditorBindedOperation will automatically being created by the resource
			_EditorBindedOperation = (Operation)this.FindResource("OperationSource");

			// Called last because it reads _SourceOperation and fills the resource object set just
			// above.
			LoadValues();
		}

		#endregion

		#region OperationsCommand handling

		/// <summary>
		/// Every case except AddStep returns from the method, so control reaches the code after the
		/// switch only for AddStep; an unknown string throws.
		/// </summary>
		private void OperationsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			Trace.LogEnter("ApplicationControlOperationEditorWindow", "OperationsCommand_Executed",
				"Parameter={0}", e.Parameter);

			switch ((string)e.Parameter)
			{
				case ("AddStep"):
					break;

				case ("EditStep"):
					OperationElementBase selectedStep = OperationStepList.SelectedItem as OperationElementBase;

					if (selectedStep != null)
					{
						// The element editor receives the selected working step itself rather than
						// a clone.
						ApplicationControlOperationElementEditorWindow editor = new ApplicationControlOperationElementEditorWindow(selectedStep);
						bool? dialogResult = editor.ShowDialog(this);
					}
					e.Handled = true;
					return;

				case ("DeleteStep"):
					OperationElementBase removedStep = OperationStepList.SelectedItem as OperationElementBase;

					// The short-circuit && shows the confirmation only when a step is selected,
					// and removal also needs the Delete answer.
					if ( removedStep != null && 
						TaskWindow.Show(TaskWindows.DeleteApplicationControlOperationStepConfirmation, this) == "Delete" ) 
					{
						ObservableCollection<OperationElementBase> steps = (ObservableCollection<OperationElementBase>)(OperationStepList.ItemsSource);
						steps.Remove(removedStep);
					}

					e.Handled = true;
					return;

				case ("MoveStepUp"):
					MoveStep(MoveStepDirection.Up);
					e.Handled = true;
					return;

				case ("MoveStepDown"):
					MoveStep(MoveStepDirection.Down);
					e.Handled = true;
					return;

				case ("OK"):
					// SaveValues precedes setting DialogResult, which closes the window.
					SaveValues();
					this.DialogResult = true;
					e.Handled = true;
					return;

				case ("Cancel"):
					this.DialogResult = false;
					e.Handled = true;
					return;

				default:
					throw new InvalidOperationException("INTERNAL ERROR: unknow parameter in ApplicationControlOperationEditorWindow.OperationsCommand_Executed: " + e.Parameter );
			}

			
			// AddStep handling
			ApplicationControlOperationElementEditorWindow newStepEditor = new ApplicationControlOperationElementEditorWindow(null);
			// Passing null requests a new step; its Result is appended to the working steps only
			// when the dialog reports true.
			if (newStepEditor.ShowDialog(this).Value)
			{
				// OK
				_EditorBindedOperation.Steps.Add(newStepEditor.Result);
			}

			e.Handled = true;
		}

		
		/// <summary>
		/// Parameters not listed leave CanExecute unset and the event unhandled; the move commands
		/// need a selection and room in that direction.
		/// </summary>
		private void OperationsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			Trace.LogEnter("ApplicationControlOperationEditorWindow", "OperationsCommand_CanExecute",
				"Parameter={0}", e.Parameter);

			bool stepSelected = (OperationStepList.SelectedItem != null);

			switch ((string)e.Parameter)
			{
				case ("AddStep"):
				case ("OK"):
				case ("Cancel"):
					e.CanExecute = true;
					e.Handled = true;
					return;

				case ("EditStep"):
				case ("DeleteStep"):
					e.CanExecute = stepSelected;
					e.Handled = true;
					return;

				case ("MoveStepUp"):
					e.CanExecute = stepSelected ? CanStepMove(MoveStepDirection.Up) : false;
					e.Handled = true;
					return;

				case ("MoveStepDown"):
					e.CanExecute = stepSelected ? CanStepMove(MoveStepDirection.Down) : false;
					e.Handled = true;
					return;
			}
		}

		#endregion

		#region Load and save values

		/// <summary>
		/// Copies the name and cloned steps into the bound copy, so the caller's objects stay
		/// unchanged until OK.
		/// </summary>
		private void LoadValues()
		{
			Trace.LogEnter("ApplicationControlOperationEditorWindow", "LoadValues");

			_EditorBindedOperation.Name = _SourceOperation.Name;
			foreach (OperationElementBase step in _SourceOperation.Steps)
			{
				_EditorBindedOperation.Steps.Add((OperationElementBase)(step.Clone()));
			}
		}

		/// <summary>
		/// Clears and refills the source steps with new clones in editor order, so the caller and
		/// the closed window share no step objects.
		/// </summary>
		private void SaveValues()
		{
			Trace.LogEnter("ApplicationControlOperationEditorWindow", "SaveValues");

			_SourceOperation.Name = _EditorBindedOperation.Name;
			_SourceOperation.Steps.Clear();
			
			foreach (OperationElementBase step in _EditorBindedOperation.Steps)
			{
				_SourceOperation.Steps.Add((OperationElementBase)(step.Clone()));
			}
		}

		#endregion

		#region Step moving

		private bool CanStepMove(MoveStepDirection direction)
		{
			return InternalMoveStep(direction, true);
		}
		
		private void MoveStep(MoveStepDirection direction)
		{
			InternalMoveStep(direction, false);
		}

		/// <summary>
		/// Computes an offset of -1 or +1 only when the move stays within the list. For example, a
		/// first step (index 0) gets 0 for Up, so the test returns false, and gets 1 for Down in a
		/// list of two or more. Test mode reports only that offset; otherwise the step is moved by
		/// it.
		/// </summary>
		private bool InternalMoveStep(MoveStepDirection direction, bool testOnly)
		{
			OperationElementBase step = OperationStepList.SelectedItem as OperationElementBase;
			if (step == null)
			{
				return false;
			}

			// Requires ItemsSource to be an ObservableCollection of steps; another type makes this
			// cast throw.
			ObservableCollection<OperationElementBase> steps = (ObservableCollection<OperationElementBase>)(OperationStepList.ItemsSource);
			int currentIndex = steps.IndexOf(step);
			int moveIndex = 0;

			switch (direction)
			{
				case (MoveStepDirection.Up):
					if (currentIndex > 0)
					{
						moveIndex = -1;
					}
					break;
				case (MoveStepDirection.Down):
					if (currentIndex < steps.Count - 1)
					{
						moveIndex = 1;
					}
					break;
				default:
					throw new InvalidOperationException("INTERNAL ERROR: invalid direction");

			}

			if (testOnly)
			{
				return (moveIndex == 0) ? false : true;
			}

			steps.Move(currentIndex, currentIndex + moveIndex);
			return true;
		}
		
		#endregion

	}
}
