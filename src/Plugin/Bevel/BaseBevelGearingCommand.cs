/*
 * Lets the user bind a bevel gear pair's pinion and wheel to model objects and LCSs, through a
 * properties window and by picking in the model. The State property drives the interaction: each
 * assignment redraws the selection, switches the visible filters and passes the state code to the
 * label generator. OnSelect decides which objects may be highlighted or picked, and
 * OnObjectSelected stores the picked object and returns to Default. BevelGear is created in
 * OnCommandPreInitialize, which has to happen before CreatePropertiesWindow wraps it in a
 * BevelControlsHandler. Every binding change follows the same order: SaveInput, change BevelGear,
 * LoadInput, then CalcIntermediate, so that window values are neither lost nor left stale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BaseBevelGearingCommand : BaseCommand, IIntermediateRecalculation
	{
		#region Constants

		private const string GeometricParametersGroupId = "TFlexGearsPluginBevelGeometricParameters";
		private const string MainGearingGroupId = "TFlexGearsPluginBevelMainGearing";
		private const string StandardizedParametersGroupId = "TFlexGearsPluginBevelStandardizedParameters";
		private const string ToolParametersGroupId = "TFlexGearsPluginBevelToolParameters";
		private const string PrecisionParametersGroupId = "TFlexGearsPluginBevelPrecisionParameters";
		private const string NominalParametersGroupId = "TFlexGearsPluginBevelNominalParameters";
		private const string BindingParametersGroupId = "TFlexGearsPluginBevelBindingParameters";
		private const string CorrectionParametersGroupId = "TFlexGearsPluginBevelCorrectionParameters";
		private const string GeometryAnalysisGroupId = "TFlexGearsPluginBevelGeometryAnalysis";
		private const string OperatingParamsGroupId = "TFlexGearsPluginBevelOperatingParams";
		private const string StrengthParamsGroupId = "TFlexGearsPluginBevelStrengthParams";
		private const string AccuracyParamsGroupId = "TFlexGearsPluginBevelAccuracyParams";
		#endregion

		#region Поля
		/// <summary>
		/// Default means no picking is in progress. Only PinionObjectSelection and
		/// WheelObjectSelection switch on the filters in UpdateFilter and allow a result in
		/// OnSelect.
		/// </summary>
		internal enum InputState
		{
			Default,
			PinionObjectSelection,
			PinionLcsSelection,
			WheelObjectSelection,
			WheelLcsSelection,
		}

		private InputState _state;

		protected GearingDialog _controls;
		protected BevelControlsHandler _propWindowHandler;

		private Document _document;
		#endregion

		/// <summary>
		/// Every assignment runs the side effects below, even when the value does not change.
		/// Assign through this property rather than _state so that the selection, the filters and
		/// the labels stay in step.
		/// </summary>
		public InputState State
		{
			get => _state;
			set
			{
				_state = value;
				UpdateSelection(Document);
				UpdateFilter();
				UpdateLabelGeneratorStateCode((int)_state);
			}
		}

		public override int ID => 2;

		public BevelGearPair BevelGear { get; protected set; }

		public BaseBevelGearingCommand(LorroRex gearsPlugin, Document document) : base(gearsPlugin, document)
		{
			// OnSelect is subscribed for the whole life of the command, so it screens every
			// highlight and pick.
			Select += OnSelect;

			_document = document;

		}

		/// <summary>
		/// Sets e.Result to accept or reject the object under the cursor. The filter check can
		/// reject early. In Highlight mode, external-operation topology, LCSs and command
		/// operations are accepted. In Select mode, plane faces, LCSs and detail command operations
		/// are checked. A candidate that is otherwise accepted is then rejected if its axis does
		/// not meet the axis of the gear already bound.
		/// </summary>
		private void OnSelect(object sender, SelectEventArgs e)
		{
			bool isApplyAllowed = State == InputState.PinionObjectSelection || State == InputState.WheelObjectSelection;

			bool result = false;
			bool isSkip = false;

			// This lookup and the label display below run before the filter check at the end of
			// this block. Parent labels can therefore appear even for an object that is later
			// rejected.
			ExternalOperation extOperation = TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.FindParentExternalOperation(e.Object, Document);
			if (extOperation != null && isApplyAllowed)
			{
				BevelGearEntity gearEntity = BevelGearEntity.Pinion;
				if (State == InputState.WheelLcsSelection || State == InputState.WheelObjectSelection)
				{
					gearEntity = BevelGearEntity.Wheel;
				}

				// Only external operations with type ID 102 or 103 get the parent-information
				// handling.
				if(extOperation.TypeID == 102 ||
				   extOperation.TypeID == 103)
				{
					SplineJoints.ParentInformation parentInformation = BevelGear.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber((int)gearEntity);
					TFlex.Gears.Plugin.Machinery.GearingAndJointHelper.UpdateParentLocation(parentInformation, BevelGear.Parameters, extOperation.TypeID);

					// anotherIsBinded is true when the other gear already uses this same external
					// operation as its parent. One operation therefore cannot parent both gears.
					int anotherEntityNumber = Machinery.GearingAndJointHelper.GetAnotherEntityNumber((int)gearEntity);
					bool anotherIsBinded = BevelGear.Parameters.OnPluginBindingParam.GetParentInformationByEntityNumber(anotherEntityNumber).ParentProxyId == TFlexUtils.GetObjectId(extOperation);

					result = parentInformation.IsAllowed(extOperation) && !anotherIsBinded;
					// Selectable parent labels are shown only when this gear has no parent proxy
					// yet, has no built geometry, and the operation is free.
					if (parentInformation.ParentProxyId == 0 && 
						!parentInformation.IsGeometryBuild &&
						!anotherIsBinded)
					{
						_propWindowHandler.LabelGenerator.ShowParentSelectableLabels(extOperation, BevelGear.Parameters, parentInformation);
					}
				}
			}

			// ExternalOperationTopol is checked as ExternalOperation, because UpdateFilter
			// registers that type and not the topology type.
			if (!_selectionFilterState.CanSelect(this, e.GroupType == ObjectType.ExternalOperationTopol ? ObjectType.ExternalOperation : e.GroupType))
			{
				e.Result = false;
				return;
			}

			if (e.Mode == SelectEventArgs.SelectMode.Highlight)
			{
				if (isApplyAllowed)
				{
					if (e.GroupType == ObjectType.ExternalOperationTopol || e.GroupType == ObjectType.Lcs || e.GroupType == ObjectType.CommandOperation)
					{
						result = true;

						if(e.GroupType == ObjectType.CommandOperation && TFlexUtils.IsDetailObject(e.Object))
						{
							isSkip = true;
						}
					}
				}
			}

			if (e.Mode == SelectEventArgs.SelectMode.Select && e.Object != null)
			{
				if (isApplyAllowed)
				{
					bool isPlaneFace = false;

					// A plane face counts only if at least one of its edges is a circle. Faces
					// that are not planes fall through to the LCS and command-operation checks.
					if (e.Object.GroupType == ObjectType.ExternalOperationTopol)
					{
						var topolRef = e.Object as TopolReference;
						if (topolRef != null)
						{
							var modelFace = topolRef.Topol as ModelFace;
							if (modelFace != null && modelFace.Surface is PlaneSurface)
							{
								result = modelFace.Edges
									.OfType<ModelEdge>()
									.Any(edge => edge.Curve is CircleCurve);

								isPlaneFace = true;
							}
						}
					}

					if (!isPlaneFace)
					{
						if (e.Object.GroupType == ObjectType.Lcs)
						{
							result = true;
						}
						else if (e.Object.GroupType == ObjectType.CommandOperation && _selectionFilterState.CanSelect(this, e.Object.GroupType))
						{
							// Only detail objects are accepted here. isSkip takes the same value,
							// so an accepted detail bypasses the axis test below.
							isSkip = result = TFlexUtils.IsDetailObject(e.Object);
						}
					}
				}

				if (result && !isSkip)
				{
					// The bevel axes must meet. When the other gear is already bound and its axis
					// is known, the candidate is rejected if the two rays have no intersection.
					Axis bindingObject = new BevelBindingAngleCalculation(this.BevelGear, this.Document).GetAxis(e.Object);

					ModelObject anotherBindingObject = null;

					if (State == InputState.PinionObjectSelection)
					{
						anotherBindingObject = BevelGear.WheelBindingObject.Value;
					}
					else if (State == InputState.WheelObjectSelection)
					{
						anotherBindingObject = BevelGear.PinionBindingObject.Value;
					}

					if (anotherBindingObject != null)
					{
						Axis anotherAxis = new BevelBindingAngleCalculation(this.BevelGear, this.Document).GetAxis(anotherBindingObject);
						if (anotherAxis != null)
						{
							result = anotherAxis.RayIntersection(bindingObject) != null;
						}
					}
				}
			}

			e.Result = result;
		}
		/// <summary>
		/// Saves the filter state for the next run. The null checks cover a command that exits
		/// before its properties window was created.
		/// </summary>
		protected override void OnCommandExit(object sender, ExitEventArgs e)
		{
			base.OnCommandExit(sender, e);
			_selectionFilterState.SaveState(this);
			
			_propWindowHandler?.Cleanup();
			_propWindowHandler?.LabelGenerator?.Dispose();
		}

		/// <summary>
		/// Needs BevelGear to exist already. The handler receives this command as
		/// IntermediateRecalculation, so recalculations call back into OnParametersRecalculated.
		/// </summary>
		protected override PropertiesWindow CreatePropertiesWindow()
		{
			_controls = NewControls();
			_propWindowHandler = new BevelControlsHandler(
				_controls,
				BevelGear,
				Document,
				this){
				IntermediateRecalculation = this
			};

			// Tabs appear in append order. Only the nominal-parameters tab can float in its own window.
			PropertiesWindow propwnd = new PropertiesWindow();
			propwnd.AppendTab(GeometricParametersGroupId, _controls.GeomCalcParametersGroup, TFlex.Gears.Plugin.Properties.Resources.IDS_GeomParamsDlg, false);
			propwnd.AppendTab(MainGearingGroupId, _controls.MainGearingParametersGroup, TFlex.Gears.Plugin.Properties.Resources.IDS_MainParamsGridLbl, false);
			propwnd.AppendTab(NominalParametersGroupId, _controls.NominalParametersParent, TFlex.Gears.Plugin.Properties.Resources.IDS_NominalGeneralParams, true);
			propwnd.AppendTab(StandardizedParametersGroupId, _controls.StandardizedParametersGroup, TFlex.Gears.Plugin.Properties.Resources.IDS_StandartizedParameters, false);
			propwnd.AppendTab(BindingParametersGroupId, _controls.BindingParamsParent, TFlex.Gears.Plugin.Properties.Resources.IDS_Binding_Title, false);
			propwnd.AppendTab(CorrectionParametersGroupId, _controls.CorrectionParametersParent, TFlex.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Correction, false);
			propwnd.AppendTab(ToolParametersGroupId, _controls.ToolParametersGroup, TFlex.Gears.Plugin.Properties.Resources.IDS_ToolTabName, false);
			propwnd.AppendTab(AccuracyParamsGroupId, _controls.AccuracyParamsParent, TFlex.Gears.Plugin.Properties.Resources.IDS_BevelAccuracy_Title, false);
			propwnd.AppendTab(GeometryAnalysisGroupId, _controls.GeometricAnalysisParent, TFlex.Gears.Plugin.Properties.Resources.IDS_BevelGearing_GeometryAnalysis, false);
			propwnd.AppendTab(OperatingParamsGroupId, _controls.OperatingParamsParent, TFlex.Gears.Plugin.Properties.Resources.IDS_BevelOperating_Title, false);
			propwnd.AppendTab(StrengthParamsGroupId, _controls.StrengthParamsParent, TFlex.Gears.Plugin.Properties.Resources.IDS_BevelStrength_Title, false);
			propwnd.AppendTab(PrecisionParametersGroupId, _controls.PrecisionParametersParent, TFlex.Gears.Plugin.Properties.Resources.IDS_BevelPrecision_Title, false);
			// Copies the plugin's subcommand flag into the parameters when the window is built.
			BevelGear.Parameters.IsInSubcommandMode = Plugin.IsSubcommand;
			return propwnd;
		}

		/// <summary>
		/// Derived commands override this to supply their own dialog. It is used both for the
		/// properties window and for the modal dialog in OnParametersButtonPressed.
		/// </summary>
		protected virtual GearingDialog NewControls()
		{
			return new GearingDialog();
		}

		/// <summary>
		/// The modal dialog works through a second handler on the same BevelGear. The main window's
		/// input is saved first, so the dialog opens with current values. On OK, the dialog's
		/// values are written to BevelGear and the main window reloads them. On cancel, the main
		/// window is left unchanged. The temporary handler is cleaned up in both cases.
		/// </summary>
		protected override void OnParametersButtonPressed()
		{
			_propWindowHandler.SaveInput();
			GearingDialog dialogControl = NewControls();
			BevelControlsHandler propWindowHandler = new BevelControlsHandler(dialogControl, BevelGear, Document, this);
			if (dialogControl.MakeDialog().ShowDialog())
			{
				propWindowHandler.SaveInput();
				_propWindowHandler.LoadInput();
			}

			propWindowHandler.Cleanup();
		}

		protected override void UpdateLabelGeneratorStateCode(int code)
		{
			var generator = _propWindowHandler?.LabelGenerator;
			// The generator is missing until the properties window exists, for example when State
			// is set before the window is built. The code is dropped in that case.
			if (generator == null)
				return;

			generator.CommandSelectionStateCode = code;
		}

		public virtual BevelGearPair CreateNewGearPair()
		{
			return new BevelGearPair();
		}

		protected override void OnOk()
		{
		}

		protected override bool CanExecuteOk()
		{
			// With no handler yet, OK is treated as allowed.
			return _propWindowHandler?.CanOk() ?? true;
		}

		protected override void CreateAutoMenu()
		{
			// OK and the F button are shown as Simple when OK can run and as Available otherwise.
			// CreateAutoMenu has to run again, as ReinitAutomenuAndButtons does, for the style to
			// follow CanExecuteOk.
			Button.Style style = CanExecuteOk() ? Button.Style.Simple : Button.Style.Available;

			List<Button> buttons = new List<Button>
			{
				new DefaultButton(DefaultButton.Kind.OkKind, KeyCode.CtrlEnter, style),
				new DefaultButton(DefaultButton.Kind.CancelKind, Button.Style.Simple),
				new SeparatorButton(),
				new SingleButton(1, KeyCode.F, style),
				new SeparatorButton(),
				new DefaultButton(DefaultButton.Kind.HelpKind)
			};

			Automenu = new Automenu(buttons.ToArray());
		}

		protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
		{
			base.OnCommandPreInitialize(sender, e);
			// Built through a virtual factory so that derived commands can use their own pair
			// type.
			BevelGear = CreateNewGearPair();
		}
		protected override void OnCommandKeyPressed(object sender, KeyEventArgs e)
		{
			base.OnCommandKeyPressed(sender, e);

			// Keys the base command handles come first. F starts a preview only if nothing else
			// consumed it.
			if (e.Handled)
				return;

			if (e.Code == KeyCode.F)
			{
				PreviewGearing();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Does nothing here; derived commands override it to preview the gearing.
		/// </summary>
		protected virtual void PreviewGearing()
		{
		}

		/// <summary>
		/// Runs after the handler recalculates. It rebuilds the menu so the OK style matches the
		/// new CanExecuteOk, and it ends any picking mode. The guard avoids running the State side
		/// effects again when already in Default.
		/// </summary>
		public void OnParametersRecalculated()
		{
			ReinitAutomenuAndButtons();
			if(State != InputState.Default)
			{
				State = InputState.Default;
			}
		}

		protected override void OnObjectSelected(ModelObject selectedObject)
		{
			if (selectedObject == null)
				return;

			TopolReference topolReference = selectedObject as TopolReference;
			if (topolReference != null)
			{
				// A topology reference is replaced by a fresh reference created from its topology,
				// or kept as it is when none can be made.
				selectedObject = topolReference.Topol?.CreateReference() ?? selectedObject;
			}

			bool isApplyAllowed = State == InputState.PinionObjectSelection ||
									State == InputState.WheelObjectSelection;

			// In Default nothing is stored and only the menu is refreshed.
			if(State != InputState.Default)
			{
				_propWindowHandler.SaveInput();

				var setter = new BevelGearBindingParametersSetter();

				var object3d = selectedObject as Object3D;

				if (object3d != null)
				{
					switch (State)
					{
						case InputState.Default:
							break;
						case InputState.PinionObjectSelection:
						{
							if (isApplyAllowed)
							{
								// Events from the selection control are suppressed so the control
								// does not react to the binding being written programmatically.
								using (this._controls.PinionBinding.ObjectSelectControl.SuppressEvents())
								{
									ExternalOperation extOper = selectedObject as ExternalOperation;
									if (extOper != null)
									{
										SetPinionPluginBinding(extOper, true);
									}
									else
									{
										ExternalOperation parentExOp = Machinery.GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document);
										// For an object inside an external operation, the parent
										// binding is applied only if
										// CheckExternalOperationSelector allows it.
										SetPinionPluginBinding(parentExOp, CheckExternalOperationSelector());
									}
								}
							}

							if (!setter.CanBindPinion(object3d)) break;

							SplineJoints.ParentInformation parentInformation = BevelGear.Parameters.OnPluginBindingParam.PinionParent;
							// If the pinion parent is both engaged and dependent, the picked
							// object is not stored as the binding object.
							if (parentInformation.IsEngaged && parentInformation.IsDependent)
								break;

							BevelGear.PinionBindingObject.SetReference(object3d);
							State = InputState.Default;
							break;
						}
						case InputState.PinionLcsSelection:
							if (!setter.CanBindPinion(object3d)) break;
							BevelGear.PinionBindingLCS.SetReference(object3d as LCS);
							State = InputState.Default;
							break;
						case InputState.WheelObjectSelection:
						{
							if (isApplyAllowed)
							{
								using (this._controls.WheelBinding.ObjectSelectControl.SuppressEvents())
								{
									ExternalOperation extOper = selectedObject as ExternalOperation;
									if (extOper != null)
									{
										SetWheelPluginBinding(extOper, true);
									}
									else
									{
										ExternalOperation parentExOp = Machinery.GearingAndJointHelper.FindParentExternalOperation(selectedObject, _document);
										SetWheelPluginBinding(parentExOp, CheckExternalOperationSelector());
									}
								}
							}

							if (!setter.CanBindWheel(object3d)) break;

							SplineJoints.ParentInformation parentInformation = BevelGear.Parameters.OnPluginBindingParam.GearParent;
							if (parentInformation.IsEngaged && parentInformation.IsDependent)
								break;

							BevelGear.WheelBindingObject.SetReference(object3d);
							State = InputState.Default;
							break;
						}
						case InputState.WheelLcsSelection:
							if (setter.CanBindWheel(object3d))
							{
								BevelGear.WheelBindingLCS.SetReference(object3d as LCS);
								State = InputState.Default;
							}
							break;
					}
				}

				// These steps run even when a case breaks early. A rejected pick therefore still
				// reloads the window, recalculates and ends picking mode.
				_propWindowHandler.LoadInput();
				_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
				State = InputState.Default;
			}

			ReinitAutomenuAndButtons();
		}

		/// <summary>
		/// Passes 0 to LoadParentInfoByClickOnShaftOrWheel for the pinion, where the wheel version
		/// passes 1. The pinion parent is marked dependent when loading succeeds. State returns to
		/// Default whenever the binding is applied, even if loading fails.
		/// </summary>
		internal void SetPinionPluginBinding(TFlex.Model.Model3D.ExternalOperation extOper, bool isFiterSelect)
		{
			if (extOper != null && isFiterSelect)
			{
				(extOper.ConstObject as ShaftOperation)?.UpdateReferences(_document);

				if(GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(BevelGear.Parameters, extOper, 0, false))
				{
					BevelGear.Parameters.OnPluginBindingParam.PinionParent.IsDependent = true;
				}

				State = InputState.Default;
			}
		}

		internal void SetWheelPluginBinding(TFlex.Model.Model3D.ExternalOperation extOper, bool isFiterSelect)
		{
			if (extOper != null && isFiterSelect)
			{
				(extOper.ConstObject as ShaftOperation)?.UpdateReferences(_document);

				if(GearingAndJointHelper.LoadParentInfoByClickOnShaftOrWheel(BevelGear.Parameters, extOper, 1, false))
				{
					BevelGear.Parameters.OnPluginBindingParam.GearParent.IsDependent = true;
				}

				State = InputState.Default;
			}
		}

		/// <summary>
		/// Clears both the object binding and the LCS binding for the pinion, then reloads and
		/// recalculates in the usual order.
		/// </summary>
		internal void OnPinionBindingObjectRemoved()
		{
			_propWindowHandler.SaveInput();
			BevelGear.PinionBindingObject.SetReference(null);
			BevelGear.PinionBindingLCS.SetReference(null);
			_propWindowHandler.LoadInput();
			_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
			State = InputState.Default;

		}

		internal void OnWheelBindingObjectRemoved()
		{
			_propWindowHandler.SaveInput();
			BevelGear.WheelBindingObject.SetReference(null);
			BevelGear.WheelBindingLCS.SetReference(null);
			_propWindowHandler.LoadInput();
			_propWindowHandler.CalcIntermediate(BevelCalcOptions.None);
			State = InputState.Default;
		}

		/// <summary>
		/// Clears the document selection and then highlights the current bindings, so after each
		/// State change only the bound objects appear selected.
		/// </summary>
		protected override void UpdateSelection(Document doc)
		{
			base.UpdateSelection(doc);
			doc.Selection.DeselectAll();

			SelectBindings();
		}

		/// <summary>
		/// In object-selection states, only external operations, LCSs and command operations are
		/// offered. In every other state the visible filter list is empty.
		/// </summary>
		private void UpdateFilter()
		{
			if (State == InputState.PinionObjectSelection
				|| State == InputState.WheelObjectSelection)
			{
				SetVisibleFilters(this,
					new ObjectType[]
					{
						ObjectType.ExternalOperation,
						ObjectType.Lcs,
						ObjectType.CommandOperation
					});
			}
			else
			{
				SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
			}
		}

		private void SelectBindings()
		{
			SafeSelectObject(BevelGear.PinionBindingLCS.Value);
			SafeSelectObject(BevelGear.PinionBindingObject.Value);
			SafeSelectObject(BevelGear.WheelBindingObject.Value);
			SafeSelectObject(BevelGear.WheelBindingLCS.Value);
		}
		/// <summary>
		/// Заполняет диалоговое окно данными, которые обрабатывает команда
		/// </summary>
		public void ReloadDialog(BevelGearPair gearPair)
		{
			_controls.UpdateControlFromData(gearPair, _document);
		}
	}
}
