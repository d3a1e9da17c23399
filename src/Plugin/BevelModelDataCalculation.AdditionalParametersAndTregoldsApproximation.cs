/*
 * Works out extra bevel-gear geometry and the equivalent cylindrical (Tregold) gear at the mean
 * cone distance. The first method derives pitches, normal modules, space thicknesses and back cone
 * distances from the standard geometry. The second copies pressure angles and thicknesses, gets
 * tooth and space chords at the mean cone distance, and passes them to the convertible-parameter
 * calculator, whose result most later steps read. From that result it fills the involute input
 * data, choosing tip/root diameters and transverse pressure angles by calculation standard, and
 * forks drive and coast copies for ISO hypoid gears. Last come active diameters, the equivalent
 * working angle, centre distance and transverse pitch, each reading values set by earlier steps.
 */
using System;
using TFlex.Gears.Cylindrical;
using TFlex.Gears.Cylindrical.Calculation;

namespace TFlex.Gears.Plugin
{
	// Данные для расчётной модели
	internal partial class BevelModelDataCalculation
	{
		/// <summary>
		/// Each value is computed separately for pinion and wheel from that member's own teeth,
		/// diameters and angles. For example, a 60 mm mean pitch diameter, 20 teeth and a 35° mean
		/// spiral angle give a mean normal pitch of π·60/20·cos 35° ≈ 9.42·0.819 ≈ 7.72 mm. Angles
		/// go straight into Math.Cos, so they must be in radians. A zero tooth count divides into a
		/// floating-point value, so it yields infinity or NaN rather than an exception.
		/// </summary>
		private BevelAdditionalGeometricalParameters CalculationBevelAdditionalGeometricalParameters(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam)
		{
			// The pair properties are filled with nested initializers without `new`, which in C#
			// set members on objects the constructor already created, so each pair must be
			// non-null after construction or this throws. The outer values use outer pitch
			// diameter and outer spiral angle, the mean values use mean ones, and the outer normal
			// module is the outer transverse module times cos of the outer spiral angle.
			BevelAdditionalGeometricalParameters additionalGeomParam = new BevelAdditionalGeometricalParameters()
			{
				MeanTransverseCircularSpaceThickness =     {
					Pinion = BevelAdditionalGeometricalParameters.StadardMeanTransverseCircularSpaceThickness(geomParam.TeethNumber.Pinion, geomParam.Diameters.MeanPitchDiameter.Pinion, geomParam.ThicknessWithDeviations.MeanTransverseCircularThickness.Pinion),
					Wheel = BevelAdditionalGeometricalParameters.StadardMeanTransverseCircularSpaceThickness(geomParam.TeethNumber.Wheel, geomParam.Diameters.MeanPitchDiameter.Wheel, geomParam.ThicknessWithDeviations.MeanTransverseCircularThickness.Wheel)
				},
				MeanNormalPitch =
				{
					Pinion = Math.PI * geomParam.Diameters.MeanPitchDiameter.Pinion / geomParam.TeethNumber.Pinion * Math.Cos(geomParam.Angles.MeanSpiralAngle.Pinion),
					Wheel = Math.PI * geomParam.Diameters.MeanPitchDiameter.Wheel / geomParam.TeethNumber.Wheel * Math.Cos(geomParam.Angles.MeanSpiralAngle.Wheel)
				},
				OuterNormalPitch =
				{
					Pinion = Math.PI * geomParam.Diameters.OuterPitchDiameter.Pinion / geomParam.TeethNumber.Pinion * Math.Cos(geomParam.Angles.OuterSpiralAngle.Pinion),
					Wheel = Math.PI * geomParam.Diameters.OuterPitchDiameter.Wheel / geomParam.TeethNumber.Wheel * Math.Cos(geomParam.Angles.OuterSpiralAngle.Wheel)
				},
				OuterNormalModule =
				{
					Pinion = geomParam.Module.OuterTransverseModule.Pinion * Math.Cos(geomParam.Angles.OuterSpiralAngle.Pinion),
					Wheel = geomParam.Module.OuterTransverseModule.Wheel * Math.Cos(geomParam.Angles.OuterSpiralAngle.Wheel)
				},
				MeanPitchBackConeDistance =
				{
					Pinion = BevelAdditionalGeometricalParameters.BackConeDistance(geomParam.ConeDistance.MeanPitchConeDistance.Pinion, geomParam.Angles.PitchAngle.Pinion),
					Wheel = BevelAdditionalGeometricalParameters.BackConeDistance(geomParam.ConeDistance.MeanPitchConeDistance.Wheel, geomParam.Angles.PitchAngle.Wheel)
				},
			};

			return additionalGeomParam;
		}

        /// <summary>
        /// The order of steps matters: MeanTregoldsparameters must exist before the standard
        /// branches, the involute input data must be complete before the hypoid copies are cloned,
        /// and the gearing angle must be known before the centre distance. Standards other than the
        /// three handled leave the equivalent tip/root diameters and the pressure-angle inputs of
        /// MeanEvolInputData as the new object holds them, while the shared fields below are still
        /// filled.
        /// </summary>
        private BevelTregoldsApproximation CalculationBevelTregoldsApproximation(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, BevelAdditionalGeometricalParameters additionalGeomParam, BevelMeanNormalCircularToothThicknessDeviations thicknessNormalDeviations)
        {
			BevelTregoldsApproximation tregoldsApproximation = new BevelTregoldsApproximation();

			#region Предварительные данные
			// The tooth/space calculation type is stored so later consumers of this result can
			// read it alongside the numbers.
			tregoldsApproximation.ToothSpaceCalcType = typeModelData.ToothSpaceCalcType;

			// The mean normal pressure angle is the single working angle for non-hypoid cases; the
			// generated drive and coast angles are kept for the hypoid branch further down.
			tregoldsApproximation.OperatingPressureAngle = geomParam.Angles.MeanNormalPressureAngle;
			tregoldsApproximation.HypOperatingPressureAngle.DriveSide = geomParam.Angles.GeneratedNormalPressureAngle.DriveSide;
			tregoldsApproximation.HypOperatingPressureAngle.CoastSide = geomParam.Angles.GeneratedNormalPressureAngle.CoastSide;

			// В Аналоге было так
			BevelDoublePair transverseThicknessScale = new BevelDoublePair { Pinion = 1, Wheel = 1 };
			// The equivalent module is the mean normal module itself, with no cone correction.
			tregoldsApproximation.EquivalentModule = geomParam.Module.MeanNormalModule;
			// The transverse module divides by the wheel's mean spiral angle only; e.g. a 3 mm
			// normal module at 35° gives 3 / 0.819 ≈ 3.66 mm.
			tregoldsApproximation.EquivalentTransverseModule = geomParam.Module.MeanNormalModule / Math.Cos(geomParam.Angles.MeanSpiralAngle.Wheel);
			#endregion

			#region Толщина зуба	
			// Mean transverse and normal thicknesses are copied as they already include the
			// deviations applied earlier in the geometry data.
			tregoldsApproximation.MeanTransverseCircularToothThickness.Pinion = geomParam.ThicknessWithDeviations.MeanTransverseCircularThickness.Pinion;
			tregoldsApproximation.MeanTransverseCircularToothThickness.Wheel = geomParam.ThicknessWithDeviations.MeanTransverseCircularThickness.Wheel;

			tregoldsApproximation.MeanNormalCircularToothThickness.Pinion = geomParam.ThicknessWithDeviations.MeanNormalCircularToothThickness.Pinion;
			tregoldsApproximation.MeanNormalCircularToothThickness.Wheel = geomParam.ThicknessWithDeviations.MeanNormalCircularToothThickness.Wheel;


			// Chords are taken at the mean cone distance with a ratio of 1 for both members of the
			// transverseThicknessScale pair.
			BevelToothAndSpaceChordParameters toothSpaceChordParam = BevelCircularConeChordParametersCalc.ConeToothAndSpaceChord(typeModelData, geomParam, geomParam.Angles.MeanSpiralAngle, geomParam.ConeDistance.MeanPitchConeDistance, transverseThicknessScale, thicknessNormalDeviations);
			#endregion

			// The calculator is given the operating and hypoid pressure angles, the mean spiral
			// angle, the mean cone distance and the tooth and space chords, and returns the
			// transverse pitch, base, tip and root diameters, pressure angles, modules, offsets
			// and thickness angles used for the rest of this method.
			BevelTregoldsСonvertibleParametersCalc tregoldsconvertibleCalc = new BevelTregoldsСonvertibleParametersCalc();
			tregoldsApproximation.MeanTregoldsparameters = tregoldsconvertibleCalc.СonvertibleParametersCalc(typeModelData, geomParam, tregoldsApproximation.OperatingPressureAngle, tregoldsApproximation.HypOperatingPressureAngle, geomParam.Angles.MeanSpiralAngle, geomParam.ConeDistance.MeanPitchConeDistance,
				toothSpaceChordParam.Tooth.ConeChordBySourseConeDistance, toothSpaceChordParam.Space.ConeChordBySourseConeDistance);
			
			#region Параметры Эвольвентные 
			// The branches differ only in how tip/root diameters and the transverse pressure angle
			// inputs are obtained; all three set the pressure angle of both members to the same
			// operating angle.
			if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509)
			{ 
				// For ISO, tip and root diameters of the equivalent gear are the
				// transverse pitch diameter plus or minus twice the mean addendum or dedendum,
				// e.g. 60 mm with a 4 mm addendum gives a 68 mm tip.
				tregoldsApproximation.EquivalentMeanDa.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Pinion + (2 * geomParam.Depth.MeanAddendum.Pinion);
				tregoldsApproximation.EquivalentMeanDa.Wheel = tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Wheel + (2 * geomParam.Depth.MeanAddendum.Wheel);
				tregoldsApproximation.EquivalentMeanDf.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Pinion - (2 * geomParam.Depth.MeanDedendum.Pinion);
				tregoldsApproximation.EquivalentMeanDf.Wheel = tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Wheel - (2 * geomParam.Depth.MeanDedendum.Wheel);

				tregoldsApproximation.MeanEvolInputData.PresseAngle.Pinion = tregoldsApproximation.OperatingPressureAngle;
				tregoldsApproximation.MeanEvolInputData.PresseAngle.Gear = tregoldsApproximation.OperatingPressureAngle;
				tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Pinion;
				tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Gear = tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Wheel;
			}
			else if (typeModelData.StadardType == Bevel.CalcStandard.Gost19624_74_19326_73)
			{
				// GOST uses its own adjusted equivalent diameter functions, taking the transverse
				// pitch diameter and the mean addendum or dedendum of the same member.
				tregoldsApproximation.EquivalentMeanDa.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivTipDiameter(tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Pinion, geomParam.Depth.MeanAddendum.Pinion);
                tregoldsApproximation.EquivalentMeanDa.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivTipDiameter(tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Wheel, geomParam.Depth.MeanAddendum.Wheel);
                tregoldsApproximation.EquivalentMeanDf.Pinion = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBottomDiameter(tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Pinion, geomParam.Depth.MeanDedendum.Pinion);
                tregoldsApproximation.EquivalentMeanDf.Wheel = BevelGostCalculation.BevelGostEquivalentParamCalc.AdjustedEquivBottomDiameter(tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Wheel, geomParam.Depth.MeanDedendum.Wheel);

				tregoldsApproximation.MeanEvolInputData.PresseAngle.Pinion = tregoldsApproximation.OperatingPressureAngle;
                tregoldsApproximation.MeanEvolInputData.PresseAngle.Gear = tregoldsApproximation.OperatingPressureAngle;
                // Under GOST the transverse pressure angle is recomputed from the operating angle
                // and each member's mean spiral angle instead of being taken from the convertible
                // parameters.
                tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Pinion = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(tregoldsApproximation.OperatingPressureAngle, geomParam.Angles.MeanSpiralAngle.Pinion);
                tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Gear = BevelGostCalculation.BevelGostAdjustedParamCalc.AdjustedTransversePressureAngle(tregoldsApproximation.OperatingPressureAngle, geomParam.Angles.MeanSpiralAngle.Wheel);

			}
			else if (typeModelData.StadardType == Bevel.CalcStandard.Din3971)
			{
				// DIN takes the tip and root diameter pairs whole from the convertible parameters,
				// using the TransverseDaReal pair for the tip rather than TransverseDa.
				tregoldsApproximation.EquivalentMeanDa = tregoldsApproximation.MeanTregoldsparameters.TransverseDaReal;
				tregoldsApproximation.EquivalentMeanDf = tregoldsApproximation.MeanTregoldsparameters.TransverseDf;


				// The TanPresseAngle fields receive the transverse pressure angle values as they
				// are, for pinion and gear alike, as in the ISO branch.
				tregoldsApproximation.MeanEvolInputData.PresseAngle.Pinion = tregoldsApproximation.OperatingPressureAngle;
				tregoldsApproximation.MeanEvolInputData.PresseAngle.Gear = tregoldsApproximation.OperatingPressureAngle;
				tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Pinion;
				tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Gear = tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Wheel;
			}
			// Pitch and base diameters come from the convertible parameters whatever the standard;
			// the involute data names the wheel "Gear".
			tregoldsApproximation.MeanEvolInputData.PitchDiameter.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Pinion;
			tregoldsApproximation.MeanEvolInputData.BasicDiameter.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransversetBasicDiameter.Pinion;
			tregoldsApproximation.MeanEvolInputData.PitchDiameter.Gear = tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Wheel;
			tregoldsApproximation.MeanEvolInputData.BasicDiameter.Gear = tregoldsApproximation.MeanTregoldsparameters.TransversetBasicDiameter.Wheel;

			// The involute input takes its tip and root diameters from TransverseDa and
			// TransverseDf, not from the EquivalentMeanDa/EquivalentMeanDf pairs set above, so
			// those pairs do not reach this input.
			tregoldsApproximation.MeanEvolInputData.Da.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransverseDa.Pinion;
			tregoldsApproximation.MeanEvolInputData.Df.Pinion = tregoldsApproximation.MeanTregoldsparameters.TransverseDf.Pinion;
			tregoldsApproximation.MeanEvolInputData.Da.Gear = tregoldsApproximation.MeanTregoldsparameters.TransverseDa.Wheel;
			tregoldsApproximation.MeanEvolInputData.Df.Gear = tregoldsApproximation.MeanTregoldsparameters.TransverseDf.Wheel;

			// Все остальное 
			tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion = tregoldsApproximation.MeanTregoldsparameters.TeethNumber.Pinion;
			// Teeth numbers, offsets and base thickness angles are copied member by member; the
			// offsets and tooth counts are later summed for the gearing angle and centre distance.
			tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear = tregoldsApproximation.MeanTregoldsparameters.TeethNumber.Wheel;
			tregoldsApproximation.MeanEvolInputData.Offset.Pinion = tregoldsApproximation.MeanTregoldsparameters.Offset.Pinion;
			tregoldsApproximation.MeanEvolInputData.Offset.Gear = tregoldsApproximation.MeanTregoldsparameters.Offset.Wheel;
			tregoldsApproximation.MeanEvolInputData.ThicknessAngle.Pinion = tregoldsApproximation.MeanTregoldsparameters.BasicTicknessAngle.Pinion;
			tregoldsApproximation.MeanEvolInputData.ThicknessAngle.Gear = tregoldsApproximation.MeanTregoldsparameters.BasicTicknessAngle.Wheel;
			// The involute calculation variant and geometric standard come from the model type
			// data, independently of the bevel calculation standard checked above.
			tregoldsApproximation.MeanEvolInputData.TypeCalculationEvol = typeModelData.EvolCalculationVariant;
			tregoldsApproximation.MeanEvolInputData.GeometricCalculationStandard = typeModelData.EvolCalculationStandard;

			// Only ISO hypoid gears get separate drive and coast involute data; every other case
			// leaves those two properties as the new object holds them.
			if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Hypoid)
			{
				// Cloning here, after every shared field is set, lets the copies start with the
				// same diameters, teeth, offsets and thickness angles, so only the flank-specific
				// values are overwritten below.
				tregoldsApproximation.MeanEvolInputDataDrive = (EvolInputData)tregoldsApproximation.MeanEvolInputData.Clone();
				tregoldsApproximation.MeanEvolInputDataCoast = (EvolInputData)tregoldsApproximation.MeanEvolInputData.Clone();

				// The drive copy receives the generated drive-side pressure angle and the hypoid
				// drive transverse pressure angle and base diameter for both members.
				tregoldsApproximation.MeanEvolInputDataDrive.PresseAngle.Pinion = tregoldsApproximation.HypOperatingPressureAngle.DriveSide;
				tregoldsApproximation.MeanEvolInputDataDrive.PresseAngle.Gear = tregoldsApproximation.HypOperatingPressureAngle.DriveSide;
				tregoldsApproximation.MeanEvolInputDataDrive.TanPresseAngle.Pinion = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleDrive.Pinion;
				tregoldsApproximation.MeanEvolInputDataDrive.TanPresseAngle.Gear = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleDrive.Wheel;
				tregoldsApproximation.MeanEvolInputDataDrive.BasicDiameter.Pinion = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversetBasicDiameterDrive.Pinion;
				tregoldsApproximation.MeanEvolInputDataDrive.BasicDiameter.Gear = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversetBasicDiameterDrive.Wheel;

				// The coast copy gets the same treatment with the coast-side values, leaving
				// pitch, tip and root diameters as cloned.
				tregoldsApproximation.MeanEvolInputDataCoast.PresseAngle.Pinion = tregoldsApproximation.HypOperatingPressureAngle.CoastSide;
				tregoldsApproximation.MeanEvolInputDataCoast.PresseAngle.Gear = tregoldsApproximation.HypOperatingPressureAngle.CoastSide;
				tregoldsApproximation.MeanEvolInputDataCoast.TanPresseAngle.Pinion = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleCoast.Pinion;
				tregoldsApproximation.MeanEvolInputDataCoast.TanPresseAngle.Gear = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleCoast.Wheel;
				tregoldsApproximation.MeanEvolInputDataCoast.BasicDiameter.Pinion = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversetBasicDiameterCoast.Pinion;
				tregoldsApproximation.MeanEvolInputDataCoast.BasicDiameter.Gear = tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversetBasicDiameterCoast.Wheel;
			}
			#endregion

			// The active diameter is computed from the mean involute data's pitch, base and root
			// diameters plus the equivalent space thickness, transverse pressure angle, transverse
			// module and the fillet radius coefficient from GostBasicRack, which is read whatever
			// the standard.
			tregoldsApproximation.ActiveDiameter.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, tregoldsApproximation.MeanEvolInputData.PitchDiameter.Pinion, 
				tregoldsApproximation.MeanEvolInputData.BasicDiameter.Pinion, tregoldsApproximation.MeanEvolInputData.Df.Pinion, 
				tregoldsApproximation.MeanTregoldsparameters.EquivalentPitchCircularSpaceThickness.Pinion, 
				tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Pinion, tregoldsApproximation.MeanTregoldsparameters.TransverseModule.Pinion,
				geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
			// The wheel call mirrors the pinion call, reading the "Gear" side of the involute data
			// and the "Wheel" side of the convertible parameters.
			tregoldsApproximation.ActiveDiameter.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, tregoldsApproximation.MeanEvolInputData.PitchDiameter.Gear,
				tregoldsApproximation.MeanEvolInputData.BasicDiameter.Gear, tregoldsApproximation.MeanEvolInputData.Df.Gear,
				tregoldsApproximation.MeanTregoldsparameters.EquivalentPitchCircularSpaceThickness.Wheel,
				tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Wheel, tregoldsApproximation.MeanTregoldsparameters.TransverseModule.Wheel,
				geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);

			// This repeats the test used for the cloning step, so MeanEvolInputDataDrive and
			// MeanEvolInputDataCoast are set whenever they are read here.
			if (typeModelData.StadardType == Bevel.CalcStandard.ISO23509 && typeModelData.FormType == BevelToothFormType.Hypoid)
			{
				// For ISO hypoid gears each flank gets its own active diameter, built
				// from the drive or coast base diameter and transverse pressure angle, while space
				// thickness, module and fillet coefficient stay shared.
				tregoldsApproximation.ActiveDiameterDrive.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, tregoldsApproximation.MeanEvolInputDataDrive.PitchDiameter.Pinion, 
					tregoldsApproximation.MeanEvolInputDataDrive.BasicDiameter.Pinion, tregoldsApproximation.MeanEvolInputDataDrive.Df.Pinion, 
					tregoldsApproximation.MeanTregoldsparameters.EquivalentPitchCircularSpaceThickness.Pinion, tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleDrive.Pinion,
					tregoldsApproximation.MeanTregoldsparameters.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
				tregoldsApproximation.ActiveDiameterDrive.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, tregoldsApproximation.MeanEvolInputDataDrive.PitchDiameter.Gear,
					tregoldsApproximation.MeanEvolInputDataDrive.BasicDiameter.Gear, tregoldsApproximation.MeanEvolInputDataDrive.Df.Gear,
					tregoldsApproximation.MeanTregoldsparameters.EquivalentPitchCircularSpaceThickness.Wheel,
					tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleDrive.Wheel, tregoldsApproximation.MeanTregoldsparameters.TransverseModule.Wheel,
					geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);

				tregoldsApproximation.ActiveDiameterCoast.Pinion = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, tregoldsApproximation.MeanEvolInputDataCoast.PitchDiameter.Pinion, 
					tregoldsApproximation.MeanEvolInputDataCoast.BasicDiameter.Pinion, tregoldsApproximation.MeanEvolInputDataCoast.Df.Pinion, 
					tregoldsApproximation.MeanTregoldsparameters.EquivalentPitchCircularSpaceThickness.Pinion, tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleCoast.Pinion,
					tregoldsApproximation.MeanTregoldsparameters.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion);
				tregoldsApproximation.ActiveDiameterCoast.Wheel = BevelThrohoid.ThrohoidTopDiameterCalc(typeModelData, tregoldsApproximation.MeanEvolInputDataCoast.PitchDiameter.Gear,
					tregoldsApproximation.MeanEvolInputDataCoast.BasicDiameter.Gear, tregoldsApproximation.MeanEvolInputDataCoast.Df.Gear,
					tregoldsApproximation.MeanTregoldsparameters.EquivalentPitchCircularSpaceThickness.Wheel,
					tregoldsApproximation.MeanTregoldsparameters.HypoidParam.TransversePressureAngleCoast.Wheel, tregoldsApproximation.MeanTregoldsparameters.TransverseModule.Wheel,
					geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel);
			}

			// The gearing angle uses the gear's transverse pressure angle input and its operating
			// angle, the sum of both offsets and the sum of both tooth counts, always with the
			// DinIso standard regardless of the bevel standard chosen.
			tregoldsApproximation.EquivalentGearingAngle = CalculateGearingAngle.Angle(tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Gear, tregoldsApproximation.MeanEvolInputData.PresseAngle.Gear, 
				tregoldsApproximation.MeanEvolInputData.Offset.Pinion + tregoldsApproximation.MeanEvolInputData.Offset.Gear, tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion + tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear,
				GeometricCalculationStandard.DinIso);

			// The centre distance needs the gearing angle just computed, so these two calls must
			// stay in this order; it also uses the equivalent module and the wheel's mean spiral
			// angle.
			tregoldsApproximation.EquivalentCenterDistance = CalculateCenetrDistance.Distance(tregoldsApproximation.EquivalentModule, tregoldsApproximation.MeanEvolInputData.TanPresseAngle.Gear, 
				geomParam.Angles.MeanSpiralAngle.Wheel, tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion + tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear, tregoldsApproximation.EquivalentGearingAngle);
			
			// Transverse pitch is π·d/z on the equivalent pitch circle, e.g. a 60 mm pitch
			// diameter with 20 teeth gives about 9.42 mm; a zero tooth count yields infinity or
			// NaN.
			tregoldsApproximation.EquivalentTransversePitch.Pinion = (Math.PI * tregoldsApproximation.MeanEvolInputData.PitchDiameter.Pinion) / tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion;
			tregoldsApproximation.EquivalentTransversePitch.Wheel = (Math.PI * tregoldsApproximation.MeanEvolInputData.PitchDiameter.Gear) / tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear;
			

			// The returned object is the only output; nothing here is stored on the containing
			// class.
			return tregoldsApproximation;
		}
	}
}
