using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Holds the data for one hub: size, stepped bore and outer steps, chamfers, links to other
    /// parts and errors. Instances can be sorted along X by their stored origin.
    /// </summary>
    internal class HubModelData : IComparable<HubModelData>
    {
        /// <summary>
        /// The part number that other parts store in their Connected* lists.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Тип выполняемой для данной заготовки операции
        /// </summary>
        public TypeOfCommandOnHub TypeOfCommandOnHub { get; set; }
        #region Hub parameters
        /// <summary>
        /// Тип отверстия заготовки
        /// </summary>
        public HubBoreType HubBoreType { get; set; }
        /// <summary>
        /// Существует ли связь в заготовке с элементами из других параметрических моделей
        /// </summary>
        public bool HasBinding { get; set; }
        /// <summary>
        /// Длина заготовки
        /// </summary>
        public double HubLength_hL { get; set; }
        /// <summary>
        /// Внутренний диаметр заготовки
        /// </summary>
        public double HubInnerDiameter_hID { get; set; }
        /// <summary>
        /// Внутренний диаметр левой внутренней ступени заготовки
        /// </summary>
        public double HubLeftInnerDiameter_hLID { get; set; }
        /// <summary>
        /// Внутренний диаметр правый внутренней ступени заготовки
        /// </summary>
        public double HubRightInnerDiameter_hRID { get; set; }
        /// <summary>
        /// Внешний диаметр заготовки
        /// </summary>
        public double HubOuterDiameter_hOD { get; set; }
        /// <summary>
        /// Смещение по оси абсцисс (т.е. по длине) начала цилиндра заготовки
        /// </summary>
        public double HubOriginXValue { get; set; }
        /// <summary>
        /// Stored separately from IsHubReversed. Only IsHubReversed changes the effective start
        /// returned by GetHubXOriginValue.
        /// </summary>
        public bool IsItemReversed { get; set; }
        /// <summary>
        /// Флаг для указания того, что заготовка была развернута
        /// </summary>
        public bool IsHubReversed { get; set; }
        /// <summary>
        /// Ось, вокруг которой реализуется возможность позиционирования модели
        /// </summary>
        public LeadingAxis LeadingAxis { get; set; }
        /// <summary>
        /// Defaults to true, so parameters are taken from the left face unless this is cleared.
        /// </summary>
        public bool AreParametersGotFromLeftFacet { get; set; } = true;
        /// <summary>
        /// Длина внутренней ступени заготовки из нескольких внутренних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubInnerStepLength_hISL { get; set; } = new List<double>();
        /// <summary>
        /// Начало внутренней ступени заготовки из нескольких внутренних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubInnerStepStart_hISS { get; set; } = new List<double>();
        /// <summary>
        /// Конец внутренней ступени заготовки из нескольких внутренних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubInnerStepEnd_hISE { get; set; } = new List<double>();
        /// <summary>
        /// Левый диаметр внутренней ступени заготовки из нескольких внутренних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubInnerStepLeftDiameter_hISLD { get; set; } = new List<double>();
        /// <summary>
        /// Правый диаметр внутренней ступени заготовки из нескольких внутренних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubInnerStepRightDiameter_hISRD { get; set; } = new List<double>();
        /// <summary>
        /// Длина наружной ступени заготовки из нескольких внешних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubOuterStepLength_hOSL { get; set; } = new List<double>();
        /// <summary>
        /// Начало наружной ступени заготовки из нескольких внешних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubOuterStepStart_hOSS { get; set; } = new List<double>();
        /// <summary>
        /// Конец наружной ступени заготовки из нескольких внешних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubOuterStepEnd_hOSE { get; set; } = new List<double>();
        /// <summary>
        /// Левый диаметр наружной ступени заготовки из нескольких внешних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubOuterStepLeftDiameter_hOSLD { get; set; } = new List<double>();
        /// <summary>
        /// Правый диаметр наружной ступени заготовки из нескольких внешних ступеней для выведения локального региона модели заготовки
        /// </summary>
        public List<double> HubOuterStepRightDiameter_hOSRD { get; set; } = new List<double>();
        /// <summary>
        /// Коллекция с фасками внутренних ступеней заготовки
        /// </summary>
        public List<WheelFacetEdge> HubInnerStepFacets { get; set; } = new List<WheelFacetEdge>();
        /// <summary>
        /// Коллекция с фасками наружных ступеней заготовки
        /// </summary>
        public List<WheelFacetEdge> HubOuterStepFacets { get; set; } = new List<WheelFacetEdge>();

        #region Фаска на внутренней торцевой стенке заготовки
        /// <summary>
        /// Тип фаски на внутренней торцевой стенке заготовки
        /// </summary>
        public FacetEdgeType FacetEdgeType { get; set; } = FacetEdgeType.Rounded;
        /// <summary>
        /// Фаска на левой стороне по поверхности заготовки
        /// </summary>
        public WheelFacetEdge EdgeOnShaftSurfaceLeft { get; set; } = new WheelFacetEdge();
        /// <summary>
        /// Фаска на правой стороне по поверхности заготовки
        /// </summary>
        public WheelFacetEdge EdgeOnShaftSurfaceRight { get; set; } = new WheelFacetEdge();
        #endregion
        #endregion

        #region Hub parameters to connect to Rim
        /// <summary>
        /// Starts empty, not null. Callers may iterate it before any line is added.
        /// </summary>
        public List<ConstructionLine> ConnectionOuterConstructionLine { get; set; } = new List<ConstructionLine>();
        /// <summary>
        /// Конструкторская линия для назначения минимального диаметра колеса на левом торце со смещением в этом торце 
        /// (это вспомогательная линия от которой отнимается фаска, и для нее минимум диаметра она также важна при формировании конечного профиля колеса)
        /// </summary>
        public List<ConstructionLine> ConnectionLeftConstructionLine { get; set; } = new List<ConstructionLine>();
        /// <summary>
        /// Конструкторская линия для назначения минимального диаметра колеса на правом торце со смещением в этом торце 
        /// (это вспомогательная линия от которой отнимается фаска, и для нее минимум диаметра она также важна при формировании конечного профиля колеса)
        /// </summary>
        public List<ConstructionLine> ConnectionRightConstructionLine { get; set; } = new List<ConstructionLine>();
        /// <summary>
        /// Средняя точка основной ступени заготовки
        /// </summary>
        public Point2D MiddlePoint { get; set; } = new Point2D();
        /// <summary>
        /// Starts empty, unlike the Connected* lists below, which stay null until they are
        /// assigned.
        /// </summary>
        public List<int> NumberOfPointsFromDisksOrSpokes { get; set; } = new List<int>();
        /// <summary>
        /// Коллекции связей заготовки с ободами, внутренними ободами, дисками, спицами и рядами спиц
        /// </summary>
        public List<int> ConnectedRims { get; set; }
        /// <summary>
        /// This and the other Connected* lists have no initializer. They must be assigned before
        /// any Add or enumeration.
        /// </summary>
        public List<int> ConnectedInnerRims { get; set; }
        /// <summary>
        /// Disk links for the hub, null until assigned.
        /// </summary>
        public List<int> ConnectedDisks { get; set; }
        /// <summary>
        /// Spoke links for the hub, null until assigned.
        /// </summary>
        public List<int> ConnectedSpokes { get; set; }
        /// <summary>
        /// Spoke row links for the hub, null until assigned.
        /// </summary>
        public List<int> ConnectedRowsOfSpokes { get; set; }
        /// <summary>
        /// Rim ids for the Boolean operations, null until assigned.
        /// </summary>
        public List<int> ConnectedRimIds { get; set; }
        /// <summary>
        /// Inner rim ids, null until assigned.
        /// </summary>
        public List<int> ConnectedInnerRimIds { get; set; }
        /// <summary>
        /// Disk ids, null until assigned.
        /// </summary>
        public List<int> ConnectedDiskIds { get; set; }
        /// <summary>
        /// Spoke ids, null until assigned.
        /// </summary>
        public List<int> ConnectedSpokesIds { get; set; }
        /// <summary>
        /// Spoke row ids, null until assigned.
        /// </summary>
        public List<int> ConnectedRowsOfSpokesIds { get; set; }
        /// <summary>
        /// The chamfer size used at the hub connections.
        /// </summary>
        public double FacetValue { get; set; }
        /// <summary>
        /// Together with IsReferenceChanged, this identifies the bound reference and records
        /// whether it moved. It is relevant when HasBinding is set.
        /// </summary>
        public ulong RelatedReferenceId { get; set; }
        /// <summary>
        /// A flag set when the bound reference has changed.
        /// </summary>
        public bool IsReferenceChanged { get; set; }
        /// <summary>
        /// The reference start and end points have no default and are null until set.
        /// </summary>
        public Point3D ReferenceStartCenterPoint { get; set; }
        /// <summary>
        /// The reference end point, null until set.
        /// </summary>
        public Point3D ReferenceEndCenterPoint { get; set; }
        /// <summary>
        /// Индекс главной подкомпоновой модели заготовки, как часть подчиненных подкомпоновых компонентов в параметрической сборке главного решения колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
        #endregion
        #region Specific рroperties for error correction
        /// <summary>
        /// Представление регистрации ошибок для заготовки колеса
        /// </summary>
        public List<HubError> ErrorRegister { get; set; } = new List<HubError>();
        #endregion
        public double GetHubXOriginValue()
        {
            // A reversed hub stores its right end in HubOriginXValue. For example, origin 100 with
            // length 30 gives a start of 70.
            if (IsHubReversed)
                return HubOriginXValue - HubLength_hL;

            // A hub that is not reversed already stores its left end.
            return HubOriginXValue;
        }

        /// <summary>
        /// Sorting uses the raw stored origin, not GetHubXOriginValue. A reversed hub is therefore
        /// ordered by its right end, and the sort order can differ from the order of the effective
        /// starts. Passing null for other throws.
        /// </summary>
        public int CompareTo(HubModelData other)
        {
            return HubOriginXValue.CompareTo(other.HubOriginXValue);
        }
    }
    /// <summary>
    /// Holds the data for one rim. This includes the cylindrical, bevel and worm gear parameters
    /// that are read depending on TypeOfGearOnRim, plus links and errors. Instances can be sorted
    /// along X.
    /// </summary>
    internal class RimModelData : IComparable<RimModelData>
    {
        /// <summary>
        /// The rim number that other parts refer to.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Тип обода
        /// </summary>
        public TypeOfRim TypeOfRim { get; set; }
        /// <summary>
        /// Selects which branch GetRimXOriginValue and the gear-specific parameter groups use.
        /// </summary>
        public TypeOfGearOnRim TypeOfGearOnRim { get; set; }
        /// <summary>
        /// Существует ли связь в ободе с элементами из других параметрических моделей
        /// </summary>
        public bool HasBinding { get; set; }
        /// <summary>
        /// Порядковый номер многотельного тела модели обода
        /// </summary>
        public int EntityIndex { get; set; }
        /// <summary>
        /// Длина ступеньчатого основного региона обода
        /// </summary>
        public double RimLength_rL { get; set; }
        /// <summary>
        /// Внутренняя регистрация параметра начала смещения внешнего ступеньчатого региона обода
        /// </summary>
        public double StartOffset { get; set; }
        /// <summary>
        /// Внутренняя регистрация параметра конца смещения внешнего ступеньчатого региона обода
        /// </summary>
        public double EndOffset { get; set; }
        /// <summary>
        /// Внутренний диаметр ступеньчатого основного региона обода
        /// </summary>
        public double RimInnerDiameter_rID { get; set; }
        /// <summary>
        /// Внешний диаметр ступеньчатого основного региона обода
        /// </summary>
        public double RimOuterDiameter_rOD { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы (длины регистрации обода) ступеньчатого основного региона модели
        /// </summary>
        public double RimOriginXValue { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы (длины регистрации обода) границ переходной геометрии моделей обода зубчатого колеса
        /// </summary>
        public double RimOriginGearXValue { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы (длины регистрации обода) ступеньчатого региона модели зубчатого колеса в ободе
        /// </summary>
        public double RimGearCrownXOffset { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы вершины конуса колеса, если обод расположен перпендикулярно
        /// </summary>
        public double LeadingOffsetX { get; set; }
        /// <summary>
        /// Defaults to true, so parameters are taken from the left face unless this is cleared.
        /// </summary>
        public bool AreParametersGotFromLeftFacet { get; set; } = true;
        /// <summary>
        /// Диаметр впадин прямо зубчатого режущего инструментального средства 
        /// в духе колесной модели
        /// </summary>
        public double RimCylindricalExternalToothFootDiameter { get; set; }
        /// <summary>
        /// Диаметр обкатки прямо зубчатого режущего инструментального средства (начального диаметра настоящего колеса) 
        /// в духе колесной модели
        /// </summary>
        public double RimCylindricalExternalToothPitchDiameter { get; set; }
        /// <summary>
        /// Диаметр впадин прямо зубчатого режущего инструментального средства внутреннего зубчатого колеса 
        /// в духе колесной модели
        /// </summary>
        public double RimCylindricalInternalToothFootDiameter { get; set; }
        /// <summary>
        /// Диаметр обкатки прямо зубчатого режущего инструментального средства (начального диаметра настоящего внутреннего колеса)
        /// в духе колесной модели
        /// </summary>
        public double RimCylindricalInternalToothPitchDiameter { get; set; }
        /// <summary>
        /// Тип внешнего цилиндрического зубчатого колеса или внутреннего зубчатого колеса
        /// </summary>
        public bool IsCylindricalGearExternal { get; set; } = true;
        /// <summary>
        /// Внутреннее смещение левого внешнего региона обода
        /// </summary>
        public double LeftOuterSideFacetValue1 { get; set; }
        /// <summary>
        /// The second value of the left outer side pair.
        /// </summary>
        public double LeftOuterSideFacetValue2 { get; set; }
        /// <summary>
        /// Внутреннее смещение правого внешнего региона обода
        /// </summary>
        public double RightOuterSideFacetValue1 { get; set; }
        /// <summary>
        /// The second value of the right outer side pair.
        /// </summary>
        public double RightOuterSideFacetValue2 { get; set; }
        /// <summary>
        /// Фаска на наружной левой стороне по поверхности обода
        /// </summary>
        public WheelFacetEdge EdgeOnOuterSurfaceLeft { get; set; } = new WheelFacetEdge();
        /// <summary>
        /// Фаска на наружной правой стороне по поверхности обода
        /// </summary>
        public WheelFacetEdge EdgeOnOuterSurfaceRight { get; set; } = new WheelFacetEdge();
        /// <summary>
        /// Defaults to the opposite side.
        /// </summary>
        public InternalGearSide InternalGearSide { get; set; } = InternalGearSide.OppositeSide;
        /// <summary>
        /// Ось, вокруг которой реализуется возможность позиционирования модели
        /// </summary>
        public LeadingAxis LeadingAxis { get; set; }
        /// <summary>
        /// Угол для смещаания колесной модели или зубчатой шестерни и угол трансформации зубчатого колеса вокруг оси X
        /// </summary>
        public double PositioningRotation { get; set; }
        /// <summary>
        /// Дополнительный оборот поверхности зубчатой шестерни вокруг оси X
        /// </summary>
        public double AdditionalRotation { get; set; }
        /// <summary>
        /// Ориентация цилиндрической зубчатой шестерни в связи со структурой зубчатого колеса
        /// </summary>
        public GearPositioningType GearPositioningType { get; set; }
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool SimlifiedPreview { get; set; } = true;

        #region Rim cylindrical gear parameters
        /// <summary>
        /// Тип связки корпуса шестерни модели с колесом: цилиндрической шестерней, коническою шестерней или червячною шестерней
        /// </summary>
        public TypeOfBindingWithGear TypeOfBindingWithGear { get; set; }
        /// <summary>
        /// Внутренний диаметр шестерни в ободе
        /// </summary>
        public double RimInnerToothDiameter_rITD { get; set; }
        /// <summary>
        /// The face width of the gear on the rim.
        /// </summary>
        public double RimGearFaceLenght_rGFL { get; set; }
        /// <summary>
        /// Внутренний шаг зубчатого колеса обода для настройки зазора внутри зубчатого колеса или внутренняя полость зубчатого колеса
        /// </summary>
        public double RimInnerGearToolGap { get; set; }
        /// <summary>
        /// Диаметр обрезки части внутреннего зубчатого колеса инструментального среза
        /// </summary>
        public double RimInnerGearToolCutoutDiameter { get; set; }
        /// <summary>
        /// Not used by GetRimXOriginValue. That method depends on IsGearCrownReversed.
        /// </summary>
        public bool IsItemReversed { get; set; }

        /// <summary>
        /// Returns the left X of the rim body. The choice depends only on IsGearCrownReversed and
        /// the gear type, not on IsItemReversed.
        /// </summary>
        public double GetRimXOriginValue()
        {
            // When the crown is not reversed, the stored origin is already the left end for every
            // gear type.
            if (!IsGearCrownReversed)
                return RimOriginXValue;

            // For a reversed cylindrical gear, the stored origin is the right end. For example,
            // origin 80 with length 20 gives 60.
            if (TypeOfGearOnRim == TypeOfGearOnRim.Cylindrical)
                return RimOriginXValue - RimLength_rL;
            else if (TypeOfGearOnRim == TypeOfGearOnRim.Bevel)
            {
                // For a reversed bevel gear moved to the wheel, the far end (origin +
                // length) is passed with ConeTopOriginXValue to
                // Utilities.MirrorDoubleAroundOffset. This result depends on ConeTopOriginXValue,
                // so that value must be current before this call.
                if (TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
                    return Utilities.MirrorDoubleAroundOffset(RimOriginXValue + RimLength_rL, ConeTopOriginXValue);
                // A reversed bevel gear with the wheel moved to it keeps its stored origin
                // unchanged.
                return RimOriginXValue;
            }
            else if (TypeOfGearOnRim == TypeOfGearOnRim.Worm)
                return RimOriginXValue - RimLength_rL;

            // Any other gear type falls back to the stored origin, even when reversed.
            return RimOriginXValue;
        }

        /// <summary>
        /// Orders rims by the raw RimOriginXValue, not by GetRimXOriginValue, so a reversed crown
        /// is placed by its stored value. Passing null for other throws.
        /// </summary>
        public int CompareTo(RimModelData other)
        {
            return RimOriginXValue.CompareTo(other.RimOriginXValue);
        }

        #endregion
        #region Rim parameters for bevel gear
        /// <summary>
        /// The cone angles and diameters below are read for bevel gears only.
        /// </summary>
        public double ConeAngle_deltaA { get; set; }
        /// <summary>
        /// The pitch cone angle.
        /// </summary>
        public double ConePitchAngle_delta { get; set; }
        /// <summary>
        /// The root cone angle.
        /// </summary>
        public double ConeFootAngle_deltaF { get; set; }
        /// <summary>
        /// The inner cone diameters.
        /// </summary>
        public double InnerInsideConeDiameter_IIcD { get; set; }
        public double InnerOutsideConeDiameter_di { get; set; }
        public double InnerOutsideConeDiameter_Dai { get; set; }
        public double InnerOutsideConeDiameter_Dfi { get; set; }
        public double OuterInsideConeDiameter_OIcD { get; set; }
        /// <summary>
        /// The outer cone diameters.
        /// </summary>
        public double OuterOutsideConeDiameter_de { get; set; }
        public double OuterOutsideConeDiameter_Dae { get; set; }
        public double OuterOutsideConeDiameter_Dfe { get; set; }
        /// <summary>
        /// Смещение вершины конуса относительно угла цилиндрической шестерни
        /// </summary>
        public double CrownOffset_cO { get; set; }
        /// <summary>
        /// Длина конуса ообда конусной шестерни
        /// </summary>
        public double CrownWidth_b { get; set; }
        /// <summary>
        /// Флаг для того, чтобы указать направление конуса (в сторону или в противоположную сторону)
        /// </summary>
        public bool IsGearCrownReversed { get; set; }
        /// <summary>
        /// Смещение координат X шестерни вершины конуса
        /// </summary>
        public double ConeTopOriginXValue { get; set; }
        /// <summary>
        /// A flag for the hypoid bevel variant.
        /// </summary>
        public bool IsBevelGearHypoid { get; set; }
        /// <summary>
        /// When set, GrooveDepth and GrooveDiameter describe the groove.
        /// </summary>
        public bool HasGroove { get; set; }
        /// <summary>
        /// Глубина канавки
        /// </summary>
        public double GrooveDepth { get; set; }
        /// <summary>
        /// Диаметр канавки, у которого диаметр меньше, чем у внешней поверхности обода с левой стороны его корпуса
        /// </summary>
        public double GrooveDiameter { get; set; }
        #endregion
        #region Rim parameters for worm gear
        /// <summary>
        /// The worm wheel values below are read for worm gears.
        /// </summary>
        public double WormWheelThroatFormRadius { get; set; }
        /// <summary>
        /// Диаметр выступающей поверхности обода червячной шестерни
        /// </summary>
        public double WormWheelTipDiameter { get; set; }
        /// <summary>
        /// Диаметры обкатки колеса 
        /// </summary>
        public double WormWheelPitchDiameter { get; set; }
        /// <summary>
        /// Диаметр впадин обода червячной шестерни
        /// </summary>
        public double WormWheelFootDiameter { get; set; }
        /// <summary>
        /// Диаметры обкатки червяка
        /// </summary>
        public double WormPitchDiameter { get; set; }
        /// <summary>
        /// Диаметр впадин обода червяка
        /// </summary>
        public double WormFootDiameter { get; set; }
        /// <summary>
        /// When set, the globoid values below apply.
        /// </summary>
        public bool IsWormGearGloboid { get; set; }
        /// <summary>
        /// The globoid worm throat radius.
        /// </summary>
        public double GloboidWormThroatFormRadius { get; set; }
        /// <summary>
        /// The globoid worm tip diameter.
        /// </summary>
        public double GloboidWormTipDiameter { get; set; }
        /// <summary>
        /// Диаметр обкатки глобоидного червяка
        /// </summary>
        public double GloboidWormPitchDiameter { get; set; }
        /// <summary>
        /// The globoid worm root diameter.
        /// </summary>
        public double GloboidWormFootDiameter { get; set; }
        /// <summary>
        /// The globoid worm width.
        /// </summary>
        public double GloboidWormWidth { get; set; }
        /// <summary>
        /// The globoid worm maximum root diameter.
        /// </summary>
        public double GloboidWormMaxRootDiameter { get; set; }
        #endregion
        #region Parameters from Disks and Rims which is connected to current Rim
        /// <summary>
        /// Конструкторская линия, которая отображает внутреннюю боковую поверхность обода для его регистрации
        /// </summary>
        public ConstructionLine ConnectionInnerConstructionLine { get; set; }
        /// <summary>
        /// Конструкторская линия, которая отображает левую боковую поверхность обода для его регистрации
        /// </summary>
        public ConstructionLine ConnectionLeftConstructionLine { get; set; }
        /// <summary>
        /// Конструкторская линия, которая отображает правую боковую поверхность обода для его регистрации
        /// </summary>
        public ConstructionLine ConnectionRightConstructionLine { get; set; }
        /// <summary>
        /// Коллекция ссылки реализации связи обода с заготовкой
        /// </summary>
        public List<int> ConnectedHubs { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода с внутренним ободенем
        /// </summary>
        public List<int> ConnectedInnerRims { get; set; }
        /// <summary>
        /// Коллекция ссылки реализации связи обода с диском
        /// </summary>
        public List<int> ConnectedDisks { get; set; }
        /// <summary>
        /// Коллекция ссылки реализации связи обода со спицей
        /// </summary>
        public List<int> ConnectedSpokes { get; set; }
        /// <summary>
        /// Has no initializer and is null until assigned. Entries are expected to match
        /// ConnectedHubs by index.
        /// </summary>
        public List<bool> IsBooleanConnectionWithHubCreated { get; set; }
        /// <summary>
        /// Массив массивов для соответствия контактов между ободами, заготовками для выполнения булевой операции с регистрацией номера операции между ними
        /// </summary>
        public List<int> ConnectedHubIds { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода между ободом и внутренним ободом для выполнения булевой операции с регистрацией номера операции
        /// </summary>
        public List<int> ConnectedInnerRimIds { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода между ободом и дисками для выполнения булевой операции с регистрацией номера операции
        /// </summary>
        public List<int> ConnectedDiskIds { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода между ободом и спицами для выполнения булевой операции с регистрацией номера операции
        /// </summary>
        public List<int> ConnectedSpokesIds { get; set; }
        #endregion
        #region Specific рroperties of the Rim being referenced by connections
        /// <summary>
        /// Центральная точка обода, помогающая установить модель зубчатого колеса в центре отверстия
        /// </summary>
        public Point3D ReferenceCenterPoint { get; set; }
        /// <summary>
        /// Данные фрагмента колеса для выполнения операции Boolean Add для ссылки на продолжение работы компоновки модели корпуса колеса
        /// компонента Gear_on_Hub / Wheel_on_Disk / Wheel_on_Spokes
        /// </summary>
        public Fragment3D ConnectedGearFragment { get; set; }
        /// <summary>
        /// Флаг для регистрации ищется ли нужный фрагмент данного колеса
        /// </summary>
        public bool IsConnectedGearFragmentAdded { get; set; }
        /// <summary>
        /// A flag set when the rim is attached to an inner-side entity.
        /// </summary>
        public bool HasConnectedToInnerSideEntity { get; set; }
        #endregion
        #region Rim connection with inner rim
        /// <summary>
        /// Фаска на конце обода защищающая его от внутреннего обода
        /// </summary>
        public WheelFacetEdge ConnectionEdge { get; set; } = new WheelFacetEdge();
        #endregion

        #region Rim connection with bevel gear
        /// <summary>
        /// Представление регистрации ошибок обода зубчатого колеса
        /// </summary>
        public List<RimError> ErrorRegister
        {
            // Initialized to an empty list, so it is never null unless it is set to null
            // explicitly.
            get;
            set;
        } = new List<RimError>();
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool AreBooleanConnectionsWithHubCreated { get; set; } = true;
        /// <summary>
        /// The default point until it is set.
        /// </summary>
        public Point2D MiddlePoint { get; set; } = new Point2D();
        /// <summary>
        /// Индекс главной подкомпоновой модели, как часть подчиненных подкомпоновых компонентов в параметрической сборке главного решения колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
        #endregion

    }
    /// <summary>
    /// Holds the data for one inner rim: size, origin, links and the end chamfer value. Instances
    /// can be sorted along X.
    /// </summary>
    internal class InnerRimModelData : IComparable<InnerRimModelData>
    {
        /// <summary>
        /// The inner rim number that other parts refer to.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Длина внутреннего обода
        /// </summary>
        public double InnerRimLength_rL { get; set; }
        /// <summary>
        /// Внутренний диаметр внутреннего обода
        /// </summary>
        public double InnerRimInnerDiameter_rID { get; set; }
        /// <summary>
        /// Внешний диаметр внутреннего обода
        /// </summary>
        public double InnerRimOuterDiameter_rOD { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы (длины регистрации обода) внутреннего обода
        /// </summary>
        public double InnerRimOriginXValue { get; set; }
        /// <summary>
        /// Флаг для указания того, что внутренний обод был развернут
        /// </summary>
        public bool IsInnerRimReversed { get; set; }

        #region Parameters from Disks, Spokes, Hubs and Rims which is connected to current InnerRim
        /// <summary>
        /// Конструкторская линия, которая отображает внутреннюю боковую поверхность обода для его регистрации
        /// </summary>
        public ConstructionLine ConnectionInnerConstructionLine { get; set; }
        /// <summary>
        /// Коллекция ссылки реализации связи обода с заготовкой
        /// </summary>
        public List<int> ConnectedHubs { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений внутреннего обода с ободом
        /// </summary>
        public List<int> ConnectedRims { get; set; }
        /// <summary>
        /// Коллекция ссылки реализации связи обода с диском
        /// </summary>
        public List<int> ConnectedDisks { get; set; }
        /// <summary>
        /// Коллекция ссылки реализации связи обода со спицей
        /// </summary>
        public List<int> ConnectedSpokes { get; set; }
        /// <summary>
        /// Массив массивов для соответствия контактов между ободами, заготовками для выполнения булевой операции с регистрацией номера операции между ними
        /// </summary>
        public List<int> ConnectedHubIds { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода между ободом и внутренним ободом для выполнения булевой операции с регистрацией номера операции
        /// </summary>
        public List<int> ConnectedRimIds { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода между ободом и дисками для выполнения булевой операции с регистрацией номера операции
        /// </summary>
        public List<int> ConnectedDiskIds { get; set; }
        /// <summary>
        /// Ссылочная коллекция массива соединений обода между ободом и спицами для выполнения булевой операции с регистрацией номера операции
        /// </summary>
        public List<int> ConnectedSpokesIds { get; set; }
        #endregion
        /// <summary>
        /// Фаска на конце внутреннего обода защищающая его от обода
        /// </summary>
        public double FacetValue { get; set; }

        /// <param name="other"> Другой параметр для сравнения </param>
        public int CompareTo(InnerRimModelData other)
        {
            // Orders inner rims by the raw origin. IsInnerRimReversed is not taken into account
            // here.
            return InnerRimOriginXValue.CompareTo(other.InnerRimOriginXValue);
        }

        /// <summary>
        /// Индекс главного подчиненного подкомпонентного компонента в параметрической сборке главного решения модели колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
        /// <summary>
        /// Defaults to a rounded chamfer.
        /// </summary>
        public FacetEdgeType FacetEdgeType { get; set; } = FacetEdgeType.Rounded;
    }
    /// <summary>
    /// Holds the data for one disk: size, slope and angular range, how it snaps to the hub and rim,
    /// and its construction lines. Instances can be sorted along X.
    /// </summary>
    internal class DiskModelData : IComparable<DiskModelData>
    {
        /// <summary>
        /// The disk number that other parts refer to.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Ширина диска
        /// </summary>
        public double DiskWidth_dW { get; set; }
        /// <summary>
        /// Внутренний диаметр диска
        /// </summary>
        public double DiskInnerDiameter_dID { get; set; }
        /// <summary>
        /// Внешний диаметр диска
        /// </summary>
        public double DiskOuterDiameter_dOD { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы (т.е. по ширине) для начала диска при делении с и без левого или правого смещения
        /// </summary>
        public double DiskOriginXValue { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы начала регионов диска для вычисления локанльного направления призмы
        /// относительно локального начала
        /// </summary>
        public double DiskInnerLocalOffsetXValue { get; set; }
        /// <summary>
        /// Смещение по оси абсциссы конца регионов диска для вычисления локанльного направления призмы
        /// относительно локального начала
        /// </summary>
        public double DiskOuterLocalOffsetXValue { get; set; }
        /// <summary>
        /// Радиус закругления дисковой стены
        /// </summary>
        public double ConnectionRadius_cR { get; set; }
        /// <summary>
        /// Угол начала объемной модели диска
        /// </summary>
        public double DiskStartAngle_dSA { get; set; }
        /// <summary>
        /// Угол наклонного диска
        /// </summary>
        public double DiskSlopeAngle_dSA { get; set; } = 90;
        /// <summary>
        /// Флаг для фиктивной геометрии диска
        /// </summary>
        public bool DrawDiskGraphics { get; set; } = true;
        /// <summary>
        /// Угол конца объемной модели диска
        /// </summary>
        public double DiskEndAngle_dEA { get; set; } = 360;
        /// <summary>
        /// Количество дисков для шаблона диска
        /// </summary>
        public int NumberOfParts_nP { get; set; } = 1;
        /// <summary>
        /// Режим распространения на заготовку в зависимости от вводного диаметра
        /// </summary>
        public bool SnapToNearestHub { get; set; }
        /// <summary>
        /// Режим распространения на обод в зависимости от вводного диаметра
        /// </summary>
        public bool SnapToNearestRim { get; set; }
        /// <summary>
        /// The hub number for the disk connection. ConnectedHubId below is a separate value.
        /// </summary>
        public int NumOfConnectedHub { get; set; }
        /// <summary>
        /// Номер обода, с которым соединен диск
        /// </summary>
        public int NumOfConnectedRim { get; set; }
        /// <summary>
        /// Номер заготовки, с которой соединен диск
        /// </summary>
        public int ConnectedHubId { get; set; }
        /// <summary>
        /// Номер обода, с которым соединен диск
        /// </summary>
        public int ConnectedRimId { get; set; }
        /// <summary>
        /// Внутренняя линия диска призмы, пересекающая левую поверхность диска
        /// </summary>
        public ConstructionLine ConnectionLeftConstructionLine { get; set; }
        /// <summary>
        /// Внешняя линия диска призмы, пересекающая правую поверхность диска
        /// </summary>
        public ConstructionLine ConnectionRightConstructionLine { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска с заготовкой
        /// </summary>
        public List<StepAddress> ConnectedHubs { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска с ободом
        /// </summary>
        public List<int> ConnectedRims { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска с внутренним ободом
        /// </summary>
        public List<int> ConnectedInnerRims { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска с спицами
        /// </summary>
        public List<int> ConnectedSpokes { get; set; }
        /// <summary>
        /// Ссылочный массив соединения призмы диска с ребрами и приросшими гранями диска
        /// </summary>
        public List<int> ConnectedLeftDiskRibs { get; set; }
        /// <summary>
        /// Ссылочный массив соединения призмы диска с ребрами и приросшими гранями диска
        /// </summary>
        public List<int> ConnectedRightDiskRibs { get; set; }
        /// <summary>
        /// Ссылочный массив соединения призмы диска с гранями и приросшей организацией в разреженной области модели диска колеса
        /// </summary>
        public List<int> ConnectedSlots { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска, заготовки и обода для выполнения операции
        /// </summary>
        public List<int> ConnectedHubIds { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска, заготовки и обода для выполнения операции
        /// </summary>
        public List<int> ConnectedRimIds { get; set; }
        /// <summary>
        /// Ссылочный массив соединения диска, заготовки и обода для выполнения операции
        /// </summary>
        public List<int> ConnectedInnerRimIds { get; set; }
        /// <summary>
        /// Spoke ids for the disk connections. This list is null until assigned.
        /// </summary>
        public List<int> ConnectedSpokesIds { get; set; }
        /// <summary>
        /// Ссылочный массив соединения призмы диска с ребрами и приросшими гранями диска
        /// </summary>
        public List<int> ConnectedLeftDiskRibsIds { get; set; }
        /// <summary>
        /// Ссылочный массив соединения призмы диска с ребрами и приросшими гранями диска
        /// </summary>
        public List<int> ConnectedRightDiskRibsIds { get; set; }
        /// <summary>
        /// Ссылочный массив соединения призмы диска с гранями и приросшей организацией в разреженной области модели диска колеса
        /// </summary>
        public List<int> ConnectedSlotsIds { get; set; }
        /// <summary>
        /// Both middle-snap flags default to true.
        /// </summary>
        public bool SnapToHubMiddle { get; set; } = true;
        public bool SnapToRimMiddle { get; set; } = true;
        /// <summary>
        /// When set, DiskOriginXValue holds the far end. Use GetDiskXOriginValue and
        /// SetDiskXOriginValue for the left end.
        /// </summary>
        public bool IsDiskReversed { get; set; }
        /// <summary>
        /// Действительный внутренний диаметр диска
        /// </summary>
        public double ActualDiskInnerDiameter { get; set; }

        #region Disk Rib properties
        /// <summary>
        /// Флаг для назначения того, что ребра разрешены на левой стороне диска
        /// </summary>
        public bool AreLeftRibsEnabled { get; set; }
        /// <summary>
        /// Флаг для назначения, что ребра разрешены на правой стороне диска
        /// </summary>
        public bool AreRightRibsEnabled { get; set; }
        #endregion

        #region Disk connection with rim
        /// <summary>
        /// Тип соединения диска с заготовкой (к ближайшему диаметру или со смещением при вводе диаметра)
        /// </summary>
        public TypeOfDiskConnectionToEntity TypeOfDiskConnectionToHub { get; set; } = TypeOfDiskConnectionToEntity.ToNearest;
        /// <summary>
        /// Тип соединения диска с ободом (к ближайшему диаметру или со смещением при вводе диаметра)
        /// </summary>
        public TypeOfDiskConnectionToEntity TypeOfDiskConnectionToRim { get; set; } = TypeOfDiskConnectionToEntity.ToNearest;
        #endregion

        #region Disk connection with disk and rim
        /// <summary>
        /// Кромка на конце диска, которая защищает его от заготовки и/или обода
        /// </summary>
        public WheelFacetEdge ConnectionEdge { get; set; } = new WheelFacetEdge();
        /// <summary>
        /// Индекс главного подчиненного подкомпонентного компонента в параметрической сборке главного решения модели колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;

        #endregion
        /// <summary>
        /// Has no initializer and is null until assigned. AreBooleanConnectionsCreated defaults to
        /// true on its own.
        /// </summary>
        public List<bool> IsBooleanConnectionCreated { get; set; }
        public bool AreBooleanConnectionsCreated { get; set; } = true;
        /// <summary>
        /// Регистрация ошибок при формировании диска
        /// </summary>
        public List<DiskError> ErrorRegister { get; set; } = new List<DiskError>();
        /// <summary>
        /// Сравнивает шаблон диска относительно смещения по оси X
        /// </summary>
        public int CompareTo(DiskModelData other)
        {
            // Orders disks by the raw DiskOriginXValue. A reversed disk is sorted by its stored
            // far end, not by the value GetDiskXOriginValue returns.
            return DiskOriginXValue.CompareTo(other.DiskOriginXValue);
        }
        /// <summary>
        /// Пересчитать матрицу линий конструированного обработанного чертежа
        /// </summary>
        public void RecalculateConstructionLines()
        {
            // A reversed disk uses the supplementary angle, so a 60° slope gives sumOfAngles 120
            // and the disk leans the other way along X. Both construction lines use this same
            // angle, so they stay parallel.
            var sumOfAngles = !IsDiskReversed ? DiskSlopeAngle_dSA : 180 - DiskSlopeAngle_dSA;
            // The lines are rebuilt only for slopes strictly between 0 and 180. For 0, 180 or
            // anything outside that range, the previous lines are kept, and they stay null if they
            // were never set.
            if (DiskSlopeAngle_dSA > 0
                && DiskSlopeAngle_dSA < 180)
            {
                // The left line starts at the disk origin, at the inner radius (inner diameter /
                // 2). Any change to DiskOriginXValue or DiskInnerDiameter_dID needs this method to
                // run again.
                ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(DiskOriginXValue, DiskInnerDiameter_dID / 2), sumOfAngles);
                // The right line is shifted along X by width / cos(90 - angle), which equals width
                // / sin(angle). For example, width 10 at 90° gives an offset of 10, and at 60° or
                // 120° it gives 10 / 0.866 ≈ 11.55. The shift is measured on the horizontal at the
                // inner radius, so a steeper lean gives a larger X gap between the two faces.
                ConnectionRightConstructionLine = new ConstructionLine(new Point2D(DiskOriginXValue + DiskWidth_dW / Math.Cos(Utilities.ToRadians(90 - sumOfAngles)), DiskInnerDiameter_dID / 2), sumOfAngles);
            }
        }
        /// <summary>
        /// Возвращает смещение OriginValue по оси X в то время, когда объект был повернут или нет
        /// </summary>
        public double GetDiskXOriginValue()
        {
            // When the disk is reversed, DiskOriginXValue holds the far end, so the width is
            // subtracted. For example, origin 50 with width 10 gives 40.
            if (IsDiskReversed)
                return DiskOriginXValue - DiskWidth_dW;

            return DiskOriginXValue;
        }
        /// <summary>
        /// Сеттер для OriginValue по оси X, когда объект был повернут или нет
        /// </summary>
        public void SetDiskXOriginValue(double xOriginValue)
        {
            // This is the inverse of GetDiskXOriginValue. For a reversed disk, passing 40 with
            // width 10 stores 50, and the getter then returns 40 again. DiskWidth_dW must be set
            // before this call, or the stored origin will not match later reads.
            if (IsDiskReversed)
                DiskOriginXValue = xOriginValue + DiskWidth_dW;
            else
                DiskOriginXValue = xOriginValue;
        }
    }
    /// <summary>
    /// Holds the data for one row of spokes: shape, angles, rim rib sizes and the two connection
    /// lines. Instances can be sorted along X.
    /// </summary>
    internal class SpokeModelData : IComparable<SpokeModelData>
    {
        /// <summary>
        /// The spoke row number.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Тип спицы
        /// </summary>
        public TypeOfSpokes TypeOfSpokes { get; set; }
        /// <summary>
        /// Положение контакта спицы с диском
        /// </summary>
        public SpokeContactWithDiscSide SpokeContactWithDiscSide { get; set; }
        /// <summary>
        /// Управление состоянием соединения спицы с втулкой
        /// </summary>
        public bool IsConnectedToHub { get; set; } = true;
        /// <summary>
        /// Управление состоянием соединения спицы с обод
        /// </summary>
        public bool IsConnectedToRim { get; set; } = true;
        /// <summary>
        /// Количество спиц на одном круге
        /// </summary>
        public int NumberOfSpokesInOneRow { get; set; }
        /// <summary>
        /// Высота спицы
        /// </summary>
        public double SpokeHeight_sH { get; set; }
        /// <summary>
        /// Зеркально отображает элемент массива
        /// </summary>
        public bool IsSpokeReversed { get; set; }

        #region Spokes parameters
        /// <summary>
        /// Толщина спицы обода
        /// </summary>
        public double SpokeThickness_sTh { get; set; }
        /// <summary>
        /// Внутренний и внешний размер спицы ступицы
        /// </summary>
        public double SpokeInnerLength_sIL { get; set; }
        /// <summary>
        /// The outer length. RecalculateConstructionLines uses it together with the inner length
        /// and the height.
        /// </summary>
        public double SpokeOuterLength_sOL { get; set; }
        /// <summary>
        /// Угол наклона спицы к оси X
        /// </summary>
        public double SpokeSlopeAngle_sSA { get; set; }
        /// <summary>
        /// Отрицательный или тапированный шаблон спиц (угол, образованный между каждой спицей)
        /// </summary>
        public double SpokePatternTaperAngle_sPTA { get; set; }
        /// <summary>
        /// Наклон спицы вокруг оси Z
        /// </summary>
        public double SpokeTiltAngle_sTA { get; set; }
        /// <summary>
        /// Угол поворота спицы 
        /// </summary>
        public double SpokeRotationAngle_sRA { get; set; }
        #endregion

        #region Specific rim spokes parameters
        /// <summary>
        /// Внешний диаметр компонента спицы
        /// </summary>
        public double OuterDiameter { get; set; }
        /// <summary>
        /// Внутренний диаметр компонента спицы
        /// </summary>
        public double InnerDiameter { get; set; }
        /// <summary>
        /// Внутренняя длина и ширина эллипса спицы
        /// </summary>
        public double SpokeEllipseInnerWidth_sEIW { get; set; }
        /// <summary>
        /// The inner ellipse length, paired with the inner width above.
        /// </summary>
        public double SpokeEllipseInnerLenght_sEIL { get; set; }
        /// <summary>
        /// Внешняя длина и ширина эллипса спицы
        /// </summary>
        public double SpokeEllipseOuterWidth_sEOW { get; set; }
        /// <summary>
        /// The outer ellipse length, paired with the outer width above.
        /// </summary>
        public double SpokeEllipseOuterLenght_sEOL { get; set; }
        /// <summary>
        /// Длина и ширина ребра обода
        /// </summary>
        public double RimRiffLength_rRL { get; set; }
        /// <summary>
        /// The rib width. A quarter of it sets the outer X offset of both connection lines.
        /// </summary>
        public double RimRiffWidth_rRW { get; set; }
        /// <summary>
        /// Внешния и внутренния обода округления спицы
        /// </summary>
        public double OuterRimRounding_orR { get; set; }
        /// <summary>
        /// The inner rim rounding radius.
        /// </summary>
        public double InnerRimRounding_irR { get; set; }
        /// <summary>
        /// The outer hub rounding radius.
        /// </summary>
        public double OuterHubRounding_ohR { get; set; }
        /// <summary>
        /// Соотношение внешнего окружности и окружности спицы
        /// </summary>
        public double OuterDiameterOffset { get; set; }
        /// <summary>
        /// An extra outer offset for the rim rib.
        /// </summary>
        public double AdditionalRiffOuterOffset { get; set; }
        /// <summary>
        /// Назначение способа применения круглых или квадратных радиусов для эллиптической спицы
        /// </summary>
        public EllipseSpokeInnerRadiusType EllipseSpokeInnerRadiusType { get; set; }
        #endregion
        /// <summary>
        /// The X origin used for sorting and for both construction lines.
        /// </summary>
        public double SpokeOriginXValue { get; set; }
        /// <summary>
        /// The height at which the rib-type construction lines start.
        /// </summary>
        public double SpokeOriginZValue { get; set; }
        /// <summary>
        /// The hub number and rim number for the spoke connection.
        /// </summary>
        public int NumOfConnectedHub { get; set; }
        public int NumOfConnectedRim { get; set; }
        /// <summary>
        /// Левая и правая линии конструктора
        /// </summary>
        public ConstructionLine ConnectionLeftConstructionLine { get; set; }
        /// <summary>
        /// The mirror of the left line, rebuilt in RecalculateConstructionLines.
        /// </summary>
        public ConstructionLine ConnectionRightConstructionLine { get; set; }
        /// <summary>
        /// Коллекция связей с заготовкой, ободом и диском
        /// </summary>
        public List<int> ConnectedHubs { get; set; }
        /// <summary>
        /// These link lists are null until assigned. NumOfConnectedDisc starts empty.
        /// </summary>
        public List<int> ConnectedRims { get; set; }
        public List<int> ConnectedInnerRims { get; set; }
        /// <summary>
        /// Disc links for the spoke, null until assigned.
        /// </summary>
        public List<int> ConnectedDiscs { get; set; }
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        public List<int> NumOfConnectedDisc { get; set; } = new List<int>();
        /// <summary>
        /// Checked in RecalculateConstructionLines, but both of its branches produce the same
        /// lines.
        /// </summary>
        public GeometryPositionType GeometryPositionType { get; set; }
        /// <summary>
        /// Кромка на внешних гранях призмы компонента спицы
        /// </summary>
        public WheelFacetEdge ConnectionEdge { get; set; } = new WheelFacetEdge();
        /// <summary>
        /// Индекс главного подчиненного подкомпонентного компонента в параметрической сборке главного решения модели колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
        /// <summary>
        /// Spokes have no reversed offset here, so the stored origin is returned as it is, even
        /// when IsSpokeReversed is set.
        /// </summary>
        public double GetSpokeXOriginValue()
        {
            return SpokeOriginXValue;
        }

        /// <summary>
        /// Orders spokes by SpokeOriginXValue. This is also the value GetSpokeXOriginValue returns,
        /// so sorting and effective position agree.
        /// </summary>
        public int CompareTo(SpokeModelData other)
        {
            return SpokeOriginXValue.CompareTo(other.SpokeOriginXValue);
        }

        /// <summary>
        /// Rebuilds both connection lines from the current sizes. Call it after any origin, length
        /// or diameter change, because the lines are not updated automatically.
        /// </summary>
        public void RecalculateConstructionLines()
        {
            // Rib-type spokes get lines defined by a point and an angle. All other spoke types get
            // lines defined by two points.
            if (TypeOfSpokes == TypeOfSpokes.Planar)
            {
                // Both branches build the same lines, so GeometryPositionType has no effect on the
                // result here.
                if (GeometryPositionType == GeometryPositionType.Original)
                {
                    // The left line is vertical (90°) and passes through the spoke origin at
                    // height SpokeOriginZValue.
                    ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(SpokeOriginXValue, SpokeOriginZValue), 90);
                    // The right line starts one inner length along X. Its angle is 180 -
                    // atan2(height, inner - outer) in degrees. For example, height 20, inner 40
                    // and outer 60 give atan2(20, -20) = 135°, so the angle is 45°. Equal inner
                    // and outer lengths give atan2(h, 0) = 90°, which is vertical.
                    ConnectionRightConstructionLine = new ConstructionLine(new Point2D(SpokeOriginXValue + SpokeInnerLength_sIL, SpokeOriginZValue), 180 - Utilities.ToDegrees(Math.Atan2(SpokeHeight_sH, -SpokeOuterLength_sOL + SpokeInnerLength_sIL)));
                }
                else
                {
                    ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(SpokeOriginXValue, SpokeOriginZValue), 90);
                    ConnectionRightConstructionLine = new ConstructionLine(new Point2D(SpokeOriginXValue + SpokeInnerLength_sIL, SpokeOriginZValue), 180 - Utilities.ToDegrees(Math.Atan2(SpokeHeight_sH, -SpokeOuterLength_sOL + SpokeInnerLength_sIL)));
                }
            }
            else
            {
                // The left line runs from the outer radius to the inner radius. It is offset to
                // the left by a quarter of RimRiffWidth_rRW at the outer end and by a quarter of
                // SpokeEllipseInnerWidth_sEIW at the inner end. For example, a rib width of 8 puts
                // the outer point at origin - 2.
                ConnectionLeftConstructionLine = new ConstructionLine(new Point2D(SpokeOriginXValue - RimRiffWidth_rRW / 4, OuterDiameter / 2), new Point2D(SpokeOriginXValue - SpokeEllipseInnerWidth_sEIW / 4, InnerDiameter / 2));
                // The right line mirrors the left line about SpokeOriginXValue. This keeps the
                // profile symmetric around the spoke origin.
                ConnectionRightConstructionLine = new ConstructionLine(new Point2D(SpokeOriginXValue + RimRiffWidth_rRW / 4, OuterDiameter / 2), new Point2D(SpokeOriginXValue + SpokeEllipseInnerWidth_sEIW / 4, InnerDiameter / 2));
            }
        }
    }
    /// <summary>
    /// Holds the data for a set of slots cut into a disk. The slots are placed on a circle with a
    /// start angle, count and chamfer.
    /// </summary>
    internal class SlotModelData
    {
        /// <summary>
        /// The slot set number.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Тип прорези (округлая, прямоугольная или сетчатая)
        /// </summary>
        public TypeOfSlots TypeOfSlots { get; set; }
        /// <summary>
        /// Положение слоя вокруг оси Y
        /// </summary>
        public SlotPosition Position { get; set; }
        /// <summary>
        /// Глубина слота
        /// </summary>
        public double SlotDepth { get; set; } = 10;
        /// <summary>
        /// Количество слотов
        /// </summary>
        public int NumberOfSlots { get; set; }
        /// <summary>
        /// Диаметр конкретных прорезей
        /// </summary>
        public double SlotDiameter_sD { get; set; }
        /// <summary>
        /// Диаметр окружности, на которой находятся прорези
        /// </summary>
        public double SlotBasicDiameter_sBD { get; set; }
        /// <summary>
        /// Внутренний диаметр разреза (пролет внутреннего пола)
        /// </summary>
        public double SlotInnerDiameter_sID { get; set; }
        /// <summary>
        /// Наружный диаметр разреза (наружный пролет пола)
        /// </summary>
        public double SlotOuterDiameter_sOD { get; set; }
        /// <summary>
        /// Угол наклона зазора на внутреннем диаметре
        /// </summary>
        public double SlotGapAtInnerDiameter_scID { get; set; }
        /// <summary>
        /// The gap at the outer diameter, paired with the value at the inner diameter above.
        /// </summary>
        public double SlotGapAtOuterDiameter_scOD { get; set; }
        /// <summary>
        /// Внутреннее пространство (ширина в направлении круга) внутреннего диаметра
        /// </summary>
        public double SlotInnerWidth_sIW { get; set; }
        /// <summary>
        /// Внешний проем (ширина в направлении круга) внутреннего диаметра
        /// </summary>
        public double SlotOuterWidth_sOW { get; set; }
        /// <summary>
        /// Угловое смещение начального прорезей
        /// </summary>
        public double SlotStartAngle { get; set; }
        /// <summary>
        /// Кромка на внешних гранях призмы компонента прорезей
        /// </summary>
        public WheelFacetEdge ConnectionEdge { get; set; } = new WheelFacetEdge();
        /// <summary>
        /// Defaults to a rounded chamfer.
        /// </summary>
        public FacetEdgeType FacetEdgeType { get; set; } = FacetEdgeType.Rounded;
        /// <summary>
        /// The chamfer value, rounding and facet sizes for the slot edges.
        /// </summary>
        public double FacetValue { get; set; }
        public double Rounding { get; set; }
        public double Facet { get; set; }
        /// <summary>
        /// The geometry offset defaults to 1.
        /// </summary>
        public double SlotGeometryOffset { get; set; } = 1;
        /// <summary>
        /// A flag set when the slot set is reversed.
        /// </summary>
        public bool IsSlotReversed { get; set; }
        /// <summary>
        /// Индекс главного подчиненного подкомпонентного компонента в параметрической сборке главного решения модели колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
        /// <summary>
        /// Both side offsets default to 1.
        /// </summary>
        public double SlotLeftOffset { get; set; } = 1;
        public double SlotRightOffset { get; set; } = 1;
        #region Relations
        /// <summary>
        /// Коллекция соединений прорезних призм с дисками
        /// </summary>
        public List<int> ConnectedDiskIds { get; set; }
        /// <summary>
        /// Коллекция соединения призмических сеток с дисками
        /// </summary>
        public List<int> NumOfConnectedDisc { get; set; } = new List<int>();
        #endregion
        /// <summary>
        /// Направление генерации клеток призмы слотов
        /// </summary>
        public TangentialSlotsDirection TangentialSlotsDirection { get; set; }
    }
    /// <summary>
    /// Holds the data for a set of ribs on one side of a disk. Ribs have no ordering or helper
    /// logic here.
    /// </summary>
    internal class DiskRibModelData
    {
        /// <summary>
        /// Расположение ребра диска относительно начала компонента оси X и стороны диска (левой или правой)
        /// </summary>
        public ConnectedToDiskSide ConnectedToDiskSide { get; set; }
        /// <summary>
        /// The rib set number.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Количество призм ребер на одном цилиндре
        /// </summary>
        public int NumberOfRibsInOneRow { get; set; }
        /// <summary>
        /// Высота ребра
        /// </summary>
        public double RibHeight_rH { get; set; }
        /// <summary>
        /// Толщина ребра
        /// </summary>
        public double RibThickness_rTh { get; set; }
        /// <summary>
        /// Размер ребра изнутри
        /// </summary>
        public double RibInnerLength_rIL { get; set; }
        /// <summary>
        /// Размер ребра снаружи
        /// </summary>
        public double RibOuterLength_rOL { get; set; }
        /// <summary>
        /// Эллиптический угол поворота ребра вокруг оси Z
        /// </summary>
        public double RibRotationAngle_rRA { get; set; }
        /// <summary>
        /// Наклон ребра вокруг оси X
        /// </summary>
        public double RibSlopeAngle_rSA { get; set; }
        /// <summary>
        /// Тип фаски ребра (O-образная горизонтальная фаска или фаска на 45 градусов)
        /// </summary>
        public FacetEdgeType RibFacetEdgeType_rFET { get; set; }
        /// <summary>
        /// Радиус фаски ребра на O-образной горловине фаски
        /// </summary>
        public double RibFacetRadius_rFR { get; set; }
        /// <summary>
        /// The taper angle of the rib pattern.
        /// </summary>
        public double RibPatternTaperAngle { get; set; }
        /// <summary>
        /// Смещение по оси X первой призмы диска
        /// </summary>
        public double RibOriginXValue { get; set; }
        /// <summary>
        /// Смещение по оси Z первой призмы диска
        /// </summary>
        public double RibOriginZValue { get; set; }
        /// <summary>
        /// Смещение вершины ребра диска глоабльной оси X
        /// </summary>
        public double RibOuterSideXOffsetValue { get; set; }
        /// <summary>
        /// Defaults to true. Ribs start connected to both the hub and the rim.
        /// </summary>
        public bool IsConnectedToHub { get; set; } = true;
        /// <summary>
        /// Управление состоянием, если поперечина идет из обода
        /// </summary>
        public bool IsConnectedToRim { get; set; } = true;
        /// <summary>
        /// Индекс главной подчиненного подкомпонента в параметрической сборке главного решения колеса
        /// </summary>
        public int IndexOfMasterHubSubAssembly { get; set; } = -1;
        /// <summary>
        /// Индекс главного диска ребра в параметрической сборке главного решения модели колеса
        /// </summary>
        public int IndexOfMasterDisk { get; set; } = -1;
    }
}
