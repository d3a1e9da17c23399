using System;
using TFlex.Gears.Cylindrical.Calculation;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
	/// <summary>
	/// Класс для расчётов, связанных с изгибным напряжением ИСО
	/// </summary>
	class IsoBendingStressCalculation
	{
		#region Публичные методы 

		/// <summary>
		/// Найти разницу между напряжениями sigmaF и sigmaFP
		/// </summary>
		/// <param name="isoDinSwitch"> Тип изгиба при расчётах: DIN или ISO </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sFmin"> Минимальный коэффициент безопасности </param>
		/// <param name="sigmaF"> Изгибное напряжение в опасном сечении </param>
		/// <param name="sigmaFlim"> Базовое изгибное напряжение зубчатого колеса, МПа </param>
		/// <param name="sigmaFGst"> Эмпирическая константа </param>
		/// <param name="factorYST"> Коэффициент, учитывающий градиент напряжений </param>
		/// <param name="factorYDeltaRelT"> Коэффициент, учитывающий влияние чувствительности напряжений к поверхностным или вершинным надрезам </param>
		/// <param name="factorYRRelT"> Коэффициент, учитывающий шероховатость зубчатой передачи в основании ножки </param>
		/// <param name="factorYX"> Коэффициент, учитывающий влиянние продольного сечения зуба </param>
		/// <param name="loadCyclesNumber"> Входное число циклов нагружения </param>
		/// <returns> разницу между напряжениями sigmaF и sigmaFP </returns>
		public static double DifferentSigmaFSigmaFP(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sFmin, double sigmaF, double sigmaFlim, 
			double sigmaFGst, double factorYST, double factorYDeltaRelT, double factorYRRelT, double factorYX, double loadCyclesNumber)
		{
			// The life factor here is always taken with the Reference load type. Under ISO that
			// gives a flat 1.1, 1.6 or 2.5 by material, so the cycle dependence of the result
			// comes from CalculateSigmaFPLongLife.
			var factorYNT = CalculateFactorYNT(isoDinSwitch, isoMaterialsAbbreviation, IsoStrengthTypeLoad.Reference, loadCyclesNumber);
			var sigmaFG = CalculateSigmaFG(sigmaFlim, factorYST, factorYNT, factorYDeltaRelT, factorYRRelT, factorYX);
			var sigmaFPref = CalculateSigmaFP(sFmin, sigmaFG);
			var sigmaFPst = CalculateSigmaFP(sFmin, sigmaFGst);
			// Blends the reference and static permissible stresses over the cycle count. The
			// result is the permissible stress at loadCyclesNumber.
			var sigmaFP = CalculateSigmaFPLongLife(isoMaterialsAbbreviation, sigmaFPref, sigmaFPst, loadCyclesNumber);
			// The absolute value makes this a distance. ServiceLifeCycles minimises it, so the
			// sign of the gap is lost.
			return Math.Abs(sigmaF - sigmaFP);
		}

		/// <summary>
		/// Рассчитать ресурс в циклах
		/// </summary>
		/// <param name="isoDinSwitch"> Тип изгиба при расчётах: DIN или ISO </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sFmin"> Минимальный коэффициент безопасности </param>
		/// <param name="sigmaF"> Изгибное напряжение в опасном сечении </param>
		/// <param name="sigmaFlim"> Базовое изгибное напряжение зубчатого колеса, МПа </param>
		/// <param name="sigmaFGst"> Эмпирическая константа </param>
		/// <param name="factorYST"> Коэффициент, учитывающий градиент напряжений </param>
		/// <param name="factorYDeltaRelT"> Коэффициент, учитывающий влияние чувствительности напряжений к поверхностным или вершинным надрезам </param>
		/// <param name="factorYRRelT"> Коэффициент, учитывающий шероховатость зубчатой передачи в основании ножки </param>
		/// <param name="factorYX"> Коэффициент, учитывающий влиянние продольного сечения зуба </param>
		/// <param name="inputCyclesNumber"> Входное число циклов нагружения </param>
		/// <returns> ресурс в циклах </returns>
		public static double ServiceLifeCycles(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sFmin, double sigmaF, double sigmaFlim,
			double sigmaFGst, double factorYST, double factorYDeltaRelT, double factorYRRelT, double factorYX, double inputCyclesNumber)
		{
			var difsigmaF = new System.Collections.Generic.List<double>();
			var cyclesNumber = new System.Collections.Generic.List<double>();
			double Step;
			var sign = 1.0;
			var FunctionStep = 10.0;
			var serviceLifeCycles = 0.0;
			// Caps the walk so that a gap with no minimum cannot loop forever. If the cap is
			// reached, the last count visited is returned.
			const int FunctionInteractionNumber = 1000000;

			cyclesNumber.Add(inputCyclesNumber);
			difsigmaF.Add(DifferentSigmaFSigmaFP(isoDinSwitch, isoMaterialsAbbreviation, sFmin, sigmaF, sigmaFlim, sigmaFGst, factorYST, factorYDeltaRelT, factorYRRelT, factorYX, cyclesNumber[0]));

			for (var I = 1; I <= FunctionInteractionNumber; I++)
			{
				// The step is a fixed fraction of the starting cycle count, not of the current
				// position. For inputCyclesNumber = 1e6 the first steps are 1e5, then 1e4 after
				// the first refinement, and so on. Each refinement divides by another factor of
				// ten.
				Step = Math.Floor(inputCyclesNumber / FunctionStep);
				// For small inputs the floor can reach zero, which would freeze the walk. The step
				// is therefore at least one cycle, and a step of exactly one is what ends the
				// search.
				if (Step == 0)
				{
					Step = 1.0;
				}
				cyclesNumber.Add(cyclesNumber[I - 1] + sign * Step);
				difsigmaF.Add(DifferentSigmaFSigmaFP(isoDinSwitch, isoMaterialsAbbreviation, sFmin, sigmaF, sigmaFlim, sigmaFGst, factorYST, 
					factorYDeltaRelT, factorYRRelT, factorYX, cyclesNumber[I]));
				if (I > 0)
				{
					// Getting no closer, or passing below zero cycles, both count as overshooting
					// the minimum.
					if (difsigmaF[I] >= difsigmaF[I - 1] || cyclesNumber[I] < 0)
					{ 
						if (Step == 1)
						{
							// With a one-cycle step, the previous point is the closest count
							// found. It is returned rather than the overshooting one.
							serviceLifeCycles = cyclesNumber[I - 1];
							break;
						}
						else
						{
							sign = -sign;
							// The step is refined only when the reversal happens at a positive
							// count after the second step. A reversal caused by a negative count
							// keeps the step size, so the walk returns toward positive counts at
							// the same pace.
							if (I > 1 && cyclesNumber[I] > 0)
							{
								FunctionStep *= 10;
							}
						}
                    }
				}
				if (I == FunctionInteractionNumber)
				{
					serviceLifeCycles = cyclesNumber[I];
				}
			}
			return serviceLifeCycles;
		}

		/// <summary>
		/// Рассчитать теоретическое изгибное напряжение у корня зубьев колеса sigmaF0 по ГОСТ 21354
		/// </summary>
		/// <param name="sigmaF0"> Теоретическое напряжение </param>
		/// <param name="factorKA"> Коэффициент, учитывающий влияние внешней динамической нагрузки </param>
		/// <param name="factorKV"> Динамический коэффициент </param>
		/// <param name="factorKFbeta"> Коэффициент, учитывающий неравномерность распределения нагрузки по длине зуба </param>
		/// <param name="factorKFAlfa"> Коэффициент, учитывающий влияние крутильных колебаний </param>
		/// <returns> Изгибному напряжению в зубьях колеса sigmaF0 </returns>
		public static double CalculateSigmaF(double sigmaF0, double factorKA, double factorKV, double factorKFbeta, double factorKFAlfa)
		{
			// The load factors multiply the nominal stress sigmaF0. All factors at 1 return
			// sigmaF0 itself.
			return sigmaF0 * factorKA * factorKV * factorKFbeta * factorKFAlfa;
		}

		/// <summary>
		/// Рассчитать sigmaFG по ГОСТ 21354
		/// </summary>
		/// <param name="sigmaFlim"> Базовое изгибное напряжение зубчатого колеса, МПа </param>
		/// <param name="factorYST"> Коэффициент, учитывающий градиент напряжений </param>
		/// <param name="factorYNT"> Коэффициент, учитывающий влияние ресурса </param>
		/// <param name="factorYDeltaRelT"> Коэффициент, учитывающий влияние чувствительности напряжений к поверхностным или вершинным надрезам </param>
		/// <param name="factorYRRelT"> Коэффициент, учитывающий шероховатость зубчатой передачи в основании ножки </param>
		/// <param name="factorYX"> Коэффициент, учитывающий влиянние продольного сечения зуба </param>
		/// <returns> Величину sigmaFG </returns>
		public static double CalculateSigmaFG(double sigmaFlim, double factorYST, double factorYNT, double factorYDeltaRelT, double factorYRRelT, double factorYX)
		{
			// The product of the strength factors scales sigmaFlim. With YST = 2 and all other
			// factors at 1, sigmaFlim = 300 gives 600.
			return sigmaFlim * factorYST * factorYNT * factorYDeltaRelT * factorYRRelT * factorYX;
		}

		/// <summary>
		/// Рассчитать sigmaFP по ГОСТ 21354
		/// </summary>
		/// <param name="sFmin"> Минимальный коэффициент безопасности </param>
		/// <param name="sigmaFG"> Изгибное напряжение в опасном сечении </param>
		/// <returns> Величина sigmaFP </returns>
		public static double CalculateSigmaFP(double sFmin, double sigmaFG)
		{
			// sFmin divides, so it must be nonzero. A safety factor of 1 returns sigmaFG
			// unchanged.
			return sigmaFG / sFmin;
		}

		/// <summary>
		/// Рассчитать sigmaFP по математической модели ГОСТ(с формулой отклонения от DIN)
		/// </summary>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sigmaFPref"> Эталонное значение </param>
		/// <param name="sigmaFPst"> Эмпирическая константа </param>
		/// <param name="inputCyclesNumber"> Входное число циклов нагружения </param>
		/// <returns> Изгибное напряжение в опасном сечении sigmaFP в долгом ресурсе </returns>
		public static double CalculateSigmaFPLongLife(IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaFPref, double sigmaFPst, double inputCyclesNumber)
		{
			// Scales sigmaFPref by (3e6 / N) raised to k * ln(sigmaFPst / sigmaFPref). k is 0.2876
			// for the listed hardened, nitrided and cast-iron materials and 0.4037 otherwise. At N
			// = 3e6 the base is 1, so the result equals sigmaFPref. Below that, the result moves
			// toward sigmaFPst.
			double PowerBase;
			if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG)
			{
				// N must be positive. N = 0 makes the base infinite, and a negative N gives NaN
				// from Math.Pow with a fractional exponent.
				PowerBase = Math.Pow(3e+6 / inputCyclesNumber, 0.2876 * Math.Log(sigmaFPst / sigmaFPref));
			}
			else
			{
				PowerBase = Math.Pow(3e+6 / inputCyclesNumber, 0.4037 * Math.Log(sigmaFPst / sigmaFPref));
			}
			return sigmaFPref * PowerBase;
		}

		/// <summary>
		/// Найти теоретическое напряжение изгиба 
		/// </summary>
		/// <param name="isoDinSwitch"> Выбор диаграммы DIN/ISO </param>
		/// <param name="module"> Модуль зубчатой передачи, мм </param>
		/// <param name="tangentialLoadFt"> Окружная сила, Н </param>
		/// <param name="workingDepth"> Рабочая ширина зуба, мм </param>
		/// <param name="factorYF"> Коэффициент формы зуба </param>
		/// <param name="factorYS"> Коэффициент концентрации напряжения </param>
		/// <param name="factorYBeta"> Коэффициент повышения прочности </param>
		/// <param name="factorYB"> Коэффициент повышения прочности при вращении </param>
		/// <param name="factorYDT"> Коэффициент повышения прочности при раобте без толчков </param>
		/// <returns> Значение теоретического напряжения работы зубьев sigmaF0 </returns>
		public static double CalculateSigmaF0(IsoDinSwitch isoDinSwitch, double module, double tangentialLoadFt, double workingDepth, double factorYF, double factorYS, 
			double factorYBeta, double factorYB, double factorYDT)
		{
			double sigmaF0;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				// The ISO form also multiplies by the rim factor YB and the factor YDT. The DIN
				// form below leaves both out, so callers can pass any value for them under DIN.
				sigmaF0 = tangentialLoadFt * factorYF * factorYS * factorYBeta * factorYB * factorYDT / (workingDepth * module);
			}
			else
			{
				sigmaF0 = tangentialLoadFt * factorYF * factorYS * factorYBeta / (workingDepth * module);
			}
			return sigmaF0;
		}

		/// <summary>
		/// Найти запас прочности по напряжению 
		/// </summary>
		/// <param name="sigmaF"> Изгибное напряжение в опасном сечении </param>
		/// <param name="sigmaFG"> Допускаемые напряжения изгиба зубьев </param>
		/// <returns> Запас прочности на контактную усталость </returns>
		public static double CalculateSF(double sigmaF, double sigmaFG)
		{
			// This is a ratio of capacity to load. For example, sigmaFG = 600 MPa and sigmaF = 300
			// MPa give 2. A zero sigmaF gives infinity.
			return sigmaFG / sigmaF;
		}

		/// <summary>
		/// Найти коэффициент формы зуба по DIN / ISO
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="diameterDf"> Диаметр впадин шестерни </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> YF - коэффициент формы зуба </returns>
		public static double CalculateFactorYF(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
			double pitchDiameter, double diameterDa, double diameterDf, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var dimensionSFn = CalculateDimensionSFn(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
			var dimensionHFe = CalculateDimensionHFe(toothType, isoDinSwitch, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, diameterDf, 
				offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
			var angleAlfaFen = CalculateAngleAlfaFen(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
			// Tooth form factor: 6 * (hFe/m) * cos(alphaFen) / ((sFn/m)^2 * cos(alpha_n)). The
			// lengths are made dimensionless by the module before squaring, so the result does not
			// depend on the unit of length.
			return 6d * dimensionHFe * Math.Cos(angleAlfaFen) / estimatedParameters.Module / (Math.Pow(dimensionSFn / estimatedParameters.Module, 2) * Math.Cos(estimatedParameters.RadPressureAngle));
		}

		/// <summary>
		/// Найти размер SFn
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Size of SFn </returns>
		public static double CalculateDimensionSFn(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber, 
			double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var parameterG = CalculateParameterG(toothType, isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
			var parameterRofPv = CalculateParameterRofPv(toothType, isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
			var virtualSpurGearsTeethNumber = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(toothType, type, estimatedParameters, teethNumber);
			double dimensionSFn;
			// The ISO internal gear uses the 30 degree tangent and has no sqrt(3) weighting. The
			// other cases use 60 degrees with sqrt(3).
			if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Iso && toothType == ToothType.Gear)
			{
				dimensionSFn = (virtualSpurGearsTeethNumber * Math.Sin(Math.PI / 6 - angleTeta)
					+ (parameterG / Math.Cos(angleTeta) - parameterRofPv / estimatedParameters.Module)) * estimatedParameters.Module;
			}
			else if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Din && toothType == ToothType.Gear)
			{
				var radiusRoF = CalculateRadiusRoF(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
				var parameterHfP0 = estimatedParameters.HfParameter;
				// The tool tip parameter is held at zero, so the subtraction inside the formula
				// leaves radiusRoF whole.
				var parametrofRp0p0 = 0.0; 
				// The DIN internal-gear path builds sFn from the basic rack height and the root
				// radius. It does not use the virtual tooth number or angleTeta.
				dimensionSFn = 2 * (Math.PI / 4 + Math.Tan(estimatedParameters.RadPressureAngle) * (parameterHfP0 - radiusRoF) / estimatedParameters.Module +
					(radiusRoF - parametrofRp0p0) / (estimatedParameters.Module * Math.Cos(estimatedParameters.RadPressureAngle)) - 
					radiusRoF * Math.Cos(Math.PI / 6) / estimatedParameters.Module) * estimatedParameters.Module;
			}
			else
			{
				dimensionSFn = (virtualSpurGearsTeethNumber * Math.Sin(Math.PI / 3 - angleTeta)
						+ Math.Sqrt(3) * (parameterG / Math.Cos(angleTeta) - parameterRofPv / estimatedParameters.Module)) * estimatedParameters.Module;
			}
			return dimensionSFn;
		}

		/// <summary>
		/// Найти радиус RoF
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Radius RoF </returns>
		public static double CalculateRadiusRoF(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber,
			double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var parameterG = CalculateParameterG(toothType, isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
			var parameterRofPv = CalculateParameterRofPv(toothType, isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
			var virtualSpurGearsTeethNumber = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(toothType, type, estimatedParameters, teethNumber);
			double radiusRoF;
			if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Din && toothType == ToothType.Gear)
			{
				// Under DIN, the internal-gear fillet radius comes only from the rack: c * m / (1
				// - sin alpha_n). For alpha_n = 20 degrees, c = 0.25 and m = 1, that is about
				// 0.38.
				radiusRoF = estimatedParameters.RadialGapCoefficient * estimatedParameters.Module / (1 - Math.Sin(estimatedParameters.RadPressureAngle));
			}
			else
			{
				// The denominator zn * cos^2(teta) - 2G must stay away from zero. Near that point
				// the radius, and everything divided by it, becomes very large.
				radiusRoF = (parameterRofPv / estimatedParameters.Module + 2 * parameterG * parameterG / (Math.Cos(angleTeta) * 
					(virtualSpurGearsTeethNumber * Math.Cos(angleTeta) * Math.Cos(angleTeta) - 2 * parameterG))) * estimatedParameters.Module;
			}
			return radiusRoF;
		}

		/// <summary>
		/// Найти размер CalculateDimensionHFe
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем</param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="diameterDf"> Диаметр впадин шестерни </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Размер CalculateDimensionHFe </returns>
		public static double CalculateDimensionHFe(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
			double pitchDiameter, double diameterDa, double diameterDf, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var parameterG = CalculateParameterG(toothType, isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
			var parameterRofPv = CalculateParameterRofPv(toothType, isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset);
			var virtualSpurGearsTeethNumber = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(toothType, type, estimatedParameters, teethNumber);
			var angleGammaE = CalculateAngleGammaE(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
			var angleAlfaFen = CalculateAngleAlfaFen(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
			var dimensionDen = CalculateDiameterDen(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);

			double dimensionHFe;
			// The DIN internal-gear path works from the difference between the Den and Dan
			// diameters. The other cases project along the angles gammaE and alphaFen.
			if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Din && toothType == ToothType.Gear)
			{
				var parameterHfP0 = estimatedParameters.HfParameter;
				// diameterDf is passed where CalculateDiameterDan names its parameter diameterDa.
				// In this path Dan is therefore built from the root diameter.
				var dimensionDan = CalculateDiameterDan(estimatedParameters, pitchDiameter, diameterDf); 
				var radiusRoF = CalculateRadiusRoF(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
				dimensionHFe = ((dimensionDen - dimensionDan) / (2 * estimatedParameters.Module) 
					- (Math.PI / 4 + (parameterHfP0 / estimatedParameters.Module - (dimensionDen - dimensionDan) / (2 * estimatedParameters.Module)) *
											 Math.Tan(estimatedParameters.RadPressureAngle)) * 
											 Math.Tan(estimatedParameters.RadPressureAngle) - radiusRoF * (1 - Math.Sin(Math.PI / 6)) / estimatedParameters.Module) * estimatedParameters.Module;
			}
			else
			{
				double coefficient;
				double angle;
				// The coefficient and angle pair must match the one used in CalculateDimensionSFn
				// for the same case. Otherwise hFe and sFn refer to different tangent points.
				if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Iso && toothType == ToothType.Gear)
				{
					coefficient = Math.Sqrt(3);
					angle = Math.PI / 6;
				}
				else
				{
					coefficient = 1;
					angle = Math.PI / 3;
				}
				dimensionHFe = 0.5 * estimatedParameters.Module * ((Math.Cos(angleGammaE) - Math.Sin(angleGammaE)
					* Math.Tan(angleAlfaFen)) * dimensionDen / estimatedParameters.Module -
					virtualSpurGearsTeethNumber * Math.Cos(angle - angleTeta) - 
					coefficient * (parameterG / Math.Cos(angleTeta) - parameterRofPv / estimatedParameters.Module));
			}
			return dimensionHFe;
		}

		/// <summary>
		/// Найти угол AlfaFen
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters">Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <returns> Угол AlfaFen </returns>
		public static double CalculateAngleAlfaFen(ToothType toothType, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter,
			double diameterDa, double teethNumber, double offset)
		{
			var angleAlfaEn = CalculateAngleAlfaEn(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
			var angleGammaE = CalculateAngleGammaE(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber, offset);
			return angleAlfaEn - angleGammaE;
		}

		/// <summary>
		/// Найти угол GammaE
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters">Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <returns> Угол GammaE </returns>
		public static double CalculateAngleGammaE(ToothType toothType, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter,
			double diameterDa, double teethNumber, double offset)
		{
			var virtualSpurGearsTeethNumber = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(toothType, type, estimatedParameters, teethNumber);
			var angleAlfaEn = CalculateAngleAlfaEn(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
			// Uses involute values from Inv.CalculateInv. The term 2 * tan(alpha) * offset carries
			// the profile shift into the angle. The whole first term shrinks as the virtual tooth
			// number grows.
			return (0.5 * Math.PI + 2 * Math.Tan(estimatedParameters.RadPressureAngle) * offset) / virtualSpurGearsTeethNumber
				+ Inv.CalculateInv(estimatedParameters.RadPressureAngle) - Inv.CalculateInv(angleAlfaEn);
		}

		/// <summary>
		/// Найти угол AlfaEn
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters">Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <returns> Угол AlfaEn </returns>
		public static double CalculateAngleAlfaEn(ToothType toothType, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter,
			double diameterDa, double teethNumber)
		{
			var dimensionDbn = CalculateDiameterDbn(estimatedParameters, pitchDiameter);  
			var dimensionDen = CalculateDiameterDen(toothType, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, teethNumber);
			// Math.Acos returns NaN when |Dbn / Den| > 1. For internal gears Den is negative, so
			// the angle comes out above pi/2.
			return Math.Acos(dimensionDbn / dimensionDen);
		}

		/// <summary>
		/// Найти диаметр Den
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters">Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <returns> Диаметр Den </returns>
		public static double CalculateDiameterDen(ToothType toothType, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders, double pitchDiameter,
			double diameterDa, double teethNumber)
		{
			var dimensionDbn = CalculateDiameterDbn(estimatedParameters, pitchDiameter);
			var dimensionDan = CalculateDiameterDan(estimatedParameters, pitchDiameter, diameterDa);
			var betaB = SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters);
			// The transverse contact ratio is divided by cos^2 of the base helix angle, the same
			// conversion used in CalculateFactorYEpsilon and CalculateFactorYDT. For a spur gear
			// it is unchanged.
			var dimensionP = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) / (Math.Cos(betaB) * Math.Cos(betaB));
			// The length taken from the tip point along the line of action is proportional to
			// (epsilon - 1). At a contact ratio of exactly 1, Den reduces to Dan.
			var dimensionDen = 2 * Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(dimensionDan / 2, 2) - Math.Pow(dimensionDbn / 2, 2))
				- Math.PI * pitchDiameter * Math.Cos(estimatedParameters.RadToothLeaningAngle) * Math.Cos(estimatedParameters.RadPressureAngle) * (dimensionP - 1) / teethNumber, 2)
				+ (Math.Pow(dimensionDbn / 2, 2)));
			if (type == Type.Internal && toothType == ToothType.Gear)
			{
				// The negative sign marks the internal gear. Expressions that use Den keep this
				// sign.
				dimensionDen *= -1;
			}
			return dimensionDen;
		}

		/// <summary>
		/// Найти диаметр Dan
		/// </summary>
		/// <param name="estimatedParameters">Известные данные по заданному зацеплению </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <returns> Диаметр Dan </returns>
		public static double CalculateDiameterDan(EstimatedParameters estimatedParameters, double pitchDiameter, double diameterDa)
		{ 
			// Shifts the virtual pitch diameter by the same amount the given diameter differs from
			// the real pitch diameter.
			return CalculateDiameterDn(estimatedParameters, pitchDiameter) + diameterDa - pitchDiameter;
		}

		/// <summary>
		/// Найти диаметр Dbn
		/// </summary>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <returns> Диаметр Dbn </returns>
		public static double CalculateDiameterDbn(EstimatedParameters estimatedParameters, double pitchDiameter)
		{
			return CalculateDiameterDn(estimatedParameters, pitchDiameter) * Math.Cos(estimatedParameters.RadPressureAngle);
		}

		/// <summary>
		/// Найти диаметр Dn
		/// </summary>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <returns> Диаметр Dn </returns>
		public static double CalculateDiameterDn(EstimatedParameters estimatedParameters, double pitchDiameter)
		{
			var betaB = SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters);
			// Virtual diameter d / cos^2(betaB). For a spur gear (betaB = 0) it equals
			// pitchDiameter.
			return pitchDiameter / (Math.Cos(betaB) * Math.Cos(betaB));
		}

		/// <summary>
		/// Найти угол tetaP tetaG соответствующий наименьшему значению изгибных напряжений 
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <returns> Угол tetaP ; tetaG </returns>
		public static double CalculateAngleTeta(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber,
			double gearCutterTeethNumber, double gearCutterOffset)
		{
			// Solves CalculateDifferentTeta = 0 by the secant method. The method starts at 30
			// degrees, or 60 degrees for an internal gear, and its first step uses a forward
			// difference over valueVerificationTangent / 1000.
			const int functionInteractionNumber = 1000;
			const double accuracy = 0.0000000001;
			var valueVerificationTangent = Math.PI / 6;
			if (type == Type.Internal && toothType == ToothType.Gear)
			{
				valueVerificationTangent = Math.PI / 3;
			}
			var functionStep = valueVerificationTangent / functionInteractionNumber;
			var functionAccuracy = 1.0;

			var angleDerivative = (CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber,
				gearCutterOffset, valueVerificationTangent)
				- CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber,
				gearCutterOffset, valueVerificationTangent + functionStep)) / functionStep;

			// The array has 1000 slots, and the loop stops at index 998, so angle[I] never goes
			// past the end.
			var angle = new double[functionInteractionNumber];

			angle[0] = valueVerificationTangent;
			angle[1] = angle[0] - CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, gearCutterOffset,
				angle[0]) / angleDerivative;
            var interactionLeft = 1.0;
			int I;
			// The loop ends when |f(angle)| is at most 1e-10 or the iterations run out. The
			// returned value is the last angle computed.
			for (I = 2; functionAccuracy > accuracy && I <= functionInteractionNumber - 2; I++)
			{
				angle[I] = angle[I - 1] - CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber,
					gearCutterOffset, angle[I - 1]) * (angle[I - 1] - angle[I - 2]) /
					(CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber,
					gearCutterOffset, angle[I - 1]) - CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber,
					gearCutterOffset, angle[I - 2]));
				functionAccuracy = Math.Abs(CalculateDifferentTeta(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, gearCutterTeethNumber, 
					gearCutterOffset, angle[I]));
				// A non-positive angle restarts the iteration. The restart point first moves down
				// from the start value in 1/30 steps, twenty times, and then up from it twenty
				// times. After that the start value itself is returned.
				if (angle[I] <= 0)
				{
					if (interactionLeft <= 20)
					{
						angle[I] = valueVerificationTangent - valueVerificationTangent / 30 * interactionLeft;
						interactionLeft += 1;
					}
					else if (interactionLeft > 20 && interactionLeft <= 40)
					{
						angle[I] = valueVerificationTangent + valueVerificationTangent / 30 * (interactionLeft - 20);
						interactionLeft += 1;
					}
					else
					{
						angle[I - 1] = valueVerificationTangent;
						break;
					}
				}
			}
			return angle[I - 1];
		}

		/// <summary>
		/// Найти разницу между tetaP и tetaG
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> CalculateDifferentTeta tetaP / tetaG </returns>
		public static double CalculateDifferentTeta(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber,
			double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var parameterG = CalculateParameterG(toothType, isoDinSwitch, type, estimatedParameters, offset, gearCutterTeethNumber, gearCutterOffset);
			var parameterH = CalculateParameterH(toothType, isoDinSwitch, type, estimatedParameters, teethNumber);
			var virtualSpurGearsTeethNumber = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(toothType, type, estimatedParameters, teethNumber);
			// The zero of this expression is the angle the form and stress-concentration factors
			// are evaluated at. The equation is teta = 2G * tan(teta) / zn - H.
			return angleTeta - (2 * parameterG * Math.Tan(angleTeta) / virtualSpurGearsTeethNumber - parameterH);
		}

		/// <summary>
		/// Рассчитать параметр E
		/// </summary>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <returns> Параметр E </returns>
		public static double CalculateParameterE(EstimatedParameters estimatedParameters)
		{
			// The protuberance term is held at zero, so the parameterS term adds nothing to E.
			var parameterS = 0.0;
			// E = pi*m/4 - hfP * tan(alpha) - (1 - sin(alpha)) * rhoF / cos(alpha). It is a length
			// in the units of the module.
			return Math.PI * estimatedParameters.Module / 4 - estimatedParameters.HfParameter * Math.Tan(estimatedParameters.RadPressureAngle) + parameterS /
					Math.Cos(estimatedParameters.RadPressureAngle) -
					(1 - Math.Sin(estimatedParameters.RadPressureAngle)) * estimatedParameters.FilletRadiusParameter / Math.Cos(estimatedParameters.RadPressureAngle);
		}

		/// <summary>
		/// Рассчитать параметр RoFPν
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <returns> Параметр RoFPν </returns>
		public static double CalculateParameterRofPv(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double gearCutterTeethNumber,
			double gearCutterOffset)
		{
			double parameterRofPv;
			// Only the ISO internal gear corrects the fillet radius for the cutter. The cutter
			// tooth number enters through 1.036^z0, so larger cutters give a smaller addition. In
			// all other cases the rack radius is used unchanged.
			if (type == Type.Internal && isoDinSwitch == IsoDinSwitch.Iso && toothType == ToothType.Gear)
			{
				parameterRofPv = estimatedParameters.FilletRadiusParameter + estimatedParameters.Module * 
					(Math.Pow(gearCutterOffset + estimatedParameters.HfParameter / estimatedParameters.Module - estimatedParameters.FilletRadiusParameter / 
					estimatedParameters.Module, 1.95)) / (3.156 * Math.Pow(1.036, gearCutterTeethNumber));
			}
			else
			{
				parameterRofPv = estimatedParameters.FilletRadiusParameter;
			}
			return parameterRofPv;
		}

		/// <summary>
		/// Рассчитать параметр G
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <returns> Параметр G </returns>
		public static double CalculateParameterG(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double gearCutterTeethNumber,
			double gearCutterOffset)
		{
			// G = rhoF/m - hfP/m + x is dimensionless. A positive profile shift raises it.
			return CalculateParameterRofPv(toothType, isoDinSwitch, type, estimatedParameters, gearCutterTeethNumber, gearCutterOffset) / estimatedParameters.Module - 
				estimatedParameters.HfParameter / estimatedParameters.Module + offset;
		}

		/// <summary>
		/// Рассчитать параметр H
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <returns> Параметр H </returns>
		public static double CalculateParameterH(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type,  EstimatedParameters estimatedParameters, double teethNumber)
		{
			var parameterE = CalculateParameterE(estimatedParameters);
			var virtualSpurGearsTeethNumber = IsoDynamicParametersCalculation.CalculateVirtualSpurGearsTeethNumber(toothType, type, estimatedParameters, teethNumber);
			double parameterH;
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				double valueVerificationTangent;
				// These are the 30 and 60 degree tangents of ISO. DIN always uses 60 degrees,
				// internal gear or not.
				if (type == Type.Internal && toothType == ToothType.Gear)
				{
					valueVerificationTangent = Math.PI / 6;
				}
				else
				{
					valueVerificationTangent = Math.PI / 3;
				}
				parameterH = 2 / virtualSpurGearsTeethNumber * (Math.PI / 2 - parameterE / estimatedParameters.Module) - valueVerificationTangent;
			}
			else
			{
				parameterH = 2 / virtualSpurGearsTeethNumber * (Math.PI / 2 - parameterE / estimatedParameters.Module) - Math.PI / 3;
			}
			return parameterH;
		}

		/// <summary>
		/// Коэффициент учитывающий перепад напряжения (принимается DIN)
		/// </summary>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <returns> Коэффициент учитывающий перепад напряжения </returns>
		public static double CalculateFactorYEpsilon(EstimatedParameters estimatedParameters, GearingBorders gearingBorders)
		{
			var dimensionP = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2);
			// The result is 0.25 + 0.75 / epsilon. For example, epsilon = 1.5 gives 0.75.
			return 0.25 + 0.75 / dimensionP;
		}

		/// <summary>
		/// Найти концетрацию напряжения YS(принимается DIN)
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="pitchDiameter"> Диаметр делительной окружности </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="diameterDf"> Диаметр впадин шестерни </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Коэффициент концетрации напряжения YS </returns>
		public static double CalculateFactorYS(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, GearingBorders gearingBorders,
			double pitchDiameter, double diameterDa, double diameterDf, double offset, double teethNumber, double gearCutterTeethNumber, 
			double gearCutterOffset, double angleTeta)
		{
			var dimensionSFn = CalculateDimensionSFn(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, 
				gearCutterTeethNumber, gearCutterOffset, angleTeta);
			var dimensionHFe = CalculateDimensionHFe(toothType, isoDinSwitch, type, estimatedParameters, gearingBorders, pitchDiameter, diameterDa, diameterDf, 
				offset, teethNumber, gearCutterTeethNumber, gearCutterOffset, angleTeta);
			// Here parameterH is the ratio sFn / hFe. It shares its name with CalculateParameterH
			// but is a different quantity.
			var parameterH = dimensionSFn / dimensionHFe;
			var parameterQs = CalculateParamaterQS(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber, 
				gearCutterTeethNumber, gearCutterOffset, angleTeta);
			// YS = (1.2 + 0.13L) * qs^(1 / (1.21 + 2.3/L)). For example, L = 2 and qs = 1 give
			// 1.46.
			return (1.2 + 0.13 * parameterH) * Math.Pow(parameterQs, 1 / (1.21 + 2.3 / parameterH));
		}

		/// <summary>
		/// Расчёт параметра Qs
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор между зубчатыми колёсами с наружнем венцом и/или внутреннем </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Параметр Qs </returns>
		public static double CalculateParamaterQS(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset, double teethNumber,
			double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var dimensionSFn = CalculateDimensionSFn(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber,
				gearCutterTeethNumber, gearCutterOffset, angleTeta);
			var radiusRoF = CalculateRadiusRoF(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber,
				gearCutterTeethNumber, gearCutterOffset, angleTeta);
			// qs is the root chord divided by twice the fillet radius. A fillet radius near zero
			// makes it very large.
			return dimensionSFn / (2 * radiusRoF);
		}

		/// <summary>
		/// Найти концетрацию напряжения YST, которая равна 2 (YST не зависит от дополнительных параметров и фиксирована)[НОВЫЙ ГОСТ 20 стр.15]
		/// </summary>
		/// <returns> Коэффициент концетрации напряжения YST </returns>
		public static double CalculateFactorYST()
		{
			// Always 2. It applies in the same way under both DIN and ISO.
			return 2;
		}

		/// <summary>
		/// Найти коэффициент YBeta (DIN / Iso)
		/// </summary>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="typeModelData"> Параметры ГОСТ </param>
		/// <param name="chevron"> Логический параметр для расчётов с коэффициентом YEpsilon </param>
		/// <returns> Коэффициент YBeta </returns>
		public static double CalculateFactorYBeta(EstimatedParameters estimatedParameters, TypeModelData typeModelData, bool chevron)
		{
			const double radianToDegree = 180 / Math.PI;
			var angle = estimatedParameters.RadToothLeaningAngle * radianToDegree;

			// The helix angle is capped at 30 degrees and the overlap ratio at 1, so YBeta never
			// drops below 1 - 30/120 = 0.75.
			if (angle > 30)
			{
				angle = 30;
			}

			var overlapRatio = OverlapCoefficientDinIso.OverlapRatio(estimatedParameters, typeModelData, chevron);
			if (overlapRatio > 1)
			{
				overlapRatio = 1;
			}
			return 1 - overlapRatio * angle / 120.0;
		}

		/// <summary>
		/// Найти Коэффициент YB (DIN / Iso)
		/// </summary>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="diameterDa"> Диаметр вершин шестерни </param>
		/// <param name="diameterDf"> Диаметр впадин шестерни </param>
		/// <param name="thicknessSR"> Толщина обода </param>
		/// <returns> Коэффициент YB </returns>
		public static double CalculateFactorYB(Type type, EstimatedParameters estimatedParameters, double diameterDa, double diameterDf, double thicknessSR)
		{
			double factorYB;
			if (type == Type.External)
			{
				var height = (diameterDa - diameterDf) / 2;
				// Thick rims give 1. Below a rim-to-tooth-height ratio of 1.2 the log formula
				// applies, and at exactly 1.2 it gives 1.6 * ln(1.868), about 1.0, so the two
				// branches meet.
				if (thicknessSR / height < 1.2)
				{
					factorYB = 1.6 * Math.Log(2.242 * height / thicknessSR);
				}
				else
				{
					factorYB = 1;
				}
			}
			else
			{
				// For internal gears the rim is measured in modules. At sR/m = 3.5 the formula
				// gives 1.15 * ln(2.378), about 1.0, which matches the constant branch.
				if (thicknessSR / estimatedParameters.Module < 3.5)
				{
					// The formula uses the logarithm of 8.324m / sR, so a zero rim thickness makes
					// it infinite.
					factorYB = 1.15 * Math.Log(8.324 * estimatedParameters.Module / thicknessSR);
				}
				else
				{
					factorYB = 1;
				}
			}
			return factorYB;
		}
		
		/// <summary>
		/// Найти Коэффициент YDT
		/// </summary>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="gearingBorders"> Ограничения на элементы зацепления </param>
		/// <param name="accuracyIsoParameter"> Точность зубчатого колеса по ГОСТ 1643 </param>
		/// <returns> Коэффициент YDT </returns>
		public static double CalculateFactorYDT(EstimatedParameters estimatedParameters, GearingBorders gearingBorders, int accuracyIsoParameter)
		{
			var dimensionP = OverlapCoefficientDinIso.TransverceContactRatio(estimatedParameters, gearingBorders) / Math.Pow(Math.Cos(SpecialParameresByBasicDiamaterDinIso.CalculateBetaB(estimatedParameters)), 2);
			var factorYDT = 1.0;
			// A reduction applies only with a high effective contact ratio and an accuracy grade
			// of 4 or finer. The line -0.666p + 2.366 gives about 1.0 at p = 2.05 and about 0.70
			// at p = 2.5, so it joins both constant branches.
			if (dimensionP <= 2.05)
			{
				factorYDT = 1;
			}
			else if (dimensionP > 2.05)
			{
				if (accuracyIsoParameter > 4)//Норма зацепления 5 степени точности и грубее
				{
					factorYDT = 1;
				}
				else if (accuracyIsoParameter <= 4)//Норма зацепления 4 степени точности и чище
				{
					if (dimensionP <= 2.5)
					{
						factorYDT = -0.666 * dimensionP + 2.366;
					}
					else if (dimensionP > 2.5)
					{
						factorYDT = 0.7;
					}
				}
			}
			return factorYDT;
		}

		/// <summary>
		/// Рассчитать коэффициент YNT (DIN / Iso)
		/// </summary>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="isoStrengthTypeLoad"> Загрузка передачи (базовая / справочная) </param>
		/// <param name="loadCyclesNumber"> Число циклов нагружения </param>
		/// <returns> Коэффициент YNT </returns>
		public static double CalculateFactorYNT(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation,
			IsoStrengthTypeLoad isoStrengthTypeLoad, double loadCyclesNumber)
		{
			double factorYNT;
			// Life factor curves are straight lines in log10(N). For example, under ISO an Eh/IF
			// material with the Reference load type gives 2.5 at N <= 1e3, 1.0 at N = 3e6 and 0.925 at
			// N = 1e10. The Static load type returns the flat value for the material.
			if (isoDinSwitch == IsoDinSwitch.Iso)
			{
				if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar) //Азотированные НВ стали
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 1000)
						{
							factorYNT = 1.1;
						}
						else if (loadCyclesNumber > 1000 && loadCyclesNumber <= 3e+6)
						{
							// The upper end of 10e+9 is 1e10 cycles.
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3e+6),
								1.1, 1.0, Math.Log10(loadCyclesNumber));
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(3e+6), Math.Log10(10e+9),
								1, 0.925, Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 1.1;
					}
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)//Объёмно закаленные НВ стали, чугуны  с  нодулярным  графитом, азотированные ТН и NV
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 1000)
						{
							factorYNT = 1.6;
						}
						else if (loadCyclesNumber > 1000 && loadCyclesNumber <= 3e+6)
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(1000),
								Math.Log10(3e+6), 1.6, 1.0, Math.Log10(loadCyclesNumber));
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(3e+6), Math.Log10(10e+9),
								1, 0.925, Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 1.6;
					}
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)//Объёмно закалённые, поверхностно закалённые и цементуемые нелегированные, и легированные стали.
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 1000)
						{
							factorYNT = 2.5;
						}
						else if (loadCyclesNumber > 1000 && loadCyclesNumber <= 3e+6)
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(1000),
								Math.Log10(3e+6), 2.5, 1.0, Math.Log10(loadCyclesNumber));
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(3e+6), Math.Log10(10e+9),
								1, 0.925, Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 2.5;
					}
				}
				else
				{
					// Materials not listed above start their slope at 1e4 cycles instead of 1e3.
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 10000)
						{
							factorYNT = 2.5;
						}
						else if (loadCyclesNumber > 10000 && loadCyclesNumber <= 3e+6)
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(10000), Math.Log10(3e+6),
								2.5, 1.0, Math.Log10(loadCyclesNumber));
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(3e+6), Math.Log10(10e+9), 1, 0.925,
								Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 2.5;
					}
				}
				// ISO limits the extrapolated value at 0.85 from below, so the curve past 1e10
				// cycles still has a floor.
				if (factorYNT < 0.85)
				{
					factorYNT = 0.85;
				}
			}
			else
			{
				if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)//Азотированные НВ стали
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 1000)
						{
							factorYNT = 1.1;
						}
						else
						{
							// DIN continues the first line past 3e6 instead of switching to a
							// second slope. The floor of 1 below then holds the value at 1 for
							// long lives.
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3e+6), 1.1, 1,
								Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 1.1;
					}
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)//Объёмно закаленные НВ стали, чугуны  с  нодулярным  графитом, азотированные ТН и NV
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 1000)
						{
							factorYNT = 1.6;
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3e+6), 1.6, 1,
								Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 1.6;
					}
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)//Объёмно закалённые, поверхностно закалённые и цементуемые нелегированные, и легированные стали.
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 1000)
						{
							factorYNT = 2.5;
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(1000), Math.Log10(3e+6), 2.5, 1, Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 2.5;
					}
				}
				else
				{
					if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
					{
						if (loadCyclesNumber <= 10000)
						{
							factorYNT = 2.5;
						}
						else
						{
							factorYNT = HardnessConversion.LinearInterpolation(Math.Log10(10000), Math.Log10(3e+6), 2.5, 1,
								Math.Log10(loadCyclesNumber));
						}
					}
					else
					{
						factorYNT = 2.5;
					}
				}
				// Under DIN the life factor never falls below 1.
				if (factorYNT < 1)
				{
					factorYNT = 1;
				}
			}
			return factorYNT;
		}
		
		/// <summary>
		/// Рассчитать коэффициент YDelta
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sigmaBSigmaS"> Верхняя/нижняя граница контактного напряжения</param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Коэффициент YDelta </returns>
		public static double CalculateFactorYDelta(ToothType toothType, IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS, Type type, 
			EstimatedParameters estimatedParameters, double offset, double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var relativeStressGradient = CalculateRelativeStressGradient(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber,
				gearCutterTeethNumber, gearCutterOffset, angleTeta);
			var slipLayerThickness = CalculateSlipLayerThickness(isoDinSwitch, isoMaterialsAbbreviation, sigmaBSigmaS);
			// YDelta = 1 + sqrt(s * chi). For example, s = 0.003 (Eh/IF) and chi = 1.2 give about
			// 1.06.
			return 1 + Math.Sqrt(slipLayerThickness * relativeStressGradient);
		}

		/// <summary>
		/// Рассчитать толщину слоя, эффективного для циклического нагружения sДelta
		/// </summary>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sigmaBSigmaS"> Верхняя/нижняя граница контактного напряжения</param>
		/// <returns>Толщина слоя, эффективного для циклического нагружения sДelta</returns>
		public static double CalculateSlipLayerThickness(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS)
		{
			double slipLayerThickness;
			// The hardness arguments are interpolated linearly. Values outside each table's range
			// are extrapolated, assuming HardnessConversion.LinearInterpolation extends the line.
			if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)//GG, GGGferr
			{
				slipLayerThickness = HardnessConversion.LinearInterpolation(150, 300, 0.3124, 0.3095, sigmaBSigmaS);
			}
			else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)//NTNitr, NVNitr, NVNitrocar
			{
				slipLayerThickness = 0.1005;
			}
			else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)// St, StCast
			{
				slipLayerThickness = HardnessConversion.LinearInterpolation(300, 400, 0.0833, 0.0445, sigmaBSigmaS);
			}
			else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)//Eh, IF
			{
				slipLayerThickness = 0.003;
			}
			else
			{
				// The last branch, for the other materials, covers 500 to 1000 in three linear
				// pieces that join at 600 and 800.
				if (sigmaBSigmaS <= 600)//Verguetungsstahle
				{
					slipLayerThickness = HardnessConversion.LinearInterpolation(500, 600, 0.0281, 0.0194, sigmaBSigmaS);
				}
				else if (sigmaBSigmaS > 600 && sigmaBSigmaS <= 800)//Verguetungsstahle
				{
					slipLayerThickness = HardnessConversion.LinearInterpolation(600, 800, 0.0194, 0.0064, sigmaBSigmaS);
				}
				else//Verguetungsstahle
				{
					slipLayerThickness = HardnessConversion.LinearInterpolation(800, 1000, 0.0064, 0.0014, sigmaBSigmaS);
				}
			}
			
			// Under DIN, GTSperl and StCast at or below 400 are put back on the 300 to 400 line.
			// This replaces any value set above for GTSperl.
			if (isoDinSwitch == IsoDinSwitch.Din)
			{
				if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)//GT (perl.)./ GT (weisser Kern) .StuGuss
				{
					if (sigmaBSigmaS <= 400)
					{
						slipLayerThickness = HardnessConversion.LinearInterpolation(300, 400, 0.0833, 0.0445, sigmaBSigmaS);
					}
				}
			}
			return slipLayerThickness;
		}

		/// <summary>
		/// Рассчитать коэффициент Y_DeltaT
		/// </summary>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sigmaBSigmaS"> Верхняя/нижняя граница контактного напряжения</param>
		/// <returns> Коэффициент Y_DeltaT </returns>
		public static double CalculateFactorYDeltaT(IsoDinSwitch isoDinSwitch, IsoMaterialsAbbreviation isoMaterialsAbbreviation, double sigmaBSigmaS)
		{
			// The notch value is fixed at 0.2 * (1 + 2 * 2.5) = 1.2, the same formula as the
			// relative stress gradient taken at qs = 2.5.
			var relativeNotch = 0.2 * (1 + 2 * 2.5);//Взят по максимальному справочному значению
			var slipLayerThickness = CalculateSlipLayerThickness(isoDinSwitch, isoMaterialsAbbreviation, sigmaBSigmaS);
			return 1 + Math.Sqrt(slipLayerThickness * relativeNotch);
		}

		/// <summary>
		/// Рассчитать коэффициент Y_DeltaRelT, когда относительные градиенты напряжения gamma_K в 1/mm
		/// </summary>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="isoStrengthTypeLoad"> Загрузка передачи (базовая / справочная) </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="sigmaBSigmaS"> Верхняя/нижняя граница контактного напряжения</param>
		/// <param name="factorYDelta"> Коэффициент перепада напряжения </param>
		/// <param name="factorYDeltaT"> Коэффициент перепада режущего инструмента</param>
		/// <param name="factorYS"> Коэффициент концетрации напряжения </param>
		/// <returns> Коэффициент Y_DeltaRelT, когда относительные градиенты напряжения gamma_K в 1/mm </returns>
		public static double CalculateFactorYDeltaRelT(IsoDinSwitch isoDinSwitch, IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation,
			double sigmaBSigmaS, double factorYDelta, double factorYDeltaT, double factorYS)
		{
			double factorYDeltaRelT;
			if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
			{
				// The Reference load type divides the gear factor by the test-piece factor, so
				// identical materials and geometry give 1.
				factorYDeltaRelT = factorYDelta / factorYDeltaT;
			}
			else
			{
				if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St)
				{ 
					// The Static load type uses material formulas in YS instead. The hardness
					// value divides, so it must be nonzero.
					factorYDeltaRelT = (1 + 0.93 * (factorYS - 1) * Math.Pow(200 / sigmaBSigmaS, 0.25)) / (1 +
						0.93 * Math.Pow(200 / sigmaBSigmaS, 0.25));
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai)//более 300 HB стали и чугуны
				{
					factorYDeltaRelT = (1 + 0.82 * (factorYS - 1) * Math.Pow(300 / sigmaBSigmaS, 0.25)) / (1 +
						0.82 * Math.Pow(300 / sigmaBSigmaS, 0.25));
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
				{
					factorYDeltaRelT = 0.44 * factorYS + 0.12;
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr || isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
				isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
				{
					factorYDeltaRelT = 0.2 * factorYS + 0.6;
				}
				else
				{
					factorYDeltaRelT = 1;
				}

				// Under DIN, StCast and GTSperl use a linear formula that replaces the one chosen
				// above.
				if (isoDinSwitch == IsoDinSwitch.Din)
				{
					if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl)
					{
						factorYDeltaRelT = 0.07 * factorYS + 0.86;
					}
				}
			}
			return factorYDeltaRelT;
		}
		
		/// <summary>
		/// Рассчитать относительный градиент напряжения gamma_K в 1/mm
		/// </summary>
		/// <param name="toothType"> Тип зуба </param>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="type"> Выбор between. Зубчатые колеса имеют наружнее и / или внутрение зубчатые венцы </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <param name="offset"> Положение рейки долбяка </param>
		/// <param name="teethNumber"> Число зубьев </param>
		/// <param name="gearCutterTeethNumber"> Число зубьев долбяка </param>
		/// <param name="gearCutterOffset"> Коэффициент смещения долбяка </param>
		/// <param name="angleTeta"> Угол tetaP ; tetaG </param>
		/// <returns> Относительный градиент напряжения gamma_K в 1/mm </returns>
		public static double CalculateRelativeStressGradient(ToothType toothType, IsoDinSwitch isoDinSwitch, Type type, EstimatedParameters estimatedParameters, double offset,
			double teethNumber, double gearCutterTeethNumber, double gearCutterOffset, double angleTeta)
		{
			var parameterQs = CalculateParamaterQS(toothType, isoDinSwitch, type, estimatedParameters, offset, teethNumber,
				gearCutterTeethNumber, gearCutterOffset, angleTeta);
			// chi = 0.2 * (1 + 2qs). For example, qs = 2.5 gives 1.2.
			return 0.2 * (1 + 2 * parameterQs);
		}
	   
		/// <summary>
		/// Коэффициент YR, записанный как YRrelT, который учитывает влияние чистоты обработки корня поверхности зуба в околозубной зоне 
		/// </summary>
		/// <param name="isoDinSwitch"> Выбор DIN / ISO </param>
		/// <param name="isoStrengthTypeLoad"> Загрузка передачи (базовая / справочная) </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="roughnessRz"> Шероховатость </param>
		/// <returns> Коэффициент YRrelT </returns>
		public static double CalculateFactorYRRelT(IsoDinSwitch isoDinSwitch, IsoStrengthTypeLoad isoStrengthTypeLoad, 
			IsoMaterialsAbbreviation isoMaterialsAbbreviation, double roughnessRz)
		{
			double factorYR;
			if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
			{
				// Below Rz 1 each material group takes a constant. From Rz 1 upward a power law in
				// (Rz + 1) applies.
				if (roughnessRz < 1)
				{
					if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
					{
						factorYR = 1.07;
					}
					else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
					{
						factorYR = 1.025;
					}
					else
					{
						factorYR = 1.12;
					}
				}
				else
				{
					if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
					{
						factorYR = 5.306 - 4.203 * Math.Pow(roughnessRz + 1, 0.01);
					}
					else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
						isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
					{
						// The ISO and DIN exponents differ only slightly, 0.0058 against 0.005.
						if (isoDinSwitch == IsoDinSwitch.Iso)
						{
							factorYR = 4.299 - 3.259 * Math.Pow(roughnessRz + 1, 0.0058);
						}
						else
						{
							factorYR = 4.299 - 3.259 * Math.Pow(roughnessRz + 1, 0.005);
						}
					}
					else
					{
						factorYR = 1.674 - 0.529 * Math.Pow(roughnessRz + 1, 0.1);
					}
				}
			}
			else
			{
				// The Reference load type ignores roughness.
				factorYR = 1.0;
			}
			return factorYR;
		}

		/// <summary>
		/// Рассчитать коэффициент YX(DIN / ISO)
		/// </summary>
		/// <param name="isoStrengthTypeLoad"> Загрузка передачи (базовая / справочная) </param>
		/// <param name="isoMaterialsAbbreviation"> Аббревиатура материала по ГОСТ 7293 </param>
		/// <param name="estimatedParameters"> Известные данные по заданному зацеплению </param>
		/// <returns> Коэффициент YX(DIN / ISO) </returns>
		public static double CalculateFactorYX(IsoStrengthTypeLoad isoStrengthTypeLoad, IsoMaterialsAbbreviation isoMaterialsAbbreviation, EstimatedParameters estimatedParameters)
		{
			double factorYX;
			if (isoStrengthTypeLoad == IsoStrengthTypeLoad.Reference)
			{
				if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr)
				{
					// Each size-factor line starts at 1 when the module is 5. Cast irons reach 0.7
					// at 25, the hardened and nitrided materials reach 0.8 at 25, and the rest
					// reach 0.85 at 30, so the curve is continuous at both ends.
					if (estimatedParameters.Module <= 5)
					{
						factorYX = 1.0;
					}
					else if (estimatedParameters.Module > 5 && estimatedParameters.Module < 25)
					{
						factorYX = 1.075 - 0.015 * estimatedParameters.Module;
					}
					else
					{
						factorYX = 0.7;
					}
				}
				else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr ||
					isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
				{
					if (estimatedParameters.Module <= 5)
					{
						factorYX = 1.0;
					}
					else if (estimatedParameters.Module > 5 && estimatedParameters.Module < 25)
					{
						factorYX = 1.05 - 0.01 * estimatedParameters.Module;
					}
					else
					{
						factorYX = 0.8;
					}
				}
				else
				{
				if (estimatedParameters.Module <= 5)
					{
						factorYX = 1.0;
					}
					else if (estimatedParameters.Module > 5 && estimatedParameters.Module < 30)
					{
						factorYX = 1.03 - 0.006 * estimatedParameters.Module;
					}
					else
					{
						factorYX = 0.85;
					}
				}
			}
			else
			{
				factorYX = 1.0;
			}

			return factorYX;
		}
		#endregion
	}
}
