/*
 * Builds the result records that the DIN/ISO and GOST outputs of a cylindrical gear pair are taken
 * from. They cover shaft and rim data for strength, DIN accuracy lengths, default ISO deviation
 * inputs, backlash and chordal thickness control, nominal general parameters, the helix angle for
 * the information table and values for the GOST symbolic drawing. Each method creates a new result
 * object and fills it from geometry computed earlier and passed in. Branching depends on the
 * shared `Data` settings (gear type, chosen control standard, user tolerance values, tolerance
 * calculation type) and on the `_isSecondCalculation` flag. `CalculateDefaultValue` produces the
 * nominal defaults that `CalculateIsoSizeDeviationsControl` falls back to whenever it does not
 * take user-entered values, so the defaults must be computed first.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
	partial class GeometryCalculation
	{
		/// <summary>
		///  Расчет параметров ИСО для расчета прочности
		/// </summary>
		/// <param name="estimatedParameters">Предварительные параметры</param>
		/// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
		/// <param name="typeModelData">Типо-размерные параметры</param>
		/// <returns></returns>
		private IsoParametersForStrengthCal CalculateIsoGeometricParametersForStrength(EstimatedParameters estimatedParameters,
			ExternalInternalDiameters externalInternalDiameters, TypeModelData typeModelData)
		{

			// The shaft diameter set just below is half the pinion tip diameter `Da1`, so it
			// equals the tip radius rather than a separately sized shaft.
			IsoParametersForStrengthCal isoParametersForStrength = new IsoParametersForStrengthCal();

			//Шестерни
			isoParametersForStrength.IsoShaftParameters.DiameterDsh = externalInternalDiameters.Da1 / 2;
			// Shaft length is three working pinion depths. For example, a depth of 20 gives L =
			// 60.
			isoParametersForStrength.IsoShaftParameters.LengthL = typeModelData.WorkPinionDepth * 3;
			// Offset S is a quarter of L, so for L = 60 it is 15. L must therefore be set before
			// this line.
			isoParametersForStrength.IsoShaftParameters.OffsetS = isoParametersForStrength.IsoShaftParameters.LengthL / 4;


			//Толщины обода
			isoParametersForStrength.ThicknessSRPinion = 3.5 * estimatedParameters.Module;
			// Pinion and gear get the same rim thickness of 3.5 modules. For example, module 2
			// gives 7.
			isoParametersForStrength.ThicknessSRGear = 3.5 * estimatedParameters.Module;

			return isoParametersForStrength;
		}

		/// <summary>
		/// Расчет параметров, необходимых для определения точности по ДИН
		/// </summary>
		/// <param name="typeModelData">Типо-размерные параметры</param>
		/// <returns></returns>
		private DinParametersForAccuracyCal Calculation(TypeModelData typeModelData)
		{
			// Only `DimensionLg` is filled here, from the working depths of the two wheels.
			DinParametersForAccuracyCal din = new DinParametersForAccuracyCal();

			// Lg is 1.25 × depth, first rounded up to a whole number and then up to the next
			// multiple of 10. For example, depth 17 gives 21.25, then 22, then 2.2, then 3, so Lg
			// = 30. Depth 16 gives exactly 20, which stays 20.
			din.DimensionLg.Pinion = Math.Ceiling(Math.Ceiling(1.25 * typeModelData.WorkPinionDepth) / 10) * 10;
			// Same rounding as for the pinion, using the gear's working depth.
			din.DimensionLg.Gear = Math.Ceiling(Math.Ceiling(1.25 * typeModelData.WorkGearDepth) / 10) * 10;

			return din;
		}

		/// <summary>
		/// Расчитать стандартные значения для параметров из ИСО (для вывода в документ)
		/// </summary>
		/// <param name="estimatedParameters">Предварительные параметры</param>
		/// <param name="typeModelData">Типо-размерные</param>
		/// <param name="diameters">Диаметры</param>
		/// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
		/// <param name="domainDefinition">Области определения</param>
		/// <param name="gearingBorders">Границы зацепления</param>
		/// <returns></returns>
		private IsoDeviationsParametersUserInput CalculateDefaultValue(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
			Diameters diameters, ExternalInternalDiameters externalInternalDiameters, DomainDefinition domainDefinition, GearingBorders gearingBorders)
		{
			// Every paired max/min value in these defaults is set equal, so the default input
			// describes a zero-width tolerance band around the nominal geometry.
			IsoDeviationsParametersUserInput isoDeviationsParametersUserInput = new IsoDeviationsParametersUserInput();

			//Номинальны толщины зубчатого колеса и шестерни
			isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion = AdjustedToothThicknessDinIso.CalculateNormalThickness(Data.Type,
				AnalysisType.Pinion, estimatedParameters, diameters, typeModelData, diameters.PinionBasicDiameter);
			// The minimum default thickness copies the maximum, which gives no thickness tolerance
			// by default.
			isoDeviationsParametersUserInput.ToothThicknessSbnMin.Pinion = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion;

			isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear = AdjustedToothThicknessDinIso.CalculateNormalThickness(Data.Type,
				AnalysisType.Gear, estimatedParameters, diameters, typeModelData, diameters.GearBasicDiameter);
			// For a rack pair the gear thickness is computed again on the pitch diameter instead
			// of the basic diameter, overwriting the value from the call above.
			// `CalculateIsoSizeDeviationsControl` makes the same switch for the gear diameter.
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
			{
				isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear = AdjustedToothThicknessDinIso.CalculateNormalThickness(Data.Type,
				AnalysisType.Gear, estimatedParameters, diameters, typeModelData, diameters.GearPitchDiameter);
			}
			// The minimum is copied after the rack override so that both limits hold the same
			// final value.
			isoDeviationsParametersUserInput.ToothThicknessSbnMin.Gear = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear;

			//Межосевые расстояния
			isoDeviationsParametersUserInput.CentralDistanceMax = Math.Abs(gearingBorders.CentralDistance);
			// For a rack, the rack center distance from the gearing borders replaces the ordinary
			// one. In both cases `Math.Abs` makes the stored distance non-negative whatever sign
			// the source has.
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
			{
				isoDeviationsParametersUserInput.CentralDistanceMax = Math.Abs(gearingBorders.RackCentralDistance);
			}
			// The default center distance band also has zero width: min equals max.
			isoDeviationsParametersUserInput.CentralDistanceMin = isoDeviationsParametersUserInput.CentralDistanceMax;

			//Измеряемые диаметры
			isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.UpperLimit = externalInternalDiameters.Da1;
			// The upper limit of the measurable diameter band is the tip diameter of each wheel.
			isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.UpperLimit = externalInternalDiameters.Da2;

			// The lower limit is twice the radius held in `RadiusIntersectionETPinion.Evol`,
			// giving a diameter in the same units as the upper limit.
			isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.LowerLimit = 2 * domainDefinition.RadiusIntersectionETPinion.Evol;
			isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.LowerLimit = 2 * domainDefinition.RadiusIntersectionETGear.Evol;

			// The pitch diameter is used as the measuring diameter only when it lies strictly
			// inside the band (lower limit, tip diameter). Otherwise the band midpoint is used.
			// For example, Da1 = 44, lower limit 36 and pitch 40 gives 40. With lower limit 41 the
			// pitch is out of band, so (44 + 41) / 2 = 42.5.
			if (externalInternalDiameters.Da1 <= diameters.PinionPitchDiameter ||
				2 * domainDefinition.RadiusIntersectionETPinion.Evol >= diameters.PinionPitchDiameter)
			{
				// Midpoint of upper and lower limits, used when the pitch diameter falls outside
				// the band.
				isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.Value =
					(isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.UpperLimit + isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.LowerLimit) / 2d;
			}
			else
			{
				// The pitch diameter lies inside the band, so it is used directly.
				isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.Value = diameters.PinionPitchDiameter;
			}

			// Same in-band test for the gear, using Da2 and the gear's intersection radius.
			if (externalInternalDiameters.Da2 <= diameters.GearPitchDiameter ||
				2 * domainDefinition.RadiusIntersectionETGear.Evol >= diameters.GearPitchDiameter)
			{
				isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.Value =
					(isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.UpperLimit + isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.LowerLimit) / 2d;
			}
			else
			{
				// Gear pitch diameter inside its band, so it is the default measuring diameter.
				isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.Value = diameters.GearPitchDiameter;
			}

			//Диаметры вершин зубьев колес и шестерни
			isoDeviationsParametersUserInput.DiameterDaMax.Pinion = externalInternalDiameters.Da1;
			// The default tip diameters have zero tolerance: min equals the nominal Da1, and the
			// gear's limits are set the same way from Da2.
			isoDeviationsParametersUserInput.DiameterDaMin.Pinion = isoDeviationsParametersUserInput.DiameterDaMax.Pinion;
			isoDeviationsParametersUserInput.DiameterDaMax.Gear = externalInternalDiameters.Da2;
			isoDeviationsParametersUserInput.DiameterDaMin.Gear = isoDeviationsParametersUserInput.DiameterDaMax.Gear;

			return isoDeviationsParametersUserInput;
		}

		/// <summary>
		/// Расчет параметров для контроля размеров и отклонений ИСО
		/// </summary>
		/// <param name="estimatedParameters">Предварительные параметры</param>
		/// <param name="typeModelData">Типо-размерные параметры</param>
		/// <param name="diameters">Диаметры</param>
		/// <param name="gearingBorders">Границы зацепления</param>
		/// <param name="isoDeviationsParametersUserInput"></param>
		/// <returns></returns>
		private IsoSizeDeviationsControl CalculateIsoSizeDeviationsControl(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
			Diameters diameters, GearingBorders gearingBorders, IsoDeviationsParametersUserInput isoDeviationsParametersUserInput)
		{
			// Computes backlash limits and chordal thickness limits from tooth thickness and
			// center distance limits. User tolerances or the defaults from `CalculateDefaultValue`
			// are chosen by the standard and the calculation pass.
			IsoSizeDeviationsControl isoSizeDeviationsControl = new IsoSizeDeviationsControl();

			// `isDinIso` is true only when the control standard is DIN ISO 21771 and the
			// `UseDin21773` option is off. User-entered thickness and center distance limits are
			// honoured only in that case.
			bool isDinIso;
			if (Data.OperatingCharacteristics.StandardizedControlParameters.ControlStandard == ControlStandard.DinIso21771 &&
				!Data.OperatingCharacteristics.StandardizedControlParameters.UseDin21773)
			{
				isDinIso = true;
			}
			else
			{
				isDinIso = false;
			}

			// These six limits are the thickness and center distance values actually used below,
			// resolved from user input or defaults.
			double ToothThicknessSbnMaxPinion;
			double ToothThicknessSbnMinPinion;
			double ToothThicknessSbnMaxGear;
			double ToothThicknessSbnMinGear;
			double CentralDistanceMax;
			double CentralDistanceMin;

			// Three-way choice, repeated for each of the six limits. On the first pass under
			// DIN/ISO, the user value is taken when its `UseValue` flag is set. On the second pass
			// under DIN/ISO, the stored value is taken regardless of the flag. In every other
			// case, including any non-DIN/ISO standard, the default from `CalculateDefaultValue`
			// is used.
			if (Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion.UseValue && isDinIso && !this._isSecondCalculation)
			{
				ToothThicknessSbnMaxPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion.Value;
			}
			else if (this._isSecondCalculation && isDinIso)
			{
				ToothThicknessSbnMaxPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Pinion.Value;
			}
			else
			{
				ToothThicknessSbnMaxPinion = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion;
			}

			// Minimum pinion thickness, resolved with the same rule as the maximum.
			if (Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion.UseValue && isDinIso && !this._isSecondCalculation)
			{
				ToothThicknessSbnMinPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion.Value;
			}
			else if (this._isSecondCalculation && isDinIso)
			{
				ToothThicknessSbnMinPinion = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Pinion.Value;
			}
			else
			{
				ToothThicknessSbnMinPinion = isoDeviationsParametersUserInput.ToothThicknessSbnMin.Pinion;
			}

			// Maximum gear thickness, resolved with the same rule.
			if (Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear.UseValue && isDinIso && !this._isSecondCalculation)
			{
				ToothThicknessSbnMaxGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear.Value;
			}
			else if (this._isSecondCalculation && isDinIso)
			{
				ToothThicknessSbnMaxGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMax.Gear.Value;
			}
			else
			{
				ToothThicknessSbnMaxGear = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear;
			}

			// Minimum gear thickness, resolved with the same rule.
			if (Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear.UseValue && isDinIso && !this._isSecondCalculation)
			{
				ToothThicknessSbnMinGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear.Value;
			}
			else if (this._isSecondCalculation && isDinIso)
			{
				ToothThicknessSbnMinGear = Data.DinIsoToleranceParameters.ToothThicknessSbnMin.Gear.Value;
			}
			else
			{
				ToothThicknessSbnMinGear = isoDeviationsParametersUserInput.ToothThicknessSbnMin.Gear;
			}

			// Maximum center distance, resolved with the same rule.
			if (Data.DinIsoToleranceParameters.CentralDistanceMax.UseValue && isDinIso && !this._isSecondCalculation)
			{
				CentralDistanceMax = Data.DinIsoToleranceParameters.CentralDistanceMax.Value;
			}
			else if (this._isSecondCalculation && isDinIso)
			{
				CentralDistanceMax = Data.DinIsoToleranceParameters.CentralDistanceMax.Value;
			}
			else
			{
				CentralDistanceMax = isoDeviationsParametersUserInput.CentralDistanceMax;
			}

			// Minimum center distance, resolved with the same rule.
			if (Data.DinIsoToleranceParameters.CentralDistanceMin.UseValue && isDinIso && !this._isSecondCalculation)
			{
				CentralDistanceMin = Data.DinIsoToleranceParameters.CentralDistanceMin.Value;
			}
			else if (this._isSecondCalculation && isDinIso)
			{
				CentralDistanceMin = Data.DinIsoToleranceParameters.CentralDistanceMin.Value;
			}
			else
			{
				CentralDistanceMin = isoDeviationsParametersUserInput.CentralDistanceMin;
			}

			// The resolved center distance limits are reported unchanged.
			isoSizeDeviationsControl.CenterDistanceMax = CentralDistanceMax;
			isoSizeDeviationsControl.CenterDistanceMin = CentralDistanceMin;


			// These four values always come from the defaults and never from user input. They feed
			// the "MiddleAll" chain whose backlash is reported on the first DIN/ISO pass.
			double ToothThicknessSbnMaxPinionValue = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Pinion;
			double ToothThicknessSbnMaxGearValue = isoDeviationsParametersUserInput.ToothThicknessSbnMax.Gear;
			double CentralDistanceMaxValue = isoDeviationsParametersUserInput.CentralDistanceMax;
			double CentralDistanceMinValue = isoDeviationsParametersUserInput.CentralDistanceMin;

			// Основной диаметр колеса (для реечной передачи диаметр делительной окружности)
			double PinionBasicDiameterForKj = diameters.GearBasicDiameter;

			// For a rack pair the gear-side offsets below receive the gear pitch diameter instead
			// of its basic diameter, matching the rack switch in `CalculateDefaultValue`.
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
			{
				PinionBasicDiameterForKj = diameters.GearPitchDiameter;
			}

			// Смещение исходного контура, соответствующее обусловленной подачей исходного контура толщине реечного инструмента для одной и другой шестерни
			double OffsetOfBacklashForMaxPinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Pinion, estimatedParameters, diameters.PinionPitchDiameter,
				diameters.PinionBasicDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, ToothThicknessSbnMaxPinion);
			// The same profile offset from the pinion's minimum thickness. Together with the call
			// above it gives the offset at both ends of the thickness band.
			double OffsetOfBacklashForMinPinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Pinion, estimatedParameters, diameters.PinionPitchDiameter,
				diameters.PinionBasicDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, ToothThicknessSbnMinPinion);

			// `PinionBasicDiameterForKj` holds the gear's basic or pitch diameter despite its
			// name, and is passed with the gear's teeth number and offset.
			double OffsetOfBacklashForMaxGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Gear, estimatedParameters, diameters.GearPitchDiameter,
				PinionBasicDiameterForKj, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, ToothThicknessSbnMaxGear);
			// Gear offset at the minimum thickness.
			double OffsetOfBacklashForMinGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Gear, estimatedParameters, diameters.GearPitchDiameter,
				PinionBasicDiameterForKj, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, ToothThicknessSbnMinGear);


			// Offsets at the mean thickness of each wheel. For example, max 3.1 and min 2.9 give
			// 3.0.
			double OffsetOfBacklashForSbnToAllJnbPinion = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Pinion,
				estimatedParameters, diameters.PinionPitchDiameter, diameters.PinionBasicDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
				(ToothThicknessSbnMaxPinion + ToothThicknessSbnMinPinion) / 2);

			// Mean-thickness offset for the gear.
			double OffsetOfBacklashForSbnToAllJnbGear = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Gear, estimatedParameters,
				diameters.GearPitchDiameter, PinionBasicDiameterForKj, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
				(ToothThicknessSbnMaxGear + ToothThicknessSbnMinGear) / 2);


			// Offset from the default (nominal) maximum pinion thickness, for the "MiddleAll"
			// backlash.
			double OffsetOfBacklashForSbnToAllExNomJnb = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Pinion,
				estimatedParameters, diameters.PinionPitchDiameter, diameters.PinionBasicDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, ToothThicknessSbnMaxPinionValue);

			// Offset from the default maximum gear thickness, for the "MiddleAll" backlash.
			double OffsetOfBacklashForSbnToAllExLargeJnb = IsoSizeDeviationsControl.CalculateOffsetOfBacklashForSbn(Data.Type, AnalysisType.Gear, estimatedParameters,
				diameters.GearPitchDiameter, PinionBasicDiameterForKj, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, ToothThicknessSbnMaxGearValue);


			// Межосевое расстояние
			double sumCenterDistance;
			// The nominal center distance to compare against, with a separate value from the
			// gearing borders. A rack pair substitutes the rack values for both.
			double differenceCenterDistance = typeModelData.CenterDistance;
			double differenceCenterDistanceForRack = gearingBorders.CentralDistance;

			// Rack pairs use rack center distances in both terms.
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
			{
				differenceCenterDistance = typeModelData.RackCenterDistance;
				differenceCenterDistanceForRack = gearingBorders.RackCentralDistance;
			}

			//Типо-размерные
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.External || Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
			{
				// For external and rack pairs the two border terms cancel, so this equals
				// (CentralDistanceMax − differenceCenterDistance) / Module. For example, 100.2
				// against 100 with module 2 gives 0.1. A larger center distance increases
				// backlash.
				isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax = (CentralDistanceMax - differenceCenterDistanceForRack +
					(differenceCenterDistanceForRack - differenceCenterDistance)) / estimatedParameters.Module;
				// Minimum augmentation from the minimum center distance, with the same
				// cancellation.
				isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin = (CentralDistanceMin - differenceCenterDistanceForRack +
					(differenceCenterDistanceForRack - differenceCenterDistance)) / estimatedParameters.Module;

				// Uses the default minimum center distance, for the "MiddleAll" chain.
				sumCenterDistance = (CentralDistanceMinValue - differenceCenterDistanceForRack +
					(differenceCenterDistanceForRack - differenceCenterDistance)) / estimatedParameters.Module;
			}
			else
			{
				// In the remaining case this reduces to (differenceCenterDistance −
				// CentralDistanceMin) / Module, with the sign reversed. A smaller center distance
				// increases backlash, so the maximum augmentation pairs with the minimum distance.
				// For example, 100 − 99.8 with module 2 gives 0.1.
				isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax = (Math.Abs(differenceCenterDistanceForRack) - CentralDistanceMin +
					(differenceCenterDistance - Math.Abs(differenceCenterDistanceForRack))) / estimatedParameters.Module;
				// Minimum augmentation pairs with the maximum center distance in this case.
				isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin = (Math.Abs(differenceCenterDistanceForRack) - CentralDistanceMax +
					(differenceCenterDistance - Math.Abs(differenceCenterDistanceForRack))) / estimatedParameters.Module;

				// Uses the default maximum center distance, mirroring the external case.
				sumCenterDistance = (Math.Abs(differenceCenterDistanceForRack) - CentralDistanceMaxValue +
					(differenceCenterDistance - Math.Abs(differenceCenterDistanceForRack))) / estimatedParameters.Module;
			}

			// Mean of the two augmentations, used for the middle backlash.
			double SumCenterDistances = (isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax +
				isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin) / 2;

			// Maximum backlash offset combines the minimum tooth thicknesses with the maximum
			// center distance augmentation. The minimum offset below combines the maximum
			// thicknesses with the minimum augmentation. Swapping these pairings would invert the
			// backlash range.
			double OffsetOfBacklashMax = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, Data.UnitBacklash,
				OffsetOfBacklashForMinPinion, OffsetOfBacklashForMinGear, isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMax);
			double OffsetOfBacklashMin = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, Data.UnitBacklash,
				OffsetOfBacklashForMaxPinion, OffsetOfBacklashForMaxGear, isoSizeDeviationsControl.AugmentationBacklashWithCentralDistanceToleranceMin);

			// Middle offset combines the mean-thickness offsets with the mean augmentation.
			double OffsetOfBacklashMiddle = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, Data.UnitBacklash,
				OffsetOfBacklashForSbnToAllJnbPinion, OffsetOfBacklashForSbnToAllJnbGear, SumCenterDistances);

			// "MiddleAll" offset, built only from default values.
			double OffsetOfBacklashMiddleAll = IsoSizeDeviationsControl.CalculateOffsetOfBacklash(estimatedParameters, Data.UnitBacklash,
				OffsetOfBacklashForSbnToAllExNomJnb, OffsetOfBacklashForSbnToAllExLargeJnb, sumCenterDistance);


			// Гарантированный боковой зазор (Jbn) в нормальной плоскости

			isoSizeDeviationsControl.BacklashJbnMax = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module,
				estimatedParameters.RadPressureAngle, OffsetOfBacklashMax);
			// Normal backlash for the middle offset, from the module and pressure angle in
			// radians.
			isoSizeDeviationsControl.BacklashJbnMiddle = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module,
				estimatedParameters.RadPressureAngle, OffsetOfBacklashMiddle);
			// Normal backlash for the minimum offset.
			isoSizeDeviationsControl.BacklashJbnMin = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module,
				estimatedParameters.RadPressureAngle, OffsetOfBacklashMin);
			// Normal backlash for the default-only offset, used only on the first DIN/ISO pass.
			double BacklashJbnMiddleAll = IsoSizeDeviationsControl.CaluclateBacklashJbn(estimatedParameters.Module,
				estimatedParameters.RadPressureAngle, OffsetOfBacklashMiddleAll);

			// Гарантированный боковой зазор (Jwt) в торцом сечении
			isoSizeDeviationsControl.BacklashJwtMax = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle,
				SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters), isoSizeDeviationsControl.BacklashJbnMax);
			// Each transverse backlash converts its normal backlash with the operating angle and
			// the base helix angle. `CalculateBetaB` is evaluated again for each call with the
			// same argument.
			isoSizeDeviationsControl.BacklashJwtMiddle = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle,
				SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters), isoSizeDeviationsControl.BacklashJbnMiddle);
			isoSizeDeviationsControl.BacklashJwtMin = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle,
				SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters), isoSizeDeviationsControl.BacklashJbnMin);
			double BacklashJwtMiddleAll = IsoSizeDeviationsControl.CaluclateBacklashJwt(gearingBorders.GearingAngle,
				SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters), BacklashJbnMiddleAll);

			// Гарантированный радиальный зазор (Jr)
			isoSizeDeviationsControl.BacklashJrMax = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, isoSizeDeviationsControl.BacklashJwtMax);
			// Radial backlash is derived from the transverse backlash of the same level, so the
			// Jbn → Jwt → Jr order must be kept.
			isoSizeDeviationsControl.BacklashJrMiddle = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, isoSizeDeviationsControl.BacklashJwtMiddle);
			// Minimum radial backlash.
			isoSizeDeviationsControl.BacklashJrMin = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, isoSizeDeviationsControl.BacklashJwtMin);
			// Default-only radial backlash.
			double BacklashJrMiddleAll = IsoSizeDeviationsControl.CaluclateBacklashJr(gearingBorders.GearingAngle, BacklashJwtMiddleAll);



			// Вывод на форму/документ
			if (isDinIso && !this._isSecondCalculation)
			{
				// On the first DIN/ISO pass the reported backlash comes from the default-only
				// chain. In every other case it is chosen by the tolerance calculation type below.
				isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn = BacklashJbnMiddleAll;
				isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt = BacklashJwtMiddleAll;
				isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJr = BacklashJrMiddleAll;
			}
			else
			{
				// `Upper` reports the minimum backlash values and `Lower` the maximum ones. Any
				// other enum value leaves the reported backlash unset.
				switch (Data.ToleranceCalcType)
				{
					case CylindricalToleranceCalcType.Upper:
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn = isoSizeDeviationsControl.BacklashJbnMin;
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt = isoSizeDeviationsControl.BacklashJwtMin;
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJr = isoSizeDeviationsControl.BacklashJrMin;
						break;
					case CylindricalToleranceCalcType.Middle:
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn = isoSizeDeviationsControl.BacklashJbnMiddle;
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt = isoSizeDeviationsControl.BacklashJwtMiddle;
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJr = isoSizeDeviationsControl.BacklashJrMiddle;
						break;
					case CylindricalToleranceCalcType.Lower:
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJbn = isoSizeDeviationsControl.BacklashJbnMax;
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJwt = isoSizeDeviationsControl.BacklashJwtMax;
						isoSizeDeviationsControl.IsoGeometricalBacklashForAllStandard.BacklashJr = isoSizeDeviationsControl.BacklashJrMax;
						break;
					default:
						break;
				}
			}

			// Virtual offsets add the thickness-driven profile offset to the nominal offset. The
			// max/min naming follows the max/min thickness.
			isoSizeDeviationsControl.VirtualOffsetMax.Pinion = typeModelData.OffsetFirstObj + OffsetOfBacklashForMaxPinion;
			isoSizeDeviationsControl.VirtualOffsetMin.Pinion = typeModelData.OffsetFirstObj + OffsetOfBacklashForMinPinion;
			isoSizeDeviationsControl.VirtualOffsetMax.Gear = typeModelData.OffsetSecondObj + OffsetOfBacklashForMaxGear;
			isoSizeDeviationsControl.VirtualOffsetMin.Gear = typeModelData.OffsetSecondObj + OffsetOfBacklashForMinGear;

			//Толщины зубьев (хорды)
			double MeasuredDiameterDyPinion;
			double MeasuredDiameterDyGear;
			// The measuring diameter uses the user value whenever its flag is set, independent of
			// standard and pass. Otherwise it uses the default from `CalculateDefaultValue`.
			if (Data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.UseValue)
			{
				MeasuredDiameterDyPinion = Data.DinIsoToleranceParameters.MeasuredDiameterDy.Pinion.Value;
			}
			else
			{
				MeasuredDiameterDyPinion = isoDeviationsParametersUserInput.MeasuredDiameterDy.Pinion.Value;
			}
			// Same choice for the gear measuring diameter.
			if (Data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.UseValue)
			{
				MeasuredDiameterDyGear = Data.DinIsoToleranceParameters.MeasuredDiameterDy.Gear.Value;
			}
			else
			{
				MeasuredDiameterDyGear = isoDeviationsParametersUserInput.MeasuredDiameterDy.Gear.Value;
			}

			// максимальные и минимальные толщины зубьев (хорды) - (реализация расчета)
			isoSizeDeviationsControl.ToothThicknessSynMax.Pinion = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
				typeModelData.PinionTeethNumber, isoSizeDeviationsControl.VirtualOffsetMax.Pinion,
				MeasuredDiameterDyPinion, Data.Type, AnalysisType.Pinion, GeometricCalculationStandard.DinIso);

			// Minimum pinion chordal thickness, from the minimum virtual offset at the same
			// measuring diameter.
			isoSizeDeviationsControl.ToothThicknessSynMin.Pinion = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
					estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
					typeModelData.PinionTeethNumber, isoSizeDeviationsControl.VirtualOffsetMin.Pinion, MeasuredDiameterDyPinion,
					Data.Type, AnalysisType.Pinion, GeometricCalculationStandard.DinIso);

			// Maximum gear chordal thickness, from the gear's maximum virtual offset.
			isoSizeDeviationsControl.ToothThicknessSynMax.Gear = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
				isoSizeDeviationsControl.VirtualOffsetMax.Gear, MeasuredDiameterDyGear, Data.Type, AnalysisType.Gear,
				GeometricCalculationStandard.DinIso);

			// Minimum gear chordal thickness, from the gear's minimum virtual offset.
			isoSizeDeviationsControl.ToothThicknessSynMin.Gear = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber,
				isoSizeDeviationsControl.VirtualOffsetMin.Gear, MeasuredDiameterDyGear, Data.Type, AnalysisType.Gear,
				GeometricCalculationStandard.DinIso);

			// Номинальные  толщины зубьев (хорды);
			isoSizeDeviationsControl.ToothThicknessSynNominal.Pinion = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter,
				typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, MeasuredDiameterDyPinion, Data.Type, AnalysisType.Pinion,
				GeometricCalculationStandard.DinIso);

			// The nominal gear chordal thickness uses the nominal offset with no backlash shift.
			isoSizeDeviationsControl.ToothThicknessSynNominal.Gear = AdjustedToothThickness.NormalThickness(estimatedParameters.RadToothLeaningAngle,
				estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter,
				typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, MeasuredDiameterDyGear, Data.Type, AnalysisType.Gear,
				GeometricCalculationStandard.DinIso);

			#region Сохранение результатов расчета при первом расчете

			// These values are copied on every call, the second pass included. Only the listed
			// backlash and thickness fields go into the first-calculation record.
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJbnMax = isoSizeDeviationsControl.BacklashJbnMax;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJbnMiddle = isoSizeDeviationsControl.BacklashJbnMiddle;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJbnMin = isoSizeDeviationsControl.BacklashJbnMin;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJrMax = isoSizeDeviationsControl.BacklashJrMax;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJrMin = isoSizeDeviationsControl.BacklashJrMin;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJwtMax = isoSizeDeviationsControl.BacklashJwtMax;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.BacklashJwtMin = isoSizeDeviationsControl.BacklashJwtMin;

			isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMax.Pinion = isoSizeDeviationsControl.ToothThicknessSynMax.Pinion;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMax.Gear = isoSizeDeviationsControl.ToothThicknessSynMax.Gear;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMin.Pinion = isoSizeDeviationsControl.ToothThicknessSynMin.Pinion;
			isoSizeDeviationsControl.IsoFirstCalculationBacklash.ToothThicknessSynMin.Gear = isoSizeDeviationsControl.ToothThicknessSynMin.Gear;
			#endregion
			// Returns the filled control record, including the copied first-calculation values.
			return isoSizeDeviationsControl;
		}

		/// <summary>
		/// Расчет номинальных окружного шага, основного и начального диаметров, толщины зубьев, диаметра вершин
		/// </summary>
		private NominalGeneralParameters Calculate(EstimatedParameters estimatedParameters, TypeModelData typeModelData,
			Diameters diameters, ExternalInternalDiameters externalInternalDiameters, ToothParameters toothParameters,
			GearingBorders gearingBorders, OutParameters outParameters)
		{
			// Gathers the nominal values of the pair into one record. Only the center distance,
			// overlap split and angle conversion are computed here.
			NominalGeneralParameters nominalGeneralParameters = new NominalGeneralParameters();

			nominalGeneralParameters.BasicDiameter.Pinion = diameters.PinionBasicDiameter;
			nominalGeneralParameters.BasicDiameter.Gear = diameters.GearBasicDiameter;

			// For a rack, the nominal center distance is the rack distance shifted by the change
			// of the operating distance from the type-model distance. For example, |50 + 100.5 −
			// 100| = 50.5.
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.Rack)
			{
				nominalGeneralParameters.CentralDistance = Math.Abs(typeModelData.RackCenterDistance + gearingBorders.CentralDistance - typeModelData.CenterDistance);
			}
			else
			{
				// Non-rack pairs report the absolute operating center distance.
				nominalGeneralParameters.CentralDistance = Math.Abs(gearingBorders.CentralDistance);
			}

			nominalGeneralParameters.DaDiameter.Pinion = externalInternalDiameters.Da1;
			nominalGeneralParameters.DaDiameter.Gear = externalInternalDiameters.Da2;

			nominalGeneralParameters.DfDiameter.Pinion = externalInternalDiameters.Df1;
			nominalGeneralParameters.DfDiameter.Gear = externalInternalDiameters.Df2;

			// Transverse and total contact ratios are taken directly. The overlap ratio is their
			// difference: for example, a total of 2.5 and a transverse of 1.6 give 0.9.
			nominalGeneralParameters.EpsilonAlfa = outParameters.SectionOverlap;
			nominalGeneralParameters.EpsilonGamma = outParameters.GeneralOverlap;
			nominalGeneralParameters.EpsilonBeta = outParameters.GeneralOverlap - outParameters.SectionOverlap;

			// The operating angle is divided by `KoefPi`, the same conversion applied to the helix
			// angle in `CylindricalInformationParametersCalc`.
			nominalGeneralParameters.GearingAngle = gearingBorders.GearingAngle / KoefPi;

			// Normal and transverse pitch are passed through from the estimated parameters.
			nominalGeneralParameters.NormalPitch = estimatedParameters.NormalPitch;

			nominalGeneralParameters.NormalPitchToothThickness.Pinion = toothParameters.NormalPithThicknessPinion;
			nominalGeneralParameters.NormalPitchToothThickness.Gear = toothParameters.NormalPithThicknessGear;

			nominalGeneralParameters.PitchDiameter.Pinion = diameters.PinionPitchDiameter;
			nominalGeneralParameters.PitchDiameter.Gear = diameters.GearPitchDiameter;

			nominalGeneralParameters.TransversePitch = estimatedParameters.TransversePitch;

			// Transverse-pitch tooth thicknesses are copied from the tooth parameters.
			nominalGeneralParameters.TransversePitchToothThickness.Pinion = toothParameters.TransversePitсhThicknessPinion;
			nominalGeneralParameters.TransversePitchToothThickness.Gear = toothParameters.TransversePitсhThicknessGear;

			// Working diameters come from the gearing borders.
			nominalGeneralParameters.WorkDiameter.Pinion = gearingBorders.PinionWorkingDiameter;
			nominalGeneralParameters.WorkDiameter.Gear = gearingBorders.GearWorkingDiameter;

			return nominalGeneralParameters;
		}

		/// <summary>
		/// Расчет параметров цилиндрического колеса в информационной таблице
		/// </summary>
		/// <param name="estimatedParameters">Предварительные параметры</param>
		/// <param name="typeModelData">Типо-размерные параметры</param>
		/// <returns></returns>
		private InformationParameters CylindricalInformationParametersCalc(EstimatedParameters estimatedParameters, TypeModelData typeModelData)
		{
			// Only the helix angle at the tip entry of the information table is filled.
			InformationParameters informationParameters = new InformationParameters();

			// The tooth numbers are summed for non-internal pairs and subtracted for an internal
			// pair.
			double koef = 1;
			if (Data.Type == TFlex.Gears.GeneralUtils.Type.Internal)
			{
				koef = -1;
			}
			// The angle is acos(0.5 · m · (z2 ± z1) / a), scaled by `KoefPi`. For example, m = 2,
			// z1 = 20, z2 = 40 and a = 61 give acos(60 / 61) ≈ 0.181 rad before scaling. A ratio
			// above 1 makes `Math.Acos` return NaN.
			informationParameters.ToothLeaningAngleForTip = Math.Acos(0.5 * estimatedParameters.Module *
				(typeModelData.GearTeethNumber + koef * typeModelData.PinionTeethNumber) / typeModelData.CenterDistance) / KoefPi;

			return informationParameters;

		}

		/// <summary>
		/// Рассчитать условное изображение для ГОСТа
		/// </summary>
		/// <param name="typeModelData">Типо-размерные</param>
		/// <param name="externalInternalDiameters">Внешние и внутренние диаметры</param>
		/// <param name="gearsChamfers">Фаски</param>
		/// <returns></returns>
		private GostSymbolDrawing CalculateGostSymbolDrawing(TypeModelData typeModelData, ExternalInternalDiameters externalInternalDiameters, GearsChamfers gearsChamfers)
		{
			// Fills values for the GOST symbolic drawing: chamfer offsets, working depths and tip
			// and root radii.
			GostSymbolDrawing gostSymbolDrawing = new GostSymbolDrawing();

			// With chamfers enabled, all eight offsets (left and right side, for each wheel) are
			// stored as absolute values. With chamfers disabled they are all zero.
			if (Data.ChamferParameters.Enabled)
			{
				gostSymbolDrawing.ChamferOffset1.Pinion = Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst);
				gostSymbolDrawing.ChamferOffset2.Pinion = Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond);
				gostSymbolDrawing.ChamferOffset1.Gear = Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst);
				gostSymbolDrawing.ChamferOffset2.Gear = Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond);

				gostSymbolDrawing.ChamferOffsetRight1.Pinion = Math.Abs(gearsChamfers.PinionRight.ChamferOffsetFirst);
				gostSymbolDrawing.ChamferOffsetRight2.Pinion = Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond);
				gostSymbolDrawing.ChamferOffsetRight1.Gear = Math.Abs(gearsChamfers.GearRight.ChamferOffsetFirst);
				gostSymbolDrawing.ChamferOffsetRight2.Gear = Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond);
			}
			else
			{
				gostSymbolDrawing.ChamferOffset1.Pinion = 0;
				gostSymbolDrawing.ChamferOffset2.Pinion = 0;
				gostSymbolDrawing.ChamferOffset1.Gear = 0;
				gostSymbolDrawing.ChamferOffset2.Gear = 0;

				gostSymbolDrawing.ChamferOffsetRight1.Pinion = 0;
				gostSymbolDrawing.ChamferOffsetRight2.Pinion = 0;
				gostSymbolDrawing.ChamferOffsetRight1.Gear = 0;
				gostSymbolDrawing.ChamferOffsetRight2.Gear = 0;
			}

			// Working depths of the wheels are passed through as drawing depths.
			gostSymbolDrawing.Depth.Pinion = typeModelData.WorkPinionDepth;
			gostSymbolDrawing.Depth.Gear = typeModelData.WorkGearDepth;

			// Tip and root diameters are halved to radii for the drawing.
			gostSymbolDrawing.HalfDa.Pinion = externalInternalDiameters.Da1 / 2;
			gostSymbolDrawing.HalfDa.Gear = externalInternalDiameters.Da2 / 2;

			// Root radii from the root diameters.
			gostSymbolDrawing.HalfDf.Pinion = externalInternalDiameters.Df1 / 2;
			gostSymbolDrawing.HalfDf.Gear = externalInternalDiameters.Df2 / 2;

			// Returns the drawing values.
			return gostSymbolDrawing;
		}
	}
}
