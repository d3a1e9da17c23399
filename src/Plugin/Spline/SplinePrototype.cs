/*
 * Turns a spline joint's input into the data the spline model is built from. SplineGeometry works
 * out the hub's rotation relative to the shaft from the binding info, then asks the joint's
 * geometric properties for a PrototypeData. It also fills in default chamfer and rounding values
 * by mapping the chosen standard and series to a nominal-size source. Each PrototypeData
 * constructor handles one tooth profile (involute, straight or serration). It runs a point
 * calculator for the shaft and hub sections, sizes the hub removal cylinder, and builds the shaft
 * sweep path with SweepPathOperation.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Spline
{
    /// <summary>
    /// Геометрия шлицевого соединения
    /// </summary>
    class SplineGeometry
    {
        /// <summary>
        /// The joint whose input supplies the creation info and the prototype data; it is set in
        /// the constructor.
        /// </summary>
        protected ProxyObjects.SplineJoint _splineJoint = null;

        #region Свойства
        public PrototypeData Prototype { get; private set; }

        /// <summary>
        /// Read through to the joint's input on every access, so it reflects later changes to that
        /// input.
        /// </summary>
        internal SplineCreationInfo CreationInfo
        {
            get { return _splineJoint.Input.SplineCreationInfo; }
        }

        /// <summary>
        /// Replaced by a new default instance each time RecalculateOrientation runs, so a binding
        /// without enough data leaves the defaults in place.
        /// </summary>
        public SplineDetailOrientation Orientation { get; set; } = new SplineDetailOrientation();

        #endregion

        public SplineGeometry(ProxyObjects.SplineJoint splineJoint, SplineJointBindingInfo binding)
        {
            // Needs only the binding, so it can run before _splineJoint is assigned.
            RecalculateOrientation(binding);
            _splineJoint = splineJoint;
            // Built once here from the joint's current geometric properties; a later change to the
            // input does not rebuild it.
            Prototype = _splineJoint.Input.GeometricProperties.Geometry.GetPrototypeData(splineJoint);
        }

        /// <summary>
        /// Measures the angle from the shaft's edge-point direction to the hub's, taken about the
        /// shaft face normal, and stores its negative as the hub rotation.
        /// </summary>
        private void RecalculateOrientation(SplineJointBindingInfo bindingInfo)
        {
            Orientation = new SplineDetailOrientation();
            // Both a hub and a shaft binding are needed to compare the two directions; otherwise
            // the orientation stays at its defaults.
            if (!bindingInfo.HasHubBinding || !bindingInfo.HasShaftBinding)
                return;

            var shaftFaceNormal = bindingInfo.Shaft.Geometry?.FaceNormal;
            var shaftEdgePointDir = bindingInfo.Shaft.LocalPoints?.DirectionToEdgePoint;
            var hubEdgePointDir = bindingInfo.Hub.LocalPoints?.DirectionToEdgePoint;
            // Any one missing vector means the angle cannot be measured, so the defaults are kept.
            if (shaftFaceNormal == null || shaftEdgePointDir == null || hubEdgePointDir == null)
                return;

            var computedAngle = shaftEdgePointDir.GetAngle(hubEdgePointDir, shaftFaceNormal);
            var hubFaceNormal = bindingInfo.Hub.Geometry.FaceNormal;

            // A negative product of the two face normals makes the faces point opposite ways, so
            // the sign of the measured angle is reversed. For example, a measured 30 becomes -30,
            // and the hub rotation is then 30.
            if (shaftFaceNormal * hubFaceNormal < 0)
                computedAngle *= -1;

            // The sign is reversed so that the hub turns back onto the shaft's edge-point
            // direction.
            Orientation.HubRotationAngle = - computedAngle;
        }

        /// <summary>
        /// Writes default input for a new joint. It first sets the nominal-size source from the
        /// geometry, then sets rounding at the tooth roots and chamfer by length and angle at the
        /// tooth tips, for both hub and shaft. Last, it sets the default chamfer values for that
        /// source.
        /// </summary>
        internal static void InitializeDefaultInput(SplineJointInput input)
        {
            // The row id that picks the nominal size in the standard table for the table-based
            // sources below.
            var nominalSizeItemId = input.GeometricProperties.Geometry.NominalSizeItemIndex;
            // The source type has to be stored before the switch, because the switch branches on
            // it.
            input.GeometricProperties.NominalSizeSourceType = SwitchSourseType(input.GeometricProperties.Geometry);
            var x = input.GeometricProperties.NominalSizeSourceType;

            var chamInput = input.ChamferInput;
            chamInput.HubToothRoot.ChamferRoundingType = ChamferRoundingType.Rounding;
            chamInput.HubToothTip.ChamferRoundingType = ChamferRoundingType.ChamferByLengthAngle;
            chamInput.ShaftToothRoot.ChamferRoundingType = ChamferRoundingType.Rounding;
            chamInput.ShaftToothTip.ChamferRoundingType = ChamferRoundingType.ChamferByLengthAngle;

            switch (x)
            {
                //Standard
                case SplineNominalSizeSourceType.Gost1139_Table1Light:
                    // For the table-based standards, the row whose Id matches the nominal size
                    // gives the values. The hub chamfer goes to both the hub's root and tip, and
                    // the shaft chamfer to both of the shaft's.
                    var gost1139Table1LightItem = StandardTables.Instance.Gost1139Table1Light.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(gost1139Table1LightItem.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(gost1139Table1LightItem.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(gost1139Table1LightItem.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(gost1139Table1LightItem.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.Gost1139_Table2Medium:
                    var gost1139Table2MediumItem = StandardTables.Instance.Gost1139Table2Medium.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(gost1139Table2MediumItem.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(gost1139Table2MediumItem.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(gost1139Table2MediumItem.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(gost1139Table2MediumItem.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.Gost1139_Table3Heavy:
                    var gost1139Table3HeavyItem = StandardTables.Instance.Gost1139Table3Heavy.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(gost1139Table3HeavyItem.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(gost1139Table3HeavyItem.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(gost1139Table3HeavyItem.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(gost1139Table3HeavyItem.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.ISO14_Table1Light:
                    var iso14Table1LightItem = StandardTables.Instance.Iso14Table1Light.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(iso14Table1LightItem.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(iso14Table1LightItem.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(iso14Table1LightItem.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(iso14Table1LightItem.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.ISO14_Table1Medium:
                    var iso14Table1MediumItem = StandardTables.Instance.Iso14Table1Medium.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(iso14Table1MediumItem.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(iso14Table1MediumItem.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(iso14Table1MediumItem.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(iso14Table1MediumItem.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.DIN5471:
                    var din5471Item = StandardTables.Instance.Din5471.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(din5471Item.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(din5471Item.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(din5471Item.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(din5471Item.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.DIN5472:
                    var din5472Item = StandardTables.Instance.Din5472.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(din5472Item.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(din5472Item.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(din5472Item.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(din5472Item.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.DIN5464:
                    var din5464Item = StandardTables.Instance.Din5464.Rows.FirstOrDefault(it => it.Id == nominalSizeItemId);
                    chamInput.HubToothRoot.DefaultSplineValues(din5464Item.HubToothChamfer);
                    chamInput.HubToothTip.DefaultSplineValues(din5464Item.HubToothChamfer);
                    chamInput.ShaftToothRoot.DefaultSplineValues(din5464Item.ShaftToothChamfer);
                    chamInput.ShaftToothTip.DefaultSplineValues(din5464Item.ShaftToothChamfer);
                    break;
                case SplineNominalSizeSourceType.DIN5481:
                case SplineNominalSizeSourceType.OST100092:
                    // Serration sources take their chamfer from the module instead of a table. If
                    // the geometry is not serration properties, the chamfer values are left as
                    // they were.
                    var serrInput = input.GeometricProperties.Geometry as SerrationGeometricProperties;
                    if (serrInput != null)
                    {
                        // Rounded to two decimals: module 1.25 gives 0.25; module
                        // 3 gives 0.6.
                        var defChamValue = Math.Round(0.2d * serrInput.Module, 2);
                        chamInput.HubToothRoot.DefaultSplineValues(defChamValue);
                        chamInput.HubToothTip.DefaultSplineValues(defChamValue);
                        chamInput.ShaftToothRoot.DefaultSplineValues(defChamValue);
                        chamInput.ShaftToothTip.DefaultSplineValues(defChamValue);
                    }
                    break;
                case SplineNominalSizeSourceType.GOST6033:
                case SplineNominalSizeSourceType.DIN5480:
                case SplineNominalSizeSourceType.ISO4156:
                case SplineNominalSizeSourceType.OST100086:
                    // Involute sources also derive the chamfer from the module, but with a factor
                    // of 0.1.
                    var involInput = input.GeometricProperties.Geometry as InvoluteGeometricProperties;
                    if (involInput != null)
                    {
                        // For example, module 3 gives 0.3 and module 2 gives 0.2, after rounding
                        // to two decimals.
                        var defChamValue = Math.Round(0.1d * involInput.Module, 2);
                        chamInput.HubToothRoot.DefaultSplineValues(defChamValue);
                        chamInput.HubToothTip.DefaultSplineValues(defChamValue);
                        chamInput.ShaftToothRoot.DefaultSplineValues(defChamValue);
                        chamInput.ShaftToothTip.DefaultSplineValues(defChamValue);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps the geometry type together with its standard (and, for straight splines, its
        /// series) to the table or standard that supplies nominal sizes.
        /// </summary>
        private static SplineNominalSizeSourceType SwitchSourseType(SplineGeometricProperties splineGemetry)
        {
            // This is the result for any combination that no branch below matches, including a
            // serration or involute standard not listed.
            var res = SplineNominalSizeSourceType.Gost1139_Table1Light;

            if (splineGemetry is StraightGeometricProperties stright)
            {
                if (stright.Standard == StrSplineStandard.GOST1139)
                {
                    // Under GOST 1139, a series other than Light, Medium or Heavy keeps the Light
                    // table.
                    if (stright.Gost1139Iso14SplineSeries == SplineSerieGOST1139ISO14.Light)
                        res = SplineNominalSizeSourceType.Gost1139_Table1Light;
                    else if (stright.Gost1139Iso14SplineSeries == SplineSerieGOST1139ISO14.Medium)
                        res = SplineNominalSizeSourceType.Gost1139_Table2Medium;
                    else if (stright.Gost1139Iso14SplineSeries == SplineSerieGOST1139ISO14.Heavy)
                        res = SplineNominalSizeSourceType.Gost1139_Table3Heavy;
                }
                else if (stright.Standard == StrSplineStandard.ISODIN14)
                {
                    // ISO 14 has only Light and Medium tables here, so Heavy or any other series
                    // falls back to Light. For example, ISODIN14 with Heavy gives
                    // ISO14_Table1Light.
                    if (stright.Gost1139Iso14SplineSeries == SplineSerieGOST1139ISO14.Light)
                        res = SplineNominalSizeSourceType.ISO14_Table1Light;
                    else if (stright.Gost1139Iso14SplineSeries == SplineSerieGOST1139ISO14.Medium)
                        res = SplineNominalSizeSourceType.ISO14_Table1Medium;
                    else
                        res = SplineNominalSizeSourceType.ISO14_Table1Light;
                }
                else if (stright.Standard == StrSplineStandard.DIN5471)
                    res = SplineNominalSizeSourceType.DIN5471;
                else if (stright.Standard == StrSplineStandard.DIN5472)
                    res = SplineNominalSizeSourceType.DIN5472;
                else if (stright.Standard == StrSplineStandard.DIN5464)
                    res = SplineNominalSizeSourceType.DIN5464;
            }
            else if (splineGemetry is SerrationGeometricProperties serrat)
            {
                if (serrat.Standard == SerrSplineStandard.DIN5481)
                    res = SplineNominalSizeSourceType.DIN5481;
                else if (serrat.Standard == SerrSplineStandard.OST100092)
                    res = SplineNominalSizeSourceType.OST100092;
            }
            else if (splineGemetry is InvoluteGeometricProperties involute)
            {
                if (involute.Standard == InvoluteSplineStandard.DIN5480)
                    res = SplineNominalSizeSourceType.DIN5480;
                else if (involute.Standard == InvoluteSplineStandard.GOST6033)
                    res = SplineNominalSizeSourceType.GOST6033;
                else if (involute.Standard == InvoluteSplineStandard.ISO4156)
                    res = SplineNominalSizeSourceType.ISO4156;
                else if (involute.Standard == InvoluteSplineStandard.OST1_00086)
                    res = SplineNominalSizeSourceType.OST100086;
            }

            return res;
        }
    }

    /// <summary>
    /// The sizes, sections and sweep path needed to build a spline's shaft and hub solids. The
    /// parameterless constructor leaves the sections and cylinder empty and the numbers at zero.
    /// </summary>
    class PrototypeData
    {
        #region Свойства

        /// <summary>
        /// The cylinder cut from the hub; its diameter depends on the profile, and its height is
        /// the hub spline length.
        /// </summary>
        public Cylinder HubRemoveBody { get; set; } = new Cylinder();
        public PipePathOperation ShaftSplineSection { get; set; } = new PipePathOperation();
        public PipePathOperation HubSplineSection { get; set; } = new PipePathOperation();
        public PipePathOperation ShaftSweepPath { get; set; } = new PipePathOperation();
        /// <summary>
        /// A double so that it can hold the halved count of double-tooth involute splines.
        /// </summary>
        public double TeethNumber { get; set; }
        public double HubExtrusionLength { get; set; }
        /// <summary>
        /// Holds the input's initial rotation angle, kept separately from the user's rotation
        /// angle.
        /// </summary>
        public double AdditionalAngle { get; set; }
        public double UserRotationAngle { get; set; }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Builds empty spline model
        /// </summary>
        public PrototypeData() { }

        /// <summary>
        /// Builds involute spline model
        /// </summary>
        public PrototypeData(InvoluteGeometricProperties.PrototypeInput input)
        {
            // The calculator builds both the shaft and hub sections for the involute profile from
            // the same input.
            var shape = new InvoluteSplinePointCalc(input);

            HubRemoveBody.Height = input.HubSplineLength;
            HubExtrusionLength = input.HubSplineLength;
            ShaftSplineSection = shape.output.ShaftSplineSection;
            HubSplineSection = shape.output.HubSplineSection;

            // A rounded bottom sizes the removal cylinder from the hub cylinder radius; any other
            // bottom uses the hub root circle.
            if (input.Bottom == InvoluteSplineBottom.Rounded)
            {
                HubRemoveBody.Diameter = input.HubGeomObj.RadiusOfHubCylinder * 2;
            }
            else
            {
                HubRemoveBody.Diameter = input.HubGeomObj.HubRootDiamCircle.Radius * 2;
            }

            double teethNumber = input.SegmentCalcInput.TeethNumber;
            // A double tooth halves the count; for example, 24 teeth give 12.
            TeethNumber = input.DoubleTooth ? teethNumber / 2 : teethNumber;

            // For involute splines, the sweep runs at the shaft's sweep operation diameter.
            ShaftSweepPath = SweepPathOperation(PartOfConnection.Shaft, input.WheelCutter, input.Tool, input.ShaftGeomObj.SweepOpertionDiameter, input.ShaftSplineLength);
            AdditionalAngle = input.InitialRotationAngle;
            UserRotationAngle = input.UserRotationAngle;
        }

        /// <summary>
        /// Builds straight spline model
        /// </summary>
        public PrototypeData(StraightGeometricProperties.PrototypeInput input)
        {
            // The calculator gets the shaft and hub geometry, the chamfer and rounding, and the
            // wheel cutter value, and produces both sections.
            StraightSplinePointCalc straightCalcs = new StraightSplinePointCalc(input.StraightSplineCalc, input.ShaftGeomObj, input.HubGeomObj, input.ChamferRounding, input.WheelCutter);

            HubSplineSection = straightCalcs.Output.HubSplineSection;
            ShaftSplineSection = straightCalcs.Output.ShaftSplineSection;

            // For straight splines, the sweep runs at the diameter of the shaft's d circle, and
            // the removal cylinder uses the hub's D circle.
            ShaftSweepPath = SweepPathOperation(PartOfConnection.Shaft, input.WheelCutter, input.Tool, input.ShaftGeomObj.SplineCircle_d.Radius * 2, input.ShaftSplineLength);
            HubRemoveBody.Diameter = 2 * input.HubGeomObj.SplineCircle_D.Radius;
            HubRemoveBody.Height = input.HubSplineLength;
            HubExtrusionLength = input.HubSplineLength;
            TeethNumber = input.TeethNumber;
            AdditionalAngle = input.InitialRotationAngle;
            UserRotationAngle = input.UserRotationAngle;
        }

        /// <summary>
        /// Builds serration spline model
        /// </summary>
        public PrototypeData(SerrationGeometricProperties.PrototypeInput input)
        {
            // The serration calculator always supplies the hub section; the shaft section depends
            // on the shaft section type below.
            SerrationSplinePointCalc serrationCalcs = new SerrationSplinePointCalc(input.SerrSegmentCalcInput, input.ShaftSerrGeomObj, input.ChamferRounding, input.WheelCutter);

            HubSplineSection = serrationCalcs.output.HubSplineSection;

            // Only a serration shaft section takes the serration profile; any other type gets an
            // involute section computed from the input's involute data.
            if (input.Section == SerratShaftSection.Serration)
            {
                ShaftSplineSection = serrationCalcs.output.ShaftSplineSection;
            }
            else
            {
                InvoluteSplineSection involute = new InvoluteSplineSection();
                ShaftSplineSection = involute.InvoluteShaftSectionCalc(input.InvoluteData, input.ShaftSerrGeomObj);
            }
            // For serration splines, the sweep runs at the shaft's wheel cutter diameter.
            double wheelCutterDiam = input.ShaftSerrGeomObj.WheelCutterDiameter;
            double dfDiam = input.ShaftSerrGeomObj.Diam_df.Radius;
            ShaftSweepPath = SweepPathOperation(PartOfConnection.Shaft, input.WheelCutter, input.Tool, wheelCutterDiam, input.ShaftSplineLength);

            // A half-circle bottom widens the removal cylinder by the groove circle. For example,
            // a df1 radius of 10 with a groove radius of 1 gives a diameter of 22.
            if (input.Versions == SerrationVersions.HalfCircleBottom)
                HubRemoveBody.Diameter = (input.ShaftSerrGeomObj.Diam_df1.Radius + input.ShaftSerrGeomObj.HubHCircleInGroove.Radius) * 2;
            else
                HubRemoveBody.Diameter = input.ShaftSerrGeomObj.Diam_df1.Radius * 2;

            HubRemoveBody.Height = input.HubSplineLength;
            HubExtrusionLength = input.HubSplineLength;

            TeethNumber = input.TeethNumber;
            AdditionalAngle = input.InitialRotationAngle;
            UserRotationAngle = input.UserRotationAngle;
        }

        #endregion

        /// <summary>
        /// Builds the sweep path in a local frame where X runs along the shaft axis and Z is
        /// radial. A straight groove segment runs at the inner radius for the spline length. With a
        /// wheel cutter on the shaft, a closed outline follows it, running out by the cutter and
        /// back over the top to the start. Each constructor in this class passes its WheelCutter
        /// value as cutterDiam.
        /// </summary>
        public PipePathOperation SweepPathOperation(PartOfConnection part, double cutterDiam, ToolGeometry tool, double innerDiam, double splineLength)
        {

            var hubPipe = new PipePathOperation();
            var groovePath = new PipePathSegment();
            var shaftPipe = new PipePathSegment();
            var lineSegStart = new PipePathPoint();
            var lineSegEnd = new PipePathPoint();
            var firstArc_0 = new PipePathPoint();
            var firstArc_1 = new PipePathPoint();
            var secondArc_0 = new PipePathPoint();
            var shaftEnd = new PipePathPoint();
            var secondArc_1 = new PipePathPoint();
            var roundingArc = new PipePathPoint();

            // When the tool is not a wheel cutter, or its diameter is zero, 50 is used as the
            // cutter diameter.
            if (tool != ToolGeometry.WheelCutter || (TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(cutterDiam, 0)))
                cutterDiam = 50d;

            //Line points
            lineSegStart.Z = innerDiam / 2;
            // The start lies on the inner radius at the axial origin, and the groove end is
            // splineLength further along X at the same radius.
            lineSegStart.X = 0;
            lineSegStart.Y = 0;
            lineSegEnd.Z = lineSegStart.Z;
            lineSegEnd.X = lineSegStart.X + splineLength;
            lineSegEnd.Y = lineSegStart.Y;

            // Arcs
            firstArc_0.Z = lineSegEnd.Z;
            // Trace with inner diameter 20, length 30 and cutter 50. The groove runs from X 0 to X
            // 30 at Z 10, and the outline goes out to X 55 and up to Z 60 with a rounding of 25.
            firstArc_0.X = lineSegEnd.X + cutterDiam / 2;
            firstArc_0.Y = lineSegEnd.Y;
            firstArc_0.Rounding = cutterDiam / 2;
            firstArc_1.Z = lineSegEnd.Z + cutterDiam;
            firstArc_1.X = firstArc_0.X;
            firstArc_1.Y = firstArc_0.Y;
            firstArc_1.Rounding = cutterDiam / 2;

            // Continuing the trace, the outline comes back to X 30 at Z 60, then reaches the axial
            // origin at Z 60 with no rounding.
            secondArc_0.Z = lineSegEnd.Z + cutterDiam;
            secondArc_0.X = lineSegEnd.X;
            secondArc_0.Y = lineSegEnd.Y;
            secondArc_0.Rounding = cutterDiam / 2;
            shaftEnd.Z = secondArc_0.Z;
            shaftEnd.X = lineSegStart.X;
            shaftEnd.Y = lineSegStart.Y;
            shaftEnd.Rounding = 0;
            secondArc_1.Z = shaftEnd.Z;
            // Continuing the trace, the outline reaches X -25 at Z 60, half a cutter diameter
            // before the axial origin, with a rounding of 25.
            secondArc_1.X = -cutterDiam / 2;
            secondArc_1.Y = shaftEnd.Y;
            secondArc_1.Rounding = cutterDiam / 2;

            // Continuing the trace, the outline drops to Z 10 at X -25, rounded, before closing at
            // the start.
            roundingArc.Z = firstArc_0.Z;
            roundingArc.X = secondArc_1.X;
            roundingArc.Y = firstArc_0.Y;
            roundingArc.Rounding = cutterDiam / 2;

            // The groove holds only the two line points.
            groovePath.Points.Add(lineSegStart);
            groovePath.Points.Add(lineSegEnd);
            groovePath.PipePath = SegmentPipePathType.Arc;

            // The outline begins where the groove ends and closes with a copy of the start point.
            shaftPipe.Points.Add(lineSegEnd);
            shaftPipe.Points.Add(firstArc_0);
            shaftPipe.Points.Add(firstArc_1);
            shaftPipe.Points.Add(secondArc_0);
            shaftPipe.Points.Add(shaftEnd);
            shaftPipe.Points.Add(secondArc_1);
            shaftPipe.Points.Add(roundingArc);
            shaftPipe.Points.Add(lineSegStart.Copy());

            shaftPipe.PipePath = SegmentPipePathType.Arc;

            // Only a wheel cutter on the shaft adds the outline after the groove.
            if (tool == ToolGeometry.WheelCutter && part == PartOfConnection.Shaft)
            {
                hubPipe.PipePathSegments.Clear();
                hubPipe.PipePathSegments.Add(groovePath);
                hubPipe.PipePathSegments.Add(shaftPipe);
            }
            else if (tool != ToolGeometry.WheelCutter || part == PartOfConnection.Hub)
            {
                // Without a wheel cutter, or for the hub, only the groove is swept.
                hubPipe.PipePathSegments.Clear();
                hubPipe.PipePathSegments.Add(groovePath);
            }

            return hubPipe;
        }
    }
}
