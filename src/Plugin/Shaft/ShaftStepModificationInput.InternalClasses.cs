using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.Worm;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	public partial class ShaftStepModificationInput : IParametersHandle
	{
		internal enum OffsetRecalculationMode
		{
			BindGear
		}

		/// <summary>
		/// Cone-shaped body contour for a bevel gear on this step; pinion values are used for
		/// entity 0 and wheel values otherwise.
		/// </summary>
		internal class BevelBodyContourInformation
		{
			private ShaftStepModificationInput _ownerModification;

			private ComputedBevelData _bevelData;

			internal Transformations Transforms => CalculateTransformations();

			internal RealParameter BevelShift { get; private set; }

			internal RealParameter StartCoord { get; private set; }

			internal RealParameter EndCoord { get; private set; }

			internal RealParameter Thickness { get; set; }

			internal double BevelPitchConeHeight
			{
				get
				{
					// Entity 0 reads the pinion; every other entity number reads the wheel.
					if (_ownerModification.EntityNumber != 0)
					{
						return _bevelData?.BevelGearData.BevelOutParameters.Wheel.PitchConeHeight ?? 0.0;
					}
					return _bevelData?.BevelGearData.BevelOutParameters.Pinion.PitchConeHeight ?? 0.0;
				}
			}

			private BevelGearOutParameters _bevelGearOutParameters
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return _bevelData?.BevelGearData.BevelOutParameters.Wheel;
					}
					return _bevelData?.BevelGearData.BevelOutParameters.Pinion;
				}
			}

			private BevelStandardGeometricalParameters _bevelStandardGeomParameters => _bevelData?.BevelGearData.BevelStandardGeometricalParameters;

			private BevelStandardGeometricalParameters.StandardDiameters Diameters => _bevelStandardGeomParameters?.Diameters;

			internal double OuterPitchDiameter
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return Diameters.OuterPitchDiameter.Wheel;
					}
					return Diameters.OuterPitchDiameter.Pinion;
				}
			}

			internal double InnerPitchDiameter
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return Diameters.InnerPitchDiameter.Wheel;
					}
					return Diameters.InnerPitchDiameter.Pinion;
				}
			}

			private BevelShaftAndWheelConnectionParameters _bevelShaftAndWheelConnectionParam => _bevelGearOutParameters?.ShaftAndWheelConnection;

			internal double OuterFaceDiameter
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return Diameters.OutsideDiameterOfAddendumDae.Wheel;
					}
					return Diameters.OutsideDiameterOfAddendumDae.Pinion;
				}
			}

			internal double InnerFaceDiameter
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return Diameters.InsideDiameterOfAddendumDai.Wheel;
					}
					return Diameters.InsideDiameterOfAddendumDai.Pinion;
				}
			}

			internal double InnerDepth
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return _bevelStandardGeomParameters.Depth.InnerWholeDepth.Wheel;
					}
					return _bevelStandardGeomParameters.Depth.InnerWholeDepth.Pinion;
				}
			}

			internal double FaceAngle
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return _bevelStandardGeomParameters.Angles.FaceAngle.Wheel;
					}
					return _bevelStandardGeomParameters.Angles.FaceAngle.Pinion;
				}
			}

			internal double PitchAngleValue
			{
				get
				{
					if (_ownerModification?.EntityNumber != 0)
					{
						return _bevelStandardGeomParameters.AnglesInDg.PitchAngle.Wheel;
					}
					return _bevelStandardGeomParameters.AnglesInDg.PitchAngle.Pinion;
				}
			}

			internal RealParameter ConeLeftDiameter { get; set; }

			internal RealParameter ConeRightDiameter { get; set; }

			internal RealParameter Height { get; set; }

			private ConeGeometry _coneGeometryCalculator = new ConeGeometry();

			public BevelBodyContourInformation(ShaftStepModificationInput modificationInput)
			{
				Recalculate(modificationInput);
			}

			/// <summary>
			/// Order matters: the calculator is read first, the bevel shift is needed before
			/// placement, and the cone diameters come last.
			/// </summary>
			internal void Recalculate(ShaftStepModificationInput modificationInput)
			{
				_ownerModification = modificationInput;
				_bevelData = _ownerModification.BevelGearCalculator;
				// The bevel shift is the axial Z coordinate of the outer tooth surface point on
				// the face cone.
				RealParameter bevelShift = new RealParameter(_bevelShaftAndWheelConnectionParam.FaceConeParam.OuterToothSurfacePointByY.Z, StandardUnits.Length.Millimeter);
				BevelShift = bevelShift;
				double value = FindStartCoord();
				RealParameter startCoord = new RealParameter(value, StandardUnits.Length.Millimeter);
				StartCoord = startCoord;
				double value2 = FindEndCoord();
				RealParameter endCoord = new RealParameter(value2, StandardUnits.Length.Millimeter);
				EndCoord = endCoord;
				CalculateConeBodyDiameters();
			}

			/// <summary>
			/// Reversed parts are rotated 180 degrees about Z, so their translations are negated to
			/// keep the same position along the shaft.
			/// </summary>
			private Transformations CalculateTransformations()
			{
				Transformations transformations = new Transformations();
				ShaftStepModificationInput ownerModification = _ownerModification;
				bool flag = ownerModification.Reversed;
				ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
				if (ownerModification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					if (flag)
					{
						transformations.AddRotation(180.0, LeadingAxis.Z);
					}
					double num = ownerStep?.Body.StartCoordinate ?? 0.0;
					double num2 = FindStartCoord();
					if (flag)
					{
						num2 += _ownerModification.EntityLength.In_mm();
						// Under that rotation the start moves by the part length before negation:
						// start 5, length 30 becomes -35.
						num2 *= -1.0;
						num *= -1.0;
					}
					transformations.AddTranslation(num2, LeadingAxis.X);
					transformations.AddTranslation(num, LeadingAxis.X);
				}
				else if (ownerModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					double num = ownerStep?.Body.StartCoordinate ?? 0.0;
					double num3 = ownerStep.Body.Length.In_mm();
					if (ownerModification.Reversed)
					{
						transformations.AddRotation(180.0, LeadingAxis.Z);
					}
					switch (ownerModification.BindingOption)
					{
						case BindingOptions.ToLeftEdge:
							if (ownerModification.Reversed)
							{
								num += ownerModification.EntityLength.In_mm();
							}
							num += ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToCenter:
							num += ownerModification.GeometryBeginOffset.In_mm();
							if (ownerModification.Reversed)
							{
								num += ownerModification.EntityLength.In_mm() / 2.0;
							}
							else
							{
								num -= ownerModification.EntityLength.In_mm() / 2.0;
							}
							num += num3 / 2.0;
							break;
						case BindingOptions.ToRightEdge:
							num += num3;
							if (!ownerModification.Reversed)
							{
								num -= ownerModification.EntityLength.In_mm();
							}
							num -= ownerModification.GeometryBeginOffset.In_mm();
							break;
					}
					if (ownerModification.Reversed)
					{
						num *= -1.0;
					}
					transformations.AddTranslation(num, LeadingAxis.X);
				}
				return transformations;
			}

			private void CalculateConeBodyDiameters()
			{
				bool reversed = _ownerModification?.Reversed == true;
				RealParameter pitchAngleValue = new RealParameter(PitchAngleValue, StandardUnits.Angle.Deg);
				double outerFaceDiameter = OuterFaceDiameter;
				double innerFaceDiameter = InnerFaceDiameter;
				double outerPitchDiameter = OuterPitchDiameter;
				double innerPitchDiameter = InnerPitchDiameter;
				// Pitch cone generatrix: slope from 180 degrees minus the pitch angle, passing
				// through the outer pitch radius.
				StraightLine straightLine = new StraightLine(Math.Tan(TFlex.Gears.GeneralUtils.Utils.DegreeToRadians(180.0 - (double)pitchAngleValue)), outerPitchDiameter / 2.0);
				PipePathPoint point = new PipePathPoint(0.0, 0.0, outerPitchDiameter / 2.0);
				PipePathPoint innerPitchPoint = straightLine.PointOnLineByZ(innerPitchDiameter / 2.0);
				// Face points are found on normals to the pitch line through the outer and inner
				// pitch points, at the face radii.
				PipePathPoint outerFacePoint = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine, point).PointOnLineByZ(outerFaceDiameter / 2.0);
				PipePathPoint innerFacePoint = TypicalGeometricTasks.LineNormalToLineThrPoint(straightLine, innerPitchPoint).PointOnLineByZ(innerFaceDiameter / 2.0);
				StraightLine straightLine4 = TypicalGeometricTasks.LineByTwoPoints(outerFacePoint, innerFacePoint);
				// The cone diameters are taken at axial 0 and at the inner pitch point; the height
				// is the axial distance to the latter.
				PipePathPoint pipePathPoint = straightLine4.PointOnLineByY(0.0);
				PipePathPoint pipePathPoint2 = straightLine4.PointOnLineByY(innerPitchPoint.Y);
				// Reversed parts swap the left and right diameters so the cone faces the other
				// way.
				if (reversed)
				{
					ConeLeftDiameter = new RealParameter(pipePathPoint2.Z * 2.0, StandardUnits.Length.Millimeter);
					ConeRightDiameter = new RealParameter(pipePathPoint.Z * 2.0, StandardUnits.Length.Millimeter);
				}
				else
				{
					ConeLeftDiameter = new RealParameter(pipePathPoint.Z * 2.0, StandardUnits.Length.Millimeter);
					ConeRightDiameter = new RealParameter(pipePathPoint2.Z * 2.0, StandardUnits.Length.Millimeter);
				}
				Height = new RealParameter(pipePathPoint2.Y, StandardUnits.Length.Millimeter);
			}

			private double FindStartCoord()
			{
				ShaftGearRelations relationByBindingAlongAxis = _ownerModification.RelationByBindingAlongAxis;
				BindingOptions bindingOption = _ownerModification.BindingOption;
				ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
				double num = ownerStep?.Body.Length.In_mm() ?? 0.0;
				double num2 = 0.0;
				if (relationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					ShaftStepModificationInput ownerModification = _ownerModification;
					num2 = ownerModification?.GetOwnerStep()?.Body.StartBindingInfo.BindingOffset.In_mm() ?? 0.0;
				}
				else if (relationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					switch (bindingOption)
					{
						case BindingOptions.ToLeftEdge:
							num2 = _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToCenter:
							num2 = num / 2.0;
							num2 -= _ownerModification.EntityLength.In_mm() / 2.0;
							num2 += _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToRightEdge:
							num2 = num;
							num2 -= _ownerModification.EntityLength.In_mm();
							num2 -= _ownerModification.GeometryBeginOffset.In_mm();
							break;
					}
				}
				return num2;
			}

			private double FindEndCoord()
			{
				ShaftGearRelations relationByBindingAlongAxis = _ownerModification.RelationByBindingAlongAxis;
				BindingOptions bindingOption = _ownerModification.BindingOption;
				double num = _ownerModification.EntityLength.In_mm();
				double num2 = 0.0;
				if (relationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					// The BindShaftToGear end uses the calculated offset, while FindStartCoord uses the
					// raw binding offset.
					double? calculateOffsetValue = _ownerModification?.GetOwnerStep()?.Body.StartBindingInfo.CalculateOffsetValue;
					num2 = calculateOffsetValue.GetValueOrDefault();
					num2 += num;
				}
				else if (relationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					switch (bindingOption)
					{
						case BindingOptions.ToLeftEdge:
							num2 = _ownerModification.GeometryBeginOffset.In_mm();
							num2 += num;
							break;
						case BindingOptions.ToCenter:
							num2 = _ownerModification.EntityLength.In_mm() / 2.0;
							num2 += _ownerModification.GeometryBeginOffset.In_mm();
							num2 += (_ownerModification.GetOwnerStep()?.Body.Length.In_mm() ?? 0.0) / 2.0;
							break;
						case BindingOptions.ToRightEdge:
						{
							ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
							num2 = ownerStep?.Body.Length.In_mm() ?? 0.0;
							num2 -= _ownerModification.GeometryBeginOffset.In_mm();
							break;
						}
					}
				}
				return num2;
			}

			internal ShaftStepModificationInput GetOwnerModification()
			{
				return _ownerModification;
			}
		}

		/// <summary>
		/// Worm or wheel body data for this step; the entity number is captured when the object is
		/// created and does not follow later changes.
		/// </summary>
		internal class WormBodyContourInformation
		{
			private ComputedWormData _compWormData;

			private ShaftStepModificationInput _ownerModification;

			private int _entityNumber;

			internal bool IsGloboid;

			internal Transformations Transforms => CalculateTransformations();

			internal double PitchDiameter
			{
				get
				{
					if (_entityNumber != 0)
					{
						return _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.PitchDiameter_dw.Wheel;
					}
					return _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.PitchDiameter_dw.Worm;
				}
			}

			public WormBodyContourInformation(ShaftStepModificationInput ownerModification, WormGearPair wormGearPair)
			{
				_ownerModification = ownerModification;
				_compWormData = _ownerModification.WormGearCalculator;
				_entityNumber = _ownerModification.EntityNumber;
				IsGloboid = wormGearPair.Input.GeometryInput.CylindricalOrGloboid == TFlex.Gears.Worm.WormType.Globoid;
			}

			private Transformations CalculateTransformations()
			{
				Transformations transformations = new Transformations();
				ShaftStepModificationInput ownerModification = _ownerModification;
				double num = _ownerModification.GetOwnerStep()?.Body.StartCoordinate ?? 0.0;
				double value = FindStartCoord();
				// The body is centered on the part: start 5, step start 100 and length 40 give
				// 125.
				double value2 = ownerModification.EntityLength.In_mm() / 2.0;
				transformations.AddTranslation(value, LeadingAxis.X);
				transformations.AddTranslation(num, LeadingAxis.X);
				transformations.AddTranslation(value2, LeadingAxis.X);
				return transformations;
			}

			private double FindStartCoord()
			{
				ShaftGearRelations relationByBindingAlongAxis = _ownerModification.RelationByBindingAlongAxis;
				BindingOptions bindingOption = _ownerModification.BindingOption;
				ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
				double num = ownerStep?.Body.Length.In_mm() ?? 0.0;
				double num2 = 0.0;
				if (relationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					ShaftStepModificationInput ownerModification = _ownerModification;
					num2 = ownerModification?.GetOwnerStep()?.Body.StartBindingInfo.BindingOffset.In_mm() ?? 0.0;
				}
				else if (relationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					switch (bindingOption)
					{
						case BindingOptions.ToLeftEdge:
							num2 = _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToCenter:
							num2 = num / 2.0;
							num2 -= _ownerModification.EntityLength.In_mm() / 2.0;
							num2 += _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToRightEdge:
							num2 = num;
							num2 -= _ownerModification.EntityLength.In_mm();
							num2 -= _ownerModification.GeometryBeginOffset.In_mm();
							break;
					}
				}
				return num2;
			}

			/// <summary>
			/// Closed throat profile: two arcs of radius r around the tip radius, with the first
			/// point repeated at the end to close the loop.
			/// </summary>
			internal List<PipePathPoint> GetPoints()
			{
				List<PipePathPoint> list = new List<PipePathPoint>();
				double num = ((_entityNumber == 0) ? _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Worm : _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel);
				double num2 = ((_entityNumber == 0) ? _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1 : _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value);
				PipePathPoint item = new PipePathPoint(0.0, num2 * 2.0 + num / 2.0, 0.0);
				PipePathPoint item2 = new PipePathPoint(num2, num2 * 2.0 + num / 2.0, 0.0, num2);
				PipePathPoint item3 = new PipePathPoint(num2, num / 2.0, 0.0, num2);
				PipePathPoint item4 = new PipePathPoint(0.0 - num2, num / 2.0, 0.0, num2);
				PipePathPoint item5 = new PipePathPoint(0.0 - num2, num2 * 2.0 + num / 2.0, 0.0, num2);
				list.Add(item);
				list.Add(item2);
				list.Add(item3);
				list.Add(item4);
				list.Add(item5);
				list.Add(new PipePathPoint(list.First()));
				return list;
			}

			internal ShaftStepModificationInput GetOwnerModification()
			{
				return _ownerModification;
			}
		}
	}
}
