/*
 * Holds the nested helpers that describe a bevel or worm part mounted on a shaft step. Each
 * contour keeps a back reference to its owning modification and reads gear data from that
 * modification's cached calculators. Both use wheel values when EntityNumber is nonzero, and
 * pinion or worm values otherwise. The bevel contour derives its shift, step-relative start and
 * end, cone diameters and height in Recalculate. Both contours rebuild their axial transformations
 * from the current binding settings on every Transforms read.
 */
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
		/// Shift, start, end, diameters and height are fixed when Recalculate runs, while
		/// Transforms is recomputed on each read.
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

			/// <summary>
			/// EntityNumber 0 selects the pinion and any other value the wheel; missing bevel data
			/// gives 0.
			/// </summary>
			internal double BevelPitchConeHeight
			{
				get
				{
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
					// A null owner compares unequal to 0 here and so selects the wheel.
					if (_ownerModification?.EntityNumber != 0)
					{
						return _bevelData?.BevelGearData.BevelOutParameters.Wheel;
					}
					return _bevelData?.BevelGearData.BevelOutParameters.Pinion;
				}
			}

			private BevelStandardGeometricalParameters _bevelStandardGeomParameters => _bevelData?.BevelGearData.BevelStandardGeometricalParameters;

			private BevelStandardGeometricalParameters.StandardDiameters Diameters => _bevelStandardGeomParameters?.Diameters;

			/// <summary>
			/// Diameters is dereferenced directly, so these getters require computed bevel data.
			/// </summary>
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

			/// <summary>
			/// The constructor runs a full Recalculate, so the owner's BevelGearCalculator must
			/// already yield data.
			/// </summary>
			public BevelBodyContourInformation(ShaftStepModificationInput modificationInput)
			{
				Recalculate(modificationInput);
			}

			internal void Recalculate(ShaftStepModificationInput modificationInput)
			{
				_ownerModification = modificationInput;
				_bevelData = _ownerModification.BevelGearCalculator;
				// BevelShift is the Z of the outer tooth surface point in the face cone
				// parameters, taken as millimetres.
				BevelShift = new RealParameter(_bevelShaftAndWheelConnectionParam.FaceConeParam.OuterToothSurfacePointByY.Z, StandardUnits.Length.Millimeter);
				// Start and end are relative to the step and use the binding settings current at
				// this call.
				StartCoord = new RealParameter(FindStartCoord(), StandardUnits.Length.Millimeter);
				EndCoord = new RealParameter(FindEndCoord(), StandardUnits.Length.Millimeter);
				CalculateConeBodyDiameters();
			}

			/// <summary>
			/// Builds the bevel body placement: a 180° turn about Z when Reversed, then X
			/// translations.
			/// </summary>
			private Transformations CalculateTransformations()
			{
				Transformations transformations = new Transformations();
				ShaftStepModificationInput ownerModification = _ownerModification;
				bool reversed = ownerModification.Reversed;
				ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
				if (ownerModification.RelationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					if (reversed)
					{
						transformations.AddRotation(180.0, LeadingAxis.Z);
					}
					double stepStart = ownerStep?.Body.StartCoordinate ?? 0.0;
					double partStart = FindStartCoord();
					if (reversed)
					{
						// Reversed shaft-to-gear parts are anchored at their far end, and both
						// translations are negated. Example: step start 20, offset 5, entity 10
						// gives -15 and -20.
						partStart += _ownerModification.EntityLength.In_mm();
						partStart *= -1.0;
						stepStart *= -1.0;
					}
					transformations.AddTranslation(partStart, LeadingAxis.X);
					transformations.AddTranslation(stepStart, LeadingAxis.X);
				}
				else if (ownerModification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					double position = ownerStep?.Body.StartCoordinate ?? 0.0;
					double stepLength = ownerStep.Body.Length.In_mm();
					if (ownerModification.Reversed)
					{
						transformations.AddRotation(180.0, LeadingAxis.Z);
					}
					// Example with step start 20, step length 60, entity 10, offset 2: the left
					// edge gives 22, the centre 20 + 2 - 5 + 30 = 47, and the right edge 20 + 60 -
					// 10 - 2 = 68. When Reversed, the value is negated after the edge rule.
					switch (ownerModification.BindingOption)
					{
						case BindingOptions.ToLeftEdge:
							if (ownerModification.Reversed)
							{
								position += ownerModification.EntityLength.In_mm();
							}
							position += ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToCenter:
							position += ownerModification.GeometryBeginOffset.In_mm();
							if (ownerModification.Reversed)
							{
								position += ownerModification.EntityLength.In_mm() / 2.0;
							}
							else
							{
								position -= ownerModification.EntityLength.In_mm() / 2.0;
							}
							position += stepLength / 2.0;
							break;
						case BindingOptions.ToRightEdge:
							position += stepLength;
							if (!ownerModification.Reversed)
							{
								position -= ownerModification.EntityLength.In_mm();
							}
							position -= ownerModification.GeometryBeginOffset.In_mm();
							break;
					}
					if (ownerModification.Reversed)
					{
						position *= -1.0;
					}
					transformations.AddTranslation(position, LeadingAxis.X);
				}
				return transformations;
			}

			/// <summary>
			/// Radii are placed on Z. The pitch line comes from tan(180° minus the pitch angle) and
			/// half the outer pitch diameter. The outer and inner pitch points are placed, and
			/// normals to the pitch line through them are followed to the outer and inner face
			/// radii. The two face points are then joined into the face line.
			/// </summary>
			private void CalculateConeBodyDiameters()
			{
				bool reversed = _ownerModification?.Reversed == true;
				RealParameter pitchAngleValue = new RealParameter(PitchAngleValue, StandardUnits.Angle.Deg);
				double outerFaceDiameter = OuterFaceDiameter;
				double innerFaceDiameter = InnerFaceDiameter;
				double outerPitchDiameter = OuterPitchDiameter;
				double innerPitchDiameter = InnerPitchDiameter;
				StraightLine pitchLine = new StraightLine(Math.Tan(TFlex.Gears.GeneralUtils.Utils.DegreeToRadians(180.0 - (double)pitchAngleValue)), outerPitchDiameter / 2.0);
				PipePathPoint outerPitchPoint = new PipePathPoint(0.0, 0.0, outerPitchDiameter / 2.0);
				PipePathPoint innerPitchPoint = pitchLine.PointOnLineByZ(innerPitchDiameter / 2.0);
				PipePathPoint outerFacePoint = TypicalGeometricTasks.LineNormalToLineThrPoint(pitchLine, outerPitchPoint).PointOnLineByZ(outerFaceDiameter / 2.0);
				PipePathPoint innerFacePoint = TypicalGeometricTasks.LineNormalToLineThrPoint(pitchLine, innerPitchPoint).PointOnLineByZ(innerFaceDiameter / 2.0);
				StraightLine faceLine = TypicalGeometricTasks.LineByTwoPoints(outerFacePoint, innerFacePoint);
				// The face line is sampled at Y 0 and at the inner pitch point's Y, and doubling Z
				// turns those radii into diameters.
				PipePathPoint outerConePoint = faceLine.PointOnLineByY(0.0);
				PipePathPoint innerConePoint = faceLine.PointOnLineByY(innerPitchPoint.Y);
				// Reversed swaps the outer and inner cone diameters between left and right.
				if (reversed)
				{
					ConeLeftDiameter = new RealParameter(innerConePoint.Z * 2.0, StandardUnits.Length.Millimeter);
					ConeRightDiameter = new RealParameter(outerConePoint.Z * 2.0, StandardUnits.Length.Millimeter);
				}
				else
				{
					ConeLeftDiameter = new RealParameter(outerConePoint.Z * 2.0, StandardUnits.Length.Millimeter);
					ConeRightDiameter = new RealParameter(innerConePoint.Z * 2.0, StandardUnits.Length.Millimeter);
				}
				// Height is the inner cone point's Y, measured from the Y 0 sample.
				Height = new RealParameter(innerConePoint.Y, StandardUnits.Length.Millimeter);
			}

			/// <summary>
			/// Part start relative to the step start. Example with step length 60, entity 10,
			/// offset 2: the left edge gives 2, the centre 30 - 5 + 2 = 27, and the right edge 60 -
			/// 10 - 2 = 48.
			/// </summary>
			private double FindStartCoord()
			{
				ShaftGearRelations relationByBindingAlongAxis = _ownerModification.RelationByBindingAlongAxis;
				BindingOptions bindingOption = _ownerModification.BindingOption;
				ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
				double stepLength = ownerStep?.Body.Length.In_mm() ?? 0.0;
				double startCoord = 0.0;
				if (relationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					ShaftStepModificationInput ownerModification = _ownerModification;
					startCoord = ownerModification?.GetOwnerStep()?.Body.StartBindingInfo.BindingOffset.In_mm() ?? 0.0;
				}
				else if (relationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					switch (bindingOption)
					{
						case BindingOptions.ToLeftEdge:
							startCoord = _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToCenter:
							startCoord = stepLength / 2.0;
							startCoord -= _ownerModification.EntityLength.In_mm() / 2.0;
							startCoord += _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToRightEdge:
							startCoord = stepLength;
							startCoord -= _ownerModification.EntityLength.In_mm();
							startCoord -= _ownerModification.GeometryBeginOffset.In_mm();
							break;
					}
				}
				return startCoord;
			}

			/// <summary>
			/// For gear-to-shaft bindings this equals FindStartCoord plus the entity length: with
			/// the same numbers, 12, 37 and 58.
			/// </summary>
			private double FindEndCoord()
			{
				ShaftGearRelations relationByBindingAlongAxis = _ownerModification.RelationByBindingAlongAxis;
				BindingOptions bindingOption = _ownerModification.BindingOption;
				double entityLength = _ownerModification.EntityLength.In_mm();
				double endCoord = 0.0;
				if (relationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					// The BindShaftToGear end uses the calculated offset, while FindStartCoord uses the
					// raw binding offset.
					double? calculateOffsetValue = _ownerModification?.GetOwnerStep()?.Body.StartBindingInfo.CalculateOffsetValue;
					endCoord = calculateOffsetValue.GetValueOrDefault();
					endCoord += entityLength;
				}
				else if (relationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					switch (bindingOption)
					{
						case BindingOptions.ToLeftEdge:
							endCoord = _ownerModification.GeometryBeginOffset.In_mm();
							endCoord += entityLength;
							break;
						case BindingOptions.ToCenter:
							endCoord = _ownerModification.EntityLength.In_mm() / 2.0;
							endCoord += _ownerModification.GeometryBeginOffset.In_mm();
							endCoord += (_ownerModification.GetOwnerStep()?.Body.Length.In_mm() ?? 0.0) / 2.0;
							break;
						case BindingOptions.ToRightEdge:
						{
							ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
							endCoord = ownerStep?.Body.Length.In_mm() ?? 0.0;
							endCoord -= _ownerModification.GeometryBeginOffset.In_mm();
							break;
						}
					}
				}
				return endCoord;
			}

			internal ShaftStepModificationInput GetOwnerModification()
			{
				return _ownerModification;
			}
		}

		/// <summary>
		/// Gear data and EntityNumber are read once at construction, so later changes to the owner
		/// are not seen by this instance.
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
				// Globoid is decided from the pair's geometry input at construction.
				IsGloboid = wormGearPair.Input.GeometryInput.CylindricalOrGloboid == TFlex.Gears.Worm.WormType.Globoid;
			}

			/// <summary>
			/// Places the body at its middle by adding the step-relative start, the step start and
			/// half the entity length along X, for example 27 + 20 + 5 = 52. Reversed is not
			/// applied here.
			/// </summary>
			private Transformations CalculateTransformations()
			{
				Transformations transformations = new Transformations();
				ShaftStepModificationInput ownerModification = _ownerModification;
				double stepStart = _ownerModification.GetOwnerStep()?.Body.StartCoordinate ?? 0.0;
				double startCoord = FindStartCoord();
				double halfLength = ownerModification.EntityLength.In_mm() / 2.0;
				transformations.AddTranslation(startCoord, LeadingAxis.X);
				transformations.AddTranslation(stepStart, LeadingAxis.X);
				transformations.AddTranslation(halfLength, LeadingAxis.X);
				return transformations;
			}

			/// <summary>
			/// Same step-relative start rule as the bevel contour's FindStartCoord.
			/// </summary>
			private double FindStartCoord()
			{
				ShaftGearRelations relationByBindingAlongAxis = _ownerModification.RelationByBindingAlongAxis;
				BindingOptions bindingOption = _ownerModification.BindingOption;
				ShaftStepInput ownerStep = _ownerModification.GetOwnerStep();
				double stepLength = ownerStep?.Body.Length.In_mm() ?? 0.0;
				double startCoord = 0.0;
				if (relationByBindingAlongAxis == ShaftGearRelations.BindShaftToGear)
				{
					ShaftStepModificationInput ownerModification = _ownerModification;
					startCoord = ownerModification?.GetOwnerStep()?.Body.StartBindingInfo.BindingOffset.In_mm() ?? 0.0;
				}
				else if (relationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft)
				{
					switch (bindingOption)
					{
						case BindingOptions.ToLeftEdge:
							startCoord = _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToCenter:
							startCoord = stepLength / 2.0;
							startCoord -= _ownerModification.EntityLength.In_mm() / 2.0;
							startCoord += _ownerModification.GeometryBeginOffset.In_mm();
							break;
						case BindingOptions.ToRightEdge:
							startCoord = stepLength;
							startCoord -= _ownerModification.EntityLength.In_mm();
							startCoord -= _ownerModification.GeometryBeginOffset.In_mm();
							break;
					}
				}
				return startCoord;
			}

			/// <summary>
			/// Returns a closed outline of six points: a rectangle from x -r to r, where r is the
			/// throat radius. It spans from the tip radius to the tip radius plus 2r and starts and
			/// ends at the top middle. Example: tip diameter 40 and r 3 give Y from 20 to 26.
			/// </summary>
			internal List<PipePathPoint> GetPoints()
			{
				List<PipePathPoint> points = new List<PipePathPoint>();
				double tipDiameter = ((_entityNumber == 0) ? _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Worm : _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.TipDiameter_da.Wheel);
				double throatRadius = ((_entityNumber == 0) ? _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1 : _compWormData.WormGearData.WormStandardGeometricalParameters.DiameterAndRadius.ThroatFormRadius_rg2.Value);
				PipePathPoint topMiddle = new PipePathPoint(0.0, throatRadius * 2.0 + tipDiameter / 2.0, 0.0);
				PipePathPoint topRight = new PipePathPoint(throatRadius, throatRadius * 2.0 + tipDiameter / 2.0, 0.0, throatRadius);
				PipePathPoint bottomRight = new PipePathPoint(throatRadius, tipDiameter / 2.0, 0.0, throatRadius);
				PipePathPoint bottomLeft = new PipePathPoint(0.0 - throatRadius, tipDiameter / 2.0, 0.0, throatRadius);
				PipePathPoint topLeft = new PipePathPoint(0.0 - throatRadius, throatRadius * 2.0 + tipDiameter / 2.0, 0.0, throatRadius);
				points.Add(topMiddle);
				points.Add(topRight);
				points.Add(bottomRight);
				points.Add(bottomLeft);
				points.Add(topLeft);
				// The last point copies the first, so the outline closes.
				points.Add(new PipePathPoint(points.First()));
				return points;
			}

			internal ShaftStepModificationInput GetOwnerModification()
			{
				return _ownerModification;
			}
		}
	}
}
