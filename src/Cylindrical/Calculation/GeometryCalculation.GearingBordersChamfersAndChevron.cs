/*
 * Computes three groups of results for a cylindrical gear pair: the meshing borders, the chamfer
 * offsets for both ends of each gear's teeth, and the chevron groove parameters.
 * CalculateGearingBorders fixes a center distance first. It then derives the working diameters,
 * the angular tooth thicknesses and the working angle. It intersects circles with the line of
 * action to find where the active contact starts and ends, and from those points it takes radii,
 * polar angles and start/end angles on the pinion tooth. CalculateGearsChamfers and Calculate do
 * not depend on the meshing result. They turn the user settings in Data into signed offsets,
 * depths, diameters and radii. All three methods read the shared Data settings, and the first also
 * reads _isSecondCalculation and _middleToleranceRanges.
 */
using System;
using System.Windows;
using TFlex.Gears.Plugin;
using TFlex.Gears.GeneralUtils;
using static TFlex.Gears.GeneralUtils.Type;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
	/// <summary>
	/// Класс расчитывающий геометрию зубчатой передачи. 
	/// </summary>
	partial class GeometryCalculation
	{
		/// <summary>
		/// Метод, рассчитывающий геометрию зубчатой передачи.
		/// </summary>
		private GearingBorders CalculateGearingBorders(
			TypeModelData typeModelData,
			GearingParameters gearingParameter,
			ExternalInternalDiameters externalInternalDiameters,
			DomainDefinition domainDefinition,
			EstimatedParameters estimatedParameters,
			Diameters diameters,
			ToothParameters toothParameters)
		{

			// Blocking of the PZD calculation process for the middle part of the tooth profile tolerance zone
			bool toleranceCalculations = false;
			// The tolerance path is taken only when the tolerance range is not Nominal and this is
			// the second calculation pass. Only then does the center distance come from
			// _middleToleranceRanges instead of the precomputed typeModelData values.
			if (Data.ToleranceRangeType != ToleranceRangeType.Nominal && _isSecondCalculation)
			{
				toleranceCalculations = true;
			}

			// FirstPoint and SecondPoint are 1×2 arrays holding x in [0,0] and y in [0,1].
			// GearingAngle starts as the precomputed value and is replaced only in the
			// user/tolerance branch below.
			GearingBorders gearingBorders = new GearingBorders();
			gearingBorders.FirstPoint = new double[1,2];
			gearingBorders.SecondPoint = new double[1, 2];
			gearingBorders.GearingAngle = typeModelData.GearingAngle;

			double centralDistance;
			// koeff is the sign applied to the pinion tooth count: 1 for external and rack
			// gearing, set to -1 for internal gearing further down.
			double koeff = 1, secondAngle, workingPinionDiameter = 0, workingGearDiameter = 0, gearingAngle,
				tangentThicknessFirst, tangentThicknessSecond;
			double workingAngleThicknessPinion, workingAngleThicknessGear;
	#region Расчет центрального угла и центрального расстояния 

			#region Обычный расчет
			// обычный расчет без введенного пользователем межосевого расстояния и при отсутствии прохождения
			// данного расчета в отдельный диалоговый набор
			if (Data.UseUserCenterDistance == false && toleranceCalculations == false)
			{
				// In the ordinary path every value is copied from earlier results and nothing is
				// recomputed. RackCentralDistance is assigned only here and in the rack branches,
				// so for other types in the user/tolerance path it keeps the GearingBorders
				// default.
				centralDistance = typeModelData.CenterDistance;
				workingPinionDiameter = gearingParameter.PinionWorkingDiameter;
				workingGearDiameter = gearingParameter.GearWorkingDiameter;
				workingAngleThicknessPinion = toothParameters.WorkingAngleThicknessPinion;
				workingAngleThicknessGear = toothParameters.WorkingAngleThicknessGear;
				gearingAngle = gearingParameter.AngleToGearing;
				gearingBorders.RackCentralDistance = typeModelData.RackCenterDistance;
			}
			#endregion

			#region Расчет с введенным пользователем межосевым расстоянием или отдельный расчет 
			else 
			{
				// Расчет с введенным пользователем межосевым расстоянием или отдельный расчет 
				// для минимального и максимального значений межосевого расстояния

				#region Определение значения центрального расстояния 
				// второй и последующий аналоги обычного расчета с введенным пользователем 
				// межосевым расстоянием или отдельный расчет для минимального и 
				// максимального значений межосевого расстояния
				if (toleranceCalculations)
				{
					if (Data.Type == External || Data.Type == Rack)
					{
						// For external and rack gearing, only a positive middle-of-tolerance
						// center distance is used; zero or a negative value falls back to the
						// nominal center distance.
						if (_middleToleranceRanges.CenterDistance > 0)
						{
							centralDistance = _middleToleranceRanges.CenterDistance;
							if (Data.Type == Rack)
							{
								// For a rack the tolerance value is a rack distance, so the center
								// distance is shifted by its difference from the nominal rack
								// distance. Example: CenterDistance 100, RackCenterDistance 60,
								// middle value 58 gives 100 − (60 − 58) = 98.
								centralDistance = typeModelData.CenterDistance -
												  (typeModelData.RackCenterDistance -
												   _middleToleranceRanges.CenterDistance);
								gearingBorders.RackCentralDistance = _middleToleranceRanges.CenterDistance;
							}
						}
						else
						{
							centralDistance = typeModelData.CenterDistance;
						}
					}
					else
					{
						// For internal gearing the middle-of-tolerance center distance is used
						// only when negative, and Math.Abs turns it positive. Zero or a positive
						// value falls back to the nominal center distance.
						if (_middleToleranceRanges.CenterDistance < 0)
						{
							centralDistance = Math.Abs(_middleToleranceRanges.CenterDistance);
						}
						else
						{
							centralDistance = typeModelData.CenterDistance;
						}
					}
				}
				else
				{
					// A user-entered distance for a rack is converted the same way as the
					// tolerance value above, and the raw user value itself is kept as
					// RackCentralDistance.
					if (Data.Type == Rack)
					{
						centralDistance = typeModelData.CenterDistance -
										  (typeModelData.RackCenterDistance - (double)Data.UserCenterDistance);
						gearingBorders.RackCentralDistance = (double)Data.UserCenterDistance;
					}
					else
						centralDistance = (double)Data.UserCenterDistance;
				}
				#endregion

				#region Общий расчет центрального угла
				if (Data.Type == Internal)
				{
					koeff = -1;
				}
				// This is the reference center distance (z2 + koeff·z1)·m / (2·cos β). Example: z1
				// = 20, z2 = 40, m = 2, β = 0 gives (40 + 20)·2·0.5 = 60 for external gearing and
				// (40 − 20)·2·0.5 = 20 for internal gearing.
				double centralAngleSpecified =
					(typeModelData.GearTeethNumber + koeff * typeModelData.PinionTeethNumber) * estimatedParameters.Module * 0.5 /
					Math.Cos(estimatedParameters.RadToothLeaningAngle);

				// The working angle is acos(reference distance · cos(TanPressureAngle) / chosen
				// center distance). When the chosen distance equals the reference distance the
				// result is TanPressureAngle itself. When the ratio exceeds 1, Math.Acos returns
				// NaN.
				gearingBorders.GearingAngle = Math.Acos(
					centralAngleSpecified * Math.Cos(estimatedParameters.TanPressureAngle) / centralDistance);
				#endregion


				if (Data.Type == External || Data.Type == Rack)
				{
		#region  Начальный диаметр для внешнего зацепления
					if (Data.GeometricCalculationStandard == GeometricCalculationStandard
															 .Gost)
					{
						// GOST working diameters split 2·aw in the ratio 1 : u. Example: aw = 100,
						// u = 3 gives 50 for the pinion and 150 for the gear, and the two sum to
						// 2·aw.
						workingPinionDiameter = 2 * Math.Abs(centralDistance) / (typeModelData.Ratio + 1);
						workingGearDiameter = 2 * Math.Abs(centralDistance) * typeModelData.Ratio /
											  (typeModelData.Ratio + 1);
					}
					else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
					{
						// Under DIN/ISO the working diameters are delegated to
						// WorkingDiameterDinIso with the signed center distance and both tooth
						// counts, instead of using the ratio.
						workingPinionDiameter = WorkingDiameterDinIso.CenterDistanceModel(External, AnalysisType.Pinion, centralDistance, typeModelData.PinionTeethNumber,
							typeModelData.GearTeethNumber);
						workingGearDiameter = WorkingDiameterDinIso.CenterDistanceModel(External, AnalysisType.Gear, centralDistance, typeModelData.PinionTeethNumber,
							typeModelData.GearTeethNumber);
					}
					#endregion

					#region Угловая толщина зуба делительного профиля для внешнего зацепления
					// Tooth thicknesses are taken as arcs on each gear's own working diameter, so
					// they must be computed after the working diameters above.
					tangentThicknessFirst = AdjustedToothThickness.TangentThickness(
						estimatedParameters.TanPressureAngle,
						estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, 
						typeModelData.OffsetFirstObj, workingPinionDiameter, External, AnalysisType.Pinion, Data.GeometricCalculationStandard);
					tangentThicknessSecond = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
						estimatedParameters.RadPressureAngle, diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj,
						workingGearDiameter, External, AnalysisType.Gear, Data.GeometricCalculationStandard);

					// Angular thickness is arc length divided by working radius. Example: an arc
					// of 3.14 on a working diameter of 50 gives 3.14 / 25 = 0.1256 rad.
					workingAngleThicknessPinion = tangentThicknessFirst / (workingPinionDiameter / 2);
					 workingAngleThicknessGear = tangentThicknessSecond / (workingGearDiameter / 2);
		#endregion
		#region Рабочий угол для внешнего зацепления
					 // For external gearing the working angle is π minus half of both tooth
					 // thicknesses. Both halves are converted to angles on the gear's working
					 // radius, including the pinion's arc.
					 gearingAngle = Math.PI - tangentThicknessFirst / 2 / (workingGearDiameter / 2) - tangentThicknessSecond / 2 / (workingGearDiameter / 2);
					#endregion
				}
				else
				{
					#region Начальный диаметр для внутреннего зацепления
					if (Data.GeometricCalculationStandard == GeometricCalculationStandard
														 .Gost)
					{
						// For internal gearing the diameters use u − 1, so their difference equals
						// 2·aw. Example: aw = 50, u = 3 gives 50 for the pinion and 150 for the
						// gear.
						workingPinionDiameter = 2 * Math.Abs(centralDistance) / (typeModelData.Ratio - 1);
						workingGearDiameter = 2 * Math.Abs(centralDistance) * typeModelData.Ratio /
											  (typeModelData.Ratio - 1);
					}
					else if (Data.GeometricCalculationStandard == GeometricCalculationStandard.DinIso)
					{
						workingPinionDiameter = WorkingDiameterDinIso.CenterDistanceModel(
							Internal, AnalysisType.Pinion, centralDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
						workingGearDiameter = WorkingDiameterDinIso.CenterDistanceModel(
							Internal, AnalysisType.Gear, centralDistance, typeModelData.PinionTeethNumber, typeModelData.GearTeethNumber);
					}
					#endregion

					#region Угловая толщина зуба делительного профиля для внутреннего зацепления
					// In the internal branch the pinion thickness is still requested with type
					// External, while the gear thickness uses Internal.
					tangentThicknessFirst = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, 
						diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, workingPinionDiameter, External, 
						AnalysisType.Pinion, Data.GeometricCalculationStandard);

					tangentThicknessSecond = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, estimatedParameters.RadPressureAngle, 
						diameters.GearPitchDiameter, typeModelData.GearTeethNumber, typeModelData.OffsetSecondObj, workingGearDiameter, Internal, AnalysisType.Gear, Data.GeometricCalculationStandard);

					workingAngleThicknessPinion = tangentThicknessFirst / (workingPinionDiameter / 2);
					workingAngleThicknessGear = tangentThicknessSecond / (workingGearDiameter / 2);
					#endregion

					#region Рабочий угол для внутреннего зацепления
					// For internal gearing the working angle is the sum of both half-thicknesses,
					// again measured on the gear's working radius.
					gearingAngle = (tangentThicknessFirst / 2) / (workingGearDiameter / 2) + (tangentThicknessSecond / 2) / (workingGearDiameter / 2);
					#endregion
				}
			}
			#endregion

			// Internal gearing stores the center distance as a negative number. The diametral
			// tests below compare against this signed value, so changing the sign convention
			// changes which case is chosen.
			if (Data.Type == External || Data.Type == Rack)
			{
				gearingBorders.CentralDistance = centralDistance;
			}
			else
			{
				gearingBorders.CentralDistance = -centralDistance;
			}

			gearingBorders.PinionWorkingDiameter = workingPinionDiameter;
			gearingBorders.GearWorkingDiameter = workingGearDiameter;
			gearingBorders.WorkingAngleThicknessPinion = workingAngleThicknessPinion;
			gearingBorders.WorkingAngleThicknessGear = workingAngleThicknessGear;
			gearingBorders.AngleToGearing = gearingAngle;
			#endregion

	#region Определение границ зацепления 
			// Rack gearing is treated as External geometry for every circle–line intersection
			// below.
			Type geometricType;
			if (Data.Type == External || Data.Type == Rack)
			{
				geometricType = External;
			}
			else
			{
				geometricType = Internal;
			}

			AnalysisType analysisPinion = AnalysisType.Pinion;
			AnalysisType analysisGear = AnalysisType.Gear;
			GearingPoint enter = GearingPoint.Entrance;
			GearingPoint exit = GearingPoint.Exit;

	#region диаметральный вариант зацепления 
			// Since && binds tighter than ||, this reads (external or rack AND tip radii sum above
			// the center distance) OR (internal AND tip radius difference above the signed center
			// distance). Example: Da1 = 44, Da2 = 84, center distance 60 gives 22 + 42 = 64 > 60,
			// so the tip circles overlap and the borders are computed.
			if ((Data.Type == External || Data.Type == Rack) &&
				externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance ||
				Data.Type == Internal && externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance)
			{
				#region Длина активного контура
				// Two candidates are built for the entrance point. One is the pinion-side circle
				// of diameter 2·RadiusIntersectionETPinion.Evol centered at the origin (offset 0).
				// The other is the gear tip circle Da2 centered at the signed center distance.
				// Both are measured along the line set by GearingAngle and the pinion working
				// diameter.
				double enterLinePinion = IntersectioCircleLine.CalculateLength(geometricType, analysisPinion, enter, gearingBorders.GearingAngle,
					0, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETPinion.Evol);
				double enterLineGear = IntersectioCircleLine.CalculateLength(geometricType, analysisGear, enter, gearingBorders.GearingAngle,
					gearingBorders.CentralDistance, workingPinionDiameter, externalInternalDiameters.Da2);

				double circleEnterLingCoordX = 0;
				// The x coordinate of each candidate's intersection point decides which one bounds
				// the entrance. The larger x is kept next.
				double circleEnterLineCoordXPinion = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, enter, gearingBorders.GearingAngle,
				   0, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 0];
				double circleEnterLineCoordXGear = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, enter, gearingBorders.GearingAngle,
					gearingBorders.CentralDistance, workingPinionDiameter, externalInternalDiameters.Da2)[0, 0];

				if (circleEnterLineCoordXPinion > circleEnterLineCoordXGear)
				{
					circleEnterLingCoordX = circleEnterLineCoordXPinion;
				}
				else
				{
					circleEnterLingCoordX = circleEnterLineCoordXGear;
				}

				// When the larger x is not positive, the candidate with the shorter length wins.
				// On equal lengths the gear candidate wins. The winner's length and intersection
				// point become LengthFirst and FirstPoint.
				if (circleEnterLingCoordX <= 0)
				{
					if (enterLinePinion < enterLineGear)
					{
						gearingBorders.LengthFirst = enterLinePinion;
						gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, enter,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 0];
						gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, enter,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 1];
					}
					else
					{
						gearingBorders.LengthFirst = enterLineGear;
						gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, enter, 
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, externalInternalDiameters.Da2)[0, 0];
						gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, enter,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, externalInternalDiameters.Da2)[0, 1];
					}
				}
				else if (circleEnterLingCoordX > 0)
				{
					// When the larger x is positive, the candidate with the larger x wins
					// regardless of length. The two inner conditions together cover every ordering
					// of the x values.
					if (circleEnterLineCoordXPinion >= circleEnterLineCoordXGear)
					{
						gearingBorders.LengthFirst = enterLinePinion;
						gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, enter,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 0];
						gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, enter,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETPinion.Evol)[0, 1];
					}
					else if (circleEnterLineCoordXPinion < circleEnterLineCoordXGear)
					{
						gearingBorders.LengthFirst = enterLineGear;
						gearingBorders.FirstPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, enter,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, externalInternalDiameters.Da2)[0, 0];
						gearingBorders.FirstPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, enter,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, externalInternalDiameters.Da2)[0, 1];
					}
				}

				// The exit mirrors the entrance with the roles swapped. The pinion now uses its
				// tip circle Da1, and the gear uses the circle of diameter
				// 2·RadiusIntersectionETGear.Evol at the center distance.
				double exitLinePinion = IntersectioCircleLine.CalculateLength(geometricType, analysisPinion, exit, gearingBorders.GearingAngle,
					0, workingPinionDiameter, externalInternalDiameters.Da1);
				double exitLineGear = IntersectioCircleLine.CalculateLength(geometricType, analysisGear, exit, gearingBorders.GearingAngle,
					gearingBorders.CentralDistance, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETGear.Evol);

				double circleExitLineCoordX = 0;
				double circleExitLineCoordXPinion = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, exit, 
				   gearingBorders.GearingAngle, 0, workingPinionDiameter, externalInternalDiameters.Da1)[0, 0];
				double circleExitLineCoordXGear = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, exit, 
					gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 0];

				// For the exit the smaller x coordinate of the two candidates is kept.
				if (circleExitLineCoordXPinion < circleExitLineCoordXGear)
				{
					circleExitLineCoordX = circleExitLineCoordXPinion;
				}
				else
				{
					circleExitLineCoordX = circleExitLineCoordXGear;
				}

				// When the smaller x is zero or positive, the shorter length wins, and the gear
				// wins ties. The winner fills LengthSecond and SecondPoint.
				if (circleExitLineCoordX >= 0)
				{
					if (exitLinePinion < exitLineGear)
					{
						gearingBorders.LengthSecond = exitLinePinion;
						gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, exit,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, externalInternalDiameters.Da1)[0, 0];
						gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, exit,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, externalInternalDiameters.Da1)[0, 1];
					}
					else
					{
						gearingBorders.LengthSecond = exitLineGear;
						gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, exit,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 0];
						gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, exit,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 1];
					}
				}
				else if (circleExitLineCoordX < 0)
				{
					// When the smaller x is negative, the candidate with the smaller x wins; if
					// both x values are equal, the gear candidate is taken.
					if (circleExitLineCoordXPinion < circleExitLineCoordXGear)
					{
						gearingBorders.LengthSecond = exitLinePinion;
						gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, exit,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, externalInternalDiameters.Da1)[0, 0];
						gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisPinion, exit,
							gearingBorders.GearingAngle, 0, workingPinionDiameter, externalInternalDiameters.Da1)[0, 1];
					}
					else
					{
						gearingBorders.LengthSecond = exitLineGear;
						gearingBorders.SecondPoint[0, 0] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, exit,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 0];
						gearingBorders.SecondPoint[0, 1] = IntersectioCircleLine.CalculateCircleLine(geometricType, analysisGear, exit,
							gearingBorders.GearingAngle, gearingBorders.CentralDistance, workingPinionDiameter, 2 * domainDefinition.RadiusIntersectionETGear.Evol)[0, 1];
					}
				}

				// Radii are distances from the origin, which is the pinion center because the
				// pinion circles are passed with offset 0.
				gearingBorders.FirstRadius = Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0], 2) + Math.Pow(gearingBorders.FirstPoint[0, 1], 2));
				gearingBorders.SecondRadius = Math.Sqrt(Math.Pow(gearingBorders.SecondPoint[0, 0], 2) + Math.Pow(gearingBorders.SecondPoint[0, 1], 2));

				#region угол начала и конца активного контура
				// The polar angle of the first point takes its sign from circleEnterLingCoordX.
				// Example: a point (−3, 4) has radius 5 and angle −asin(0.6) ≈ −0.6435 rad. The
				// second point's angle is always non-negative.
				if (circleEnterLingCoordX < 0)
				{
					gearingBorders.PinionTriangleFirst = -Math.Asin(Math.Abs(gearingBorders.FirstPoint[0, 0]) / gearingBorders.FirstRadius);
				}
				else
				{
					gearingBorders.PinionTriangleFirst = Math.Asin(Math.Abs(gearingBorders.FirstPoint[0, 0]) / gearingBorders.FirstRadius);
				}
				gearingBorders.PinionTriangleSecond = Math.Asin(Math.Abs(gearingBorders.SecondPoint[0, 0]) / gearingBorders.SecondRadius);
				#endregion
				#endregion
			}
			else
			{
				#region если вариант зацепления не диаметральный
				// If the tip circles do not reach far enough, no active contour exists. Lengths
				// and points are zeroed, and the radii and polar angles are set to 1 rather than
				// 0.
				gearingBorders.LengthFirst = 0;
				gearingBorders.LengthSecond = 0;
				gearingBorders.FirstPoint[0, 0] = 0;
				gearingBorders.FirstPoint[0, 1] = 0;
				gearingBorders.SecondPoint[0, 0] = 0;
				gearingBorders.SecondPoint[0, 1] = 0;
				gearingBorders.FirstRadius = 1;
				gearingBorders.SecondRadius = 1;
				gearingBorders.PinionTriangleFirst = 1;
				gearingBorders.PinionTriangleSecond = 1;
				#endregion
			}

			// The total length is the straight distance between the two border points. It is 0 in
			// the non-diametral case because both points are zeroed.
			gearingBorders.TotalGearingLength = Math.Sqrt(Math.Pow(gearingBorders.FirstPoint[0, 0] - gearingBorders.SecondPoint[0, 0], 2) +
														  Math.Pow(gearingBorders.FirstPoint[0, 1] - gearingBorders.SecondPoint[0, 1], 2));
			#endregion
			#endregion

			#region разворот от Н.Т. эвольвенты до Н.О. зуба
			// The same diametral test as above is repeated, so start and end angles are computed
			// only when real border points exist.
			if ((Data.Type == External || Data.Type == Rack) &&
				externalInternalDiameters.Da2 / 2 + externalInternalDiameters.Da1 / 2 > gearingBorders.CentralDistance ||
				Data.Type == Internal && externalInternalDiameters.Da1 / 2 - externalInternalDiameters.Da2 / 2 > gearingBorders.CentralDistance)
			{
				// The pinion tooth thickness is evaluated as an arc on the diameter through the
				// first border point (2·FirstRadius) and divided by that radius to give an angle.
				double pinionAngleThicknessFirst = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle,
					estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj, 
						2 * gearingBorders.FirstRadius, External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / gearingBorders.FirstRadius;
				// The start angle is the point's polar angle minus half the angular tooth
				// thickness there, turning the contact point angle into an angle at the tooth
				// middle. EndAnglePinion follows the same rule at the second point.
				gearingBorders.StartAnglePinion = gearingBorders.PinionTriangleFirst - pinionAngleThicknessFirst / 2;
				double pinionAngleThicknessSecond = AdjustedToothThickness.TangentThickness(estimatedParameters.TanPressureAngle, 
					estimatedParameters.RadPressureAngle, diameters.PinionPitchDiameter, typeModelData.PinionTeethNumber, typeModelData.OffsetFirstObj,
						2 * gearingBorders.SecondRadius, External, AnalysisType.Pinion, Data.GeometricCalculationStandard) / gearingBorders.SecondRadius;
				gearingBorders.EndAnglePinion = gearingBorders.PinionTriangleSecond - pinionAngleThicknessSecond / 2;
			}
			else
			{
				// Without an active contour both angles are 0, unlike the radii and polar angles,
				// which were set to 1.
				gearingBorders.StartAnglePinion = 0;
				gearingBorders.EndAnglePinion = 0;
			}
			#endregion

			return gearingBorders;
		}

		/// <summary>
		/// Расчет всех параметров фасок и возвращение объекта типа GearsChamfer, в котором содержаться все рассчитанные параметры. 
		/// </summary>
		private GearsChamfers CalculateGearsChamfers(ExternalInternalDiameters externalInternalDiameters, 
			TypeModelData typeModelData, Type gearingType)
		{
			GearsChamfers gearsChamfers = new GearsChamfers();

			// The left-side chamfer settings are read directly from Pinion and Gear, while the
			// right-side ones are read through their Parameters property.
			var pinionChamferTypeParam = Data.ChamferParameters.Pinion.ChamferType;
			var gearChamferTypeParam = Data.ChamferParameters.Gear.ChamferType;

			var pinionRightChamferTypeParam = Data.ChamferParameters.PinionRight.Parameters.ChamferType;
			var gearRightChamferTypeParam = Data.ChamferParameters.GearRight.Parameters.ChamferType;

			// Groove depth is the working depth negated, halved when a chevron is present.
			// Example: WorkPinionDepth 4.5 gives −4.5 without a chevron and −2.25 with one. Both
			// sides of each gear share this depth.
			double pinionGrooveDepth = -typeModelData.WorkPinionDepth;
			if (Data.ChevronInput.HasChevron)
			{
				pinionGrooveDepth = -typeModelData.WorkPinionDepth / 2;
			}
			double gearGrooveDepth = -typeModelData.WorkGearDepth;
			if (Data.ChevronInput.HasChevron)
			{
				gearGrooveDepth = -typeModelData.WorkGearDepth / 2;
			}
			double pinionFirstOffset;
			double gearFirstOffset;
			// On the left side the first offset keeps its entered sign with a chevron and is
			// negated without one; the right side below uses the opposite signs.
			if (Data.ChevronInput.HasChevron)
			{
				pinionFirstOffset = Data.ChamferParameters.Pinion.FirstOffset.Value;
				gearFirstOffset = Data.ChamferParameters.Gear.FirstOffset.Value;
			}
			else
			{
				pinionFirstOffset = -Data.ChamferParameters.Pinion.FirstOffset.Value;
				gearFirstOffset = -Data.ChamferParameters.Gear.FirstOffset.Value;
			}

			// Each chamfer stores its gear's tip diameter (Da1 or Da2) together with the signed
			// groove depth.
			gearsChamfers.Pinion = new GearToothChamfer {DaDiameter = externalInternalDiameters.Da1, Depth = pinionGrooveDepth};
			gearsChamfers.Gear = new GearToothChamfer {DaDiameter = externalInternalDiameters.Da2, Depth = gearGrooveDepth};
			// For length-and-angle chamfers with IsAngleReverse, the first offset is derived from the second
			// through tan of the angle. KoefPi is applied to the angle before Math.Tan.
			if (pinionChamferTypeParam == TypeGearsChamers.LengthAngle)
			{
				// With a reversed angle the entered first offset becomes the second offset, and
				// the first offset is tan(angle) times it. Example with tan = 0.5 and FirstOffset
				// 2: without a chevron, second = −2 and first = −1. With a chevron, second = 2 and
				// first = 1, then the flip below makes second −2.
				if (Data.ChamferParameters.Pinion.IsAngleReverse)
				{
					gearsChamfers.Pinion.ChamferOffsetSecond = pinionFirstOffset;
					double angle = Data.ChamferParameters.Pinion.Angle.Value * KoefPi;
					gearsChamfers.Pinion.ChamferOffsetFirst = Math.Tan(angle) * gearsChamfers.Pinion.ChamferOffsetSecond;
				}
				else
				{
					gearsChamfers.Pinion.ChamferOffsetFirst = pinionFirstOffset;
					gearsChamfers.Pinion.ChamferOffsetSecond = -Data.ChamferParameters.Pinion.SecondOffset.Value;
				}
				// The chevron flip of the second offset applies only to the LengthAngle type,
				// after either sub-case.
				if (Data.ChevronInput.HasChevron)
				{
					gearsChamfers.Pinion.ChamferOffsetSecond *= -1;
				}
			}
			else
			{
				// Every other chamfer type uses the first offset as prepared and the negated
				// second offset, with no chevron flip.
				gearsChamfers.Pinion.ChamferOffsetFirst = pinionFirstOffset;
				gearsChamfers.Pinion.ChamferOffsetSecond = -Data.ChamferParameters.Pinion.SecondOffset.Value;
			}

			if (gearChamferTypeParam == TypeGearsChamers.LengthAngle)
			{
				if (Data.ChamferParameters.Gear.IsAngleReverse)
				{
					gearsChamfers.Gear.ChamferOffsetSecond = gearFirstOffset;
					double angle = Data.ChamferParameters.Gear.Angle.Value * KoefPi;
					gearsChamfers.Gear.ChamferOffsetFirst = Math.Tan(angle) * gearsChamfers.Gear.ChamferOffsetSecond;
				}
				else
				{
					gearsChamfers.Gear.ChamferOffsetFirst = gearFirstOffset;
					gearsChamfers.Gear.ChamferOffsetSecond = -Data.ChamferParameters.Gear.SecondOffset.Value;
				}
				if (Data.ChevronInput.HasChevron)
				{
					gearsChamfers.Gear.ChamferOffsetSecond *= -1;
				}
			}
			else
			{
				gearsChamfers.Gear.ChamferOffsetFirst = gearFirstOffset;
				gearsChamfers.Gear.ChamferOffsetSecond = -Data.ChamferParameters.Gear.SecondOffset.Value;
			}
			// For internal gearing only the gear's second offset is negated, whatever its chamfer
			// type; the pinion keeps its sign.
			if (gearingType == Internal)
			{
				gearsChamfers.Gear.ChamferOffsetSecond *= -1;
			}

			double pinionFirstOffsetRight;
			double gearFirstOffsetRight;
			// Right-side first offsets are negated with a chevron and kept as entered without one,
			// the reverse of the left side.
			if (Data.ChevronInput.HasChevron)
			{
				pinionFirstOffsetRight = -Data.ChamferParameters.PinionRight.Parameters.FirstOffset.Value;
				gearFirstOffsetRight = -Data.ChamferParameters.GearRight.Parameters.FirstOffset.Value;
			}
			else
			{
				pinionFirstOffsetRight = Data.ChamferParameters.PinionRight.Parameters.FirstOffset.Value;
				gearFirstOffsetRight = Data.ChamferParameters.GearRight.Parameters.FirstOffset.Value;
			}

			gearsChamfers.PinionRight = new GearToothChamfer { DaDiameter = externalInternalDiameters.Da1, Depth = pinionGrooveDepth };
			gearsChamfers.GearRight = new GearToothChamfer { DaDiameter = externalInternalDiameters.Da2, Depth = gearGrooveDepth };
			if (pinionRightChamferTypeParam == TypeGearsChamers.LengthAngle)
			{
				if (Data.ChamferParameters.PinionRight.Parameters.IsAngleReverse)
				{
					gearsChamfers.PinionRight.ChamferOffsetSecond = -pinionFirstOffsetRight;
					double angle = Data.ChamferParameters.PinionRight.Parameters.Angle.Value * KoefPi;
					// Right-side reversal negates twice. Example with tan = 0.5 and FirstOffset 2:
					// without a chevron, second = −2 and first = −0.5·(−2) = 1. With a chevron,
					// second = 2 and first = −1, then the chevron flip makes second −2.
					gearsChamfers.PinionRight.ChamferOffsetFirst = -Math.Tan(angle) * gearsChamfers.PinionRight.ChamferOffsetSecond;
				}
				else
				{
					gearsChamfers.PinionRight.ChamferOffsetFirst = pinionFirstOffsetRight;
					gearsChamfers.PinionRight.ChamferOffsetSecond = -Data.ChamferParameters.PinionRight.Parameters.SecondOffset.Value;
				}
				// As on the left, only the LengthAngle type gets the chevron flip of the second
				// offset.
				if (Data.ChevronInput.HasChevron)
				{
					gearsChamfers.PinionRight.ChamferOffsetSecond *= -1;
				}
			}
			else
			{
				// For other chamfer types the right side again uses the prepared first offset and
				// the negated second offset.
				gearsChamfers.PinionRight.ChamferOffsetFirst = pinionFirstOffsetRight;
				gearsChamfers.PinionRight.ChamferOffsetSecond = -Data.ChamferParameters.PinionRight.Parameters.SecondOffset.Value;
			}

			if (gearRightChamferTypeParam == TypeGearsChamers.LengthAngle)
			{
				if (Data.ChamferParameters.GearRight.Parameters.IsAngleReverse)
				{
					gearsChamfers.GearRight.ChamferOffsetSecond = -gearFirstOffsetRight;
					double angle = Data.ChamferParameters.GearRight.Parameters.Angle.Value * KoefPi;
					gearsChamfers.GearRight.ChamferOffsetFirst = -Math.Tan(angle) * gearsChamfers.GearRight.ChamferOffsetSecond;
				}
				else
				{
					gearsChamfers.GearRight.ChamferOffsetFirst = gearFirstOffsetRight;
					gearsChamfers.GearRight.ChamferOffsetSecond = -Data.ChamferParameters.GearRight.Parameters.SecondOffset.Value;
				}
				if (Data.ChevronInput.HasChevron)
				{
					gearsChamfers.GearRight.ChamferOffsetSecond *= -1;
				}
			}
			else
			{
				gearsChamfers.GearRight.ChamferOffsetFirst = gearFirstOffsetRight;
				gearsChamfers.GearRight.ChamferOffsetSecond = -Data.ChamferParameters.GearRight.Parameters.SecondOffset.Value;
			}

			// The internal-gearing flip is repeated for the right-side gear chamfer, again leaving
			// the pinion untouched.
			if (gearingType == Internal)
			{
				gearsChamfers.GearRight.ChamferOffsetSecond *= -1;
			}

			return gearsChamfers;
		}


		/// <summary>
		/// Метод, расчитывающий параметры шеврона. 
		/// </summary>
		private ChevronParameters Calculate(EstimatedParameters estimatedParameters, TypeModelData typeModelData, ExternalInternalDiameters externalInternalDiameters)
		{
			ChevronParameters parameters = new ChevronParameters();

			// A groove depth entered as 0 means "use the default" of one hundredth of the module.
			// Example: module 5 gives 0.05.
			if (Data.ChevronInput.Pinion.GrooveDepth.Value == 0)
			{
				parameters.ChannelDepth.Pinion = estimatedParameters.Module / 100;
			}
			else
			{
				parameters.ChannelDepth.Pinion = Data.ChevronInput.Pinion.GrooveDepth.Value;
			}
			if (Data.ChevronInput.Gear.GrooveDepth.Value == 0)
			{
				parameters.ChannelDepth.Gear = estimatedParameters.Module / 100;
			}
			else
			{
				parameters.ChannelDepth.Gear = Data.ChevronInput.Gear.GrooveDepth.Value;
			}

			
			// Both depth limits end up equal to the smaller of the two working depths. Example:
			// pinion 4.5 and gear 4.2 give 4.2 for each.
			if (typeModelData.WorkPinionDepth >= typeModelData.WorkGearDepth)
			{
				parameters.ChannelDepthLimit.Pinion = typeModelData.WorkGearDepth;
			}
			else
			{
				parameters.ChannelDepthLimit.Pinion = typeModelData.WorkPinionDepth;
			}

			if (typeModelData.WorkGearDepth >= typeModelData.WorkPinionDepth)
			{
				parameters.ChannelDepthLimit.Gear = typeModelData.WorkPinionDepth;
			}
			else
			{
				parameters.ChannelDepthLimit.Gear = typeModelData.WorkGearDepth;
			}

			// An explicit groove diameter is used only when its UseValue flag is set, independent
			// of the groove depth settings.
			if (Data.ChevronInput.Pinion.GrooveDiameter.UseValue)
			{
				parameters.ChannelDiameter.Pinion = Data.ChevronInput.Pinion.GrooveDiameter.Value;
			}
			else
			{
				// The default pinion groove diameter lies one tenth of the module inside the root
				// diameter. Example: Df1 = 40 and module 5 give 39.5.
				parameters.ChannelDiameter.Pinion = externalInternalDiameters.Df1 - estimatedParameters.Module / 10;
			}

			if (Data.ChevronInput.Gear.GrooveDiameter.UseValue)
			{
				parameters.ChannelDiameter.Gear = Data.ChevronInput.Gear.GrooveDiameter.Value;
			}
			else if (Data.Type == External || Data.Type == Rack)
			{
				parameters.ChannelDiameter.Gear = externalInternalDiameters.Df2 - estimatedParameters.Module / 10;
			}
			else
			{
				// For internal gearing the gear's root circle is outside its teeth, so the default
				// groove diameter is one tenth of the module larger than Df2. External and rack
				// gearing subtract it instead.
				parameters.ChannelDiameter.Gear = externalInternalDiameters.Df2 + estimatedParameters.Module / 10;
			}

			// the depth of the groove from the base surface
			parameters.ChannelHalfDepth.Pinion = parameters.ChannelDepth.Pinion / 2;
			// the depth of the groove from the base surface
			parameters.ChannelHalfDepth.Gear = parameters.ChannelDepth.Gear / 2;
			// the radius of the groove circle
			parameters.ChannelRadius.Pinion = parameters.ChannelDiameter.Pinion / 2;
			// the radius of the groove circle
			parameters.ChannelRadius.Gear = parameters.ChannelDiameter.Gear / 2;

			// Half depths and radii are derived from the final depth and diameter values, so they
			// already reflect any defaults chosen above.
			return parameters;
		}
	}
}
