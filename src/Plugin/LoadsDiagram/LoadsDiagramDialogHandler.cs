/*
 * Holds the calculation side of the loads diagram command: it reacts to the main dialog's table
 * buttons, turns scene picks into table rows, and recomputes the diagram. Every recalculation goes
 * through RunIntermediateRecalculation. In order, it saves the dialog values to Input, rebuilds
 * the path and diagram, and loads the results back into the dialog, and each of these steps can be
 * switched off. CalcDiagram wraps the generator in BeginChanges/EndChanges of the operation's
 * change handler, rewrites the intermediate load lists when their shape changes, posts strength
 * messages and refreshes the scheme window. Input is the operation's own input object, so the
 * dialog, the handler and the operation all work on one shared set of parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.LoadsDiagram
{
	/// <summary>
	/// Обработчик событий диалога "Схема нагрузок"
	/// </summary>
	// ReSharper disable once InconsistentNaming
	internal class LoadsDiagramDialogHandler : BaseDialogHandler
	{
		/// <summary>
		/// Интерфейс диалога
		/// </summary>
		public readonly LoadsDiagramDialog _controls;

		private readonly Document _document;

		/// <summary>
		/// This is replaced on every Recalculate and again by the generator's diagram in
		/// CalcDiagram, so it always reflects the latest run.
		/// </summary>
		public LoadDiagram _calculatedDiagram;

		/// <summary>
		/// Операция по работе с Цепью в сборке
		/// </summary>
		public LoadsDiagramOperation DiagramOperation { get; }

		/// <summary>
		/// Входные параметры
		/// </summary>
		// ReSharper disable once InconsistentNaming
		public LoadsDiagramInput Input => DiagramOperation.Input;

		/// <summary>
		/// Обработчик диагностики
		/// </summary>
		public DiagnosticsHandler Diagnostics { get; }

		public LoadsDiagramCommand LoadsDiagramCommand => (LoadsDiagramCommand) Command;

		#region Construction

		/// <exception cref="Exception">При произведении расчетов возникла ошибка.</exception>
		// ReSharper disable once TooManyDependencies
		internal LoadsDiagramDialogHandler(
			BaseProxyCommand command,
			LoadsDiagramOperation proxyOperation,
			LoadsDiagramDialog dialog,
			Document document) : base(command, proxyOperation, dialog, document)
		{
			_controls = dialog;
			_document = document;
			Diagnostics = new DiagnosticsHandler(document);
			// DiagramOperation must be assigned before the recalculation below, because Input
			// reads through it.
			DiagramOperation = proxyOperation;
			var op = LoadsDiagramCommand.ExternalOperation;

			// Saving is skipped here because the dialog has not been filled yet. The stored Input
			// is recalculated and then loaded into the controls. The change handler is not created
			// until the next line, which is why CalcDiagram reaches it with null-conditional
			// calls.
			RunIntermediateRecalculation(save: false, recalculate: true, load: true, isRedefineMovements: false);

			if (!IsSubcommand)
				DiagramOperation.InitChangeHandler(document, op);
		}

		#endregion

		/// <summary>
		/// Обработчик событий диалога.
		/// </summary>
		/// <param name="sender">Источник события.</param>
		/// <param name="e">Аргументы события.</param>
		protected override void OnDialogInputChanged(object sender, EventArgs e)
		{
			if (sender == _controls.MainDialog.InputObjectsAdd)
			{
				OnInputObjectsAddButtonPressed(_controls.MainDialog.InputObjectsAdd);
			}
			if (sender == _controls.MainDialog.InputObjectsRemove)
			{
				OnInputObjectsRemoveButtonPressed(_controls.MainDialog.InputObjectsRemove);
			}
			if (sender == _controls.MainDialog.InputObjectsClear)
			{
				OnInputObjectsClearButtonPressed(_controls.MainDialog.InputObjectsClear);
			}
			// Table events and all three table buttons go on to state tracking, and the menu is
			// rebuilt because the row count affects CanOk.
			if (sender == _controls.MainDialog.InputObjects || sender == _controls.MainDialog.InputObjectsAdd || 
				sender == _controls.MainDialog.InputObjectsRemove || sender == _controls.MainDialog.InputObjectsClear)
			{
				OnSelectControlChanged(sender, e);
				LoadsDiagramCommand.ReinitAutomenuAndButtons();
			}

			if (sender == _controls.MainDialog.MergeObjectsAdd)
			{
				OnMergeObjectsAddButtonPressed(_controls.MainDialog.MergeObjectsAdd);
			}
			if (sender == _controls.MainDialog.MergeObjectsRemove)
			{
				OnMergeObjectsRemoveButtonPressed(_controls.MainDialog.MergeObjectsRemove);
			}
			if (sender == _controls.MainDialog.MergeObjectsClear)
			{
				OnMergeObjectsClearButtonPressed(_controls.MainDialog.MergeObjectsClear);
			}
			if (sender == _controls.MainDialog.MergeObjects || sender == _controls.MainDialog.MergeObjectsAdd ||
				sender == _controls.MainDialog.MergeObjectsRemove || sender == _controls.MainDialog.MergeObjectsClear)
			{
				OnSelectControlChanged(sender, e);
				LoadsDiagramCommand.ReinitAutomenuAndButtons();
			}

			if (sender == _controls.MainDialog.DiagramWindowButton)
			{
				OnButtonPressed(_controls.MainDialog.DiagramWindowButton);
			}
		}

		internal void OnObjectSelected(ModelObject selectedObject)
		{
			if (Command == null)
			{
				return;
			}

			bool isInputAreaState = LoadsDiagramCommand.State == LoadsDiagramCommand.InputState.Input;
			bool isMergeAreaState = LoadsDiagramCommand.State == LoadsDiagramCommand.InputState.Merge;

			if (isInputAreaState)
			{
				if (selectedObject is ExternalOperation)
				{
					var rowsCount = _controls.MainDialog.InputObjects.Objects.Count();
					// This expects the last row to be the placeholder added by the Add button.
					// With 3 rows, the pick is inserted at index 2, the placeholder moves to index
					// 3, and RemoveAt(3) drops it, leaving 3 rows with the pick last.
					_controls.MainDialog.InputObjects.Objects.Insert(rowsCount - 1, selectedObject);
					if (_controls.MainDialog.InputObjects.Objects.Count() > rowsCount)
						_controls.MainDialog.InputObjects.Objects.RemoveAt(rowsCount);
				}
				// Returning to Default ends picking for this table and refreshes the selection and
				// filters through the State setter.
				LoadsDiagramCommand.State = LoadsDiagramCommand.InputState.Default;
			}

			if (isMergeAreaState)
			{
				if (selectedObject is ExternalOperation)
				{
					var rowsCount = _controls.MainDialog.MergeObjects.Objects.Count();
					_controls.MainDialog.MergeObjects.Objects.Insert(rowsCount - 1, selectedObject);
					if (_controls.MainDialog.MergeObjects.Objects.Count() > rowsCount)
						_controls.MainDialog.MergeObjects.Objects.RemoveAt(rowsCount);
				}
				LoadsDiagramCommand.State = LoadsDiagramCommand.InputState.Default;
			}
		}

		/// <summary>
		/// Обработчик события изменения состояния ObjectSelectControl.
		/// </summary>
		private void OnSelectControlChanged(object sender, EventArgs args)
		{
			// Events whose arguments are not ObjectSelectControlStateUpdateEventArgs, such as
			// plain button presses, change no state.
			if (Command == null || !(args is ObjectSelectControlStateUpdateEventArgs eventArgs))
			{
				return;
			}

			bool isInputObject = sender == _controls.MainDialog.InputObjects;
			bool isOutputObject = sender == _controls.MainDialog.OutputObjects;
			bool isMergeObject = sender == _controls.MainDialog.MergeObjects;

			// When a row starts editing, the command switches to the matching pick state. After
			// real removals, picking stops.
			if (eventArgs.HasNewEditBegun)
			{
				if (isInputObject)
				{
					LoadsDiagramCommand.State = LoadsDiagramCommand.InputState.Input;
				}
				else if (isOutputObject)
				{
					LoadsDiagramCommand.State = LoadsDiagramCommand.InputState.Output;
				}
				else if (isMergeObject)
				{
					LoadsDiagramCommand.State = LoadsDiagramCommand.InputState.Merge;
				}
			}
			else if (eventArgs.HasActuallyRemovedObjects())
			{
				LoadsDiagramCommand.State = LoadsDiagramCommand.InputState.Default;
			}
		}

		#region Расчеты

		/// <summary>
		/// Обработка данных промежуточных шагов
		/// </summary>
		internal void RunIntermediateRecalculation(
			bool save = true, 
			bool recalculate = true, 
			bool load = true, 
			bool isRun = false, 
			bool doProxyRecalc = false, 
			bool isRedefineMovements = true)
		{
			// The order matters: Recalculate reads Input, so the dialog must be saved into it
			// first, and LoadInput shows what the recalculation produced.
			if (save)
				SaveInput();
			if (recalculate)
				Recalculate(isRun, doProxyRecalc, isRedefineMovements);
			if (load)
				LoadInput();
		}

		/// <summary>
		/// Выполнить расчёты.
		/// </summary>
		/// <remarks>После того, как этот метод выполнился, к параметрам диалога можно обращаться, чтобы получить рассчитанное значение.</remarks>
		/// <exception cref="Exception">При произведении расчетов возникла ошибка.</exception>
		private void Recalculate(bool isRun, bool doProxyRecalc, bool isRedefineMovements)
		{
			// The scheme window is disabled while the diagram is being rebuilt and enabled again
			// at the end.
			_controls.DiagramSchemeWindow.Parent.IsEnabled = false;

			// End rows are rebuilt from scratch on every pass. When CreateWay succeeds, one row is
			// added per end parent id, numbered 0, 1, 2 through GeneralRow.
			Input.LoadParametersEnd.Clear();
			_calculatedDiagram = new LoadDiagram(_document, Input);
			if (_calculatedDiagram.CreateWay())
			{
				var i = 0;
				foreach (var parentProxyId in _calculatedDiagram.EndParentProxyIdList)
				{
					Input.LoadParametersEnd.Add(new LoadsInputDataObject() { BasePartID = parentProxyId, GeneralRow = i });
					i++;
				}
				CalcDiagram(isRun, doProxyRecalc, isRedefineMovements);
			}
			else
			{
				// If no path is found, the diagram is still built, without running or rebuilding
				// proxies, and with movements redefined.
				CalcDiagram(isRun: false, doProxyRecalc: false, isRedefineMovements: true);
			}

			_controls.DiagramSchemeWindow.Parent.IsEnabled = true;
		}


		public bool CanOk()
		{
			// OK needs at least one row in the input table and at least one start load parameter.
			return _controls.MainDialog.InputObjects.Objects.Count > 0 && Input.LoadParametersStart.Count > 0;
		}

		/// <summary>
		/// Расчет схемы
		/// </summary>
		/// <param name="isRun">Расчитать</param>
		/// <param name="doProxyRecalc">Без перестроения - false, с перестроением - true</param>
		/// <param name="isRedefineMovements">Перерасчитать ли значения крутящих моментов и углы поворотов</param>
		public void CalcDiagram(bool isRun, bool doProxyRecalc, bool isRedefineMovements)
		{
			DiagramOperation?.DocumentChangeHandler?.BeginChanges();

			EditorOptions option = new EditorOptions(Document,LoadsDiagramCommand.ExternalOperation, DiagramOperation);
			var generator = new LoadsDiagramGenerator(Input, option, DiagramOperation?.DocumentChangeHandler);
			if (isRun)
				generator.Run(false);
			else
				generator.CreateDiagram(doProxyRecalc);
			
			_calculatedDiagram = generator._diagram;

			// The intermediate lists are rewritten only when their structure no longer matches the
			// new diagram, so user-entered values survive when the chain is unchanged.
			if (!LoadDiagram.CompareListStruct(Input.LoadParametersIntermediate, _calculatedDiagram.IntermediateExternalStructList))
			{
				RewriteLoadsList();
			}

			// Strength messages are replaced on every calculation, one message per failing object
			// name.
			ShowCheckMessages(_calculatedDiagram.StrengthInValidResultsObjName);

			_controls.DiagramSchemeWindow.DiagramScheme.SetViewObjects(_document, _calculatedDiagram, Input, isRedefineMovements);

			DiagramOperation?.DocumentChangeHandler?.EndChanges(option.ExternalOperation);
		}

		#endregion

		#region Обработчики событий диалога

		/// <summary>
		/// Обработчик события нажатия кнопки.
		/// </summary>
		private void OnButtonPressed(ButtonControl button)
		{
			if (button == _controls.MainDialog.DiagramWindowButton)
			{
				// The diagram window button does a full pass with proxy rebuilding but keeps the
				// existing movements.
				RunIntermediateRecalculation(save: true, recalculate: true, load: true, isRun: false, doProxyRecalc: true, isRedefineMovements: false);
				return;
			}
		}

		private void OnInputObjectsAddButtonPressed(ObjectSelectControlButton button)
		{
			if (button == _controls.MainDialog.InputObjectsAdd)
			{
				// The new row index is taken from the count of start load parameters. Load values
				// for that index are reset, a placeholder row is appended, and editing starts on
				// that index, which then puts the command into the Input pick state.
				var rowsCount = Input.LoadParametersStart.Count;
				_controls.MainDialog.SetInputLoadValue(null, rowsCount);
				_controls.MainDialog.InputObjects.Objects.Add(new ObjectSelectControlPlainObject(Resources.IDS_LoadsDiagram_SelectionTip));
				_controls.MainDialog.InputObjects.BeginUserEdit(rowsCount);
			}
		}

		private void OnInputObjectsRemoveButtonPressed(ObjectSelectControlButton button)
		{
			if (button == _controls.MainDialog.InputObjectsRemove)
			{
				var rowIndex = _controls.MainDialog.InputObjects.SelectedRow;
				if (rowIndex >= 0)
				{
					// Nothing is removed when no row is selected, but the warnings and strength
					// data are cleared in both cases.
					var item = _controls.MainDialog.InputObjects.Objects[rowIndex];
					_controls.MainDialog.InputObjects.Objects.Remove(item);
					RunIntermediateRecalculation(save: true, recalculate: true, load: true, isRedefineMovements: true);
				}

				AlarmAndStrengthClear();
			}
		}

		private void OnInputObjectsClearButtonPressed(ObjectSelectControlButton button)
		{
			if (button == _controls.MainDialog.InputObjectsClear)
			{
				_controls.MainDialog.InputObjects.Objects.Clear();
				RunIntermediateRecalculation(save: true, recalculate: true, load: true, isRedefineMovements: true);
			}

			// Here the warnings and strength data are cleared even when the pressed button is not
			// the Clear button.
			AlarmAndStrengthClear();
		}

		internal void ShowCheckMessages(List<string> strengthInValidResultsObjName)
		{
			Diagnostics.ClearMessages();
			foreach (var item in strengthInValidResultsObjName)
			{
				Diagnostics.ShowMessage(
					new ResultMessage(Resources.IDS_LoadsDiagram_Message + " " + item, false, true));
			}
		}

		/// <summary>
		/// Перепись данных List в LoadsInput в Intermediate ячейках
		/// </summary>
		internal void RewriteLoadsList()
		{
			// The intermediate parameters are rebuilt as a nested list that mirrors
			// IntermediateExternalStructList. For example, a structure of [[a, b], [c]] gives two
			// outer lists holding 2 and 1 data objects.
			Input.ParametersIntermediateClear();

			for (int element = 0; element < _calculatedDiagram.IntermediateExternalStructList.Count(); element++)
			{
				List<LoadsInputDataObject> wheelDataTmp = new List<LoadsInputDataObject>();
				for (int element2 = 0; element2 < _calculatedDiagram.IntermediateExternalStructList[element].Count(); element2++)
				{
					List<ComplexLoadInput_Gearing> complexContactLoadInputsTmp = new List<ComplexLoadInput_Gearing>();

					var objects = LoadDiagram.FindLoadObjectList(_calculatedDiagram.MachineryConnectItems, _calculatedDiagram.IntermediateExternalStructList, element, element2);

					LoadsInputDataObject wheelDataObjectTmp = new LoadsInputDataObject();
					wheelDataObjectTmp.SetBaseValues(_calculatedDiagram.IntermediateExternalStructList[element][element2]);

					int objectIndex = 0;
					foreach (var obj in objects)
					{
						complexContactLoadInputsTmp.Add(obj.ContactingPart.OwnerLoad);
						// Each load object connected to this entry gets its own parameter slot at
						// objectIndex, together with the connecting object's name and the load
						// direction.
						wheelDataObjectTmp.CreateParameters(Input, objectIndex);
						wheelDataObjectTmp.LoadObjects[objectIndex].SourceConnectObjectName = obj.ConnectingProxyObjectName;
						wheelDataObjectTmp.LoadObjects[objectIndex].LoadDirection = obj.LoadDirection;
						objectIndex++;
					}
					wheelDataTmp.Add(wheelDataObjectTmp);
				}
				Input.LoadParametersIntermediate.Add(wheelDataTmp);
			}
		}

		private void OnMergeObjectsAddButtonPressed(ObjectSelectControlButton button)
		{
			if (button == _controls.MainDialog.MergeObjectsAdd)
			{
				// This mirrors the input Add button but is counted from the merge parameters and
				// uses the merge selection tip, which then puts the command into the Merge pick
				// state.
				var rowsCount = Input.LoadParametersMerge.Count;
				_controls.MainDialog.SetInputLoadValue(null, rowsCount);
				_controls.MainDialog.MergeObjects.Objects.Add(new ObjectSelectControlPlainObject(Resources.IDS_LoadsDiagram_SelectionTipMerge));
				_controls.MainDialog.MergeObjects.BeginUserEdit(rowsCount);
			}
		}

		private void OnMergeObjectsRemoveButtonPressed(ObjectSelectControlButton button)
		{
			if (button == _controls.MainDialog.MergeObjectsRemove)
			{
				var rowIndex = _controls.MainDialog.MergeObjects.SelectedRow;
				if (rowIndex >= 0)
				{
					var item = _controls.MainDialog.MergeObjects.Objects[rowIndex];
					_controls.MainDialog.MergeObjects.Objects.Remove(item);
					RunIntermediateRecalculation(save: true, recalculate: true, load: true, isRedefineMovements: true);
				}
				AlarmAndStrengthClear();
			}
		}

		private void OnMergeObjectsClearButtonPressed(ObjectSelectControlButton button)
		{
			if (button == _controls.MainDialog.MergeObjectsClear)
			{
				_controls.MainDialog.MergeObjects.Objects.Clear();
				RunIntermediateRecalculation(save: true, recalculate: true, load: true, isRedefineMovements: true);
			}
			AlarmAndStrengthClear();
		}

		/// <summary>
		/// Сбросить предупреждение о превышении расчетной нагрузки и данные от проверки прочностей
		/// </summary>
		private void AlarmAndStrengthClear()
		{
			// These collections hold the overload warnings and strength results, so they are
			// emptied whenever table rows are removed or cleared.
			Input.AlarmVisualID.Clear();
			Input.StrengthInValidResultsObjName.Clear();
		}

		#endregion ОбработчикиСобытийДиалога
	}
}
