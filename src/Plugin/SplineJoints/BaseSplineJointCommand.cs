/*
 * Base interactive command for a spline joint between a shaft and a hub. It builds a SplineJoint
 * object from the stored spline settings before initialization, lets subclasses supply the dialog
 * handler, and filters 3D picks by the current InputState. Setting State clears the selection and
 * refreshes the visible filters, the automenu and the label generator, so every state switch
 * should go through the property. OK is enabled only when the handler reports correct input and
 * calculation is not locked.
 */
using System;
using System.Linq;
using TFlex.Command;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.SplineJoints
{

	internal class BaseSplineJointCommand : BaseCommand
	{
		/// <summary>
		/// Group type compared against picked objects. For the filter check it is mapped to
		/// ObjectType.Point. In a non-default state, objects of this type are highlighted on mouse
		/// move and examined as faces on select.
		/// </summary>
		private const ObjectType TopologyGroupType = (ObjectType)174;

		public override int ID => 100;

		protected SplineJointDialog _dialog;

		protected SplineJointDialogHandler _dialogHandler;

		public SplineJoint Object { get; protected set; }

		private InputState _state;
		/// <summary>
		/// Assigning a state always deselects everything, so objects picked for the previous state
		/// do not carry over. The filters and automenu are then rebuilt, and the label generator
		/// receives the state as an integer code (0 for Default up to 6).
		/// </summary>
		public InputState State
		{
			get => _state;
			set
			{
				_state = value;
				UpdateSelection(Document);
				UpdateSelector();
				ReinitAutomenuAndButtons();
				UpdateLabelGeneratorStateCode((int)_state);
			}
		}

		public BaseSplineJointCommand(LorroRex plugin, Document document)
			: base(plugin, document)
		{
			Select += OnSelect;
		}

		/// <summary>
		/// Decides e.Result for each pick. If the object belongs to a parent external operation and
		/// a pick state is active, it is tested as a parent of the part implied by the state.
		/// Otherwise the selection filter, the pick mode and the face geometry decide.
		/// </summary>
		private void OnSelect(object sender, SelectEventArgs e)
		{
			bool isSelectStateActive = State != InputState.Default;
			var result = false;
			var selectedGroupType = e.GroupType == TopologyGroupType ? ObjectType.Point : e.GroupType;

			var parentExternalOperation = GearingAndJointHelper.FindParentExternalOperation(e.Object, Document);
			if (parentExternalOperation != null && isSelectStateActive)
			{
				var jointPart = JointPart.Shaft;
				// Hub states select the hub side, while ShaftEnd, ShaftCylinder and
				// ShaftParantInfo leave Shaft.
				if (State == InputState.HubEnd || State == InputState.HubCylinder || State == InputState.HubParentInfo)
				{
					jointPart = JointPart.Hub;
				}

				// A shaft operation qualifies only as a hub parent, while a wheel qualifies for
				// either part. Any other parent type leaves the result false.
				if (parentExternalOperation.TypeID == (int)TFProxyObjectsId.Shaft && jointPart == JointPart.Hub ||
				    parentExternalOperation.TypeID == (int)TFProxyObjectsId.Wheel)
				{
					var parentInfo = Object.Input.SplineCreationInfo.GetParentInformationByEntityNumber((int)jointPart);
					GearingAndJointHelper.UpdateParentLocation(parentInfo, Object.Input, parentExternalOperation.TypeID);
					var another = GearingAndJointHelper.GetAnotherEntityNumber((int)jointPart);
					// The candidate is rejected when it is already the parent of the other part,
					// so shaft and hub cannot share one parent.
					var IsSame = Object.Input.SplineCreationInfo.GetParentInformationByEntityNumber(another).ParentProxyId == TFlexUtils.GetObjectId(parentExternalOperation);
					result = parentInfo.IsAllowed(parentExternalOperation, false) && !IsSame;
					// Selectable labels are shown only while this part has no parent id and no
					// built geometry yet.
					if (parentInfo.ParentProxyId == 0 && !parentInfo.IsGeometryBuild && !IsSame)
					{
						_dialogHandler.LabelGenerator.ShowParentSelectableLabels(parentExternalOperation, Object.Input, parentInfo);
					}
				}
			}
			else
			{
				// Picks rejected by the filter stop here, before any mode or geometry check.
				if (!_selectionFilterState.CanSelect(this, selectedGroupType))
				{
					e.Result = false;
					return;
				}

				if (e.Mode == SelectEventArgs.SelectMode.MouseMove)
				{
					// During mouse move, only objects of the topology group type are highlighted,
					// and only in a pick state.
					if (isSelectStateActive && e.GroupType == TopologyGroupType)
					{
						result = true;
					}
				}
				else if (e.Mode == SelectEventArgs.SelectMode.Select && e.Object != null)
				{
					if (e.Object is ExternalOperation extOperation)
					{
						if (extOperation.TypeID == (int)TFProxyObjectsId.Shaft ||
						    extOperation.TypeID == (int)TFProxyObjectsId.Wheel)
						{
							// Clicking a shaft or wheel operation outside the parent branch, for
							// example in the Default state, defers to the external operation
							// selector check.
							e.Result = CheckExternalOperationSelector();
							return;
						}
					}

					if (isSelectStateActive && e.Object.GroupType == TopologyGroupType)
					{
						if (e.Object is TopolReference tr && tr.Topol is ModelFace mf)
						{
							// A planar face is accepted for an end state only if at least one of
							// its edges is a circle. A planar face in a cylinder state is
							// rejected.
							if (mf.Surface is PlaneSurface)
							{
								result = (State == InputState.ShaftEnd || State == InputState.HubEnd) &&
								         mf.Edges.OfType<ModelEdge>().Any(edge => edge.Curve is CircleCurve);
							}
							else if (mf.Surface is CylinderSurface)
							{
								// A cylindrical face is accepted only in ShaftCylinder or
								// HubCylinder. Any other surface type leaves the result false.
								result = State == InputState.ShaftCylinder || State == InputState.HubCylinder;
							}
						}
					}
				}
			}

			e.Result = result;
		}

		/// <summary>
		/// A state change made before a handler with a label generator exists is silently ignored
		/// here.
		/// </summary>
		protected override void UpdateLabelGeneratorStateCode(int code)
		{
			var labelGenerator = _dialogHandler?.LabelGenerator;
			if (labelGenerator == null)
			{
				return;
			}
			labelGenerator.CommandSelectionStateCode = code;
		}
        
		/// <summary>
		/// Cleans up the handler, saves the selection filter state for this command, then disposes
		/// the label generator. The null checks cover an exit before a dialog handler was created.
		/// </summary>
		protected override void OnCommandExit(object sender, ExitEventArgs e)
		{
			base.OnCommandExit(sender, e);
			_dialogHandler?.Cleanup();
			_selectionFilterState.SaveState(this);
			_dialogHandler?.LabelGenerator?.Dispose();
		}

		protected override void OnObjectSelected(ModelObject selectedObject)
		{
			base.OnObjectSelected(selectedObject);
			_dialogHandler.OnObjectSelected(selectedObject);
			ReinitAutomenuAndButtons();
		}

		/// <summary>
		/// Object is created here, before any dialog handler, because the subclass
		/// CreateDialogHandler implementations pass Object into their contexts.
		/// </summary>
		protected override void OnCommandPreInitialize(object sender, InitializeEventArgs e)
		{
			base.OnCommandPreInitialize(sender, e);
			Object = CreateNewObject();
		}

		public void ReloadDialog()
		{
			_dialogHandler.ReloadDialog();
			RebuildPropWindow();
		}

		/// <summary>
		/// Builds a joint whose spline type comes from settings. The resulting Geometry is tested
		/// as straight, involute or serration and gets the matching calculation standard and
		/// geometry standard. If it is none of these, only the spline type is set.
		/// </summary>
		protected virtual SplineJoint CreateNewObject()
		{
			//Setup replacement values
			SplineSettings splineSettings = Settings.Instance.SplineSettings;
			SplineJoint newSplineJoint = new SplineJoint();
			newSplineJoint.Input.GeometricProperties.SplineType = splineSettings.SplineType;
			StraightGeometricProperties straightSpline = newSplineJoint.Input.GeometricProperties.Geometry as StraightGeometricProperties;
			if (straightSpline != null)
			{
				newSplineJoint.Input.StrengthInput.CalculationStandard = splineSettings.StrSplineCalc;
				straightSpline.Standard = splineSettings.StrSplineStandard;
			}
			else
			{
				InvoluteGeometricProperties involuteSpline = newSplineJoint.Input.GeometricProperties.Geometry as InvoluteGeometricProperties;
				if (involuteSpline != null)
				{
					newSplineJoint.Input.StrengthInput.CalculationStandard = splineSettings.InvoluteSplineCalc;
					involuteSpline.Standard = (splineSettings.InvoluteSplineStandard);
				}
				else
				{
					SerrationGeometricProperties serrSpline = newSplineJoint.Input.GeometricProperties.Geometry as SerrationGeometricProperties;
					if (serrSpline != null)
					{
						newSplineJoint.Input.StrengthInput.CalculationStandard = splineSettings.SerrSplineCalc;
						serrSpline.Standard = (splineSettings.SerrSplineStandard);
					}
				}
			}

			return newSplineJoint;
		}

		protected override PropertiesWindow CreatePropertiesWindow()
		{
			// The previous dialog mode is kept across rebuilds, defaulting to Geometry on first
			// creation.
			var dialogMode = _dialogHandler?.DialogMode ?? DialogMode.Geometry;
			_dialogHandler?.Cleanup();
			_dialog = SplineJointDialog.CreateDialog(_dialogHandler, dialogMode);
			_dialogHandler = CreateDialogHandler();
			var propertiesWindow = new PropertiesWindow();
			_dialog.SetupPropertiesWindow(propertiesWindow);
			return propertiesWindow;
		}

		/// <summary>
		/// Hook for subclasses. The base returns null, so CanExecuteOk returns false for a command
		/// without a handler.
		/// </summary>
		protected virtual SplineJointDialogHandler CreateDialogHandler()
		{
			return null;
		}

		protected override void UpdateSelection(Document doc)
		{
			base.UpdateSelection(doc);
			// Deselects everything after the base update, then lets the context reapply its own
			// selection.
			Document.Selection.DeselectAll();
			_dialogHandler?.Context?.UpdateSelection();
		}

		protected override void OnOk()
		{
			// Lets the creation info react to whether the command runs as a subcommand, before the
			// handler is cleaned up and the command terminates.
			_dialogHandler.SplineJoint.Input.SplineCreationInfo.UpdateIfSubcommand(IsSubcommand);
			_dialogHandler?.Cleanup();
			Terminate();
		}

		protected override bool CanExecuteOk()
		{
			if (!base.CanExecuteOk())
			{
				return false;
			}

			// OK is refused while there is no handler, while its input is incorrect, or while
			// calculation is locked by the geometry hints and limits.
			return (_dialogHandler?.IsCorrect() ?? false)
			       && !Object.Input.HintsAndLimitsGeometry.IsLockCalculation;
		}

		private void UpdateSelector()
		{
			// In any pick state, the point and model-object proxy filters are shown. Default hides
			// all filters.
			if (State != InputState.Default)
			{
				SetVisibleFilters(this,
					ObjectType.Point, //ибо для подсветки вершин
					ModelObjectProxy.ModelObjectType);
			}
			else
			{
				SetVisibleFilters(this, Enumerable.Empty<ObjectType>());
			}
		}

		/// <summary>
		/// The numeric values are what the label generator receives as its state code.
		/// </summary>
		internal enum InputState
		{
			Default = 0,
			ShaftEnd = 1,
			ShaftCylinder = 2,
			HubEnd = 3,
			HubCylinder = 4,
			ShaftParantInfo = 5,
			HubParentInfo = 6
		}
	}
}
