/*
 * Ties the projection and fragments selection controls of the symbol-drawing command to the
 * command state and the document selection. Starting an edit in the projection control switches
 * the state to ProjectionSelection. In that state only views may be picked, and picking one adds
 * it to the control and returns to Default. Removing a non-empty projection clears both lists. Any
 * change in the fragment control rebuilds the document selection from the projection and the
 * chosen fragment rows.
 */
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	internal class SymbolDrawingSelectControlHandler
	{
		private readonly Document _document;
		private readonly ObjectSelectControl _projectionSelect;
		private readonly ObjectSelectControl _fragmentsSelect;
		private readonly CreateSymbolDrawingState _commandState;

		public SymbolDrawingSelectControlHandler(SymbolDrawingInterface controls, CreateSymbolDrawingState commandState, Document document)
		{
			_document = document;
			_projectionSelect = controls.ProjectionSelect;
			_fragmentsSelect = controls.FragmentsSelect;
			_commandState = commandState;

			_projectionSelect.StateUpdated += OnStateUpdated;
			_fragmentsSelect.StateUpdated += OnFragmentStateUpdated;
		}

		private void OnFragmentStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
		{
			UpdateSelection();
		}

		public bool CanSelectType(ObjectType groupType)
		{
			// Every type is allowed; filtering happens per object in CanSelectObject.
			return true;
		}

		public bool CanSelectObject(ModelObject @object)
		{
			// Views are accepted only while a projection is awaited.
			return _commandState.CommandState == CreateSymbolDrawingState.State.ProjectionSelection &&
			       @object.GroupType == ObjectType.View;
		}

		public void ObjectSelected(ModelObject selectedObject)
		{
			if (_commandState.CommandState == CreateSymbolDrawingState.State.ProjectionSelection)
			{
				_projectionSelect.IsEnabled = true;
				_projectionSelect.Objects.Add(selectedObject);
				// Returning to Default ends the wait, so each edit takes one view.
				_commandState.EnterState(CreateSymbolDrawingState.State.Default);
			}
		}

		private void OnStateUpdated(object sender, ObjectSelectControlStateUpdateEventArgs e)
		{
			if (e.HasNewEditBegun)
			{
				_commandState.EnterState(CreateSymbolDrawingState.State.ProjectionSelection);
			}
			else if (e.HasRemovedObjects && e.RemovedObjects.Any())
			{
				// A removal clears the fragment list as well as the projection and leaves
				// selection mode; empty entries are ignored.
				if (!e.RemovedObjects.First().PlainObject.IsEmpty)
				{
					_projectionSelect.Objects.Clear();
					_fragmentsSelect.Objects.Clear();
					_commandState.EnterState(CreateSymbolDrawingState.State.Default);
				}
			}
		}

		internal void UpdateSelection()
		{
			SelectionContainer selection = _document.Selection;
			// The selection is rebuilt from scratch each time, so document highlights match the
			// controls exactly.
			selection.DeselectAll();
			if (_projectionSelect.Objects.Any())
			{
				ModelObject projectionObject = _projectionSelect.Objects.First().ModelObject;
				if (projectionObject != null)
				{
					selection.Select(projectionObject);
				}
			}

			// Only highlighted fragment rows are selected, and entries that do not resolve to an
			// object are skipped.
			foreach (int rowIndex in _fragmentsSelect.SelectedRows)
			{
				ModelObject fragment = _fragmentsSelect.Objects[rowIndex].ModelObject;
				if (fragment != null)
				{
					selection.Select(fragment);
				}
			}
		}

		internal bool HasObjectSelected()
		{
			// True only when the first projection entry resolves to a model object.
			if (_projectionSelect.Objects.Any() && _projectionSelect.Objects.First().ModelObject != null)
			{
				return true;
			}

			return false;
		}
	}
}
