/*
 * Builds the axial half-section outline of the outer ring of a tapered roller bearing as eight
 * sections that go round the profile. The sections cover the outer surface (with a stepped flange
 * for design versions 6 and 62), the right face, the conical raceway, the left face, and the
 * corners between them. Roundings are then applied to the corner sections, the base calculation
 * runs, and the whole profile is shifted along the axis by OffsetX.
 */
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.Connector.RollingBearing
{
    /// <summary>
    /// Сущность наружного кольца конического роликоподшипника 
    /// </summary>
    internal class OuterConeRollingBearingRing : ConeRollingBearingRing
    {
        /// <summary>
        /// Наружный диаметр
        /// </summary>
        internal double OuterDiameter_D { get; set; }

        /// <summary>
        /// Номинальная радиус галтели
        /// </summary>
        internal double FilletRadius_r1 { get; set; }

        /// <summary>
        /// Внутренняя заломка
        /// </summary>
        internal double InternalFilletRadius_e { get; set; }

        /// <summary>
        /// Высота бутрта
        /// </summary>
        internal double InnerShoulderDiameter_D2bottom { get; set; }

        /// <summary>
        /// Ширина бутрта
        /// </summary>
        internal double InnerShoulderDiameter_D2top { get; set; }

        /// <summary>
        /// Смещение по оси x
        /// </summary>
        internal double OffsetX { get; set; }

        /// <summary>
        /// Ширина заплечика
        /// </summary>
        internal double FlangeWidth_C1 { get; set; }

        /// <summary>
        /// Высота заплечика
        /// </summary>
        internal double FlangeHeight_n1 { get; set; }

        /// <summary>
        /// Unlike the inner ball ring, this needs no intersections and always fills all sections.
        /// It uses the diameters directly as radii by halving them.
        /// </summary>
        public override void CalculateOutParamenters()
        {
            // The sections are recreated on every call, so repeated calls do not pile up points.
            Parameters = new RotationEntityOutParameters();
            for (int i = 0; i < RollingBearingConstants.RingPartsNumber; i++)
            {
                Parameters.RotationEntitySections.Add(new TFlex.Gears.Plugin.Connector.Wheel.RouteSection());
            }
            // For designs 6 and 62, the outer surface starts at D/2 + n1 and steps down to D/2 at
            // x = C1. For example, with D = 100, n1 = 3 and C1 = 5, the outline runs at 53 from x
            // = 0 to 5, then at 50 up to B.
            if (DesignVersion == 6 || DesignVersion == 62)
            {
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2 + FlangeHeight_n1));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(FlangeWidth_C1, 0, OuterDiameter_D / 2 + FlangeHeight_n1));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(FlangeWidth_C1, 0, OuterDiameter_D / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            }
            else
            {
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
                Parameters.RotationEntitySections.ElementAt(0).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            }

            // This corner section holds two coincident points at (B, D/2) for later rounding.
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            Parameters.RotationEntitySections.ElementAt(1).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));

            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, OuterDiameter_D / 2));
            // The right face descends to the small end of the raceway at D2bottom/2.
            Parameters.RotationEntitySections.ElementAt(2).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2bottom / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2bottom / 2));
            Parameters.RotationEntitySections.ElementAt(3).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2bottom / 2));
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(Length_B, 0, InnerShoulderDiameter_D2bottom / 2));

            // The conical raceway is the straight segment from (B, D2bottom/2) to (0, D2top/2).
            // Its slope comes only from the difference of these two diameters.
            Parameters.RotationEntitySections.ElementAt(4).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2top / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2top / 2));
            Parameters.RotationEntitySections.ElementAt(5).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2top / 2));
            Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, InnerShoulderDiameter_D2top / 2));

            // The left face closes at the same radius where section 0 began, including the flange
            // height for designs 6 and 62.
            if (DesignVersion == 6 || DesignVersion == 62)
            {
                Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2 + FlangeHeight_n1));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2 + FlangeHeight_n1));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2 + FlangeHeight_n1));
            }
            else
            {
                Parameters.RotationEntitySections.ElementAt(6).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
                Parameters.RotationEntitySections.ElementAt(7).Section.Add(new PipePathPoint(0, 0, OuterDiameter_D / 2));
            }

            // The raceway corners get e, the right outer corner gets r, and the left outer corner
            // gets r1.
            Parameters.AddRounding(3, InternalFilletRadius_e);
            Parameters.AddRounding(5, InternalFilletRadius_e);
            Parameters.AddRounding(1, FilletRadius_r);
            Parameters.AddRounding(7, FilletRadius_r1);

            base.CalculateOutParamenters();

            // The axial offset is assigned after the base call, so the value set here is the one
            // left in place.
            Parameters.XAxisTranslation = OffsetX;
        }

    }
}
