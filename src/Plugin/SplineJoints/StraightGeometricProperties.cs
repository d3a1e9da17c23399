/*
 * Holds the parameters of a straight-sided spline joint and keeps them in step with tables of
 * standard sizes. UpdateStandardValues picks a dimension class by Standard. That class's
 * constructor finds the table row whose Id equals NominalSizeItemId and writes each size back into
 * this object, except where a parameter's UseValue flag keeps the entered value. UpdateDimensions
 * then copies the nominal sizes into the Tolerance set and recomputes the toleranced sizes.
 * GetPrototypeData packs those sizes with chamfer, tool and length data for geometry building.
 * DrawingReportData reads the same tolerances to produce shaft or hub values for drawings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Gears.Plugin.Spline;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.SplineJoints
{
    /// <summary> Параметры шлицевого соединения прямобочной формы</summary>
    public class StraightGeometricProperties : SplineGeometricProperties
    {
        #region Straight proto

        /// <summary>
        /// Each GetPrototypeData call replaces both geometry objects; they are built from the
        /// toleranced hub and shaft sizes and passed on in the prototype input.
        /// </summary>
        private StraightSplineGeometryObjects hubStrSpline;
        private StraightSplineGeometryObjects shaftStrSpline;

        #endregion
        #region Constructors

        /// <summary>
        /// Tells the base spline code that these properties describe the straight-sided kind, so
        /// shared code can branch on it.
        /// </summary>
        internal override SplineType Type => SplineType.Straight;

        #endregion

        #region Properties

        /// <summary>
        /// Группа рекомендуемых значений параметров
        /// </summary>
        public StrSplineStandard Standard
        {
            // Plain read of the backing field; the setter below is where the side effect lives.
            get { return _standard; }
            set
            {
                // Recommended tolerances are rebuilt only on a real change, so assigning the same
                // standard again does not disturb the tolerance lists.
                bool updateDefaultTolerances = _standard != value;
                _standard = value;
                // ToleranceData is initialised with the property, so it exists before the first
                // Standard assignment, including the one made in Assign.
                if (updateDefaultTolerances) ToleranceData.UpdateDefaultTolerances(this);
            }
        }

        /// <summary>
        /// Starts at the enum's zero value; the constructor applies default tolerances for that
        /// value.
        /// </summary>
        private StrSplineStandard _standard;

        /// <summary> Code of ГОСТ version</summary>
        public StrtSplineVersGOSTISO GostIsoVersion { get; set; }

        /// <summary> Code of ДИН 5464 version</summary>
        public StraightSplineStandardDIN5464 Din5464Version { get; set; }

        /// <summary> Code of ДИН 5471 версия</summary>
        public StrtSplineVersDIN5471_72 Din5471Or5472Version { get; set; }

        /// <summary> Code of ГОСТ 1139/ИСО 14 Series</summary>
        public SplineSerieGOST1139ISO14 Gost1139Iso14SplineSeries { get; set; }

        /// <summary> Method center</summary>
        public StraightSplineCentering Centering { get; set; }

        /// <summary> Number of teeth</summary>
        public DoubleDefaultVarParameter TeethNumber { get; set; } = new DoubleDefaultVarParameter(6);

        /// <summary> Major diameter of shaft</summary>
        public DoubleDefaultUnitParameter ShaftToothTipDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        /// <summary> Minor diameter of shaft</summary>
        public DoubleDefaultUnitParameter ShaftToothRootDiameter { get; set; } = new DoubleDefaultUnitParameter(23, StandardUnits.Length.Millimeter);

        /// <summary> Rang diameter of grove bottom</summary>
        public DoubleDefaultUnitParameter GrooveBottomDiameter { get; set; } = new DoubleDefaultUnitParameter(22.1, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Starts at zero; only the DIN 5471 and DIN 5472 dimension classes fill it from their
        /// table, while the other standards reset it to zero.
        /// </summary>
        public DoubleDefaultUnitParameter DistanceH { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Like DistanceH, this is filled from a table only for DIN 5471 and DIN 5472 and is forced
        /// to zero for the other standards.
        /// </summary>
        public DoubleDefaultUnitParameter WidthM { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Feeds the groove bottom width of both the shaft and hub geometry inputs. A nonzero value
        /// also decides whether GOST/ISO version 1 stays enabled in IsGostIsoVersion1Enabled.
        /// </summary>
        public DoubleDefaultUnitParameter ShaftBottomGrooveWidth { get; set; } = new DoubleDefaultUnitParameter(3.54, StandardUnits.Length.Millimeter);

        /// <summary> Tooth thickness of shaft</summary>
        public DoubleDefaultUnitParameter ShaftToothThickness { get; set; } = new DoubleDefaultUnitParameter(6, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Zero by default and for every standard except DIN 5471 and DIN 5472, which take it from
        /// the table column HeightN.
        /// </summary>
        public DoubleDefaultUnitParameter HeightN { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Groove bottom rounding; it is read from the table column GrooveBottomRounding for DIN
        /// 5471 and DIN 5472, and is zero otherwise.
        /// </summary>
        public DoubleDefaultUnitParameter RoundingR2 { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// The default 26 mm matches the shaft tip default. The dimension classes likewise fill the
        /// hub root from the table's outer diameter, the same value the shaft tip gets.
        /// </summary>
        public DoubleDefaultUnitParameter HubToothRootDiameter { get; set; } = new DoubleDefaultUnitParameter(26, StandardUnits.Length.Millimeter);

        /// <summary>
        /// The default 23 mm matches the shaft root default; the tables fill the hub tip from the
        /// inner diameter, so hub tip and shaft root start equal.
        /// </summary>
        public DoubleDefaultUnitParameter HubToothTipDiameter { get; set; } = new DoubleDefaultUnitParameter(23, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Filled from the table's tooth width, so the hub groove and the shaft tooth share one
        /// nominal width, 6 mm in both defaults.
        /// </summary>
        public DoubleDefaultUnitParameter HubToothGrooveWidth { get; set; } = new DoubleDefaultUnitParameter(6, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Decides whether a user-entered shaft bottom groove width may stand. OnBeforeRecalculate
        /// clears ShaftBottomGrooveWidth.UseValue when this is false, so the table value wins.
        /// </summary>
        internal bool CanGrooveWidthUseValue
        {
            get
            {
                // GOST 1139 and ISO 14 always allow the entered value; DIN 5464 allows it only in
                // Version1, and DIN 5471/5472 only in FormA. A Standard outside these five throws
                // ArgumentOutOfRangeException.
                switch (Standard)
                {
                    case StrSplineStandard.GOST1139:
                        return true;
                    case StrSplineStandard.ISODIN14:
                        return true;
                    case StrSplineStandard.DIN5464:
                        return Din5464Version == StraightSplineStandardDIN5464.Version1;
                    case StrSplineStandard.DIN5471:
                        return Din5471Or5472Version == StrtSplineVersDIN5471_72.FormA;
                    case StrSplineStandard.DIN5472:
                        return Din5471Or5472Version == StrtSplineVersDIN5471_72.FormA;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Same pattern as CanGrooveWidthUseValue, applied to GrooveBottomDiameter and used by
        /// OnBeforeRecalculate.
        /// </summary>
        internal bool CanGrooveBottomDiameterUseValue
        {
            get
            {
                switch (Standard)
                {
                    case StrSplineStandard.GOST1139:
                        // Both the enum's zero value and Version2 count as allowing the entered
                        // groove bottom diameter for GOST 1139.
                        return GostIsoVersion == 0 || GostIsoVersion == StrtSplineVersGOSTISO.Version2;
                    case StrSplineStandard.ISODIN14:
                        return GostIsoVersion == 0 || GostIsoVersion == StrtSplineVersGOSTISO.Version2;
                    case StrSplineStandard.DIN5464:
                        // For DIN 5464 the zero value or Version2 allows the entered value; here
                        // Version1 forces the table value, which is the reverse of the groove
                        // width rule above.
                        return Din5464Version == 0 || Din5464Version == StraightSplineStandardDIN5464.Version2;
                    case StrSplineStandard.DIN5471:
                        return Din5471Or5472Version == StrtSplineVersDIN5471_72.FormA;
                    case StrSplineStandard.DIN5472:
                        return Din5471Or5472Version == StrtSplineVersDIN5471_72.FormA;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Per-dimension nominals and tolerances. The Standard setter, the constructor and Assign
        /// refresh their recommended lists, and UpdateDimensions refreshes their nominals.
        /// </summary>
        public StraightGeometricProperties.Tolerance ToleranceData { get; set; } = new Tolerance();

        /// <summary>
        /// Holds the toleranced sizes built from ToleranceData and GeometryBuild.
        /// GetShaftTipDiameter, GetHubTipDiameter and GetPrototypeData read from here, so its
        /// values reflect the last UpdateDimensions call.
        /// </summary>
        public StraightTolerancedGeometryBuild Toleranced { get; set; } = new StraightTolerancedGeometryBuild();

        #endregion
        /// <summary>Конструктор</summary>
        public StraightGeometricProperties()
        {
            // The field initialisers have already run, so the Tolerance object exists; this fills
            // its recommended lists for the starting Standard.
            ToleranceData.UpdateDefaultTolerances(this);
        }

        /// <summary>Метод копирования параметров прямобочного соединения</summary>
        public override void Assign(SplineGeometricProperties other)
        {
            // The base part is copied even when other is a different spline kind; the
            // straight-specific part below is copied only when other is also straight.
            base.Assign(other);

            StraightGeometricProperties straightGeomProp = other as StraightGeometricProperties;
            if (straightGeomProp == null) return;

            // Setting Standard through the property may already rebuild the recommended tolerances
            // before the tolerance data itself is copied below.
            Standard = straightGeomProp.Standard;
            GostIsoVersion = straightGeomProp.GostIsoVersion;
            Din5464Version = straightGeomProp.Din5464Version;
            Din5471Or5472Version = straightGeomProp.Din5471Or5472Version;
            Gost1139Iso14SplineSeries = straightGeomProp.Gost1139Iso14SplineSeries;
            Centering = straightGeomProp.Centering;
            // Copies the six tolerance entries and the display output from the source object.
            ToleranceData.Assign(straightGeomProp.ToleranceData);
            // Runs after the copy so the recommended lists always match the standard that was just
            // copied, whatever the Standard setter did earlier.
            ToleranceData.UpdateDefaultTolerances(this);
        }

        /// <inheritdoc />
        public override DoubleUnitParameter GetShaftTipDiameter()
        {
            // Returns the toleranced shaft tip value, not the nominal ShaftToothTipDiameter; the
            // two differ once tolerances are applied.
            return Toleranced.ShaftTipDiam;
        }

        internal override void LoadIntermediate(SplineGeometry splineGeometry)
        {
            // Loading an intermediate state only refreshes the table-driven sizes for the current
            // standard, series and size row.
            UpdateStandardValues();
        }

        public override void SetUseValueFalse()
        {
            // Clears the user flag on eleven parameters so the table values replace them.
            // HubToothRootDiameter and HubToothTipDiameter keep their flags.
            ShaftToothTipDiameter.UseValue = false;
            TeethNumber.UseValue = false;
            GrooveBottomDiameter.UseValue = false;
            DistanceH.UseValue = false;
            WidthM.UseValue = false;
            ShaftToothRootDiameter.UseValue = false;
            ShaftToothThickness.UseValue = false;
            HubToothGrooveWidth.UseValue = false;
            ShaftBottomGrooveWidth.UseValue = false;
            HeightN.UseValue = false;
            RoundingR2.UseValue = false;
            // Must run after the flags are cleared, because the dimension classes keep any
            // parameter whose UseValue is still true.
            UpdateStandardValues();
        }

        internal bool IsGostIsoVersion1Enabled(SplineJointDialogHandler dialogHandler)
        {
            var sizeRow = dialogHandler.Input.GeometricProperties.Geometry.NominalSizeItemIndex;
            var series = Gost1139Iso14SplineSeries;

            // The result depends only on the shaft bottom groove width in millimetres. The default
            // 3.54 gives true, and a table row that gives 0 gives false, which makes
            // OnBeforeRecalculate switch to Version2.
            return !GeneralUtils.Utils.DoublesAreEqual( ((DoubleUnitParameter)ShaftBottomGrooveWidth).In_mm(), 0);
        }

        internal bool IsStraightGost1139Iso14HeavyEnabled(SplineJointDialogHandler dialogHandler)
        {
            // Reads the geometry held by the dialog's input rather than this instance, so the
            // answer reflects what the dialog currently shows.
            StraightGeometricProperties straight = dialogHandler.Input.GeometricProperties.Geometry as StraightGeometricProperties;
            if (straight == null) return false;
            // Heavy series is offered for every straight standard except ISO 14; a non-straight
            // geometry also gets false.
            if (straight.Standard == StrSplineStandard.ISODIN14) return false;
            return true;
        }

        internal override void OnBeforeRecalculate(SplineJointDialogHandler handler)
        {
            // Example: GostIsoVersion at its zero value and a groove width of 0 mm makes
            // IsGostIsoVersion1Enabled false, so the version becomes Version2 before the
            // recalculation runs.
            if (GostIsoVersion == 0 && IsGostIsoVersion1Enabled(handler) == false) GostIsoVersion = StrtSplineVersGOSTISO.Version2;
            // A Heavy series that is not allowed for the current standard falls back to Light, so
            // the dimension classes then read the Light table.
            if (Gost1139Iso14SplineSeries == SplineSerieGOST1139ISO14.Heavy && IsStraightGost1139Iso14HeavyEnabled(handler) == false) Gost1139Iso14SplineSeries = SplineSerieGOST1139ISO14.Light;
            // These two checks run after the version fix above, because the allowed values depend
            // on the versions just corrected.
            if (CanGrooveWidthUseValue == false) ShaftBottomGrooveWidth.UseValue = false;
            if (CanGrooveBottomDiameterUseValue == false) GrooveBottomDiameter.UseValue = false;
        }

        internal override InputParameter GetParameter(SplineGeometryParameters geometryParameter)
        {
            // Maps the generic geometry parameter id to the matching property. Ids not listed,
            // including any for DistanceH, WidthM, HeightN or RoundingR2, give null, so callers
            // must handle null.
            switch (geometryParameter)
            {
                case SplineGeometryParameters.StraightShaftToothTipDiameter:
                    return ShaftToothTipDiameter;
                case SplineGeometryParameters.StraightShaftToothRootDiameter:
                    return ShaftToothRootDiameter;
                case SplineGeometryParameters.StraightShaftTeethWidth:
                    return ShaftToothThickness;
                case SplineGeometryParameters.StraightHubToothRootDiameter:
                    return HubToothRootDiameter;
                case SplineGeometryParameters.StraightHubToothTipDiameter:
                    return HubToothTipDiameter;
                case SplineGeometryParameters.StraightHubGrooveWidth:
                    return HubToothGrooveWidth;
                case SplineGeometryParameters.StraightTeethNumber:
                    return TeethNumber;
                case SplineGeometryParameters.StraightRootDiameter:
                    return GrooveBottomDiameter;
                case SplineGeometryParameters.StraightWidth:
                    return ShaftBottomGrooveWidth;

                default: return null;
            }
        }

        #region Prototype

        /// <summary>
        /// Carries everything the geometry builder needs for one straight spline joint.
        /// GetPrototypeData fills it, and PrototypeData wraps it.
        /// </summary>
        internal class PrototypeInput
        {
            public PrototypeInput() { }

            public StraightSplineCalcInput StraightSplineCalc { get; set; } = new StraightSplineCalcInput();

            public StraightSplineGeometryObjects ShaftGeomObj { get; set; } = new StraightSplineGeometryObjects();

            public StraightSplineGeometryObjects HubGeomObj { get; set; } = new StraightSplineGeometryObjects();

            /// <summary>
            /// No initialiser, so it stays null unless GetPrototypeData sets it.
            /// </summary>
            public SplineGeometricProperties.ChamferRoundingOutput ChamferRounding { get; set; }

            /// <summary>
            /// Set from the tool diameter converted to millimetres.
            /// </summary>
            public double WheelCutter { get; set; }

            public ToolGeometry Tool { get; set; }

            public double TeethNumber { get; set; }

            public double ShaftSplineLength { get; set; }

            public double HubSplineLength { get; set; }

            /// <summary>
            /// Taken from the intermediate calculation's AdditionalAngle; UserRotationAngle below
            /// comes separately from the face selection, in degrees.
            /// </summary>
            public double InitialRotationAngle { get; set; }

            public double UserRotationAngle { get; set; }
        }

        internal override PrototypeData GetPrototypeData(SplineJoint splineJoint)
        {
            SplineJointInput splineJointInput = splineJoint.Input;
            ChamferInput chamferInput = splineJoint.Input.ChamferInput;
            // Refreshes table sizes first, so the chamfer output and the dimensions below are
            // derived from the current standard row.
            UpdateStandardValues();

            // ChamferRounding is stored on this object as well as passed in the prototype, and its
            // four values feed the calc input below.
            ChamferRounding = ChamfRoundOutput(ChamfUserInput(chamferInput));
            // ОБНОВЛЯЕМ ПАРАМЕТРЫ ШЛИЦЕВОГО СОЕДИНЕНИЯ
            UpdateDimensions();

            // Shaft profile: the outer diameter is the toleranced shaft tip, the inner diameter is
            // the shaft root, and the tooth width is the toleranced shaft thickness. TeethNumber
            // is converted implicitly to a number.
            var shaftInput = new StraighGeomObjectsInput()
            {
                TeethNumber = TeethNumber,
                GrooveBottomDiameter = GrooveBottomDiameter.In_mm(),
                Width_m = WidthM.In_mm(),
                BootomWidth_a = ShaftBottomGrooveWidth.In_mm(),
                GrooveRounding2 = RoundingR2.In_mm(),
                Distance_h = DistanceH.In_mm(),
                Height_n = HeightN.In_mm(),
                OuterShaftDiam = Toleranced.ShaftTipDiam.In_mm(),
                InnerShaftDiam = Toleranced.ShaftRootDiam.In_mm(),
                TeethWidth = Toleranced.ShaftToothThick.In_mm()
            };

            // The hub reuses the shaft's groove and DIN-specific values. Its outer diameter is the
            // toleranced hub root and its inner diameter is the hub tip, because on a hub the
            // tooth root lies on the larger circle.
            var hubInput = new StraighGeomObjectsInput()
            {
                TeethNumber = TeethNumber,
                GrooveBottomDiameter = GrooveBottomDiameter.In_mm(),
                Width_m = WidthM.In_mm(),
                BootomWidth_a = ShaftBottomGrooveWidth.In_mm(),
                GrooveRounding2 = RoundingR2.In_mm(),
                Distance_h = DistanceH.In_mm(),
                Height_n = HeightN.In_mm(),
                OuterShaftDiam = Toleranced.HubRootDiam.In_mm(),
                InnerShaftDiam = Toleranced.HubTipDiam.In_mm(),
                TeethWidth = Toleranced.HubToothWidth.In_mm()
            };
            shaftStrSpline = new StraightSplineGeometryObjects(shaftInput);
            hubStrSpline = new StraightSplineGeometryObjects(hubInput);

            // Passes the standard and all three version codes, so the calculation can pick the one
            // matching Standard, plus the four chamfer/rounding values computed above.
            var straightSplineCalcInput = new StraightSplineCalcInput()
            {
                StraightSplineStandard = this.Standard,
                VersionGI = GostIsoVersion,
                Version5464 = Din5464Version,
                VersionDI = Din5471Or5472Version,
                ShaftToothRoot = ChamferRounding.ShaftToothRoot,
                ShaftToothTip = ChamferRounding.ShaftToothTip,
                HubToothTip = ChamferRounding.HubToothTip,
                HubToothRoot = ChamferRounding.HubToothRoot

            };

            GeometricProperties geomProps = splineJointInput.GeometricProperties;

            // Lengths are converted to millimetres and the user angle to degrees here, so
            // PrototypeInput holds plain doubles with fixed units.
            return new PrototypeData(new PrototypeInput()
            {
                StraightSplineCalc = straightSplineCalcInput,
                ShaftGeomObj = shaftStrSpline,
                HubGeomObj = hubStrSpline,
                ChamferRounding = ChamferRounding,
                Tool = splineJointInput.ToolInput.ToolGeometry,
                WheelCutter = splineJointInput.ToolInput.ToolDiameter.In_mm(),
                ShaftSplineLength = splineJointInput.GeometricProperties.ShaftSplineLength.In_mm(),
                HubSplineLength = geomProps.HubSplineLength.In_mm(),
                TeethNumber = TeethNumber,
                InitialRotationAngle = splineJoint.Input.IntermediateCalculation.AdditionalAngle,
                UserRotationAngle = splineJoint.Input.FaceSelectionInput.Angle.In_deg()
            });
        }

        #endregion
        #region Methods
        /// <summary>
        /// The order matters: the tolerance nominals must be refreshed from the parameters before
        /// Toleranced is recomputed from them.
        /// </summary>
        internal override void UpdateDimensions()
        {
            ToleranceData.SetDefaultValues(this);
            Toleranced.Recalculate(ToleranceData, GeometryBuild);
        }

        /// <summary>
        /// Yields thirteen parameters lazily, so values are read at enumeration time, not when the
        /// method is called.
        /// </summary>
        public override IEnumerable<InputParameter> GetInputParameters()
        {
            yield return ShaftToothTipDiameter;
            yield return TeethNumber;
            yield return GrooveBottomDiameter;
            yield return DistanceH;
            yield return WidthM;
            yield return ShaftToothRootDiameter;
            yield return ShaftToothThickness;
            yield return HubToothGrooveWidth;
            yield return ShaftBottomGrooveWidth;
            yield return HeightN;
            yield return RoundingR2;
            yield return HubToothRootDiameter;
            yield return HubToothTipDiameter;
        }

        /// <summary>
        /// Each dimension class is created only for its constructor's effect. The constructor reads
        /// the row for NominalSizeItemId and writes the sizes into this object, and the instance
        /// itself is then discarded.
        /// </summary>
        protected override void UpdateStandardValues()
        {
            switch (Standard)
            {
                case StrSplineStandard.GOST1139:
                    // GOST 1139 and ISO 14 also need the series, because each series has its own
                    // table; the DIN classes use a single table each.
                    new DimensionsGOST1139(NominalSizeItemId, Gost1139Iso14SplineSeries, this);
                    break;
                case StrSplineStandard.ISODIN14:
                    new DimensionsISO14(NominalSizeItemId, Gost1139Iso14SplineSeries, this);
                    break;
                case StrSplineStandard.DIN5464:
                    new DimensionsDIN5464(NominalSizeItemId, this);
                    break;
                case StrSplineStandard.DIN5471:
                    new DimensionsDIN5471(NominalSizeItemId, this);
                    break;
                case StrSplineStandard.DIN5472:
                    new DimensionsDIN5472(NominalSizeItemId, this);
                    break;
                default:
                    // An unknown standard leaves all parameters as they are.
                    return;
            }
        }

        public override DoubleUnitParameter GetHubTipDiameter()
        {
            return Toleranced.HubTipDiam;
        }

        /// <summary>
        /// Six nominal-and-tolerance pairs, three for the shaft and three for the hub, plus the
        /// display output. They are filled from the main object's parameters by SetDefaultValues.
        /// </summary>
        public class Tolerance
        {
            /// <summary>Номинал и допуск посадочного диаметра вала</summary>
            public ParameterTolerances ShaftTipDiam { get; set; } = new ParameterTolerances();

            /// <summary>Номинал и допуск внутренного диаметра вала</summary>
            public ParameterTolerances ShaftRootDiam { get; set; } = new ParameterTolerances();

            /// <summary>Номинал и допуск ширины зуба вала</summary>
            public ParameterTolerances ShaftToothThick { get; set; } = new ParameterTolerances();

            /// <summary>Номинал и допуск внутреннего диаметра втулки</summary>
            public ParameterTolerances HubTipDiam { get; set; } = new ParameterTolerances();

            /// <summary>Номинал и допуск посадочного диаметра втулки</summary>
            public ParameterTolerances HubRootDiam { get; set; } = new ParameterTolerances();

            /// <summary>Номинал и допуск ширины впадины втулки</summary>
            public ParameterTolerances HubToothWidth { get; set; } = new ParameterTolerances();

            /// <summary>Params toleranced connection</summary>
            public ToleranceOutput ToleranceDisplay { get; set; }

            public Tolerance()
            {

            }

            internal void UpdateDefaultTolerances(StraightGeometricProperties data)
            {
                // Chooses the recommended tolerance codes for the current standard; every call
                // replaces the lists of all six entries.
                switch (data.Standard)
                {
                    case StrSplineStandard.GOST1139:
                        ShaftTipDiam.SetRecomendedTolerances(new List<string> { "d8", "e8", "h7", "f7", "g6", "js6", "n6" }, true);
                        ShaftRootDiam.SetRecomendedTolerances(new List<string> { "e8", "f7", "g6", "g7", "h7", "js6", "js7", "n6" }, true);
                        ShaftToothThick.SetRecomendedTolerances(new List<string> { "d10", "d9", "e8", "e9", "f7", "f8", "f9", "h6", "h7", "h8", "h9", "js7", "k7" }, true);

                        HubTipDiam.SetRecomendedTolerances(new List<string> { "H7", "H8" }, true);
                        HubRootDiam.SetRecomendedTolerances(new List<string> { "H7", "H8", "H10", "H11" }, true);
                        HubToothWidth.SetRecomendedTolerances(new List<string> { "D9", "D10", "F8", "F10", "H8", "H9", "H11" }, true);
                        break;

                    case StrSplineStandard.ISODIN14:
                        // ISO 14 and DIN 5464 pass empty lists, so no recommended codes are
                        // offered for those standards.
                        ShaftTipDiam.SetRecomendedTolerances(new List<string> { }, true);
                        ShaftRootDiam.SetRecomendedTolerances(new List<string> { }, true);
                        ShaftToothThick.SetRecomendedTolerances(new List<string> { }, true);

                        HubTipDiam.SetRecomendedTolerances(new List<string> { }, true);
                        HubRootDiam.SetRecomendedTolerances(new List<string> { }, true);
                        HubToothWidth.SetRecomendedTolerances(new List<string> { }, true);
                        break;

                    case StrSplineStandard.DIN5464:
                        ShaftTipDiam.SetRecomendedTolerances(new List<string> { }, true);
                        ShaftRootDiam.SetRecomendedTolerances(new List<string> { }, true);
                        ShaftToothThick.SetRecomendedTolerances(new List<string> { }, true);

                        HubTipDiam.SetRecomendedTolerances(new List<string> { }, true);
                        HubRootDiam.SetRecomendedTolerances(new List<string> { }, true);
                        HubToothWidth.SetRecomendedTolerances(new List<string> { }, true);
                        break;

                    // DIN 5471 and DIN 5472 share one set of recommended codes.
                    case StrSplineStandard.DIN5471:
                    case StrSplineStandard.DIN5472:
                        ShaftTipDiam.SetRecomendedTolerances(new List<string> { "a11" }, true);
                        ShaftRootDiam.SetRecomendedTolerances(new List<string> { "g6", "j6" }, true);
                        ShaftToothThick.SetRecomendedTolerances(new List<string> { "h9" }, true);

                        HubTipDiam.SetRecomendedTolerances(new List<string> { "H7" }, true);
                        HubRootDiam.SetRecomendedTolerances(new List<string> { "H13" }, true);
                        HubToothWidth.SetRecomendedTolerances(new List<string> { "D9" }, true);

                        break;

                    default:
                        return;
                }


            }

            internal void SetDefaultValues(StraightGeometricProperties data)
            {
                // Copies each nominal from the matching main parameter. Hub tip takes
                // HubToothTipDiameter and hub root takes HubToothRootDiameter, matching the hub
                // input used in GetPrototypeData.
                ShaftTipDiam.Nominal.Assign(data.ShaftToothTipDiameter, false);
                ShaftRootDiam.Nominal.Assign(data.ShaftToothRootDiameter, false);
                ShaftToothThick.Nominal.Assign(data.ShaftToothThickness, false);

                HubTipDiam.Nominal.Assign(data.HubToothTipDiameter, false);
                HubRootDiam.Nominal.Assign(data.HubToothRootDiameter, false);
                HubToothWidth.Nominal.Assign(data.HubToothGrooveWidth, false);

                // Recomputes all six after the nominals change, so limits and deviations follow
                // the new sizes.
                Recalculate();
            }

            internal void Recalculate()
            {
                ShaftTipDiam.Recalculate();
                ShaftRootDiam.Recalculate();
                ShaftToothThick.Recalculate();

                HubTipDiam.Recalculate();
                HubRootDiam.Recalculate();
                HubToothWidth.Recalculate();
            }

            /// <summary>
            /// Copies all six entries pair by pair, then takes the other object's display output as
            /// it is.
            /// </summary>
            public void Assign(Tolerance other)
            {
                ShaftTipDiam.Assign(other.ShaftTipDiam);
                ShaftRootDiam.Assign(other.ShaftRootDiam);
                ShaftToothThick.Assign(other.ShaftToothThick);

                HubTipDiam.Assign(other.HubTipDiam);
                HubRootDiam.Assign(other.HubRootDiam);
                HubToothWidth.Assign(other.HubToothWidth);

                ToleranceDisplay = other.ToleranceDisplay;
            }
        }

        #region Dimension classes

        /// <summary>ГОСТ 1139-80</summary>
        internal class DimensionsGOST1139
        {
            /// <summary>
            /// Resolved values from the chosen row or from the user, kept as properties for reading
            /// after construction; the constructor also pushes them into the main object.
            /// </summary>
            public DoubleUnitParameter OuterRangeDiameter_D { get; private set; }
            public DoubleUnitParameter BottomDiameter_d { get; private set; }
            public DoubleUnitParameter TeethWidth_B { get; private set; }
            public DoubleUnitParameter HubToothRootDiameter { get; private set; }
            public DoubleUnitParameter HubToothTipDiameter { get; private set; }
            public DoubleUnitParameter HubToothGrooveWidth { get; private set; }
            public DoubleParameter TeethNumber_z { get; private set; }
            public DoubleUnitParameter GrooveBottomDiameter_d1 { get; private set; }
            public DoubleUnitParameter BootomWidth_a { get; private set; }
            public DoubleUnitParameter HubToothChamfer_c { get; private set; }
            public DoubleUnitParameter ShaftToothChamfer_c { get; private set; }
            public DoubleUnitParameter HubFootRounding_r { get; private set; }
            public DoubleUnitParameter ShaftFootRounding_r { get; private set; }

            public string Name { get; private set; }

            public int Id { get; private set; }

            public int MaxId { get; private set; }


            /// <summary>
            /// Example with the main object's defaults, flags all set: the row is ignored for the
            /// flagged values, and Name becomes "6✕23✕26" from z=6, d=23, D=26.
            /// </summary>
            public DimensionsGOST1139(int id, SplineSerieGOST1139ISO14 splineSerie, StraightGeometricProperties straight)
            {
                Unit mm = StandardUnits.Length.Millimeter;
                Id = id;

                SplineTableRow[] rows = null;
                // Each series has its own table; a series outside these three leaves rows null.
                if (splineSerie == SplineSerieGOST1139ISO14.Light)
                {
                    rows = StandardTables.Instance.Gost1139Table1Light.Rows;
                }
                else if (splineSerie == SplineSerieGOST1139ISO14.Medium)
                {
                    rows = StandardTables.Instance.Gost1139Table2Medium.Rows;
                }
                else if (splineSerie == SplineSerieGOST1139ISO14.Heavy)
                {
                    rows = StandardTables.Instance.Gost1139Table3Heavy.Rows;
                }
                // The row is found by its Id field, not by array position. With a null table or no
                // matching Id the constructor returns early, leaving the main object untouched and
                // these properties null.
                SplineTableRow rowTable1 = rows?.FirstOrDefault(it => it.Id == this.Id);
                if (rowTable1 == null) return;
                // Each user-facing size keeps the main object's parameter when its UseValue flag
                // is set; otherwise a new millimetre value comes from the row.
                OuterRangeDiameter_D = straight.ShaftToothTipDiameter.UseValue
                    ? straight.ShaftToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);
                BottomDiameter_d = straight.ShaftToothRootDiameter.UseValue
                    ? straight.ShaftToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);
                TeethWidth_B = straight.ShaftToothThickness.UseValue
                    ? straight.ShaftToothThickness
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);
                // The hub tip takes the row's inner diameter and the hub root the outer diameter,
                // so hub and shaft share nominal diameters unless the user set them apart.
                HubToothTipDiameter = straight.HubToothTipDiameter.UseValue
                    ? straight.HubToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);
                HubToothRootDiameter = straight.HubToothRootDiameter.UseValue
                    ? straight.HubToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);
                HubToothGrooveWidth = straight.HubToothGrooveWidth.UseValue
                    ? straight.HubToothGrooveWidth
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);
                TeethNumber_z = straight.TeethNumber.UseValue
                    ? straight.TeethNumber
                    : new DoubleParameter(rowTable1.TeethNumber);
                GrooveBottomDiameter_d1 = straight.GrooveBottomDiameter.UseValue
                    ? straight.GrooveBottomDiameter
                    : new DoubleUnitParameter(rowTable1.GrooveBottomDiam, mm);
                BootomWidth_a = straight.ShaftBottomGrooveWidth.UseValue
                    ? straight.ShaftBottomGrooveWidth
                    : new DoubleUnitParameter(rowTable1.BootomWidthA, mm);
                // Chamfers and foot roundings always come from the table; they have no user
                // override here.
                ShaftToothChamfer_c = new DoubleUnitParameter(rowTable1.ShaftToothChamfer, mm);
                HubToothChamfer_c = new DoubleUnitParameter(rowTable1.HubToothChamfer, mm);
                ShaftFootRounding_r = new DoubleUnitParameter(rowTable1.ShaftToothRounding, mm);
                HubFootRounding_r = new DoubleUnitParameter(rowTable1.HubToothRounding, mm);

                // MaxId is the highest array index of the series table; a series other than Light
                // or Medium counts the Heavy table.
                MaxId = GetMaxId(splineSerie);

                // GetSizeName takes doubles, so the parameters are converted implicitly; the name
                // reads z✕d✕D.
                Name = GetSizeName(TeethNumber_z, BottomDiameter_d, OuterRangeDiameter_D);

                // Hands each resolved value to ShaftUtils.AssignStandardDimensions together with
                // its target parameter on the main object.
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothTipDiameter, OuterRangeDiameter_D);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothRootDiameter, BottomDiameter_d);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothThickness, TeethWidth_B);
                ShaftUtils.AssignStandardDimensions(straight.HubToothTipDiameter, HubToothTipDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothRootDiameter, HubToothRootDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothGrooveWidth, HubToothGrooveWidth);
                ShaftUtils.AssignStandardDimensions(straight.TeethNumber, TeethNumber_z);
                ShaftUtils.AssignStandardDimensions(straight.GrooveBottomDiameter, GrooveBottomDiameter_d1);
                ShaftUtils.AssignStandardDimensions(straight.ShaftBottomGrooveWidth, BootomWidth_a);
                // GOST 1139 has no DIN-style n, m, h or r2 sizes, so those four are reset to zero
                // on every refresh.
                ShaftUtils.AssignStandardDimensions(straight.WidthM, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.HeightN, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.DistanceH, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.RoundingR2, new DoubleUnitParameter(0, mm));
            }

            public static string GetSizeName(double teethNumber_z, double bottomDiameter_d, double outerRangeDiameter_D,
                char symbolX = '✕')
            {
                // Example: z=6, d=23, D=26 with the default separator gives "6✕23✕26";
                // Convert.ToString follows the current culture for decimals, so 22.1 may print
                // with a comma.
                return Convert.ToString(teethNumber_z) + symbolX + Convert.ToString(bottomDiameter_d) + symbolX +
                       Convert.ToString(outerRangeDiameter_D);
            }

            private int GetMaxId(SplineSerieGOST1139ISO14 splineSerie)
            {
                int maxId;

                if (splineSerie == SplineSerieGOST1139ISO14.Light)
                {
                    maxId = StandardTables.Instance.Gost1139Table1Light.Rows.Length - 1;
                }
                else if (splineSerie == SplineSerieGOST1139ISO14.Medium)
                {
                    maxId = StandardTables.Instance.Gost1139Table2Medium.Rows.Length - 1;
                }
                else
                {
                    maxId = StandardTables.Instance.Gost1139Table3Heavy.Rows.Length - 1;
                }

                return maxId;
            }
        }

        /// <summary>ИСО 14 зубчатые соединения с прямобочным профилем зубьев</summary>
        internal class DimensionsISO14
        {
            /// <summary>
            /// Holds fewer sizes than the GOST class; groove bottom diameter, bottom groove width,
            /// chamfers and roundings are not taken from the ISO table here.
            /// </summary>
            public DoubleUnitParameter OuterRangeDiameter_D { get; private set; }
            public DoubleUnitParameter BottomDiameter_d { get; private set; }
            public DoubleUnitParameter ShaftToothThickness { get; private set; }
            public DoubleParameter TeethNumber_z { get; private set; }
            public DoubleUnitParameter HubToothRootDiameter { get; private set; }
            public DoubleUnitParameter HubToothTipDiameter { get; private set; }
            public DoubleUnitParameter HubToothGrooveWidth { get; private set; }

            public string Name { get; private set; }

            public int MaxId { get; private set; }

            public int Id { get; private set; }

            public DimensionsISO14(int id, SplineSerieGOST1139ISO14 splineSerie, StraightGeometricProperties straight)
            {
                Unit mm = StandardUnits.Length.Millimeter;

                Id = id;

                SplineTableRow[] rows = null;
                // For Heavy the rows come from the GOST 1139 heavy table; OnBeforeRecalculate
                // normally turns Heavy into Light for ISO 14 before this runs.
                if (splineSerie == SplineSerieGOST1139ISO14.Light)
                {
                    rows = StandardTables.Instance.Iso14Table1Light.Rows;
                }
                else if (splineSerie == SplineSerieGOST1139ISO14.Medium)
                {
                    rows = StandardTables.Instance.Iso14Table1Medium.Rows;
                }
                else if (splineSerie == SplineSerieGOST1139ISO14.Heavy)
                {
                    rows = StandardTables.Instance.Gost1139Table3Heavy.Rows;
                }
                // A missing table or Id returns before any value is written, as in the GOST class.
                SplineTableRow rowTable1 = rows?.FirstOrDefault(it => it.Id == this.Id);
                if (rowTable1 == null) return;
                OuterRangeDiameter_D = straight.ShaftToothTipDiameter.UseValue
                    ? straight.ShaftToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                BottomDiameter_d = straight.ShaftToothRootDiameter.UseValue
                    ? straight.ShaftToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                ShaftToothThickness = straight.ShaftToothThickness.UseValue
                    ? straight.ShaftToothThickness
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                HubToothTipDiameter = straight.HubToothTipDiameter.UseValue
                    ? straight.HubToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                HubToothRootDiameter = straight.HubToothRootDiameter.UseValue
                    ? straight.HubToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                HubToothGrooveWidth = straight.HubToothGrooveWidth.UseValue
                    ? straight.HubToothGrooveWidth
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                TeethNumber_z = straight.TeethNumber.UseValue
                    ? straight.TeethNumber
                    : new DoubleParameter(rowTable1.TeethNumber);

                // GrooveBottomDiameter and ShaftBottomGrooveWidth are not passed on, so they keep
                // whatever values they already had; the four DIN-only sizes are zeroed.
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothTipDiameter, OuterRangeDiameter_D);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothRootDiameter, BottomDiameter_d);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothThickness, ShaftToothThickness);
                ShaftUtils.AssignStandardDimensions(straight.TeethNumber, TeethNumber_z);
                ShaftUtils.AssignStandardDimensions(straight.HubToothTipDiameter, HubToothTipDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothRootDiameter, HubToothRootDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothGrooveWidth, HubToothGrooveWidth);
                ShaftUtils.AssignStandardDimensions(straight.WidthM, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.HeightN, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.DistanceH, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.RoundingR2, new DoubleUnitParameter(0, mm));

                MaxId = GetMaxId(splineSerie);

                // Name is z✕d✕D, built after the values have been written back.
                Name = GetSizeName(TeethNumber_z, BottomDiameter_d, OuterRangeDiameter_D);
            }
            public static string GetSizeName(double teethNumber_z, double bottomDiameter_d, double outerRangeDiameter_D,
                char symbolX = '✕')
            {
                return Convert.ToString(teethNumber_z) + symbolX + Convert.ToString(bottomDiameter_d) + symbolX +
                       Convert.ToString(outerRangeDiameter_D);
            }

            public int GetMaxId(SplineSerieGOST1139ISO14 splineSerie)
            {
                int maxId;
                // Any series other than Light, Heavy included, counts rows of the ISO medium
                // table.
                if (splineSerie == SplineSerieGOST1139ISO14.Light)
                {
                    maxId = StandardTables.Instance.Iso14Table1Light.Rows.Length - 1;
                }
                else
                {
                    maxId = StandardTables.Instance.Iso14Table1Medium.Rows.Length - 1;
                }

                return maxId;
            }
        }

        /// <summary>ДИН 5471</summary>
        internal class DimensionsDIN5471
        {
            public DoubleParameter TeethNumber_z { get; private set; }
            public DoubleUnitParameter BottomDiameter_d1d3 { get; private set; }
            public DoubleUnitParameter OuterRangeDiameter_d2d4 { get; private set; }
            public DoubleUnitParameter ToothWidth_b1b2 { get; private set; }
            public DoubleUnitParameter GrooveBottomDiameter_d5 { get; private set; }
            public DoubleUnitParameter HubToothRootDiameter { get; private set; }
            public DoubleUnitParameter HubToothTipDiameter { get; private set; }
            public DoubleUnitParameter HubToothGrooveWidth { get; private set; }
            public DoubleUnitParameter BootomWidth_f { get; private set; }
            public DoubleUnitParameter ToothChamfer_g { get; private set; }
            public DoubleUnitParameter HubChamfer_k { get; private set; }
            public DoubleUnitParameter FootRounding_r1 { get; private set; }
            public DoubleUnitParameter HubRounding_r3 { get; private set; }
            public DoubleUnitParameter FootToolRounding_r2 { get; private set; }
            public DoubleUnitParameter Height_n { get; private set; }
            public DoubleUnitParameter Width_m { get; private set; }
            public DoubleUnitParameter Distance_h { get; private set; }

            public string Name { get; private set; }

            public int Id { get; private set; }

            public int MaxId { get; private set; }

            /// <summary>
            /// DIN 5471 has one table. Besides the diameters and widths, it supplies n, m, h and
            /// the groove bottom rounding r2, each with its own user override.
            /// </summary>
            public DimensionsDIN5471(int id, StraightGeometricProperties straight)
            {
                Id = id;

                Unit mm = StandardUnits.Length.Millimeter;

                // Reads the row whose Id equals the requested size id; every size below is taken
                // from this row when its flag is not set.
                SplineTableRowExtended rowTable1 = StandardTables.Instance.Din5471.Rows
                    .FirstOrDefault(it => it.Id == this.Id);

                OuterRangeDiameter_d2d4 = straight.ShaftToothTipDiameter.UseValue
                    ? straight.ShaftToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                BottomDiameter_d1d3 = straight.ShaftToothRootDiameter.UseValue
                    ? straight.ShaftToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                ToothWidth_b1b2 = straight.ShaftToothThickness.UseValue
                    ? straight.ShaftToothThickness
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                TeethNumber_z = straight.TeethNumber.UseValue
                    ? straight.TeethNumber
                    : new DoubleParameter(rowTable1.TeethNumber);

                // Hub tip and root mirror the shaft's inner and outer diameters, and the hub
                // groove width mirrors the tooth width, as in the other standards.
                HubToothTipDiameter = straight.HubToothTipDiameter.UseValue
                    ? straight.HubToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                HubToothRootDiameter = straight.HubToothRootDiameter.UseValue
                    ? straight.HubToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                HubToothGrooveWidth = straight.HubToothGrooveWidth.UseValue
                    ? straight.HubToothGrooveWidth
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                GrooveBottomDiameter_d5 = straight.GrooveBottomDiameter.UseValue
                    ? straight.GrooveBottomDiameter
                    : new DoubleUnitParameter(rowTable1.GrooveBottomDiam, mm);

                BootomWidth_f = straight.ShaftBottomGrooveWidth.UseValue
                    ? straight.ShaftBottomGrooveWidth
                    : new DoubleUnitParameter(rowTable1.BootomWidthA, mm);

                // Chamfers g and k and roundings r1 and r3 are taken from the table only.
                ToothChamfer_g = new DoubleUnitParameter(rowTable1.ShaftToothChamfer, mm);

                HubChamfer_k = new DoubleUnitParameter(rowTable1.HubToothChamfer, mm);

                FootRounding_r1 = new DoubleUnitParameter(rowTable1.ShaftToothRounding, mm);

                HubRounding_r3 = new DoubleUnitParameter(rowTable1.HubToothRounding, mm);

                // Height n, rounding r2, width m and distance h follow the same flag-or-table rule
                // and are later written to HeightN, RoundingR2, WidthM and DistanceH.
                Height_n = straight.HeightN.UseValue
                    ? straight.HeightN
                    : new DoubleUnitParameter(rowTable1.HeightN, mm);

                FootToolRounding_r2 = straight.RoundingR2.UseValue
                    ? straight.RoundingR2
                    : new DoubleUnitParameter(rowTable1.GrooveBottomRounding, mm);

                Width_m = straight.WidthM.UseValue
                    ? straight.WidthM
                    : new DoubleUnitParameter(rowTable1.WidthM, mm);

                Distance_h = straight.DistanceH.UseValue
                    ? straight.DistanceH
                    : new DoubleUnitParameter(rowTable1.DistanceH, mm);

                // Unlike GOST and DIN 5464, all thirteen parameters, including the four DIN-only
                // sizes, get resolved values here rather than zeros.
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothTipDiameter, OuterRangeDiameter_d2d4);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothRootDiameter, BottomDiameter_d1d3);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothThickness, ToothWidth_b1b2);
                ShaftUtils.AssignStandardDimensions(straight.TeethNumber, TeethNumber_z);
                ShaftUtils.AssignStandardDimensions(straight.GrooveBottomDiameter, GrooveBottomDiameter_d5);
                ShaftUtils.AssignStandardDimensions(straight.ShaftBottomGrooveWidth, BootomWidth_f);
                ShaftUtils.AssignStandardDimensions(straight.WidthM, Width_m);
                ShaftUtils.AssignStandardDimensions(straight.HeightN, Height_n);
                ShaftUtils.AssignStandardDimensions(straight.DistanceH, Distance_h);
                ShaftUtils.AssignStandardDimensions(straight.RoundingR2, FootToolRounding_r2);
                ShaftUtils.AssignStandardDimensions(straight.HubToothTipDiameter, HubToothTipDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothRootDiameter, HubToothRootDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothGrooveWidth, HubToothGrooveWidth);

                // The arguments go in as (width, d, D), but the name reads d✕D✕b.
                Name = GetSizeName(ToothWidth_b1b2, BottomDiameter_d1d3, OuterRangeDiameter_d2d4);

                MaxId = GetMaxId();
            }

            /// <summary>
            /// Example: b=6, d=23, D=26 gives "23✕26✕6"; the first parameter ends up last in the
            /// string.
            /// </summary>
            public static string GetSizeName(double toothWidth_b1b2, double bottomDiameter_d, double outerRangeDiameter_D,
                char symbolX = '✕')
            {
                return Convert.ToString(bottomDiameter_d) + symbolX + Convert.ToString(outerRangeDiameter_D) + symbolX +
                       Convert.ToString(toothWidth_b1b2);
            }

            private int GetMaxId()
            {
                // Highest array index of the DIN 5471 table, used as the upper bound for the size
                // index.
                return StandardTables.Instance.Din5471.Rows.Length - 1;
            }
        }

        /// <summary>ДИН 5472</summary>
        internal class DimensionsDIN5472
        {
            public DoubleParameter TeethNumber_z { get; private set; }
            public DoubleUnitParameter BottomDiameter_d1d3 { get; private set; }
            public DoubleUnitParameter OuterRangeDiameter_d2d4 { get; private set; }
            public DoubleUnitParameter ToothWidth_b1b2 { get; private set; }
            public DoubleUnitParameter GrooveBottomDiameter_d5 { get; private set; }
            public DoubleUnitParameter BootomWidth_f { get; private set; }
            public DoubleUnitParameter ToothChamfer_g { get; private set; }
            public DoubleUnitParameter HubChamfer_k { get; private set; }
            public DoubleUnitParameter FootRounding_r1 { get; private set; }
            public DoubleUnitParameter HubRounding_r3 { get; private set; }
            public DoubleUnitParameter FootToolRounding_r2 { get; private set; }
            public DoubleUnitParameter Height_n { get; private set; }
            public DoubleUnitParameter Distance_e { get; private set; }
            public DoubleUnitParameter Width_m { get; private set; }
            public DoubleUnitParameter Distance_h { get; private set; }
            public DoubleUnitParameter HubToothRootDiameter { get; private set; }
            public DoubleUnitParameter HubToothTipDiameter { get; private set; }
            public DoubleUnitParameter HubToothGrooveWidth { get; private set; }

            public string Name { get; private set; }

            public int Id { get; private set; }

            public int MaxId { get; private set; }

            /// <summary>
            /// Same flow as DIN 5471 but with the DIN 5472 table.
            /// </summary>
            public DimensionsDIN5472(int id, StraightGeometricProperties straight)
            {
                Id = id;
                Unit mm = StandardUnits.Length.Millimeter;

                // Selects the row by Id from the DIN 5472 table.
                SplineTableRowExtended rowTable1 = StandardTables.Instance.Din5472.Rows
                    .FirstOrDefault(it => it.Id == this.Id);

                OuterRangeDiameter_d2d4 = straight.ShaftToothTipDiameter.UseValue
                    ? straight.ShaftToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                BottomDiameter_d1d3 = straight.ShaftToothRootDiameter.UseValue
                    ? straight.ShaftToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                ToothWidth_b1b2 = straight.ShaftToothThickness.UseValue
                    ? straight.ShaftToothThickness
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                TeethNumber_z = straight.TeethNumber.UseValue
                    ? straight.TeethNumber
                    : new DoubleParameter(rowTable1.TeethNumber);

                GrooveBottomDiameter_d5 = straight.GrooveBottomDiameter.UseValue
                    ? straight.GrooveBottomDiameter
                    : new DoubleUnitParameter(rowTable1.GrooveBottomDiam, mm);

                BootomWidth_f = straight.ShaftBottomGrooveWidth.UseValue
                    ? straight.ShaftBottomGrooveWidth
                    : new DoubleUnitParameter(rowTable1.BootomWidthA, mm);

                ToothChamfer_g = new DoubleUnitParameter(rowTable1.ShaftToothChamfer, mm);

                HubChamfer_k = new DoubleUnitParameter(rowTable1.HubToothChamfer, mm);

                FootRounding_r1 = new DoubleUnitParameter(rowTable1.ShaftToothRounding, mm);

                HubRounding_r3 = new DoubleUnitParameter(rowTable1.HubToothRounding, mm);

                HubToothTipDiameter = straight.HubToothTipDiameter.UseValue
                    ? straight.HubToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                HubToothRootDiameter = straight.HubToothRootDiameter.UseValue
                    ? straight.HubToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                HubToothGrooveWidth = straight.HubToothGrooveWidth.UseValue
                    ? straight.HubToothGrooveWidth
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                Height_n = straight.HeightN.UseValue
                    ? straight.HeightN
                    : new DoubleUnitParameter(rowTable1.HeightN, mm);

                FootToolRounding_r2 = straight.RoundingR2.UseValue
                    ? straight.RoundingR2
                    : new DoubleUnitParameter(rowTable1.GrooveBottomRounding, mm);

                Width_m = straight.WidthM.UseValue
                    ? straight.WidthM
                    : new DoubleUnitParameter(rowTable1.WidthM, mm);

                Distance_h = straight.DistanceH.UseValue
                    ? straight.DistanceH
                    : new DoubleUnitParameter(rowTable1.DistanceH, mm);

                // Name is built before the values are written back; it uses only the resolved
                // local values, so the order does not change the result.
                Name = GetSizeName(ToothWidth_b1b2, BottomDiameter_d1d3, OuterRangeDiameter_d2d4);

                // Writes all thirteen resolved sizes into the main object, the DIN-only ones
                // included.
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothTipDiameter, OuterRangeDiameter_d2d4);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothRootDiameter, BottomDiameter_d1d3);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothThickness, ToothWidth_b1b2);
                ShaftUtils.AssignStandardDimensions(straight.TeethNumber, TeethNumber_z);
                ShaftUtils.AssignStandardDimensions(straight.GrooveBottomDiameter, GrooveBottomDiameter_d5);
                ShaftUtils.AssignStandardDimensions(straight.ShaftBottomGrooveWidth, BootomWidth_f);
                ShaftUtils.AssignStandardDimensions(straight.WidthM, Width_m);
                ShaftUtils.AssignStandardDimensions(straight.HeightN, Height_n);
                ShaftUtils.AssignStandardDimensions(straight.DistanceH, Distance_h);
                ShaftUtils.AssignStandardDimensions(straight.RoundingR2, FootToolRounding_r2);
                ShaftUtils.AssignStandardDimensions(straight.HubToothTipDiameter, HubToothTipDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothRootDiameter, HubToothRootDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothGrooveWidth, HubToothGrooveWidth);
            }

            public static string GetSizeName(double toothWidth_b1b2, double bottomDiameter_d, double outerRangeDiameter_D, char symbolX = '✕')
            {
                // Same d✕D✕b layout as DIN 5471, e.g. "23✕26✕6".
                return Convert.ToString(bottomDiameter_d) + symbolX + Convert.ToString(outerRangeDiameter_D) + symbolX + Convert.ToString(toothWidth_b1b2);
            }

            public int GetMaxId()
            {
                return StandardTables.Instance.Din5472.Rows.Length - 1;
            }

        }

        /// <summary>ДИН 5464</summary>
        internal class DimensionsDIN5464
        {
            public DoubleUnitParameter OuterRangeDiameter_d2 { get; private set; }
            public DoubleUnitParameter BottomDiameter_d1 { get; private set; }
            public DoubleUnitParameter GrooveBottomDiameter_d3 { get; private set; }
            public DoubleUnitParameter ToothChamfer_g { get; private set; }

            public DoubleParameter TeethNumber_z { get; private set; }

            public DoubleUnitParameter HubChamfer_k { get; private set; }
            public DoubleUnitParameter ToothWidth_b { get; private set; }
            public DoubleUnitParameter HubRounding_r { get; private set; }
            public DoubleUnitParameter BootomWidth { get; private set; }
            public DoubleUnitParameter ShaftFootRounding { get; private set; }
            public DoubleUnitParameter HubToothRootDiameter { get; private set; }
            public DoubleUnitParameter HubToothTipDiameter { get; private set; }
            public DoubleUnitParameter HubToothGrooveWidth { get; private set; }

            public int Id { get; set; }

            public string Name { get; private set; }

            public int MaxId { get; private set; }

            /// <summary>
            /// DIN 5464 fills the diameters, width, tooth count, groove bottom diameter and bottom
            /// groove width from its table; the DIN-only n, m, h and r2 are reset to zero.
            /// </summary>
            public DimensionsDIN5464(int id, StraightGeometricProperties straight)
            {
                Id = id;

                Unit mm = StandardUnits.Length.Millimeter;
                // Single-table lookup by Id.
                SplineTableRow rowTable1 = StandardTables.Instance.Din5464.Rows.FirstOrDefault(it => it.Id == this.Id);

                OuterRangeDiameter_d2 = straight.ShaftToothTipDiameter.UseValue
                    ? straight.ShaftToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                BottomDiameter_d1 = straight.ShaftToothRootDiameter.UseValue
                    ? straight.ShaftToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                ToothWidth_b = straight.ShaftToothThickness.UseValue
                    ? straight.ShaftToothThickness
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                TeethNumber_z = straight.TeethNumber.UseValue
                    ? straight.TeethNumber
                    : new DoubleParameter(rowTable1.TeethNumber);

                GrooveBottomDiameter_d3 = straight.GrooveBottomDiameter.UseValue
                    ? straight.GrooveBottomDiameter
                    : new DoubleUnitParameter(rowTable1.GrooveBottomDiam, mm);

                BootomWidth = straight.ShaftBottomGrooveWidth.UseValue
                    ? straight.ShaftBottomGrooveWidth
                    : new DoubleUnitParameter(rowTable1.BootomWidthA, mm);

                // Chamfers and roundings are table-only values.
                ToothChamfer_g = new DoubleUnitParameter(rowTable1.ShaftToothChamfer, mm);

                HubChamfer_k = new DoubleUnitParameter(rowTable1.HubToothChamfer, mm);

                ShaftFootRounding = new DoubleUnitParameter(rowTable1.ShaftToothRounding, mm);

                HubRounding_r = new DoubleUnitParameter(rowTable1.HubToothRounding, mm);

                HubToothTipDiameter = straight.HubToothTipDiameter.UseValue
                    ? straight.HubToothTipDiameter
                    : new DoubleUnitParameter(rowTable1.InnerDiam, mm);

                HubToothRootDiameter = straight.HubToothRootDiameter.UseValue
                    ? straight.HubToothRootDiameter
                    : new DoubleUnitParameter(rowTable1.OuterDiam, mm);

                HubToothGrooveWidth = straight.HubToothGrooveWidth.UseValue
                    ? straight.HubToothGrooveWidth
                    : new DoubleUnitParameter(rowTable1.TeethWidth, mm);

                // Name follows the GOST layout z✕d✕D, e.g. "6✕23✕26".
                Name = GetSizeName(TeethNumber_z, BottomDiameter_d1, OuterRangeDiameter_d2);

                MaxId = GetMaxId();

                ShaftUtils.AssignStandardDimensions(straight.ShaftToothTipDiameter, OuterRangeDiameter_d2);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothRootDiameter, BottomDiameter_d1);
                ShaftUtils.AssignStandardDimensions(straight.ShaftToothThickness, ToothWidth_b);
                ShaftUtils.AssignStandardDimensions(straight.TeethNumber, TeethNumber_z);
                ShaftUtils.AssignStandardDimensions(straight.GrooveBottomDiameter, GrooveBottomDiameter_d3);
                ShaftUtils.AssignStandardDimensions(straight.ShaftBottomGrooveWidth, BootomWidth);
                // These four sizes are zeroed on every refresh for this standard, whatever the
                // user entered.
                ShaftUtils.AssignStandardDimensions(straight.WidthM, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.HeightN, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.DistanceH, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.RoundingR2, new DoubleUnitParameter(0, mm));
                ShaftUtils.AssignStandardDimensions(straight.HubToothTipDiameter, HubToothTipDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothRootDiameter, HubToothRootDiameter);
                ShaftUtils.AssignStandardDimensions(straight.HubToothGrooveWidth, HubToothGrooveWidth);
            }

            public static string GetSizeName(double teethNumber_z, double bottomDiameter_d, double outerRangeDiameter_D,
                char symbolX = '✕')
            {
                return Convert.ToString(teethNumber_z) + symbolX + Convert.ToString(bottomDiameter_d) + symbolX +
                       Convert.ToString(outerRangeDiameter_D);
            }

            public int GetMaxId()
            {
                return StandardTables.Instance.Din5464.Rows.Length - 1;
            }
        }
        #endregion
        #endregion
        #region Reports

        /// <summary>
        /// Values for the drawing table of one joint part. Each instance picks the shaft or hub
        /// entry from ToleranceData, so UpdateDimensions should have run for the nominals to be
        /// current.
        /// </summary>
        internal class DrawingReportData
        {
            public string Designation { get; private set; }

            public SplineReportValue TeethNumber { get; private set; }

            public SplineReportValue ToothWidth { get; private set; }

            public SplineReportValue MinorDiameter { get; private set; }

            public SplineReportValue MajorDiameter { get; private set; }

            public DrawingReportData(StraightGeometricProperties straight, Machinery.JointPart entityNumber)
            {
                Unit mm = StandardUnits.Length.Millimeter;
                StrSplineStandard straightSplineStandard = straight.Standard;
                // A standard outside the listed cases leaves every report property null.
                switch (straightSplineStandard)
                {
                    case StrSplineStandard.GOST1139:
                    case StrSplineStandard.ISODIN14:

                        Tolerance strTolerance = straight.ToleranceData;
                        TeethNumber = new SplineReportValue()
                        {
                            Nominal = straight.TeethNumber,
                            Unit = mm.ShortName
                        };

                        // The minor diameter is the shaft root for the shaft and the hub tip for
                        // the hub, since both lie on the inner circle.
                        ParameterTolerances minorDiamTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? strTolerance.ShaftRootDiam
                            : strTolerance.HubTipDiam;
                        // Only the shaft in GOST/ISO Version2 is labelled d1; every other case is
                        // labelled d.
                        Designation = entityNumber == Machinery.JointPart.Shaft
                            ? straight.GostIsoVersion == StrtSplineVersGOSTISO.Version2
                                ? SplineReportDesignations.d1
                                : SplineReportDesignations.d
                            : SplineReportDesignations.d;

                        // Nominal, deviations and tolerance name all come from the same tolerance
                        // entry, in millimetres.
                        MinorDiameter = new TolerancedReportValue()
                        {
                            Nominal = minorDiamTolerance.Nominal.In_mm(),
                            UpperDev = minorDiamTolerance.UpperDev.In_mm(),
                            LowerDev = minorDiamTolerance.LowerDev.In_mm(),
                            Tolerance = minorDiamTolerance.Name,
                            Unit = mm.ShortName
                        };

                        // The major diameter is the shaft tip for the shaft and the hub root for
                        // the hub.
                        ParameterTolerances majorDiamTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? strTolerance.ShaftTipDiam
                            : strTolerance.HubRootDiam;
                        MajorDiameter = new TolerancedReportValue()
                        {
                            Nominal = majorDiamTolerance.Nominal.In_mm(),
                            UpperDev = majorDiamTolerance.UpperDev.In_mm(),
                            LowerDev = majorDiamTolerance.LowerDev.In_mm(),
                            Tolerance = majorDiamTolerance.Name,
                            Unit = mm.ShortName
                        };

                        // The width is the shaft tooth thickness for the shaft and the hub groove
                        // width for the hub.
                        ParameterTolerances toothWidthTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? strTolerance.ShaftToothThick
                            : strTolerance.HubToothWidth;
                        ToothWidth = new TolerancedReportValue()
                        {
                            Nominal = toothWidthTolerance.Nominal.In_mm(),
                            UpperDev = toothWidthTolerance.UpperDev.In_mm(),
                            LowerDev = toothWidthTolerance.LowerDev.In_mm(),
                            Unit = mm.ShortName,
                            Tolerance = toothWidthTolerance.Name
                        };
                        break;

                    case StrSplineStandard.DIN5464:

                        Tolerance din5464Tolerance = straight.ToleranceData;
                        TeethNumber = new SplineReportValue()
                        {
                            Nominal = straight.TeethNumber,
                            Unit = mm.ShortName
                        };

                        // This branch tests Din5464Version to choose d1 or d3
                        // for the shaft.
                        Designation = entityNumber == Machinery.JointPart.Shaft
                            ? straight.Din5464Version == StraightSplineStandardDIN5464.Version2
                                ? SplineReportDesignations.d1
                                : SplineReportDesignations.d3
                            : SplineReportDesignations.d1;


                        // The same inner-circle rule applies here: shaft root for the shaft, hub
                        // tip for the hub; the hub is always labelled d1.
                        ParameterTolerances din5464MinorDiamTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? din5464Tolerance.ShaftRootDiam
                            : din5464Tolerance.HubTipDiam;

                        MinorDiameter = new TolerancedReportValue()
                        {
                            Nominal = din5464MinorDiamTolerance.Nominal.In_mm(),
                            UpperDev = din5464MinorDiamTolerance.UpperDev.In_mm(),
                            LowerDev = din5464MinorDiamTolerance.LowerDev.In_mm(),
                            Unit = mm.ShortName,
                            Tolerance = din5464MinorDiamTolerance.Name

                        };

                        // The outer-circle entries: shaft tip for the shaft, hub root for the hub.
                        ParameterTolerances din5464MajorDiamTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? din5464Tolerance.ShaftTipDiam
                            : din5464Tolerance.HubRootDiam;

                        MajorDiameter = new TolerancedReportValue()
                        {
                            Nominal = din5464MajorDiamTolerance.Nominal.In_mm(),
                            UpperDev = din5464MajorDiamTolerance.UpperDev.In_mm(),
                            LowerDev = din5464MajorDiamTolerance.LowerDev.In_mm(),
                            Unit = mm.ShortName,
                            Tolerance = din5464MajorDiamTolerance.Name
                        };

                        // Tooth thickness for the shaft, groove width for the hub.
                        ParameterTolerances din5464ToothWidthTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? din5464Tolerance.ShaftToothThick
                            : din5464Tolerance.HubToothWidth;

                        ToothWidth = new TolerancedReportValue()
                        {
                            Nominal = din5464ToothWidthTolerance.Nominal.In_mm(),
                            UpperDev = din5464ToothWidthTolerance.UpperDev.In_mm(),
                            LowerDev = din5464ToothWidthTolerance.LowerDev.In_mm(),
                            Unit = mm.ShortName,
                            Tolerance = din5464ToothWidthTolerance.Name
                        };
                        break;

                    case StrSplineStandard.DIN5471:
                    case StrSplineStandard.DIN5472:

                        Tolerance din5471_5472Tolerance = straight.ToleranceData;
                        TeethNumber = new SplineReportValue()
                        {
                            Nominal = straight.TeethNumber,
                            Unit = mm.ShortName
                        };


                        // DIN 5471 and DIN 5472 share this branch, because their tolerance entries
                        // and layout are the same.
                        ParameterTolerances din5471_5472MinorDiamTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? din5471_5472Tolerance.ShaftRootDiam
                            : din5471_5472Tolerance.HubTipDiam;
                        Designation = entityNumber == Machinery.JointPart.Shaft
                            ? SplineReportDesignations.d1
                            : SplineReportDesignations.d3;


                        MinorDiameter = new TolerancedReportValue()
                        {
                            Nominal = din5471_5472MinorDiamTolerance.Nominal.In_mm(),
                            UpperDev = din5471_5472MinorDiamTolerance.UpperDev.In_mm(),
                            LowerDev = din5471_5472MinorDiamTolerance.LowerDev.In_mm(),
                            Unit = mm.ShortName,
                            Tolerance = din5471_5472MinorDiamTolerance.Name

                        };

                        // Shaft tip for the shaft, hub root for the hub.
                        ParameterTolerances din5471_5472MajorDiamTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? din5471_5472Tolerance.ShaftTipDiam
                            : din5471_5472Tolerance.HubRootDiam;
                        Designation = entityNumber == Machinery.JointPart.Shaft
                            ? SplineReportDesignations.d2
                            : SplineReportDesignations.d4;


                        MajorDiameter = new TolerancedReportValue()
                        {
                            Nominal = din5471_5472MajorDiamTolerance.Nominal.In_mm(),
                            UpperDev = din5471_5472MajorDiamTolerance.UpperDev.In_mm(),
                            LowerDev = din5471_5472MajorDiamTolerance.LowerDev.In_mm(),
                            Tolerance = din5471_5472MajorDiamTolerance.Name,
                            Unit = mm.ShortName

                        };

                        Designation = entityNumber == Machinery.JointPart.Shaft
                            ? SplineReportDesignations.b1
                            : SplineReportDesignations.b2;


                        // Shaft tooth thickness for the shaft, hub groove width for the hub.
                        ParameterTolerances din5471_5472ToothWidthTolerance = entityNumber == Machinery.JointPart.Shaft
                            ? din5471_5472Tolerance.ShaftToothThick
                            : din5471_5472Tolerance.HubToothWidth;

                        ToothWidth = new TolerancedReportValue()
                        {
                            Nominal = din5471_5472ToothWidthTolerance.Nominal.In_mm(),
                            UpperDev = din5471_5472ToothWidthTolerance.UpperDev.In_mm(),
                            LowerDev = din5471_5472ToothWidthTolerance.LowerDev.In_mm(),
                            Tolerance = din5471_5472ToothWidthTolerance.Name,
                            Unit = mm.ShortName
                        };
                        break;
                }
            }
        }

        #endregion
    }
}
