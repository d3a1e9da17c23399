/*
 * Builds the planar profiles that are revolved about the X axis to form shaft bodies, stored as
 * PipePathData segments with a placement in Transformation. Constructors cover a single cylinder
 * or cone step, a bevel or worm contour, and paths computed from the whole shaft. CalculatePath
 * rebuilds PipePathData for the requested part. The outer contour concatenates each outer step's
 * own point segment. The internal contour adds connecting points wherever bore steps leave gaps,
 * and drops to the axis at the shaft's end. For the full profile, the internal and outer segments
 * are joined end to end into one loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;

namespace TFlex.Gears.Plugin.Shaft
{
    internal class ShaftRotationGeneratorInput : ShaftGeneratorInput.BaseItem
    {
        internal List<PipePathSegment> PipePathData { get; set; }
        public ShaftRotationGeneratorInput(ShaftOperation shaft, CylinderStepInput cyl, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            PipePathData = new List<PipePathSegment>();
            // The profile is a closed rectangle between the axis and the radius, with the first
            // and last points coinciding. Example: a diameter of 40 mm and a length of 100 mm give
            // (0,0), (0,20), (100,20), (100,0), (0,0).
            var segment = new PipePathSegment();
            // 0
            segment.Points.Add(new PipePathPoint(0, 0, 0));
            // 1
            segment.Points.Add(new PipePathPoint(0, cyl.Diameter.In_mm() / 2, 0));
            // 2
            segment.Points.Add(new PipePathPoint(cyl.Length.In_mm(), cyl.Diameter.In_mm() / 2, 0));
            // 3
            segment.Points.Add(new PipePathPoint(cyl.Length.In_mm(), 0, 0));
            // 4
            segment.Points.Add(new PipePathPoint(0, 0, 0));
            PipePathData.Add(segment);
            // The points start at x = 0, so the step's start coordinate is applied as a
            // translation along X.
            Transformation.AddTranslation(cyl.StartCoordinate, LeadingAxis.X);
        }
        public ShaftRotationGeneratorInput(ShaftOperation shaft, ConeStepInput cone, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            PipePathData = new List<PipePathSegment>();
            var segment = new PipePathSegment();
            segment.Points.Add(new PipePathPoint(0, 0, 0));
            // The cone profile is a trapezoid whose ends sit at half of each end diameter. A cone
            // from diameter 40 to 20 over 50 mm reaches y = 20 at x = 0 and y = 10 at x = 50.
            segment.Points.Add(new PipePathPoint(0, cone.DiameterLeft.In_mm() / 2, 0));
            segment.Points.Add(new PipePathPoint(cone.Length.In_mm(), cone.DiameterRight.In_mm() / 2, 0));
            segment.Points.Add(new PipePathPoint(cone.Length.In_mm(), 0, 0));
            segment.Points.Add(new PipePathPoint(0, 0, 0));
            PipePathData.Add(segment);
            Transformation.AddTranslation(cone.StartCoordinate, LeadingAxis.X);
        }
        public ShaftRotationGeneratorInput(ShaftOperation shaft, ShaftStepModificationInput.BevelBodyContourInformation contour, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            PipePathData = new List<PipePathSegment>();
            var segment = new PipePathSegment();
            // The bevel contour yields an empty segment, and only its transforms are taken over.
            PipePathData.Add(segment);
            Transformation.Assign(contour.Transforms);
        }
        public ShaftRotationGeneratorInput(ShaftOperation shaft, ShaftStepModificationInput.WormBodyContourInformation contour, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            PipePathData = new List<PipePathSegment>();
            var segment = new PipePathSegment();
            // The worm contour supplies both the points and the transforms.
            segment.Points = contour?.GetPoints();
            PipePathData.Add(segment);
            Transformation.Assign(contour.Transforms);
        }
        public ShaftRotationGeneratorInput(ShaftOperation shaft, ShaftGeometryChecker checker, GeneratedPath generatedPath, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            CalculatePath(checker, generatedPath);
        }
        public ShaftRotationGeneratorInput(ShaftOperation shaft, GeneratedPath generatedPath, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            CalculatePath(generatedPath);
        }
        /// <summary>
        /// Расчет траектории 
        /// </summary>
        /// <param name="generatedPath">какую часть контура шага надо вычислить</param>
        internal void CalculatePath(GeneratedPath generatedPath)
        {
            // Re-checks the geometry first, so the checker reflects the current steps.
            var geom = _shaft.Input.Geometry;
            geom.CheckGeometry();
            var checker = geom.GeometryChecker;
            CalculatePath(checker, generatedPath);
        }
        /// <summary>
        /// Расчет траектории 
        /// </summary>
        /// <param name="generatedPath">какую часть контура шага надо вычислить</param>
        internal void CalculatePath(ShaftGeometryChecker checker, GeneratedPath generatedPath)
        {
            // Each call starts from a new list, so repeated calls replace the path rather than
            // extend it.
            PipePathData = new List<PipePathSegment>();
            // The shaft length is the end coordinate of the last outer step. The outer step list
            // must not be empty, because Last throws on an empty sequence.
            var outMaxLength = _geometry.OuterShaftSteps.List.Last().Body.EndCoordinate;
            var internSteps = _geometry.InternalShaftSteps.List;
            switch (generatedPath)
            {
                // InnerWithGaps and any unlisted value leave PipePathData empty.
                default:
                    break;
                case GeneratedPath.Outer:
                    PipePathData.Add(GenerateOuter(_geometry.OuterShaftSteps, checker));
                    break;
                case GeneratedPath.Inner:                   
                    if (internSteps.Count != 0)
                    {
                        PipePathData.Add(GenerateInternal(_geometry.InternalShaftSteps, checker, outMaxLength));
                    }
                    break;
                case GeneratedPath.Full:
                    // In full mode the internal points come back reversed, running from the far
                    // end toward the start.
                    var outShaft = GenerateOuter(_geometry.OuterShaftSteps, checker, true);
                    var intShaft = GenerateInternal(_geometry.InternalShaftSteps, checker, outMaxLength, true);
                    // идиотский способ связать 2 сегмента
                    intShaft.Points.Add(outShaft.Points.First());
                    // After these two appends, the internal segment ends where the outer one
                    // starts and the outer segment ends where the internal one starts, so together
                    // they form one closed loop. The internal segment is listed first.
                    outShaft.Points.Add(intShaft.Points.First());
                    PipePathData.Add(intShaft);
                    PipePathData.Add(outShaft);
                    break;
                case GeneratedPath.InnerWithGaps:
                    break;
            }
        }

        private void ClosePath(PipePathSegment outerSegment, PipePathSegment internalSegment)
        {
            outerSegment.Points.Insert(0, internalSegment.Points.Last());
            outerSegment.Points.Add(internalSegment.Points.First());
        }

        private PipePathSegment GenerateOuter(StepList input, ShaftGeometryChecker checker, bool forFull = false)
        {
            var dd = input.List.Last().Body.EndCoordinate;
            var res = new PipePathSegment();
            foreach (var step in input.List)
            {
                // Each outer step supplies its own points, based on its dimensions relative to the
                // neighbouring steps. The segments are concatenated in list order, with no
                // connecting points added.
                var points = step.StepPointSegment(step.DimensionsRelativeNextAndPrev).Points;
                res.Points.AddRange(points);
            }
            return res;
        }
        private PipePathSegment GenerateOuterPreview(StepList input, ShaftGeometryChecker checker, bool forFull = false)
        {
            var dd = input.List.Last().Body.EndCoordinate;
            var res = new PipePathSegment();
            foreach (var step in input.List)
            {
                // Performs the same concatenation as GenerateOuter, but uses each step's preview
                // points.
                var points = step.PointsForPreview(step.DimensionsRelativeNextAndPrev);
                res.Points.AddRange(points);
            }
            return res;
        }
        private PipePathSegment GenerateInternal(StepList input, ShaftGeometryChecker checker, double maxLength, bool forFull = false)
        {
            var res = new PipePathSegment();
            // An empty step list, or one holding only zero-length steps, gives an empty segment.
            if (input.List.Count == 0)
            {
                return res;
            }

            // Zero-length steps are dropped, so they add neither points nor gaps. Previous and
            // Next below come from the steps themselves, not from this filtered list.
            var nonZeroSteps = input.List.Where(x => !x.Body.Length.Value.DoublesAreEqual(0)).ToList();
            if (nonZeroSteps.Count == 0)
            {
                return res;
            }
            var firstStep = nonZeroSteps.First();
            var lastStep = nonZeroSteps.Last();
            // входим в наружнее диаметр
            if (nonZeroSteps.Count != 1)
            {
                // With more than one bore step, the path starts at x = 0 on the first step's left
                // diameter. In full mode that point is skipped when the first step already starts
                // at 0.
                if (!forFull)
                {
                    res.Points.Add(new PipePathPoint(0, firstStep.Body.DiameterLeft.In_mm(), 0));
                }
                else
                {
                    if (!firstStep.Body.StartCoordinate.DoublesAreEqual(0))
                    {
                        res.Points.Add(new PipePathPoint(0, firstStep.Body.DiameterLeft.In_mm(), 0));
                    }
                }
            }

            foreach (var step in nonZeroSteps)
            {
                var previousStep = step.Previous;
                // подъем
                if (previousStep != null && previousStep.Body.EndCoordinate != step.Body.StartCoordinate || previousStep == null && step.Body.StartCoordinate != 0)
                {
                    var point = new PipePathPoint(step.Body.StartCoordinate, previousStep != null ? previousStep.Body.DiameterRight.In_mm() : step.Body.DiameterLeft.In_mm(), 0);
                    res.Points.Add(point);
                }
                // The step's points use the checked diameters stored for its index.
                var points = step.StepPointSegment(checker.InternalStepDiamsCheched[step.Index]).Points;
                res.Points.AddRange(points);
                var nextStep = step.Next;
                // спуск
                if (nextStep != null && nextStep.Body.StartCoordinate != step.Body.EndCoordinate)
                {
                    var point = new PipePathPoint(step.Body.EndCoordinate, nextStep.Body.DiameterLeft.In_mm(), 0);
                    res.Points.Add(point);
                }
            }
            // выходим в наружсний диаметр
            if (!forFull)
            {
                // Outside full mode the path leaves at the end of the last listed step, which may
                // be a zero-length one. The exit point uses the last non-zero step's right
                // diameter.
                var lastCoord = input.List.Last().Body.EndCoordinate;
                res.Points.Add(new PipePathPoint(lastCoord, lastStep.Body.DiameterRight.In_mm(), 0));
            }
            // чтобы не разрывался путь при генерации контура БД 
            if (input.List.Count == 0 || lastStep.Body.EndCoordinate != maxLength)
            {
                // When the bore stops short of the shaft end, a point on the axis at maxLength
                // carries the path on to the end.
                res.Points.Add(new PipePathPoint(maxLength, 0, 0));
            }

            if (forFull)
            {
                // Reversal makes the internal path run from the shaft end back toward the start,
                // ready to be joined with the outer path.
                res.Points.Reverse();
            }
            return res;
        }

        public override string GetPrototypePath()
        {
            return Properties.Resources.IDS_Constants_Shaft_RotationPrototypePath;
        }

        public override string GetPrefix()
        {
            return Properties.Resources.IDS_Shaft_RotationPrototypePrefix;
        }

        /// <summary>
        /// Selects which part of the profile CalculatePath builds.
        /// </summary>
        internal enum GeneratedPath
        {
            Outer,
            Inner,
            InnerWithGaps,
            Full
        }
    }


}
