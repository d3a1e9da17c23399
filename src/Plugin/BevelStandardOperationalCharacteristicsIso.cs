/*
 * Runs a load-capacity calculation for a bevel or hypoid gear pair and returns one populated
 * result object. CalculateStrength reads user input from the pair's parameters and geometry from
 * calcData. From these it derives virtual cylindrical gear values, contact-line lengths, load
 * factors, contact and bending stresses, permissible stresses, safety factors and service life.
 * Most coefficients take a user Value when its UseValue flag is set, otherwise a calculator
 * result. Both flanks are computed only for ISO23509 hypoid gears; otherwise coast entries are
 * zeroed, copied or left unassigned. Output windows receive each checked value with its limit, and
 * drive-side failures clear AreResultsValid.
 */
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
			// Each block below reads fields that earlier blocks stored on characteristics, so the
			// blocks must run in this order. Virtual geometry feeds the contact lines, which feed
			// the load factors, which feed the stresses, which feed the checks.
			var characteristics = new BevelStandardOperationalСharacteristicsIso();

			// Исходные данные
			var param = bevelGear.Parameters;
			// The material abbreviations are keys for several lookups and calculators further
			// down: the sigma-limit table lookups, the elastic-modulus table, the ZNT, YNT, YX and
			// YRRelT life and size factors, YDeltaRelT and the running-in allowance. Changing a
			// member's abbreviation therefore moves both its permissible stresses and its
			// predicted resource.
			characteristics.InputParam.Material.MaterialsAbbreviationPinion	= param.StrengthInput.StrengthIsoInput.Pinion.IsoMaterialsAbbreviation;
			characteristics.InputParam.Material.MaterialsAbbreviationWheel	= param.StrengthInput.StrengthIsoInput.Wheel.IsoMaterialsAbbreviation;
			// The determination types are read twice later. The first time is the switch that
			// picks Young's modulus and Poisson ratio from the material base or from the standard
			// table. The second is the ZE choice, which uses the ready table ZE only when both
			// members are ByStandardTable and nothing is overridden.
			characteristics.InputParam.Material.MaterialsDeterminationTypePinion= param.StrengthInput.StrengthIsoInput.Pinion.MaterialsDeterminationType;
			characteristics.InputParam.Material.MaterialsDeterminationTypeWheel	= param.StrengthInput.StrengthIsoInput.Wheel.MaterialsDeterminationType;

			// Contact pattern and mounting conditions are read only by KHBetaDynamicFactorCalc.
			// They therefore have no effect when the user enters KHBeta directly. When KFBeta is
			// computed rather than entered, it inherits them through KHBeta.
			characteristics.InputParam.Contact.ContactPattern		= param.StrengthInput.StrengthIsoInput.Gearing.ContactPattern;
			characteristics.InputParam.Contact.MountingConditions	= param.StrengthInput.StrengthIsoInput.Gearing.MountingConditions;
			// The permissible-pits flags reach ZNTFactorCalc for both the fatigue and the static
			// life factor, and they also reach ContactStressResource. One flag therefore changes
			// the permissible contact stress and the predicted contact life of that member
			// together.
			characteristics.InputParam.Contact.IsoPitsPermissiblePinion	= param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PinionPitsPermissible;
			characteristics.InputParam.Contact.IsoPitsPermissibleWheel	= param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.GearPitsPermissible;

			// Strength quality is the second key of the sigma-limit table lookup, next to the
			// material abbreviation and the stress type. The contact lookup and the bending lookup
			// both use it, so it affects SigmaHlim and SigmaFlim whenever those are not entered by
			// the user.
			characteristics.InputParam.Manufacturing.IsoStrengthTypeQualityPinion	= param.StrengthInput.StrengthIsoInput.Pinion.IsoStrengthTypeQuality;
			characteristics.InputParam.Manufacturing.IsoStrengthTypeQualityWheel	= param.StrengthInput.StrengthIsoInput.Wheel.IsoStrengthTypeQuality;
			// WorkResource, taken from LoadStepNumber, serves two roles. It is multiplied into the
			// load cycle counts RnPinion and RnWheel that drive the life factors. It also becomes
			// the lower limit that every predicted resource in the output window must reach.
			characteristics.InputParam.WorkResource				= param.StrengthInput.StrengthIsoInput.Gearing.LoadStepNumber;

			// These material-base values are used only when the member's determination type is
			// ByMaterialBase. With ByStandardTable the elastic modulus comes from the table and
			// Poisson ratio is fixed at 0.3. Either way, user-entered contact coefficients can
			// still override them afterwards.
			characteristics.InputParam.Material.YoungModulus.Pinion		= param.OperatingInput.PinionMaterial.ElasticModulus;
			characteristics.InputParam.Material.YoungModulus.Wheel		= param.OperatingInput.WheelMaterial.ElasticModulus;
			characteristics.InputParam.Material.PoissonRatio.Pinion		= param.OperatingInput.PinionMaterial.PoissonRatio;
			characteristics.InputParam.Material.PoissonRatio.Wheel		= param.OperatingInput.WheelMaterial.PoissonRatio;

			// Yield strength of both members is passed as one pair to YDeltaRelTFactorCalc. That
			// calculator yields the relative notch sensitivity factor for bending. Nothing else in
			// this method reads the yield strength.
			characteristics.InputParam.Material.YieldStress.Pinion		= param.StrengthInput.StrengthIsoInput.Pinion.YieldStrength;
			characteristics.InputParam.Material.YieldStress.Wheel		= param.StrengthInput.StrengthIsoInput.Wheel.YieldStrength;

			// Nominal lubricant viscosity is shared by both members. It feeds ZLFactorCalc
			// together with each member's chosen SigmaHlim, so SigmaHlim must be settled before
			// the lubricant factor is computed.
			characteristics.InputParam.Contact.V40NominalViscosity						= param.StrengthInput.StrengthIsoInput.Gearing.LubricantViscosity;

			// Flank roughness reaches ZRFactorCalc as a whole pair, once per flank. Root roughness
			// reaches YRRelTFactorCalc one member at a time, so the two roughness inputs influence
			// contact and bending results separately.
			characteristics.InputParam.Manufacturing.Roughness.Pinion		= param.StrengthInput.StrengthIsoInput.Pinion.FlankSurfaceRoughness;
			characteristics.InputParam.Manufacturing.Roughness.Wheel		= param.StrengthInput.StrengthIsoInput.Wheel.FlankSurfaceRoughness;
			characteristics.InputParam.Manufacturing.RoughnessTransition.Pinion	= param.StrengthInput.StrengthIsoInput.Pinion.RootRoughness;
			characteristics.InputParam.Manufacturing.RoughnessTransition.Wheel	= param.StrengthInput.StrengthIsoInput.Wheel.RootRoughness;

			// Each of the four fillet radii (pinion and wheel, drive and coast) is chosen on its
			// own. A user value is used when UseValue is set; otherwise the
			// FilletRadiusCoefficient the geometry stage stored is used. The result feeds every
			// YFA and YSa parameter and YDeltaRelT, so it changes that member's bending results on
			// that flank.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Pinion.UseValue)
			{
				characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Pinion.Value;
			}
			else
			{
				characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.DriveSide;
			}

			// Coast-side radii are chosen for every gear type, including non-hypoid ones. For
			// those types the coast bending block never reads them, so there they only fill the
			// manufacturing input record.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Pinion.UseValue)
			{
				characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Pinion.Value;
			}
			else
			{
				characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientPinion.CoastSide;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Gear.UseValue)
			{
				characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.RootRadius.Gear.Value;
			}
			else
			{
				characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.DriveSide;
			}

			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Gear.UseValue)
			{
				characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide	= param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.RootRadius.Gear.Value;
			}
			else
			{
				characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide	= calcData.BevelStandardGeometricalParameters.ForStrengthIso.FilletRadiusCoefficientWheel.CoastSide;
			}

			// BevelMethodB is one switch passed to many calculators. It reaches the curvature
			// radius, the KHAlfa and KFAlfa bounds, every stress, permissible-stress and
			// safety-factor calculator, YRRelT, YDeltaRelT and both resource calculators. Toggling
			// it therefore changes the method variant across the whole chain at once.
			characteristics.InputParam.BevelMethodB				= param.StrengthInput.StrengthIsoInput.BevelMethodBSwitch;
			// Profile crowning is read only when the related peak loads PStar are computed for the
			// tip, middle and root contact lines. Through them it reaches the areas, VRatio and
			// the computed ZLS.
			characteristics.InputParam.Contact.ProfileCrowning			= param.StrengthInput.StrengthIsoInput.Gearing.ProfileCrowning;

			// Densities are multiplied by 1e-09 before use, so an input of 7850 becomes 7.85e-06.
			// Only the relative-mass calculation for the preliminary dynamic factor reads these
			// scaled values.
			characteristics.InputParam.Material.Density.Pinion			= param.OperatingInput.PinionMaterial.Density * 1e-09;
			characteristics.InputParam.Material.Density.Wheel			= param.OperatingInput.WheelMaterial.Density * 1e-09;

			// HasStressLimit per member is passed to the fatigue ZNT and YNT life factors, to
			// their static variants, and to both the contact and bending resource calculators.
			characteristics.InputParam.Material.HaveFatigueStressLimitPinion= param.StrengthInput.StrengthIsoInput.Pinion.HasStressLimit;
			characteristics.InputParam.Material.HaveFatigueStressLimitWheel	= param.StrengthInput.StrengthIsoInput.Wheel.HasStressLimit;

			// Single pitch deviation is copied only when the accuracy input exists. When
			// ParameterFpt is null, the manufacturing fields keep whatever values the new object
			// started with, and FptSinglePitchDeviationCalc works on those values.
			if (param.AccuracyInput.ParameterFpt != null)
			{
				characteristics.InputParam.Manufacturing.FptSinglePitchDeviation.Pinion	= param.AccuracyInput.ParameterFpt.Pinion;
				characteristics.InputParam.Manufacturing.FptSinglePitchDeviation.Wheel	= param.AccuracyInput.ParameterFpt.Gear;
			}

			// Базовые параметры (Виртуальные параметры)
			characteristics.BasicVirtualParam.PitchDiameter.Pinion		= BasicVirtualParameters.PitchDiameterCalc(calcData.BevelStandardGeometricalParameters.
				Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion);
			// The general virtual pitch diameter uses each member's pitch angle and mean pitch
			// diameter. The branch that follows may overwrite both values, so tip, root and every
			// later diameter are computed only after that branch.
			characteristics.BasicVirtualParam.PitchDiameter.Wheel		= BasicVirtualParameters.PitchDiameterCalc(calcData.BevelStandardGeometricalParameters.
				Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel);
			// Non-hypoid ISO23509 gears with a right shaft angle switch to a closed form based on
			// the gear ratio. The comparison with Math.PI / 2 is exact, so only a stored shaft
			// angle equal to that double takes this branch. Any other value keeps the general
			// result.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType != BevelToothFormType.Hypoid && calcData.BevelTypeModelData.ShaftAngle == (Math.PI / 2))
			{
				// With gear ratio u, the pinion value is dm1 times the square root of (u squared
				// plus 1), divided by u. Example: dm1 = 50 and u = 2 give 50 times 2.2361 divided
				// by 2, about 55.90.
				characteristics.BasicVirtualParam.PitchDiameter.Pinion = calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion
					* Math.Sqrt(Math.Pow(calcData.BevelStandardGeometricalParameters.GearRatio, 2) + 1)
					/ calcData.BevelStandardGeometricalParameters.GearRatio;
				// The wheel value is u squared times the pinion value, so the pinion line must run
				// first. Continuing the example, 4 times 55.90 is about 223.61. Here u is
				// BevelStandardGeometricalParameters.GearRatio, not the virtual ratio computed
				// further down.
				characteristics.BasicVirtualParam.PitchDiameter.Wheel = Math.Pow(calcData.BevelStandardGeometricalParameters.GearRatio, 2)
					* characteristics.BasicVirtualParam.PitchDiameter.Pinion;
			}
			// Tip diameters add the mean addendum to the final virtual pitch diameter, and root
			// diameters use the mean dedendum. That is why both follow the right-angle override:
			// running them earlier would base them on the general diameters.
			characteristics.BasicVirtualParam.DvaTipDiameter.Pinion		= BasicVirtualParameters.DvaTipDiameterCalc(characteristics.BasicVirtualParam.PitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Pinion);
			characteristics.BasicVirtualParam.DvaTipDiameter.Wheel		= BasicVirtualParameters.DvaTipDiameterCalc(characteristics.BasicVirtualParam.PitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Depth.MeanAddendum.Wheel);
			characteristics.BasicVirtualParam.DvfRootDiameter.Pinion	= BasicVirtualParameters.DvfRootDiameterCalc(characteristics.BasicVirtualParam.PitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Depth.MeanDedendum.Pinion);
			characteristics.BasicVirtualParam.DvfRootDiameter.Wheel		= BasicVirtualParameters.DvfRootDiameterCalc(characteristics.BasicVirtualParam.PitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Depth.MeanDedendum.Wheel);
			// The mean spiral angle pair is passed whole and yields one LinearToothAngle. That
			// angle is reused for the transverse module, the virtual tangential force, the contact
			// ratios, the base pitch, the developed length, Lbb and YDeltaRelT.
			characteristics.BasicVirtualParam.LinearToothAngle			= BasicVirtualParameters.LinearToothAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle);
			// The transverse module combines the mean normal module with LinearToothAngle. It must
			// follow that angle and precede the virtual teeth numbers that divide by it.
			characteristics.BasicVirtualParam.TransverseModule			= BasicVirtualParameters.TransverseModuleCalc(calcData.BevelStandardGeometricalParameters.
				Module.MeanNormalModule, characteristics.BasicVirtualParam.LinearToothAngle);
			// Virtual teeth numbers come from each virtual pitch diameter and the shared
			// transverse module. They are doubles, not rounded tooth counts, and they feed the
			// virtual ratio, ZMB and the normal virtual teeth numbers.
			characteristics.BasicVirtualParam.TeethNumber.Pinion		= BasicVirtualParameters.TeethNumberCalc(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.BasicVirtualParam.TransverseModule);
			characteristics.BasicVirtualParam.TeethNumber.Wheel			= BasicVirtualParameters.TeethNumberCalc(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.BasicVirtualParam.TransverseModule);
			// The virtual ratio is zv2 divided by zv1; for example 84.0 divided by 21.0 gives 4.0.
			// It can differ from BevelTypeModelData.GearRatio, which the speed, cycle and resource
			// steps use instead.
			characteristics.BasicVirtualParam.GearRatio				= characteristics.BasicVirtualParam.TeethNumber.Wheel / characteristics.BasicVirtualParam.TeethNumber.Pinion;

			// Динамические параметры
			characteristics.DynamicParam.ForceParam.RelativeLoadOffsetPinion	= DynamicParametrs.ForceParameters.RelativeLoadOffsetCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Pinion, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Pinion);
			// Relative load offset per member depends only on its pitch angle and mean pitch cone
			// distance. It is stored for the result and is not read again in this method.
			characteristics.DynamicParam.ForceParam.RelativeLoadOffsetWheel	= DynamicParametrs.ForceParameters.RelativeLoadOffsetCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel);
			// Axial and radial forces, torques and pinion speed are copied unchanged from the
			// geometry stage. The result object thus mirrors those values for display next to the
			// strength figures.
			characteristics.DynamicParam.ForceParam.AxialForce_Fx.Pinion	= calcData.BevelStandardGeometricalParameters.Power.AxialForce_Fx.Pinion;
			characteristics.DynamicParam.ForceParam.AxialForce_Fx.Wheel		= calcData.BevelStandardGeometricalParameters.Power.AxialForce_Fx.Wheel;
			characteristics.DynamicParam.ForceParam.RadialForce_Fr.Pinion	= calcData.BevelStandardGeometricalParameters.Power.RadialForce_Fr.Pinion;
			characteristics.DynamicParam.ForceParam.RadialForce_Fr.Wheel	= calcData.BevelStandardGeometricalParameters.Power.RadialForce_Fr.Wheel;
			// Wheel speed is pinion speed divided by the model gear ratio; for example 1500
			// divided by 3 gives 500. It is set before the wheel tangential speed, which reads it.
			characteristics.DynamicParam.ForceParam.RotationalSpeedWheel	= calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion / calcData.BevelTypeModelData.GearRatio;
			characteristics.DynamicParam.ForceParam.RotationalSpeedPinion	= calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion;
			characteristics.DynamicParam.ForceParam.TorquePinion		= calcData.BevelStandardGeometricalParameters.Power.TNominalTorquePinion;
			characteristics.DynamicParam.ForceParam.TorqueWheel			= calcData.BevelStandardGeometricalParameters.Power.TNominalTorqueWheel;
			// Only the pinion member of the nominal tangential force is assigned here. Every later
			// step reads that pinion value, including the virtual force and both normal forces.
			characteristics.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion = DynamicParametrs.ForceParameters.FmtNominalTangentialForceCalc(calcData.BevelStandardGeometricalParameters.Power.TNominalTorquePinion, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion);
			// The virtual tangential force converts the pinion force using the pinion mean spiral
			// angle and LinearToothAngle. It is the one load value shared by CF, preliminary Kv,
			// FmtH, ZHyp and both nominal bending stresses.
			characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual = DynamicParametrs.ForceParameters.FvmtNominalTangentialForceVirtualCalc(characteristics.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, characteristics.BasicVirtualParam.LinearToothAngle);
			// Tangential speed per member uses its own mean diameter and speed. The pair is later
			// passed whole to the running-in allowance, and its wheel member goes to ZV for both
			// members.
			characteristics.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Pinion = DynamicParametrs.ForceParameters.VmtNominalTangentialSpeedCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion);
			characteristics.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Wheel = DynamicParametrs.ForceParameters.VmtNominalTangentialSpeedCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel, characteristics.DynamicParam.ForceParam.RotationalSpeedWheel);
			// Pinion load cycles are WorkResource times 60 times pinion speed, rounded up.
			// Example: 1000 times 60 times 1500 gives 90,000,000. The count feeds ZNT, YNT, their
			// static variants and both resource calculators.
			var RnPinion = Math.Ceiling(characteristics.InputParam.WorkResource * 60 * calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion);
			// Wheel cycles divide the already rounded pinion count by the model gear ratio and
			// round up again. Example: 90,000,000 divided by 3 is 30,000,000; with ratio 7 the
			// quotient 12,857,142.86 becomes 12,857,143.
			var RnWheel = Math.Ceiling(RnPinion / calcData.BevelTypeModelData.GearRatio);
			
			// Hypoid gears have distinct generated pressure angles on the drive and coast flanks,
			// so each flank gets its own virtual normal force. That force later enters the nominal
			// contact stress of the same flank.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				characteristics.DynamicParam.ForceParam.FnNominalNormalForceVirtual.DriveSide = DynamicParametrs.ForceParameters.
					FnNominalNormalForceVirtualCalc(characteristics.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide);
				characteristics.DynamicParam.ForceParam.FnNominalNormalForceVirtual.CoastSide = DynamicParametrs.ForceParameters.
					FnNominalNormalForceVirtualCalc(characteristics.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide);
			}
			else
			{
				// All other types use the single mean normal pressure angle for the drive flank.
				// The coast normal force is set to 0, and no coast contact stress is computed for
				// these types.
				characteristics.DynamicParam.ForceParam.FnNominalNormalForceVirtual.DriveSide = DynamicParametrs.ForceParameters.
					FnNominalNormalForceVirtualCalc(characteristics.DynamicParam.ForceParam.FmtNominalTangentialForce.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle);
				characteristics.DynamicParam.ForceParam.FnNominalNormalForceVirtual.CoastSide = 0;
			}

			// Расчетные параметры материала
			IsoSigmaLimTableParameters isoSigmaLimTableParametersPinion = new IsoSigmaLimTableParameters().CalculateParam
				(characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Manufacturing.IsoStrengthTypeQualityPinion, IsoStrengthTypeStress.Contact, standardValuesLoader);
			// Rows are looked up by material abbreviation, strength quality and stress type. The
			// contact lookups here and the bending lookups further down are separate objects, so
			// contact and bending limits can come from different rows with different nominal
			// hardness and units.
			IsoSigmaLimTableParameters isoSigmaLimTableParametersWheel = new IsoSigmaLimTableParameters().CalculateParam
				(characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Manufacturing.IsoStrengthTypeQualityWheel, IsoStrengthTypeStress.Contact, standardValuesLoader);

			// The table's nominal hardness and its unit are the defaults. The user inputs that
			// follow replace value and unit together, and the flags record that a replacement
			// happened.
			double contactHardnessPinion = isoSigmaLimTableParametersPinion.NominalHardness;
			double contactHardnessWheel = isoSigmaLimTableParametersWheel.NominalHardness;
			// These flags tell CalculateSigmaHFlim whether the hardness was entered by the user
			// rather than taken from the table row.
			bool isContactHardnessInputPinion = false;
			bool isContactHardnessInputWheel = false;
			TypeHardnessUnit hardnessUnitPinionQ = isoSigmaLimTableParametersPinion.TypeHardnessUnit;
			TypeHardnessUnit hardnessUnitWheelQ = isoSigmaLimTableParametersWheel.TypeHardnessUnit;

			// A user hardness replaces the value, the input flag and the unit in one step. The
			// limit calculation therefore never receives a user value paired with a table unit.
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

			// The same calculator serves the contact limit here and the bending limit further
			// down; which limit it yields follows from the table object passed in. It runs even
			// when SigmaHlim is entered by the user, and then its result is discarded.
			var sigmaHFlimPinion = new IsoStressLimCalculation().CalculateSigmaHFlim(
				isoSigmaLimTableParametersPinion, standardValuesLoader, isContactHardnessInputPinion, hardnessUnitPinionQ, contactHardnessPinion);
			var sigmaHFlimWheel = new IsoStressLimCalculation().CalculateSigmaHFlim(
				isoSigmaLimTableParametersWheel, standardValuesLoader, isContactHardnessInputWheel, hardnessUnitWheelQ, contactHardnessWheel);

			// A user SigmaHlim wins over the computed one. The chosen value feeds ZL, ZV, ZR, the
			// running-in allowance, the permissible contact stress and the contact resource, so it
			// must be settled before any of them.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Pinion.UseValue)
			{
				characteristics.CalcMaterialParam.SigmaHlim.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Pinion.Value;
			}
			else
			{
				characteristics.CalcMaterialParam.SigmaHlim.Pinion = sigmaHFlimPinion.SigmaHFlim;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Gear.UseValue)
			{
				characteristics.CalcMaterialParam.SigmaHlim.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.SigmaHlim.Gear.Value;
			}
			else
			{
				characteristics.CalcMaterialParam.SigmaHlim.Wheel = sigmaHFlimWheel.SigmaHFlim;
			}

			// Bending rows are looked up with IsoStrengthTypeStress.Bending. Apart from the stress
			// type, the steps mirror the contact ones: defaults, overrides, limit, then the chosen
			// SigmaFlim.
			IsoSigmaLimTableParameters isoSigmaLimTableParametersBendPinion = new IsoSigmaLimTableParameters().CalculateParam
				(characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Manufacturing.IsoStrengthTypeQualityPinion, IsoStrengthTypeStress.Bending, standardValuesLoader);
			IsoSigmaLimTableParameters isoSigmaLimTableParametersBendWheel = new IsoSigmaLimTableParameters().CalculateParam
				(characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Manufacturing.IsoStrengthTypeQualityWheel, IsoStrengthTypeStress.Bending, standardValuesLoader);

			// Bending hardness defaults and overrides are independent of contact hardness. A
			// member can thus carry different contact and root hardness values, each in its own
			// unit.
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

			// The bending limit uses the same CalculateSigmaHFlim method, fed with the bending
			// table row and the bending hardness, input flag and unit.
			var sigmaFlimPinion = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersBendPinion,
				standardValuesLoader, isBendingHardnessInputPinion, hardnessUnitPinionB, bendingHardnessPinion);
			var sigmaFlimWheel = new IsoStressLimCalculation().CalculateSigmaHFlim(isoSigmaLimTableParametersBendWheel,
				standardValuesLoader, isBendingHardnessInputWheel, hardnessUnitWheelB, bendingHardnessWheel);

			// A user SigmaFlim wins over the computed one. The chosen value feeds the permissible
			// bending stress and the bending resource of that member.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Pinion.UseValue)
			{
				characteristics.CalcMaterialParam.SigmaFlim.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Pinion.Value;
			}
			else
			{
				characteristics.CalcMaterialParam.SigmaFlim.Pinion = sigmaFlimPinion.SigmaHFlim;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Gear.UseValue)
			{
				characteristics.CalcMaterialParam.SigmaFlim.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.SigmaFlim.Gear.Value;
			}
			else
			{
				characteristics.CalcMaterialParam.SigmaFlim.Wheel = sigmaFlimWheel.SigmaHFlim;
			}

			// Contact hardness is converted to HB from whichever unit ended up selected, using the
			// loader's tables. ZWFactorCalc reads only this HB pair, never the raw value.
			characteristics.CalcMaterialParam.HBContactHardness.Pinion = HardnessConversion.Calculate(contactHardnessPinion, hardnessUnitPinionQ, TypeHardnessUnit.HB, standardValuesLoader);
			characteristics.CalcMaterialParam.HBContactHardness.Wheel = HardnessConversion.Calculate(contactHardnessWheel, hardnessUnitWheelQ, TypeHardnessUnit.HB, standardValuesLoader);
			// The raw contact hardness values and units are stored as entered or looked up. They
			// are kept only for the coefficients window.
			characteristics.CalcMaterialParam.ConactHardnessValue.Pinion = contactHardnessPinion;
			characteristics.CalcMaterialParam.ConactHardnessValue.Wheel = contactHardnessWheel;
			characteristics.CalcMaterialParam.ConactHardnessUnitPinion = hardnessUnitPinionQ;
			characteristics.CalcMaterialParam.ConactHardnessUnitWheel = hardnessUnitWheelQ;
			// Bending hardness values are stored next to their units, which use ToothHardnessUnit
			// field names here. The output window shows them under BendingHardnessUnit names.
			characteristics.CalcMaterialParam.BendingHardnessValue.Pinion = bendingHardnessPinion;
			characteristics.CalcMaterialParam.BendingHardnessValue.Wheel = bendingHardnessWheel;
			characteristics.CalcMaterialParam.ToothHardnessUnitPinion = hardnessUnitPinionB;
			characteristics.CalcMaterialParam.ToothHardnessUnitWheel = hardnessUnitWheelB;

			// Вспомогательные виртуальные параметры
			characteristics.AdditionalVirtualParam.VthetampAngle		= AdditionalVirtualParameters.VthetampAngleCalc(calcData.BevelStandardGeometricalParameters.
				Angles.PitchAngle.Wheel, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam);
			// GammaDash combines the pitch-plane offset angle with Vthetamp from the previous
			// line. Vthetamp in turn uses the wheel pitch angle and the axial-plane offset angle.
			// GammaDash then enters gamma on both flanks.
			characteristics.AdditionalVirtualParam.GammaDashAngle		= AdditionalVirtualParameters.GammaDashAngleCalc(calcData.BevelStandardGeometricalParameters.
				SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, characteristics.AdditionalVirtualParam.VthetampAngle);
			// For hypoid gears the flank angles come from the effective pressure angle of each
			// flank, so drive and coast both get real values.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				// AlfaVet and BetaVb take LinearToothAngle first, while BetaB takes the pressure
				// angle first. Keep that argument order when editing these calls.
				characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide = AdditionalVirtualParameters.
					AlfaVetAngleVirtualCalc(characteristics.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide);
				characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide = AdditionalVirtualParameters.
					AlfaVetAngleVirtualCalc(characteristics.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide);
				characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide = AdditionalVirtualParameters.
					BetaVbAngleVirtualCalc(characteristics.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide);
				characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide = AdditionalVirtualParameters.
					BetaVbAngleVirtualCalc(characteristics.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide);
				characteristics.AdditionalVirtualParam.BetaBAngle.DriveSide = AdditionalVirtualParameters.
					BetaBAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide, characteristics.BasicVirtualParam.LinearToothAngle);
				characteristics.AdditionalVirtualParam.BetaBAngle.CoastSide = AdditionalVirtualParameters.
					BetaBAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide, characteristics.BasicVirtualParam.LinearToothAngle);
			}
			else
			{
				// Non-hypoid gears use the mean normal pressure angle for the drive flank only.
				// The coast AlfaVet, BetaVb and BetaB are set to 0, and every coast quantity
				// derived from them later is computed from those zeros.
				characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide = AdditionalVirtualParameters.
					AlfaVetAngleVirtualCalc(characteristics.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle);
				characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide = 0;
				characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide = AdditionalVirtualParameters.
					BetaVbAngleVirtualCalc(characteristics.BasicVirtualParam.LinearToothAngle, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle);
				characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide = 0;
				characteristics.AdditionalVirtualParam.BetaBAngle.DriveSide = AdditionalVirtualParameters.
					BetaBAngleCalc(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.BasicVirtualParam.LinearToothAngle);
				characteristics.AdditionalVirtualParam.BetaBAngle.CoastSide = 0;
			}

			// Virtual base diameters are computed per flank from the virtual pitch diameter and
			// that flank's AlfaVet. They feed the path of contact and ZMB.
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual.Pinion = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide);
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual.Wheel = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide);

			// The coast base diameters are computed for every gear type. For non-hypoid gears they
			// use the zero coast angle.
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual.Pinion = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual.Wheel = AdditionalVirtualParameters.
				DvbBaseDiameterVirtualCalc(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide);

			// Gamma per flank combines that flank's AlfaVet with the common GammaDash. It feeds
			// the maximum contact line distance and every contact line length.
			characteristics.AdditionalVirtualParam.GammaAngle.DriveSide	= AdditionalVirtualParameters.GammaAngleCalc(characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaDashAngle);
			characteristics.AdditionalVirtualParam.GammaAngle.CoastSide	= AdditionalVirtualParameters.GammaAngleCalc(characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaDashAngle);

			// Path of contact per flank takes the whole pitch, base and tip diameter pairs. The
			// coast call uses the coast base diameters. Effective face width and the transverse
			// contact ratio both depend on this result.
			characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide	= AdditionalVirtualParameters.GvaLengthOfPathOfContactVirtualCalc(characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, characteristics.BasicVirtualParam.PitchDiameter, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual, characteristics.BasicVirtualParam.DvaTipDiameter);
			characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide	= AdditionalVirtualParameters.GvaLengthOfPathOfContactVirtualCalc(characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, characteristics.BasicVirtualParam.PitchDiameter, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual, characteristics.BasicVirtualParam.DvaTipDiameter);

			// Effective face width is computed by gear type. Hypoid gears derive it per flank from
			// the offset angles and the path of contact, so this block must follow the path
			// calculation.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide	= AdditionalVirtualParameters.
					BveffEffectiveFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel,
					calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam,
					characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide);
				characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide	= AdditionalVirtualParameters.
					BveffEffectiveFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel,
					calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam,
					characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide);

				// Virtual face width for hypoid gears is derived from the real face width and the
				// effective width of the same flank. It feeds preliminary Kv, KHAlfa, developed
				// length and the nominal bending stress.
				characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide	= AdditionalVirtualParameters.
					BvFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide);
				characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide	= AdditionalVirtualParameters.
					BvFaceWidthVirtualHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide);

				// The hypoid relative curvature radius uses BevelMethodB, the flank's generated
				// pressure angle, the limit pressure angle and BetaB. It also takes the mean
				// spiral angle, pitch angle and cone distance pairs.
				characteristics.AdditionalVirtualParam.RoTRelativeCurvatureRadius.DriveSide	= AdditionalVirtualParameters.
					RoTRelativeCurvatureRadiusCalc(characteristics.InputParam.BevelMethodB, BevelSideType.DriveSide, calcData.BevelStandardGeometricalParameters.
					Angles.GeneratedNormalPressureAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.LimitPressureAngle_alfaLim,
					calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, characteristics.AdditionalVirtualParam.BetaBAngle.DriveSide,
					calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance);
				characteristics.AdditionalVirtualParam.RoTRelativeCurvatureRadius.CoastSide	= AdditionalVirtualParameters.
					RoTRelativeCurvatureRadiusCalc(characteristics.InputParam.BevelMethodB, BevelSideType.CoastSide, calcData.BevelStandardGeometricalParameters.
					Angles.GeneratedNormalPressureAngle.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.LimitPressureAngle_alfaLim, calcData.BevelStandardGeometricalParameters.
					SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, characteristics.AdditionalVirtualParam.BetaBAngle.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle,
					calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance);
			}
			else
			{
				// Non-hypoid effective and virtual widths come from face width alone. The coast
				// widths are 0, so the coast face contact ratio, CF and the dependent coast
				// dynamic values below are computed with zero widths.
				characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide = AdditionalVirtualParameters.BveffEffectiveFaceWidthVirtualNonHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth);
				characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide = 0;

				characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide = AdditionalVirtualParameters.BvFaceWidthVirtualNonHypoid(calcData.BevelStandardGeometricalParameters.FaceWidth);
				characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide = 0;

				// The non-hypoid curvature radius uses the mean normal pressure angle and passes 0
				// where the hypoid call passes the limit pressure angle. The coast radius is 0.
				characteristics.AdditionalVirtualParam.RoTRelativeCurvatureRadius.DriveSide = AdditionalVirtualParameters.
					RoTRelativeCurvatureRadiusCalc(characteristics.InputParam.BevelMethodB, BevelSideType.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
					0, calcData.BevelStandardGeometricalParameters.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp, characteristics.AdditionalVirtualParam.BetaBAngle.DriveSide,
					calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance);
				characteristics.AdditionalVirtualParam.RoTRelativeCurvatureRadius.CoastSide = 0;
			}

			// RoRel per flank is derived from BetaB and RoT. It feeds both ZR calculations and the
			// nominal contact stress of that flank.
			characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide = AdditionalVirtualParameters.RoRelRelativeCurvatureRadiusCalc(characteristics.AdditionalVirtualParam.BetaBAngle.DriveSide, characteristics.AdditionalVirtualParam.RoTRelativeCurvatureRadius.DriveSide);
			characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide = AdditionalVirtualParameters.RoRelRelativeCurvatureRadiusCalc(characteristics.AdditionalVirtualParam.BetaBAngle.CoastSide, characteristics.AdditionalVirtualParam.RoTRelativeCurvatureRadius.CoastSide);

			// Transverse base pitch per flank uses the mean normal module, LinearToothAngle and
			// that flank's AlfaVet. It is the divisor side of the transverse contact ratio and an
			// input to every contact line distance.
			characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide		= AdditionalVirtualParameters.PvetTransverseBasePitchClac(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BasicVirtualParam.LinearToothAngle, characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide);
			characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide		= AdditionalVirtualParameters.PvetTransverseBasePitchClac(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BasicVirtualParam.LinearToothAngle, characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide);

			// ZvnTeethNumberNormalVirtual takes the pinion virtual number and the virtual ratio.
			// It is later read as .Pinion and .Wheel, so one call yields both members for a flank.
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual	= AdditionalVirtualParameters.ZvnTeethNumberNormalVirtualCalc(characteristics.BasicVirtualParam.TeethNumber.Pinion, characteristics.BasicVirtualParam.LinearToothAngle, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.BasicVirtualParam.GearRatio);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual	= AdditionalVirtualParameters.ZvnTeethNumberNormalVirtualCalc(characteristics.BasicVirtualParam.TeethNumber.Pinion, characteristics.BasicVirtualParam.LinearToothAngle, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.BasicVirtualParam.GearRatio);

			// Normal virtual pitch diameters per flank and member use that flank's BetaVb. Both
			// the normal tip diameters and the normal base diameters are built from them.
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion		= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide);
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel			= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion		= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel		= AdditionalVirtualParameters.DvnPitchDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide);

			// Normal tip diameters use the transverse pitch, transverse tip and normal pitch
			// diameters, so they must follow the previous block.
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.BasicVirtualParam.DvaTipDiameter.Pinion, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.BasicVirtualParam.DvaTipDiameter.Wheel, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);

			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Pinion, characteristics.BasicVirtualParam.DvaTipDiameter.Pinion, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvanTipDiameterNormalVirtualClac(characteristics.BasicVirtualParam.PitchDiameter.Wheel, characteristics.BasicVirtualParam.DvaTipDiameter.Wheel, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);

			// For hypoid gears the normal base diameters use the effective pressure angle of each
			// flank. They pair with the normal tip diameters to give AlfaAn in the bending chain.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && 
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
				characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);
				characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
				characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.EffectivePressureAngle.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);
			}
			else
			{
				// Non-hypoid gears get only drive-side normal base diameters. The coast ones are
				// read only by the hypoid coast bending block, so they stay unassigned here.
				characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Pinion);
				characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel	= AdditionalVirtualParameters.DvbnBaseDiameterNormalVirtualClac(calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvnPitchDiameterNormalVirtual.Wheel);
			}

			// Contact ratios run in a fixed order. Transverse comes from path and base pitch; face
			// from module, LinearToothAngle and effective width; total from those two; profile
			// from BetaVb and the transverse ratio.
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio	= AdditionalVirtualParameters.EpsilonVAlfaTransverseContactRatioCalc(characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide);
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio		= AdditionalVirtualParameters.EpsilonVBetaFaceContactRatioCalc(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BasicVirtualParam.LinearToothAngle, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide);
			// The total ratio EpsilonVGamma feeds the Cv influence factor and both the KHAlfa and
			// KFAlfa calculations and bounds.
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio		= AdditionalVirtualParameters.EpsilonVGammaVirtualContactRatioCalc(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfanProfileContactRatio	= AdditionalVirtualParameters.EpsilonVAlfanProfileContactRatioCalc(characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio);

			// Coast ratios repeat the drive chain with coast inputs. For non-hypoid gears several
			// of those inputs are 0, so the coast ratios are computed from zeros.
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio	= AdditionalVirtualParameters.EpsilonVAlfaTransverseContactRatioCalc(characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio		= AdditionalVirtualParameters.EpsilonVBetaFaceContactRatioCalc(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BasicVirtualParam.LinearToothAngle, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio	= AdditionalVirtualParameters.EpsilonVGammaVirtualContactRatioCalc(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfanProfileContactRatio	= AdditionalVirtualParameters.EpsilonVAlfanProfileContactRatioCalc(characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio);

			// Contact line distances are computed for three positions (tip, middle, root) and two
			// calc types (surface durability and tooth root strength) on each flank, twelve calls
			// in all. Each uses the base pitch, BetaVb and the transverse and face ratios of its
			// flank.
			characteristics.ContactLineLength.FDistanceSurface.FTipContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.SurfaceDurability, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.ContactLineLength.FDistanceSurface.FTipContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.SurfaceDurability, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			characteristics.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.SurfaceDurability, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.SurfaceDurability, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			characteristics.ContactLineLength.FDistanceSurface.FRootContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.SurfaceDurability, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.ContactLineLength.FDistanceSurface.FRootContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.SurfaceDurability, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			// The ToothRootStrength variant repeats the three positions with identical inputs;
			// only the calc type differs. These distances feed the tooth-root contact line
			// lengths.
			characteristics.ContactLineLength.FDistanceTooth.FTipContactLineDistance.DriveSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.ToothRootStrength, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.ContactLineLength.FDistanceTooth.FTipContactLineDistance.CoastSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Tip, BevelContactLineCalcType.ToothRootStrength, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			characteristics.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.DriveSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.ToothRootStrength, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.CoastSide	= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Middle, BevelContactLineCalcType.ToothRootStrength, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			characteristics.ContactLineLength.FDistanceTooth.FRootContactLineDistance.DriveSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.ToothRootStrength, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			characteristics.ContactLineLength.FDistanceTooth.FRootContactLineDistance.CoastSide		= ContactLineLengthParametrs.FContactLineDistance.
				FContactLineDistanceCalc(BevelContactLineInTheZoneOfActionType.Root, BevelContactLineCalcType.ToothRootStrength, characteristics.AdditionalVirtualParam.PvetTransverseBasePitch.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);

			// The maximum distance per flank comes from BetaVb, effective width, gamma and path of
			// contact. It is an input to every contact line length and every related peak load.
			characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide						= ContactLineLengthParametrs.FContactLineDistanceMaxCalc(characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide);
			characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide						= ContactLineLengthParametrs.FContactLineDistanceMaxCalc(characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide);

			// Each contact line length takes its position's distance, the maximum distance and the
			// flank geometry. Surface lengths feed the peak-load areas, and the middle one also
			// feeds the nominal contact stress.
			characteristics.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceSurface.FTipContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			characteristics.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceSurface.FTipContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			characteristics.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			characteristics.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			characteristics.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceSurface.FRootContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			characteristics.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceSurface.FRootContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			// Tooth-root contact line lengths use the ToothRootStrength distances. Their middle
			// length feeds LbbContactLine and through it YBS.
			characteristics.ContactLineLength.LbContactLineTooth.LbTipContactLineLength.DriveSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceTooth.FTipContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			characteristics.ContactLineLength.LbContactLineTooth.LbTipContactLineLength.CoastSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceTooth.FTipContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			characteristics.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.DriveSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			characteristics.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.CoastSide		= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceTooth.FMiddleContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			characteristics.ContactLineLength.LbContactLineTooth.LbRootContactLineLength.DriveSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceTooth.FRootContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.AdditionalVirtualParam.GammaAngle.DriveSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.DriveSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide);
			characteristics.ContactLineLength.LbContactLineTooth.LbRootContactLineLength.CoastSide			= ContactLineLengthParametrs.LbContactLineLength.
				LbContactLineLengthCalc(characteristics.ContactLineLength.FDistanceTooth.FRootContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.AdditionalVirtualParam.GammaAngle.CoastSide, characteristics.AdditionalVirtualParam.GvaLengthOfPathOfContactVirtual.CoastSide, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide);

			// Related peak loads PStar per position and flank come from profile crowning, the
			// surface distance at that position and the maximum distance.
			characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.DriveSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(characteristics.InputParam.Contact.ProfileCrowning, characteristics.ContactLineLength.FDistanceSurface.FTipContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.CoastSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(characteristics.InputParam.Contact.ProfileCrowning, characteristics.ContactLineLength.FDistanceSurface.FTipContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide);

			characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.DriveSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(characteristics.InputParam.Contact.ProfileCrowning, characteristics.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.CoastSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(characteristics.InputParam.Contact.ProfileCrowning, characteristics.ContactLineLength.FDistanceSurface.FMiddleContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide);

			characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.DriveSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(characteristics.InputParam.Contact.ProfileCrowning, characteristics.ContactLineLength.FDistanceSurface.FRootContactLineDistance.DriveSide, characteristics.ContactLineLength.FContactLineDistanceMax.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.CoastSide	= ContactStressParametrs.ZLSFactorParameters.PStarRelatedPeakLoad.
				PStarRelatedPeakLoadCalc(characteristics.InputParam.Contact.ProfileCrowning, characteristics.ContactLineLength.FDistanceSurface.FRootContactLineDistance.CoastSide, characteristics.ContactLineLength.FContactLineDistanceMax.CoastSide);

			// Each area pairs a peak load with the surface contact line length at the same
			// position. The tip, middle and root areas together give VRatio.
			characteristics.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.DriveSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.DriveSide, characteristics.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.CoastSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarTipRelatedPeakLoad.CoastSide, characteristics.ContactLineLength.LbContactLineSurface.LbTipContactLineLength.CoastSide);

			characteristics.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.DriveSide	= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.DriveSide, characteristics.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.CoastSide	= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarMiddleRelatedPeakLoad.CoastSide, characteristics.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.CoastSide);

			characteristics.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.DriveSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.DriveSide, characteristics.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.CoastSide		= ContactStressParametrs.ZLSFactorParameters.AContactLineArea.
				AContactLineAreaCalc(characteristics.ContactStress.ZLSFactorParam.PStarPeakLoad.PStarRootRelatedPeakLoad.CoastSide, characteristics.ContactLineLength.LbContactLineSurface.LbRootContactLineLength.CoastSide);

			// VRatio per flank combines the tip, middle and root areas. It is the only input to
			// the computed ZLS.
			characteristics.ContactStress.ZLSFactorParam.VRatio.DriveSide		= ContactStressParametrs.ZLSFactorParameters.VRatioCalc(characteristics.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.DriveSide, characteristics.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.DriveSide, characteristics.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.DriveSide);
			characteristics.ContactStress.ZLSFactorParam.VRatio.CoastSide		= ContactStressParametrs.ZLSFactorParameters.VRatioCalc(characteristics.ContactStress.ZLSFactorParam.AArea.ATipContactLineArea.CoastSide, characteristics.ContactStress.ZLSFactorParam.AArea.AMiddleContactLineArea.CoastSide, characteristics.ContactStress.ZLSFactorParam.AArea.ARootContactLineArea.CoastSide);

			// ZLS is user-entered or computed from VRatio per flank. It feeds the computed YLS,
			// the KHAlfa bound and the nominal contact stress, so each of those follows this
			// choice.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZLSFactor.UseValue)
			{
				characteristics.ContactStress.DriveSide.ZLSFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZLSFactor.Value;
			}
			else
			{
				characteristics.ContactStress.DriveSide.ZLSFactor = ContactStressParametrs.ZLSFactorCalc(characteristics.ContactStress.ZLSFactorParam.VRatio.DriveSide);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZLSFactor.UseValue)
			{
				characteristics.ContactStress.CoastSide.ZLSFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZLSFactor.Value;
			}
			else
			{
				characteristics.ContactStress.CoastSide.ZLSFactor = ContactStressParametrs.ZLSFactorCalc(characteristics.ContactStress.ZLSFactorParam.VRatio.CoastSide);
			}

			// The load sharing ratio at the critical point is fixed at 1 for both flanks. Its only
			// reader is the KHAlfa bound.
			characteristics.ContactStress.DriveSide.EpsilonEILoadSharingRatioAtCriticalPoint	= 1;
			characteristics.ContactStress.CoastSide.EpsilonEILoadSharingRatioAtCriticalPoint	= 1;
			// YLS is derived from the same flank's ZLS when not entered, so it must follow the ZLS
			// choice. An entered ZLS therefore also reaches the computed YLS.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YLSFactor.UseValue)
			{
				characteristics.BendingStress.YLSFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YLSFactor.Value;
			}
			else
			{
				characteristics.BendingStress.YLSFactor.DriveSide = BendingStressParametrs.YLSFactorCalc(characteristics.ContactStress.DriveSide.ZLSFactor);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YLSFactor.UseValue)
			{
				characteristics.BendingStress.YLSFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YLSFactor.Value;
			}
			else
			{
				characteristics.BendingStress.YLSFactor.CoastSide = BendingStressParametrs.YLSFactorCalc(characteristics.ContactStress.CoastSide.ZLSFactor);
			}

			// The bending load sharing ratio is fixed at 1 and is read only by the KFAlfa bound.
			characteristics.BendingStress.EpsilonELoadSharingRatio.DriveSide					= 1;
			characteristics.BendingStress.EpsilonELoadSharingRatio.CoastSide					= 1;

			// KA takes the user value or KADynamicFactorCalc, which takes no arguments. KA then
			// enters CF, preliminary Kv, FmtH and both stress levels, so it must be set before all
			// of them.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KADynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KADynamicFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KADynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KADynamicFactor = DynamicParametrs.KADynamicFactorCalc();
			}

			// The relative hypoid offset uses the offset a and the wheel mean pitch diameter. It
			// adjusts the final Kv, KHAlfa and KFAlfa.
			characteristics.DynamicParam.ARelRelativeHypoidOffset				= DynamicParametrs.ARelRelativeHypoidOffsetCalc(calcData.BevelTypeModelData.HypoidOffset_a, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel);
			// Relative mass per member uses its mean diameter, both generated pressure angles and
			// the scaled density. The resulting pair then gives one reduced mass per millimetre of
			// face width.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.RelativeMass.Pinion		= DynamicParametrs.KvBDynamicFactorParam.RelativeMassCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Pinion, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide, characteristics.InputParam.Material.Density.Pinion);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.RelativeMass.Wheel			= DynamicParametrs.KvBDynamicFactorParam.RelativeMassCalc(calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter.Wheel, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide, characteristics.InputParam.Material.Density.Wheel);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.MredMassPerMillimetreFaceWidth	= DynamicParametrs.KvBDynamicFactorParam.MredMassPerMillimetreFaceWidthCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.RelativeMass);

			// CF per flank depends on KA, the virtual tangential force and that flank's effective
			// width. With a zero coast width for non-hypoid gears, the coast CF is computed from
			// that zero.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CFCorrectionFactor	= DynamicParametrs.KvBDynamicFactorParam.CFCorrectionFactorCalc(characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.DriveSide);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CFCorrectionFactor	= DynamicParametrs.KvBDynamicFactorParam.CFCorrectionFactorCalc(characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.AdditionalVirtualParam.BveffEffectiveFaceWidthVirtual.CoastSide);

			// Mean mesh stiffness Cgamma comes from CF of the same flank. It feeds the resonance
			// speed and the unbounded KHAlfa.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CgammaMeanValueOfMeshStiffness		= DynamicParametrs.KvBDynamicFactorParam.CgammaMeanValueOfMeshStiffnessCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CFCorrectionFactor);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CgammaMeanValueOfMeshStiffness	= DynamicParametrs.KvBDynamicFactorParam.CgammaMeanValueOfMeshStiffnessCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CFCorrectionFactor);

			// Resonance speed uses the real pinion tooth count from the geometry, not the virtual
			// number, together with the reduced mass and that flank's Cgamma.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NEResonanceSpeedPinion	= DynamicParametrs.KvBDynamicFactorParam.NEResonanceSpeedPinionCalc(calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion, characteristics.DynamicParam.KvPreliminaryDynamicFactor.MredMassPerMillimetreFaceWidth, characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CgammaMeanValueOfMeshStiffness);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NEResonanceSpeedPinion	= DynamicParametrs.KvBDynamicFactorParam.NEResonanceSpeedPinionCalc(calcData.BevelStandardGeometricalParameters.TeethNumber.Pinion, characteristics.DynamicParam.KvPreliminaryDynamicFactor.MredMassPerMillimetreFaceWidth, characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CgammaMeanValueOfMeshStiffness);

			// The dimensionless reference speed relates the actual pinion speed to the resonance
			// speed of each flank.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NDimensionlessReferenceSpeed	= DynamicParametrs.KvBDynamicFactorParam.NDimensionlessReferenceSpeedCalc(calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NEResonanceSpeedPinion);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NDimensionlessReferenceSpeed	= DynamicParametrs.KvBDynamicFactorParam.NDimensionlessReferenceSpeedCalc(calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NEResonanceSpeedPinion);

			// Cv per flank depends only on the total virtual contact ratio.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.InfluenceFactorCv	= DynamicParametrs.KvBDynamicFactorParam.InfluenceFactorcalc(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.InfluenceFactorCv	= DynamicParametrs.KvBDynamicFactorParam.InfluenceFactorcalc(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio);

			// Single stiffness Cdash also comes from CF. It feeds only the preliminary Kv.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CdashSingleStiffness	= DynamicParametrs.KvBDynamicFactorParam.CdashSingleStiffnessCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CFCorrectionFactor);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CdashSingleStiffness	= DynamicParametrs.KvBDynamicFactorParam.CdashSingleStiffnessCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CFCorrectionFactor);

			// Single pitch deviation is computed once, for both flanks, from the input pair. The
			// result feeds the running-in allowance, preliminary Kv and KHAlfa.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation			= DynamicParametrs.KvBDynamicFactorParam.FptSinglePitchDeviationCalc(characteristics.InputParam.Manufacturing.FptSinglePitchDeviation);
			// The running-in allowance needs SigmaHlim already chosen, plus both tangential
			// speeds, fpt and both material abbreviations. One value is shared by both flanks.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance			= DynamicParametrs.KvBDynamicFactorParam.YaRunningInAllowanceCalc(characteristics.DynamicParam.ForceParam.VmtNominalTangentialSpeed, characteristics.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.CalcMaterialParam.SigmaHlim);

			// The preliminary Kv per flank gathers eight inputs: KA, reference speed, virtual face
			// width, fpt, running-in allowance, Cdash, virtual tangential force and Cv.
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.KvPreliminaryDynamicFactor	= DynamicParametrs.KvBDynamicFactorParam.KvPreliminaryDynamicFactorCalc(characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.NDimensionlessReferenceSpeed, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, characteristics.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, characteristics.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance, characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CdashSingleStiffness, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.InfluenceFactorCv);
			characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.KvPreliminaryDynamicFactor	= DynamicParametrs.KvBDynamicFactorParam.KvPreliminaryDynamicFactorCalc(characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.NDimensionlessReferenceSpeed, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, characteristics.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, characteristics.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance, characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CdashSingleStiffness, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.InfluenceFactorCv);

			// The final drive Kv is user-entered or computed from the preliminary value and the
			// relative hypoid offset.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorDrive.UseValue)
			{
				characteristics.DynamicParam.KvDynamicFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorDrive.Value;
			}
			else
			{
				characteristics.DynamicParam.KvDynamicFactor.DriveSide = DynamicParametrs.KvDynamicFactorCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.KvPreliminaryDynamicFactor, characteristics.DynamicParam.ARelRelativeHypoidOffset);
			}
			
			// Only hypoid gears get a coast Kv of their own, with its own override. Other types
			// copy the drive value, so the coast Kv in the output equals the drive one.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorCoast.UseValue)
				{
					characteristics.DynamicParam.KvDynamicFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoCommonCoefficients.KvDynamicFactorCoast.Value;
				}
				else
				{
					characteristics.DynamicParam.KvDynamicFactor.CoastSide = DynamicParametrs.KvDynamicFactorCalc(characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.KvPreliminaryDynamicFactor, characteristics.DynamicParam.ARelRelativeHypoidOffset);
				}
			}
			else
			{
				characteristics.DynamicParam.KvDynamicFactor.CoastSide = characteristics.DynamicParam.KvDynamicFactor.DriveSide;
			}
			
			// KHBeta is one value for both flanks, from contact pattern and mounting conditions
			// unless entered. It feeds KFBeta and FmtH, and it enters the contact stress.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.KHBetaDynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KHBetaDynamicFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.KHBetaDynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KHBetaDynamicFactor = DynamicParametrs.KHBetaDynamicFactorCalc(characteristics.InputParam.Contact.ContactPattern, characteristics.InputParam.Contact.MountingConditions);
			}

			// Cutter radius and blade groups start at 0 and are set per calculation standard. A
			// standard matched by none of the branches leaves both 0 for the KFBeta parameters.
			double cutterRadius	= 0;
			double numberOfBladeGroups = 0;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509)
			{
				cutterRadius = calcData.BevelStandardGeometricalParameters.ToolIso.CutterRadius;

				// Face hobbing takes the tool's number of blade groups. Any other ISO cutting
				// process counts as one group.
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
				// GOST and DIN store a cutter head diameter, so the radius is half of it; for
				// example 152.4 gives 76.2.
				cutterRadius = calcData.BevelStandardGeometricalParameters.ToolGost.GostCutterHeadDiameter / 2;
				numberOfBladeGroups	= 1;
			}
			else if (calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971)
			{
				cutterRadius = calcData.BevelStandardGeometricalParameters.ToolDin.CutterHeadDiameter / 2;
				numberOfBladeGroups	= 1;
			}
			
			// V0, Nu1, RomBeta and KF0 form a chain. Each uses the previous ones plus wheel
			// geometry and the cutter radius, so their order must stay as written.
			characteristics.DynamicParam.KFBetaDynamicFactorParameters.V0Param			= DynamicParametrs.KFBetaDynamicFactorParam.V0ParamCalc(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, numberOfBladeGroups, cutterRadius);
			characteristics.DynamicParam.KFBetaDynamicFactorParameters.Nu1Param			= DynamicParametrs.KFBetaDynamicFactorParam.Nu1ParamCalc(calcData.BevelStandardGeometricalParameters.Angles.PitchAngle.Wheel,
				calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
				calcData.BevelStandardGeometricalParameters.TeethNumber.Wheel, numberOfBladeGroups, cutterRadius, characteristics.DynamicParam.KFBetaDynamicFactorParameters.V0Param);
			// RomBeta receives the standard type and ToolIso.CuttingProcessesType, and it does so
			// for every standard.
			characteristics.DynamicParam.KFBetaDynamicFactorParameters.RomBetaLengthwiseToothMeanRadiusOfCurvature	= DynamicParametrs.KFBetaDynamicFactorParam.RomBetaCalc(calcData.BevelTypeModelData.StadardType,
				calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
				calcData.BevelStandardGeometricalParameters.ToolIso.CuttingProcessesType, cutterRadius, characteristics.DynamicParam.KFBetaDynamicFactorParameters.V0Param, characteristics.DynamicParam.KFBetaDynamicFactorParameters.Nu1Param);

			// KF0 receives the ISO, GOST and DIN form types together with the standard type, so
			// the calculator can pick the one that applies.
			characteristics.DynamicParam.KFBetaDynamicFactorParameters.KF0Coeff			= DynamicParametrs.KFBetaDynamicFactorParam.KF0CoeffCalc(calcData.BevelTypeModelData.StadardType, calcData.BevelTypeModelData.FormType, calcData.BevelTypeModelData.FormTypeGost,
				calcData.BevelTypeModelData.FormTypeDin, calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle.Wheel, calcData.BevelStandardGeometricalParameters.ConeDistance.MeanPitchConeDistance.Wheel,
				characteristics.DynamicParam.KFBetaDynamicFactorParameters.RomBetaLengthwiseToothMeanRadiusOfCurvature, cutterRadius);
			// The computed KFBeta depends on KHBeta and KF0, so KHBeta must be chosen first. An
			// entered KHBeta therefore also changes a computed KFBeta.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.KFBetaDynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KFBetaDynamicFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.KFBetaDynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KFBetaDynamicFactor = DynamicParametrs.KFBetaDynamicFactorCalc(characteristics.DynamicParam.KHBetaDynamicFactor, characteristics.DynamicParam.KFBetaDynamicFactorParameters.KF0Coeff);
			}
			// The determinant tangential force per flank multiplies in KA, that flank's Kv and
			// KHBeta with the virtual tangential force.
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.DriveSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.FmtHDeterminantTangentialForceCalc(characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.DriveSide, characteristics.DynamicParam.KHBetaDynamicFactor, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual);
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.CoastSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.FmtHDeterminantTangentialForceCalc(characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.CoastSide, characteristics.DynamicParam.KHBetaDynamicFactor, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual);

			// The unbounded preliminary KHAlfa per flank uses the total contact ratio, FmtH,
			// virtual face width, Cgamma, fpt and the running-in allowance.
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide = DynamicParametrs.KHFAlfaDynamicFactorParam.KHAlfaPreliminaryDynamicFactorCalc(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.DriveSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, characteristics.DynamicParam.KvPreliminaryDynamicFactor.DriveSide.CgammaMeanValueOfMeshStiffness, characteristics.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, characteristics.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance);
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide = DynamicParametrs.KHFAlfaDynamicFactorParam.KHAlfaPreliminaryDynamicFactorCalc(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.FmtHDeterminantTangentialForce.CoastSide, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, characteristics.DynamicParam.KvPreliminaryDynamicFactor.CoastSide.CgammaMeanValueOfMeshStiffness, characteristics.DynamicParam.KvPreliminaryDynamicFactor.FptSinglePitchDeviation, characteristics.DynamicParam.KvPreliminaryDynamicFactor.YaRunningInAllowance);
			
			// The unbounded KFAlfa is set equal to the unbounded KHAlfa. The two values differ
			// only after their separate bounds.
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide	= characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide;
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide	= characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide;
			
			// KHAlfaBoudary bounds the contact factor. It uses ZLS and the load sharing ratio at
			// the critical point, plus both contact ratios and BevelMethodB.
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.DriveSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KHAlfaBoudary(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide, characteristics.InputParam.BevelMethodB, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.ContactStress.DriveSide.ZLSFactor, characteristics.ContactStress.DriveSide.EpsilonEILoadSharingRatioAtCriticalPoint);
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.CoastSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KHAlfaBoudary(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide, characteristics.InputParam.BevelMethodB, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.ContactStress.CoastSide.ZLSFactor, characteristics.ContactStress.CoastSide.EpsilonEILoadSharingRatioAtCriticalPoint);
			
			// KFAlfaBoudary bounds the bending factor in the same way but uses YLS and the bending
			// load sharing ratio instead.
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.DriveSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KFAlfaBoudary(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.DriveSide, characteristics.InputParam.BevelMethodB, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.BendingStress.YLSFactor.DriveSide, characteristics.BendingStress.EpsilonELoadSharingRatio.DriveSide);
			characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.CoastSide	= DynamicParametrs.KHFAlfaDynamicFactorParam.
				KFAlfaBoudary(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactorWithoutBoudary.CoastSide, characteristics.InputParam.BevelMethodB, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVGammaVirtualContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.BendingStress.YLSFactor.CoastSide, characteristics.BendingStress.EpsilonELoadSharingRatio.CoastSide);

			// Final KHAlfa and KFAlfa both use KHFAlfaDynamicFactorCalc with the bounded value and
			// the relative hypoid offset. Each of the four values can be entered instead.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.KHAlfaDynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KHAlfaDynamicFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.KHAlfaDynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KHAlfaDynamicFactor.DriveSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.DriveSide, characteristics.DynamicParam.ARelRelativeHypoidOffset);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.KHAlfaDynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KHAlfaDynamicFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.KHAlfaDynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KHAlfaDynamicFactor.CoastSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KHAlfaPreliminaryDynamicFactor.CoastSide, characteristics.DynamicParam.ARelRelativeHypoidOffset);
			}

			// A computed KFAlfa starts from its own bounded value, not from KHAlfa, even though
			// both began from the same unbounded number.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.KFAlfaDynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KFAlfaDynamicFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.KFAlfaDynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KFAlfaDynamicFactor.DriveSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.DriveSide, characteristics.DynamicParam.ARelRelativeHypoidOffset);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.KFAlfaDynamicFactor.UseValue)
			{
				characteristics.DynamicParam.KFAlfaDynamicFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.KFAlfaDynamicFactor.Value;
			}
			else
			{
				characteristics.DynamicParam.KFAlfaDynamicFactor.CoastSide = DynamicParametrs.KHFAlfaDynamicFactorCalc
					(characteristics.DynamicParam.KHFAlfaDynamicFactorParameters.KFAlfaPreliminaryDynamicFactor.CoastSide, characteristics.DynamicParam.ARelRelativeHypoidOffset);
			}

			// ZMB per flank uses that flank's AlfaVet, the tip and base diameter pairs, the
			// virtual teeth numbers, and the transverse and face contact ratios of the flank.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZMBFactor.UseValue)
			{
				characteristics.ContactStress.DriveSide.ZMBFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZMBFactor.Value;
			}
			else
			{
				characteristics.ContactStress.DriveSide.ZMBFactor = ContactStressParametrs.ZMBFactorCalc(characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.DriveSide, characteristics.BasicVirtualParam.DvaTipDiameter,
					characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbBaseDiameterVirtual, characteristics.BasicVirtualParam.TeethNumber, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio,
					characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZMBFactor.UseValue)
			{
				characteristics.ContactStress.CoastSide.ZMBFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZMBFactor.Value;
			}
			else
			{
				characteristics.ContactStress.CoastSide.ZMBFactor = ContactStressParametrs.ZMBFactorCalc(characteristics.AdditionalVirtualParam.AlfaVetAngleVirtual.CoastSide, characteristics.BasicVirtualParam.DvaTipDiameter,
					characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbBaseDiameterVirtual, characteristics.BasicVirtualParam.TeethNumber, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio,
					characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}

			// ZK is a single value for both flanks. When it is not entered, a calculator that
			// takes no arguments supplies it.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZKFactor.UseValue)
			{
				characteristics.ContactStress.ZKFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZKFactor.Value;
			}
			else
			{
				characteristics.ContactStress.ZKFactor = ContactStressParametrs.ZKFactorCalc();
			}

			// ZXFactorCalc takes no arguments and returns a pair. It is called separately for each
			// member that is not entered, and only that member is kept.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Pinion.UseValue)
			{
				characteristics.ContactStress.ZXFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.ZXFactor.Pinion = ContactStressParametrs.ZXFactorCalc().Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Gear.UseValue)
			{
				characteristics.ContactStress.ZXFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZXFactor.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.ZXFactor.Wheel = ContactStressParametrs.ZXFactorCalc().Wheel;
			}

			// ZHyp is computed per flank only for hypoid gears. The inputs are the mean spiral
			// angles, the virtual tangential force, BetaB and the flank's generated pressure
			// angle.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZHypFactor.UseValue)
				{
					characteristics.ContactStress.DriveSide.ZHypFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZHypFactor.Value;
				}
				else
				{
					characteristics.ContactStress.DriveSide.ZHypFactor = ContactStressParametrs.ZHypFactorHypoidCalc
						(calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual,
						characteristics.AdditionalVirtualParam.BetaBAngle.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.DriveSide);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZHypFactor.UseValue)
				{
					characteristics.ContactStress.CoastSide.ZHypFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZHypFactor.Value;
				}
				else
				{
					characteristics.ContactStress.CoastSide.ZHypFactor = ContactStressParametrs.ZHypFactorHypoidCalc
						(calcData.BevelStandardGeometricalParameters.Angles.MeanSpiralAngle, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual,
						characteristics.AdditionalVirtualParam.BetaBAngle.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.GeneratedNormalPressureAngle.CoastSide);
				}
			}
			else
			{
				// Other gear types get only a drive-side ZHyp, from a no-argument calculator and
				// with no user override. The coast value is not assigned here.
				characteristics.ContactStress.DriveSide.ZHypFactor = ContactStressParametrs.ZHypFactorNonHypoidCalc();
			}

			// poissonRatioIso collects per-member Poisson ratios before user overrides. A member
			// whose determination type matches neither case keeps the initial value of this new
			// object.
			var poissonRatioIso = new ContactStressDataObj();

			// The table lookup by both material abbreviations supplies a default elastic modulus
			// pair and a ready-made ZE. The switch below writes into that modulus pair for
			// ByMaterialBase members.
			var factorZEParameres = IsoContactStressCalculation.ElasticModulusByTableCalc(characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.MaterialsAbbreviationWheel);
			var elasticModulusIso = factorZEParameres.ElasticModulus;
			// ByMaterialBase takes both Poisson ratio and Young's modulus from the material input.
			// ByStandardTable keeps the table modulus and sets Poisson ratio to 0.3.
			switch (characteristics.InputParam.Material.MaterialsDeterminationTypePinion)
			{
				case IsoMaterialsDeterminationType.ByMaterialBase:
					poissonRatioIso.Pinion		= characteristics.InputParam.Material.PoissonRatio.Pinion;
					elasticModulusIso.Pinion	= characteristics.InputParam.Material.YoungModulus.Pinion;
					break;
				case IsoMaterialsDeterminationType.ByStandardTable:
					poissonRatioIso.Pinion		= 0.3;
					break;
				default:
					break;
			}
			// The wheel is handled the same way but writes the Gear members of the pairs. Those
			// are copied into the Wheel members of the contact stress data below.
			switch (characteristics.InputParam.Material.MaterialsDeterminationTypeWheel)
			{
				case IsoMaterialsDeterminationType.ByMaterialBase:
					poissonRatioIso.Gear		= characteristics.InputParam.Material.PoissonRatio.Wheel;
					elasticModulusIso.Gear		= characteristics.InputParam.Material.YoungModulus.Wheel;
					break;
				case IsoMaterialsDeterminationType.ByStandardTable:
					poissonRatioIso.Gear		= 0.3;
					break;
				default:
					break;
			}

			// Each user override of modulus or Poisson ratio is applied per member after the
			// defaults. The resulting pairs feed the computed ZE and are also shown in the output.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Pinion.UseValue)
			{
				characteristics.ContactStress.ElasticityModulus.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.ElasticityModulus.Pinion = elasticModulusIso.Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Pinion.UseValue)
			{
				characteristics.ContactStress.PoissonRatio.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.PoissonRatio.Pinion = poissonRatioIso.Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Gear.UseValue)
			{
				characteristics.ContactStress.ElasticityModulus.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.ElasticityModulus.Wheel = elasticModulusIso.Gear;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Gear.UseValue)
			{
				characteristics.ContactStress.PoissonRatio.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.PoissonRatio.Wheel = poissonRatioIso.Gear;
			}

			// ZE has three sources. An entered ZE comes first. Next is the table ZE, when no
			// modulus or Poisson override exists and both members use the standard table.
			// Otherwise ZE is computed from the final moduli and Poisson ratios, so any single
			// override moves ZE to the computed branch.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZEFactor.UseValue)
			{
				characteristics.ContactStress.ZEFactor = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZEFactor.Value;
			}
			else if (!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Pinion.UseValue &&
				!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Pinion.UseValue &&
				!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ElasticityModulus.Gear.UseValue &&
				!param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.PoissonRatio.Gear.UseValue &&
				characteristics.InputParam.Material.MaterialsDeterminationTypePinion == IsoMaterialsDeterminationType.ByStandardTable &&
				characteristics.InputParam.Material.MaterialsDeterminationTypeWheel == IsoMaterialsDeterminationType.ByStandardTable)
			{
				characteristics.ContactStress.ZEFactor = factorZEParameres.FactorZE;
			}
			else
			{
				characteristics.ContactStress.ZEFactor = ContactStressParametrs.ZEFactorCalc(characteristics.ContactStress.ElasticityModulus, characteristics.ContactStress.PoissonRatio);
			}

			// ZL per member uses the shared viscosity and that member's chosen SigmaHlim.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Pinion.UseValue)
			{
				characteristics.ContactStress.ZLFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.ZLFactor.Pinion = ContactStressParametrs.ZLFactorCalc(characteristics.InputParam.Contact.V40NominalViscosity, characteristics.CalcMaterialParam.SigmaHlim.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Gear.UseValue)
			{
				characteristics.ContactStress.ZLFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZLFactor.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.ZLFactor.Wheel = ContactStressParametrs.ZLFactorCalc(characteristics.InputParam.Contact.V40NominalViscosity, characteristics.CalcMaterialParam.SigmaHlim.Wheel);
			}

			// ZV for both members uses the wheel tangential speed together with each member's
			// SigmaHlim.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Pinion.UseValue)
			{
				characteristics.ContactStress.ZVFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.ZVFactor.Pinion = ContactStressParametrs.ZVFactorCalc(characteristics.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Wheel, characteristics.CalcMaterialParam.SigmaHlim.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Gear.UseValue)
			{
				characteristics.ContactStress.ZVFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZVFactor.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.ZVFactor.Wheel = ContactStressParametrs.ZVFactorCalc(characteristics.DynamicParam.ForceParam.VmtNominalTangentialSpeed.Wheel, characteristics.CalcMaterialParam.SigmaHlim.Wheel);
			}

			// Drive-side ZR uses the flank roughness pair, the drive RoRel and the member's
			// SigmaHlim.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Pinion.UseValue)
			{
				characteristics.ContactStress.DriveSide.ZRFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.DriveSide.ZRFactor.Pinion = ContactStressParametrs.ZRFactorCalc(characteristics.InputParam.Manufacturing.Roughness, characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide, characteristics.CalcMaterialParam.SigmaHlim.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Gear.UseValue)
			{
				characteristics.ContactStress.DriveSide.ZRFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.DriveSide.ZRFactor.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.DriveSide.ZRFactor.Wheel = ContactStressParametrs.ZRFactorCalc(characteristics.InputParam.Manufacturing.Roughness, characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide, characteristics.CalcMaterialParam.SigmaHlim.Wheel);
			}

			// Coast ZR is set only for hypoid gears, matching the only case where coast contact
			// stresses and coast resources read it.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Pinion.UseValue)
				{
					characteristics.ContactStress.CoastSide.ZRFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Pinion.Value;
				}
				else
				{
					characteristics.ContactStress.CoastSide.ZRFactor.Pinion = ContactStressParametrs.ZRFactorCalc(characteristics.InputParam.Manufacturing.Roughness, characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide, characteristics.CalcMaterialParam.SigmaHlim.Pinion);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Gear.UseValue)
				{
					characteristics.ContactStress.CoastSide.ZRFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.CoastSide.ZRFactor.Gear.Value;
				}
				else
				{
					characteristics.ContactStress.CoastSide.ZRFactor.Wheel = ContactStressParametrs.ZRFactorCalc(characteristics.InputParam.Manufacturing.Roughness, characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide, characteristics.CalcMaterialParam.SigmaHlim.Wheel);
				}
			}

			// ZW uses the HB contact hardness pair. The calculator returns a pair and only the
			// needed member is taken.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Pinion.UseValue)
			{
				characteristics.ContactStress.ZWFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.ZWFactor.Pinion = ContactStressParametrs.ZWFactorCalc(characteristics.CalcMaterialParam.HBContactHardness).Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Gear.UseValue)
			{
				characteristics.ContactStress.ZWFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZWFactor.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.ZWFactor.Wheel = ContactStressParametrs.ZWFactorCalc(characteristics.CalcMaterialParam.HBContactHardness).Wheel;
			}

			// The first argument false selects the fatigue life factor from the member's cycle
			// count. The static factor computed further down passes true with otherwise identical
			// inputs.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Pinion.UseValue)
			{
				characteristics.ContactStress.ZNTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Pinion.Value;
			}
			else
			{
				characteristics.ContactStress.ZNTFactor.Pinion = ContactStressParametrs.ZNTFactorCalc(false,
					characteristics.InputParam.Contact.IsoPitsPermissiblePinion, characteristics.InputParam.Material.MaterialsAbbreviationPinion, RnPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Gear.UseValue)
			{
				characteristics.ContactStress.ZNTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoContactCoefficients.ZNTFactor.Gear.Value;
			}
			else
			{
				characteristics.ContactStress.ZNTFactor.Wheel = ContactStressParametrs.ZNTFactorCalc(false,
					characteristics.InputParam.Contact.IsoPitsPermissibleWheel, characteristics.InputParam.Material.MaterialsAbbreviationWheel, RnWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel);
			}

			// Static ZNT is always computed and has no user override. It is stored in the result
			// but not used in the stresses here.
			characteristics.ContactStress.ZNTFactorStatic.Pinion = ContactStressParametrs.ZNTFactorCalc(true,
				characteristics.InputParam.Contact.IsoPitsPermissiblePinion, characteristics.InputParam.Material.MaterialsAbbreviationPinion, RnPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion);
			characteristics.ContactStress.ZNTFactorStatic.Wheel = ContactStressParametrs.ZNTFactorCalc(true,
				characteristics.InputParam.Contact.IsoPitsPermissibleWheel, characteristics.InputParam.Material.MaterialsAbbreviationWheel, RnWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel);

			// sumQuantile takes the thickness coefficient from the source that matches the
			// standard. The three checks are separate, and since the standard has one value at
			// most one of them applies. For any other standard the pair keeps its initial values.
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

			// The drive YFA chain runs per member in this order: E, G, H, VTheta, root chord,
			// fillet radius, AlfaAn, GammaA, AlfaFan, bending arm, then YFA. Each step reads
			// results of the earlier ones, so the order must not change.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Wheel);

			// G uses module, the member's drive fillet radius, the dedendum factor and the profile
			// shift coefficient.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide,
				calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel);

			// H needs the drive-flank normal virtual teeth number and E, so E is computed first.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.EParam.Wheel);

			// VTheta combines teeth number, G and H. It then enters the root chord, fillet radius
			// and bending arm.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
				(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
				(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HParam.Wheel);

			// The per-side root chord uses module, fillet radius, teeth number, G and VTheta.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide,
				characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide,
				characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel);

			// The shared root chord field is filled from the drive-side chord, passing false and
			// 0. Drive-side YFA, La and Qs all read this shared field.
			characteristics.BendingStress.SFnToothRootChord.Pinion	= BendingStressParametrs.SFnToothRootChordCalc(false, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion, 0);
			characteristics.BendingStress.SFnToothRootChord.Wheel	= BendingStressParametrs.SFnToothRootChordCalc(false, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel, 0);

			// The fillet radius at the critical section uses the same inputs as the root chord. It
			// feeds only Qs and so YSa.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel);

			// AlfaAn comes from the drive-flank normal base and normal tip diameters of the
			// member.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
				(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
				(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel);

			// GammaA uses teeth number, AlfaAn, the mean normal pressure angle, the profile shift
			// and the thickness coefficient from sumQuantile.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
				(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Pinion,
				calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, sumQuantile.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
				(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Wheel,
				calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, sumQuantile.Wheel);

			// AlfaFan combines AlfaAn and GammaA. It enters both the bending arm and YFA.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
				(characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
				(characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaAnAngle.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Wheel);

			// The bending moment arm needs G, VTheta, AlfaFan and GammaA, so it is the last
			// parameter computed before YFA.
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Pinion);
			characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
				(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel,
				characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GParam.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.VThetaParam.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.GammaAAngle.Wheel);

			// YFA is entered or computed from module, the shared root chord, the bending arm, the
			// mean normal pressure angle and AlfaFan.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.DriveSideFactors.YFAFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.DriveSideFactors.YFAFactor.Pinion = BendingStressParametrs.BySideParameters.YFAFactorCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BendingStress.SFnToothRootChord.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Gear.UseValue)
			{
				characteristics.BendingStress.DriveSideFactors.YFAFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YFAFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.DriveSideFactors.YFAFactor.Wheel = BendingStressParametrs.BySideParameters.YFAFactorCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BendingStress.SFnToothRootChord.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.AlfaFanAngle.Wheel);
			}

			// La relates the root chord to the bending arm, and Qs relates the root chord to the
			// fillet radius. Together they give YSa.
			characteristics.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
				(characteristics.BendingStress.SFnToothRootChord.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion);
			characteristics.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
				(characteristics.BendingStress.SFnToothRootChord.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel);

			characteristics.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
				(characteristics.BendingStress.SFnToothRootChord.Pinion, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Pinion);
			characteristics.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
				(characteristics.BendingStress.SFnToothRootChord.Wheel, characteristics.BendingStress.DriveSideFactors.YFAFactorParam.RoFFilletRadius.Wheel);

			// YSa is entered or computed from La and Qs of the same member.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.DriveSideFactors.YSaFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.DriveSideFactors.YSaFactor.Pinion = BendingStressParametrs.BySideParameters.YSaFactorCalc
					(characteristics.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Pinion, characteristics.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Gear.UseValue)
			{
				characteristics.BendingStress.DriveSideFactors.YSaFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YSaFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.DriveSideFactors.YSaFactor.Wheel = BendingStressParametrs.BySideParameters.YSaFactorCalc
					(characteristics.BendingStress.DriveSideFactors.YSaFactorParam.LaParam.Wheel, characteristics.BendingStress.DriveSideFactors.YSaFactorParam.QsParam.Wheel);
			}

			// The coast bending chain runs only for hypoid gears. It repeats the drive chain with
			// coast fillet radii and coast virtual values.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.EParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, sumQuantile.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel = BendingStressParametrs.BySideParameters.YFAFactorParameters.GParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide,
					calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HParamCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.EParam.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.VThetaParamCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HParam.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide,
					characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.SFnToothRootChordBySideCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide,
					characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel);

				// The shared root chord field is overwritten with coast values here. Every
				// drive-side reader of it has already run; moving this block earlier would change
				// drive YFA and YSa.
				characteristics.BendingStress.SFnToothRootChord.Pinion	= BendingStressParametrs.SFnToothRootChordCalc(false, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Pinion, 0);
				characteristics.BendingStress.SFnToothRootChord.Wheel	= BendingStressParametrs.SFnToothRootChordCalc(false, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.SFnToothRootChordBySide.Wheel, 0);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.RoFFilletRadiusCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Pinion, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaAnAngleCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvbnBaseDiameterNormalVirtual.Wheel, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Pinion,
					calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Pinion, sumQuantile.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.GammaAAngleCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Wheel,
					calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient.Wheel, sumQuantile.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
					(characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Wheel	= BendingStressParametrs.BySideParameters.YFAFactorParameters.AlfaFanAngleCalc
					(characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaAnAngle.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Wheel);

				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion	= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Pinion, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Pinion,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Pinion);
				characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel		= BendingStressParametrs.BySideParameters.YFAFactorParameters.HFabendingMomentArmCalc
					(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.ZvnTeethNumberNormalVirtual.Wheel, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.DvanTipDiameterNormalVirtual.Wheel,
					characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GParam.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.VThetaParam.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.GammaAAngle.Wheel);
				
				// Coast YFA reads the overwritten root chord together with the coast bending arm
				// and angle.
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Pinion.UseValue)
				{
					characteristics.BendingStress.CoastSideFactors.YFAFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Pinion.Value;
				}
				else
				{
					characteristics.BendingStress.CoastSideFactors.YFAFactor.Pinion = BendingStressParametrs.BySideParameters.YFAFactorCalc
						(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BendingStress.SFnToothRootChord.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Pinion);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Gear.UseValue)
				{
					characteristics.BendingStress.CoastSideFactors.YFAFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YFAFactor.Gear.Value;
				}
				else
				{
					characteristics.BendingStress.CoastSideFactors.YFAFactor.Wheel = BendingStressParametrs.BySideParameters.YFAFactorCalc
						(calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, characteristics.BendingStress.SFnToothRootChord.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.AlfaFanAngle.Wheel);
				}

				// Coast La and Qs also read the overwritten coast root chord.
				characteristics.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
					(characteristics.BendingStress.SFnToothRootChord.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Pinion);
				characteristics.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.LaParamCalc
					(characteristics.BendingStress.SFnToothRootChord.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.HFabendingMomentArm.Wheel);

				characteristics.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Pinion	= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
					(characteristics.BendingStress.SFnToothRootChord.Pinion, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Pinion);
				characteristics.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Wheel		= BendingStressParametrs.BySideParameters.YSaFactorParameters.QsParamCalc
					(characteristics.BendingStress.SFnToothRootChord.Wheel, characteristics.BendingStress.CoastSideFactors.YFAFactorParam.RoFFilletRadius.Wheel);
				
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Pinion.UseValue)
				{
					characteristics.BendingStress.CoastSideFactors.YSaFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Pinion.Value;
				}
				else
				{
					characteristics.BendingStress.CoastSideFactors.YSaFactor.Pinion = BendingStressParametrs.BySideParameters.YSaFactorCalc
						(characteristics.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Pinion, characteristics.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Pinion);
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Gear.UseValue)
				{
					characteristics.BendingStress.CoastSideFactors.YSaFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YSaFactor.Gear.Value;
				}
				else
				{
					characteristics.BendingStress.CoastSideFactors.YSaFactor.Wheel = BendingStressParametrs.BySideParameters.YSaFactorCalc
						(characteristics.BendingStress.CoastSideFactors.YSaFactorParam.LaParam.Wheel, characteristics.BendingStress.CoastSideFactors.YSaFactorParam.QsParam.Wheel);
				}
			}

			// YEpsilon per flank comes from that flank's transverse and face contact ratios.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YEpsilonFactor.UseValue)
			{
				characteristics.BendingStress.YEpsilonFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YEpsilonFactor.Value;
			}
			else
			{
				characteristics.BendingStress.YEpsilonFactor.DriveSide = BendingStressParametrs.YEpsilonFactorCalc
					(characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByDriveSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YEpsilonFactor.UseValue)
			{
				characteristics.BendingStress.YEpsilonFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YEpsilonFactor.Value;
			}
			else
			{
				characteristics.BendingStress.YEpsilonFactor.CoastSide = BendingStressParametrs.YEpsilonFactorCalc
					(characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVAlfaTransverseContactRatio, characteristics.AdditionalVirtualParam.ByCoastSideVirtualParam.OverlapCoeff.EpsilonVBetaFaceContactRatio);
			}

			// YST uses a no-argument calculator that returns a pair, and only the needed member is
			// kept.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.YSTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.YSTFactor.Pinion = BendingStressParametrs.YSTFactorCalc().Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Gear.UseValue)
			{
				characteristics.BendingStress.YSTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YSTFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.YSTFactor.Wheel = BendingStressParametrs.YSTFactorCalc().Wheel;
			}

			// Developed length per flank uses the virtual face width and LinearToothAngle.
			// Together with the average tooth depth it yields the ABS, BBS and CBS parameters.
			characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide		= BendingStressParametrs.YBSFactorParameters.BaDevelopedLengthCalc(characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, characteristics.BasicVirtualParam.LinearToothAngle);
			characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide		= BendingStressParametrs.YBSFactorParameters.BaDevelopedLengthCalc(characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, characteristics.BasicVirtualParam.LinearToothAngle);

			// Average tooth depth is one value from mean whole depth, shared by both flanks.
			characteristics.BendingStress.YBSFactorParam.HAverageToothDepth					= BendingStressParametrs.YBSFactorParameters.HAverageToothDepthCalc(calcData.BevelStandardGeometricalParameters.Depth.MeanWholeDepth);

			// ABS, BBS and CBS per flank each combine the developed length of that flank with the
			// common average tooth depth.
			characteristics.BendingStress.YBSFactorParam.ABSParam.DriveSide		= BendingStressParametrs.YBSFactorParameters.ABSParamCalc(characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide, characteristics.BendingStress.YBSFactorParam.HAverageToothDepth);
			characteristics.BendingStress.YBSFactorParam.BBSParam.DriveSide		= BendingStressParametrs.YBSFactorParameters.BBSParamCalc(characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide, characteristics.BendingStress.YBSFactorParam.HAverageToothDepth);
			characteristics.BendingStress.YBSFactorParam.CBSParam.DriveSide		= BendingStressParametrs.YBSFactorParameters.CBSParamCalc(characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide, characteristics.BendingStress.YBSFactorParam.HAverageToothDepth);

			characteristics.BendingStress.YBSFactorParam.ABSParam.CoastSide		= BendingStressParametrs.YBSFactorParameters.ABSParamCalc(characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide, characteristics.BendingStress.YBSFactorParam.HAverageToothDepth);
			characteristics.BendingStress.YBSFactorParam.BBSParam.CoastSide		= BendingStressParametrs.YBSFactorParameters.BBSParamCalc(characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide, characteristics.BendingStress.YBSFactorParam.HAverageToothDepth);
			characteristics.BendingStress.YBSFactorParam.CBSParam.CoastSide		= BendingStressParametrs.YBSFactorParameters.CBSParamCalc(characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide, characteristics.BendingStress.YBSFactorParam.HAverageToothDepth);

			// LbbContactLine uses the middle tooth-root contact line length, BetaVb and
			// LinearToothAngle.
			characteristics.BendingStress.YBSFactorParam.LbbContactLine.DriveSide		= BendingStressParametrs.YBSFactorParameters.LbbContactLineCalc(characteristics.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.DriveSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, characteristics.BasicVirtualParam.LinearToothAngle);
			characteristics.BendingStress.YBSFactorParam.LbbContactLine.CoastSide		= BendingStressParametrs.YBSFactorParameters.LbbContactLineCalc(characteristics.ContactLineLength.LbContactLineTooth.LbMiddleContactLineLength.CoastSide, characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, characteristics.BasicVirtualParam.LinearToothAngle);

			// YBS is entered or computed from Lbb, ABS, BBS, CBS and the developed length of the
			// flank.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YBSFactor.UseValue)
			{
				characteristics.BendingStress.YBSFactor.DriveSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YBSFactor.Value;
			}
			else
			{
				characteristics.BendingStress.YBSFactor.DriveSide = BendingStressParametrs.YBSFactorCalc(characteristics.BendingStress.YBSFactorParam.LbbContactLine.DriveSide,
					characteristics.BendingStress.YBSFactorParam.ABSParam.DriveSide, characteristics.BendingStress.YBSFactorParam.BBSParam.DriveSide, characteristics.BendingStress.YBSFactorParam.CBSParam.DriveSide, characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.DriveSide);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YBSFactor.UseValue)
			{
				characteristics.BendingStress.YBSFactor.CoastSide = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YBSFactor.Value;
			}
			else
			{
				characteristics.BendingStress.YBSFactor.CoastSide = BendingStressParametrs.YBSFactorCalc(characteristics.BendingStress.YBSFactorParam.LbbContactLine.CoastSide,
					characteristics.BendingStress.YBSFactorParam.ABSParam.CoastSide, characteristics.BendingStress.YBSFactorParam.BBSParam.CoastSide, characteristics.BendingStress.YBSFactorParam.CBSParam.CoastSide, characteristics.BendingStress.YBSFactorParam.BaDevelopedLength.CoastSide);
			}

			// YRRelT per member uses BevelMethodB, the member's material and its root roughness.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.YRRelTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.YRRelTFactor.Pinion = BendingStressParametrs.YRRelTFactorCalc(characteristics.InputParam.BevelMethodB, characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Manufacturing.RoughnessTransition.Pinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Gear.UseValue)
			{
				characteristics.BendingStress.YRRelTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YRRelTFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.YRRelTFactor.Wheel = BendingStressParametrs.YRRelTFactorCalc(characteristics.InputParam.BevelMethodB, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Manufacturing.RoughnessTransition.Wheel);
			}

			// The drive fillet radii are gathered into a pair because YDeltaRelTFactorCalc takes
			// pairs and returns a pair.
			var filletRadius = new BevelDoublePair();
			filletRadius.Pinion	= characteristics.InputParam.Manufacturing.FilletRadiusPinion.DriveSide;
			filletRadius.Wheel	= characteristics.InputParam.Manufacturing.FilletRadiusWheel.DriveSide;
			// Each member calls the calculator with the full pairs and keeps only its own member
			// of the result.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(characteristics.InputParam.BevelMethodB,
					characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.YieldStress,
					calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadius, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
					calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, characteristics.BasicVirtualParam.LinearToothAngle,
					characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Pinion;
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Gear.UseValue)
			{
				characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.DriveSide.YDeltaRelTFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(characteristics.InputParam.BevelMethodB,
					characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.YieldStress,
					calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadius, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
					calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, characteristics.BasicVirtualParam.LinearToothAngle,
					characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Wheel;
			}
			// Coast YDeltaRelT is computed only for hypoid gears, using the coast fillet radii and
			// the coast BetaVb.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				var filletRadiusCoast = new BevelDoublePair();
				filletRadiusCoast.Pinion	= characteristics.InputParam.Manufacturing.FilletRadiusPinion.CoastSide;
				filletRadiusCoast.Wheel		= characteristics.InputParam.Manufacturing.FilletRadiusWheel.CoastSide;
				
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Pinion.UseValue)
				{
					characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Pinion.Value;
				}
				else
				{
					characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(characteristics.InputParam.BevelMethodB,
						characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.YieldStress,
						calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadiusCoast, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
						calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, characteristics.BasicVirtualParam.LinearToothAngle,
						characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Pinion;	
				}
				if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Gear.UseValue)
				{
					characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.CoastSide.YDeltaRelTFactor.Gear.Value;
				}
				else
				{
					characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel = BendingStressParametrs.BySideParameters.YDeltaRelTFactorCalc(characteristics.InputParam.BevelMethodB,
						characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.YieldStress,
						calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule, filletRadiusCoast, calcData.BevelStandardGeometricalParameters.Diameters.MeanPitchDiameter,
						calcData.BevelStandardGeometricalParameters.Angles.PitchAngle, calcData.BevelStandardGeometricalParameters.Depth.DedendumFactor, characteristics.BasicVirtualParam.LinearToothAngle,
						characteristics.AdditionalVirtualParam.BetaVbAngleVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Angles.MeanNormalPressureAngle, calcData.BevelStandardGeometricalParameters.Thickness.ProfileShiftCoefficient, sumQuantile).Wheel;
				}
			}

			// YX per member uses its material and the mean normal module.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.YXFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.YXFactor.Pinion = BendingStressParametrs.YXFactorCalc(characteristics.InputParam.Material.MaterialsAbbreviationPinion, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Gear.UseValue)
			{
				characteristics.BendingStress.YXFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YXFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.YXFactor.Wheel = BendingStressParametrs.YXFactorCalc(characteristics.InputParam.Material.MaterialsAbbreviationWheel, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule);
			}

			// YNT passes false for the fatigue value from the member's cycle count.
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Pinion.UseValue)
			{
				characteristics.BendingStress.YNTFactor.Pinion = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Pinion.Value;
			}
			else
			{
				characteristics.BendingStress.YNTFactor.Pinion = BendingStressParametrs.YNTFactorCalc(false, characteristics.InputParam.Material.MaterialsAbbreviationPinion,
					RnPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion);
			}
			if (param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Gear.UseValue)
			{
				characteristics.BendingStress.YNTFactor.Wheel = param.StrengthInput.StrengthIsoInput.StrengthIsoBendingCoefficients.YNTFactor.Gear.Value;
			}
			else
			{
				characteristics.BendingStress.YNTFactor.Wheel = BendingStressParametrs.YNTFactorCalc(false, characteristics.InputParam.Material.MaterialsAbbreviationWheel,
					RnWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel);
			}

			// Static YNT passes true and has no override. It is stored but not used in the
			// stresses here.
			characteristics.BendingStress.YNTFactorStatic.Pinion = BendingStressParametrs.YNTFactorCalc(true, characteristics.InputParam.Material.MaterialsAbbreviationPinion,
				RnPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion);
			characteristics.BendingStress.YNTFactorStatic.Wheel	 = BendingStressParametrs.YNTFactorCalc(true, characteristics.InputParam.Material.MaterialsAbbreviationWheel,
				RnWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel);

			// The nominal contact stress is computed once per flank. Its inputs are the normal
			// force, the middle surface contact line length, RoRel, ZMB, ZLS, ZE and ZK.
			characteristics.Stresses.DriveSide.SigmaH0ContactStress.Pinion	= CalculationStresses.SigmaH0ContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.DynamicParam.ForceParam.FnNominalNormalForceVirtual.DriveSide, characteristics.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.DriveSide, characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.DriveSide,
				characteristics.ContactStress.DriveSide.ZMBFactor, characteristics.ContactStress.DriveSide.ZLSFactor, characteristics.ContactStress.ZEFactor, characteristics.ContactStress.ZKFactor);
			// The wheel copies the pinion contact stress; only the permissible values and safety
			// factors differ by member.
			characteristics.Stresses.DriveSide.SigmaH0ContactStress.Wheel	= characteristics.Stresses.DriveSide.SigmaH0ContactStress.Pinion;
			// The contact stress takes the nominal stress with KA, the flank's Kv, KHBeta and the
			// flank's KHAlfa.
			characteristics.Stresses.DriveSide.SigmaHContactStress.Pinion	= CalculationStresses.SigmaHContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.Stresses.DriveSide.SigmaH0ContactStress.Pinion,
				characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.DriveSide, characteristics.DynamicParam.KHBetaDynamicFactor, characteristics.DynamicParam.KHAlfaDynamicFactor.DriveSide);
			characteristics.Stresses.DriveSide.SigmaHContactStress.Wheel	= characteristics.Stresses.DriveSide.SigmaHContactStress.Pinion;
			// Permissible contact stress per member combines SigmaHlim with ZNT, ZX, ZL, ZV, the
			// flank's ZR, ZW and the flank's ZHyp.
			characteristics.Stresses.DriveSide.SigmaHPPermissibleContactStress.Pinion	= CalculationStresses.SigmaHPPermissibleContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Pinion,
				characteristics.ContactStress.ZNTFactor.Pinion, characteristics.ContactStress.ZXFactor.Pinion, characteristics.ContactStress.ZLFactor.Pinion, characteristics.ContactStress.ZVFactor.Pinion, characteristics.ContactStress.DriveSide.ZRFactor.Pinion,
				characteristics.ContactStress.ZWFactor.Pinion, characteristics.ContactStress.DriveSide.ZHypFactor);
			characteristics.Stresses.DriveSide.SigmaHPPermissibleContactStress.Wheel	= CalculationStresses.SigmaHPPermissibleContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Wheel,
				characteristics.ContactStress.ZNTFactor.Wheel, characteristics.ContactStress.ZXFactor.Wheel, characteristics.ContactStress.ZLFactor.Wheel, characteristics.ContactStress.ZVFactor.Wheel, characteristics.ContactStress.DriveSide.ZRFactor.Wheel,
				characteristics.ContactStress.ZWFactor.Wheel, characteristics.ContactStress.DriveSide.ZHypFactor);
			// Each safety factor is computed from the contact stress and the permissible value of
			// that member.
			characteristics.Stresses.DriveSide.SHSafetyFactorContactStress.Pinion	= CalculationStresses.SHSafetyFactorContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.Stresses.DriveSide.SigmaHContactStress.Pinion, characteristics.Stresses.DriveSide.SigmaHPPermissibleContactStress.Pinion);
			characteristics.Stresses.DriveSide.SHSafetyFactorContactStress.Wheel	= CalculationStresses.SHSafetyFactorContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.Stresses.DriveSide.SigmaHContactStress.Wheel, characteristics.Stresses.DriveSide.SigmaHPPermissibleContactStress.Wheel);
			
			// The nominal bending stress per member uses the virtual tangential force, the virtual
			// face width and module. It also takes the flank's YFA, YSa, YEpsilon, YBS and YLS.
			characteristics.Stresses.DriveSide.SigmaF0BendingStress.Pinion	= CalculationStresses.SigmaF0BendingStressCalc(characteristics.InputParam.BevelMethodB, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
				characteristics.BendingStress.DriveSideFactors.YFAFactor.Pinion, characteristics.BendingStress.DriveSideFactors.YSaFactor.Pinion, characteristics.BendingStress.YEpsilonFactor.DriveSide, characteristics.BendingStress.YBSFactor.DriveSide, characteristics.BendingStress.YLSFactor.DriveSide);
			characteristics.Stresses.DriveSide.SigmaF0BendingStress.Wheel	= CalculationStresses.SigmaF0BendingStressCalc(characteristics.InputParam.BevelMethodB, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.DriveSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
				characteristics.BendingStress.DriveSideFactors.YFAFactor.Wheel, characteristics.BendingStress.DriveSideFactors.YSaFactor.Wheel, characteristics.BendingStress.YEpsilonFactor.DriveSide, characteristics.BendingStress.YBSFactor.DriveSide, characteristics.BendingStress.YLSFactor.DriveSide);
			// The bending stress takes the nominal value with KA, the flank's Kv, KFBeta and the
			// flank's KFAlfa.
			characteristics.Stresses.DriveSide.SigmaFBendingStress.Pinion	= CalculationStresses.SigmaFBendingStressCalc(characteristics.InputParam.BevelMethodB,
				characteristics.Stresses.DriveSide.SigmaF0BendingStress.Pinion, characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.DriveSide, characteristics.DynamicParam.KFBetaDynamicFactor,
				characteristics.DynamicParam.KFAlfaDynamicFactor.DriveSide);
			characteristics.Stresses.DriveSide.SigmaFBendingStress.Wheel	= CalculationStresses.SigmaFBendingStressCalc(characteristics.InputParam.BevelMethodB,
				characteristics.Stresses.DriveSide.SigmaF0BendingStress.Wheel, characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.DriveSide, characteristics.DynamicParam.KFBetaDynamicFactor,
				characteristics.DynamicParam.KFAlfaDynamicFactor.DriveSide);
			// Permissible bending stress combines SigmaFlim with YST, YNT, the flank's YDeltaRelT,
			// YRRelT and YX.
			characteristics.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Pinion	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
				(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Pinion, characteristics.BendingStress.YSTFactor.Pinion, characteristics.BendingStress.YNTFactor.Pinion, characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion, characteristics.BendingStress.YRRelTFactor.Pinion, characteristics.BendingStress.YXFactor.Pinion);
			characteristics.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Wheel	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
				(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Wheel, characteristics.BendingStress.YSTFactor.Wheel, characteristics.BendingStress.YNTFactor.Wheel, characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel, characteristics.BendingStress.YRRelTFactor.Wheel, characteristics.BendingStress.YXFactor.Wheel);
			// Each bending safety factor is computed from the bending stress and the permissible
			// value of that member.
			characteristics.Stresses.DriveSide.SFSafetyFactorBendingStress.Pinion	= CalculationStresses.SFSafetyFactorBendingStressCalc
				(characteristics.InputParam.BevelMethodB, characteristics.Stresses.DriveSide.SigmaFBendingStress.Pinion, characteristics.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Pinion);
			characteristics.Stresses.DriveSide.SFSafetyFactorBendingStress.Wheel	= CalculationStresses.SFSafetyFactorBendingStressCalc
				(characteristics.InputParam.BevelMethodB, characteristics.Stresses.DriveSide.SigmaFBendingStress.Wheel, characteristics.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Wheel);

			// Coast stresses are computed only for hypoid gears. For other types
			// Stresses.CoastSide is not assigned by this method.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 &&
				calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				characteristics.Stresses.CoastSide.SigmaH0ContactStress.Pinion	= CalculationStresses.SigmaH0ContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.DynamicParam.ForceParam.FnNominalNormalForceVirtual.CoastSide, characteristics.ContactLineLength.LbContactLineSurface.LbMiddleContactLineLength.CoastSide, characteristics.AdditionalVirtualParam.RoRelRelativeCurvatureRadius.CoastSide,
					characteristics.ContactStress.CoastSide.ZMBFactor, characteristics.ContactStress.CoastSide.ZLSFactor, characteristics.ContactStress.ZEFactor, characteristics.ContactStress.ZKFactor);
				characteristics.Stresses.CoastSide.SigmaH0ContactStress.Wheel	= characteristics.Stresses.CoastSide.SigmaH0ContactStress.Pinion;
				characteristics.Stresses.CoastSide.SigmaHContactStress.Pinion	= CalculationStresses.SigmaHContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.Stresses.CoastSide.SigmaH0ContactStress.Pinion,
					characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.CoastSide, characteristics.DynamicParam.KHBetaDynamicFactor, characteristics.DynamicParam.KHAlfaDynamicFactor.CoastSide);
				characteristics.Stresses.CoastSide.SigmaHContactStress.Wheel	= characteristics.Stresses.CoastSide.SigmaHContactStress.Pinion;
				characteristics.Stresses.CoastSide.SigmaHPPermissibleContactStress.Pinion	= CalculationStresses.SigmaHPPermissibleContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Pinion,
					characteristics.ContactStress.ZNTFactor.Pinion, characteristics.ContactStress.ZXFactor.Pinion, characteristics.ContactStress.ZLFactor.Pinion, characteristics.ContactStress.ZVFactor.Pinion, characteristics.ContactStress.CoastSide.ZRFactor.Pinion,
					characteristics.ContactStress.ZWFactor.Pinion, characteristics.ContactStress.CoastSide.ZHypFactor);
				characteristics.Stresses.CoastSide.SigmaHPPermissibleContactStress.Wheel	= CalculationStresses.SigmaHPPermissibleContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Wheel,
					characteristics.ContactStress.ZNTFactor.Wheel, characteristics.ContactStress.ZXFactor.Wheel, characteristics.ContactStress.ZLFactor.Wheel, characteristics.ContactStress.ZVFactor.Wheel, characteristics.ContactStress.CoastSide.ZRFactor.Wheel,
					characteristics.ContactStress.ZWFactor.Wheel, characteristics.ContactStress.CoastSide.ZHypFactor);
				characteristics.Stresses.CoastSide.SHSafetyFactorContactStress.Pinion	= CalculationStresses.SHSafetyFactorContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.Stresses.CoastSide.SigmaHContactStress.Pinion, characteristics.Stresses.CoastSide.SigmaHPPermissibleContactStress.Pinion);
				characteristics.Stresses.CoastSide.SHSafetyFactorContactStress.Wheel	= CalculationStresses.SHSafetyFactorContactStressCalc(characteristics.InputParam.BevelMethodB, characteristics.Stresses.CoastSide.SigmaHContactStress.Wheel, characteristics.Stresses.CoastSide.SigmaHPPermissibleContactStress.Wheel);

				characteristics.Stresses.CoastSide.SigmaF0BendingStress.Pinion	= CalculationStresses.SigmaF0BendingStressCalc(characteristics.InputParam.BevelMethodB, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
					characteristics.BendingStress.CoastSideFactors.YFAFactor.Pinion, characteristics.BendingStress.CoastSideFactors.YSaFactor.Pinion, characteristics.BendingStress.YEpsilonFactor.CoastSide, characteristics.BendingStress.YBSFactor.CoastSide, characteristics.BendingStress.YLSFactor.CoastSide);
				characteristics.Stresses.CoastSide.SigmaF0BendingStress.Wheel	= CalculationStresses.SigmaF0BendingStressCalc(characteristics.InputParam.BevelMethodB, characteristics.DynamicParam.ForceParam.FvmtNominalTangentialForceVirtual, characteristics.AdditionalVirtualParam.BvFaceWidthVirtual.CoastSide, calcData.BevelStandardGeometricalParameters.Module.MeanNormalModule,
					characteristics.BendingStress.CoastSideFactors.YFAFactor.Wheel, characteristics.BendingStress.CoastSideFactors.YSaFactor.Wheel, characteristics.BendingStress.YEpsilonFactor.CoastSide, characteristics.BendingStress.YBSFactor.CoastSide, characteristics.BendingStress.YLSFactor.CoastSide);
				characteristics.Stresses.CoastSide.SigmaFBendingStress.Pinion	= CalculationStresses.SigmaFBendingStressCalc(characteristics.InputParam.BevelMethodB,
					characteristics.Stresses.CoastSide.SigmaF0BendingStress.Pinion, characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.CoastSide, characteristics.DynamicParam.KFBetaDynamicFactor,
					characteristics.DynamicParam.KFAlfaDynamicFactor.CoastSide);
				characteristics.Stresses.CoastSide.SigmaFBendingStress.Wheel	= CalculationStresses.SigmaFBendingStressCalc(characteristics.InputParam.BevelMethodB,
					characteristics.Stresses.CoastSide.SigmaF0BendingStress.Wheel, characteristics.DynamicParam.KADynamicFactor, characteristics.DynamicParam.KvDynamicFactor.CoastSide, characteristics.DynamicParam.KFBetaDynamicFactor,
					characteristics.DynamicParam.KFAlfaDynamicFactor.CoastSide);
				characteristics.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Pinion	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
					(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Pinion, characteristics.BendingStress.YSTFactor.Pinion, characteristics.BendingStress.YNTFactor.Pinion, characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion, characteristics.BendingStress.YRRelTFactor.Pinion, characteristics.BendingStress.YXFactor.Pinion);
				characteristics.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Wheel	= CalculationStresses.SigmaFPPermissibleBendingStressCalc
					(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Wheel, characteristics.BendingStress.YSTFactor.Wheel, characteristics.BendingStress.YNTFactor.Wheel, characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel, characteristics.BendingStress.YRRelTFactor.Wheel, characteristics.BendingStress.YXFactor.Wheel);
				characteristics.Stresses.CoastSide.SFSafetyFactorBendingStress.Pinion	= CalculationStresses.SFSafetyFactorBendingStressCalc
					(characteristics.InputParam.BevelMethodB, characteristics.Stresses.CoastSide.SigmaFBendingStress.Pinion, characteristics.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Pinion);
				characteristics.Stresses.CoastSide.SFSafetyFactorBendingStress.Wheel	= CalculationStresses.SFSafetyFactorBendingStressCalc
					(characteristics.InputParam.BevelMethodB, characteristics.Stresses.CoastSide.SigmaFBendingStress.Wheel, characteristics.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Wheel);
			}

			// The coefficients window receives the final chosen values. Pair fields are assigned
			// as whole pairs, not member by member.
			characteristics.OutputParam.CoefficientsWindow.KADynamicFactor		= characteristics.DynamicParam.KADynamicFactor;
			characteristics.OutputParam.CoefficientsWindow.KvDynamicFactor.DriveSide	= characteristics.DynamicParam.KvDynamicFactor.DriveSide;
			characteristics.OutputParam.CoefficientsWindow.KvDynamicFactor.CoastSide	= characteristics.DynamicParam.KvDynamicFactor.CoastSide;

			// The contact tab shows the chosen coefficients together with the contact hardness
			// values and units as entered or looked up.
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.KHBetaDynamicFactor		= characteristics.DynamicParam.KHBetaDynamicFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.SigmaHlim				= characteristics.CalcMaterialParam.SigmaHlim;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ContactHardness			= characteristics.CalcMaterialParam.ConactHardnessValue;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ConactHardnessUnitPinion	= characteristics.CalcMaterialParam.ConactHardnessUnitPinion;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ConactHardnessUnitWheel	= characteristics.CalcMaterialParam.ConactHardnessUnitWheel;
			// Elastic modulus and Poisson ratio shown here are the values after overrides, the
			// same ones the computed ZE used.
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ElasticityModulus		= characteristics.ContactStress.ElasticityModulus;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.PoissonRatio			= characteristics.ContactStress.PoissonRatio;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZEFactor				= characteristics.ContactStress.ZEFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZKFactor				= characteristics.ContactStress.ZKFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZLFactor				= characteristics.ContactStress.ZLFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZNTFactor				= characteristics.ContactStress.ZNTFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZVFactor				= characteristics.ContactStress.ZVFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZWFactor				= characteristics.ContactStress.ZWFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.ZXFactor				= characteristics.ContactStress.ZXFactor;


			// Per-flank contact factors for the drive side are copied from the dynamic and contact
			// data.
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.KHAlfaDynamicFactor	= characteristics.DynamicParam.KHAlfaDynamicFactor.DriveSide;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZRFactor			= characteristics.ContactStress.DriveSide.ZRFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZLSFactor			= characteristics.ContactStress.DriveSide.ZLSFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZMBFactor			= characteristics.ContactStress.DriveSide.ZMBFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.DriveSide.ZHypFactor		= characteristics.ContactStress.DriveSide.ZHypFactor;

			// For non-hypoid gears the coast contact factors include zero ZLS and ZMB inputs and a
			// ZHyp not assigned by this method.
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.KHAlfaDynamicFactor	= characteristics.DynamicParam.KHAlfaDynamicFactor.CoastSide;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZRFactor			= characteristics.ContactStress.CoastSide.ZRFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZLSFactor			= characteristics.ContactStress.CoastSide.ZLSFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZMBFactor			= characteristics.ContactStress.CoastSide.ZMBFactor;
			characteristics.OutputParam.CoefficientsWindow.ContactStressTab.CoastSide.ZHypFactor		= characteristics.ContactStress.CoastSide.ZHypFactor;


			// The bending tab mirrors the contact tab with KFBeta, SigmaFlim and the bending
			// hardness values and units.
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.KFBetaDynamicFactor		= characteristics.DynamicParam.KFBetaDynamicFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.SigmaFlim				= characteristics.CalcMaterialParam.SigmaFlim;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.BendingHardness			= characteristics.CalcMaterialParam.BendingHardnessValue;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.BendingHardnessUnitPinion	= characteristics.CalcMaterialParam.ToothHardnessUnitPinion;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.BendingHardnessUnitWheel	= characteristics.CalcMaterialParam.ToothHardnessUnitWheel;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.YNTFactor				= characteristics.BendingStress.YNTFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.YRRelTFactor			= characteristics.BendingStress.YRRelTFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.YSTFactor				= characteristics.BendingStress.YSTFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.YXFactor				= characteristics.BendingStress.YXFactor;

			// Drive-side bending factors are copied per flank; the YDeltaRelT, YFA and YSa entries
			// are copied as pairs.
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.KFAlfaDynamicFactor	= characteristics.DynamicParam.KFAlfaDynamicFactor.DriveSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YEpsilonFactor		= characteristics.BendingStress.YEpsilonFactor.DriveSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YBSFactor				= characteristics.BendingStress.YBSFactor.DriveSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YDeltaRelTFactor		= characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YFAFactor				= characteristics.BendingStress.DriveSideFactors.YFAFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YLSFactor				= characteristics.BendingStress.YLSFactor.DriveSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.DriveSide.YSaFactor				= characteristics.BendingStress.DriveSideFactors.YSaFactor;

			// Coast bending pairs for non-hypoid gears come from a coast chain that did not run,
			// so they hold whatever the object started with.
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.KFAlfaDynamicFactor	= characteristics.DynamicParam.KFAlfaDynamicFactor.CoastSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YEpsilonFactor		= characteristics.BendingStress.YEpsilonFactor.CoastSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YBSFactor				= characteristics.BendingStress.YBSFactor.CoastSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YDeltaRelTFactor		= characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YFAFactor				= characteristics.BendingStress.CoastSideFactors.YFAFactor;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YLSFactor				= characteristics.BendingStress.YLSFactor.CoastSide;
			characteristics.OutputParam.CoefficientsWindow.BendingStressTab.CoastSide.YSaFactor				= characteristics.BendingStress.CoastSideFactors.YSaFactor;

			// Вкладка "Оценка (Исо)"
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.Value	= characteristics.Stresses.DriveSide.SigmaHContactStress.Pinion;
			// Each stress is shown with its permissible value as the upper limit, and the check
			// passes when the stress is less or equal.
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.UpperLimit	= characteristics.Stresses.DriveSide.SigmaHPPermissibleContactStress.Pinion;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.Value	= characteristics.Stresses.DriveSide.SigmaHContactStress.Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.UpperLimit	= characteristics.Stresses.DriveSide.SigmaHPPermissibleContactStress.Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.Value	= characteristics.Stresses.DriveSide.SHSafetyFactorContactStress.Pinion;
			// Contact safety factors must reach at least 1 for both members.
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.LowerLimit	= 1;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.Value	= characteristics.Stresses.DriveSide.SHSafetyFactorContactStress.Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.LowerLimit	= 1;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// Coast outputs are filled for every gear type. For non-hypoid gears they come from
			// coast stresses this method does not assign.
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressPinion.Value		= characteristics.Stresses.CoastSide.SigmaHContactStress.Pinion;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressPinion.UpperLimit	= characteristics.Stresses.CoastSide.SigmaHPPermissibleContactStress.Pinion;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressWheel.Value			= characteristics.Stresses.CoastSide.SigmaHContactStress.Wheel;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressWheel.UpperLimit	= characteristics.Stresses.CoastSide.SigmaHPPermissibleContactStress.Wheel;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SigmaHContactStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressPinion.Value	= characteristics.Stresses.CoastSide.SHSafetyFactorContactStress.Pinion;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressPinion.LowerLimit	= 1;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressWheel.Value		= characteristics.Stresses.CoastSide.SHSafetyFactorContactStress.Wheel;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressWheel.LowerLimit	= 1;
			characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.SHSafetyFactorContactStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// Вкладка "Оценка (Исо)"
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.Value		= characteristics.Stresses.DriveSide.SigmaFBendingStress.Pinion;
			// The bending stress check uses the permissible bending stress as its upper limit in
			// the same way.
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.UpperLimit	= characteristics.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Pinion;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.Value			= characteristics.Stresses.DriveSide.SigmaFBendingStress.Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.UpperLimit	= characteristics.Stresses.DriveSide.SigmaFPPermissibleBendingStress.Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			// The bending safety limit depends on tooth form. Because && binds tighter than ||,
			// any standard with straight teeth gives 1.5. Otherwise a pinion mean spiral angle of
			// at most 5 degrees gives 1.5, and anything larger gives 1.3; for example 35 degrees
			// gives 1.3 and 0 degrees gives 1.5.
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.Value	= characteristics.Stresses.DriveSide.SFSafetyFactorBendingStress.Pinion;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Pinion <= 5)
			{
				characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else
			{
				characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.3;
			}
			// The safety factor passes when it is greater or equal to the chosen limit.
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			// The wheel uses the same rule but tests the wheel mean spiral angle in degrees.
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.Value	= characteristics.Stresses.DriveSide.SFSafetyFactorBendingStress.Wheel;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Wheel <= 5)
			{
				characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else
			{
				characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.3;
			}
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// Coast bending outputs are filled for every gear type, using coast stresses that only
			// hypoid gears compute.
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressPinion.Value		= characteristics.Stresses.CoastSide.SigmaFBendingStress.Pinion;
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressPinion.UpperLimit	= characteristics.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Pinion;
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressPinion.LimitCondition	= LimitCondition.LessOrEqual;

			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressWheel.Value			= characteristics.Stresses.CoastSide.SigmaFBendingStress.Wheel;
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressWheel.UpperLimit	= characteristics.Stresses.CoastSide.SigmaFPPermissibleBendingStress.Wheel;
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SigmaFBendingStressWheel.LimitCondition	= LimitCondition.LessOrEqual;

			// The coast pinion limit uses the same straight-tooth and spiral-angle rule as the
			// drive side.
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.Value		= characteristics.Stresses.CoastSide.SFSafetyFactorBendingStress.Pinion;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Pinion <= 5)
			{
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.5;
			}
			else
			{
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LowerLimit	= 1.3;
			}
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressPinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			// The coast wheel limit also tests the wheel mean spiral angle.
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.Value	= characteristics.Stresses.CoastSide.SFSafetyFactorBendingStress.Wheel;
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && calcData.BevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ||
				calcData.BevelTypeModelData.StadardType == CalcStandard.Din3971 && calcData.BevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
			{
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else if (calcData.BevelStandardGeometricalParameters.AnglesInDg.MeanSpiralAngle.Wheel <= 5)
			{
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.5;
			}
			else
			{
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LowerLimit	= 1.3;
			}
			characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.SFSafetyFactorBendingStressWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// consumptionPoint collects, per member, the value from ContactStressResource. That
			// value is then converted to a work resource for display.
			var consumptionPoint = new BevelDoublePair();
			// The resource calculation takes the material limit and all contact life-independent
			// factors. It also takes the actual contact stress, the pits flag, material,
			// stress-limit flag, safety factor and the pinion cycle count.
			consumptionPoint.Pinion		= CalculationResource.ContactStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Pinion, characteristics.ContactStress.ZXFactor.Pinion, characteristics.ContactStress.ZLFactor.Pinion, characteristics.ContactStress.ZVFactor.Pinion,
				characteristics.ContactStress.DriveSide.ZRFactor.Pinion, characteristics.ContactStress.ZWFactor.Pinion, characteristics.ContactStress.DriveSide.ZHypFactor, characteristics.Stresses.DriveSide.SigmaHContactStress.Pinion, characteristics.InputParam.Contact.IsoPitsPermissiblePinion,
				characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion, characteristics.Stresses.DriveSide.SHSafetyFactorContactStress.Pinion, RnPinion);
			// CyclesNumberToWorkResource uses the model gear ratio and pinion speed. The pair's
			// wheel member is not yet set at this point, but only .Pinion is read.
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.
				GearRatio, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPoint).Pinion;
			// The predicted resource must be at least the requested WorkResource.
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.LowerLimit	= characteristics.InputParam.WorkResource;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			// The wheel resource uses the wheel factors and RnWheel but the same drive-side
			// contact stress, since the mesh has one contact stress.
			consumptionPoint.Wheel		= CalculationResource.ContactStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Wheel, characteristics.ContactStress.ZXFactor.Wheel,
				characteristics.ContactStress.ZLFactor.Wheel, characteristics.ContactStress.ZVFactor.Wheel, characteristics.ContactStress.DriveSide.ZRFactor.Wheel, characteristics.ContactStress.ZWFactor.Wheel, characteristics.ContactStress.DriveSide.ZHypFactor, characteristics.Stresses.DriveSide.SigmaHContactStress.Wheel,
				characteristics.InputParam.Contact.IsoPitsPermissibleWheel, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel, characteristics.Stresses.DriveSide.SHSafetyFactorContactStress.Wheel, RnWheel);
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.
				GearRatio, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPoint).Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.LowerLimit		= characteristics.InputParam.WorkResource;
			characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// Coast contact resources are computed only for hypoid gears, into a separate pair so
			// drive values stay intact.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				var consumptionPointCoast = new BevelDoublePair();
				consumptionPointCoast.Pinion	= CalculationResource.ContactStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Pinion, characteristics.ContactStress.ZXFactor.Pinion, characteristics.ContactStress.ZLFactor.Pinion, characteristics.ContactStress.ZVFactor.Pinion,
					characteristics.ContactStress.CoastSide.ZRFactor.Pinion, characteristics.ContactStress.ZWFactor.Pinion, characteristics.ContactStress.CoastSide.ZHypFactor, characteristics.Stresses.CoastSide.SigmaHContactStress.Pinion, characteristics.InputParam.Contact.IsoPitsPermissiblePinion,
					characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion, characteristics.Stresses.CoastSide.SHSafetyFactorContactStress.Pinion, RnPinion);
				characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourcePinion.Value		= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
					calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Pinion;
				characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourcePinion.LowerLimit		= characteristics.InputParam.WorkResource;
				characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

				consumptionPointCoast.Wheel	= CalculationResource.ContactStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaHlim.Wheel, characteristics.ContactStress.ZXFactor.Wheel, characteristics.ContactStress.ZLFactor.Wheel, characteristics.ContactStress.ZVFactor.Wheel,
					characteristics.ContactStress.CoastSide.ZRFactor.Wheel, characteristics.ContactStress.ZWFactor.Wheel, characteristics.ContactStress.CoastSide.ZHypFactor, characteristics.Stresses.CoastSide.SigmaHContactStress.Wheel, characteristics.InputParam.Contact.IsoPitsPermissibleWheel,
					characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel, characteristics.Stresses.CoastSide.SHSafetyFactorContactStress.Wheel, RnWheel);
				characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
					calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Wheel;
				characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourceWheel.LowerLimit		= characteristics.InputParam.WorkResource;
				characteristics.OutputParam.SressResultWindow.CoastSide.ContactStressTab.ResourceWheel.LimitCondition	= LimitCondition.GreaterOrEqual;
			}

			// Bending resources follow the contact pattern, with SigmaFlim, YST, YDeltaRelT,
			// YRRelT, YX and the bending stress and safety factor of each member.
			var consumptionPointBend = new BevelDoublePair();
			consumptionPointBend.Pinion		= CalculationResource.BendingStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Pinion,
				characteristics.BendingStress.YSTFactor.Pinion, characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Pinion, characteristics.BendingStress.YRRelTFactor.Pinion, characteristics.BendingStress.YXFactor.Pinion,
				characteristics.Stresses.DriveSide.SigmaFBendingStress.Pinion, characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion, characteristics.Stresses.DriveSide.SFSafetyFactorBendingStress.Pinion, RnPinion);
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
				calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointBend).Pinion;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.LowerLimit		= characteristics.InputParam.WorkResource;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

			consumptionPointBend.Wheel		= CalculationResource.BendingStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Wheel,
				characteristics.BendingStress.YSTFactor.Wheel, characteristics.BendingStress.DriveSideFactors.YDeltaRelTFactor.Wheel, characteristics.BendingStress.YRRelTFactor.Wheel, characteristics.BendingStress.YXFactor.Wheel,
				characteristics.Stresses.DriveSide.SigmaFBendingStress.Wheel, characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel, characteristics.Stresses.DriveSide.SFSafetyFactorBendingStress.Wheel, RnWheel);
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
				calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointBend).Wheel;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.LowerLimit		= characteristics.InputParam.WorkResource;
			characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.LimitCondition	= LimitCondition.GreaterOrEqual;

			// Coast bending resources are computed only for hypoid gears.
			if (calcData.BevelTypeModelData.StadardType == CalcStandard.ISO23509 && calcData.BevelTypeModelData.FormType == BevelToothFormType.Hypoid)
			{
				var consumptionPointCoast = new BevelDoublePair();
				consumptionPointCoast.Pinion	= CalculationResource.BendingStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Pinion, characteristics.BendingStress.YSTFactor.Pinion,
					characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Pinion, characteristics.BendingStress.YRRelTFactor.Pinion, characteristics.BendingStress.YXFactor.Pinion, characteristics.Stresses.CoastSide.SigmaFBendingStress.Pinion,
					characteristics.InputParam.Material.MaterialsAbbreviationPinion, characteristics.InputParam.Material.HaveFatigueStressLimitPinion, characteristics.Stresses.CoastSide.SFSafetyFactorBendingStress.Pinion, RnPinion);
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourcePinion.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.
					GearRatio, calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Pinion;
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourcePinion.LowerLimit		= characteristics.InputParam.WorkResource;
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourcePinion.LimitCondition	= LimitCondition.GreaterOrEqual;

				consumptionPointCoast.Wheel		= CalculationResource.BendingStressResource(characteristics.InputParam.BevelMethodB, characteristics.CalcMaterialParam.SigmaFlim.Wheel,
					characteristics.BendingStress.YSTFactor.Wheel, characteristics.BendingStress.CoastSideFactors.YDeltaRelTFactor.Wheel, characteristics.BendingStress.YRRelTFactor.Wheel, characteristics.BendingStress.YXFactor.Wheel, characteristics.Stresses.CoastSide.SigmaFBendingStress.Wheel,
					characteristics.InputParam.Material.MaterialsAbbreviationWheel, characteristics.InputParam.Material.HaveFatigueStressLimitWheel, characteristics.Stresses.CoastSide.SFSafetyFactorBendingStress.Wheel, RnWheel);
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourceWheel.Value	= CalculationResource.CyclesNumberToWorkResource(calcData.BevelTypeModelData.GearRatio,
					calcData.BevelStandardGeometricalParameters.Power.RotationalSpeedPinion, consumptionPointCoast).Wheel;
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourceWheel.LowerLimit	= characteristics.InputParam.WorkResource;
				characteristics.OutputParam.SressResultWindow.CoastSide.BendingStressTab.ResourceWheel.LimitCondition= LimitCondition.GreaterOrEqual;
			}

			// Validity considers only the twelve drive-side checks. Coast results never clear the
			// flag, even for hypoid gears.
			if (!characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressPinion.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SigmaHContactStressWheel.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressPinion.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.SHSafetyFactorContactStressWheel.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourcePinion.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.ContactStressTab.ResourceWheel.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressPinion.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SigmaFBendingStressWheel.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressPinion.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.SFSafetyFactorBendingStressWheel.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourcePinion.IsInRange() ||
				!characteristics.OutputParam.SressResultWindow.DriveSide.BendingStressTab.ResourceWheel.IsInRange())
			{
				// The flag is only ever cleared here. When every drive check passes, it keeps the
				// value the new result object started with.
				characteristics.OutputParam.AreResultsValid = false;
			}

			// The returned object is new on each call and carries every intermediate value, not
			// only the output windows.
			return characteristics;
		}
	}
}
