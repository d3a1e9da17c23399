/*
 * Builds the 2D profiles that rolling bearing parts are revolved from. Each part fills a
 * Wheel.RotationEntityOutParameters with route sections of PipePathPoint, where X runs along the
 * part, Z holds a radius (half a diameter) and Y is zero, then sets a full 360° revolution with no
 * translation or rotation. Dummy lays out its rectangle as four edges with zero-length corner
 * sections between them, which AddRounding and AddChamfer later reshape in place together with the
 * neighbouring edges. Ring subclasses assign their own Parameters first and then call the Ring
 * base to apply the shared revolution settings; SnapRing adds a visible extruded cut after that.
 */
using System.Linq;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// The default CalculateOutParamenters does nothing, so a part that does not override it
    /// produces no output parameters.
    /// </summary>
    internal class RollingBearingPart
    {
        public virtual void CalculateOutParamenters() { }
    }

    internal class RotationRollingBearingPart : RollingBearingPart
    {
        /// <summary>
        /// AddRounding and AddChamfer read and edit these sections in place, so they must already
        /// be filled, as Dummy.CalculateOutParamenters does, before any corner is changed.
        /// </summary>
        internal Wheel.RotationEntityOutParameters Parameters { get; set; }

        /// <summary>
        /// Maps a neighbour index onto the section list cyclically: with 8 sections, -1 gives 7, 3
        /// gives 3 and 8 gives 0. It wraps only at the two ends, so any negative index gives the
        /// last section and any index at or past Count gives the first.
        /// </summary>
        private int GetEntityIndex(int index)
        {
            if (index < 0)
            {
                return Parameters.RotationEntitySections.Count - 1;
            }
            else if (index < Parameters.RotationEntitySections.Count)
            {
                return index;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Replaces the sharp vertex held by section corner with a rounded one of radius value,
        /// moving the adjacent ends of the previous and next sections so that the path stays
        /// joined. The corner section is expected to hold two points at the vertex, as Dummy's odd
        /// sections do.
        /// </summary>
        public void AddRounding(int corner, double value)
        {
            // A zero radius leaves every section untouched.
            if (value == 0)
            {
                return;
            }

            // The last point of the previous section coincides with the vertex, so its
            // second-to-last point is taken as the far end of the incoming edge.
            var point11 = new Wheel.Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);

            // Point2D carries the section's Z coordinate in its Y, so the edges are worked out in
            // the X–Z plane.
            var point1 = new Wheel.Point2D(Parameters.RotationEntitySections.ElementAt(corner).Section[0].X,
                Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z);

            // The next section starts at the vertex, so its point 1 is the far end of the outgoing
            // edge.
            var point2 = new Wheel.Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);

            var line1 = new Wheel.LineSegment(point11, point1);
            var line2 = new Wheel.LineSegment(point1, point2);

            // point3 lies on the incoming edge and point4 on the outgoing edge, each offset by
            // value from the vertex as Wheel.LineSegment computes it; they are where the rounding
            // starts and ends.
            var point3 = Wheel.LineSegment.EndOffset(line1, value,
                Wheel.LineSegment.LineOffsetDirection.Inward);

            var point4 = Wheel.LineSegment.StartOffset(line2, value,
                Wheel.LineSegment.LineOffsetDirection.Inward);

            Parameters.RotationEntitySections.ElementAt(corner).Section[0].X = point3.X;
            Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z = point3.Y;

            // The vertex is appended as a third point. Point 1, still at the vertex, then carries
            // the rounding, and the appended point is moved to point4 below, giving point3,
            // vertex, point4.
            Parameters.RotationEntitySections.ElementAt(corner).Section.Add(new PipePathPoint(point1.X, 0.0, point1.Y));

            Parameters.RotationEntitySections.ElementAt(corner).Section.ElementAt(1).Rounding = value;

            Parameters.RotationEntitySections.ElementAt(corner).Section[2].X = point4.X;
            Parameters.RotationEntitySections.ElementAt(corner).Section[2].Z = point4.Y;

            // The previous section's last point and the next section's first point are moved to
            // the new ends, so the edges meet the rounding with no gap.
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = point3.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = point3.Y;

            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = point4.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = point4.Y;
        }

        /// <summary>
        /// Cuts the vertex held by section corner with a straight chamfer, trimming value1 off the
        /// incoming edge and value2 off the outgoing edge. The neighbouring points are found and
        /// moved in the same way as in AddRounding.
        /// </summary>
        public void AddChamfer(int corner, double value1, double value2)
        {
            // Either length being zero leaves every section untouched.
            if (value1 == 0 || value2 == 0)
            {
                return;
            }

            var point11 = new Wheel.Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 2].Z);

            var point1 = new Wheel.Point2D(Parameters.RotationEntitySections.ElementAt(corner).Section[0].X,
                Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z);

            var point2 = new Wheel.Point2D(Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].X,
                Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[1].Z);

            var line1 = new Wheel.LineSegment(point11, point1);
            var line2 = new Wheel.LineSegment(point1, point2);

            var point3 = Wheel.LineSegment.EndOffset(line1, value1,
                Wheel.LineSegment.LineOffsetDirection.Inward);

            var point4 = Wheel.LineSegment.StartOffset(line2, value2,
                Wheel.LineSegment.LineOffsetDirection.Inward);

            Parameters.RotationEntitySections.ElementAt(corner).Section[0].X = point3.X;
            Parameters.RotationEntitySections.ElementAt(corner).Section[0].Z = point3.Y;

            // No point is added here: the corner section's two points become the chamfer's ends,
            // so it turns from a zero-length segment into the bevel edge.
            Parameters.RotationEntitySections.ElementAt(corner).Section[1].X = point4.X;
            Parameters.RotationEntitySections.ElementAt(corner).Section[1].Z = point4.Y;

            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].X = point3.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section[Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner - 1)).Section.Count - 1].Z = point3.Y;

            // Keeps the next edge joined to the chamfer's second end, as is done for the previous
            // edge above.
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].X = point4.X;
            Parameters.RotationEntitySections.ElementAt(GetEntityIndex(corner + 1)).Section[0].Z = point4.Y;
        }
    }

    internal class Dummy : RotationRollingBearingPart
    {
        internal double Length { get; set; }
        internal double InnerDiameter { get; set; }
        internal double OuterDiameter { get; set; }

        /// <summary>
        /// Builds a rectangular profile from axial 0 to Length, between radii InnerDiameter/2 and
        /// OuterDiameter/2. Even sections are the edges and odd sections are zero-length segments
        /// at the vertices, so the corner indexes for AddRounding and AddChamfer are 1, 3, 5 and 7.
        /// For Length 20, OuterDiameter 52 and InnerDiameter 25, section 0 runs from (0, 26) to
        /// (20, 26), section 1 sits at (20, 26) and section 2 drops to (20, 12.5).
        /// </summary>
        public override void CalculateOutParamenters()
        {
            Parameters = new Wheel.RotationEntityOutParameters();
            // Indexes 0 to 7 are filled below, so DummyPartsNumber must be at least 8;
            // GetEntityIndex wraps corner 7 to section 0 only when the count is exactly 8.
            for (int i = 0; i < RollingBearingConstants.DummyPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new Wheel.RouteSection());
            }

            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter/2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length, 0.0, OuterDiameter / 2));

            // Both points are the same vertex; AddRounding and AddChamfer later spread them apart.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length, 0.0, OuterDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length, 0.0, OuterDiameter / 2));

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length, 0.0, OuterDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length, 0.0, InnerDiameter / 2));

            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length, 0.0, InnerDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length, 0.0, InnerDiameter / 2));

            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length, 0.0, InnerDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter / 2));

            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter / 2));

            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter / 2));

            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter / 2));
            Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter / 2));

            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;

            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;

            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;

            // Unlike Ring, Dummy creates both hidden subtract section sets with no flags to turn
            // them off.
            Parameters.CreateHuddenRotationSubtractEntitySections();
            Parameters.CreateHuddenExtrusionSubtractEntitySections();
        }
    }

    /// <summary>
    /// Ring derives straight from RollingBearingPart and declares its own Parameters, so
    /// AddRounding and AddChamfer are not available on rings.
    /// </summary>
    internal abstract class Ring : RollingBearingPart
    {
        internal bool HideSubtractRotationBody { get; set; } = true;
        internal bool HideSubtractExtrusionBody { get; set; } = true;
        internal int DesignVersion { get; set; }
        internal double Length_B { get; set; }
        internal double FilletRadius_r { get; set; }
        internal double UnspecifiedRadius_uR { get; set; }
        internal Wheel.RotationEntityOutParameters Parameters { get; set; }

        /// <summary>
        /// Parameters must already be assigned; a subclass builds its sections first and then calls
        /// this method, as SnapRing does.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            Parameters.RotationEntitySectionRotationAngleValue = 360;
            Parameters.RotationEntitySectionRotationStartAngle = 0;

            Parameters.XAxisTranslation = 0;
            Parameters.YAxisTranslation = 0;
            Parameters.ZAxisTranslation = 0;

            Parameters.XAxisRotation = 0;
            Parameters.YAxisRotation = 0;
            Parameters.ZAxisRotation = 0;

            // Each flag defaults to true; a subclass clears one before calling this method when it
            // supplies that subtract body itself.
            if (HideSubtractRotationBody)
            {
                Parameters.CreateHuddenRotationSubtractEntitySections();
            }
            if (HideSubtractExtrusionBody)
            {
                Parameters.CreateHuddenExtrusionSubtractEntitySections();
            }
        }
    }

    internal class BallBearingRing : Ring
    {
        public void AddIndentation()
        { }
    }

    internal class SnapRing : Ring
    {
        internal double OuterDiameter_D { get; set; }
        internal double InnerDiameter_d { get; set; }
        internal double Gap_g { get; set; }
        internal double PositioningOffset_x { get; set; }

        /// <summary>
        /// Revolves a single closed rectangle from axial 0 to Length_B between radii
        /// InnerDiameter_d/2 and OuterDiameter_D/2, then cuts a slot of width Gap_g through it with
        /// an extrusion and shifts the ring along X by PositioningOffset_x.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            Parameters = new Wheel.RotationEntityOutParameters();

            Parameters.RotationEntitySections.Add(new Wheel.RouteSection());

            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D/2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0.0, OuterDiameter_D/2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0.0, InnerDiameter_d / 2));
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, 0.0, InnerDiameter_d / 2));
            // The first point is repeated at the end so the profile is closed.
            Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, 0.0, OuterDiameter_D / 2));

            // Points 2 and 3 are the two vertices on the inner radius, so only the inner edges get
            // the FilletRadius_r rounding.
            Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(2).Rounding = FilletRadius_r;
            Parameters.RotationEntitySections.ElementAt(0).Section.ElementAt(3).Rounding = FilletRadius_r;

            // Must be cleared before the base call; otherwise the base would also create the
            // hidden extrusion subtract sections that this method replaces with its own slot. The
            // flag stays false on the object after this call.
            HideSubtractExtrusionBody = false;
            base.CalculateOutParamenters();

            // Extruded by Length_B along the X direction, so the slot covers the
            // full ring width.
            Parameters.ExtrusionEntitySectionExtrusionValue = Length_B;
            Parameters.ExtrusionEntitySectionXOffsetValue = 0.0;

            Parameters.IsExtrusionSubtractEntityHidden = false;
            // The slot profile lies in the plane X = 0 and spans Y from -Gap_g/2 to Gap_g/2; for
            // Gap_g 2 it runs from -1 to 1.
            Parameters.ExtrusionSubtractEntitySections.Add(new Wheel.RouteSection());

            // Z reaches OuterDiameter_D, twice the outer radius, so the cut passes beyond the
            // ring's outer surface down to Z = 0.
            Parameters.ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, -Gap_g/2, OuterDiameter_D));
            Parameters.ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, Gap_g/2, OuterDiameter_D));
            Parameters.ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, Gap_g / 2, 0.0));
            Parameters.ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, -Gap_g / 2, 0.0));
            Parameters.ExtrusionSubtractEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0.0, -Gap_g / 2, OuterDiameter_D));

            // This runs after the base call, which resets XAxisTranslation to 0, so the offset is
            // not overwritten.
            Parameters.XAxisTranslation = PositioningOffset_x;
        }
    }
}
