/*
 * Runs the interactive command that builds a loads diagram: it creates the properties window with
 * its tabs, creates a LoadsDiagramDialogHandler that does the calculations, and controls which
 * model objects the user may pick. The State property ties these together. The handler sets State
 * when a table row starts editing, OnSelect uses it to accept or reject a picked operation, and
 * OnObjectSelected passes accepted picks to the handler. Every assignment to State re-highlights
 * the selectable objects and resets the visible filters. OK, the Calculate header button and the R
 * key all recalculate through the handler, and OK then ends the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
	/// <summary>
	/// Команда "Построить схему нагружений"
	/// </summary>
	// ReSharper disable once InconsistentNaming
	internal class LoadsDiagramCommand : BaseProxyCommand
	{
		/// <summary>
		/// Вкладка "Ввод"
		/// </summary>
		private const string InputGroupId = "TFlexGearsPluginInputGroup";

		/// <summary>
		/// Вкладка "Нагрузки"
		/// </summary>
		private const string LoadsGroupId = "TFlexGearsPluginLoadsGroup";

		/// <summary>
		/// Вкладка "Схема"
		/// </summary>
		private const string SchemeGroupId = "TFlexGearsPluginSchemeGroup";

		/// <summary>
		/// Вкладка "Вывод"
		/// </summary>
		private const string OutputGroupId = "TFlexGearsPluginOutputGroup";

		/// <summary>
		/// Окно двигателя схемы
		/// </summary>
		private const string DiagramSchemeWindowId = "TFlexGearsPluginDiagramSchemeWindowGroup";

		/// <summary>
		/// Предопределённые состояния ввода
		/// </summary>
		internal enum InputState
		{
			/// <summary>
			/// Default is set after a pick is inserted or rows are removed. Input, Intermediate and
			/// Output share the joint pick rules in OnSelect, and Merge has its own rules there,
			/// but OnObjectSelected inserts picks only in the Input and Merge states.
			/// </summary>
			Default,
			Input,
			Intermediate,
			Output,
			Merge
		}

		/// <summary>
		/// Интерфейс команды
		/// </summary>
		private LoadsDiagramDialog _loadsDiagramDialog;

		/// <summary>
		/// Диалог команды
		/// </summary>
		private LoadsDiagramDialogHandler _dialogHandler;

		/// <summary>
		/// Текущее состояние ввода
		/// </summary>
		private InputState _state;

		/// <summary>
		/// The 'as' cast yields null when ProxyOperation is another operation type.
		/// </summary>
		private LoadsDiagramOperation LoadsDiagramOperation => ProxyOperation as LoadsDiagramOperation;

		#region Construction

		public LoadsDiagramCommand(Document document, ExternalOperation externalOperation) : base(document, externalOperation)
		{
			// Every pick in the scene is routed to OnSelect, which decides through e.Result
			// whether the object may be taken.
			Select += OnSelect;
		}

		#endregion

		#region IProxyCommand

		protected override TFProxyObjectsId ProxyObjectId => TFProxyObjectsId.LoadsDiagram;

		protected override Commands CommandId => Commands.LoadsDiagram;

		protected override BaseDialogHandler BaseDialogHandler => _dialogHandler;

		/// <summary>
		/// Обработчик события Выбора объекта для добавления в список сопрягаемых деталей
		/// </summary>
		protected override void OnSelect(object sender, SelectEventArgs e)
		{
			base.OnSelect(sender, e);

			// Так как в таблицах входных объектов могут быть объекты разных типов в одной таблице - сделаем определение по состоянию
			bool isIOAreaState = State == InputState.Input || State == InputState.Intermediate || State == InputState.Output;
			bool isMergeAreaState = State == InputState.Merge;

			var isObjectSelectValid = false;

			if (isIOAreaState)
			{
				if (e.Object != null)
				{
					var extOp = e.Object as ExternalOperation;
					if (extOp != null)
					{
						var table = _loadsDiagramDialog.MainDialog.InputObjects;
						// Ids already listed in the input table are collected so that the same
						// operation cannot be added twice.
						var rowsCount = table.Objects.Count();

						var selectedTables = new List<ulong>();
						for (int i = 0; i < rowsCount; i++)
						{
							var modelObject = table.Objects[i].ModelObject as ExternalOperation;

							if (modelObject != null)
								selectedTables.Add(modelObject.GetObjectId());
						}
						if (selectedTables.Where(it => it == extOp.GetObjectId()).Count() == 0)
						{
							// KeyJoint выбирать только на вход цепи, в клетку ввода.
							KeyJoint prKeyJoint = extOp.ConstObject as KeyJoint;
							if (prKeyJoint != null)
							{
								// A joint is accepted only when exactly one of its shaft and hub
								// parents is set. For example, shaft 5 and hub 0 passes, and so
								// does shaft 0 with hub 7. Both set, or both 0, leaves the result
								// false. The same rule is applied below to spline and fit joints.
								if (prKeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId != 0 && prKeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId == 0)
								{
									isObjectSelectValid = true;
								}
								if (prKeyJoint.Input.CommonParameters.KeyCreationInfo.ShaftParent.ParentProxyId == 0 && prKeyJoint.Input.CommonParameters.KeyCreationInfo.HubParent.ParentProxyId != 0)
								{
									isObjectSelectValid = true;
								}
							}
							// SplineJoint выбирать только на вход цепи, в клетку ввода.
							SplineJoint prSplineJoint = extOp.ConstObject as SplineJoint;
							if (prSplineJoint != null)
							{
								if (prSplineJoint.Input.SplineCreationInfo.ShaftParent.ParentProxyId != 0 && prSplineJoint.Input.SplineCreationInfo.HubParent.ParentProxyId == 0)
								{
									isObjectSelectValid = true;
								}
								if (prSplineJoint.Input.SplineCreationInfo.ShaftParent.ParentProxyId == 0 && prSplineJoint.Input.SplineCreationInfo.HubParent.ParentProxyId != 0)
								{
									isObjectSelectValid = true;
								}
							}
							// FitJoint выбирать только на вход цепи, в клетку ввода.
							FitJointOperation prFitJoint = extOp.ConstObject as FitJointOperation;
							if (prFitJoint != null)
							{
								if (prFitJoint.Input.FitCreationInfo.ShaftParent.ParentProxyId != 0 && prFitJoint.Input.FitCreationInfo.HubParent.ParentProxyId == 0)
								{
									isObjectSelectValid = true;
								}
								if (prFitJoint.Input.FitCreationInfo.ShaftParent.ParentProxyId == 0 && prFitJoint.Input.FitCreationInfo.HubParent.ParentProxyId != 0)
								{
									isObjectSelectValid = true;
								}
							}

						}
						else
						{
							isObjectSelectValid = false;
						}
					}
				}
			}

			if (isMergeAreaState)
			{
				if (e.Object != null)
				{
					var extOp = e.Object as ExternalOperation;
					if (extOp != null)
					{
						// The merge table gets the same duplicate check, and here only wheel and
						// shaft operations are accepted.
						var table = _loadsDiagramDialog.MainDialog.MergeObjects;
						var rowsCount = table.Objects.Count();

						var selectedTables = new List<ulong>();
						for (int i = 0; i < rowsCount; i++)
						{
							var modelObject = table.Objects[i].ModelObject as ExternalOperation;

							if (modelObject != null)
								selectedTables.Add(modelObject.GetObjectId());
						}
						if (selectedTables.Where(it => it == extOp.GetObjectId()).Count() == 0)
						{
							// WheelOperation и ShaftOperation выбирать только в клетку слияния.
							if (extOp.ConstObject is WheelOperation || extOp.ConstObject is ShaftOperation)
							{
								isObjectSelectValid = true;
							}
						}
						else
						{
							isObjectSelectValid = false;
						}
					}
				}
			}

			// Anything not accepted above, including null or non-operation picks, is rejected.
			e.Result = isObjectSelectValid;
		}

		/// <summary>
		/// Состояние ввода
		/// </summary>
		public InputState State
		{
			get => _state;
			set
			{
				// The setter runs the refresh even when the value is unchanged, so assigning the
				// same state re-highlights and re-filters the scene.
				_state = value;

				UpdateSelection(Document);
				UpdateSelector();
			}
		}

		protected override void UpdateSelection(Document doc)
		{
			base.UpdateSelection(doc);

			// The previous highlight is cleared first, so only objects the operation currently
			// reports as selectable stay selected.
			doc.Selection.DeselectAll();
			// Так как в таблицах входных объектов могут быть объекты разных типов в одной таблице - делаем определение по состоянию
			var object3Ds = LoadsDiagramOperation.GetSelectableObjects(doc);
			foreach (var modelObject in object3Ds)
			{
				SafeSelectObject(modelObject);
			}
		}

		protected override void UpdateSelector()
		{
			base.UpdateSelector();

			// Only the Input and Merge states show the Cylinder3D filter; in all other states no
			// filter is offered.
			if (_state == InputState.Input || _state == InputState.Merge)
			{
				SetVisibleFilters(this, ObjectType.Cylinder3D);
			}
			else
			{
				SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
			}
		}

		protected override void OnObjectSelected(ModelObject selectedObject)
		{
			// Only external operations reach the handler. The handler inserts the pick into the
			// active table, then a full save/recalculate/load pass runs, and the menu is rebuilt
			// because CanOk may have changed.
			if (selectedObject is ExternalOperation)
			{
				base.OnObjectSelected(selectedObject);

				_dialogHandler.OnObjectSelected(selectedObject);
				_dialogHandler.RunIntermediateRecalculation(save: true, recalculate: true, load: true, isRedefineMovements: true);

				ReinitAutomenuAndButtons();
			}
		}

		protected override void OnOk()
		{
			// The final run saves the dialog, runs the generator in run mode and loads the results
			// before the command ends.
			_dialogHandler.RunIntermediateRecalculation(isRun: true, isRedefineMovements: false);

			Terminate();
		}

		protected override bool CanExecuteOk()
		{
			// A null handler means the properties window has not been built yet; OK is then
			// reported as allowed.
			return _dialogHandler?.CanOk() ?? true;
		}

		protected override void OnCommandExit(object sender, ExitEventArgs e)
		{
			base.OnCommandExit(sender, e);

			// Filter visibility is stored on exit so that it can be restored on the next run.
			_selectionFilterState.SaveState(this);

			_dialogHandler?.Diagnostics.ClearMessages();
		}

		protected override PropertiesWindow CreatePropertiesWindow()
		{
			// The dialog must exist before the handler, because the handler's constructor already
			// recalculates and fills the dialog.
			_loadsDiagramDialog = new LoadsDiagramDialog();
			_dialogHandler = new LoadsDiagramDialogHandler(this, LoadsDiagramOperation, _loadsDiagramDialog, Document);

			var propertiesWindow = new PropertiesWindow();

			propertiesWindow.AppendTab(InputGroupId, _loadsDiagramDialog.MainDialog.InputTab,
				Resources.IDS_LoadsDiagram_MainTab_Title, false, false);
			propertiesWindow.AppendTab(LoadsGroupId, _loadsDiagramDialog.MainDialog.LoadsTab,
				Resources.IDS_LoadsDiagram_LoadsTab_Title, true, false);
			propertiesWindow.AppendTab(SchemeGroupId, _loadsDiagramDialog.MainDialog.SchemeTab,
				Resources.IDS_LoadsDiagram_SchemeTab_Title, true, false);
			propertiesWindow.AppendTab(OutputGroupId, _loadsDiagramDialog.MainDialog.OutputTab,
				Resources.IDS_LoadsDiagram_OutputTab_Title, false, false);
			// The scheme window is added through its parent control, the same control the handler
			// disables while it recalculates.
			propertiesWindow.AppendTab(DiagramSchemeWindowId, (_loadsDiagramDialog.DiagramSchemeWindow.Parent),
				Resources.IDS_LoadsDiagram_SchemeWindow_Title, true, true);

			return propertiesWindow;
		}

		protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
		{
			base.OnCommandPreInitialize(sender, e);
		}

		protected override void UpdateHeaderButtons()
		{
			base.UpdateHeaderButtons();
			// The Calculate header button follows the same enable rule as OK.
			PropertiesWindow?.EnableHeaderButton(PropertiesWindowHeaderButton.Calculate, CanExecuteOk());
		}

		protected override void CreateAutoMenu()
		{
			base.CreateAutoMenu();
			// OK and the second button turn red while CanOk fails, which warns the user before
			// they press them.
			var style = CanExecuteOk() ? Button.Style.BLACK : Button.Style.RED;

			var buttons = new List<Button>
			{
				new DefaultButton(DefaultButton.Kind.Ok, KeyCode.KEY_CODE_ENT, style),
				new SingleButton(2, KeyCode.KEY_CODE_R, style),
				new SeparatorButton(),
				new DefaultButton(DefaultButton.Kind.Help)
			};

			Automenu = new Automenu(buttons.ToArray());
		}

		protected override void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
		{
			base.OnHeaderButtonPressed(sender, e);
			if (e.Button == PropertiesWindowHeaderButton.Calculate)
			{
				OnRecalculateButtonPressed();
			}
		}

		protected override void OnCommandKeyPressed(object sender, KeyEventArgs e)
		{
			base.OnCommandKeyPressed(sender, e);
			if (e.Code == KeyCode.KEY_CODE_R)
			{
				OnRecalculateButtonPressed();
			}
		}

		/// <summary>
		/// Обработчик нажатия кнопки "Расчитать"
		/// </summary>
		private void OnRecalculateButtonPressed()
		{

			// Unlike OK, this runs CreateDiagram with proxy rebuilding and keeps the command open.
			ClosedUsingHeaderButtons = true;
			_dialogHandler.RunIntermediateRecalculation(doProxyRecalc: true, isRedefineMovements: false);
		}

		#endregion
	}
}
