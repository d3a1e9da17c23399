using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Properties;


namespace TFlex.Gears.Worm
{
    /// <summary>
    /// Static catalogue of the table parameters for a worm pair: worm geometry, basic rack,
    /// accuracy, control and reference values, then the wheel's own set. Each entry pairs a key
    /// string with a resource caption and a designation written in the &lt;&lt;^...&gt;&gt;
    /// superscript markup.
    /// </summary>
    public class WormPsTableParameter
    {
        /// <summary>
        /// 1. Геометрия червяка. Осевой модуль mx.
        /// </summary>
        public static readonly PsTableParameter Module = new PsTableParameter("module", Resources.IDS_BevelPsTableParameter_OuterTransverseModule, "m", false) { IsRequired = true };

        /// <summary>
        /// 2. Геометрия червяка. Число витков червяка.
        /// </summary>
        public static readonly PsTableParameter WormTeethNumber = new PsTableParameter("wormTeethNumber", Resources.IDS_WormPsTableParameter_WormTeethNumber, "z<<^1>>", false) { IsRequired = true };

        /// <summary>
        /// 3. Геометрия червяка. Тип червяка.
        /// </summary>
        public static readonly PsTableParameter WormType = new PsTableParameter("wormType", Resources.IDS_WormPsTableParameter_WormType, "", false) { IsRequired = true };

        /// <summary>
        /// 4. Разворот в цилиндрическом редукторе.
        /// </summary>
        public static readonly PsTableParameter ReferenceLeadAngle = new PsTableParameter("referenceLeadAngle", Resources.IDS_WormPsTableParameter_ReferenceLeadAngle, "γ", false) { IsRequired = true };

        /// <summary>
        /// 5. Разворот в глобоидом редукторе
        /// </summary>
        public static readonly PsTableParameter BaseLeadAngle = new PsTableParameter("baseLeadAngle", Resources.IDS_WormPsTableParameter_BaseLeadAngle, "γ<<^b1>>", false) { IsRequired = true };

        /// <summary>
        /// 6. Разворот в цилиндрическом редукторе. Угол наклона винтовой линии витка червяка делительного цилиндра.
        /// </summary>
        public static readonly PsTableParameter AngleDirection = new PsTableParameter("angleDirection", Resources.IDS_WormPsTableParameter_AngleDirection, "", false) { IsRequired = true };

        /// <summary>
        /// 7. Разворот в глобоидом редукторе
        /// </summary>
        public static readonly PsTableParameter SourceWorm = new PsTableParameter("sourceWorm", Resources.IDS_WormPsTableParameter_SourceWorm, "", false) { IsRequired = true };

        /// <summary>
        /// 8. Исходная рейка. Угол профиля витка в осевом сечении.
        /// </summary>
        public static readonly PsTableParameter PressureAxialAngle = new PsTableParameter("pressureAxialAngle", Resources.IDS_WormPsTableParameter_PressureAxialAngle, "α<<^x>>", false) { IsRequired = true };

        /// <summary>
        /// 9. Исходная рейка. Угол профиля витка в нормальном сечении.
        /// </summary>
        public static readonly PsTableParameter PressureNormalAngle = new PsTableParameter("pressureNormalAngle", Resources.IDS_WormPsTableParameter_PressureNormalAngle, "α<<^n>>", false) { IsRequired = true };

        /// <summary>
        /// 10. Исходная рейка. Коэффициент высоты зуба витка.
        /// </summary>
        public static readonly PsTableParameter ToothDepthCoeff = new PsTableParameter("toothDepthCoeff", Resources.IDS_WormPsTableParameter_ToothDepthCoeff, "h*", false) { IsRequired = true };

        /// <summary>
        /// 11. Исходная рейка. Коэффициент высоты головки витка.
        /// </summary>
        public static readonly PsTableParameter AddendumCoeff = new PsTableParameter("addendumCoeff", Resources.IDS_WormPsTableParameter_AddendumCoeff, "h*<<^a>>", false) { IsRequired = true };

        /// <summary>
        /// 12. Исходная рейка. Коэффициент торцовой толщины витка.
        /// </summary>
        public static readonly PsTableParameter ThicknessCoeff = new PsTableParameter("thicknessCoeff", Resources.IDS_WormPsTableParameter_ThicknessCoeff, "s*", false) { IsRequired = true };

        /// <summary>
        /// 13. Исходная рейка. Коэффициент радиуса кривизны переходной кривой в ножке витка.
        /// </summary>
        public static readonly PsTableParameter CurvatureCoeff = new PsTableParameter("curvatureCoeff", Resources.IDS_WormPsTableParameter_CurvatureCoeff, "ρ*<<^f>>", false) { IsRequired = true };

        /// <summary>
        /// 14. Точность червяка по ГОСТ
        /// </summary>
        public static readonly PsTableParameter WormAccuracyGradeGost = new PsTableParameter("wormaccuracyGradeGost", Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Gost, "", false) { IsRequired = true };

        /// <summary>
        /// 15. Точность червяка по DIN
        /// </summary>
        public static readonly PsTableParameter WormAccuracyGradeDin = new PsTableParameter("wormaccuracyGradeDin", Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Din, "", false) { IsRequired = true };

        /// <summary>
        /// 16. Точность червяка по ГОСТ
        /// </summary>
        public static readonly PsTableParameter WormAccuracyGradeGloboidGost = new PsTableParameter("wormaccuracyGradeGloboidGost", Resources.IDS_WormPsTableParameter_WormAccuracyGrade_GloboidGost, "", false) { IsRequired = true };

        /// <summary>
        /// 17. Контрольные толщины хорды витка червяка
        /// </summary>
        public static readonly PsTableParameter WormThicknessChord = new PsTableParameter("wormThicknessChord", Resources.IDS_WormPsTableParameter_WormThicknessChord, "s̅<<^a1>>", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 18. Контрольные высоты хорды витка червяка
        /// </summary>
        public static readonly PsTableParameter WormHeightChord = new PsTableParameter("wormHeightChord", Resources.IDS_WormPsTableParameter_WormHeightChord, "h̅<<^a1>>", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 19. Размер по роликам для измерения витка червяка
        /// </summary>
        public static readonly PsTableParameter WormDimensionByRoll = new PsTableParameter("wormDimensionByRoll", Resources.IDS_WormPsTableParameter_WormDimensionByRoll, "M<<^1>>", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 20. Диаметр ролика для измерения витка червяка
        /// </summary>
        public static readonly PsTableParameter WormRollDiameter = new PsTableParameter("wormRollDiameter", Resources.IDS_WormPsTableParameter_WormRollDiameter, "D", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 21. Предельные отклонения шага червяка
        /// </summary>
        public static readonly PsTableParameter Parameter_fPx = new PsTableParameter("parameter_fPx", Resources.IDS_WormPsTableParameter_Parameter_fPx, "f<<^Px>>", false) { IsControlParameter = true };

        /// <summary>
        /// 22. Предельные отклонения шага червяка
        /// </summary>
        public static readonly PsTableParameter Parameter_fr = new PsTableParameter("parameter_fr", Resources.IDS_WormPsTableParameter_Parameter_fr, "f<<^r>>", false) { IsControlParameter = true };

        /// <summary>
        /// 23. Параметры контакта. Делительный диаметр червяка.
        /// </summary>
        public static readonly PsTableParameter WormReferenceDiameter = new PsTableParameter("wormReferenceDiameter", Resources.IDS_WormPsTableParameter_WormReferenceDiameter, "d<<^1>>", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 24. Ход червяка.
        /// </summary>
        public static readonly PsTableParameter WormLead = new PsTableParameter("wormLead", Resources.IDS_WormPsTableParameter_WormLead, "p<<^z1>>", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 25. Межосевое расстояние. 
        /// </summary>
        public static readonly PsTableParameter CenterDistance = new PsTableParameter("centerDistance", Resources.IDS_WormPsTableParameter_CenterDistance, "a<<^w>>", false) { IsReferenceParameter = true };

        /// <summary>
        /// 26. Коэффициент диаметра червяка.
        /// </summary>
        public static readonly PsTableParameter DiameterQuotient = new PsTableParameter("diameterQuotient", Resources.IDS_WormPsTableParameter_DiameterQuotient, "q", false) { IsReferenceParameter = true };

        /// <summary>
        /// 27. Высота витка червяка.
        /// </summary>
        public static readonly PsTableParameter WormToothDepth = new PsTableParameter("wormToothDepth", Resources.IDS_WormPsTableParameter_WormToothDepth, "h<<^1>>", false) { IsReferenceParameter = true };

        /// <summary>
        /// 28. Связь редукторов. Количество зубьев сопрягаемого колеса.
        /// </summary>
        public static readonly PsTableParameter WheelConnectTeethNumber = new PsTableParameter("wheelConnectTeethNumberr", Resources.IDS_WormPsTableParameter_WheelConnectTeethNumber, "z<<^2>>", false) { IsReferenceParameter = true };

        /// <summary>
        /// 29. Связь редукторов. Обозначение сопрягаемого колеса.
        /// </summary>
        public static readonly PsTableParameter WheelConnectDrawing = new PsTableParameter("wheelConnectDrawing", Resources.IDS_WormPsTableParameter_WheelConnectDrawing, "", false) { IsReferenceParameter = true };

        /// <summary>
        /// 30. Модуль
        /// </summary>
        public static readonly PsTableParameter WheelModule = new PsTableParameter("module", Resources.IDS_BevelPsTableParameter_OuterTransverseModule, "m", false) { IsRequired = true };

        /// <summary>
        /// 31. Число зубьев
        /// </summary>
        public static readonly PsTableParameter WheelTeethNumber = new PsTableParameter("wheelTeethNumber", Resources.IDS_WormPsTableParameter_WheelTeethNumber, "z<<^2>>", false) { IsRequired = true };

        /// <summary>
        /// 32. Угол наклона
        /// </summary>
        public static readonly PsTableParameter WheelAngleDirection = new PsTableParameter("wheelAngleDirection", Resources.IDS_WormPsTableParameter_WheelAngleDirection, "", false) { IsRequired = true };

        /// <summary>
        /// 33. Коэффициент смещения (для цилиндрических редукторов)
        /// </summary>
        public static readonly PsTableParameter WormOffsetCoeff = new PsTableParameter("wormOffsetCoeff", Resources.IDS_WormPsTableParameter_WormOffsetCoeff, "", false) { IsRequired = true };

        /// <summary>
        /// 34. Производящий червяк
        /// </summary>
        public static readonly PsTableParameter SourceGenerationWorm = new PsTableParameter("sourceGenerationWorm", Resources.IDS_WormPsTableParameter_SourceGenerationWorm, "", false) { IsRequired = true };

        /// <summary>
        /// 35. Угол профиля в осевом
        /// </summary>
        public static readonly PsTableParameter WheelPressureAxialAngle = new PsTableParameter("pressureAxialAngle", Resources.IDS_WormPsTableParameter_PressureAxialAngle, "α<<^x>>", false) { IsRequired = true };

        /// <summary>
        /// 36. Угол профиля в нормальном
        /// </summary>
        public static readonly PsTableParameter WheelPressureNormalAngle = new PsTableParameter("pressureNormalAngle", Resources.IDS_WormPsTableParameter_PressureNormalAngle, "α<<^n>>", false) { IsRequired = true };

        /// <summary>
        /// 37. Коэффициент высоты зуба
        /// </summary>
        public static readonly PsTableParameter WheelToothDepthCoeff = new PsTableParameter("toothDepthCoeff", Resources.IDS_WormPsTableParameter_ToothDepthCoeff, "h*<<^0>>", false) { IsRequired = true };

        /// <summary>
        /// 38. Коэффициент высоты головки зуба
        /// </summary>
        public static readonly PsTableParameter WheelAddendumCoeff = new PsTableParameter("addendumCoeff", Resources.IDS_WormPsTableParameter_AddendumCoeff, "h*<<^a0>>", false) { IsRequired = true };

        /// <summary>
        /// 39. Коэффициент номинальной толщины зуба 
        /// </summary>
        public static readonly PsTableParameter WheelThicknessCoeff = new PsTableParameter("thicknessCoeff", Resources.IDS_WormPsTableParameter_ThicknessCoeff, "s*<<^0>>", false) { IsRequired = true };

        /// <summary>
        /// 40. Коэффициент радиуса кривизны переходной кривой в основании зуба
        /// </summary>
        public static readonly PsTableParameter WheelEdgeCurvatureCoeff = new PsTableParameter("edgeCurvatureCoeff", Resources.IDS_WormPsTableParameter_EdgeCurvatureCoeff, "ρ*<<^k0>>", false) { IsRequired = true };

        /// <summary>
        /// 41. Точность колеса по ГОСТ
        /// </summary>
        public static readonly PsTableParameter WheelAccuracyGradeGost = new PsTableParameter("wheelAccuracyGradeGost", Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Gost, "", false) { IsRequired = true };

        /// <summary>
        /// 42. Точность колеса по DIN
        /// </summary>
        public static readonly PsTableParameter WheelAccuracyGradeDin = new PsTableParameter("wheelAccuracyGradeDin", Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Din, "", false) { IsRequired = true };

        /// <summary>
        /// 43. Точность червячного колеса глобоидного редктора по ГОСТ
        /// </summary>
        public static readonly PsTableParameter WheelAccuracyGradeGloboidGost = new PsTableParameter("wheelAccuracyGradeGloboidGost", Resources.IDS_WormPsTableParameter_WormAccuracyGrade_GloboidGost, "", false) { IsRequired = true };

        /// <summary>
        /// 44. Контрольная толщина хорды сечения зуба колеса
        /// </summary>
        public static readonly PsTableParameter WheelReferenceTransverseToothThickness_sm2 = new PsTableParameter("WheelReferenceTransverseToothThickness", Resources.IDS_WormPsTableParameter_WheelReferenceTransverseToothThickness, "sm<<^2>>", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 47. Контрольная толщина хорды
        /// </summary>
        public static readonly PsTableParameter GloboidWheelThicknessChord = new PsTableParameter("globoidWheelThicknessChord", Resources.IDS_WormPsTableParameter_GloboidWheelThicknessChord, "s̅<<^a2>>", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 48. Контрольная высота хорды
        /// </summary>
        public static readonly PsTableParameter GloboidWheelHeightChord = new PsTableParameter("globoidWheelHeightChord", Resources.IDS_WormPsTableParameter_GloboidWheelHeightChord, "h̅<<^a2>>", false) { IsRequired = true, IsControlParameter = true };

        /// <summary>
        /// 49. Предельные отклонения шагов червячного колеса
        /// </summary>
        public static readonly PsTableParameter WheelParameter_fPt2 = new PsTableParameter("parameter_fPx", Resources.IDS_WormPsTableParameter_WheelParameter_fPt2, "f<<^Px>>", false) { IsControlParameter = true };

        /// <summary>
        /// 59. Межосевое расстояние
        /// </summary>
        public static readonly PsTableParameter WheelCenterDistance = new PsTableParameter("centerDistance", Resources.IDS_WormPsTableParameter_CenterDistance, "a<<^w>>", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 60. Исходение данные - Делительный диаметр
        /// </summary>
        public static readonly PsTableParameter WheelReferenceDiameter = new PsTableParameter("wheelReferenceDiameter", Resources.IDS_WormPsTableParameter_WheelReferenceDiameter, "d<<^2>>", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 56. Тип червяка
        /// </summary>
        public static readonly PsTableParameter WormConnectType = new PsTableParameter("wormConnectType", Resources.IDS_WormPsTableParameter_WormConnectType, "", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 57. Число витков
        /// </summary>
        public static readonly PsTableParameter WormConnectTeethNumber = new PsTableParameter("wormConnectTeethNumber", Resources.IDS_WormPsTableParameter_WormConnectTeethNumber, "z<<^1>>", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 58. Обозначение сопрягаемого червячного колеса
        /// </summary>
        public static readonly PsTableParameter WormConnectDrawing = new PsTableParameter("wormConnectDrawing", Resources.IDS_WormPsTableParameter_WormConnectDrawing, "", false) { IsRequired = true, IsReferenceParameter = true };

        /// <summary>
        /// 45. Предельные отклонения шага зацепления
        /// </summary>
        public static readonly PsTableParameter TransversePitch = new PsTableParameter("transversePitch", Resources.IDS_WormPsTableParameter_TransversePitch, "p<<^t2>>", false) { IsReferenceParameter = true };

        /// <summary>
        /// 46. Высота головки зуба
        /// </summary>
        public static readonly PsTableParameter OutsideAddendumWheel = new PsTableParameter("outsideAddendumWheel", Resources.IDS_WormPsTableParameter_OutsideAddendumWheel, "h<<^e2>>", false) { IsReferenceParameter = true };

    }
}
