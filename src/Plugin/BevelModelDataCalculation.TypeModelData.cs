using System;
using TFlex.Gears;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.Plugin.Bevel;

namespace TFlex.Gears.Plugin
{
	partial class BevelModelDataCalculation
	{
		/// <summary>
		/// Builds the bevel model input from the dialog data. isSuccessfully becomes false when the
		/// face width, a tooth count or the ratio is not positive. The object is still returned in
		/// that case, filled only up to the failed check, so callers must test the flag before
		/// using it.
		/// </summary>
		private BevelTypeModelData CalculationBevelTypeModelData(out bool isSuccessfully)
		{
			var aBevelTypeModelData = new BevelTypeModelData();
			isSuccessfully = true;

			// Face width is checked first, so on failure nothing at all has been copied into the
			// returned object.
			if (Data.MainGearingInput.GearDepth.Value <= 0)
			{
				isSuccessfully = false;
				return aBevelTypeModelData;
			}

			aBevelTypeModelData.StadardType = Data.GeometryCalcInput.CalcStandard;
			aBevelTypeModelData.ModuleType = Data.GeometryCalcInput.BevelModuleType;
			aBevelTypeModelData.ModDiamType = Data.GeometryCalcInput.ModuleDiameterType;

			if (Data.MainGearingInput.BevelRatioInputType == BevelRatioInputType.TeethNumber)
			{
				// Both counts are copied before they are validated, so on failure the object holds
				// the rejected non-positive values.
				aBevelTypeModelData.TeethNumber.Pinion = (int)Data.MainGearingInput.PinionTeethNumber;
				aBevelTypeModelData.TeethNumber.Wheel = (int)Data.MainGearingInput.GearTeethNumber;
				if (Data.MainGearingInput.PinionTeethNumber.Value <= 0 || Data.MainGearingInput.GearTeethNumber.Value <= 0)
				{
					isSuccessfully = false;
					return aBevelTypeModelData;
				}
			}

			if (Data.MainGearingInput.BevelRatioInputType == BevelRatioInputType.Ratio)
			{
				if (Data.MainGearingInput.GearRatio.Value <= 0)
				{
					isSuccessfully = false;
					return aBevelTypeModelData;
				}

				// If RatioToothSelectedModel is neither Pinion nor Gear, no tooth counts are set
				// and they keep their defaults.
				if (Data.MainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Pinion)
				{
					//Данные введены числом зубьев
					if (Data.MainGearingInput.PinionTeethNumber.Value <= 0)
					{
						isSuccessfully = false;
						return aBevelTypeModelData;
					}
					aBevelTypeModelData.TeethNumber.Pinion = (int)Data.MainGearingInput.PinionTeethNumber;
					// Midpoint rounding goes away from zero. With 13 pinion teeth and ratio 2.5,
					// 32.5 gives 33 wheel teeth, not the 32 that banker's rounding would give.
					// With ratio 2.7, 35.1 gives 35.
					aBevelTypeModelData.TeethNumber.Wheel = Math.Round(aBevelTypeModelData.TeethNumber.Pinion * (double)Data.MainGearingInput.GearRatio, MidpointRounding.AwayFromZero); // округление до ближайшего целого, половина от нуля
				}

				if (Data.MainGearingInput.RatioToothSelectedModel == RatioToothSelectedModel.Gear)
				{
					if (Data.MainGearingInput.GearTeethNumber.Value <= 0)
					{
						isSuccessfully = false;
						return aBevelTypeModelData;
					}
					aBevelTypeModelData.TeethNumber.Wheel = (int)Data.MainGearingInput.GearTeethNumber;
					// The wheel count is divided by the ratio, with the same rounding. With 40
					// wheel teeth and ratio 3, 13.33 gives 13 pinion teeth.
					aBevelTypeModelData.TeethNumber.Pinion = Math.Round(aBevelTypeModelData.TeethNumber.Wheel / (double)Data.MainGearingInput.GearRatio, MidpointRounding.AwayFromZero); // округление до ближайшего целого, половина от нуля
				}
			}

			// The ratio is recomputed from the rounded integer counts, not taken from the entered
			// ratio. After rounding it can differ from the user's value, and everything below uses
			// this recomputed one.
			aBevelTypeModelData.GearRatio = BevelTypeModelData.GearRatioCalculationISO(aBevelTypeModelData.TeethNumber.Pinion, aBevelTypeModelData.TeethNumber.Wheel);
			aBevelTypeModelData.Method = Data.GeometryCalcInput.BevelISO23509Method;
			aBevelTypeModelData.CuttingProcessesType = Data.ToolInput.CuttingProcessesType;//Расчетный метод
			aBevelTypeModelData.FormType = Data.GeometryCalcInput.BevelToothFormType;
			// Only ISO hypoid pairs get an axis offset. Every other standard or form is forced
			// to zero, whatever HypoidShift holds.
			if ((aBevelTypeModelData.StadardType == CalcStandard.ISO23509) && (aBevelTypeModelData.FormType == BevelToothFormType.Hypoid))
			{
				//Смещение оси шестерни (Е)	
				aBevelTypeModelData.HypoidOffset_a = (double)Data.MainGearingInput.HypoidShift;
			}
			else
			{
				aBevelTypeModelData.HypoidOffset_a = 0.0;
			}

			aBevelTypeModelData.Module = (double)Data.GeometryCalcInput.Module;
			aBevelTypeModelData.Diameter = (double)Data.GeometryCalcInput.Diameter;
			aBevelTypeModelData.ConeDistance = (double)Data.GeometryCalcInput.ConeDistance; // Задана длина образующей внешнего делительного конуса
			aBevelTypeModelData.AngleType = Data.MainGearingInput.AngleType;
			// The shaft angle is scaled by KoefPi, the same factor used for the addendum and
			// dedendum angles below, so all these angles end up in one unit.
			aBevelTypeModelData.ShaftAngle = (double)Data.MainGearingInput.ShaftAngle * KoefPi;
			aBevelTypeModelData.InitionalFaceWidthWheel = (double)Data.MainGearingInput.GearDepth;
			aBevelTypeModelData.FormTypeGost = Data.GeometryCalcInput.BevelToothFormTypeGost; //Головки зубьев форма
			aBevelTypeModelData.FormTypeDin = Data.GeometryCalcInput.FormTypeDin; //Форма головок зубьев

			aBevelTypeModelData.BevelDepthwiseTaper = Data.StandardizedInput.BevelDepthwiseTaper; //AllowableDepthTooth
			aBevelTypeModelData.AddendumDedendumWheelUser.AddendumAngleWheelUser = Data.StandardizedInput.AddendumAngle.UseValue;
			aBevelTypeModelData.AddendumDedendumWheelUser.DedendumAngleWheelUser = Data.StandardizedInput.DedendumAngle.UseValue;
			// The angle values are copied even when their UseValue flag is off. The flags above
			// decide whether the calculation uses them.
			aBevelTypeModelData.AddendumDedendumWheelUser.AddendumAngleWheelValue = Data.StandardizedInput.AddendumAngle.Value * KoefPi; //AddendumAngleWheel
			aBevelTypeModelData.AddendumDedendumWheelUser.DedendumAngleWheelValue = Data.StandardizedInput.DedendumAngle.Value * KoefPi; //DedendumAngleWheel
			aBevelTypeModelData.BevelDepthwiseTaperGost = Data.StandardizedInput.BevelDepthwiseTaperGost; //Наибольшее допустимое смешение внешнего конуса 
			aBevelTypeModelData.FilletRadiusCoefficientType = Data.StandardizedInput.Gost.FilletRadiusCoefficientType; //Радиус переходной кривой х0.5 или х0.25 

			aBevelTypeModelData.GeneralParamInputTypeGost = Data.MainGearingInput.GeneralParamInputTypeGost; //Способ задания общих параметров
			aBevelTypeModelData.WheelCutterCalcTypeGost = Data.ToolInput.WheelCutterCalcTypeGost; // Коэф. высоты ножки зуба исходного контура инструмента вычисляемый 
			aBevelTypeModelData.WheelCutterTypeGost = Data.ToolInput.WheelCutterTypeGost; //Тип инструментального колеса:  Строгальный резец  Червячная фреза/Долбяк 

			aBevelTypeModelData.HypoidShiftDirection = Data.MainGearingInput.HypoidShiftDirection; //Направление смещения оси шестерни (Е)
			// The drive side is set only for ISO hypoid pairs, and only for Right or Left
			// hand. Any other case leaves the default.
			if ((aBevelTypeModelData.StadardType == CalcStandard.ISO23509) && (aBevelTypeModelData.FormType == BevelToothFormType.Hypoid))
			{
				if (aBevelTypeModelData.AngleType == AngleType.Right)
					aBevelTypeModelData.BevelHypoidDriveCoastSideType = BevelHypoidDriveCoastSideType.DriveSideIsLeft;

				if (aBevelTypeModelData.AngleType == AngleType.Left)
					aBevelTypeModelData.BevelHypoidDriveCoastSideType = BevelHypoidDriveCoastSideType.DriveSideIsRight;
			}

			aBevelTypeModelData.SpiralPointsNumber = Data.PrecisionInput.SectionCount; //Количество расчетных сечений

			//Для расчета только крайнего сечения 
			if ((aBevelTypeModelData.StadardType == CalcStandard.ISO23509 && aBevelTypeModelData.FormType == BevelToothFormType.Spiral)
				||
				(aBevelTypeModelData.StadardType == CalcStandard.Gost19624_74_19326_73 && aBevelTypeModelData.FormTypeGost == BevelToothFormTypeGost.Circle)
				||
				(aBevelTypeModelData.StadardType == CalcStandard.Din3971 && aBevelTypeModelData.FormTypeDin == BevelToothFormTypeDin.Bogen)
			   )
			{
				aBevelTypeModelData.SpiralPointsNumber = 2; //Количество расчетных сечений
			}

			aBevelTypeModelData.EvolPointsNumber = Data.PrecisionInput.EvolventPointsCount; //Количество расчетных точек АЭ для построения профиля
			aBevelTypeModelData.ThrohoidPointsNumber = Data.PrecisionInput.ThrohoidPointsCount; //Количество расчетных точек ВКЭ для построения профиля по координатам

			// Without a document there is no binding information, so the pair is placed unbound,
			// with no rotation and no offset.
			if (_document != null) // если документ существует
			{
				BevelBindingInfo bevelBindingInfo = _bevelGear.GetBevelBindingInfo(_document); //Информация о привязках
				aBevelTypeModelData.BindingType = bevelBindingInfo.BindingType; // Тип привязки
				if (aBevelTypeModelData.BindingType == BevelBindingType.ByTwoAxis)
				{
					// The binding rotations are shifted by 90 before use, and the fixed-member
					// cases below inherit that shift.
					double angleAroundZPinion = bevelBindingInfo.GearOffsets.PinionRotation + 90; //Поворот вокруг оси Z
					double angleAroundZWheel = bevelBindingInfo.GearOffsets.WheelRotation + 90;
					// If FixInAssembly has a value other than the three handled here, the
					// rotations are left at their defaults.
					if (Data.PositioningInput.FixInAssembly == FixInAssembly.None)
					{
						aBevelTypeModelData.RotationAroundZ.Pinion = angleAroundZPinion;
						aBevelTypeModelData.RotationAroundZ.Wheel = angleAroundZWheel;
					}
					if (Data.PositioningInput.FixInAssembly == FixInAssembly.Pinion)
					{
						aBevelTypeModelData.RotationAroundZ.Pinion = 0;
						// With the pinion fixed, its rotation is moved onto the wheel, divided by
						// the ratio to keep the teeth meshed. A pinion rotation of 30 becomes 120;
						// with ratio 3 this adds 40 to the wheel angle.
						aBevelTypeModelData.RotationAroundZ.Wheel = angleAroundZWheel + (angleAroundZPinion / aBevelTypeModelData.GearRatio);

					}
					if (Data.PositioningInput.FixInAssembly == FixInAssembly.Wheel)
					{
						// With the wheel fixed, its rotation is moved onto the pinion, multiplied
						// by the ratio. The factor here is the inverse of the pinion-fixed case.
						aBevelTypeModelData.RotationAroundZ.Pinion = angleAroundZPinion + (angleAroundZWheel * aBevelTypeModelData.GearRatio);
						aBevelTypeModelData.RotationAroundZ.Wheel = 0;
					}
					// Offsets are copied unchanged, whichever member is fixed.
					aBevelTypeModelData.OffsetAlongZ.Pinion = bevelBindingInfo.GearOffsets.PinionOffset; //Cмещение вдоль оси Z
					aBevelTypeModelData.OffsetAlongZ.Wheel = bevelBindingInfo.GearOffsets.WheelOffset;
				}
				else
				{
					aBevelTypeModelData.RotationAroundZ.Pinion = 0; //Поворот вокруг оси Z
					aBevelTypeModelData.RotationAroundZ.Wheel = 0; //Поворот вокруг оси Z
					aBevelTypeModelData.OffsetAlongZ.Pinion = 0; //Cмещение вдоль оси Z
					aBevelTypeModelData.OffsetAlongZ.Wheel = 0; //Cмещение вдоль оси Z
				}
			}
			else //если документ не существует
			{
				aBevelTypeModelData.BindingType = BevelBindingType.NonBinding; // Тип привязки
				aBevelTypeModelData.RotationAroundZ.Pinion = 0;
				aBevelTypeModelData.RotationAroundZ.Wheel = 0;
				aBevelTypeModelData.OffsetAlongZ.Pinion = 0;
				aBevelTypeModelData.OffsetAlongZ.Wheel = 0;
			}

			aBevelTypeModelData.GeneratorType = Data.PrecisionInput.BevelGeneratorType;

			aBevelTypeModelData.HypodCalcParam.EquivalentHypoidClaculationType = Data.PrecisionInput.EquivalentHypoidCalculationType;
			aBevelTypeModelData.HypodCalcParam.HypoidSolutionConvergence = Data.PrecisionInput.HypoidSolutionConvergenceType;
			aBevelTypeModelData.HypodCalcParam.HypoidSolutionConvergenceValue = (double)Data.PrecisionInput.SolutionConvergence;
			aBevelTypeModelData.ContactSurfaceType = BevelContactSurfaceType.NonLocalistion;
			aBevelTypeModelData.PositionType = BevelSectionPositionType.Transverse;
			// The multiplying factor sets the density of the spiral calculation. Two sections
			// times 500 gives 1000 calculation points.
			aBevelTypeModelData.MultiplyingFactor = 500;
			// This must come after the spiral override above, so that the product uses the final
			// section count.
			aBevelTypeModelData.SpiralCalculationPointsNumber = aBevelTypeModelData.SpiralPointsNumber * aBevelTypeModelData.MultiplyingFactor;
			aBevelTypeModelData.CreateGeometryType = BevelCreateGeometryType.BySpace;//Тип геометрии зубчатого венца
			aBevelTypeModelData.ToSpaceConversionType = BevelToothToSpaceConversionType.BySpaceThickness; //Приведение свойств всех контуров к единой дуге делительной окружности
			aBevelTypeModelData.ToothSpaceCalcType = BevelThicknessAngleToothCalcVariants.InEachSection; //Тип расчета окружной толщины зуба и впадины
			aBevelTypeModelData.AdditionalConeDimensions = BevelAdditionalConeDimensions.Create; //Тип создания дополнительных конусных элементов зубчатого венца
			aBevelTypeModelData.AdditionalToothDimensions = BevelAdditionalToothDimensions.Create; // Тип создания дополнительных элементов для формирования полноценной модели зуба
			aBevelTypeModelData.EvolCalculationStandard = GeometricCalculationStandard.DinIso; // Тип геометрического расчета АЭ и ВКЭ
			aBevelTypeModelData.EvolCalculationVariant = TypeCalculationEvol.Analytical; // Тип расчета АЭ и ВКЭ
			aBevelTypeModelData.SweepOrLoft = Bevel3DOperationType.Loft;
			aBevelTypeModelData.OffsetRecalculation = BevelRecalculationEquivalentOffsetType.None; // Пересчет смещения при выбранной эквивалентной геометрии Нет    
			aBevelTypeModelData.CurvedSectionCalulationType = BevelCurvedSectionCalulationType.CurvedAndChordCorrection;// Вид расчета соответствию между толщинами зуба в сечениях Дуговые и Хордовые с коррекцией (Гост)...    
			aBevelTypeModelData.ObliqueCalculationType = BevelObliqueCalculationType.EquivalentToothAngleConstant; // Вид расчета ACH Догма

			//Ограничение для Din-Iso 23509:2016		
			aBevelTypeModelData.HypodCalcParam.SpiraleAngleCorrection = false; // ISO23509 Применить коррекцию угла спирали
			aBevelTypeModelData.HypodCalcParam.ProfileCurveCorrection = true; // ISO23509 Коррекция профиля зуба
			aBevelTypeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType = BevelHypoidWheelConeDistanceCalcType.ByISO23509; //Расчет внешнего делительного конусного расстояния 
			aBevelTypeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType = BevelHypoidWheelConeDistanceCalcType.ByISO23509; // Расчет угла спирали

			aBevelTypeModelData.LoadObject = Data.OperatingInput.LoadObject; // Тип предметной нагрузки
			aBevelTypeModelData.PowerInputType.TypeCalc = Data.OperatingInput.SelectedAnalysisParameters; //Тип расчета силовой нагрузки
			aBevelTypeModelData.PowerInputType.PinionRotationDirection = Data.OperatingInput.PinionRotationDirection; // Направление вращения шестерни
			// Only the two quantities of the selected analysis mode are copied, and the third
			// keeps its default. An unlisted mode copies none of them.
			if (aBevelTypeModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.PowerAndTorque)
			{
				aBevelTypeModelData.PowerInputType.TorqueUserValue = (double)Data.OperatingInput.Torque;
				aBevelTypeModelData.PowerInputType.PowerUserValue = (double)Data.OperatingInput.Power;
			}
			if (aBevelTypeModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.PowerAndRevolutions)
			{
				aBevelTypeModelData.PowerInputType.SpeedUserValue = (double)Data.OperatingInput.Revolutions;
				aBevelTypeModelData.PowerInputType.PowerUserValue = (double)Data.OperatingInput.Power;
			}
			if (aBevelTypeModelData.PowerInputType.TypeCalc == SelectedAnalysisParameters.RevolutionsAndTorque)
			{
				aBevelTypeModelData.PowerInputType.SpeedUserValue = (double)Data.OperatingInput.Revolutions;
				aBevelTypeModelData.PowerInputType.TorqueUserValue = (double)Data.OperatingInput.Torque;
			}

			//Точность ISO
			aBevelTypeModelData.IsoAccuracyThicknessInput.IsoAccuracyThicknessInputType = Data.AccuracyInput.AccuracyIsoInput.ThicknessInputType;
			// The tolerance values are copied whether or not they are used. The UseValue flags
			// copied below decide whether the user's value or a calculated one applies.
			aBevelTypeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMax.Pinion = (double)Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Pinion;
			aBevelTypeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMax.Wheel = (double)Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Gear;
			aBevelTypeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMin.Pinion = (double)Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Pinion;
			aBevelTypeModelData.IsoAccuracyThicknessInput.MeanNormalCircularToothThicknessMin.Wheel = (double)Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Gear;
			aBevelTypeModelData.IsoAccuracyThicknessInput.MeanNormalBacklashMax = (double)Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMax;
			aBevelTypeModelData.IsoAccuracyThicknessInput.MeanNormalBacklashMin = (double)Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMin;
			aBevelTypeModelData.IsoAccuracyThicknessInput.OuterNormalBacklashMax = (double)Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMax;
			aBevelTypeModelData.IsoAccuracyThicknessInput.OuterNormalBacklashMin = (double)Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMin;

			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMax_Pinion = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Pinion.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMax_Wheel = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMax.Gear.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMin_Pinion = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Pinion.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalCircularToothThicknessMin_Wheel = Data.AccuracyInput.AccuracyIsoInput.MeanNormalThicknessMin.Gear.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalBacklashMax = Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMax.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.MeanNormalBacklashMin = Data.AccuracyInput.AccuracyIsoInput.MeanNormalBacklashMin.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.OuterNormalBacklashMax = Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMax.UseValue;
			aBevelTypeModelData.IsoAccuracyThicknessInput.UserInputParam.OuterNormalBacklashMin = Data.AccuracyInput.AccuracyIsoInput.OuterNormalBacklashMin.UseValue;

			aBevelTypeModelData.DeviationCalculationType = Data.GeometryCalcInput.ToleranceCalcType;

			return aBevelTypeModelData;
		}

	}
}
