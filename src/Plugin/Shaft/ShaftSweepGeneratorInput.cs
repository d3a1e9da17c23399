/*
 * Builds a sweep input for a multiangular step from two single-contour segments taken from the
 * step: a sweep path and a cut profile. The result is placed by a translation along X to the
 * step's start, followed by a rotation about X through the step's rotation angle in degrees.
 */
using System.Collections.Generic;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Определяет вытягивание по 2 траекториям Sweep размещенных в Trajectory
    /// </summary>
    internal class ShaftSweepGeneratorInput : ShaftGeneratorInput.BaseItem
    {
        /// <summary>
        /// Определяет путь выдавливания.
        /// </summary>
        internal List<PipePathSegment> SweepPathData { get; set; }
        /// <summary>
        /// Определяет путь профиля.
        /// </summary>
        internal List<PipePathSegment> ProfilePathData { get; set; }
        public SegmentPipePathType SweepPathType { get; set; } = SegmentPipePathType.Contour;
        public SegmentPipePathType ProfilePathType { get; set; } = SegmentPipePathType.Contour;
        public ShaftSweepGeneratorInput(ShaftOperation shaft, MultAngularStepInput mult, ShaftBooleansFragmentParameters.BooleanFragmentKey key) : base(shaft, key)
        {
            SweepPathData = new List<PipePathSegment>();
            var sweepSegment = new PipePathSegment();
            sweepSegment.Points = mult.SweepPath();
            SweepPathData.Add(sweepSegment);
            ProfilePathData = new List<PipePathSegment>();
            var profSegment = new PipePathSegment();
            // The internal flag is passed for bore steps, so one input type serves both outer and
            // internal locations.
            profSegment.Points = mult.CutProfileContour(mult.StepLocation == StepLocation.Internal);
            ProfilePathData.Add(profSegment);
            // The translation is added before the rotation.
            Transformation.AddTranslation(mult.StartCoordinate, LeadingAxis.X);
            Transformation.AddRotation(mult.RotationAngle.In_deg(), LeadingAxis.X);
        }
        public override string GetPrototypePath()
        {
            return Properties.Resources.IDS_Constants_Shaft_SweepPrototypePath;
        }

        public override string GetPrefix()
        {
            return Properties.Resources.IDS_Shaft_SweepPrototypePrefix;
        }
    }
}
