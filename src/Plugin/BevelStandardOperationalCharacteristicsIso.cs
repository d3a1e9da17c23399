using System;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
	/// <summary>Стандартные рабочие характеристики - ISO</summary>
	partial class BevelStandardOperationalСharacteristicsIso
	{
		/// <summary>Метод расчета на прочность - ISO</summary>
		public static BevelStandardOperationalСharacteristicsIso CalculateStrength(
			BevelGearPair bevelGear,
			BevelGearData calcData,
			StandardValuesLoader standardValuesLoader)
		{
			// Each block below reads fields that earlier blocks stored on obj, so the blocks must
			// run in this order. Virtual geometry feeds the contact lines, which feed the load
			// factors, which feed the stresses, which feed the checks.
			var obj = new BevelStandardOperationalСharacteristicsIso();

			// Исходные данные
			var param = bevelGear.Parameters;
			obj.InputParam.Material.MaterialsAbbreviationPinion	= param.StrengthInput.StrengthIsoInput.Pinion.IsoMaterialsAbbreviation;
			obj.InputParam.Material.MaterialsAbbreviationWheel	= param.StrengthInput.StrengthIsoInput.Wheel.IsoMaterialsAbbreviation;
			obj.InputParam.Material.MaterialsDeterminationTypePinion= param.StrengthInput.StrengthIsoInput.Pinion.MaterialsDeterminationType;
			obj.InputParam.Material.MaterialsDeterminationTypeWheel	= param.StrengthInput.StrengthIsoInput.Wheel.MaterialsDeterminationType;

			obj.InputParam.Contact.ContactPattern		= param.StrengthInput.StrengthIsoInput.Gearing.ContactPattern;
			obj.InputParam.Contact.MountingConditions	= param.StrengthInput.StrengthIsoInput.Gearing.MountingConditions;
			obj.InputParam.Contact.IsoPitsPermissiblePinion	= param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PinionPitsPermissible;
			obj.InputParam.Contact.IsoPitsPermissibleWheel	= param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.GearPitsPermissible;

			obj.InputParam.Manufacturing.IsoStrengthTypeQualityPinion	= param.StrengthInput.StrengthIsoInput.Pinion.IsoStrengthTypeQuality;
			obj.InputParam.Manufacturing.IsoStrengthTypeQualityWheel	= param.StrengthInput.StrengthIsoInput.Wheel.IsoStrengthTypeQuality;
			obj.InputParam.WorkResource				= param.StrengthInput.StrengthIsoInput.Gearing.LoadStepNumber;

			obj.InputParam.Material.YoungModulus.Pinion		= param.OperatingInput.PinionMaterial.ElasticModulus;
			obj.InputParam.Material.YoungModulus.Wheel		= param.OperatingInput.WheelMaterial.ElasticModulus;
			obj.InputParam.Material.PoissonRatio.Pinion		= param.OperatingInput.PinionMaterial.PoissonRatio;
			obj.InputParam.Material.PoissonRatio.Wheel		= param.OperatingInput.WheelMaterial.PoissonRatio;

			obj.InputParam.Material.YieldStress.Pinion		= param.StrengthInput.StrengthIsoInput.Pinion.YieldStrength;
			obj.InputParam.Material.YieldStress.Wheel		= param.StrengthInput.StrengthIsoInput.Wheel.YieldStrength;

			obj.InputParam.Contact.V40NominalViscosity						= param.StrengthInput.StrengthIsoInput.Gearing.LubricantViscosity;

			obj.InputParam.Manufacturing.Roughness.Pinion		= param.StrengthInput.StrengthIsoInput.Pinion.FlankSurfaceRoughness;
			obj.InputParam.Manufacturing.Roughness.Wheel		= param.StrengthInput.StrengthIsoInput.Wheel.FlankSurfaceRoughness;
			obj.InputParam.Manufacturing.RoughnessTransition.Pinion	= param.StrengthInput.StrengthIsoInput.Pinion.RootRoughness;
			obj.InputParam.Manufacturing.RoughnessTransition.Wheel	= param.StrengthInput.StrengthIsoInput.Wheel.RootRoughness;

			// An entered root radius takes priority. Otherwise the fillet radius coefficient from
			// the geometry is used. The same rule applies to each member and flank below.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Pinion.UseValue)
			{
				obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Pinion.Value;
			}
			else
			{
				obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.DriveSide;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Pinion.UseValue)
			{
				obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Pinion.Value;
			}
			else
			{
				obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.CoastSide;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Gear.UseValue)
			{
				obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Gear.Value;
			}
			else
			{
				obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.DriveSide;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Gear.UseValue)
			{
				obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Gear.Value;
			}
			else
			{
				obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.CoastSide;
			}

			obj.InputParam.BevelMethodB				= param.StrengthInput.StrengthIsoInput.BevelMethodBSwitch;
			obj.InputParam.Contact.ProfileCrowning			= param.StrengthInput.StrengthIsoInput.Gearing.ProfileCrowning;

			// The factor 1e-9 is the ratio of a cubic millimetre to a cubic metre. For example, a
			// density of 7850 per cubic metre becomes 7.85e-6 per cubic millimetre, which the
			// relative-mass calculation below uses.
			obj.InputParam.Material.Density.Pinion			= param.OperatingInput.PinionMaterial.Density * 1e-09;
			obj.InputParam.Material.Density.Wheel			= param.OperatingInput.WheelMaterial.Density * 1e-09;

			obj.InputParam.Material.HaveFatigueStressLimitPinion= param.StrengthInput.StrengthIsoInput.Pinion.HasStressLimit;
			obj.InputParam.Material.HaveFatigueStressLimitWheel	= param.StrengthInput.StrengthIsoInput.Wheel.HasStressLimit;

			// When no pitch deviation was given, the manufacturing deviations keep their defaults.
			if (param.AccuracyInput.ParameterFpt != null)
			{
				obj.InputParam.Manufacturing.FptSinglePitchDeviation.Pinion	= param.AccuracyInput.ParameterFpt.Pinion;
				obj.InputParam.Manufacturing.FptSinglePitchDeviation.Wheel	= param.AccuracyInput.ParameterFpt.Gear;
			}

			// Базовые параметры (Виртуальные параметры)
			obj.BasicVirtualParam.PitchDiameter.Pinion		= BasicVirtualParameters.PitchDiameterCalc(calcData.BevelStandardGeometricalParameters.
				Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion);
			obj.BasicVirtualParam.PitchDiameter.Wheel		= BasicVirtualParameters.PitchDiameterCalc(calcData.BevelStandardGeometricalParameters.
				Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel);
			// This branch applies only to ISO non-hypoid pairs whose shaft angle is exactly
			// Math.PI / 2, because the comparison is an exact double equality. It overrides the
			// virtual pitch diameters computed just above.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType != BevelToothFormType.Hypoid && calcData.BevelTypeModelData.ShaftAngle == (Math.PI / 2))
			{
				// dv1 = dm1 * sqrt(u^2 + 1) / u. For example, dm1 = 50 and u = 2 give 50 * 2.236 /
				// 2 = 55.9.
				obj.BasicVirtualParam.PitchDiameter.Pinion = calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion
					* Math.Sqrt(Math.Pow(calcData.BevelStandardGeometricalParameters.GearRatio, 2) + 1)
					/ calcData.BevelStandardGeometricalParameters.GearRatio;
				// dv2 = u^2 * dv1. Continuing the example, 4 * 55.9 = 223.6.
				obj.BasicVirtualParam.PitchDiameter.Wheel = Math.Pow(calcData.BevelStandardGeometricalParameters.GearRatio, 2)
					* obj.BasicVirtualParam.PitchDiameter.Pinion;
			}
			obj.BasicVirtualParam.DvaTipDiameter.Pinion		= BasicVirtualParameters.DvaTipDiameterCalc(obj.BasicVirtualParam.PitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Pinion);
			obj.BasicVirtualParam.DvaTipDiameter.Wheel		= BasicVirtualParameters.DvaTipDiameterCalc(obj.BasicVirtualParam.PitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Wheel);
			obj.BasicVirtualParam.DvfRootDiameter.Pinion	= BasicVirtualParameters.DvfRootDiameterCalc(obj.BasicVirtualParam.PitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Depth.MeanDedendum.Pinion);
			obj.BasicVirtualParam.DvfRootDiameter.Wheel		= BasicVirtualParameters.DvfRootDiameterCalc(obj.BasicVirtualParam.PitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Depth.MeanDedendum.Wheel);
			obj.BasicVirtualParam.LinearToothAngle			= BasicVirtualParameters.LinearToothAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle);
			obj.BasicVirtualParam.TransverseModule			= BasicVirtualParameters.TransverseModuleCalc(calcData.BevelStandardGeometricalParameters.
				Module.MeanNormalModule, obj.BasicVirtualParam.LinearToothAngle);
			obj.BasicVirtualParam.TeethNumber.Pinion		= BasicVirtualParameters.TeethNumberCalc(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.BasicVirtualParam.TransverseModule);
			obj.BasicVirtualParam.TeethNumber.Wheel			= BasicVirtualParameters.TeethNumberCalc(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.BasicVirtualParam.TransverseModule);
			// The virtual gear ratio comes from the virtual teeth numbers, not from the real
			// ratio.
			obj.BasicVirtualParam.GearRatio				= obj.BasicVirtualParam.TeethNumber.Wheel / obj.BasicVirtualParam.TeethNumber.Pinion;

			// Динамические параметры
			obj.DynamicParam.ForceParam.RelativeLoadOffsetPinion	= DynamicParametrs.ForceParameters.RelativeLoadOffsetCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion);
			obj.DynamicParam.ForceParam.RelativeLoadOffsetWheel	= DynamicParametrs.ForceParameters.RelativeLoadOffsetCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel);
			obj.DynamicParam.ForceParam.AxialForce_Fx.Pinion	= calcData.BevelStandardGeometricalParameters.Power.AxialForce_Fx.Pinion;
			obj.DynamicParam.ForceParam.AxialForce_Fx.Wheel		= calcData.BevelStandardGeometricalParameters.Power.AxialForce_Fx.Wheel;
			obj.DynamicParam.ForceParam.RadialForce_Fr.Pinion	= calcData.BevelStandardGeometricalParameters.Power.RadialForce_Fr.Pinion;
			obj.DynamicParam.ForceParam.RadialForce_Fr.Wheel	= calcData.BevelStandardGeometricalParameters.Power.RadialForce_Fr.Wheel;
			// The wheel speed is the pinion speed divided by the gear ratio. A ratio of zero would
			// give an infinite speed.
			obj.DynamicParam.ForceParam.RotationalSpeedWheel	= calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion / calcData.BevelTypeModelData.GearRatio;
			obj.DynamicParam.ForceParam.RotationalSpeedPinion	= calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion;
			obj.DynamicParam.ForceParam.TorquePinion		= calcData.BevelStandardGeometricalParameters.Power.TNominalTorquePinion;
			obj.DynamicParam.ForceParam.TorqueWheel			= calcData.BevelStandardGeometricalParameters.Power.TNominalTorqueWheel;
			obj.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion = DynamicParametrs.ForceParameters.FmtNominalTangentialForceCalc(calcData.BevelStandardGeometricalParameters.Power.TNominalTorquePinion, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion);
			obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual = DynamicParametrs.ForceParameters.FvmtNominalTangentialForceVirtualCalc(obj.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, obj.BasicVirtualParam.LinearToothAngle);
			obj.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Pinion = DynamicParametrs.ForceParameters.VmtNominalTangentialSpeedCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion);
			obj.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Wheel = DynamicParametrs.ForceParameters.VmtNominalTangentialSpeedCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel, obj.DynamicParam.ForceParam.RotationalSpeedWheel);
			// The load cycle count is the work resource times 60 times the pinion speed, rounded
			// up to whole cycles. For example, 1000 * 60 * 1500 = 90,000,000.
			var RnPinion = Math.Ceiling(obj.InputParam.WorkResource * 60 * calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion);
			// The wheel turns u times slower, so it sees fewer cycles. For example, 90,000,000 / 3
			// = 30,000,000, again rounded up.
			var RnWheel = Math.Ceiling(RnPinion / calcData.BevelTypeModelData.GearRatio);
			
			// Only ISO hypoid pairs get a separate coast-side normal force built from the
			// generated pressure angles of each side. Every other pair uses the mean normal
			// pressure angle and leaves coast at 0.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				obj.DynamicParam.ForceParam.FnNominalNormalForceVirtual.DriveSide = DynamicParametrs.ForceParameters.
					FnNominalNormalForceVirtualCalc(obj.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide);
				obj.DynamicParam.ForceParam.FnNominalNormalForceVirtual.CoastSide = DynamicParametrs.ForceParameters.
					FnNominalNormalForceVirtualCalc(obj.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide);
			}
			else
			{
				obj.DynamicParam.ForceParam.FnNominalNormalForceVirtual.DriveSide = DynamicParametrs.ForceParameters.
					FnNominalNormalForceVirtualCalc(obj.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle);
				// A zero coast-side force marks the coast flank as not calculated. The coast-side
				// stress block further down runs only for hypoid pairs.
				obj.DynamicParam.ForceParam.FnNominalNormalForceVirtual.CoastSide = 0;
			}

			// Расчетные параметры материала
			IsoSigmaLimTableParameters isoSigmaLimTableParametersPinion = new IsoSigmaLimTableParameters().CalculateParam
				(obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Manufacturing.IsoStrengthTypeQualityPinion, IsoStrengthTypeStress.Contact, standardValuesLoader);
			IsoSigmaLimTableParameters isoSigmaLimTableParametersWheel = new IsoSigmaLimTableParameters().CalculateParam
				(obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Manufacturing.IsoStrengthTypeQualityWheel, IsoStrengthTypeStress.Contact, standardValuesLoader);

			// Hardness and its unit start from the material quality table. An entered hardness
			// replaces both and is flagged, so the limit-stress calculation knows the value is
			// user input.
			double contactHardnessPinion = isoSigmaLimTableParametersPinion.NominalHardness;
			double contactHardnessWheel = isoSigmaLimTableParametersWheel.NominalHardness;
			bool isContactHardnessInputPinion = false;
			bool isContactHardnessInputWheel = false;
			TypeHardnessUnit hardnessUnitPinionQ = isoSigmaLimTableParametersPinion.TypeHardnessUnit;
			TypeHardnessUnit hardnessUnitWheelQ = isoSigmaLimTableParametersWheel.TypeHardnessUnit;

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ContactHardness.Pinion.UseValue)
			{
				contactHardnessPinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ContactHardness.Pinion.Value;
				isContactHardnessInputPinion = true;
				hardnessUnitPinionQ = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ConactHardnessUnitPinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ContactHardness.Gear.UseValue)
			{
				contactHardnessWheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ContactHardness.Gear.Value;
				isContactHardnessInputWheel = true;
				hardnessUnitWheelQ = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ConactHardnessUnitWheel;
			}

			// One limit-stress routine serves both contact and bending. The stress type comes
			// through the table parameters built with IsoStrengthTypeStress.
			var sigmaHFlimPinion = new IsoStressLimCalculation().CalculateSigmaHFlim(
				isoSigmaLimTableParametersPinion, standardValuesLoader, isContactHardnessInputPinion, hardnessUnitPinionQ, contactHardnessPinion);
			var sigmaHFlimWheel = new IsoStressLimCalculation().CalculateSigmaHFlim(
				isoSigmaLimTableParametersWheel, standardValuesLoader, isContactHardnessInputWheel, hardnessUnitWheelQ, contactHardnessWheel);

			// An entered contact limit stress replaces the value derived from hardness. The same
			// rule applies to the bending limits below.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Pinion.UseValue)
			{
				obj.CalcMaterialParam.SigmaHlim.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Pinion.Value;
			}
			else
			{
				obj.CalcMaterialParam.SigmaHlim.Pinion = sigmaHFlimPinion.SigmaHFlim;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Gear.UseValue)
			{
				obj.CalcMaterialParam.SigmaHlim.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Gear.Value;
			}
			else
			{
				obj.CalcMaterialParam.SigmaHlim.Wheel = sigmaHFlimWheel.SigmaHFlim;
			}

			// The bending table lookup is separate from the contact one, so contact and bending
			// hardness can differ.
			IsoSigmaLimTableParameters isoSigmaLimTableParametersBendPinion = new IsoSigmaLimTableParameters().CalculateParam
				(obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Manufacturing.IsoStrengthTypeQualityPinion, IsoStrengthTypeStress.Bending, standardValuesLoader);
			IsoSigmaLimTableParameters isoSigmaLimTableParametersBendWheel = new IsoSigmaLimTableParameters().CalculateParam
				(obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Manufacturing.IsoStrengthTypeQualityWheel, IsoStrengthTypeStress.Bending, standardValuesLoader);

			double bendingHardnessPinion = isoSigmaLimTableParametersBendPinion.NominalHardness;
			double bendingHardnessWheel = isoSigmaLimTableParametersBendWheel.NominalHardness;
			bool isBendingHardnessInputPinion = false;
			bool isBendingHardnessInputWheel = false;
			TypeHardnessUnit hardnessUnitPinionB = isoSigmaLimTableParametersBendPinion.TypeHardnessUnit;
			TypeHardnessUnit hardnessUnitWheelB = isoSigmaLimTableParametersBendWheel.TypeHardnessUnit;

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.BendingHardness.Pinion.UseValue)
			{
				bendingHardnessPinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.BendingHardness.Pinion.Value;
				isBendingHardnessInputPinion = true;
				hardnessUnitPinionB = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.BendingHardnessUnitPinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.BendingHardness.Gear.UseValue)
			{
				bendingHardnessWheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.BendingHardness.Gear.Value;
				isBendingHardnessInputWheel = true;
				hardnessUnitWheelB = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.BendingHardnessUnitWheel;
			}

			var sigmaFlimPinion = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersBendPinion,
				standardValuesLoader, isBendingHardnessInputPinion, hardnessUnitPinionB, bendingHardnessPinion);
			var sigmaFlimWheel = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersBendWheel,
				standardValuesLoader, isBendingHardnessInputWheel, hardnessUnitWheelB, bendingHardnessWheel);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Pinion.UseValue)
			{
				obj.CalcMaterialParam.SigmaFlim.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Pinion.Value;
			}
			else
			{
				obj.CalcMaterialParam.SigmaFlim.Pinion = sigmaFlimPinion.SigmaHFlim;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Gear.UseValue)
			{
				obj.CalcMaterialParam.SigmaFlim.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Gear.Value;
			}
			else
			{
				obj.CalcMaterialParam.SigmaFlim.Wheel = sigmaFlimWheel.SigmaHFlim;
			}

			// Hardness is converted to HB here, because the work-hardening factor ZW below reads
			// HBContactHardness.
			obj.CalcMaterialParam.HBContactHardness.Pinion = HardnessConversion.Calculate(contactHardnessPinion, hardnessUnitPinionQ, TypeHardnessUnit.HB, standardValuesLoader);
			obj.CalcMaterialParam.HBContactHardness.Wheel = HardnessConversion.Calculate(contactHardnessWheel, hardnessUnitWheelQ, TypeHardnessUnit.HB, standardValuesLoader);
			obj.CalcMaterialParam.ConactHardnessValue.Pinion = contactHardnessPinion;
			obj.CalcMaterialParam.ConactHardnessValue.Wheel = contactHardnessWheel;
			obj.CalcMaterialParam.ConactHardnessUnitPinion = hardnessUnitPinionQ;
			obj.CalcMaterialParam.ConactHardnessUnitWheel = hardnessUnitWheelQ;
			obj.CalcMaterialParam.BendingHardnessValue.Pinion = bendingHardnessPinion;
			obj.CalcMaterialParam.BendingHardnessValue.Wheel = bendingHardnessWheel;
			obj.CalcMaterialParam.ToothHardnessUnitPinion = hardnessUnitPinionB;
			obj.CalcMaterialParam.ToothHardnessUnitWheel = hardnessUnitWheelB;

			// Вспомогательные виртуальные параметры
			obj.AdditionalVirtualParam.VthetampAngle		= AdditionalVirtualParameters.VthetampAngleCalc(calcData.BevelStandardGeometricalParameters.
				Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam);
			obj.AdditionalVirtualParam.GammaDashAngle		= AdditionalVirtualParameters.GammaDashAngleCalc(calcData.BevelStandardGeometricalParameters.
				SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, obj.AdditionalVirtualParam.VthetampAngle);
			// Hypoid pairs use each flank's effective pressure angle. Other pairs use the mean
			// normal pressure angle for drive and set coast angles to 0.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide = AdditionalVirtualParameters.
					AlfaVetAngleVirtualCalc(obj.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide);
				obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide = AdditionalVirtualParameters.
					AlfaVetAngleVirtualCalc(obj.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide);
				obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide = AdditionalVirtualParameters.
					BetaVbAngleVirtualCalc(obj.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide);
				obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide = AdditionalVirtualParameters.
					BetaVbAngleVirtualCalc(obj.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide);
				obj.AdditionalVirtualParam.BetaBAngle.DriveSide = AdditionalVirtualParameters.
					BetaBAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide, obj.BasicVirtualParam.LinearToothAngle);
				obj.AdditionalVirtualParam.BetaBAngle.CoastSide = AdditionalVirtualParameters.
					BetaBAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide, obj.BasicVirtualParam.LinearToothAngle);
			}
			else
			{
				obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide = AdditionalVirtualParameters.
					AlfaVetAngleVirtualCalc(obj.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle);
				obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide = 0;
				obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide = AdditionalVirtualParameters.
					BetaVbAngleVirtualCalc(obj.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle);
				obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide = 0;
				obj.AdditionalVirtualParam.BetaBAngle.DriveSide = AdditionalVirtualParameters.
					BetaBAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.BasicVirtualParam.LinearToothAngle);
				obj.AdditionalVirtualParam.BetaBAngle.CoastSide = 0;
			}

			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual.Pinion = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide);
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual.Wheel = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide);

			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual.Pinion = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual.Wheel = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide);

			obj.AdditionalVirtualParam.GammaAngle.DriveSide	= AdditionalVirtualParameters.GammaAngleCalc(obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaDashAngle);
			obj.AdditionalVirtualParam.GammaAngle.CoastSide	= AdditionalVirtualParameters.GammaAngleCalc(obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaDashAngle);

			// Each flank's path of contact uses that flank's base diameters. For non-hypoid pairs
			// the coast base diameters come from a zero angle.
			obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide	= AdditionalVirtualParameters.GvaLengthOfPathOfContactVirtualCalc(obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, obj.BasicVirtualParam.PitchDiameter, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual, obj.BasicVirtualParam.DvaTipDiameter);
			obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide	= AdditionalVirtualParameters.GvaLengthOfPathOfContactVirtualCalc(obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, obj.BasicVirtualParam.PitchDiameter, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual, obj.BasicVirtualParam.DvaTipDiameter);

			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide	= AdditionalVirtualParameters.
					BveffEffectiveFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel,
					calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam,
					obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide);
				obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide	= AdditionalVirtualParameters.
					BveffEffectiveFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel,
					calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam,
					obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide);

				obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide	= AdditionalVirtualParameters.
					BvFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide);
				obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide	= AdditionalVirtualParameters.
					BvFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide);

				obj.AdditionalVirtualParam.RoTRelativeCurvatureRadius.DriveSide	= AdditionalVirtualParameters.
					RoTRelativeCurvatureRadiusCalc(obj.InputParam.BevelMethodB, BevelSideType.DriveSide, calcData.BevelStandardGeometricalParameters.
					Angles.GeneratedNormalPressureAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.LimitPressureAngle_alfaLim,
					calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, obj.AdditionalVirtualParam.BetaBAngle.DriveSide,
					calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance);
				obj.AdditionalVirtualParam.RoTRelativeCurvatureRadius.CoastSide	= AdditionalVirtualParameters.
					RoTRelativeCurvatureRadiusCalc(obj.InputParam.BevelMethodB, BevelSideType.CoastSide, calcData.BevelStandardGeometricalParameters.
					Angles.GeneratedNormalPressureAngle.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.LimitPressureAngle_alfaLim, calcData.BevelStandardGeometricalParameters.
					SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, obj.AdditionalVirtualParam.BetaBAngle.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle,
					calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance);
			}
			else
			{
				// Non-hypoid face widths depend on the face width alone. The coast-side widths are
				// 0.
				obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide = AdditionalVirtualParameters.BveffEffectiveFaceWidthVirtualNonHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth);
				obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide = 0;

				obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide = AdditionalVirtualParameters.BvFaceWidthVirtualNonHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth);
				obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide = 0;

				// Non-hypoid pairs pass 0 in place of the limit pressure angle.
				obj.AdditionalVirtualParam.RoTRelativeCurvatureRadius.DriveSide = AdditionalVirtualParameters.
					RoTRelativeCurvatureRadiusCalc(obj.InputParam.BevelMethodB, BevelSideType.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
					0, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, obj.AdditionalVirtualParam.BetaBAngle.DriveSide,
					calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance);
				obj.AdditionalVirtualParam.RoTRelativeCurvatureRadius.CoastSide = 0;
			}

			obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide = AdditionalVirtualParameters.RoRelRelativeCurvatureRadiusCalc(obj.AdditionalVirtualParam.BetaBAngle.DriveSide, obj.AdditionalVirtualParam.RoTRelativeCurvatureRadius.DriveSide);
			obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide = AdditionalVirtualParameters.RoRelRelativeCurvatureRadiusCalc(obj.AdditionalVirtualParam.BetaBAngle.CoastSide, obj.AdditionalVirtualParam.RoTRelativeCurvatureRadius.CoastSide);

			obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide		= AdditionalVirtualParameters.PvetTransverseBasePitchClac(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BasicVirtualParam.LinearToothAngle, obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide);
			obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide		= AdditionalVirtualParameters.PvetTransverseBasePitchClac(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BasicVirtualParam.LinearToothAngle, obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide);

			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual	= AdditionalVirtualParameters.ZvnTeethNumberNormalVirtualCalc(obj.BasicVirtualParam.TeethNumber.Pinion, obj.BasicVirtualParam.LinearToothAngle, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.BasicVirtualParam.GearRatio);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual	= AdditionalVirtualParameters.ZvnTeethNumberNormalVirtualCalc(obj.BasicVirtualParam.TeethNumber.Pinion, obj.BasicVirtualParam.LinearToothAngle, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.BasicVirtualParam.GearRatio);

			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion		= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide);
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel			= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion		= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel		= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide);

			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.BasicVirtualParam.DvaTipDiameter.Pinion, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.BasicVirtualParam.DvaTipDiameter.Wheel, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);

			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Pinion, obj.BasicVirtualParam.DvaTipDiameter.Pinion, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(obj.BasicVirtualParam.PitchDiameter.Wheel, obj.BasicVirtualParam.DvaTipDiameter.Wheel, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);

			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
				obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);
				obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
				obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);
			}
			else
			{
				obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
				obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);
			}

			// The transverse, face and total contact ratios of each flank feed the dynamic
			// factors, YEpsilon and the contact-line lengths.
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio	= AdditionalVirtualParameters.EpsilonVAlfaTransverseContactRatioCalc(obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide);
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio		= AdditionalVirtualParameters.EpsilonVBetaFaceContactRatioCalc(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BasicVirtualParam.LinearToothAngle, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide);
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio		= AdditionalVirtualParameters.EpsilonVGammaVirtualContactRatioCalc(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfanProfileContactRatio	= AdditionalVirtualParameters.EpsilonVAlfanProfileContactRatioCalc(obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio);

			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio	= AdditionalVirtualParameters.EpsilonVAlfaTransverseContactRatioCalc(obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio		= AdditionalVirtualParameters.EpsilonVBetaFaceContactRatioCalc(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BasicVirtualParam.LinearToothAngle, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio	= AdditionalVirtualParameters.EpsilonVGammaVirtualContactRatioCalc(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfanProfileContactRatio	= AdditionalVirtualParameters.EpsilonVAlfanProfileContactRatioCalc(obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio);

			// Contact-line distances are computed at tip, middle and root twice, once for surface
			// durability and once for root strength. The two sets feed the contact and bending
			// paths separately.
			obj.ContactLineLength.FDistanceSurface.FTipContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.SurfaceDurability, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.ContactLineLength.FDistanceSurface.FTipContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.SurfaceDurability, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			obj.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.SurfaceDurability, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.SurfaceDurability, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			obj.ContactLineLength.FDistanceSurface.FRootContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.SurfaceDurability, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.ContactLineLength.FDistanceSurface.FRootContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.SurfaceDurability, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			obj.ContactLineLength.FDistanceTooth.FTipContactLineDistance.DriveSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.ToothRootStrength, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.ContactLineLength.FDistanceTooth.FTipContactLineDistance.CoastSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.ToothRootStrength, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			obj.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.ToothRootStrength, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.ToothRootStrength, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			obj.ContactLineLength.FDistanceTooth.FRootContactLineDistance.DriveSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.ToothRootStrength, obj.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			obj.ContactLineLength.FDistanceTooth.FRootContactLineDistance.CoastSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.ToothRootStrength, obj.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			obj.ContactLineLength.FContactLineDistanceMax.DriveSide						= ContactLineLengthParametrs.FContactLineDistanceMaxCalc(obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide);
			obj.ContactLineLength.FContactLineDistanceMax.CoastSide						= ContactLineLengthParametrs.FContactLineDistanceMaxCalc(obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide);

			obj.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceSurface.FTipContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			obj.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceSurface.FTipContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			obj.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			obj.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			obj.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceSurface.FRootContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			obj.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceSurface.FRootContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			obj.ContactLineLength.LbContactLineTooth.LbTipContactLineLength.DriveSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceTooth.FTipContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			obj.ContactLineLength.LbContactLineTooth.LbTipContactLineLength.CoastSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceTooth.FTipContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			obj.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			obj.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			obj.ContactLineLength.LbContactLineTooth.LbRootContactLineLength.DriveSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceTooth.FRootContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.AdditionalVirtualParam.GammaAngle.DriveSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			obj.ContactLineLength.LbContactLineTooth.LbRootContactLineLength.CoastSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(obj.ContactLineLength.FDistanceTooth.FRootContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.AdditionalVirtualParam.GammaAngle.CoastSide, obj.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			// The peak load at each contact line depends on profile crowning and on that line's
			// distance relative to the maximum distance.
			obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.DriveSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(obj.InputParam.Contact.ProfileCrowning, obj.ContactLineLength.FDistanceSurface.FTipContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide);
			obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.CoastSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(obj.InputParam.Contact.ProfileCrowning, obj.ContactLineLength.FDistanceSurface.FTipContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide);

			obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.DriveSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(obj.InputParam.Contact.ProfileCrowning, obj.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide);
			obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.CoastSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(obj.InputParam.Contact.ProfileCrowning, obj.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide);

			obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.DriveSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(obj.InputParam.Contact.ProfileCrowning, obj.ContactLineLength.FDistanceSurface.FRootContactLineDistance.DriveSide, obj.ContactLineLength.FContactLineDistanceMax.DriveSide);
			obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.CoastSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(obj.InputParam.Contact.ProfileCrowning, obj.ContactLineLength.FDistanceSurface.FRootContactLineDistance.CoastSide, obj.ContactLineLength.FContactLineDistanceMax.CoastSide);

			obj.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.DriveSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.DriveSide, obj.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.DriveSide);
			obj.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.CoastSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.CoastSide, obj.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.CoastSide);

			obj.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.DriveSide	= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.DriveSide, obj.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.DriveSide);
			obj.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.CoastSide	= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.CoastSide, obj.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.CoastSide);

			obj.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.DriveSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.DriveSide, obj.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.DriveSide);
			obj.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.CoastSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(obj.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.CoastSide, obj.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.CoastSide);

			// The ratio of the tip, middle and root areas is what ZLS is derived from when it is
			// not entered.
			obj.ContactStress.ZLSFactorParam.VRatio.DriveSide		= ContactStressParametrs.ZLSFactorParameters.VRatioCalc(obj.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.DriveSide, obj.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.DriveSide, obj.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.DriveSide);
			obj.ContactStress.ZLSFactorParam.VRatio.CoastSide		= ContactStressParametrs.ZLSFactorParameters.VRatioCalc(obj.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.CoastSide, obj.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.CoastSide, obj.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.CoastSide);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZLSFactor.UseValue)
			{
				obj.ContactStress.DriveSide.ZLSFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZLSFactor.Value;
			}
			else
			{
				obj.ContactStress.DriveSide.ZLSFactor = ContactStressParametrs.ZLSFactorCalc(obj.ContactStress.ZLSFactorParam.VRatio.DriveSide);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZLSFactor.UseValue)
			{
				obj.ContactStress.CoastSide.ZLSFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZLSFactor.Value;
			}
			else
			{
				obj.ContactStress.CoastSide.ZLSFactor = ContactStressParametrs.ZLSFactorCalc(obj.ContactStress.ZLSFactorParam.VRatio.CoastSide);
			}

			// Load sharing at the critical point is fixed at 1 for both flanks. It is passed into
			// the transverse-factor bounds below.
			obj.ContactStress.DriveSide.EpsilonEILoadSharingRatioAtCriticalPoint	= 1;
			obj.ContactStress.CoastSide.EpsilonEILoadSharingRatioAtCriticalPoint	= 1;
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YLSFactor.UseValue)
			{
				obj.BendingStress.YLSFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YLSFactor.Value;
			}
			else
			{
				// When YLS is not entered it follows ZLS. An entered ZLS therefore also changes
				// the bending result.
				obj.BendingStress.YLSFactor.DriveSide = BendingStressParametrs.YLSFactorCalc(obj.ContactStress.DriveSide.ZLSFactor);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YLSFactor.UseValue)
			{
				obj.BendingStress.YLSFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YLSFactor.Value;
			}
			else
			{
				obj.BendingStress.YLSFactor.CoastSide = BendingStressParametrs.YLSFactorCalc(obj.ContactStress.CoastSide.ZLSFactor);
			}

			// The bending load sharing ratio is fixed at 1 for both flanks.
			obj.BendingStress.EpsilonELoadSharingRatio.DriveSide					= 1;
			obj.BendingStress.EpsilonELoadSharingRatio.CoastSide					= 1;

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KADynamicFactor.UseValue)
			{
				obj.DynamicParam.KADynamicFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KADynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KADynamicFactor = DynamicParametrs.KADynamicFactorCalc();
			}

			// The hypoid offset relative to the mean wheel pitch diameter enters all the Kv and
			// K-alpha calculations below.
			obj.DynamicParam.ARelRelativeHypoidOffset				= DynamicParametrs.ARelRelativeHypoidOffsetCalc(calcData.BevelTypeModelData.HypoidOffset_a, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel);
			// The relative mass of each member uses its density in the per-cubic-millimetre units
			// set above.
			obj.DynamicParam.KvPreliminaryDynamicFactor.RelativeMass.Pinion		= DynamicParametrs.KvBDynamicFactorParam.RelativeMassCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide, obj.InputParam.Material.Density.Pinion);
			obj.DynamicParam.KvPreliminaryDynamicFactor.RelativeMass.Wheel			= DynamicParametrs.KvBDynamicFactorParam.RelativeMassCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide, obj.InputParam.Material.Density.Wheel);
			obj.DynamicParam.KvPreliminaryDynamicFactor.MredMassPerMillimetreFaceWidth	= DynamicParametrs.KvBDynamicFactorParam.MredMassPerMillimetreFaceWidthCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.RelativeMass);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CFCorrectionFactor	= DynamicParametrs.KvBDynamicFactorParam.CFCorrectionFactorCalc(obj.DynamicParam.KADynamicFactor, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CFCorrectionFactor	= DynamicParametrs.KvBDynamicFactorParam.CFCorrectionFactorCalc(obj.DynamicParam.KADynamicFactor, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CgammaMeanValueOfMeshStiffness		= DynamicParametrs.KvBDynamicFactorParam.CgammaMeanValueOfMeshStiffnessCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CFCorrectionFactor);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CgammaMeanValueOfMeshStiffness	= DynamicParametrs.KvBDynamicFactorParam.CgammaMeanValueOfMeshStiffnessCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CFCorrectionFactor);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NEResonanceSpeedPinion	= DynamicParametrs.KvBDynamicFactorParam.NEResonanceSpeedPinionCalc(calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion, obj.DynamicParam.KvPreliminaryDynamicFactor.MredMassPerMillimetreFaceWidth, obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CgammaMeanValueOfMeshStiffness);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NEResonanceSpeedPinion	= DynamicParametrs.KvBDynamicFactorParam.NEResonanceSpeedPinionCalc(calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion, obj.DynamicParam.KvPreliminaryDynamicFactor.MredMassPerMillimetreFaceWidth, obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CgammaMeanValueOfMeshStiffness);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NDimensionlessReferenceSpeed	= DynamicParametrs.KvBDynamicFactorParam.NDimensionlessReferenceSpeedCalc(calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NEResonanceSpeedPinion);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NDimensionlessReferenceSpeed	= DynamicParametrs.KvBDynamicFactorParam.NDimensionlessReferenceSpeedCalc(calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NEResonanceSpeedPinion);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.InfluenceFactorCv	= DynamicParametrs.KvBDynamicFactorParam.InfluenceFactorcalc(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.InfluenceFactorCv	= DynamicParametrs.KvBDynamicFactorParam.InfluenceFactorcalc(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CdashSingleStiffness	= DynamicParametrs.KvBDynamicFactorParam.CdashSingleStiffnessCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CFCorrectionFactor);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CdashSingleStiffness	= DynamicParametrs.KvBDynamicFactorParam.CdashSingleStiffnessCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CFCorrectionFactor);

			// The pitch deviation and the running-in allowance are shared by both flanks and by
			// the K-alpha calculations.
			obj.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation			= DynamicParametrs.KvBDynamicFactorParam.FptSinglePitchDeviationCalc(obj.InputParam.Manufacturing.FptSinglePitchDeviation);
			obj.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance			= DynamicParametrs.KvBDynamicFactorParam.YaRunningInAllowanceCalc(obj.DynamicParam.ForceParam.VmtNominalTangentialSpeed, obj.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.CalcMaterialParam.SigmaHlim);

			obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.KvPreliminaryDynamicFactor	= DynamicParametrs.KvBDynamicFactorParam.KvPreliminaryDynamicFactorCalc(obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NDimensionlessReferenceSpeed, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, obj.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, obj.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance, obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CdashSingleStiffness, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.InfluenceFactorCv);
			obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.KvPreliminaryDynamicFactor	= DynamicParametrs.KvBDynamicFactorParam.KvPreliminaryDynamicFactorCalc(obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NDimensionlessReferenceSpeed, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, obj.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, obj.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance, obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CdashSingleStiffness, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.InfluenceFactorCv);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorDrive.UseValue)
			{
				obj.DynamicParam.KvDynamicFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorDrive.Value;
			}
			else
			{
				obj.DynamicParam.KvDynamicFactor.DriveSide = DynamicParametrs.KvDynamicFactorCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.KvPreliminaryDynamicFactor, obj.DynamicParam.ARelRelativeHypoidOffset);
			}
			
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorCoast.UseValue)
				{
					obj.DynamicParam.KvDynamicFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorCoast.Value;
				}
				else
				{
					obj.DynamicParam.KvDynamicFactor.CoastSide = DynamicParametrs.KvDynamicFactorCalc(obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.KvPreliminaryDynamicFactor, obj.DynamicParam.ARelRelativeHypoidOffset);
				}
			}
			else
			{
				// For non-hypoid pairs the coast flank takes the drive-side dynamic factor
				// unchanged, including any value the user entered for the drive side.
				obj.DynamicParam.KvDynamicFactor.CoastSide = obj.DynamicParam.KvDynamicFactor.DriveSide;
			}
			
			// KH-beta depends only on the contact pattern and the mounting conditions unless it is
			// entered. KF-beta below is built from it.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.KHBetaDynamicFactor.UseValue)
			{
				obj.DynamicParam.KHBetaDynamicFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.KHBetaDynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KHBetaDynamicFactor = DynamicParametrs.KHBetaDynamicFactorCalc(obj.InputParam.Contact.ContactPattern, obj.InputParam.Contact.MountingConditions);
			}

			// The cutter radius and blade-group count stay 0 when the standard matches none of the
			// branches below.
			double cutterRadius	= 0;
			double numberOfBladeGroups = 0;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509)
			{
				cutterRadius = calcData.BevelStandardGeometricalParameters.ToolIso.CutterRadius;

				// Only face hobbing uses the tool's blade-group count. Any other ISO process
				// counts as one group.
				if (calcData.BevelTypeModelData.CuttingProcessesType == BevelCuttingProcessesType.FaceHobbing)
				{
					numberOfBladeGroups	= calcData.BevelStandardGeometricalParameters.ToolIso.NumberOfBladeGroups;
				}
				else
				{
					numberOfBladeGroups	= 1;
				}
			}
			else if (calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
			{
				// GOST and DIN store a cutter head diameter, so it is halved to get the radius.
				cutterRadius = calcData.BevelStandardGeometricalParameters.ToolGost.GostCutterHeadDiameter / 2;
				numberOfBladeGroups	= 1;
			}
			else if (calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971)
			{
				cutterRadius = calcData.BevelStandardGeometricalParameters.ToolDin.CutterHeadDiameter / 2;
				numberOfBladeGroups	= 1;
			}
			
			obj.DynamicParam.KFBetaDynamicFactorParameters.V0Param			= DynamicParametrs.KFBetaDynamicFactorParam.V0ParamCalc(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, numberOfBladeGroups, cutterRadius);
			obj.DynamicParam.KFBetaDynamicFactorParameters.Nu1Param			= DynamicParametrs.KFBetaDynamicFactorParam.Nu1ParamCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel,
				calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
				calcData.BevelStandardGeometricalParameters.TeethNumber.Wheel, numberOfBladeGroups, cutterRadius, obj.DynamicParam.KFBetaDynamicFactorParameters.V0Param);
			obj.DynamicParam.KFBetaDynamicFactorParameters.RomBetaLengthwiseToothMeanRadiusOfCurvature	= DynamicParametrs.KFBetaDynamicFactorParam.RomBetaCalc(calcData.BevelTypeModelData.StadardType,
				calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
				calcData.BevelStandardGeometricalParameters.ToolIso.CuttingProcessesType, cutterRadius, obj.DynamicParam.KFBetaDynamicFactorParameters.V0Param, obj.DynamicParam.KFBetaDynamicFactorParameters.Nu1Param);

			obj.DynamicParam.KFBetaDynamicFactorParameters.KF0Coeff			= DynamicParametrs.KFBetaDynamicFactorParam.KF0CoeffCalc(calcData.BevelTypeModelData.StadardType, calcData.BevelTypeModelData.FormType, calcData.BevelTypeModelData.FormTypeGost,
				calcData.BevelTypeModelData.FormTypeDin, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
				obj.DynamicParam.KFBetaDynamicFactorParameters.RomBetaLengthwiseToothMeanRadiusOfCurvature, cutterRadius);
			// An entered KF-beta replaces the value derived from KH-beta and KF0.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.KFBetaDynamicFactor.UseValue)
			{
				obj.DynamicParam.KFBetaDynamicFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.KFBetaDynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KFBetaDynamicFactor = DynamicParametrs.KFBetaDynamicFactorCalc(obj.DynamicParam.KHBetaDynamicFactor, obj.DynamicParam.KFBetaDynamicFactorParameters.KF0Coeff);
			}
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.DriveSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.FmtHDeterminantTangentialForceCalc(obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.DriveSide, obj.DynamicParam.KHBetaDynamicFactor, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual);
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.CoastSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.FmtHDeterminantTangentialForceCalc(obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.CoastSide, obj.DynamicParam.KHBetaDynamicFactor, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual);

			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide = DynamicParametrs.KHFAlfaDynamicFactorParam.KHAlfaPreliminaryDynamicFactorCalc(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, obj.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.DriveSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, obj.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CgammaMeanValueOfMeshStiffness, obj.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, obj.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance);
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide = DynamicParametrs.KHFAlfaDynamicFactorParam.KHAlfaPreliminaryDynamicFactorCalc(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, obj.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.CoastSide, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, obj.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CgammaMeanValueOfMeshStiffness, obj.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, obj.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance);
			
			// The bending transverse factor starts from the same unbounded value as the contact
			// one. The two differ only through the bounds applied next, which use ZLS for contact
			// and YLS for bending.
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide	= obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide;
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide	= obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide;
			
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.DriveSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KHAlfaBoudary(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide, obj.InputParam.BevelMethodB, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.ContactStress.DriveSide.ZLSFactor, obj.ContactStress.DriveSide.EpsilonEILoadSharingRatioAtCriticalPoint);
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.CoastSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KHAlfaBoudary(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide, obj.InputParam.BevelMethodB, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.ContactStress.CoastSide.ZLSFactor, obj.ContactStress.CoastSide.EpsilonEILoadSharingRatioAtCriticalPoint);
			
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.DriveSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KFAlfaBoudary(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide, obj.InputParam.BevelMethodB, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.BendingStress.YLSFactor.DriveSide, obj.BendingStress.EpsilonELoadSharingRatio.DriveSide);
			obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.CoastSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KFAlfaBoudary(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide, obj.InputParam.BevelMethodB, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.BendingStress.YLSFactor.CoastSide, obj.BendingStress.EpsilonELoadSharingRatio.CoastSide);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.KHAlfaDynamicFactor.UseValue)
			{
				obj.DynamicParam.KHAlfaDynamicFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.KHAlfaDynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KHAlfaDynamicFactor.DriveSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.DriveSide, obj.DynamicParam.ARelRelativeHypoidOffset);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.KHAlfaDynamicFactor.UseValue)
			{
				obj.DynamicParam.KHAlfaDynamicFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.KHAlfaDynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KHAlfaDynamicFactor.CoastSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.CoastSide, obj.DynamicParam.ARelRelativeHypoidOffset);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.KFAlfaDynamicFactor.UseValue)
			{
				obj.DynamicParam.KFAlfaDynamicFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.KFAlfaDynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KFAlfaDynamicFactor.DriveSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.DriveSide, obj.DynamicParam.ARelRelativeHypoidOffset);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.KFAlfaDynamicFactor.UseValue)
			{
				obj.DynamicParam.KFAlfaDynamicFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.KFAlfaDynamicFactor.Value;
			}
			else
			{
				obj.DynamicParam.KFAlfaDynamicFactor.CoastSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(obj.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.CoastSide, obj.DynamicParam.ARelRelativeHypoidOffset);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZMBFactor.UseValue)
			{
				obj.ContactStress.DriveSide.ZMBFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZMBFactor.Value;
			}
			else
			{
				obj.ContactStress.DriveSide.ZMBFactor = ContactStressParametrs.ZMBFactorCalc(obj.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, obj.BasicVirtualParam.DvaTipDiameter,
					obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual, obj.BasicVirtualParam.TeethNumber, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio,
					obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZMBFactor.UseValue)
			{
				obj.ContactStress.CoastSide.ZMBFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZMBFactor.Value;
			}
			else
			{
				obj.ContactStress.CoastSide.ZMBFactor = ContactStressParametrs.ZMBFactorCalc(obj.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, obj.BasicVirtualParam.DvaTipDiameter,
					obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual, obj.BasicVirtualParam.TeethNumber, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio,
					obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZKFactor.UseValue)
			{
				obj.ContactStress.ZKFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZKFactor.Value;
			}
			else
			{
				obj.ContactStress.ZKFactor = ContactStressParametrs.ZKFactorCalc();
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Pinion.UseValue)
			{
				obj.ContactStress.ZXFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Pinion.Value;
			}
			else
			{
				obj.ContactStress.ZXFactor.Pinion = ContactStressParametrs.ZXFactorCalc().Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Gear.UseValue)
			{
				obj.ContactStress.ZXFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Gear.Value;
			}
			else
			{
				obj.ContactStress.ZXFactor.Wheel = ContactStressParametrs.ZXFactorCalc().Wheel;
			}

			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZHypFactor.UseValue)
				{
					obj.ContactStress.DriveSide.ZHypFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZHypFactor.Value;
				}
				else
				{
					obj.ContactStress.DriveSide.ZHypFactor = ContactStressParametrs.ZHypFactorHypoidCalc
						(calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual,
						obj.AdditionalVirtualParam.BetaBAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZHypFactor.UseValue)
				{
					obj.ContactStress.CoastSide.ZHypFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZHypFactor.Value;
				}
				else
				{
					obj.ContactStress.CoastSide.ZHypFactor = ContactStressParametrs.ZHypFactorHypoidCalc
						(calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual,
						obj.AdditionalVirtualParam.BetaBAngle.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide);
				}
			}
			else
			{
				// For non-hypoid pairs only the drive-side ZHyp is set. The coast value keeps its
				// default.
				obj.ContactStress.DriveSide.ZHypFactor = ContactStressParametrs.ZHypFactorNonHypoidCalc();
			}

			var poissonRatioIso = new ContactStressDataObj();

			var factorZEParameres = IsoContactStressCalculation.ElasticModulusByTableCalc(obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.MaterialsAbbreviationWheel);
			var elasticModulusIso = factorZEParameres.ElasticModulus;
			// Starts from the table modulus. A material-base choice replaces both E and ν with the
			// stored material values. A table choice fixes ν at 0.3 and keeps the table E. Any
			// other type leaves the table values as they are.
			switch (obj.InputParam.Material.MaterialsDeterminationTypePinion)
			{
				case IsoMaterialsDeterminationType.ByMaterialBase:
					poissonRatioIso.Pinion		= obj.InputParam.Material.PoissonRatio.Pinion;
					elasticModulusIso.Pinion	= obj.InputParam.Material.YoungModulus.Pinion;
					break;
				case IsoMaterialsDeterminationType.ByStandardTable:
					poissonRatioIso.Pinion		= 0.3;
					break;
				default:
					break;
			}
			switch (obj.InputParam.Material.MaterialsDeterminationTypeWheel)
			{
				case IsoMaterialsDeterminationType.ByMaterialBase:
					poissonRatioIso.Gear		= obj.InputParam.Material.PoissonRatio.Wheel;
					elasticModulusIso.Gear		= obj.InputParam.Material.YoungModulus.Wheel;
					break;
				case IsoMaterialsDeterminationType.ByStandardTable:
					poissonRatioIso.Gear		= 0.3;
					break;
				default:
					break;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Pinion.UseValue)
			{
				obj.ContactStress.ElasticityModulus.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Pinion.Value;
			}
			else
			{
				obj.ContactStress.ElasticityModulus.Pinion = elasticModulusIso.Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Pinion.UseValue)
			{
				obj.ContactStress.PoissonRatio.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Pinion.Value;
			}
			else
			{
				obj.ContactStress.PoissonRatio.Pinion = poissonRatioIso.Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Gear.UseValue)
			{
				obj.ContactStress.ElasticityModulus.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Gear.Value;
			}
			else
			{
				obj.ContactStress.ElasticityModulus.Wheel = elasticModulusIso.Gear;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Gear.UseValue)
			{
				obj.ContactStress.PoissonRatio.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Gear.Value;
			}
			else
			{
				obj.ContactStress.PoissonRatio.Wheel = poissonRatioIso.Gear;
			}

			// The table ZE applies only when neither E nor ν is overridden and both members come
			// from the standard table. In every other case ZE is computed from the chosen elastic
			// moduli and Poisson ratios.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZEFactor.UseValue)
			{
				obj.ContactStress.ZEFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZEFactor.Value;
			}
			else if (!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Pinion.UseValue &&
				!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Pinion.UseValue &&
				!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Gear.UseValue &&
				!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Gear.UseValue &&
				obj.InputParam.Material.MaterialsDeterminationTypePinion == IsoMaterialsDeterminationType.ByStandardTable &&
				obj.InputParam.Material.MaterialsDeterminationTypeWheel == IsoMaterialsDeterminationType.ByStandardTable)
			{
				obj.ContactStress.ZEFactor = factorZEParameres.FactorZE;
			}
			else
			{
				obj.ContactStress.ZEFactor = ContactStressParametrs.ZEFactorCalc(obj.ContactStress.ElasticityModulus, obj.ContactStress.PoissonRatio);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Pinion.UseValue)
			{
				obj.ContactStress.ZLFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Pinion.Value;
			}
			else
			{
				obj.ContactStress.ZLFactor.Pinion = ContactStressParametrs.ZLFactorCalc(obj.InputParam.Contact.V40NominalViscosity, obj.CalcMaterialParam.SigmaHlim.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Gear.UseValue)
			{
				obj.ContactStress.ZLFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Gear.Value;
			}
			else
			{
				obj.ContactStress.ZLFactor.Wheel = ContactStressParametrs.ZLFactorCalc(obj.InputParam.Contact.V40NominalViscosity, obj.CalcMaterialParam.SigmaHlim.Wheel);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Pinion.UseValue)
			{
				obj.ContactStress.ZVFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Pinion.Value;
			}
			else
			{
				obj.ContactStress.ZVFactor.Pinion = ContactStressParametrs.ZVFactorCalc(obj.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Wheel, obj.CalcMaterialParam.SigmaHlim.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Gear.UseValue)
			{
				obj.ContactStress.ZVFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Gear.Value;
			}
			else
			{
				obj.ContactStress.ZVFactor.Wheel = ContactStressParametrs.ZVFactorCalc(obj.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Wheel, obj.CalcMaterialParam.SigmaHlim.Wheel);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Pinion.UseValue)
			{
				obj.ContactStress.DriveSide.ZRFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Pinion.Value;
			}
			else
			{
				obj.ContactStress.DriveSide.ZRFactor.Pinion = ContactStressParametrs.ZRFactorCalc(obj.InputParam.Manufacturing.Roughness, obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide, obj.CalcMaterialParam.SigmaHlim.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Gear.UseValue)
			{
				obj.ContactStress.DriveSide.ZRFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Gear.Value;
			}
			else
			{
				obj.ContactStress.DriveSide.ZRFactor.Wheel = ContactStressParametrs.ZRFactorCalc(obj.InputParam.Manufacturing.Roughness, obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide, obj.CalcMaterialParam.SigmaHlim.Wheel);
			}

			// The coast-side roughness factors are computed only for hypoid pairs. Otherwise they
			// keep their defaults.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Pinion.UseValue)
				{
					obj.ContactStress.CoastSide.ZRFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Pinion.Value;
				}
				else
				{
					obj.ContactStress.CoastSide.ZRFactor.Pinion = ContactStressParametrs.ZRFactorCalc(obj.InputParam.Manufacturing.Roughness, obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide, obj.CalcMaterialParam.SigmaHlim.Pinion);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Gear.UseValue)
				{
					obj.ContactStress.CoastSide.ZRFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Gear.Value;
				}
				else
				{
					obj.ContactStress.CoastSide.ZRFactor.Wheel = ContactStressParametrs.ZRFactorCalc(obj.InputParam.Manufacturing.Roughness, obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide, obj.CalcMaterialParam.SigmaHlim.Wheel);
				}
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Pinion.UseValue)
			{
				obj.ContactStress.ZWFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Pinion.Value;
			}
			else
			{
				obj.ContactStress.ZWFactor.Pinion = ContactStressParametrs.ZWFactorCalc(obj.CalcMaterialParam.HBContactHardness).Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Gear.UseValue)
			{
				obj.ContactStress.ZWFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Gear.Value;
			}
			else
			{
				obj.ContactStress.ZWFactor.Wheel = ContactStressParametrs.ZWFactorCalc(obj.CalcMaterialParam.HBContactHardness).Wheel;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Pinion.UseValue)
			{
				obj.ContactStress.ZNTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Pinion.Value;
			}
			else
			{
				obj.ContactStress.ZNTFactor.Pinion = ContactStressParametrs.ZNTFactorCalc(false,
					obj.InputParam.Contact.IsoPitsPermissiblePinion, obj.InputParam.Material.MaterialsAbbreviationPinion, RnPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Gear.UseValue)
			{
				obj.ContactStress.ZNTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Gear.Value;
			}
			else
			{
				obj.ContactStress.ZNTFactor.Wheel = ContactStressParametrs.ZNTFactorCalc(false,
					obj.InputParam.Contact.IsoPitsPermissibleWheel, obj.InputParam.Material.MaterialsAbbreviationWheel, RnWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel);
			}

			// The static life factor is always computed with the flag set to true and cannot be
			// overridden. It sits beside the user-adjustable fatigue factor.
			obj.ContactStress.ZNTFactorStatic.Pinion = ContactStressParametrs.ZNTFactorCalc(true,
				obj.InputParam.Contact.IsoPitsPermissiblePinion, obj.InputParam.Material.MaterialsAbbreviationPinion, RnPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion);
			obj.ContactStress.ZNTFactorStatic.Wheel = ContactStressParametrs.ZNTFactorCalc(true,
				obj.InputParam.Contact.IsoPitsPermissibleWheel, obj.InputParam.Material.MaterialsAbbreviationWheel, RnWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel);

			// The thickness coefficient is chosen by standard. For any other standard it keeps the
			// pair's default values.
			var sumQuantile = new BevelDoublePair();
			
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509)
			{
				sumQuantile.Pinion	= calcData.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso.Pinion;
				sumQuantile.Wheel	= calcData.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso.Wheel;
			}
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73)
			{
				sumQuantile.Pinion	= calcData.BevelStandardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Pinion;
				sumQuantile.Wheel	= calcData.BevelStandardGeometricalParameters.SpecialGeneralParamGost.ThicknessCorrectiontCoef.Wheel;
			}
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971)
			{
				sumQuantile.Pinion	= calcData.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Pinion;
				sumQuantile.Wheel	= calcData.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin.Wheel;
			}

			// The form-factor chain runs E, G, H, then the angle, chord, fillet radius and moment
			// arm. Each step needs the ones before it.
			obj.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
				(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
				(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide,
				obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide,
				obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel);

			// The root chord is taken from the drive side here. For hypoid pairs it is overwritten
			// with the coast-side value further down. So the drive-side form and stress-correction
			// factors must be computed before that overwrite happens.
			obj.BendingStress.SFnToothRootChord.Pinion	= BendingStressParametrs.SFnToothRootChordCalc(false, obj.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion, 0);
			obj.BendingStress.SFnToothRootChord.Wheel	= BendingStressParametrs.SFnToothRootChordCalc(false, obj.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel, 0);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
				(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
				(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
				(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Pinion,
				calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, sumQuantile.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
				(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Wheel,
				calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, sumQuantile.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
				(obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
				(obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Wheel);

			obj.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Pinion);
			obj.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel,
				obj.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Wheel);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Pinion.UseValue)
			{
				obj.BendingStress.DriveSideFactors.YFAFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.DriveSideFactors.YFAFactor.Pinion = BendingStressParametrs.BySideParameters.YFAFactorCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BendingStress.SFnToothRootChord.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Gear.UseValue)
			{
				obj.BendingStress.DriveSideFactors.YFAFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.DriveSideFactors.YFAFactor.Wheel = BendingStressParametrs.BySideParameters.YFAFactorCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BendingStress.SFnToothRootChord.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Wheel);
			}

			obj.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
				(obj.BendingStress.SFnToothRootChord.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion);
			obj.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
				(obj.BendingStress.SFnToothRootChord.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel);

			obj.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
				(obj.BendingStress.SFnToothRootChord.Pinion, obj.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Pinion);
			obj.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
				(obj.BendingStress.SFnToothRootChord.Wheel, obj.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Wheel);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Pinion.UseValue)
			{
				obj.BendingStress.DriveSideFactors.YSaFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.DriveSideFactors.YSaFactor.Pinion = BendingStressParametrs.BySideParameters.YSaFactorCalc
					(obj.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Pinion, obj.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Gear.UseValue)
			{
				obj.BendingStress.DriveSideFactors.YSaFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.DriveSideFactors.YSaFactor.Wheel = BendingStressParametrs.BySideParameters.YSaFactorCalc
					(obj.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Wheel, obj.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Wheel);
			}

			// The whole coast-side bending factor chain exists only for ISO hypoid pairs.
			// Otherwise the coast-side factors stay at their defaults.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				obj.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide,
					obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide,
					obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel);

				// This replaces the drive-side chord stored above. The coast-side form and
				// stress-correction factors below read this value, and after this point the field
				// holds the coast-side chord.
				obj.BendingStress.SFnToothRootChord.Pinion	= BendingStressParametrs.SFnToothRootChordCalc(false, obj.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion, 0);
				obj.BendingStress.SFnToothRootChord.Wheel	= BendingStressParametrs.SFnToothRootChordCalc(false, obj.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel, 0);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Pinion,
					calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, sumQuantile.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Wheel,
					calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, sumQuantile.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
					(obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
					(obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Wheel);

				obj.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Pinion);
				obj.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel,
					obj.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Wheel);
				
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Pinion.UseValue)
				{
					obj.BendingStress.CoastSideFactors.YFAFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Pinion.Value;
				}
				else
				{
					obj.BendingStress.CoastSideFactors.YFAFactor.Pinion = BendingStressParametrs.BySideParameters.YFAFactorCalc
						(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BendingStress.SFnToothRootChord.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Pinion);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Gear.UseValue)
				{
					obj.BendingStress.CoastSideFactors.YFAFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Gear.Value;
				}
				else
				{
					obj.BendingStress.CoastSideFactors.YFAFactor.Wheel = BendingStressParametrs.BySideParameters.YFAFactorCalc
						(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, obj.BendingStress.SFnToothRootChord.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, obj.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Wheel);
				}

				obj.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
					(obj.BendingStress.SFnToothRootChord.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion);
				obj.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
					(obj.BendingStress.SFnToothRootChord.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel);

				obj.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
					(obj.BendingStress.SFnToothRootChord.Pinion, obj.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Pinion);
				obj.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
					(obj.BendingStress.SFnToothRootChord.Wheel, obj.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Wheel);
				
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Pinion.UseValue)
				{
					obj.BendingStress.CoastSideFactors.YSaFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Pinion.Value;
				}
				else
				{
					obj.BendingStress.CoastSideFactors.YSaFactor.Pinion = BendingStressParametrs.BySideParameters.YSaFactorCalc
						(obj.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Pinion, obj.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Pinion);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Gear.UseValue)
				{
					obj.BendingStress.CoastSideFactors.YSaFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Gear.Value;
				}
				else
				{
					obj.BendingStress.CoastSideFactors.YSaFactor.Wheel = BendingStressParametrs.BySideParameters.YSaFactorCalc
						(obj.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Wheel, obj.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Wheel);
				}
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YEpsilonFactor.UseValue)
			{
				obj.BendingStress.YEpsilonFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YEpsilonFactor.Value;
			}
			else
			{
				obj.BendingStress.YEpsilonFactor.DriveSide = BendingStressParametrs.YEpsilonFactorCalc
					(obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YEpsilonFactor.UseValue)
			{
				obj.BendingStress.YEpsilonFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YEpsilonFactor.Value;
			}
			else
			{
				obj.BendingStress.YEpsilonFactor.CoastSide = BendingStressParametrs.YEpsilonFactorCalc
					(obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, obj.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Pinion.UseValue)
			{
				obj.BendingStress.YSTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.YSTFactor.Pinion = BendingStressParametrs.YSTFactorCalc().Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Gear.UseValue)
			{
				obj.BendingStress.YSTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.YSTFactor.Wheel = BendingStressParametrs.YSTFactorCalc().Wheel;
			}

			obj.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide		= BendingStressParametrs.YBSFactorParameters.BaDevelopedLengthCalc(obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, obj.BasicVirtualParam.LinearToothAngle);
			obj.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide		= BendingStressParametrs.YBSFactorParameters.BaDevelopedLengthCalc(obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, obj.BasicVirtualParam.LinearToothAngle);

			obj.BendingStress.YBSFactorParam.HAverageToothDepth					= BendingStressParametrs.YBSFactorParameters.HAverageToothDepthCalc(calcData.BevelStandardGeometricalParameters.Depth.MeanWholeDepth);

			obj.BendingStress.YBSFactorParam.ABSParam.DriveSide		= BendingStressParametrs.YBSFactorParameters.ABSParamCalc(obj.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide, obj.BendingStress.YBSFactorParam.HAverageToothDepth);
			obj.BendingStress.YBSFactorParam.BBSParam.DriveSide		= BendingStressParametrs.YBSFactorParameters.BBSParamCalc(obj.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide, obj.BendingStress.YBSFactorParam.HAverageToothDepth);
			obj.BendingStress.YBSFactorParam.CBSParam.DriveSide		= BendingStressParametrs.YBSFactorParameters.CBSParamCalc(obj.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide, obj.BendingStress.YBSFactorParam.HAverageToothDepth);

			obj.BendingStress.YBSFactorParam.ABSParam.CoastSide		= BendingStressParametrs.YBSFactorParameters.ABSParamCalc(obj.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide, obj.BendingStress.YBSFactorParam.HAverageToothDepth);
			obj.BendingStress.YBSFactorParam.BBSParam.CoastSide		= BendingStressParametrs.YBSFactorParameters.BBSParamCalc(obj.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide, obj.BendingStress.YBSFactorParam.HAverageToothDepth);
			obj.BendingStress.YBSFactorParam.CBSParam.CoastSide		= BendingStressParametrs.YBSFactorParameters.CBSParamCalc(obj.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide, obj.BendingStress.YBSFactorParam.HAverageToothDepth);

			obj.BendingStress.YBSFactorParam.LbbContactLine.DriveSide		= BendingStressParametrs.YBSFactorParameters.LbbContactLineCalc(obj.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.DriveSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, obj.BasicVirtualParam.LinearToothAngle);
			obj.BendingStress.YBSFactorParam.LbbContactLine.CoastSide		= BendingStressParametrs.YBSFactorParameters.LbbContactLineCalc(obj.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.CoastSide, obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, obj.BasicVirtualParam.LinearToothAngle);

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YBSFactor.UseValue)
			{
				obj.BendingStress.YBSFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YBSFactor.Value;
			}
			else
			{
				obj.BendingStress.YBSFactor.DriveSide = BendingStressParametrs.YBSFactorCalc(obj.BendingStress.YBSFactorParam.LbbContactLine.DriveSide,
					obj.BendingStress.YBSFactorParam.ABSParam.DriveSide, obj.BendingStress.YBSFactorParam.BBSParam.DriveSide, obj.BendingStress.YBSFactorParam.CBSParam.DriveSide, obj.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YBSFactor.UseValue)
			{
				obj.BendingStress.YBSFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YBSFactor.Value;
			}
			else
			{
				obj.BendingStress.YBSFactor.CoastSide = BendingStressParametrs.YBSFactorCalc(obj.BendingStress.YBSFactorParam.LbbContactLine.CoastSide,
					obj.BendingStress.YBSFactorParam.ABSParam.CoastSide, obj.BendingStress.YBSFactorParam.BBSParam.CoastSide, obj.BendingStress.YBSFactorParam.CBSParam.CoastSide, obj.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Pinion.UseValue)
			{
				obj.BendingStress.YRRelTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.YRRelTFactor.Pinion = BendingStressParametrs.YRRelTFactorCalc(obj.InputParam.BevelMethodB, obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Manufacturing.RoughnessTransition.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Gear.UseValue)
			{
				obj.BendingStress.YRRelTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.YRRelTFactor.Wheel = BendingStressParametrs.YRRelTFactorCalc(obj.InputParam.BevelMethodB, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Manufacturing.RoughnessTransition.Wheel);
			}

			// The drive-side root radii of both members are passed as one pair. Only the member
			// matching the target field is kept from the returned pair.
			var filletRadius = new BevelDoublePair();
			filletRadius.Pinion	= obj.InputParam.Manufacturing.FilletRadiusPinion.DriveSide;
			filletRadius.Wheel	= obj.InputParam.Manufacturing.FilletRadiusWheel.DriveSide;
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Pinion.UseValue)
			{
				obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(obj.InputParam.BevelMethodB,
					obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.YieldStress,
					calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadius, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
					calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, obj.BasicVirtualParam.LinearToothAngle,
					obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Gear.UseValue)
			{
				obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(obj.InputParam.BevelMethodB,
					obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.YieldStress,
					calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadius, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
					calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, obj.BasicVirtualParam.LinearToothAngle,
					obj.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Wheel;
			}
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				// The coast-side root radii are gathered into a separate pair, so that the
				// drive-side pair above stays unchanged.
				var filletRadiusCoast = new BevelDoublePair();
				filletRadiusCoast.Pinion	= obj.InputParam.Manufacturing.FilletRadiusPinion.CoastSide;
				filletRadiusCoast.Wheel		= obj.InputParam.Manufacturing.FilletRadiusWheel.CoastSide;
				
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Pinion.UseValue)
				{
					obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Pinion.Value;
				}
				else
				{
					obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(obj.InputParam.BevelMethodB,
						obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.YieldStress,
						calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadiusCoast, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
						calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, obj.BasicVirtualParam.LinearToothAngle,
						obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Pinion;	
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Gear.UseValue)
				{
					obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Gear.Value;
				}
				else
				{
					obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(obj.InputParam.BevelMethodB,
						obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.YieldStress,
						calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadiusCoast, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
						calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, obj.BasicVirtualParam.LinearToothAngle,
						obj.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Wheel;
				}
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Pinion.UseValue)
			{
				obj.BendingStress.YXFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.YXFactor.Pinion = BendingStressParametrs.YXFactorCalc(obj.InputParam.Material.MaterialsAbbreviationPinion, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Gear.UseValue)
			{
				obj.BendingStress.YXFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.YXFactor.Wheel = BendingStressParametrs.YXFactorCalc(obj.InputParam.Material.MaterialsAbbreviationWheel, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule);
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Pinion.UseValue)
			{
				obj.BendingStress.YNTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Pinion.Value;
			}
			else
			{
				obj.BendingStress.YNTFactor.Pinion = BendingStressParametrs.YNTFactorCalc(false, obj.InputParam.Material.MaterialsAbbreviationPinion,
					RnPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Gear.UseValue)
			{
				obj.BendingStress.YNTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Gear.Value;
			}
			else
			{
				obj.BendingStress.YNTFactor.Wheel = BendingStressParametrs.YNTFactorCalc(false, obj.InputParam.Material.MaterialsAbbreviationWheel,
					RnWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel);
			}

			// The static bending life factor is likewise always computed and cannot be overridden.
			obj.BendingStress.YNTFactorStatic.Pinion = BendingStressParametrs.YNTFactorCalc(true, obj.InputParam.Material.MaterialsAbbreviationPinion,
				RnPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion);
			obj.BendingStress.YNTFactorStatic.Wheel	 = BendingStressParametrs.YNTFactorCalc(true, obj.InputParam.Material.MaterialsAbbreviationWheel,
				RnWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel);

			obj.Stresses.DriveSide.SigmaH0ContactStress.Pinion	= CalculationStresses.SigmaH0ContactStressCalc(obj.InputParam.BevelMethodB, obj.DynamicParam.ForceParam.FnNominalNormalForceVirtual.DriveSide, obj.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.DriveSide, obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide,
				obj.ContactStress.DriveSide.ZMBFactor, obj.ContactStress.DriveSide.ZLSFactor, obj.ContactStress.ZEFactor, obj.ContactStress.ZKFactor);
			// Pinion and wheel carry the same contact stress, because they share one contact. Only
			// the permissible stresses differ per member.
			obj.Stresses.DriveSide.SigmaH0ContactStress.Wheel	= obj.Stresses.DriveSide.SigmaH0ContactStress.Pinion;
			obj.Stresses.DriveSide.SigmaHContactStress.Pinion	= CalculationStresses.SigmaHContactStressCalc(obj.InputParam.BevelMethodB, obj.Stresses.DriveSide.SigmaH0ContactStress.Pinion,
				obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.DriveSide, obj.DynamicParam.KHBetaDynamicFactor, obj.DynamicParam.KHAlfaDynamicFactor.DriveSide);
			// The loaded contact stress is copied to the wheel for the same reason.
			obj.Stresses.DriveSide.SigmaHContactStress.Wheel	= obj.Stresses.DriveSide.SigmaHContactStress.Pinion;
			obj.Stresses.DriveSide.SigmaHPPermissibleContactStress.Pinion	= CalculationStresses.SigmaHPPermissibleContactStressCalc(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Pinion,
				obj.ContactStress.ZNTFactor.Pinion, obj.ContactStress.ZXFactor.Pinion, obj.ContactStress.ZLFactor.Pinion, obj.ContactStress.ZVFactor.Pinion, obj.ContactStress.DriveSide.ZRFactor.Pinion,
				obj.ContactStress.ZWFactor.Pinion, obj.ContactStress.DriveSide.ZHypFactor);
			obj.Stresses.DriveSide.SigmaHPPermissibleContactStress.Wheel	= CalculationStresses.SigmaHPPermissibleContactStressCalc(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Wheel,
				obj.ContactStress.ZNTFactor.Wheel, obj.ContactStress.ZXFactor.Wheel, obj.ContactStress.ZLFactor.Wheel, obj.ContactStress.ZVFactor.Wheel, obj.ContactStress.DriveSide.ZRFactor.Wheel,
				obj.ContactStress.ZWFactor.Wheel, obj.ContactStress.DriveSide.ZHypFactor);
			obj.Stresses.DriveSide.SHSafetyFactorContactStress.Pinion	= CalculationStresses.SHSafetyFactorContactStressCalc(obj.InputParam.BevelMethodB, obj.Stresses.DriveSide.SigmaHContactStress.Pinion, obj.Stresses.DriveSide.SigmaHPPermissibleContactStress.Pinion);
			obj.Stresses.DriveSide.SHSafetyFactorContactStress.Wheel	= CalculationStresses.SHSafetyFactorContactStressCalc(obj.InputParam.BevelMethodB, obj.Stresses.DriveSide.SigmaHContactStress.Wheel, obj.Stresses.DriveSide.SigmaHPPermissibleContactStress.Wheel);
			
			obj.Stresses.DriveSide.SigmaF0BendingStress.Pinion	= CalculationStresses.SigmaF0BendingStressCalc(obj.InputParam.BevelMethodB, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
				obj.BendingStress.DriveSideFactors.YFAFactor.Pinion, obj.BendingStress.DriveSideFactors.YSaFactor.Pinion, obj.BendingStress.YEpsilonFactor.DriveSide, obj.BendingStress.YBSFactor.DriveSide, obj.BendingStress.YLSFactor.DriveSide);
			obj.Stresses.DriveSide.SigmaF0BendingStress.Wheel	= CalculationStresses.SigmaF0BendingStressCalc(obj.InputParam.BevelMethodB, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
				obj.BendingStress.DriveSideFactors.YFAFactor.Wheel, obj.BendingStress.DriveSideFactors.YSaFactor.Wheel, obj.BendingStress.YEpsilonFactor.DriveSide, obj.BendingStress.YBSFactor.DriveSide, obj.BendingStress.YLSFactor.DriveSide);
			obj.Stresses.DriveSide.SigmaFBendingStress.Pinion	= CalculationStresses.SigmaFBendingStressCalc(obj.InputParam.BevelMethodB,
				obj.Stresses.DriveSide.SigmaF0BendingStress.Pinion, obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.DriveSide, obj.DynamicParam.KFBetaDynamicFactor,
				obj.DynamicParam.KFAlfaDynamicFactor.DriveSide);
			obj.Stresses.DriveSide.SigmaFBendingStress.Wheel	= CalculationStresses.SigmaFBendingStressCalc(obj.InputParam.BevelMethodB,
				obj.Stresses.DriveSide.SigmaF0BendingStress.Wheel, obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.DriveSide, obj.DynamicParam.KFBetaDynamicFactor,
				obj.DynamicParam.KFAlfaDynamicFactor.DriveSide);
			obj.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Pinion	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
				(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Pinion, obj.BendingStress.YSTFactor.Pinion, obj.BendingStress.YNTFactor.Pinion, obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion, obj.BendingStress.YRRelTFactor.Pinion, obj.BendingStress.YXFactor.Pinion);
			obj.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Wheel	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
				(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Wheel, obj.BendingStress.YSTFactor.Wheel, obj.BendingStress.YNTFactor.Wheel, obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel, obj.BendingStress.YRRelTFactor.Wheel, obj.BendingStress.YXFactor.Wheel);
			obj.Stresses.DriveSide.SFSafetyFactorBendingStress.Pinion	= CalculationStresses.SFSafetyFactorBendingStressCalc
				(obj.InputParam.BevelMethodB, obj.Stresses.DriveSide.SigmaFBendingStress.Pinion, obj.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Pinion);
			obj.Stresses.DriveSide.SFSafetyFactorBendingStress.Wheel	= CalculationStresses.SFSafetyFactorBendingStressCalc
				(obj.InputParam.BevelMethodB, obj.Stresses.DriveSide.SigmaFBendingStress.Wheel, obj.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Wheel);

			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				obj.Stresses.CoastSide.SigmaH0ContactStress.Pinion	= CalculationStresses.SigmaH0ContactStressCalc(obj.InputParam.BevelMethodB, obj.DynamicParam.ForceParam.FnNominalNormalForceVirtual.CoastSide, obj.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.CoastSide, obj.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide,
					obj.ContactStress.CoastSide.ZMBFactor, obj.ContactStress.CoastSide.ZLSFactor, obj.ContactStress.ZEFactor, obj.ContactStress.ZKFactor);
				obj.Stresses.CoastSide.SigmaH0ContactStress.Wheel	= obj.Stresses.CoastSide.SigmaH0ContactStress.Pinion;
				obj.Stresses.CoastSide.SigmaHContactStress.Pinion	= CalculationStresses.SigmaHContactStressCalc(obj.InputParam.BevelMethodB, obj.Stresses.CoastSide.SigmaH0ContactStress.Pinion,
					obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.CoastSide, obj.DynamicParam.KHBetaDynamicFactor, obj.DynamicParam.KHAlfaDynamicFactor.CoastSide);
				obj.Stresses.CoastSide.SigmaHContactStress.Wheel	= obj.Stresses.CoastSide.SigmaHContactStress.Pinion;
				obj.Stresses.CoastSide.SigmaHPPermissibleContactStress.Pinion	= CalculationStresses.SigmaHPPermissibleContactStressCalc(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Pinion,
					obj.ContactStress.ZNTFactor.Pinion, obj.ContactStress.ZXFactor.Pinion, obj.ContactStress.ZLFactor.Pinion, obj.ContactStress.ZVFactor.Pinion, obj.ContactStress.CoastSide.ZRFactor.Pinion,
					obj.ContactStress.ZWFactor.Pinion, obj.ContactStress.CoastSide.ZHypFactor);
				obj.Stresses.CoastSide.SigmaHPPermissibleContactStress.Wheel	= CalculationStresses.SigmaHPPermissibleContactStressCalc(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Wheel,
					obj.ContactStress.ZNTFactor.Wheel, obj.ContactStress.ZXFactor.Wheel, obj.ContactStress.ZLFactor.Wheel, obj.ContactStress.ZVFactor.Wheel, obj.ContactStress.CoastSide.ZRFactor.Wheel,
					obj.ContactStress.ZWFactor.Wheel, obj.ContactStress.CoastSide.ZHypFactor);
				obj.Stresses.CoastSide.SHSafetyFactorContactStress.Pinion	= CalculationStresses.SHSafetyFactorContactStressCalc(obj.InputParam.BevelMethodB, obj.Stresses.CoastSide.SigmaHContactStress.Pinion, obj.Stresses.CoastSide.SigmaHPPermissibleContactStress.Pinion);
				obj.Stresses.CoastSide.SHSafetyFactorContactStress.Wheel	= CalculationStresses.SHSafetyFactorContactStressCalc(obj.InputParam.BevelMethodB, obj.Stresses.CoastSide.SigmaHContactStress.Wheel, obj.Stresses.CoastSide.SigmaHPPermissibleContactStress.Wheel);

				obj.Stresses.CoastSide.SigmaF0BendingStress.Pinion	= CalculationStresses.SigmaF0BendingStressCalc(obj.InputParam.BevelMethodB, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
					obj.BendingStress.CoastSideFactors.YFAFactor.Pinion, obj.BendingStress.CoastSideFactors.YSaFactor.Pinion, obj.BendingStress.YEpsilonFactor.CoastSide, obj.BendingStress.YBSFactor.CoastSide, obj.BendingStress.YLSFactor.CoastSide);
				obj.Stresses.CoastSide.SigmaF0BendingStress.Wheel	= CalculationStresses.SigmaF0BendingStressCalc(obj.InputParam.BevelMethodB, obj.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, obj.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
					obj.BendingStress.CoastSideFactors.YFAFactor.Wheel, obj.BendingStress.CoastSideFactors.YSaFactor.Wheel, obj.BendingStress.YEpsilonFactor.CoastSide, obj.BendingStress.YBSFactor.CoastSide, obj.BendingStress.YLSFactor.CoastSide);
				obj.Stresses.CoastSide.SigmaFBendingStress.Pinion	= CalculationStresses.SigmaFBendingStressCalc(obj.InputParam.BevelMethodB,
					obj.Stresses.CoastSide.SigmaF0BendingStress.Pinion, obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.CoastSide, obj.DynamicParam.KFBetaDynamicFactor,
					obj.DynamicParam.KFAlfaDynamicFactor.CoastSide);
				obj.Stresses.CoastSide.SigmaFBendingStress.Wheel	= CalculationStresses.SigmaFBendingStressCalc(obj.InputParam.BevelMethodB,
					obj.Stresses.CoastSide.SigmaF0BendingStress.Wheel, obj.DynamicParam.KADynamicFactor, obj.DynamicParam.KvDynamicFactor.CoastSide, obj.DynamicParam.KFBetaDynamicFactor,
					obj.DynamicParam.KFAlfaDynamicFactor.CoastSide);
				obj.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Pinion	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
					(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Pinion, obj.BendingStress.YSTFactor.Pinion, obj.BendingStress.YNTFactor.Pinion, obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion, obj.BendingStress.YRRelTFactor.Pinion, obj.BendingStress.YXFactor.Pinion);
				obj.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Wheel	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
					(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Wheel, obj.BendingStress.YSTFactor.Wheel, obj.BendingStress.YNTFactor.Wheel, obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel, obj.BendingStress.YRRelTFactor.Wheel, obj.BendingStress.YXFactor.Wheel);
				obj.Stresses.CoastSide.SFSafetyFactorBendingStress.Pinion	= CalculationStresses.SFSafetyFactorBendingStressCalc
					(obj.InputParam.BevelMethodB, obj.Stresses.CoastSide.SigmaFBendingStress.Pinion, obj.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Pinion);
				obj.Stresses.CoastSide.SFSafetyFactorBendingStress.Wheel	= CalculationStresses.SFSafetyFactorBendingStressCalc
					(obj.InputParam.BevelMethodB, obj.Stresses.CoastSide.SigmaFBendingStress.Wheel, obj.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Wheel);
			}

			// The values copied from here on are the final values, after any user overrides, for
			// display in the coefficients window.
			obj.OutputParam.CoefficientsWindow.KADynamicFactor		= obj.DynamicParam.KADynamicFactor;
			obj.OutputParam.CoefficientsWindow.KvDynamicFactor.DriveSide	= obj.DynamicParam.KvDynamicFactor.DriveSide;
			obj.OutputParam.CoefficientsWindow.KvDynamicFactor.CoastSide	= obj.DynamicParam.KvDynamicFactor.CoastSide;

			obj.OutputParam.CoefficientsWindow.ContactStressTab.KHBetaDynamicFactor		= obj.DynamicParam.KHBetaDynamicFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.SigmaHlim				= obj.CalcMaterialParam.SigmaHlim;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ContactHardness			= obj.CalcMaterialParam.ConactHardnessValue;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ConactHardnessUnitPinion	= obj.CalcMaterialParam.ConactHardnessUnitPinion;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ConactHardnessUnitWheel	= obj.CalcMaterialParam.ConactHardnessUnitWheel;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ElasticityModulus		= obj.ContactStress.ElasticityModulus;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.PoissonRatio			= obj.ContactStress.PoissonRatio;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZEFactor				= obj.ContactStress.ZEFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZKFactor				= obj.ContactStress.ZKFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZLFactor				= obj.ContactStress.ZLFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZNTFactor				= obj.ContactStress.ZNTFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZVFactor				= obj.ContactStress.ZVFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZWFactor				= obj.ContactStress.ZWFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.ZXFactor				= obj.ContactStress.ZXFactor;


			obj.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.KHAlfaDynamicFactor	= obj.DynamicParam.KHAlfaDynamicFactor.DriveSide;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZRFactor			= obj.ContactStress.DriveSide.ZRFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZLSFactor			= obj.ContactStress.DriveSide.ZLSFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZMBFactor			= obj.ContactStress.DriveSide.ZMBFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZHypFactor		= obj.ContactStress.DriveSide.ZHypFactor;

			obj.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.KHAlfaDynamicFactor	= obj.DynamicParam.KHAlfaDynamicFactor.CoastSide;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZRFactor			= obj.ContactStress.CoastSide.ZRFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZLSFactor			= obj.ContactStress.CoastSide.ZLSFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZMBFactor			= obj.ContactStress.CoastSide.ZMBFactor;
			obj.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZHypFactor		= obj.ContactStress.CoastSide.ZHypFactor;


			obj.OutputParam.CoefficientsWindow.BendingStressTab.KFBetaDynamicFactor		= obj.DynamicParam.KFBetaDynamicFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.SigmaFlim				= obj.CalcMaterialParam.SigmaFlim;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.BendingHardness			= obj.CalcMaterialParam.BendingHardnessValue;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.BendingHardnessUnitPinion	= obj.CalcMaterialParam.ToothHardnessUnitPinion;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.BendingHardnessUnitWheel	= obj.CalcMaterialParam.ToothHardnessUnitWheel;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.YNTFactor				= obj.BendingStress.YNTFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.YRRelTFactor			= obj.BendingStress.YRRelTFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.YSTFactor				= obj.BendingStress.YSTFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.YXFactor				= obj.BendingStress.YXFactor;

			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.KFAlfaDynamicFactor	= obj.DynamicParam.KFAlfaDynamicFactor.DriveSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YEpsilonFactor		= obj.BendingStress.YEpsilonFactor.DriveSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YBSFactor				= obj.BendingStress.YBSFactor.DriveSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YDeltaRelTFactor		= obj.BendingStress.DriveSideFactors.YDeltaRelTFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YFAFactor				= obj.BendingStress.DriveSideFactors.YFAFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YLSFactor				= obj.BendingStress.YLSFactor.DriveSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YSaFactor				= obj.BendingStress.DriveSideFactors.YSaFactor;

			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.KFAlfaDynamicFactor	= obj.DynamicParam.KFAlfaDynamicFactor.CoastSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YEpsilonFactor		= obj.BendingStress.YEpsilonFactor.CoastSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YBSFactor				= obj.BendingStress.YBSFactor.CoastSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YDeltaRelTFactor		= obj.BendingStress.CoastSideFactors.YDeltaRelTFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YFAFactor				= obj.BendingStress.CoastSideFactors.YFAFactor;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YLSFactor				= obj.BendingStress.YLSFactor.CoastSide;
			obj.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YSaFactor				= obj.BendingStress.CoastSideFactors.YSaFactor;

			// Вкладка "Оценка (Исо)"
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.Value	= obj.Stresses.DriveSide.SigmaHContactStress.Pinion;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.UpperLimit	= obj.Stresses.DriveSide.SigmaHPPermissibleContactStress.Pinion;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.Value	= obj.Stresses.DriveSide.SigmaHContactStress.Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.UpperLimit	= obj.Stresses.DriveSide.SigmaHPPermissibleContactStress.Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.Value	= obj.Stresses.DriveSide.SHSafetyFactorContactStress.Pinion;
			// The contact safety factor must be at least 1.
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.LowerLimit	= 1;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.Value	= obj.Stresses.DriveSide.SHSafetyFactorContactStress.Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.LowerLimit	= 1;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressPinion.Value		= obj.Stresses.CoastSide.SigmaHContactStress.Pinion;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressPinion.UpperLimit	= obj.Stresses.CoastSide.SigmaHPPermissibleContactStress.Pinion;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressWheel.Value			= obj.Stresses.CoastSide.SigmaHContactStress.Wheel;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressWheel.UpperLimit	= obj.Stresses.CoastSide.SigmaHPPermissibleContactStress.Wheel;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressPinion.Value	= obj.Stresses.CoastSide.SHSafetyFactorContactStress.Pinion;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressPinion.LowerLimit	= 1;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressWheel.Value		= obj.Stresses.CoastSide.SHSafetyFactorContactStress.Wheel;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressWheel.LowerLimit	= 1;
			obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// Вкладка "Оценка (Исо)"
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.Value		= obj.Stresses.DriveSide.SigmaFBendingStress.Pinion;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.UpperLimit	= obj.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Pinion;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.Value			= obj.Stresses.DriveSide.SigmaFBendingStress.Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.UpperLimit	= obj.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.Value	= obj.Stresses.DriveSide.SFSafetyFactorBendingStress.Pinion;
			// The bending safety minimum is 1.5 for straight teeth, whatever the standard. The
			// same rules repeat for each member and flank below.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Pinion <= 5)
			{
				obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else
			{
				obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.3;
			}
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.Value	= obj.Stresses.DriveSide.SFSafetyFactorBendingStress.Wheel;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Wheel <= 5)
			{
				obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else
			{
				obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.3;
			}
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressPinion.Value		= obj.Stresses.CoastSide.SigmaFBendingStress.Pinion;
			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressPinion.UpperLimit	= obj.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Pinion;
			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressWheel.Value			= obj.Stresses.CoastSide.SigmaFBendingStress.Wheel;
			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressWheel.UpperLimit	= obj.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Wheel;
			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.Value		= obj.Stresses.CoastSide.SFSafetyFactorBendingStress.Pinion;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Pinion <= 5)
			{
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else
			{
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.3;
			}
			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.Value	= obj.Stresses.CoastSide.SFSafetyFactorBendingStress.Wheel;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Wheel <= 5)
			{
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else
			{
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.3;
			}
			obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// The same pair collects the pinion and wheel cycle counts in turn. Each conversion to
			// work resource takes only the member it needs.
			var consumptionPoint = new BevelDoublePair();
			consumptionPoint.Pinion		= CalculationResource.ContactStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Pinion, obj.ContactStress.ZXFactor.Pinion, obj.ContactStress.ZLFactor.Pinion, obj.ContactStress.ZVFactor.Pinion,
				obj.ContactStress.DriveSide.ZRFactor.Pinion, obj.ContactStress.ZWFactor.Pinion, obj.ContactStress.DriveSide.ZHypFactor, obj.Stresses.DriveSide.SigmaHContactStress.Pinion, obj.InputParam.Contact.IsoPitsPermissiblePinion,
				obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion, obj.Stresses.DriveSide.SHSafetyFactorContactStress.Pinion, RnPinion);
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.
				GearRatio, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPoint).Pinion;
			// The resource must reach at least the requested work resource.
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.LowerLimit	= obj.InputParam.WorkResource;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			consumptionPoint.Wheel		= CalculationResource.ContactStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Wheel, obj.ContactStress.ZXFactor.Wheel,
				obj.ContactStress.ZLFactor.Wheel, obj.ContactStress.ZVFactor.Wheel, obj.ContactStress.DriveSide.ZRFactor.Wheel, obj.ContactStress.ZWFactor.Wheel, obj.ContactStress.DriveSide.ZHypFactor, obj.Stresses.DriveSide.SigmaHContactStress.Wheel,
				obj.InputParam.Contact.IsoPitsPermissibleWheel, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel, obj.Stresses.DriveSide.SHSafetyFactorContactStress.Wheel, RnWheel);
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.
				GearRatio, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPoint).Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.LowerLimit		= obj.InputParam.WorkResource;
			obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				var consumptionPointCoast = new BevelDoublePair();
				consumptionPointCoast.Pinion	= CalculationResource.ContactStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Pinion, obj.ContactStress.ZXFactor.Pinion, obj.ContactStress.ZLFactor.Pinion, obj.ContactStress.ZVFactor.Pinion,
					obj.ContactStress.CoastSide.ZRFactor.Pinion, obj.ContactStress.ZWFactor.Pinion, obj.ContactStress.CoastSide.ZHypFactor, obj.Stresses.CoastSide.SigmaHContactStress.Pinion, obj.InputParam.Contact.IsoPitsPermissiblePinion,
					obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion, obj.Stresses.CoastSide.SHSafetyFactorContactStress.Pinion, RnPinion);
				obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourcePinion.Value		= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
					calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Pinion;
				obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourcePinion.LowerLimit		= obj.InputParam.WorkResource;
				obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

				consumptionPointCoast.Wheel	= CalculationResource.ContactStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaHlim.Wheel, obj.ContactStress.ZXFactor.Wheel, obj.ContactStress.ZLFactor.Wheel, obj.ContactStress.ZVFactor.Wheel,
					obj.ContactStress.CoastSide.ZRFactor.Wheel, obj.ContactStress.ZWFactor.Wheel, obj.ContactStress.CoastSide.ZHypFactor, obj.Stresses.CoastSide.SigmaHContactStress.Wheel, obj.InputParam.Contact.IsoPitsPermissibleWheel,
					obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel, obj.Stresses.CoastSide.SHSafetyFactorContactStress.Wheel, RnWheel);
				obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
					calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Wheel;
				obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourceWheel.LowerLimit		= obj.InputParam.WorkResource;
				obj.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourceWheel.LimitCondition	= LimitCondition.GreaterOrEqual;
			}

			var consumptionPointBend = new BevelDoublePair();
			consumptionPointBend.Pinion		= CalculationResource.BendingStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Pinion,
				obj.BendingStress.YSTFactor.Pinion, obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion, obj.BendingStress.YRRelTFactor.Pinion, obj.BendingStress.YXFactor.Pinion,
				obj.Stresses.DriveSide.SigmaFBendingStress.Pinion, obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion, obj.Stresses.DriveSide.SFSafetyFactorBendingStress.Pinion, RnPinion);
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
				calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointBend).Pinion;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.LowerLimit		= obj.InputParam.WorkResource;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			consumptionPointBend.Wheel		= CalculationResource.BendingStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Wheel,
				obj.BendingStress.YSTFactor.Wheel, obj.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel, obj.BendingStress.YRRelTFactor.Wheel, obj.BendingStress.YXFactor.Wheel,
				obj.Stresses.DriveSide.SigmaFBendingStress.Wheel, obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel, obj.Stresses.DriveSide.SFSafetyFactorBendingStress.Wheel, RnWheel);
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
				calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointBend).Wheel;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.LowerLimit		= obj.InputParam.WorkResource;
			obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				var consumptionPointCoast = new BevelDoublePair();
				consumptionPointCoast.Pinion	= CalculationResource.BendingStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Pinion, obj.BendingStress.YSTFactor.Pinion,
					obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion, obj.BendingStress.YRRelTFactor.Pinion, obj.BendingStress.YXFactor.Pinion, obj.Stresses.CoastSide.SigmaFBendingStress.Pinion,
					obj.InputParam.Material.MaterialsAbbreviationPinion, obj.InputParam.Material.HaveFatigueStressLimitPinion, obj.Stresses.CoastSide.SFSafetyFactorBendingStress.Pinion, RnPinion);
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourcePinion.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.
					GearRatio, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Pinion;
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourcePinion.LowerLimit		= obj.InputParam.WorkResource;
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

				consumptionPointCoast.Wheel		= CalculationResource.BendingStressResource(obj.InputParam.BevelMethodB, obj.CalcMaterialParam.SigmaFlim.Wheel,
					obj.BendingStress.YSTFactor.Wheel, obj.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel, obj.BendingStress.YRRelTFactor.Wheel, obj.BendingStress.YXFactor.Wheel, obj.Stresses.CoastSide.SigmaFBendingStress.Wheel,
					obj.InputParam.Material.MaterialsAbbreviationWheel, obj.InputParam.Material.HaveFatigueStressLimitWheel, obj.Stresses.CoastSide.SFSafetyFactorBendingStress.Wheel, RnWheel);
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
					calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Wheel;
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourceWheel.LowerLimit	= obj.InputParam.WorkResource;
				obj.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourceWheel.LimitCondition= LimitCondition.GreaterOrEqual;
			}

			// Only drive-side entries decide validity here. A single value out of range clears the
			// flag. Nothing here sets it back to true, so the starting value comes from the
			// object's construction.
			if (!obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.IsInRange() ||
				!obj.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.IsInRange())
			{
				obj.OutputParam.AreResultsValid = false;
			}

			return obj;
		}
	}
}
