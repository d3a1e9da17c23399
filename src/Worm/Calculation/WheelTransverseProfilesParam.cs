/*
 * Maps a point of the worm's axial profile into a plane offset by D from the worm axis. It then
 * finds the matching point on the contact path and turns it into worm wheel polar coordinates and
 * wheel Cartesian coordinates. Optionally it also computes a trochoid point near the wheel root.
 * WormWheelProfilesCalcParam drives the chain. It picks the parameter set, computes the worm point
 * at the requested height and at an assisting reference radius, adds derivatives, then runs the
 * same section chain on each. The section chain runs xyD, dxyD, contact path, FirstPartFormula93,
 * polar, then Cartesian, in that order. Two helpers rotate 3D points with matrices from
 * BevelOutParameters.
 */
using System;
using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;

using TFlex.Gears;
using TFlex.Gears.Plugin;


namespace TFlex.Gears.Worm.Calculation
{
	/// <summary>
	/// Holds only static methods, each working purely on its arguments, so no call order is needed
	/// between separate entry points.
	/// </summary>
	class WheelTransverseProfilesParam
	{
		#region Calculations methods
		/// <summary>
		/// Angle is asin(D / y), so |D| must not exceed |y| or every output becomes NaN. Example: y
		/// = 10, D = 6 gives Angle ≈ 0.6435 and Y = 10·0.8 = 8. X is shifted by ±pzu1·0.6435; the
		/// minus sign applies to a right-hand worm.
		/// </summary>
		public static ProfileCoordinateParam XYDAxialProfileCoordinate_xyDCalc(TypeModelData typeModelData, double unitLead_pzu1, ProfileCoordinateParam xyAxialProfileCoordinate, double parametrD)
		{
			ProfileCoordinateParam newAxisProfileCoordinate = new ProfileCoordinateParam();
			double sideParam = 1;
			if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Right)
				sideParam = -1;
			newAxisProfileCoordinate.Angle = Math.Asin(parametrD / xyAxialProfileCoordinate.Y); // формула (5.19) для gamma1 = 0;
			// The axial shift is the lead per radian times the turn angle, so a point turned by
			// Angle moves along the helix by pzu1·Angle.
			newAxisProfileCoordinate.X = xyAxialProfileCoordinate.X + sideParam * unitLead_pzu1 * newAxisProfileCoordinate.Angle; // формула (5.20) для gamma1 = 0;
			newAxisProfileCoordinate.Y = xyAxialProfileCoordinate.Y * Math.Cos(newAxisProfileCoordinate.Angle); // формула (5.21) для gamma1 = 0;
			return newAxisProfileCoordinate;
		}

		/// <summary>
		/// Differentiates the result of XYDAxialProfileCoordinate_xyDCalc with respect to the
		/// profile parameter. The xyD argument must already hold that method's output, because its
		/// Angle feeds the Y derivative.
		/// </summary>
		public static ProfileCoordinateParam DerivateXYDAxialProfileCoordinate_dxyD(TypeModelData typeModelData, double unitLead_pzu1, ProfileCoordinateParam xyAxialProfileCoordinate, ProfileCoordinateParam derivateXYAxialProfileCoordinate, ProfileCoordinateParam xyDAxialProfileCoordinate_xyD, double parametrD)
		{
			ProfileCoordinateParam newDerAxisProfileCoordinate = new ProfileCoordinateParam();
			double sideParam = 1;
			if (typeModelData.WormLeadAngleType == WormLeadAngleTilt.Right)
				sideParam = -1;
			// Both branches differentiate asin(D / y) by the chain rule. For y > 0 they give -D·y'
			// / (y·sqrt(y² - D²)). The Angle is assigned only for the five listed profile types.
			if (typeModelData.WormProfilesType == WormProfilesType.A || typeModelData.WormProfilesType == WormProfilesType.I || typeModelData.WormProfilesType == WormProfilesType.N)
				newDerAxisProfileCoordinate.Angle = (-parametrD / xyAxialProfileCoordinate.Y) * derivateXYAxialProfileCoordinate.Y / Math.Sqrt(Math.Pow(xyAxialProfileCoordinate.Y, 2) - Math.Pow(parametrD, 2)); // формула (7.24)
			if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K) // для профилей С и К;
				newDerAxisProfileCoordinate.Angle = -parametrD * derivateXYAxialProfileCoordinate.Y / (Math.Pow(xyAxialProfileCoordinate.Y, 2) * Math.Sqrt(-(Math.Pow(parametrD, 2) / Math.Pow(xyAxialProfileCoordinate.Y, 2)) + 1)); // формула (7.67)
			newDerAxisProfileCoordinate.X = derivateXYAxialProfileCoordinate.X + sideParam * unitLead_pzu1 * newDerAxisProfileCoordinate.Angle; // формула (7.25)
			// Product rule on Y = y·cos(Angle): y'·cos(Angle) minus y·sin(Angle)·Angle'.
			newDerAxisProfileCoordinate.Y = derivateXYAxialProfileCoordinate.Y * Math.Cos(xyDAxialProfileCoordinate_xyD.Angle) - xyAxialProfileCoordinate.Y * Math.Sin(xyDAxialProfileCoordinate_xyD.Angle) * newDerAxisProfileCoordinate.Angle; // формула (7.26)
			// TangentAngle is stored as the ratio dX/dY, not as an angle. A zero dY gives an
			// infinite or NaN ratio under double arithmetic.
			newDerAxisProfileCoordinate.TangentAngle = newDerAxisProfileCoordinate.X / newDerAxisProfileCoordinate.Y;
			return newDerAxisProfileCoordinate;
		}

		// формулы (7.10) из Методички - формула (7.11), но только с метрическими выражениями
		public static double PitchRadiusInDPlane_rwD(double pitchRadius_dw1, double parametrD)
		{
			// The radius in the D-plane is the hypotenuse of D and the given radius. Example:
			// radius 20 and D = 15 give 25. The caller passes a radius here, half of the chosen
			// worm diameter.
			return Math.Sqrt(Math.Pow(parametrD, 2) + Math.Pow(pitchRadius_dw1, 2)); // формула (7.11)
		}

		// формулы (7.14), (7.15), (7.16) из "Методички" в зависимости от XoffsetType
		public static double Parameter_deltaX_D(TypeModelData typeModelData, ProfileCoordinateParam xyAxialProfileCoordinate, double unitLead_pzu1, ProfileCoordinateParam xyAxialProfileCoordinateBy_rwD, double parametrD)
		{
			// fiPlum is the turn angle of the worm point taken at radius rwD, the same asin(D / y)
			// form used for the section mapping.
			double fiPlum = Math.Asin(parametrD / xyAxialProfileCoordinateBy_rwD.Y);
			// If XoffsetType matches none of the three branches (for example WithoutXDashD), the
			// offset returned is 0.
			double returnValue = 0;
			if (typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.ByDelta1)
				returnValue = xyAxialProfileCoordinateBy_rwD.X + unitLead_pzu1 * fiPlum; // формула (7.14)
			if (typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.ByDelta2)
				returnValue = unitLead_pzu1 * fiPlum; // формула (7.15)
			if (typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.ByDeltaXDDependsYp)
				returnValue = xyAxialProfileCoordinate.X + unitLead_pzu1 * fiPlum; // формула (7.16);
			return returnValue;
		}

		// формулы (7.17), (7.19), (7.20) из "Методички" в зависимости от XoffsetType
		// (используются в формуле (7.18), (7.22), (7.23))
		public static double FirstPartFormula93Calc(TypeModelData typeModelData, GeometricalParameters geomParam, ProfileCoordinateParam xyAxialProfileCoordinate, ProfileCoordinateParam xyAxialProfileCoordinateWorm_ByrwD, ProfileCoordinateParam XYDAxialProfileCoordinate_xyD, double parametrD)
		{
			// Считаем вспомогательное значение для формулы (7.17)
			double parameter_deltaX_D = Parameter_deltaX_D(typeModelData, xyAxialProfileCoordinate, geomParam.Pitch.UnitLead_pzu1, xyAxialProfileCoordinateWorm_ByrwD, parametrD);
			// Считаем x'_D по формуле (7.21)
			double xDashD = TranslationaXDashD_xDashD(XYDAxialProfileCoordinate_xyD.X, parameter_deltaX_D);
			// Считаем вспомогательное значение для формулы (7.17)
			double xyDAxialProfileCoordinateWorm_ByrwD_xD = XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1, xyAxialProfileCoordinateWorm_ByrwD, parametrD).X;
			// Считаем x'_rwD по формуле (7.21)
			double xDashrwD = TranslationaXDashD_xDashD(xyDAxialProfileCoordinateWorm_ByrwD_xD, parameter_deltaX_D);
			// The default of 0 is kept only if XoffsetType matches none of the four handled
			// values.
			double returnValue = 0;
			// КОсТыль, потому что в формуле (7.17) используется x' = xDashD - xDashrwD, а когда вводится разработчикская функция, становится x=xD - xDashD + xDashrwD;
			if (typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.ByDelta1 || typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.ByDeltaXDDependsYp)
				returnValue = xDashD - xDashrwD; // формула (7.17) для First и ThirdByYp;
			if (typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.ByDelta2) // формула (7.22)
				returnValue = xyAxialProfileCoordinate.X - parameter_deltaX_D;
			if (typeModelData.InternalSwitchCalc.XoffsetType == ProfilesXoffsetType.WithoutXDashD) // формула (7.23)
				returnValue = XYDAxialProfileCoordinate_xyD.X;
			return returnValue;
		}

		// Методичка, формула (7.21)
		public static double TranslationaXDashD_xDashD(double xDAxialProfileCoordinate_xD, double parameter_deltaX_D)
		{
			// Shifts the D-plane x coordinate so that the chosen delta becomes its origin.
			return xDAxialProfileCoordinate_xD - parameter_deltaX_D;
		}

		// Методичка, формула (7.18)
		public static Point XYContactPathCoordinate_xylD(ProfileCoordinateParam XYDAxialProfileCoordinate_xyD, ProfileCoordinateParam derivateXYDAxialProfileCoordinate_dxyD, double pitchRadiusWorm_dw1)
		{
			Point returnPoint = new Point();
			// Height of the D-plane point measured from the worm's chosen pitch radius, passed in
			// as a radius.
			returnPoint.Y = XYDAxialProfileCoordinate_xyD.Y - pitchRadiusWorm_dw1; // y_l,D
			// Moves along the profile normal to the pitch line, dividing by the stored dX/dY
			// ratio. Example: yD = 22, radius 20, ratio 0.5 give y = 2 and x = -4. A zero ratio
			// gives an infinite x.
			returnPoint.X = -returnPoint.Y / derivateXYDAxialProfileCoordinate_dxyD.TangentAngle; // x_l,D
			return returnPoint;
		}

		// формула (7.25)
		public static ProfileCoordinateParam REpsilonTetaCircularCoordinateWheel_D(double pitchDiameterWheel_dw2, Point xyContactPathCoordinate_xylD, double firstPartFormula93)
		{
			ProfileCoordinateParam returnREpsilonTetaCircularCoordinateWheel_D = new ProfileCoordinateParam();
			// Only the wheel radius is used below, so the diameter argument is halved once here.
			double pitchRadius_dw2 = pitchDiameterWheel_dw2 / 2;
			// Я не знаю почему рассчет выполнен вотакте жуткой формуле, но, судя по результатам, ей верить можно
			returnREpsilonTetaCircularCoordinateWheel_D.X = Math.Sqrt(Math.Pow(pitchRadius_dw2 - xyContactPathCoordinate_xylD.Y, 2) + Math.Pow(xyContactPathCoordinate_xylD.X, 2));
			// Y is the wheel rotation angle: the arc length (first part minus contact x) divided
			// by the pitch radius.
			returnREpsilonTetaCircularCoordinateWheel_D.Y = (firstPartFormula93 - xyContactPathCoordinate_xylD.X) / pitchRadius_dw2;
			// Angle adds to that rotation the angular position of the contact point as seen from
			// the wheel centre. The result is the point's polar angle in the wheel frame.
			returnREpsilonTetaCircularCoordinateWheel_D.Angle = returnREpsilonTetaCircularCoordinateWheel_D.Y + Math.Atan(xyContactPathCoordinate_xylD.X / (pitchRadius_dw2 - xyContactPathCoordinate_xylD.Y));
			return returnREpsilonTetaCircularCoordinateWheel_D;
		}

		// формула (7.26)
		public static Point XYRDAxialProfileWheelCoordinate_xyRD(double pitchDiameterWheel_dw2, ProfileCoordinateParam rEpsilonTetaCircularCoordinateWheel_D)
		{
			Point returnXYRDAxialProfileWheelCoordinate_xyRD = new Point();
			// Converts polar to Cartesian with the origin at the pitch point and y measured toward
			// the wheel centre. Example: Angle = 0 gives x = 0 and y = r2 - radius.
			returnXYRDAxialProfileWheelCoordinate_xyRD.X = rEpsilonTetaCircularCoordinateWheel_D.X * Math.Sin(rEpsilonTetaCircularCoordinateWheel_D.Angle);
			returnXYRDAxialProfileWheelCoordinate_xyRD.Y = pitchDiameterWheel_dw2 / 2 - rEpsilonTetaCircularCoordinateWheel_D.X * Math.Cos(rEpsilonTetaCircularCoordinateWheel_D.Angle);
			return returnXYRDAxialProfileWheelCoordinate_xyRD;
		}

		// формула (7.27)
		public static double TrochoidAngle_Theta_t2D(SideType sideType, double pitchDiameterWheel_dw2, Point xyContactPathCoordinate_xylD_byra0, double firstPartFormula93_byra0, double radius_rt2D)
		{
			// Mirrors the trochoid angle for the right flank by flipping the sign of the two arc
			// terms.
			double sideParam = 1;
			if (sideType == SideType.Right)
				sideParam = -1;
			double pitchRadius_dw2 = pitchDiameterWheel_dw2 / 2;
			// xtt2D is the horizontal leg at radius rt2D. rt2D must be at least |r2 - y| of the
			// contact point, otherwise the square root gives NaN.
			double parameter_xtt2D = Math.Sqrt(Math.Pow(radius_rt2D, 2) - Math.Pow(pitchRadius_dw2 - xyContactPathCoordinate_xylD_byra0.Y, 2));
			// Combines the rolling angle from the cutter-tip contact point with the angular and
			// arc corrections at radius rt2D.
			return firstPartFormula93_byra0 / pitchRadius_dw2 - sideParam * Math.Atan(parameter_xtt2D / (pitchRadius_dw2 - xyContactPathCoordinate_xylD_byra0.Y)) + sideParam * parameter_xtt2D / pitchRadius_dw2;
		}

		// формулы (7.28), (7.29)
		public static Point XYTrochoidCoordinates_TD(double pitchDiameterWheel_dw2, double trochoidAngle_Theta_t2D, double radius_rt2D)
		{
			Point XYTrochoidCoordinates_TD = new Point();
			// Same polar to Cartesian conversion as XYRDAxialProfileWheelCoordinate_xyRD, using
			// the trochoid radius and angle.
			XYTrochoidCoordinates_TD.X = radius_rt2D * Math.Sin(trochoidAngle_Theta_t2D);
			XYTrochoidCoordinates_TD.Y = pitchDiameterWheel_dw2 / 2 - radius_rt2D * Math.Cos(trochoidAngle_Theta_t2D);
			return XYTrochoidCoordinates_TD;
		}

		// выбор метода расчета параметров в зависимости от вида и типа боковой поверхности червяка
		public static WheelProfilesCalculationParam WormWheelProfilesCalcParam(SideType sideType, CurveTypeCalculation curveTypeCalculation, TypeModelData typeModelDataGeneral, GeometricalParameters geomParamGeneral, WheelOffsetParam offsetParam, double dParamValue, double yCoordinate_yp, double radius_rt2D = 0)
		{
			// Only returnResult is returned. asistWormResult serves solely to produce the
			// reference-diameter point copied into the main section.
			WheelProfilesCalculationParam returnResult = new WheelProfilesCalculationParam();
			WheelProfilesCalculationParam asistWormResult = new WheelProfilesCalculationParam();

			// Внутренние переменные, которые поочередно принимают значения текущей боковой поверхности, а затем ассистирующей
            double relativeRadiusWorm; // относительный радиус, на котором вычисляются графические параметры червяка
			// The two local functions below read these variables, plus typeModelData and
			// geomParam, from this scope. All must be assigned before those functions are called,
			// which C# definite assignment enforces at each call.
			AxialProfilesParam calcWormCoordinate; // координаты боковой поверхности в боковом сечении в соответствии с относительным радиусом 
			double relativeDiameterWheel; // относительный диаметр, на котором вычисляются графические параметры колеса
			// These fresh instances are always replaced by one of the two branches below before
			// any use.
			TypeModelData typeModelData = new TypeModelData();
			GeometricalParameters geomParam = new GeometricalParameters();

			// Внутренняя функция, просчет производных параметров боковой поверхности червяка
			void CalcDerivatesParameters(WheelProfilesCalculationParam parameters, double yCoordinate)
			{
				if (typeModelData.WormProfilesType == WormProfilesType.A || typeModelData.WormProfilesType == WormProfilesType.I || typeModelData.WormProfilesType == WormProfilesType.N) // для профилей I, N, А
					parameters.Derivates.DerivateXYAxialProfileCoordinate = BasicAxialProfilesParam.AINProfilesParam.DerivateXYAxialProfileCoordinate(sideType, typeModelData, geomParam.Profile.AINProfiles.Coefficient_a1, geomParam.Profile.AINProfiles.Coefficient_a2, geomParam.Profile.AINProfiles.Coefficient_a3, parameters.WormParam.XYAxialProfileCoordinateWorm.Y);
				if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K) // для профилей С и К;
				{
					double sideParam = 1;
					if (sideType == SideType.Right)
						sideParam = -1;
					// The analytical C/K chain must run in this order, because each step reads
					// values stored by the steps before it. The order is pressure angle
					// derivatives, tool X derivatives, coefficient derivatives, tool rotation
					// derivative, surface derivative, then axial profile derivative. The choice
					// between analytical and numerical comes from the general model data, even
					// when cutter data is in use.
					if (typeModelDataGeneral.InternalSwitchCalc.DerivatesCKCalcType == WheelDerivatesCalcType.AnalyticalByStandard)
					{
						// sideParam flips the sign of the four tool-based derivatives for the
						// right flank.
						parameters.Derivates.SecondDerivatePressureAngleByTool_d2alfaG = sideParam * BasicAxialProfilesParam.KCProfilesParam.SecondDerivatePressureAngleByTool_d2alfaG(typeModelData.WormProfilesType, geomParam.Tool.ToolNormalPressureAngle_alfa0n, geomParam.Tool.CurvatureRadius_roGm, geomParam.Tool.GrindingWheelNominalRadius_RGm, parameters.WormParam.XYGCoordinateByTool_XYG.Y); // формула (7.42) для профилей C и К;
						parameters.Derivates.DerivatePressureAngleByTool_dalfaG = sideParam * BasicAxialProfilesParam.KCProfilesParam.DerivatePressureAngleByTool_dalfaG(typeModelData.WormProfilesType, geomParam.Tool.ToolNormalPressureAngle_alfa0n, geomParam.Tool.CurvatureRadius_roGm, geomParam.Tool.GrindingWheelNominalRadius_RGm, parameters.WormParam.XYGCoordinateByTool_XYG.Y); // формула (7.43) для профилей C и К;
						parameters.Derivates.DerivateXCoordinateByTool_dXG = sideParam * BasicAxialProfilesParam.KCProfilesParam.DerivateXCoordinateByTool_dXG(typeModelData, typeModelData.WormProfilesType, geomParam.Tool.ToolNormalPressureAngle_alfa0n, geomParam.Tool.CurvatureRadius_roGm, parameters.WormParam.PressureAngleByTool_alfaG, parameters.Derivates.DerivatePressureAngleByTool_dalfaG); // формула (7.39) для профилей C и К;
						parameters.Derivates.SecondDerivateXCoordinateByTool_d2XG = sideParam * BasicAxialProfilesParam.KCProfilesParam.SecondDerivateXCoordinateByTool_d2XG(typeModelData.WormProfilesType, geomParam.Tool.CurvatureRadius_roGm, parameters.WormParam.PressureAngleByTool_alfaG, parameters.Derivates.DerivatePressureAngleByTool_dalfaG, parameters.Derivates.SecondDerivatePressureAngleByTool_d2alfaG); // формула (7.38) для профилей C и К;
						parameters.Derivates.DerivateCoefficient_dc2 = BasicAxialProfilesParam.KCProfilesParam.DerivateCoefficient_dc2(geomParam.Angle.ReferenceLeadAngle_gammam1, parameters.Derivates.DerivateXCoordinateByTool_dXG, parameters.Derivates.SecondDerivateXCoordinateByTool_d2XG, parameters.WormParam.XYGCoordinateByTool_XYG.Y); // формула (7.46) для С и К
						parameters.Derivates.DerivateCoefficient_dc3 = BasicAxialProfilesParam.KCProfilesParam.DerivateCoefficient_dc3(geomParam.Pitch.UnitLead_pzu1, geomParam.Angle.ReferenceLeadAngle_gammam1, geomParam.Tool.GrindingWheelCentreDistance_a0, parameters.Derivates.DerivateXCoordinateByTool_dXG, parameters.Derivates.SecondDerivateXCoordinateByTool_d2XG); // формула (7.47) для C и К
						parameters.Derivates.DerivateToolRotationAngle_depsilonG = BasicAxialProfilesParam.KCProfilesParam.DerivateToolRotationAngle_depsilonG(geomParam.Profile.KCProfiles.Coefficient_c1, parameters.WormParam.Coefficient_c2, parameters.WormParam.Coefficient_c3, parameters.Derivates.DerivateCoefficient_dc2, parameters.Derivates.DerivateCoefficient_dc3); // формула (7.45) для С и К
						parameters.Derivates.DerivateXYZWormSurfaceCoordinate_dxyzcuw = BasicAxialProfilesParam.KCProfilesParam.DerivateXYZWormSurfaceCoordinate_dxyzcuw(geomParam.Angle.ReferenceLeadAngle_gammam1, parameters.WormParam.ToolRotationAngle_epsilonG, parameters.Derivates.DerivateXCoordinateByTool_dXG, parameters.Derivates.DerivateToolRotationAngle_depsilonG, parameters.WormParam.XYGCoordinateByTool_XYG.Y); // формула (7.44) для профилей C и К;
						parameters.Derivates.DerivateXYAxialProfileCoordinate = BasicAxialProfilesParam.KCProfilesParam.DerivateXYAxialProfileCoordinate(geomParam.Pitch.UnitLead_pzu1, parameters.WormParam.XYAxialProfileCoordinateWorm, parameters.WormParam.XYZWormSurfaceCoordinate_xyzcuw, parameters.Derivates.DerivateXYZWormSurfaceCoordinate_dxyzcuw); // формула (7.41) для профилей C и К;
					}
					// Central difference: recomputes the worm point at y ± h and divides the
					// difference by 2h. Example: axial module 4 gives h = 0.00004.
					if (typeModelDataGeneral.InternalSwitchCalc.DerivatesCKCalcType == WheelDerivatesCalcType.Numerical)
					{
						double deltaParameter = 0.00001 * geomParamGeneral.Module.AxialModule_mx1; // внутренний коэффициент численного метода рассчета производной параметров боковой поверхности червяка 					
						AxialProfilesParam tempWormParamFirst = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, yCoordinate + deltaParameter); // Расчет координат червяка для профилей C и K по методу численного расчета производных
						AxialProfilesParam tempWormParamSecond = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, yCoordinate - deltaParameter); // Расчет координат червяка для профилей C и K по методу численного расчета производных
						// This writes into the existing DerivateXYAxialProfileCoordinate object
						// rather than assigning a new one.
						parameters.Derivates.DerivateXYAxialProfileCoordinate.X = 0.5 * (tempWormParamFirst.XYAxialProfileCoordinateWorm.X - tempWormParamSecond.XYAxialProfileCoordinateWorm.X) / deltaParameter; // Формула (7.37)
						parameters.Derivates.DerivateXYAxialProfileCoordinate.Y = 0.5 * (tempWormParamFirst.XYAxialProfileCoordinateWorm.Y - tempWormParamSecond.XYAxialProfileCoordinateWorm.Y) / deltaParameter; // Формула (7.37)
						// Stored as the dX/dY ratio, matching the analytical path.
						parameters.Derivates.DerivateXYAxialProfileCoordinate.TangentAngle = parameters.Derivates.DerivateXYAxialProfileCoordinate.X / parameters.Derivates.DerivateXYAxialProfileCoordinate.Y;
					}
				}
			}
			// Внутренняя функция, полный цепочечный просчёт параметров сечения d
			void CalcSectionParameters(WheelProfilesCalculationParam parameters, WheelDSectionParam currentSectionParameters)
			{
				// координаты боковой поверхности в d-сечении
				currentSectionParameters.XYDAxialProfileCoordinate_xyD = XYDAxialProfileCoordinate_xyDCalc(typeModelData, geomParam.Pitch.UnitLead_pzu1, parameters.WormParam.XYAxialProfileCoordinateWorm, dParamValue);
				// производные координат боковой поверхности в d-сечении
				currentSectionParameters.DerivateXYDAxialProfileCoordinate_dxyD = DerivateXYDAxialProfileCoordinate_dxyD(typeModelData, geomParam.Pitch.UnitLead_pzu1, parameters.WormParam.XYAxialProfileCoordinateWorm, parameters.Derivates.DerivateXYAxialProfileCoordinate, currentSectionParameters.XYDAxialProfileCoordinate_xyD, dParamValue);
				// контактные coordинаты боковой поверхности в l-сечении (формула (7.18))
				currentSectionParameters.XYContactPathCoordinate_xylD = XYContactPathCoordinate_xylD(currentSectionParameters.XYDAxialProfileCoordinate_xyD, currentSectionParameters.DerivateXYDAxialProfileCoordinate_dxyD, relativeRadiusWorm);
				// Uses calcWormCoordinate, the worm point at radius rwD. It is computed only after
				// the D-plane radius is known, so both calls to this function must come after that
				// assignment.
				currentSectionParameters.FirstPartFormula93 = FirstPartFormula93Calc(typeModelData, geomParam, parameters.WormParam.XYAxialProfileCoordinateWorm, calcWormCoordinate.XYAxialProfileCoordinateWorm, currentSectionParameters.XYDAxialProfileCoordinate_xyD, dParamValue);
				// The wheel polar and Cartesian coordinates depend on the contact path point and
				// the first part computed just above. Changing this order would use unset values.
				currentSectionParameters.REpsilonTetaCircularCoordinateWheel_D = REpsilonTetaCircularCoordinateWheel_D(relativeDiameterWheel, currentSectionParameters.XYContactPathCoordinate_xylD, currentSectionParameters.FirstPartFormula93);
				currentSectionParameters.XYRDAxialProfileWheelCoordinate_xyRD = XYRDAxialProfileWheelCoordinate_xyRD(relativeDiameterWheel, currentSectionParameters.REpsilonTetaCircularCoordinateWheel_D);
			}

			// Подбор числовой модели для расчета параметров текущей поверхности боковой. Если ассистирующий расчет, то
			// получим ассистирующие параметры
			if (offsetParam.ForNonZeroOffsetCalculation && typeModelDataGeneral.InternalSwitchCalc.OffsetCalculationType == OffsetCalculationType.BySourceWormCutter)
			{
				// For a non-zero offset computed by the source worm cutter, the whole chain uses
				// the cutter's model and geometry in place of the general ones.
				typeModelData = offsetParam.TypeModelDataByWormCutter;
				geomParam = offsetParam.GeomParamByWormCutter;
			}
			else
			{
				typeModelData = typeModelDataGeneral;
				geomParam = geomParamGeneral;
			}
			// Main worm point at the requested height yp.
			returnResult.WormParam = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, yCoordinate_yp);
			if (typeModelData.WormProfilesType == WormProfilesType.A || typeModelData.WormProfilesType == WormProfilesType.I || typeModelData.WormProfilesType == WormProfilesType.N) // для профилей I, N, А
				asistWormResult.WormParam = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm);
			double asistYCoordinate = 0;
			if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K) // для профилей С и К;
			{
				// C and K profiles first convert the reference radius through
				// WormRadiusToRGEquation, always with the Worm tooth type and left side. The worm
				// point is then evaluated at the converted value.
				asistYCoordinate = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left, typeModelData, geomParam, offsetParam, 0.5 * geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm);
				asistWormResult.WormParam = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, asistYCoordinate);
			}

			// Derivatives must be filled before the section chain, because CalcSectionParameters
			// reads parameters.Derivates.
			CalcDerivatesParameters(returnResult, yCoordinate_yp);
			CalcDerivatesParameters(asistWormResult, asistYCoordinate);

			// расчет параметров D-секции
			returnResult.DValue = dParamValue;
			asistWormResult.DValue = dParamValue;
			// If RelativeDiameterType matches neither branch, both relative diameters stay 0.
			relativeDiameterWheel = 0;
			double relativeDiameterWorm = 0;
			if (typeModelData.InternalSwitchCalc.RelativeDiameterType == RelativeDiameterType.ByPitchDiameter_dw)
			{
				relativeDiameterWheel = geomParam.DiameterAndRadius.PitchDiameter_dw.Wheel;
				relativeDiameterWorm = geomParam.DiameterAndRadius.PitchDiameter_dw.Worm;
			}
			if (typeModelData.InternalSwitchCalc.RelativeDiameterType == RelativeDiameterType.ByReferenceDiameter_dm)
			{
				relativeDiameterWheel = geomParam.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
				relativeDiameterWorm = geomParam.DiameterAndRadius.ReferenceDiameter_dm.Worm;
			}
			relativeRadiusWorm = 0.5 * relativeDiameterWorm;
			// The chosen worm radius is carried into the D-plane. For C and K profiles it is then
			// converted like the reference radius above, so that calcWormCoordinate is evaluated
			// at a matching height.
			double pitchRadiusWormInDPlane_rwD = PitchRadiusInDPlane_rwD(relativeRadiusWorm, dParamValue);
			// здесь то самое отличие расчетной модели червячного колеса от червяка
			if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K)
				pitchRadiusWormInDPlane_rwD = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left, typeModelData, geomParam, offsetParam, pitchRadiusWormInDPlane_rwD); // класть по только в радиус делительноый сечения, но и в радиус в d-сечении соответствующий ему.
			// Расчет координат червяка для профилей C и K
			calcWormCoordinate = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, pitchRadiusWormInDPlane_rwD);
			// Both sections use the same D value and relative diameters. They differ only in the
			// worm point and derivatives they start from.
			WheelDSectionParam currentDSectionParam = new WheelDSectionParam();
			WheelDSectionParam asistDSectionParam = new WheelDSectionParam();
			CalcSectionParameters(returnResult, currentDSectionParam);
			CalcSectionParameters(asistWormResult, asistDSectionParam);

			// The assisting wheel point, taken at the reference radius, is kept in the main
			// section as its reference coordinate.
			currentDSectionParam.CoordinateByReferenceDm2 = asistDSectionParam.XYRDAxialProfileWheelCoordinate_xyRD;

			// Расчет координат границ контактного пути для трохоиды
			WheelProfilesCalculationParam asistTrochWormResult = new WheelProfilesCalculationParam();
			WheelDSectionParam asistDSectionParamTroch = new WheelDSectionParam();
			// The trochoid fields are filled only for the Trochoid and EvolTrochoidEquation curve
			// types. Otherwise they keep whatever defaults WheelDSectionParam gives them.
			if (curveTypeCalculation == CurveTypeCalculation.Trochoid || curveTypeCalculation == CurveTypeCalculation.EvolTrochoidEquation)
			{
				// Root radius in the D-plane: centre distance minus the cutter tip circle's
				// half-chord at offset D. Example: a = 100, ra0 = 30, D = 18 give 100 - 24 = 76.
				// This is NaN if |D| > ra0.
				currentDSectionParam.RootWormRadius_rf2D = geomParam.CentreDistance_a - Math.Sqrt(Math.Pow(geomParam.Tool.WormToolСuttingRadius_ra0, 2) - Math.Pow(dParamValue, 2));
				// Параметры червяка для рассчета корта путей контакта червяка и колеса
				double relativeWormToolCuttingRadiusValue = geomParam.Tool.WormToolСuttingRadius_ra0;
				if (typeModelData.WormProfilesType == WormProfilesType.C || typeModelData.WormProfilesType == WormProfilesType.K) // здесь то самое отличие расчетной модели червячного колеса от червяка
					relativeWormToolCuttingRadiusValue = WheelBodyContourParam.WormRadiusToRGEquation(WormToothType.Worm, SideType.Left, typeModelData, geomParam, offsetParam, geomParam.Tool.WormToolСuttingRadius_ra0);
				// Repeats the derivative and section chain for the worm point at the cutter tip
				// radius. Its contact point and first part feed the trochoid angle.
				asistTrochWormResult.WormParam = BasicAxialProfilesParam.WormAxialProfilesCalcParam(WormToothType.Wheel, sideType, typeModelData, geomParam, offsetParam, relativeWormToolCuttingRadiusValue);
				CalcDerivatesParameters(asistTrochWormResult, relativeWormToolCuttingRadiusValue);
				// Параметры боковой поверхности червяка для рассчета контактного пути, используя DValue
				CalcSectionParameters(asistTrochWormResult, asistDSectionParamTroch);
				// Рассчитаем и сохраним итоговый радиус головки - в трохоиде или в WheelTrochoidByEvolventeEquation 
				// (для первого и второго варианта определяются разными радиусами в зависимости от соответствующих формул из Методички 
				// "Расчет червячных передач на базе 3D-моделирования в САПР T-FLEX CAD 3D 16.x")
				double currentRadius_rt2D = 0;
				// Trochoid uses the caller's radius_rt2D, whose default is 0. EvolTrochoidEquation
				// uses the main section's wheel polar radius instead.
				if (curveTypeCalculation == CurveTypeCalculation.Trochoid)
					currentRadius_rt2D = radius_rt2D;
				if (curveTypeCalculation == CurveTypeCalculation.EvolTrochoidEquation)
					currentRadius_rt2D = currentDSectionParam.REpsilonTetaCircularCoordinateWheel_D.X;
                currentDSectionParam.Radius_rt2D_ByWorm = currentRadius_rt2D;
				// Must follow CalcSectionParameters for asistDSectionParamTroch, since it reads
				// that section's contact path point and first part.
				currentDSectionParam.TrochoidAngle_Theta_t2D = TrochoidAngle_Theta_t2D(sideType, relativeDiameterWheel, asistDSectionParamTroch.XYContactPathCoordinate_xylD, asistDSectionParamTroch.FirstPartFormula93, currentRadius_rt2D);
				currentDSectionParam.XYTrochoidCoordinates_TD =  XYTrochoidCoordinates_TD(relativeDiameterWheel, currentDSectionParam.TrochoidAngle_Theta_t2D, currentRadius_rt2D);
			}

			// Only the main section is attached to the result. The assisting trochoid section is
			// used only for the values copied above.
			returnResult.DSections = currentDSectionParam;
			return returnResult;
		}

		public static Point3D RotationAroundY(Point3D currentPoint, double rotationAngle)
		{
			double[] initPointArray = { currentPoint.X, currentPoint.Y, currentPoint.Z };
			// Multiplies the point, as a three-element vector, by the Y rotation matrix for the
			// given angle.
			double[] rotatedPointArray = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationY(rotationAngle), initPointArray);
			return new Point3D(rotatedPointArray[0], rotatedPointArray[1], rotatedPointArray[2]);
		}

		/// <summary>
		/// Performs a half turn about the Z axis through the point (coordinateXBydm, dimensionD),
		/// then a rotation about Y through the origin.
		/// </summary>
		public static Point3D RotationAroundZ180AndY(Point3D currentPoint, double dimensionD, double coordinateXBydm, double rotationAngle)
        {
			// переводим координаты точки в видимый список и производим необходимые отражения
			double[] initPointArray = { currentPoint.X - coordinateXBydm, currentPoint.Y - dimensionD, currentPoint.Z };
			double[] mirroredPointArray = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationZ(Math.PI), initPointArray);
			// Restores the shift, so for example (5, 12, 3) with pivot (2, 10) becomes (3, 2, 3),
			// then (-3, -2, 3), then (-1, 8, 3) before the Y rotation.
			mirroredPointArray[0] = mirroredPointArray[0] + coordinateXBydm;
			mirroredPointArray[1] = mirroredPointArray[1] + dimensionD;
			double[] rotatedPointArray = BevelOutParameters.MultiplicationResult(BevelOutParameters.MatrixRotationY(rotationAngle), mirroredPointArray);
			return new Point3D(rotatedPointArray[0], rotatedPointArray[1], rotatedPointArray[2]);
		}
        #endregion
    }
}
