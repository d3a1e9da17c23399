/*
 * Runs the interactive symbol drawing command. The user picks a drawing projection, the fragments
 * linked to it through connectors fill the panel, and OK creates the drawing and resets the panel.
 * The selection handler is built in OnCommandInitialize from controls made by
 * CreatePropertiesWindow. It decides what may be selected and whether OK is enabled. Until the
 * handler exists, selection checks and OK report false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Command;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using KeyCode = TFlex.Command.KeyCode;

namespace TFlex.Gears.Plugin
{
	internal class SymbolDrawingCommand : BaseCommand
	{
		private static readonly string FormId = "TFlexGearsSymbolDrawing";

		private readonly CreateSymbolDrawingState _state;

		private SymbolDrawingInterface _controls;
		private SymbolDrawingInterfaceData _input;

		private SymbolDrawingSelectControlHandler _selectorHandler;

		public override Int32 ID => 12;

		public SymbolDrawingCommand(LorroRex plugin, Document document) : base(plugin, document)
		{
			_state = new CreateSymbolDrawingState(this);
			_input = new SymbolDrawingInterfaceData();

			Select += OnCommandSelect;
		}

		/// <summary>
		/// Answers the selection filter's type and object queries through the handler. A null
		/// object or a missing handler rejects the selection.
		/// </summary>
		void OnCommandSelect(Object sender, SelectEventArgs e)
		{
			Boolean result = false;
			if (e.Mode == SelectEventArgs.SelectMode.CheckTypeOfObject)
				result = (_selectorHandler?.CanSelectType(e.GroupType) ?? false);

			if (e.Mode == SelectEventArgs.SelectMode.CheckObject)
			{
				if (e.Object != null)
					result = _selectorHandler?.CanSelectObject(e.Object) ?? false;
				else
					result = false;
			}

			e.Result = result;
		}

		protected override PropertiesWindow CreatePropertiesWindow()
		{
			PropertiesWindow windows = new PropertiesWindow();

			_controls = new SymbolDrawingInterface();

			ControlsWindowForm windowsForm = new ControlsWindowForm(FormId, Resources.IDS_SymbolDrawing_Form);
			windowsForm.Controls.Add(_controls.Parent);

			windows.AppendBaseForm(windowsForm);

			return windows;
		}

		/// <summary>
		/// Without all four prototype files, the command shows an error and does not start.
		/// </summary>
		public static Boolean CanRun(Document document, CommandInfo info)
		{
			if (!SymbolDrawingGearFile.HasPrototypes())
			{
				AlertUtils.ShowError(Resources.IDS_NotFoundSymbolDrawingPrototypes);

				return false;
			}

			return true;
		}

		protected override void CreateAutoMenu()
		{
			// The OK style is fixed when the menu is built, which is why selection changes call
			// ReinitAutomenuAndButtons.
			List<Button> buttons = new List<Button>()
				{
					new DefaultButton(DefaultButton.Kind.Ok, KeyCode.OK, CanExecuteOk() ? Button.Style.Default : Button.Style.Disable),
					new SeparatorButton(),
					new DefaultButton(DefaultButton.Kind.Cancel)
				};

			Automenu = new Automenu(buttons.ToArray());
		}

		protected override void OnOk()
		{
			// Panel values go into _input before creation. _input is then replaced and reloaded,
			// so the next drawing starts from defaults.
			_controls.Save(_input);

			new SymbolDrawingCreator(Document, Plugin, _input).Create();

			_input = new SymbolDrawingInterfaceData();
			_controls.Load(_input);

			PrepareUI();
		}

		protected override void OnCommandInitialize(Object sender, InitializeEventArgs e)
		{
			base.OnCommandInitialize(sender, e);

			_selectorHandler = new SymbolDrawingSelectControlHandler(_controls, _state, Document);
			PrepareUI();
		}

		private void PrepareUI()
		{
			// Events are suppressed so that focusing the selector does not raise its handlers.
			using (_controls.ProjectionSelect.SuppressEvents())
				_controls.ProjectionSelect.Focus();

			_state.EnterState(CreateSymbolDrawingState.State.ProjectionSelection);
		}

		protected override void OnObjectSelected(ModelObject selectedObject)
		{
			TFlex.Model.Model3D.SimpleDrawingProjection drawingProjection = selectedObject as TFlex.Model.Model3D.SimpleDrawingProjection;
			if (drawingProjection != null)
			{
				_selectorHandler.ObjectSelected(selectedObject);

				// Saving first lets Load keep the user's other edits when SelectedFragments is
				// replaced.
				_controls.Save(_input);

				ProjectionInfoGenerator generator = new ProjectionInfoGenerator(drawingProjection);
				_input.SelectedFragments = generator.GetFragments();

				_controls.Load(_input);
			}

			// Runs for any selected object, not only projections, so the selection and OK state
			// stay current.
			UpdateSelection(Document);
			ReinitAutomenuAndButtons();
		}

		internal void OnEnterState()
		{
			UpdateSelection(Document);
			ReinitAutomenuAndButtons();
		}

		protected override Boolean CanExecuteOk()
		{
			return _selectorHandler?.HasObjectSelected() ?? false;
		}

		protected override void UpdateSelection(Document doc)
		{
			_selectorHandler?.UpdateSelection();
		}
	}
}
