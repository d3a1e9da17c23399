/*
 * Works out where a connected gear, spline or key sits along a shaft step, and keeps the related
 * offsets in line with the model. Node, proxy-operation and LCS objects are fetched by their
 * stored ids from the owner step's assembly. They are then projected onto the X axis of the shaft
 * base LCS or the shaft binding LCS. Position rules branch on RelationByBindingAlongAxis,
 * BindingOption, Reversed and the connected operation's TypeID; a missing operation counts as
 * TypeID -1. RecalculateOffset writes GeometryBeginOffset and the step binding offsets.
 * RecalcProjections first refreshes the shaft base LCS, then makes its writes inside the shaft
 * operation's document change batch.
 */
using System;
using System.Text;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	public partial class ShaftStepModificationInput : IParametersHandle
	{
		/// <summary>
		/// Looked up from the owner step's shaft parameters on every read instead of being held in
		/// a field.
		/// </summary>
		public RealParameter EntityLength => ShaftInputParameters.GetParameter(ShaftGeometryParameters.EntityLength, _ownerStep);

		public RealParameter GeometryBeginOffset => ShaftInputParameters.GetParameter(ShaftGeometryParameters.GeometryBeginOffset, _ownerStep);

		public RealParameter OtherSideOffset => ShaftInputParameters.GetParameter(ShaftGeometryParameters.GeometryBeginOffset, _ownerStep);

		/// <summary>
		/// Passes false, so reading these properties never zeroes GeometryBeginOffset or a binding
		/// offset.
		/// </summary>
		public double StartSideOffsetLength => OtherOffsetLength(EdgeOfShaftStep.Start, false);

		public double EndSideOffsetLength => OtherOffsetLength(EdgeOfShaftStep.End, false);

		/// <summary>
		/// Null when the step has no assembly or when the id does not resolve to a Node3D.
		/// </summary>
		internal Node3D StartNodeObject => _assembly?.GetObjectById(StartNodeObjectId) as Node3D;

		internal Node3D EndNodeObject => _assembly?.GetObjectById(EndNodeObjectId) as Node3D;

		internal ExternalOperation ConnectedProxyOperation => _assembly?.GetObjectById(ConnectedProxyObjectId) as ExternalOperation;

		/// <summary>
		/// When no node object exists, these coordinates fall back to the joint base LCS position
		/// plus a side-dependent binding offset.
		/// </summary>
		internal double? StartNodeCoodinateFromShaftBase => GetProjectionOnShaftBaseLCS(GearingAndJointHelper.SideOfConnected.Start);

		internal double? EndNodeCoodinateFromShaftBase => GetProjectionOnShaftBaseLCS(GearingAndJointHelper.SideOfConnected.End);

		internal double? StartNodeCoodinateFromShaftBinding => GetProjectionOnShaftBindingLCS(GearingAndJointHelper.SideOfConnected.Start);

		internal double? EndNodeCoodinateFromShaftBinding => GetProjectionOnShaftBindingLCS(GearingAndJointHelper.SideOfConnected.End);

		internal double? JointBaseLCSCoodinateFromShaftBase => GetGearingBaseLCSCoord();

		internal double GearingFragmentCoordinate => FragmentCoordinate();

		internal double GearingBindingCoordinate => BindingLCSCoordinate();

		/// <summary>
		/// Built once from the step id, the location and a fixed kind number, then cached. It drops
		/// back to null whenever no proxy is connected, so a later connection rebuilds it from the
		/// current step id and location.
		/// </summary>
		internal ShaftBooleansFragmentParameters.BooleanFragmentKey MainFragmentKey
		{
			get
			{
				if (ConnectedProxyObjectId == 0)
				{
					_mainFragmentKey = null;
				}
				else if (_mainFragmentKey == null)
				{
					_mainFragmentKey = new ShaftBooleansFragmentParameters.BooleanFragmentKey(StepId, (int)Location, 6);
				}
				return _mainFragmentKey;
			}
		}

		internal DocumentAndFragmentData MainFragmentData => ShaftOperation.Input.Geometry.BooleanFragments.GetByKey(MainFragmentKey);

		/// <summary>
		/// Only bevel and worm connections get an additional key, each with its own kind number.
		/// For other types the key stays null unless one was cached earlier.
		/// </summary>
		internal ShaftBooleansFragmentParameters.BooleanFragmentKey AdditionalFragmentKey
		{
			get
			{
				if (ConnectedProxyObjectId == 0)
				{
					_additionalFragmentKey = null;
				}
				else if (_additionalFragmentKey == null && SelectedProxyType == ShaftStepModification.BevelGear)
				{
					_additionalFragmentKey = new ShaftBooleansFragmentParameters.BooleanFragmentKey(StepId, (int)Location, 5);
				}
				else if (_additionalFragmentKey == null && SelectedProxyType == ShaftStepModification.WormGear)
				{
					_additionalFragmentKey = new ShaftBooleansFragmentParameters.BooleanFragmentKey(StepId, (int)Location, 4);
				}
				return _additionalFragmentKey;
			}
		}

		internal DocumentAndFragmentData AdditionalFragmentData => ShaftOperation.Input.Geometry.BooleanFragments.GetByKey(AdditionalFragmentKey);

		private PointsLCS ShaftBaseLCS => _ownerStep.ShaftBaseLCS;

		private PointsLCS ShaftBindingLCS => _ownerStep.ShaftBindingLCS;

		internal LCS JointBaseLCS => GearingAndJointHelper.GetBaseLCS(EntityNumber, ConnectedProxyOperation);

		internal LCS JointBindingLCS => GearingAndJointHelper.GetGearingBindLCS(EntityNumber, ConnectedProxyOperation);

		internal TFlex.Dialogs.Icon Icon => GearingAndJointHelper.IconForList(ConnectionParentInformation?.JointObjectType ?? 0);

		/// <summary>
		/// Each side is refreshed in its own change batch, start first.
		/// </summary>
		internal void RecalculateNodeCordinates()
		{
			RecalcProjections(EdgeOfShaftStep.Start);
			RecalcProjections(EdgeOfShaftStep.End);
		}

		/// <summary>
		/// For a bound gear when not binding for the first time, the first switch moves the step's
		/// binding offset into GeometryBeginOffset and cancels it on the step. The second block
		/// then derives GeometryBeginOffset again from the node projections.
		/// </summary>
		internal void RecalculateOffset(bool firstTimeBindToGear = false)
		{
			ShaftStepInput ownerStep = _ownerStep;
			double beginOffset = 0.0;
			if (!firstTimeBindToGear && RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
			{
				switch (BindingOption)
				{
					case BindingOptions.ToLeftEdge:
						{
							beginOffset = 0.0;
							if (Reversed)
							{
								// Example: Reversed with EntityLength 40 and a start binding
								// offset of 5 gives 45 mm, and the start binding offset change is
								// set to -5.
								beginOffset += EntityLength.In_mm();
							}
							double bindingOffset = ownerStep.Body.StartBindingInfo.BindingOffset.In_mm();
							beginOffset += bindingOffset;
							ownerStep.Body.StartBindingInfo.SetOffsetChange(new RealParameter(0.0 - bindingOffset, StandardUnits.Length.Millimeter), false);
							GeometryBeginOffset.Assign(new RealParameter(beginOffset, StandardUnits.Length.Millimeter), true);
							// The left edge returns here, so the projection-based block below does
							// not run for it in this pass.
							return;
						}
					case BindingOptions.ToCenter:
						{
							beginOffset = 0.0;
							if (Reversed)
							{
								beginOffset += EntityLength.In_mm() / 2.0;
							}
							double bindingOffset = ownerStep.Body.StartBindingInfo.BindingOffset.In_mm();
							beginOffset += bindingOffset;
							ownerStep.Body.StartBindingInfo.SetOffsetChange(new RealParameter(0.0 - bindingOffset, StandardUnits.Length.Millimeter), false);
							GeometryBeginOffset.Assign(new RealParameter(beginOffset, StandardUnits.Length.Millimeter), true);
							// ToCenter and ToRightEdge break instead of returning, so the
							// projection block below runs next and may overwrite the value just
							// assigned.
							break;
						}
					case BindingOptions.ToRightEdge:
						{
							beginOffset = 0.0;
							if (Reversed)
							{
								beginOffset += EntityLength.In_mm() / 2.0;
							}
							// Right-edge binding reads and cancels the end binding info instead of
							// the start one.
							double bindingOffset = ownerStep.Body.EndBindingInfo.BindingOffset.In_mm();
							beginOffset += bindingOffset;
							ownerStep.Body.EndBindingInfo.SetOffsetChange(new RealParameter(0.0 - bindingOffset, StandardUnits.Length.Millimeter), false);
							GeometryBeginOffset.Assign(new RealParameter(beginOffset, StandardUnits.Length.Millimeter), true);
							break;
						}
				}
			}
			if (RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
			{
				switch (BindingOption)
				{
					case BindingOptions.ToLeftEdge:
					case BindingOptions.ToCenter:
						{
							double? startNodeCoodinateFromShaftBase = StartNodeCoodinateFromShaftBase;
							// With no start-node projection, GeometryBeginOffset keeps whatever
							// the first block set.
							if (!startNodeCoodinateFromShaftBase.HasValue)
							{
								return;
							}
							// Example: a node at 42 mm with step start 30 gives 12; Reversed with
							// EntityLength 10 then gives 2.
							beginOffset = startNodeCoodinateFromShaftBase.Value - ownerStep.Body.StartCoordinate;
							if (Reversed)
							{
								beginOffset -= EntityLength.In_mm();
							}
							GeometryBeginOffset.Assign(new RealParameter(beginOffset, StandardUnits.Length.Millimeter), true);
							return;
						}
					case BindingOptions.ToRightEdge:
						break;
					default:
						return;
				}
				double? endNodeCoodinateFromShaftBase = EndNodeCoodinateFromShaftBase;
				if (endNodeCoodinateFromShaftBase.HasValue)
				{
					double nodeCoordinate = endNodeCoodinateFromShaftBase.Value;
					// The right edge measures inward from the step end: step end 90 and node 85
					// give 5.
					beginOffset = ownerStep.Body.EndCoordinate - nodeCoordinate;
					GeometryBeginOffset.Assign(new RealParameter(beginOffset, StandardUnits.Length.Millimeter), true);
				}
			}
			else if (RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
			{
				// Shaft-to-gear binding carries no geometry begin offset, so it is reset to 0 mm.
				GeometryBeginOffset.Assign(new RealParameter(0.0, StandardUnits.Length.Millimeter), true);
			}
		}

		internal void RecalculateOffset(double value)
		{
		}

		internal void RecalcProjections(EdgeOfShaftStep side)
		{
			Document assembly = _assembly;
			ShaftOperation shaftOperation = ShaftOperation;
			DocumentChangesHandler documentChangesHandler = shaftOperation?.DocumentChangeHandler;
			// BeginChanges is called first and IsChanging is checked after it. With no handler, or
			// when the batch did not open, nothing is recalculated and ApplyChanges is not
			// reached.
			documentChangesHandler?.BeginChanges();
			if (documentChangesHandler?.IsChanging != true)
			{
				return;
			}
			// The shaft base LCS is updated before projecting, so the node coordinates read by
			// UpdateOffsetParameter use its current placement.
			shaftOperation.UpdateShaftBaseLCS(assembly, documentChangesHandler);
			UpdateOffsetParameter(side);
			documentChangesHandler?.ApplyChanges();
		}

		/// <summary>
		/// Writes the step's start or end binding offset from the distance between the step edge
		/// and the projected node. A missing projection or a missing owner step leaves the
		/// parameter unchanged.
		/// </summary>
		private void UpdateOffsetParameter(EdgeOfShaftStep side)
		{
			double offset = 0.0;
			if (_ownerStep == null)
			{
				return;
			}
			switch (side)
			{
				case EdgeOfShaftStep.Start:
					{
						double? startNodeCoodinateFromShaftBase = StartNodeCoodinateFromShaftBase;
						if (!startNodeCoodinateFromShaftBase.HasValue)
						{
							break;
						}
						double nodeCoordinate = startNodeCoodinateFromShaftBase.Value;
						int offsetSign = ShaftUtils.ReverseStartOffset(_ownerStep);
						RealParameter bindingOffset = _ownerStep.Body.StartBindingInfo.BindingOffset;
						offset = _ownerStep.Body.StartCoordinate - nodeCoordinate;
						// Rounded to 3 decimals in mm before unit conversion. Example: start 50
						// and node 42.1234 give 7.8766, rounded to 7.877 mm, stored as 0.7877 if
						// the parameter is in cm.
						offset = Math.Round(offset, 3);
						Unit unit = bindingOffset.Unit;
						offset = Unit.Convert(StandardUnits.Length.Millimeter, unit, offset);
						// Only the start side takes its sign from ShaftUtils.ReverseStartOffset;
						// the end side below is stored without a sign change.
						offset *= (double)offsetSign;
						bindingOffset.Assign(new RealParameter(offset, unit), true);
						break;
					}
				case EdgeOfShaftStep.End:
					{
						double? endNodeCoodinateFromShaftBase = EndNodeCoodinateFromShaftBase;
						if (!endNodeCoodinateFromShaftBase.HasValue)
						{
							break;
						}
						double nodeCoordinate = endNodeCoodinateFromShaftBase.Value;
						RealParameter bindingOffset = _ownerStep.Body.EndBindingInfo.BindingOffset;
						offset = _ownerStep.Body.EndCoordinate - nodeCoordinate;
						offset = Math.Round(offset, 3);
						Unit unit = bindingOffset.Unit;
						offset = Unit.Convert(StandardUnits.Length.Millimeter, unit, offset);
						bindingOffset.Assign(new RealParameter(offset, unit), true);
						break;
					}
			}
		}

		/// <summary>
		/// With a node, returns the node point's coordinate along the X axis of the shaft base LCS.
		/// Without one, returns the joint base LCS coordinate plus the helper's offset for that
		/// side, or 0 when that coordinate is missing. The entity length is passed to the helper
		/// only for bevel gears.
		/// </summary>
		private double? GetProjectionOnShaftBaseLCS(GearingAndJointHelper.SideOfConnected side)
		{
			ShaftStepInput shaftStepInput = _ownerStep;
			ExternalOperation exOper = ConnectedProxyOperation;
			Node3D node3D = ((side == GearingAndJointHelper.SideOfConnected.Start) ? StartNodeObject : EndNodeObject);
			if (node3D == null)
			{
				double bevelLength = ((SelectedProxyType == ShaftStepModification.BevelGear) ? EntityLength.In_mm() : 0.0);
				double offsetFromBaseLCS = GearingAndJointHelper.GetOffsetFromBaseLCS((side == GearingAndJointHelper.SideOfConnected.Start) ? shaftStepInput.Body.StartBindingInfo : shaftStepInput.Body.EndBindingInfo, shaftStepInput, exOper, side, bevelLength, 0.0);
				double? jointBaseLCSCoodinateFromShaftBase = JointBaseLCSCoodinateFromShaftBase;
				if (jointBaseLCSCoodinateFromShaftBase.HasValue)
				{
					return jointBaseLCSCoodinateFromShaftBase.Value + offsetFromBaseLCS;
				}
				return 0.0;
			}
			ModelPoint3D point = node3D?.Geometry.Point;
			PointsLCS shaftBaseLCS = ShaftBaseLCS;
			Point3D projection = TFlexUtils.ProjectionOnAxis(shaftBaseLCS, point, TFlex.Gears.Plugin.Connector.Wheel.LeadingAxis.X);
			return TFlexUtils.GetProjectionCoordinate(shaftBaseLCS, projection);
		}

		/// <summary>
		/// Same as the base-LCS variant, but projects onto the shaft binding LCS and passes no
		/// binding info to the offset helper.
		/// </summary>
		private double? GetProjectionOnShaftBindingLCS(GearingAndJointHelper.SideOfConnected side)
		{
			ShaftStepInput shaftStepInput = _ownerStep;
			ExternalOperation exOper = ConnectedProxyOperation;
			Node3D node3D = ((side == GearingAndJointHelper.SideOfConnected.Start) ? StartNodeObject : EndNodeObject);
			if (node3D == null)
			{
				double bevelLength = ((SelectedProxyType == ShaftStepModification.BevelGear) ? EntityLength.In_mm() : 0.0);
				double offsetFromBaseLCS = GearingAndJointHelper.GetOffsetFromBaseLCS(null, shaftStepInput, exOper, side, bevelLength, 0.0);
				double? jointBaseLCSCoodinateFromShaftBase = JointBaseLCSCoodinateFromShaftBase;
				if (jointBaseLCSCoodinateFromShaftBase.HasValue)
				{
					return jointBaseLCSCoodinateFromShaftBase.Value + offsetFromBaseLCS;
				}
				return 0.0;
			}
			ModelPoint3D point = node3D?.Geometry.Point;
			PointsLCS shaftBindingLCS = ShaftBindingLCS;
			Point3D projection = TFlexUtils.ProjectionOnAxis(shaftBindingLCS, point, TFlex.Gears.Plugin.Connector.Wheel.LeadingAxis.X);
			return TFlexUtils.GetProjectionCoordinate(shaftBindingLCS, projection);
		}

		/// <summary>
		/// Returns 0 when the shaft has no base LCS; otherwise projects the joint base LCS origin
		/// onto the X axis of the shaft base LCS.
		/// </summary>
		private double? GetGearingBaseLCSCoord()
		{
			PointsLCS shaftBaseLCS = ShaftBaseLCS;
			if (shaftBaseLCS == null)
			{
				return 0.0;
			}
			LCS jointBaseLCS = JointBaseLCS;
			ModelPoint3D origin = jointBaseLCS?.Geometry.Origin;
			Point3D projection = TFlexUtils.ProjectionOnAxis(shaftBaseLCS, origin, TFlex.Gears.Plugin.Connector.Wheel.LeadingAxis.X);
			return TFlexUtils.GetProjectionCoordinate(shaftBaseLCS, projection);
		}

		/// <summary>
		/// Axial coordinate of the gearing binding LCS, in mm. Bound parts use their edge rule;
		/// BindShaftToGear parts use the step start plus the binding offsets; any other relation gives 0.
		/// </summary>
		internal double BindingLCSCoordinate()
		{
			double result = 0.0;
			if (RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
			{
				switch (BindingOption)
				{
					case BindingOptions.ToLeftEdge:
						result = LeftEdgeLCSCoordinate();
						break;
					case BindingOptions.ToCenter:
						result = CenterEdgeLCSCoordinate();
						break;
					case BindingOptions.ToRightEdge:
						result = RightEdgeLCSCoordinate();
						break;
				}
			}
			else if (RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
			{
				double startCoordinate = _ownerStep.Body.StartCoordinate;
				double startOffset = _ownerStep.Body.StartBindingInfo.CalculateOffsetValue;
				double endOffset = _ownerStep.Body.EndBindingInfo.CalculateOffsetValue;
				double stepLength = _ownerStep.Body.Length.In_mm();
				switch (SelectedProxyType)
				{
					case ShaftStepModification.CylinderGear:
						// Example: start 20, length 100, start offset 5, end offset 8. Not
						// reversed gives 25; reversed gives 112.
						result = (Reversed ? (startCoordinate + stepLength - endOffset) : (startCoordinate + startOffset));
						break;
					case ShaftStepModification.BevelGear:
						// A bevel gear without a contour leaves 0. With a contour, the start
						// offset is subtracted instead of added.
						if (BevelContour != null)
						{
							result = (Reversed ? (startCoordinate + stepLength - endOffset) : (startCoordinate + (0.0 - startOffset)));
						}
						break;
					case ShaftStepModification.WormGear:
						{
							double entityLength = EntityLength.In_mm();
							// A worm is positioned at its half-length point. Start 20, start
							// offset 5 and entity 30 give 40; reversed with length 100 and end
							// offset 5 gives 100.
							result = (Reversed ? (startCoordinate + stepLength - endOffset - entityLength / 2.0) : (startCoordinate + startOffset + entityLength / 2.0));
							break;
						}
					case ShaftStepModification.Spline:
					case ShaftStepModification.Key:
						result = startCoordinate;
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Left-edge binding coordinate for a gear bound to the shaft. TypeID -1 (no connected
		/// operation) takes the default branch, which does not add GeometryBeginOffset.
		/// </summary>
		private double LeftEdgeLCSCoordinate()
		{
			double result = 0.0;
			ExternalOperation externalOperation = ConnectedProxyOperation;
			switch (externalOperation?.TypeID ?? (-1))
			{
				default:
					result = (Reversed ? (OwnerStepBody.StartCoordinate + EntityLength.In_mm()) : OwnerStepBody.StartCoordinate);
					break;
				case 1:
					result = (Reversed ? (OwnerStepBody.StartCoordinate + EntityLength.In_mm()) : OwnerStepBody.StartCoordinate);
					result += GeometryBeginOffset?.In_mm() ?? 0.0;
					break;
				case 4:
					{
						double backConeHeight = 0.0;
						// Type 4 needs a bevel workpiece body; with any other body, only
						// GeometryBeginOffset is returned.
						BevelWorpieceStepInput bevelWorpieceStepInput = OwnerStepBody as BevelWorpieceStepInput;
						if (bevelWorpieceStepInput != null)
						{
							backConeHeight = bevelWorpieceStepInput.BackConeHeight.In_mm();
							result = (Reversed ? (OwnerStepBody.EndCoordinate + BevelContour.BevelShift.In_mm() - backConeHeight) : (OwnerStepBody.StartCoordinate - BevelContour.BevelShift.In_mm() + backConeHeight));
						}
						result += GeometryBeginOffset?.In_mm() ?? 0.0;
						break;
					}
				case 5:
					// Type 5 sits half the entity length past the step start whatever Reversed is.
					result = OwnerStepBody.StartCoordinate + EntityLength.In_mm() / 2.0;
					result += GeometryBeginOffset?.In_mm() ?? 0.0;
					break;
			}
			return result;
		}

		/// <summary>
		/// Unreversed parts here end at the step end, so their coordinate is EntityLength before
		/// it; reversed parts use the step end itself.
		/// </summary>
		private double RightEdgeLCSCoordinate()
		{
			double result = 0.0;
			ExternalOperation externalOperation = ConnectedProxyOperation;
			switch (externalOperation?.TypeID ?? (-1))
			{
				case 1:
					result = (Reversed ? OwnerStepBody.EndCoordinate : (OwnerStepBody.EndCoordinate - EntityLength.In_mm()));
					result += GeometryBeginOffset?.In_mm() ?? 0.0;
					break;
				case 4:
					{
						BevelBodyContourInformation bevelContour = BevelContour;
						double bevelHeight = bevelContour?.Height?.In_mm() ?? 0.0;
						result = (Reversed ? OwnerStepBody.EndCoordinate : (OwnerStepBody.EndCoordinate - bevelHeight));
						result -= GeometryBeginOffset.In_mm();
						break;
					}
				case 2:
				case 3:
				case 100:
				default:
					result = (Reversed ? OwnerStepBody.EndCoordinate : (OwnerStepBody.EndCoordinate - EntityLength.In_mm()));
					break;
				case 5:
					result = OwnerStepBody.EndCoordinate - EntityLength.In_mm() / 2.0;
					result += GeometryBeginOffset?.In_mm() ?? 0.0;
					break;
				// Type 101 is the step end itself, with no entity length or offset.
				case 101:
					result = OwnerStepBody.EndCoordinate;
					break;
			}
			return result;
		}

		/// <summary>
		/// Takes the step midpoint plus GeometryBeginOffset, shifted by half the entity length (or
		/// half the bevel height) toward the start unless Reversed. Example: start 20, end 80,
		/// entity 10, offset 2 gives -5 + 2 + 20 + 30 = 47.
		/// </summary>
		private double CenterEdgeLCSCoordinate()
		{
			double result = 0.0;
			double stepLength = OwnerStepBody.EndCoordinate - OwnerStepBody.StartCoordinate;
			ExternalOperation externalOperation = ConnectedProxyOperation;
			switch (externalOperation?.TypeID ?? (-1))
			{
				case 1:
				case 2:
				case 3:
				case 100:
				default:
					result = (Reversed ? (0.0 + EntityLength.In_mm() / 2.0) : (0.0 - EntityLength.In_mm() / 2.0));
					result += GeometryBeginOffset.In_mm() + OwnerStepBody.StartCoordinate + stepLength / 2.0;
					break;
				case 4:
					{
						BevelBodyContourInformation bevelContour = BevelContour;
						double bevelHeight = bevelContour?.Height?.In_mm() ?? 0.0;
						result = (Reversed ? (0.0 + bevelHeight / 2.0) : (0.0 - bevelHeight / 2.0));
						result += GeometryBeginOffset.In_mm() + OwnerStepBody.StartCoordinate + stepLength / 2.0;
						break;
					}
				case 5:
					result = 0.0;
					result += GeometryBeginOffset.In_mm() + OwnerStepBody.StartCoordinate + stepLength / 2.0;
					break;
				case 101:
					// Type 101 adds only the midpoint and offset to the initial 0.
					result += GeometryBeginOffset.In_mm() + OwnerStepBody.StartCoordinate + stepLength / 2.0;
					break;
			}
			return result;
		}

		/// <summary>
		/// Dispatches on BindingOption alone; each edge helper checks the relation itself. An
		/// option outside the three listed returns 0.
		/// </summary>
		private double FragmentCoordinate()
		{
			double result = 0.0;
			switch (BindingOption)
			{
				case BindingOptions.ToLeftEdge:
					result = LeftEdgeFragmentCoordinate();
					break;
				case BindingOptions.ToCenter:
					result = CenterEdgeFragmentCoordinate();
					break;
				case BindingOptions.ToRightEdge:
					result = RightEdgeFragmentCoordinate();
					break;
			}
			return result;
		}

		/// <summary>
		/// Fragment start for the left edge. Types 100 and 101 take the gear-to-shaft branch
		/// whatever the relation is.
		/// </summary>
		private double LeftEdgeFragmentCoordinate()
		{
			double result = 0.0;
			ExternalOperation externalOperation = ConnectedProxyOperation;
			int typeId = externalOperation?.TypeID ?? (-1);
			if (RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft || typeId == 101 || typeId == 100)
			{
				switch (typeId)
				{
					case 1:
						result = (Reversed ? (OwnerStepBody.StartCoordinate + EntityLength.In_mm()) : OwnerStepBody.StartCoordinate);
						break;
					case 4:
						{
							if (!(OwnerStepBody is BevelWorpieceStepInput bevelWorpieceStepInput))
							{
								break;
							}
							double backConeHeight = bevelWorpieceStepInput.BackConeHeight.In_mm();
							RealParameter bevelShift = BevelContour.BevelShift;
							result = (Reversed ? (OwnerStepBody.EndCoordinate - backConeHeight + (double)bevelShift) : (OwnerStepBody.StartCoordinate + backConeHeight - (double)bevelShift));
							break;
						}
					case 5:
						result = OwnerStepBody.StartCoordinate + EntityLength.In_mm() / 2.0;
						break;
					case 100:
						result = (Reversed ? (OwnerStepBody.StartCoordinate + EntityLength.In_mm()) : OwnerStepBody.StartCoordinate);
						break;
					// These types contribute no base coordinate, so only GeometryBeginOffset is
					// added below.
					case 2:
					case 3:
					case 102:
					case 103:
						break;
					case 101:
					default:
						// Both arms give the same value, so Reversed has no effect in this
						// default.
						result = (Reversed ? (OwnerStepBody.StartCoordinate + EntityLength.In_mm() / 2.0) : (OwnerStepBody.StartCoordinate + EntityLength.In_mm() / 2.0));
						break;
				}
				// GeometryBeginOffset is added for every type in this branch, including those left
				// at 0.
				result += GeometryBeginOffset.In_mm();
			}
			else if (RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
			{
				// Shaft-to-gear fragments add the raw start binding offset in place of
				// GeometryBeginOffset.
				double startBindingOffset = _ownerStep.Body.StartBindingInfo.BindingOffset.In_mm();
				switch (typeId)
				{
					case 1:
					default:
						result = (Reversed ? (OwnerStepBody.StartCoordinate + EntityLength.In_mm() + startBindingOffset) : (OwnerStepBody.StartCoordinate + startBindingOffset));
						break;
					case 2:
					case 3:
					case 102:
					case 103:
						break;
					case 4:
						{
							BevelWorpieceStepInput bevelWorpieceStepInput = OwnerStepBody as BevelWorpieceStepInput;
							if (bevelWorpieceStepInput == null)
							{
								break;
							}
							double bevelShift = BevelContour?.BevelShift.In_mm() ?? 0.0;
							double backConeHeight = bevelWorpieceStepInput.BackConeHeight.In_mm();
							// Reversed anchors at the step end, backing off the back cone height
							// and adding the bevel shift; otherwise it works forward from the step
							// start.
							result = (Reversed ? (OwnerStepBody.EndCoordinate + (0.0 - backConeHeight) + bevelShift + startBindingOffset) : (OwnerStepBody.StartCoordinate + backConeHeight - bevelShift + startBindingOffset));
							break;
						}
					case 5:
						result = OwnerStepBody.StartCoordinate + EntityLength.In_mm() / 2.0 + startBindingOffset;
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Right-edge fragment position. In the gear-to-shaft branch the begin offset is
		/// subtracted, so it counts from the step end inward.
		/// </summary>
		private double RightEdgeFragmentCoordinate()
		{
			double result = 0.0;
			ExternalOperation externalOperation = ConnectedProxyOperation;
			int typeId = externalOperation?.TypeID ?? (-1);
			if (RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
			{
				switch (typeId)
				{
					case 1:
					case 2:
					case 3:
					case 100:
					default:
						result = (Reversed ? OwnerStepBody.EndCoordinate : (OwnerStepBody.EndCoordinate - EntityLength.In_mm()));
						break;
					case 4:
						{
							BevelBodyContourInformation bevelContour = BevelContour;
							double bevelHeight = bevelContour?.Height?.In_mm() ?? 0.0;
							result = (Reversed ? OwnerStepBody.EndCoordinate : (OwnerStepBody.EndCoordinate - bevelHeight));
							break;
						}
					case 5:
						result = OwnerStepBody.EndCoordinate - EntityLength.In_mm() / 2.0;
						break;
					case 101:
						// Type 101 matches type 5 here, at half the entity length before the step
						// end.
						result = OwnerStepBody.EndCoordinate - EntityLength.In_mm() / 2.0;
						break;
				}
				result -= GeometryBeginOffset.In_mm();
			}
			else if (RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
			{
				// BindShaftToGear right-edge fragments come from the end node projection alone; without it
				// the result stays 0.
				double? endNodeCoodinateFromShaftBase = EndNodeCoodinateFromShaftBase;
				if (endNodeCoodinateFromShaftBase.HasValue)
				{
					result = endNodeCoodinateFromShaftBase.Value;
				}
			}
			return result;
		}

		/// <summary>
		/// Gear-to-shaft centre fragments use the same midpoint rule as CenterEdgeLCSCoordinate.
		/// With start 20, end 80, entity 10 and offset 2, an unreversed part gives 47.
		/// </summary>
		private double CenterEdgeFragmentCoordinate()
		{
			double result = 0.0;
			double stepLength = OwnerStepBody.EndCoordinate - OwnerStepBody.StartCoordinate;
			ExternalOperation externalOperation = ConnectedProxyOperation;
			int typeId = externalOperation?.TypeID ?? (-1);
			if (RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
			{
				switch (typeId)
				{
					case 2:
					case 3:
					case 1:
					case 100:
					default:
						result = (Reversed ? (0.0 + EntityLength.In_mm() / 2.0) : (0.0 - EntityLength.In_mm() / 2.0));
						break;
					case 4:
						{
							BevelBodyContourInformation bevelContour = BevelContour;
							double bevelHeight = bevelContour?.Height?.In_mm() ?? 0.0;
							result = (Reversed ? (0.0 + bevelHeight / 2.0) : (0.0 - bevelHeight / 2.0));
							break;
						}
					case 5:
						result = 0.0;
						break;
					// Type 101 keeps the shift at 0, so only the shared midpoint terms apply.
					case 101:
						break;
				}
				result += GeometryBeginOffset.In_mm() + OwnerStepBody.StartCoordinate + stepLength / 2.0;
			}
			else if (RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
			{
				double? startNodeCoodinateFromShaftBase = StartNodeCoodinateFromShaftBase;
				if (startNodeCoodinateFromShaftBase.HasValue)
				{
					result = startNodeCoodinateFromShaftBase.Value;
					// BindShaftToGear center fragments are the start node position plus half the length.
					result += EntityLength.In_mm() / 2.0;
				}
			}
			return result;
		}
	}
}
