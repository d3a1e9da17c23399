using System;

using TFlex.Gears;
using TFlex.Model.Model3D;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Worm.Calculation
{
	/// <summary>
	/// Класс описывает геометрические параметры червячной передачи
	/// </summary>
	internal class GeometricalParameters : ICloneable
	{
		#region Параметры

		/// <summary>
		/// Передаточное число.
		/// </summary>
		public double GearRatio_u { get; set; }

		/// <summary>
		/// Межосевое расстояние.
		/// </summary>
		public double CentreDistance_a { get; set; }

		/// <summary>
		/// Цилиндрический или глобоидный червяк
		/// </summary>
		public WormType CylOrGloboid { get; set; }

		/// <summary>
		/// Используемый при расчете глобоидного стандарт
		/// </summary>
		public GloboidWormCalcStandard GloboidCalcStandard { get; set; }

		/// <summary>
		/// Содержит модули.
		/// </summary>
		internal class StandardModule
		{
			/// <summary>
			/// Параметр: осевой модуль.
			/// </summary>
			public double AxialModule_mx1 { get; set; }

			/// <summary>
			/// Параметр: нормальный модуль.
			/// </summary>
			public double NormalModule_mn { get; set; }

			/// <summary>
			/// Параметр: торцовый модуль.
			/// </summary>
			public double TransverseModule_mt2 { get; set; }
		}

		/// <summary>
		/// Содержит модули.
		/// </summary>
		public StandardModule Module { get; set; } = new StandardModule();

		/// <summary>
		/// Содержит шаги, ходы и коэффициент диаметра.
		/// </summary>
		internal class StandardPitch
		{
			/// <summary>
			/// Параметр: делительный осевой шаг по осевому сечению.
			/// </summary>
			public double AxialPitch_px1 { get; set; }

			/// <summary>
			/// Параметр: нормальный шаг.
			/// </summary>
			public double NormalPitch_pn1 { get; set; }

			/// <summary>
			/// Параметр: делительный торцовый шаг по торцовому сечению.
			/// </summary>
			public double TransversePitch_pt2 { get; set; }

			/// <summary>
			/// Параметр: основной нормальный шаг.
			/// </summary>
			public double BaseNormalPitch_pbn1 { get; set; }

			/// <summary>
			/// Параметр: делительный ход.
			/// </summary>
			public double Lead_pz1 { get; set; }

			/// <summary>
			/// Параметр: единичный делительный ход.
			/// </summary>
			public double UnitLead_pzu1 { get; set; }

			/// <summary>
			/// Параметр: коэффициент диаметра.
			/// </summary>
			public double DiameterQuotient_q1 { get; set; }
		}

		/// <summary>
		/// Содержит шаги, ходы и коэффициент диаметра
		/// </summary>
		public StandardPitch Pitch { get; set; } = new StandardPitch();

		/// <summary>
		/// Содержит числа зубьев/заходов
		/// </summary>
		public WormDoublePair TeethNumber_z { get; set; } = new WormDoublePair();

		/// <summary>
		/// Содержит углы
		/// </summary>
		internal class StandardAngle
		{
			/// <summary>
			/// Параметр: делительный угол подъема витка.
			/// </summary>
			public double ReferenceLeadAngle_gammam1 { get; set; }

			/// <summary>
			/// Параметр: делительный угол наклона витка.
			/// </summary>
			public double ReferenceHelixAngle_betam1 { get; set; }

			/// <summary>
			/// Параметр: нормальный угол зацепления.
			/// </summary>
			public double NormalPressureAngle_alfan { get; set; }

			/// <summary>
			/// Параметр: делительный торцовый угол зацепления.
			/// </summary>
			public double TransversePressureAngle_alfat { get; set; }

			/// <summary>
			/// Параметр: ходовой угол витка и угол наклона направляющей к торцу для построения профиля червяка по алгоритму (И) (наклонной прямой).
			/// </summary>
			public double BaseLeadAngleForIProfile_gammab1 { get; set; }

			/// <summary>
			/// Параметр: половина полного центрального угла червячного колеса с криволинейной поверхностью впадины,
			/// касательной к впадинам червяка (в °) для глобоидного червяка.
			/// </summary>
			public TFlex.Gears.Plugin.StandardizedParameter GloboidWormHalfGirthAngle_vc { get; set; } = new TFlex.Gears.Plugin.StandardizedParameter();
		}

		/// <summary>
		/// Angle set for the tool. It extends the base angle set with the tool rack's normal and
		/// transverse profile angles and the lead angle.
		/// </summary>
		internal class StandardAngleInDg : StandardAngle
		{
			/// <summary>
			/// Задается углом профиля рейки инструмента в нормальном сечении.
			/// </summary>
			public double ToolNormalPressureAngle_alfa0n { get; set; }

			/// <summary>
			/// Задается торцовым углом профиля рейки инструмента.
			/// </summary>
			public double ToolTransversePressureAngle_alfa0t { get; set; }

			/// <summary>
			/// Ходовой угол.
			/// </summary>
			public double ReferenceLeadAngle_gamma0 { get; set; }
		}

		/// <summary>
		/// Содержит углы
		/// </summary>
		public StandardAngle Angle { get; set; } = new StandardAngle();

		/// <summary>
		/// Содержит углы
		/// </summary>
		public StandardAngleInDg AngleInDg { get; set; } = new StandardAngleInDg();

		/// <summary>
		/// Содержит геометрические параметры диаметра и радиуса.
		/// </summary>
		internal class StandardDiameterAndRadius
		{
			/// <summary>
			/// Делительный диаметр
			/// </summary>
			public WormDoublePair ReferenceDiameter_dm { get; set; } = new WormDoublePair();

			/// <summary>
			/// Диаметр вершин зубьев
			/// </summary>
			public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();

			/// <summary>
			/// Диаметр впадин.
			/// </summary>
			public WormDoublePair RootDiameter_df { get; set; } = new WormDoublePair();

			/// <summary>
			/// Начальный диаметр.
			/// </summary>
			public WormDoublePair PitchDiameter_dw { get; set; } = new WormDoublePair();

			/// <summary>
			/// Параметр: диаметр наружной цилиндрической поверхности колеса
			/// </summary>
			public TFlex.Gears.Plugin.StandardizedParameter OutsideDiameter_de2 { get; set; } = new TFlex.Gears.Plugin.StandardizedParameter();

			/// <summary>
			/// Параметр: радиус выемки колеса
			/// </summary>
			public TFlex.Gears.Plugin.StandardizedParameter ThroatFormRadius_rg2 { get; set; } = new TFlex.Gears.Plugin.StandardizedParameter();

			/// <summary>
			/// Параметр: основной диаметр для построения профиля червяка по алгоритму (И).
			/// </summary>
			public double BaseDiameterForIProfile_db1 { get; set; }

			/// <summary>
			/// Параметр: радиус вершин витков глобоидного червяка.
			/// </summary>
			public double GloboidTipWormRadius_RFa1_rg1 { get; set; }

			/// <summary>
			/// Параметр: граничный диаметр впадины червяка.
			/// </summary>
			public double GloboidMaxWormRootDiameter_dfe1 { get; set; }

			/// <summary>
			/// Параметр: радиус впадины червяка с учетом чернового прохода.
			/// </summary>
			public double GloboidRootWormRadius_Rf1 { get; set; }

			/// <summary>
			/// Параметр: радиус формы закругления впадины колеса с учетом чернового прохода.
			/// </summary>
			public double GloboidWheelRootFormGearRadius_rf2 { get; set; }

			/// <summary>
			/// Параметр: максимальный диаметр впадин червяка.
			/// </summary>
			public double GloboidMaxWormRootDiameter_dfa1 { get; set; }
		}

		/// <summary>
		/// Содержит геометрические параметры диаметра и радиуса.
		/// </summary>
		public StandardDiameterAndRadius DiameterAndRadius { get; set; } = new StandardDiameterAndRadius();

		/// <summary>
		/// Содержит геометрические параметры глубин.
		/// </summary>
		internal class StandardDepth
		{
			/// <summary>
			/// Параметр: высота головки зуба колеса до наружного диаметра.
			/// </summary>
			public double OutsideAddendumWheel_he2 { get; set; }

			/// <summary>
			/// Параметр: расчетная высота
			/// </summary>
			public WormDoublePair ReferenceToothDepth_h { get; set; } = new WormDoublePair();

			/// <summary>
			/// Параметр: высота головки зуба
			/// </summary>
			public WormDoublePair ReferenceAddendum_ham { get; set; } = new WormDoublePair();

			/// <summary>
			/// Параметр: высота ножки
			/// </summary>
			public WormDoublePair ReferenceDedendum_hfm { get; set; } = new WormDoublePair();

			/// <summary>
			/// Параметр: радиальный зазор
			/// </summary>
			public WormDoublePair TipClearance_c { get; set; } = new WormDoublePair();
		}

		/// <summary>
		/// Содержит геометрические параметры глубин.
		/// </summary>
		public StandardDepth Depth { get; set; } = new StandardDepth();

		/// <summary>
		/// Содержит геометрические параметры толщин и ширин впадин.
		/// </summary>
		internal class StandardThickness
		{
			/// <summary>
			/// Параметр: боковой зазор.
			/// </summary>
			public double AxialBacklash { get; set; }

			/// <summary>
			/// Параметр: коэффициент смещения червяка.
			/// </summary>
			public TFlex.Gears.Plugin.StandardizedParameter ProfileShiftCoefficientWorm_x { get; set; } = new TFlex.Gears.Plugin.StandardizedParameter();

			/// <summary>
			/// Параметр: коэффициент смещения колеса.
			/// </summary>
			public double ProfileShiftCoefficientWheel_x2 { get; set; }

			/// <summary>
			/// Параметр: толщина зуба в осевом сечении.
			/// </summary>
			public double ReferenceAxialThreadThickness_smx1 { get; set; }

			/// <summary>
			/// Параметр: ширина впадины в осевом сечении.
			/// </summary>
			public double ReferenceAxialSpaceWidth_emx1 { get; set; }

			/// <summary>
			/// Параметр: толщина витка в нормальном сечении.
			/// </summary>
			public double NormalThreadThickness_sn1 { get; set; }

			/// <summary>
			/// Параметр: ширина впадины в нормальном сечении.
			/// </summary>
			public double NormalSpaceWidth_en1 { get; set; }

			/// <summary>
			/// Параметр: торцовая толщина зуба.
			/// </summary>
			public double ReferenceTransverseToothThickness_sm2 { get; set; }

			/// <summary>
			/// Параметр: торцовая ширина впадины.
			/// </summary>
			public double ReferenceTransverseSpaceWidth_em2 { get; set; }

			/// <summary>
			/// Параметр: коэффициент толщины витка червяка.
			/// </summary>
			public double ThreadThicknessCoefficientWorm_starSmx1 { get; set; }
		}

		/// <summary>
		/// Содержит геометрические параметры толщин и ширин впадин.
		/// </summary>
		public StandardThickness Thickness { get; set; } = new StandardThickness();

		/// <summary>
		/// Содержит геометрические параметры ширин зубчатого венца.
		/// </summary>
		internal class FaceWidthParam
		{
			/// <summary>
			/// Параметр: длина зубьев червяка
			/// </summary>
			public TFlex.Gears.Plugin.StandardizedParameter WormFaceWidth_b1 { get; set; } = new TFlex.Gears.Plugin.StandardizedParameter();

			/// <summary>
			/// Параметр: ширина зубчатого венца червячного колеса.
			/// </summary>
			public TFlex.Gears.Plugin.StandardizedParameter WheelRimWidth_b2R { get; set; } = new TFlex.Gears.Plugin.StandardizedParameter();

			/// <summary>
			/// Описывает класс, математическую интерпретацию фаски червячного колеса
			/// </summary>
			internal class WheelChamferParam
			{
				/// <summary>
				/// Большая часть угла фаски между плоскостью выступов и конусом либо цилиндром в заданном осевом сечении
				/// </summary>
				public double BigChamferAngle_phi2 { get; set; }

				/// <summary>
				/// Длина большей части фаски на поверхности выступов в заданном осевом сечении
				/// </summary>
				public double BigChamferLength_b_phi2 { get; set; }
			}

			/// <summary>
			/// Возвращает или содержит фаски червячного колеса
			/// </summary>
			public WormWheelChamferParam WheelChamfer { get; set; } = new WormWheelChamferParam();

			/// <summary>
			/// Описывает фаски червяка или червячного колеса
			/// </summary>
			internal class WormWheelChamferParam
			{
				/// <summary>
				/// Возвращает или устанавливает значение, указывающее, есть ли фаска
				/// </summary>
				public bool IsChamfer { get; set; }

				/// <summary>
				/// Элемент, интерпретирующий фаску
				/// </summary>
				internal class ChamferParam
				{
					/// <summary>
					/// Возвращает или устанавливает первое смещение фаски
					/// </summary>
					public double Offset1 { get; set; }

					/// <summary>
					/// Возвращает или устанавливает второе смещение фаски
					/// </summary>
					public double Offset2 { get; set; }
				}

				/// <summary>
				/// Возвращает или содержит фаску слева
				/// </summary>
				public ChamferParam LeftChamfer { get; set; } = new ChamferParam();

				/// <summary>
				/// Возвращает или содержит правую фаску
				/// </summary>
				public ChamferParam RightChamfer { get; set; } = new ChamferParam();
			}

			/// <summary>
			/// Возвращает или содержит фаски червяка
			/// </summary>
			public WormWheelChamferParam WormChamfer { get; set; } = new WormWheelChamferParam();
		}

		/// <summary>
		/// Содержит геометрические параметры ширин зубчатого венца.
		/// </summary>
		public FaceWidthParam FaceWidth { get; set; } = new FaceWidthParam();

		/// <summary>
		/// Содержит параметры специального инструмента.
		/// </summary>
		internal class SpecialTool
		{
			/// <summary>
			/// Параметр: угол профиля теоретической рейки в нормальном сечении.
			/// </summary>
			public double ToolNormalPressureAngle_alfa0n { get; set; }

			/// <summary>
			/// Параметр: угол профиля теоретической рейки в торцовом сечении.
			/// </summary>
			public double ToolTransversePressureAngle_alfa0t { get; set; }

			/// <summary>
			/// Диаметр вершин витков шлифовального круга
			/// </summary>
			public double TipDiameter_DGa { get; set; }

			/// <summary>
			/// Радиус кривизны боковой поверхности профиля, описывающего круг
			/// </summary>
			public double CurvatureRadius_roGm { get; set; }

			/// <summary>
			/// Расстояние от оси обрабатывающего колеса до оси инструмента
			/// </summary>
			public double GrindingWheelCentreDistance_a0 { get; set; }

			/// <summary>
			/// Радиус окружности, описывающей профиль шлифовального круга
			/// </summary>
			public double GrindingWheelNominalRadius_RGm { get; set; }

			/// <summary>
			/// Радиус режущего инструмента при обработке червячного колеса (долбяком)
			/// </summary>
			public double WormToolСuttingRadius_ra0 { get; set; }
		}

		/// <summary>
		/// Содержит параметры специального инструмента.
		/// </summary>
		public SpecialTool Tool { get; set; } = new SpecialTool();

		/// <summary>
		/// Содержит геометрические параметры исходного профиля глобоидной передачи по ГОСТ.
		/// </summary>
		public GloboidBasicProfileGost GloboidBasicProfileGost { get; set; } = new GloboidBasicProfileGost();

		/// <summary>
		/// Содержит геометрические параметры исходного профиля глобоидной передачи по AGMA.
		/// </summary>
		public GloboidBasicProfileAGMA GloboidBasicProfileAGMA { get; set; } = new GloboidBasicProfileAGMA();

		/// <summary>
		/// Содержит параметры инструмента.
		/// </summary>
		public GloboidToolGost GloboidToolGost { get; set; } = new GloboidToolGost();

		/// <summary>
		/// Addendum and dedendum coefficients of the basic rack. Each one holds a worm value and a
		/// wheel value.
		/// </summary>
		internal class BasicRackParam
		{
			/// <summary>
			/// Addendum coefficient, held as a worm and wheel pair.
			/// </summary>
			public WormDoublePair AddendumCoefficient_star_ham { get; set; } = new WormDoublePair();

			/// <summary>
			/// Dedendum coefficient, held as a worm and wheel pair.
			/// </summary>
			public WormDoublePair DedendumCoefficient_star_hfm { get; set; } = new WormDoublePair();
		}

		/// <summary>
		/// Basic rack coefficients. The instance is created on construction, so it is never null
		/// unless it is reassigned.
		/// </summary>
		public BasicRackParam BasicRack { get; set; } = new BasicRackParam();

		/// <summary>
		/// Содержит геометрические параметры производящего исходного профиля.
		/// </summary>
		internal class BasicRackGostParam
		{
			/// <summary>
			/// Параметр: угол профиля производящего исходного профиля.
			/// </summary>
			public double PressureAngle_Alfa { get; set; }

			/// <summary>
			/// Параметр: коэффициент высоты головки производящего исходного профиля.
			/// </summary>
			public double AddendumCoeff_star_ha1 { get; set; }

			/// <summary>
			/// Параметр: коэффициент высоты ножки производящего исходного профиля.
			/// </summary>
			public double DedendumCoeff_star_hf1 { get; set; }

			/// <summary>
			/// Параметр: коэффициент высоты производящего исходного профиля.
			/// </summary>
			public double DepthCoeff_star_h1 { get; set; }

			/// <summary>
			/// Параметр: коэффициент толщины производящего исходного профиля.
			/// </summary>
			public double ThicknessCoeff_star_s { get; set; }

			/// <summary>
			/// Параметр: коэффициент радиуса закругления производящего исходного профиля.
			/// </summary>
			public double CurvatureCoeff_star_rof1 { get; set; }

			/// <summary>
			/// Параметр: коэффициент радиального зазора производящего исходного профиля.
			/// </summary>
			public WormDoublePair RadialGapCoef_star_c { get; set; } = new WormDoublePair();

			/// <summary>
			/// Параметр: коэффициент радиуса закругления производящего исходного профиля.
			/// </summary>
			public double CurvatureCoeff_star_ro0 { get; set; }
		}

		/// <summary>
		/// Содержит геометрические параметры производящего исходного профиля.
		/// </summary>
		public BasicRackGostParam BasicRackGost { get; set; } = new BasicRackGostParam();

		/// <summary>
		/// Содержит геометрические параметры производящего исходного профиля инструмента по ГОСТу
		/// </summary>
		internal class ToolBasicRackGostParam : BasicRackGostParam
		{
			/// <summary>
			/// Число зубьев.
			/// </summary>
			public double TeethNumber_z10 { get; set; }

			/// <summary>
			/// Модуль.
			/// </summary>
			public double Module_m0 { get; set; }

			/// <summary>
			/// Коэффициент диаметра.
			/// </summary>
			public double DiameterQuotient_q0 { get; set; }

			/// <summary>
			/// Ходовой угол.
			/// </summary>
			public double ReferenceLeadAngle_gamma0 { get; set; }
		}

		/// <summary>
		/// Содержит геометрические параметры производящего исходного профиля инструмента по ГОСТу.
		/// </summary>
		public ToolBasicRackGostParam ToolGost { get; set; } = new ToolBasicRackGostParam();

		/// <summary>
		/// Содержит предельные значения входных параметров для проверки.
		/// </summary>
		internal class InputLimitsParam
		{
			/// <summary>
			/// Назначение наибольшего значения диаметра вершин зубьев колеса.
			/// </summary>
			public double OutsideDiameterMax_de2max { get; set; }

			/// <summary>
			/// Параметр: внешний диаметр, минимальный.
			/// </summary>
			public double OutsideDiameterMin_de2min { get; set; }

			/// <summary>
			/// Параметр: радиус выемки колеса, минимальный.
			/// </summary>
			public double ThroatFormRadiusMin_rg2min { get; set; }

			/// <summary>
			/// Параметр: длина зуба червяка, минимальное значение.
			/// </summary>
			public double WormFaceWidthMin_b1min { get; set; }

			/// <summary>
			/// Параметр: ширина зубчатого венца червячного колеса, максимум.
			/// </summary>
			public double WheelFaceWidthMax_b2Hmax { get; set; }

			/// <summary>
			/// Параметр: ширина зубчатого венца червячного колеса, минимальный.
			/// </summary>
			public double WheelFaceWidthMin_b2Hmin { get; set; }

			/// <summary>
			/// Параметр: ширина обода червячного колеса, минимальная.
			/// </summary>
			public double WheelRimWidthMin_b2Rmin { get; set; }
		}

		/// <summary>
		/// Содержит класс, описывающий профили зубьев.
		/// </summary>
		internal class ProfileParam
		{
			/// <summary>
			/// Содержит параметры профилей червяка A, I и N
			/// </summary>
			internal class AINProfilesParam
			{
				/// <summary>
				/// Параметр: коэффициент.
				/// </summary>
				public double Coefficient_a1 { get; set; }

				/// <summary>
				/// Параметр: коэффициент.
				/// </summary>
				public double Coefficient_a2 { get; set; }

				/// <summary>
				/// Параметр: коэффициент.
				/// </summary>
				public double Coefficient_a3 { get; set; }

				/// <summary>
				/// Параметр: параметр A
				/// </summary>
				public double Parameter_A { get; set; }

				/// <summary>
				/// Параметр: коэффициент 4
				/// </summary>
				public double Coefficient_a4 { get; set; }
			}

			/// <summary>
			/// Параметры профилей червяка K и C
			/// </summary>
			internal class KCProfilesParam
			{
				/// <summary>
				/// Параметр: коэффициент c 1.
				/// </summary>
				public double Coefficient_c1 { get; set; }

				/// <summary>
				/// Параметр: номинальная коор­дината x шлифовального круга.
				/// </summary>
				public double GrindingWheelNominalXCoordinate_xGm { get; set; }
			}

			/// <summary>
			/// Возвращает или устанавливает параметры профилей A, I и N
			/// </summary>
			public AINProfilesParam AINProfiles { get; set; } = new AINProfilesParam();

			/// <summary>
			/// Возвращает или устанавливает параметры профилей K и C
			/// </summary>
			public KCProfilesParam KCProfiles { get; set; } = new KCProfilesParam();
		}

		/// <summary>
		/// Содержит параметры профилей витков.
		/// </summary>
		public ProfileParam Profile { get; set; } = new ProfileParam();

		/// <summary>
		/// Содержит класс, описывающий параметры проверки.
		/// </summary>
		internal class CheckParameters
		{
			/// <summary>
			/// Параметр: привязка верна.
			/// </summary>
			public bool CorrectBinding { get; set; }

			/// <summary>
			/// Параметр: Нет ошибок, а значения параметров верны.
			/// </summary>
			public bool ChamferAndRg2AndDe2IsCorrect { get; set; } = true;

			/// <summary>
			/// Возвращает или устанавливает представление, что нет ошибок, а общие параметры верны.
			/// </summary>
			public bool GeneralParametersIsCorrect { get; set; } = true;

			/// <summary>
			/// Параметр: Нет ошибок в расчетных фасках.
			/// </summary>
			public bool WormCalculationChamferIsCorrect { get; set; } = true;

			/// <summary>
			/// Параметр: Нет ошибок с фасками.
			/// </summary>
			public bool IsCorrectChamfer { get; set; } = true;
		}

		/// <summary>
		/// Содержит класс, описывающий параметры проверки.
		/// </summary>
		public CheckParameters Check { get; set; } = new CheckParameters();

		/// <summary>
		/// Содержит класс, описывающий расчетные фаски.
		/// </summary>
		internal class CalculationChamfers
		{
			/// <summary>
			/// Параметр: Нет ошибок, а значения параметров верны.
			/// </summary>
			public bool CalculationChamferIsCorrect { get; set; }

			/// <summary>
			/// Возвращает или содержит тип фаски
			/// </summary>
			public TypeGearsChamers TypeChamfers { get; set; }

			/// <summary>
			/// Параметр: Угол фаски.
			/// </summary>
			public double Angle { get; set; } = 45.0;

			/// <summary>
			/// Возвращает или устанавливает смещение фаски
			/// </summary>
			public double Offset1 { get; set; } = 1.0;
		}

		/// <summary>
		/// Содержит класс, описывающий расчетные фаски.
		/// </summary>
		public CalculationChamfers WormCalculationChamfer { get; set; } = new CalculationChamfers();

		/// <summary>
		/// Параметры для расчета на прочность по ISO 14521
		/// </summary>
		internal class ForStrengthCalculationByIso14521
		{
			/// <summary>
			///  Толщина обода.
			/// </summary>
			public double RimThickness_sk { get; set; }

			/// <summary>
			/// Расстояние между опорами
			/// </summary>
			public double BearingSpacing_l1 { get; set; }

			/// <summary>
			///  Расстояние до опоры (сторона a)
			/// </summary>
			public double BearingSpacing_l11 { get; set; }

			/// <summary>
			/// Расстояние до опоры (сторона b)
			/// </summary>
			public double BearingSpacing_l12 { get; set; }
		}

		/// <summary>
		/// Содержит параметры для расчета на прочность по ISO 14521
		/// </summary>
		public ForStrengthCalculationByIso14521 ForIso14521 { get; set; } = new ForStrengthCalculationByIso14521();

		/// <summary>
		/// Параметры для контроля размеров
		/// </summary>
		internal class ForStandardControl
		{
			/// <summary>
			/// Диаметр ролика (ГОСТ).
			/// </summary>
			public double GostRollDiameter_D { get; set; }

			/// <summary>
			/// Высота до хорды червяка (DIN).
			/// </summary>
			public double DinHeightChord_h { get; set; }

			/// <summary>
			/// Высота до хорды колеса (DIN).
			/// </summary>
			public double DinHeightChordWheel_h { get; set; }

			/// <summary>
			/// Диаметр ролика для червяка (DIN).
			/// </summary>
			public double DinRollDiameter_D { get; set; }

			/// <summary>
			/// Диаметр ролика для колеса (DIN).
			/// </summary>
			public double DinRollDiameterWheel_D { get; set; }

			/// <summary>
			/// Количество измеряемых зубьев.
			/// </summary>
			public int WheelMeasureTeethNumber_k { get; set; }
		}

		/// <summary>
		/// Dimension inspection data, covering roll diameters, chord heights and the number of
		/// teeth measured.
		/// </summary>
		public ForStandardControl StandardControl { get; set; } = new ForStandardControl();

		///<summary> Данные для позиционирования компонентов </summary>
		public TFlex.Gears.Plugin.AssemblyPositioningParams WormAssembly { get; set; } = new TFlex.Gears.Plugin.AssemblyPositioningParams();
		///<summary> Данные для позиционирования компонентов </summary>
		public TFlex.Gears.Plugin.AssemblyPositioningParams WheelAssembly { get; set; } = new TFlex.Gears.Plugin.AssemblyPositioningParams();
		#endregion
		/// <summary>
		/// Builds a new instance and copies the stored values into it field by field, so a new
		/// property only reaches the copy if a line for it is added here.
		/// </summary>
		public object Clone()
		{
			// The constructor's initializers create every nested object first, so the assignments
			// below only fill in fields of objects that already exist.
			GeometricalParameters geomParams = new GeometricalParameters();
			geomParams.CylOrGloboid = this.CylOrGloboid;
			geomParams.GloboidCalcStandard = this.GloboidCalcStandard;

			geomParams.Angle.BaseLeadAngleForIProfile_gammab1 = this.Angle.BaseLeadAngleForIProfile_gammab1;
			geomParams.Angle.NormalPressureAngle_alfan = this.Angle.NormalPressureAngle_alfan;
			geomParams.Angle.TransversePressureAngle_alfat = this.Angle.TransversePressureAngle_alfat;
			geomParams.Angle.ReferenceHelixAngle_betam1 = this.Angle.ReferenceHelixAngle_betam1;
			geomParams.Angle.ReferenceLeadAngle_gammam1 = this.Angle.ReferenceLeadAngle_gammam1;
			geomParams.Angle.GloboidWormHalfGirthAngle_vc.LimitCondition = this.Angle.GloboidWormHalfGirthAngle_vc.LimitCondition;
			geomParams.Angle.GloboidWormHalfGirthAngle_vc.LowerLimit = this.Angle.GloboidWormHalfGirthAngle_vc.LowerLimit;
			geomParams.Angle.GloboidWormHalfGirthAngle_vc.UpperLimit = this.Angle.GloboidWormHalfGirthAngle_vc.UpperLimit;
			geomParams.Angle.GloboidWormHalfGirthAngle_vc.Value = this.Angle.GloboidWormHalfGirthAngle_vc.Value;

			geomParams.BasicRack.AddendumCoefficient_star_ham.Wheel = this.BasicRack.AddendumCoefficient_star_ham.Wheel;
			geomParams.BasicRack.AddendumCoefficient_star_ham.Worm = this.BasicRack.AddendumCoefficient_star_ham.Worm;
			geomParams.BasicRack.DedendumCoefficient_star_hfm.Wheel = this.BasicRack.DedendumCoefficient_star_hfm.Wheel;
			geomParams.BasicRack.DedendumCoefficient_star_hfm.Worm = this.BasicRack.DedendumCoefficient_star_hfm.Worm;

			geomParams.BasicRackGost.AddendumCoeff_star_ha1 = this.BasicRackGost.AddendumCoeff_star_ha1;
			geomParams.BasicRackGost.CurvatureCoeff_star_rof1 = this.BasicRackGost.CurvatureCoeff_star_rof1;
			geomParams.BasicRackGost.DedendumCoeff_star_hf1 = this.BasicRackGost.DedendumCoeff_star_hf1;
			geomParams.BasicRackGost.DepthCoeff_star_h1 = this.BasicRackGost.DepthCoeff_star_h1;
			geomParams.BasicRackGost.PressureAngle_Alfa = this.BasicRackGost.PressureAngle_Alfa;
			// Both sides of the pair are copied one at a time into the pair object the new
			// instance already owns.
			geomParams.BasicRackGost.RadialGapCoef_star_c.Wheel = this.BasicRackGost.RadialGapCoef_star_c.Wheel;
			geomParams.BasicRackGost.RadialGapCoef_star_c.Worm = this.BasicRackGost.RadialGapCoef_star_c.Worm;
			geomParams.BasicRackGost.ThicknessCoeff_star_s = this.BasicRackGost.ThicknessCoeff_star_s;

			geomParams.ToolGost.PressureAngle_Alfa = this.ToolGost.PressureAngle_Alfa;
			geomParams.ToolGost.DepthCoeff_star_h1 = this.ToolGost.DepthCoeff_star_h1;
			geomParams.ToolGost.AddendumCoeff_star_ha1 = this.ToolGost.AddendumCoeff_star_ha1;
			geomParams.ToolGost.DedendumCoeff_star_hf1 = this.ToolGost.DedendumCoeff_star_hf1;
			geomParams.ToolGost.RadialGapCoef_star_c.Wheel = this.ToolGost.RadialGapCoef_star_c.Wheel;
			geomParams.ToolGost.RadialGapCoef_star_c.Worm = this.ToolGost.RadialGapCoef_star_c.Worm;
			geomParams.ToolGost.ThicknessCoeff_star_s = this.ToolGost.ThicknessCoeff_star_s;
			geomParams.ToolGost.CurvatureCoeff_star_rof1 = this.ToolGost.CurvatureCoeff_star_rof1;
			geomParams.ToolGost.CurvatureCoeff_star_ro0 = this.ToolGost.CurvatureCoeff_star_ro0;
			geomParams.ToolGost.TeethNumber_z10 = this.ToolGost.TeethNumber_z10;
			geomParams.ToolGost.Module_m0 = this.ToolGost.Module_m0;
			geomParams.ToolGost.DiameterQuotient_q0 = this.ToolGost.DiameterQuotient_q0;
			geomParams.ToolGost.ReferenceLeadAngle_gamma0 = this.ToolGost.ReferenceLeadAngle_gamma0;

			// A plain double is copied by value.
			geomParams.CentreDistance_a = this.CentreDistance_a;

			// The check flags are copied along with the geometry, so the copy keeps the same
			// correctness state as the source.
			geomParams.Check.ChamferAndRg2AndDe2IsCorrect = this.Check.ChamferAndRg2AndDe2IsCorrect;
			geomParams.Check.GeneralParametersIsCorrect = this.Check.GeneralParametersIsCorrect;
			geomParams.Check.CorrectBinding = this.Check.CorrectBinding;
			geomParams.Check.WormCalculationChamferIsCorrect = this.Check.WormCalculationChamferIsCorrect;
			geomParams.Check.IsCorrectChamfer = this.Check.IsCorrectChamfer;

			geomParams.Depth.OutsideAddendumWheel_he2 = this.Depth.OutsideAddendumWheel_he2;
			geomParams.Depth.ReferenceAddendum_ham.Wheel = this.Depth.ReferenceAddendum_ham.Wheel;
			geomParams.Depth.ReferenceAddendum_ham.Worm = this.Depth.ReferenceAddendum_ham.Worm;
			geomParams.Depth.ReferenceDedendum_hfm.Wheel = this.Depth.ReferenceDedendum_hfm.Wheel;
			geomParams.Depth.ReferenceDedendum_hfm.Worm = this.Depth.ReferenceDedendum_hfm.Worm;
			geomParams.Depth.ReferenceToothDepth_h.Wheel = this.Depth.ReferenceToothDepth_h.Wheel;
			geomParams.Depth.ReferenceToothDepth_h.Worm = this.Depth.ReferenceToothDepth_h.Worm;
			geomParams.Depth.TipClearance_c.Wheel = this.Depth.TipClearance_c.Wheel;
			geomParams.Depth.TipClearance_c.Worm = this.Depth.TipClearance_c.Worm;

			geomParams.DiameterAndRadius.BaseDiameterForIProfile_db1 = this.DiameterAndRadius.BaseDiameterForIProfile_db1;
			// For a standardized parameter, the limit condition, both limits and the value are
			// copied as four separate fields so the copy keeps the same allowed range as the
			// source.
			geomParams.DiameterAndRadius.OutsideDiameter_de2.LimitCondition = this.DiameterAndRadius.OutsideDiameter_de2.LimitCondition;
			geomParams.DiameterAndRadius.OutsideDiameter_de2.LowerLimit = this.DiameterAndRadius.OutsideDiameter_de2.LowerLimit;
			geomParams.DiameterAndRadius.OutsideDiameter_de2.UpperLimit = this.DiameterAndRadius.OutsideDiameter_de2.UpperLimit;
			geomParams.DiameterAndRadius.OutsideDiameter_de2.Value = this.DiameterAndRadius.OutsideDiameter_de2.Value;
			geomParams.DiameterAndRadius.PitchDiameter_dw.Wheel = this.DiameterAndRadius.PitchDiameter_dw.Wheel;
			geomParams.DiameterAndRadius.PitchDiameter_dw.Worm = this.DiameterAndRadius.PitchDiameter_dw.Worm;
			geomParams.DiameterAndRadius.ReferenceDiameter_dm.Wheel = this.DiameterAndRadius.ReferenceDiameter_dm.Wheel;
			geomParams.DiameterAndRadius.ReferenceDiameter_dm.Worm = this.DiameterAndRadius.ReferenceDiameter_dm.Worm;
			geomParams.DiameterAndRadius.RootDiameter_df.Wheel = this.DiameterAndRadius.RootDiameter_df.Wheel;
			geomParams.DiameterAndRadius.RootDiameter_df.Worm = this.DiameterAndRadius.RootDiameter_df.Worm;
			geomParams.DiameterAndRadius.ThroatFormRadius_rg2.LimitCondition = this.DiameterAndRadius.ThroatFormRadius_rg2.LimitCondition;
			geomParams.DiameterAndRadius.ThroatFormRadius_rg2.LowerLimit = this.DiameterAndRadius.ThroatFormRadius_rg2.LowerLimit;
			geomParams.DiameterAndRadius.ThroatFormRadius_rg2.UpperLimit = this.DiameterAndRadius.ThroatFormRadius_rg2.UpperLimit;
			geomParams.DiameterAndRadius.ThroatFormRadius_rg2.Value = this.DiameterAndRadius.ThroatFormRadius_rg2.Value;
			geomParams.DiameterAndRadius.TipDiameter_da.Wheel = this.DiameterAndRadius.TipDiameter_da.Wheel;
			geomParams.DiameterAndRadius.TipDiameter_da.Worm = this.DiameterAndRadius.TipDiameter_da.Worm;
			geomParams.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1 = this.DiameterAndRadius.GloboidTipWormRadius_RFa1_rg1;
			geomParams.DiameterAndRadius.GloboidMaxWormRootDiameter_dfe1 = this.DiameterAndRadius.GloboidMaxWormRootDiameter_dfe1;
			geomParams.DiameterAndRadius.GloboidRootWormRadius_Rf1 = this.DiameterAndRadius.GloboidRootWormRadius_Rf1;
			geomParams.DiameterAndRadius.GloboidWheelRootFormGearRadius_rf2 = this.DiameterAndRadius.GloboidWheelRootFormGearRadius_rf2;
			geomParams.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1 = this.DiameterAndRadius.GloboidMaxWormRootDiameter_dfa1;

			// Chamfer data is copied down to the left and right offsets of each side, and the flag
			// saying whether a chamfer exists is copied with them.
			geomParams.FaceWidth.WheelChamfer.IsChamfer = this.FaceWidth.WheelChamfer.IsChamfer;
			geomParams.FaceWidth.WheelChamfer.LeftChamfer.Offset1 = this.FaceWidth.WheelChamfer.LeftChamfer.Offset1;
			geomParams.FaceWidth.WheelChamfer.LeftChamfer.Offset2 = this.FaceWidth.WheelChamfer.LeftChamfer.Offset2;
			geomParams.FaceWidth.WheelChamfer.RightChamfer.Offset1 = this.FaceWidth.WheelChamfer.RightChamfer.Offset1;
			geomParams.FaceWidth.WheelChamfer.RightChamfer.Offset2 = this.FaceWidth.WheelChamfer.RightChamfer.Offset2;
			geomParams.FaceWidth.WheelRimWidth_b2R.LimitCondition = this.FaceWidth.WheelRimWidth_b2R.LimitCondition;
			geomParams.FaceWidth.WheelRimWidth_b2R.LowerLimit = this.FaceWidth.WheelRimWidth_b2R.LowerLimit;
			geomParams.FaceWidth.WheelRimWidth_b2R.UpperLimit = this.FaceWidth.WheelRimWidth_b2R.UpperLimit;
			geomParams.FaceWidth.WheelRimWidth_b2R.Value = this.FaceWidth.WheelRimWidth_b2R.Value;
			geomParams.FaceWidth.WormChamfer.IsChamfer = this.FaceWidth.WormChamfer.IsChamfer;
			geomParams.FaceWidth.WormChamfer.LeftChamfer.Offset1 = this.FaceWidth.WormChamfer.LeftChamfer.Offset1;
			geomParams.FaceWidth.WormChamfer.LeftChamfer.Offset2 = this.FaceWidth.WormChamfer.LeftChamfer.Offset2;
			geomParams.FaceWidth.WormChamfer.RightChamfer.Offset1 = this.FaceWidth.WormChamfer.RightChamfer.Offset1;
			geomParams.FaceWidth.WormChamfer.RightChamfer.Offset2 = this.FaceWidth.WormChamfer.RightChamfer.Offset2;
			geomParams.FaceWidth.WormFaceWidth_b1.LimitCondition = this.FaceWidth.WormFaceWidth_b1.LimitCondition;
			geomParams.FaceWidth.WormFaceWidth_b1.LowerLimit = this.FaceWidth.WormFaceWidth_b1.LowerLimit;
			geomParams.FaceWidth.WormFaceWidth_b1.UpperLimit = this.FaceWidth.WormFaceWidth_b1.UpperLimit;
			geomParams.FaceWidth.WormFaceWidth_b1.Value = this.FaceWidth.WormFaceWidth_b1.Value;

			geomParams.ForIso14521.RimThickness_sk = this.ForIso14521.RimThickness_sk;
			geomParams.GearRatio_u = this.GearRatio_u;

			geomParams.Module.AxialModule_mx1 = this.Module.AxialModule_mx1;
			geomParams.Module.NormalModule_mn = this.Module.NormalModule_mn;
			geomParams.Module.TransverseModule_mt2 = this.Module.TransverseModule_mt2;

			geomParams.Pitch.AxialPitch_px1 = this.Pitch.AxialPitch_px1;
			geomParams.Pitch.BaseNormalPitch_pbn1 = this.Pitch.BaseNormalPitch_pbn1;
			geomParams.Pitch.DiameterQuotient_q1 = this.Pitch.DiameterQuotient_q1;
			geomParams.Pitch.Lead_pz1 = this.Pitch.Lead_pz1;
			geomParams.Pitch.NormalPitch_pn1 = this.Pitch.NormalPitch_pn1;
			geomParams.Pitch.TransversePitch_pt2 = this.Pitch.TransversePitch_pt2;
			geomParams.Pitch.UnitLead_pzu1 = this.Pitch.UnitLead_pzu1;

			geomParams.Profile.AINProfiles.Coefficient_a1 = this.Profile.AINProfiles.Coefficient_a1;
			geomParams.Profile.AINProfiles.Coefficient_a2 = this.Profile.AINProfiles.Coefficient_a2;
			geomParams.Profile.AINProfiles.Coefficient_a3 = this.Profile.AINProfiles.Coefficient_a3;
			geomParams.Profile.AINProfiles.Coefficient_a4 = this.Profile.AINProfiles.Coefficient_a4;
			geomParams.Profile.AINProfiles.Parameter_A = this.Profile.AINProfiles.Parameter_A;
			geomParams.Profile.KCProfiles.Coefficient_c1 = this.Profile.KCProfiles.Coefficient_c1;
			geomParams.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm = this.Profile.KCProfiles.GrindingWheelNominalXCoordinate_xGm;

			geomParams.StandardControl.GostRollDiameter_D = this.StandardControl.GostRollDiameter_D;
			geomParams.StandardControl.DinHeightChord_h = this.StandardControl.DinHeightChord_h;
			geomParams.StandardControl.DinHeightChordWheel_h = this.StandardControl.DinHeightChordWheel_h;
			geomParams.StandardControl.DinRollDiameter_D = this.StandardControl.DinRollDiameter_D;
			geomParams.StandardControl.DinRollDiameterWheel_D = this.StandardControl.DinRollDiameterWheel_D;
			geomParams.StandardControl.WheelMeasureTeethNumber_k = this.StandardControl.WheelMeasureTeethNumber_k;

			geomParams.TeethNumber_z.Wheel = this.TeethNumber_z.Wheel;
			geomParams.TeethNumber_z.Worm = this.TeethNumber_z.Worm;

			geomParams.Thickness.AxialBacklash = this.Thickness.AxialBacklash;
			geomParams.Thickness.NormalSpaceWidth_en1 = this.Thickness.NormalSpaceWidth_en1;
			geomParams.Thickness.NormalThreadThickness_sn1 = this.Thickness.NormalThreadThickness_sn1;
			geomParams.Thickness.ProfileShiftCoefficientWheel_x2 = this.Thickness.ProfileShiftCoefficientWheel_x2;
			// The worm profile shift coefficient is a standardized parameter, so its value and its
			// limit data are copied separately, like the diameters and widths above.
			geomParams.Thickness.ProfileShiftCoefficientWorm_x.Value = this.Thickness.ProfileShiftCoefficientWorm_x.Value;
			geomParams.Thickness.ProfileShiftCoefficientWorm_x.LimitCondition = this.Thickness.ProfileShiftCoefficientWorm_x.LimitCondition;
			geomParams.Thickness.ProfileShiftCoefficientWorm_x.LowerLimit = this.Thickness.ProfileShiftCoefficientWorm_x.LowerLimit;
			geomParams.Thickness.ProfileShiftCoefficientWorm_x.UpperLimit = this.Thickness.ProfileShiftCoefficientWorm_x.UpperLimit;
			geomParams.Thickness.ReferenceAxialSpaceWidth_emx1 = this.Thickness.ReferenceAxialSpaceWidth_emx1;
			geomParams.Thickness.ReferenceAxialThreadThickness_smx1 = this.Thickness.ReferenceAxialThreadThickness_smx1;
			geomParams.Thickness.ReferenceTransverseSpaceWidth_em2 = this.Thickness.ReferenceTransverseSpaceWidth_em2;
			geomParams.Thickness.ReferenceTransverseToothThickness_sm2 = this.Thickness.ReferenceTransverseToothThickness_sm2;

			geomParams.Tool.CurvatureRadius_roGm = this.Tool.CurvatureRadius_roGm;
			geomParams.Tool.GrindingWheelCentreDistance_a0 = this.Tool.GrindingWheelCentreDistance_a0;
			geomParams.Tool.GrindingWheelNominalRadius_RGm = this.Tool.GrindingWheelNominalRadius_RGm;
			geomParams.Tool.TipDiameter_DGa = this.Tool.TipDiameter_DGa;
			geomParams.Tool.ToolNormalPressureAngle_alfa0n = this.Tool.ToolNormalPressureAngle_alfa0n;
			geomParams.Tool.ToolTransversePressureAngle_alfa0t = this.Tool.ToolTransversePressureAngle_alfa0t;
			geomParams.Tool.WormToolСuttingRadius_ra0 = this.Tool.WormToolСuttingRadius_ra0;

			// The calculated chamfer starts at 45 degrees with an offset of 1 in a new instance,
			// and these assignments overwrite those defaults with the source's values.
			geomParams.WormCalculationChamfer.Angle = this.WormCalculationChamfer.Angle;
			geomParams.WormCalculationChamfer.CalculationChamferIsCorrect = this.WormCalculationChamfer.CalculationChamferIsCorrect;
			geomParams.WormCalculationChamfer.Offset1 = this.WormCalculationChamfer.Offset1;
			geomParams.WormCalculationChamfer.TypeChamfers = this.WormCalculationChamfer.TypeChamfers;

			// These three members are replaced with their own Clone results instead of being
			// filled in field by field, so their copying is governed by their own Clone methods.
			geomParams.GloboidBasicProfileGost = (GloboidBasicProfileGost)this.GloboidBasicProfileGost.Clone();
			geomParams.GloboidToolGost = (GloboidToolGost)this.GloboidToolGost.Clone();
			geomParams.GloboidBasicProfileAGMA = (GloboidBasicProfileAGMA)this.GloboidBasicProfileAGMA.Clone();
			return geomParams;
		}
	}

	/// <summary>
	/// Класс объединяет характеристику модели и геометрические параметры червячной передачи
	/// </summary>
	internal class ModelDataAndGeomParam
	{
		/// <summary>
		/// Входные геометрические параметры червяка.
		/// </summary>
		public GeometricalParameters GeometryParameters { get; set; } = new GeometricalParameters();

		/// <summary>
		/// Характеристика червяка
		/// </summary>
		public TypeModelData ModelData { get; set; } = new TypeModelData();
	}

	/// <summary>
	/// This top-level class shares its name with the nested CheckParameters in
	/// GeometricalParameters. Inside that class the short name refers to the nested class, so this
	/// one has to be named by its namespace there.
	/// </summary>
	internal class CheckParameters
	{
		/// <summary>
		/// Error code. It starts as Ok until something sets a different value.
		/// </summary>
		internal TFlex.Gears.Plugin.Worm.WormErrorCode ErrorCodes { get; set; } = TFlex.Gears.Plugin.Worm.WormErrorCode.Ok;
	}
}
