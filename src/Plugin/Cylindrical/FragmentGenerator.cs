/*
 * Fits a 3D cylindrical gear or rack fragment to calculated geometry by finding its features
 * through text attributes and editing them in place. SetElementsParameters runs a fixed sequence.
 * SuppressOperations first rebuilds the general boolean and switches features on or off for the
 * prototype mode, then EditPaths rewrites the pipe paths. Only the modes that cut tooth cavities
 * go on to the sweep, the teeth array and the chevron mirror, and the drawing connector is updated
 * last. The second object of a rack pair uses an extrusion body with a linear teeth array, while
 * every other case uses a rotation body and a circular array. The editing steps after
 * SuppressOperations return false when a feature they need is missing, which stops the sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Cylindrical
{
    internal class FragmentGenerator : BaseGearFragmentEditor
    {
        GearPair gearPair;
        bool isPinion;
        GearData gearData;
        /// <summary>
        /// Prototype mode of this side, taken from FirstObject for the pinion and SecondObject for
        /// the gear. It decides which paths and operations are edited or suppressed.
        /// </summary>
        GearPrototypeMode prototypeMode;
        Document document;

        /// <summary>
        /// Resolves to null when gear data or its 3D output is missing, so each method that reads
        /// it checks it first. EditChevron relies on EditSweep having already made that check.
        /// </summary>
        Gears.Cylindrical.Calculation.CylindricalBodyElements bodyElements => isPinion ? gearData?.GeometricOutParametrs3D?.PinionElements : gearData?.GeometricOutParametrs3D?.GearElements;

        /// <summary>
        /// Text attribute names used to find the fragment's prototype objects. EditChevron also
        /// writes two of them onto objects it creates, so later runs find the same objects.
        /// </summary>
        const string AxisAndPathAttrName = "LorroRexCylindricalAxisAndPath";
        const string BodyContourPathAttrName = "LorroRexCylindricalBodyContour";
        const string ToothContourPathAttrName = "LorroRexCylindricalToothContour";
        const string SweepAttrName = "LorroRexCylindricalToothSweep";
        const string TeethArrayAttrName = "LorroRexCylindricalTeethArray";
        const string BooleanOperAttrName = "LorroRexCylindricalToothBoolean";
        const string WorkplaneAttrName = "LorroRexCylindricalWorkplane";
        const string SymmetryOperAttrName = "LorroRexCylindricalSymmetry";
        /// <summary>
        /// Shared by the rotation body and, for the rack's second object, by the extrusion that
        /// takes its place.
        /// </summary>
        const string RotationBodyAttrName = "LorroRexCylindricalRotationBody";
        const string GeneralBooleanOperAttrName = "LorroRexCylindricalGeneralBoolean";

        public FragmentGenerator(Document document, PrototypePath path, GearPair gearPair, bool isPinion, GearData gearData)
            : base(path)
        {
            this.document = document;
            this.gearPair = gearPair;
            this.isPinion = isPinion;
            this.gearData = gearData;
            prototypeMode = isPinion ? gearPair.Parameters.PrototypeMode.FirstObject : gearPair.Parameters.PrototypeMode.SecondObject;
        }

        protected override bool SetElementsParameters()
        {
            if (!base.SetElementsParameters() || gearData == null)
                return false;

            // Runs before any edit so that the general boolean's operands and the suppression
            // flags already match the mode. It reports no failure, so features missing there do
            // not stop the later steps.
            SuppressOperations();

            if (!EditPaths())
                return false;

            // Only the second object of a rack pair has an extrusion body whose lengths come from
            // the data.
            if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
            {
                if (!EditExtrusion())
                    return false;
            }

            // In Body mode the sweep, array and tooth boolean are suppressed, so they are left
            // unedited.
            if (prototypeMode == GearPrototypeMode.Full || prototypeMode == GearPrototypeMode.ToothCavities)
            {
                if (!EditSweep())
                    return false;

                if (!EditTeethArray())
                    return false;

                if (!EditChevron())
                    return false;
            }

            // The connector is updated in every mode. A false result from any step returns at
            // once, and this method does not undo edits already made by earlier steps.
            if (!EditConnectorParams())
                return false;

            return true;
        }

        bool EditPaths()
        {
            if (bodyElements == null)
                return false;

            // PipePathEditor takes a list of segments, so the single axis and body segments are
            // wrapped in one-element lists.
            var axisAndPath = new List<PipePathSegment> { bodyElements.AxisAndPath };
            var bodyContour = new List<PipePathSegment> { bodyElements.BodyContour };

            // Unlike the other two paths, the tooth contour is read from the side's contour list
            // in the 3D output rather than from bodyElements.
            var toothContourPipePathSegments = isPinion ? gearData.GeometricOutParametrs3D.PinionToothContour : gearData.GeometricOutParametrs3D.GearToothContour;

            // The axis path is edited in every mode. The body and tooth contour paths are edited
            // only in the modes that keep them.
            if (!EditPath(AxisAndPathAttrName, axisAndPath))
                return false;

            if (prototypeMode == GearPrototypeMode.Full || prototypeMode == GearPrototypeMode.Body)
            {
                if (!EditPath(BodyContourPathAttrName, bodyContour))
                    return false;
            }

            if (prototypeMode == GearPrototypeMode.Full || prototypeMode == GearPrototypeMode.ToothCavities)
            {
                if (!EditPath(ToothContourPathAttrName, toothContourPipePathSegments))
                    return false;
            }

            return true;
        }

        bool EditPath(string attribName, List<PipePathSegment> segments)
        {
            // A missing path object fails the edit; otherwise the result comes from
            // PipePathEditor.
            var path = FragmentDocument.GetObjectByAttribute<PipePath3D>(attribName);
            if (path == null)
                return false;

            var pathEditor = new PipePathEditor(path);

            return pathEditor.EditPath(segments);
        }

        bool EditSweep()
        {
            var sweptOper = GetSweptOper();
            if (sweptOper == null || bodyElements == null)
                return false;

            sweptOper.Transform = SweptSingleOperation.TransformType.ProfileCenterToPath;
            // The pair's SweepPrecision is converted into the fragment document's units before it
            // becomes the sweep tolerance.
            sweptOper.Tolerance = new Parameter(TFlexUtils.ConvertToDocUnits(FragmentDocument, gearPair.Parameters.SweepPrecision));
            sweptOper.Topology = SweptSingleOperation.TopologyType.CurvatureContinuous;
            // Existing discrete twists are removed from the last index down, so each removal
            // leaves the lower indexes unchanged. Afterwards the twist list holds only the
            // calculated rotation points.
            for (int i = sweptOper.CountTwistDiscrete() - 1; i >= 0; i--)
            {
                sweptOper.RemoveTwistDiscrete(i);
            }
            // Each calculated point becomes one discrete twist, a position in percent paired with
            // its value, added in list order.
            foreach (var twist in bodyElements.ToothContourRotation)
            {
                sweptOper.AddTwistDiscrete(new Parameter(twist.PositionPercent), new Parameter(twist.Value));
            }

            return true;
        }

        SweptSingleOperation GetSweptOper()
        {
            return FragmentDocument.GetObjectByAttribute<SweptSingleOperation>(SweepAttrName);
        }

        bool EditTeethArray()
        {
            // Rack second object: a linear array whose count and step are set explicitly, with the
            // step not taken from a vector.
            if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
            {
                var linearArray = FragmentDocument.GetObjectByAttribute<LinearArrayOperation>(TeethArrayAttrName);
                if (linearArray == null || bodyElements == null)
                    return false;

                linearArray.Direction1Type = ArrayDirectionType.Number;
                linearArray.Direction1Number = new Parameter(bodyElements.ToothArrayValue);
                linearArray.Direction1StepFromVector = false;
                linearArray.Direction1Step = new Parameter(bodyElements.LinearArrayStep);
            }
            else
            {
                var circularArray = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(TeethArrayAttrName);
                if (circularArray == null || bodyElements == null)
                    return false;

                // Circular case: the count is spread evenly over a full turn. For example, 24
                // teeth give a step of 360 / 24 = 15 degrees.
                int toothArrayValue = bodyElements.ToothArrayValue;

                circularArray.RotateType = ArrayDirectionType.StepAndNumber;
                circularArray.RotateNumber = new Parameter(toothArrayValue);
                circularArray.RotateStep = new Parameter(360.0 / toothArrayValue);
            }

            return true;
        }

        bool EditChevron()
        {
            // The tooth boolean must exist. The workplane and symmetry may be missing, and are
            // then created when a chevron is requested.
            var booleanOperation = FragmentDocument.GetObjectByAttribute<BooleanOperation>(BooleanOperAttrName);
            if (booleanOperation == null)
                return false;

            var workplane = FragmentDocument.GetObjectByAttribute<StandardWorkplane>(WorkplaneAttrName);

            var symmetry = FragmentDocument.GetObjectByAttribute<SymmetryOperation2>(SymmetryOperAttrName);

            bool hasChevron = gearPair.Parameters.ChevronInput.HasChevron;

            var operands = booleanOperation.SecondOperands;

            // Second operands are cleared in both branches, so without a chevron the tooth boolean
            // is left with no second operand here.
            operands.Clear();

            if (hasChevron)
            {
                if (workplane == null)
                {
                    // A new ZX workplane is tagged with the attribute so the next run finds and
                    // reuses it instead of creating another.
                    workplane = new StandardWorkplane(FragmentDocument, StandardWorkplane.StandardType.ZX);
                    workplane.GetAttributes().SetTextAttribute(WorkplaneAttrName, "1");
                }

                // The plane is offset by the Y of the calculated plane position point.
                // bodyElements is not null-checked here because EditSweep has already failed on a
                // null value.
                workplane.AddOffset = new Parameter(bodyElements.PlanePositionPoint.Y);

                if (symmetry == null)
                {
                    symmetry = new SymmetryOperation2(FragmentDocument, CopyBaseOperation2.Type.ObjectsList);
                    symmetry.GetAttributes().SetTextAttribute(SymmetryOperAttrName, "1");
                }


                // The mirror plane follows the workplane, and the symmetry's operation list is
                // reset to hold just the sweep. The mirrored sweep then becomes the tooth
                // boolean's second operand.
                symmetry.Plane = workplane.Geometry.Plane;
                symmetry.Operations.Clear();

                var sweptOper = GetSweptOper();
                // If the sweep is gone, the method fails after the workplane and symmetry may
                // already have been created or changed.
                if (sweptOper == null)
                    return false;

                symmetry.Operations.Add(sweptOper);

                operands.Add(symmetry);
            }
            else
            {
                // Without a chevron, any leftover workplane and symmetry are queued in
                // ObjectsToDelete rather than deleted here.
                if (workplane != null)
                    ObjectsToDelete.Add(workplane);

                if (symmetry != null)
                    ObjectsToDelete.Add(symmetry);
            }

            return true;
        }

        bool EditConnectorParams()
        {
            // Takes the first coordinate system from GetLCSs that passes
            // GostDrawingConnector.IsValid, and fails when there is none.
            var CS = Document3D.GetLCSs(FragmentDocument).FirstOrDefault(GostDrawingConnector.IsValid);
            if (CS == null)
                return false;

            var type = isPinion ? ToothType.Pinion : ToothType.Gear;

            var connector = new GostDrawingConnector(CS);
            // Gear data, pair parameters and the side's tooth type are written into the connector.
            connector.SetConnectorParameters(gearData, gearPair.Parameters, type);

            return true;
        }

        /// <summary>
        /// The rack body is extruded by the forward and backward lengths of the rack data.
        /// </summary>
        bool EditExtrusion()
        {
            // The rack body is looked up as a ThickenExtrusion under the attribute it shares with
            // the rotation body. LengthType is set to Length before the two lengths are assigned.
            var extrusion = FragmentDocument.GetObjectByAttribute<ThickenExtrusion>(RotationBodyAttrName);
            if (extrusion == null || bodyElements == null)
                return false;

            extrusion.LengthType = ThickenExtrusion.LengthValue.Length;
            extrusion.ForwardLength = new Parameter(bodyElements.RackLenghtLeft);
            extrusion.BackwardLength = new Parameter(bodyElements.RackLenghtRight);

            return true;
        }

        void SuppressOperations()
        {
            // Collects the general boolean, the side's body feature, the tooth boolean, the teeth
            // array and the sweep. If any one is missing, the method returns without touching
            // operands or suppression.
            BooleanOperation booleanOperation = FragmentDocument.GetObjectByAttribute<BooleanOperation>(GeneralBooleanOperAttrName);
            if (booleanOperation == null)
                return;

            Extrusion extrusion = null;
            Rotation rotation = null;
            if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
            {
                extrusion = FragmentDocument.GetObjectByAttribute<Extrusion>(RotationBodyAttrName);
                if (extrusion == null)
                    return;
            }
            else
            {
                rotation = FragmentDocument.GetObjectByAttribute<Rotation>(RotationBodyAttrName);
                if (rotation == null)
                    return;
            }

            var mainBooleanOperation = FragmentDocument.GetObjectByAttribute<BooleanOperation>(BooleanOperAttrName);
            if (mainBooleanOperation == null)
                return;

            // Typed as the base ArrayOperation so one variable holds either the linear or the
            // circular array.
            ArrayOperation arrayOper;
            if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
            {
                arrayOper = FragmentDocument.GetObjectByAttribute<LinearArrayOperation>(TeethArrayAttrName);
                if (arrayOper == null)
                    return;
            }
            else
            {
                arrayOper = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(TeethArrayAttrName);
                if (arrayOper == null)
                    return;
            }

            var sweptOper = FragmentDocument.GetObjectByAttribute<SweptSingleOperation>(SweepAttrName);
            if (sweptOper == null)
                return;


            // Operands are rebuilt from empty on every call, so repeated runs do not add
            // duplicates.
            booleanOperation.FirstOperands.Clear();
            booleanOperation.SecondOperands.Clear();


            switch (prototypeMode)
            {
                // Full: the body is the first operand and the teeth array the second, and every
                // feature is active.
                case GearPrototypeMode.Full:
                    {
                        if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
                            booleanOperation.FirstOperands.Add(extrusion);
                        else
                            booleanOperation.FirstOperands.Add(rotation);

                        booleanOperation.SecondOperands.Add(arrayOper);

                        if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
                            extrusion.Suppression = false;
                        else
                            rotation.Suppression = false;

                        mainBooleanOperation.Suppression = false;
                        sweptOper.Suppression = false;
                        arrayOper.Suppression = false;
                    }
                    break;
                // ToothCavities: the teeth array alone is the first operand and the body is
                // suppressed, so only the tooth features stay active.
                case GearPrototypeMode.ToothCavities:
                    {
                        booleanOperation.FirstOperands.Add(arrayOper);

                        if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
                            extrusion.Suppression = true;
                        else
                            rotation.Suppression = true;

                        mainBooleanOperation.Suppression = false;
                        sweptOper.Suppression = false;
                        arrayOper.Suppression = false;
                    }
                    break;
                // Body: the body alone is the first operand, and the tooth boolean, sweep and
                // array are suppressed. Any other mode value leaves the operands empty and the
                // suppression flags as they were.
                case GearPrototypeMode.Body:
                    {
                        if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
                            booleanOperation.FirstOperands.Add(extrusion);
                        else
                            booleanOperation.FirstOperands.Add(rotation);

                        if (gearPair.Parameters.Type == Gears.GeneralUtils.Type.Rack && !isPinion)
                            extrusion.Suppression = false;
                        else
                            rotation.Suppression = false;

                        mainBooleanOperation.Suppression = true;
                        sweptOper.Suppression = true;
                        arrayOper.Suppression = true;
                    }
                    break;
            }
        }
    }
}
