/*
 * Builds the data for the 3D model of a cylindrical gear pair: the closed tooth outlines of pinion
 * and gear, their body profiles with chamfers and an optional chevron groove, the extrusion path,
 * the twist of the tooth along that path, the tooth array settings and the placement of both
 * parts. The local function CalcContourPoints fills the tooth outlines from the involute and
 * trochoid point generators. It reads the rack offset set just before it is called. If any root
 * fillet point comes out as NaN or infinity, the outlines are rebuilt once with a tiny root
 * tolerance. The remaining sections then add body, path, rotation, array and transformation data
 * to the same result object and return it.
 */
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Представляет расчёт данных для построения 3D-модели передачи.
    /// </summary>
    partial class GeometryCalculation
    {

        /// <summary>
        /// Метод рассчитывает геометрические параметры для построения 3D модели
        /// </summary>
        /// <param name="gearingType">тип передачи</param>
        /// <param name="manufacturingTypePinion">тип инструмента заготовки шестерни</param>
        /// <param name="manufacturingTypeGear">тип инструмента заготовки колеса</param>
        /// <param name="estimatedParameters">расчетные параметры</param>
        /// <param name="typeModelData">параметры рабочей и полной ширины зуба колеса,
        /// накусочные
        /// параметры, и т.д. для построения 3D модели</param>
        /// <param name="diameters"> диаметры шестерни и колеса</param>
        /// <param name="externalInternalDiameters">внешние и внутренние диаметры шестерни и колеса</param>
        /// <param name="gearingParameter">параметры зацепления</param>
        /// <param name="ped">эвольвентная область шестерни и колеса</param>
        /// <param name="ptd">тороидальная область шестерни и колеса</param>
        /// <returns>геометрические параметры для построения 3D-модели</returns>
        GeometricOutParametrs3D CalculateGeometricOutParametrs3D(Type gearingType, GearManufacturingType manufacturingTypePinion, GearManufacturingType manufacturingTypeGear, EstimatedParameters estimatedParameters
                                                        , TypeModelData typeModelData, Diameters diameters, ProfileRotationAngle profileRotationAngle
                                                        , ExternalInternalDiameters externalInternalDiameters, GearingParameters gearingParameter
                                                        , EvolInputData ped, ThrohoidInputData ptd, GearsChamfers gearsChamfers, ChevronParameters chevronParameters
                                                        , OutParameters outParameters)
        {
            #region инициализация переменных        
            // Single result object; the local function below writes its tooth outlines, and every
            // later section adds to it.
            GeometricOutParametrs3D geom3D = new GeometricOutParametrs3D();

            double x_ofset_rack_b = 0;               // смещение от наклона зуба рейки
            int rackLeftTeethCount = 0;              // Количество зубьев слева
            int rackRightTeethCount = 0;             // Количество зубьев справа
            // This value is captured by CalcContourPoints, so for a rack it must be set (at the
            // rack setup below) before the first call, or the rack teeth are not shifted along X.
            double x_ofset_rack_from_axis_str_1 = 0;   // добавка от основной физической оси для обрабатываемой цилиндрической детали
            // Builds both tooth outlines as six chained segments: 0 right fillet (root to flank
            // start), 1 right flank, 2 tip closure, 3 left flank (tip down), 4 left fillet (down
            // to root), 5 root closure; dfTolerance widens the root radius that the fillets start
            // from.
            void CalcContourPoints(double dfTolerance)
            {
                // Both lists are cleared and rebuilt, so a second call (the NaN retry) leaves
                // nothing from the first pass.
                geom3D.PinionToothContour.Clear();
                geom3D.GearToothContour.Clear();

                for (int i = 0; i <= 5; i++)
                {
                    geom3D.PinionToothContour.Add(new PipePathSegment());
                    geom3D.GearToothContour.Add(new PipePathSegment());
                }

                // Stretches the involute step by 5% so the flank runs past the tip circle.
                // Example: tip radius 50, flank start 45, 11 points gives step 0.5 × 1.05 = 0.525
                // and a last radius of 45 + 10 × 0.525 = 50.25.
                double rangeGrowthKoeff = 1.05;

                double roundedRadiusPinion;
                // A fillet radius is added to the root start radius only for the RoundedRack tool;
                // every other tool starts exactly at the root circle.
                if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
                {
                    roundedRadiusPinion = ptd.RoundedRadius.Pinion;
                }
                else
                {
                    roundedRadiusPinion = 0.0;
                }

                double roundedRadiusGear;
                if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
                {
                    roundedRadiusGear = ptd.RoundedRadius.Gear;
                }
                else
                {
                    roundedRadiusGear = 0.0;
                }
                double coefDf1 = 1;
                // For internal gearing, coefDf1 makes the gear's root tolerance move the start
                // radius inward instead of outward, and the gear fillet radius is dropped.
                if (gearingType == Type.Internal)
                {
                    coefDf1 = -1;
                    roundedRadiusGear = 0; //Внутреннее зацепление - без скруглений
                }


                // Step between involute sample radii from the flank start radius to the tip
                // radius; the point count must be at least 2, or this divides by zero.
                double evolStepPinion = (externalInternalDiameters.Da1 / 2 - domainDefinition.RadiusIntersectionETPinion.Evol) / (Data.PrecisionParameters.Pinion.Evolvent.PointsCount - 1);
                evolStepPinion *= rangeGrowthKoeff;
                double[,] evolPointsPinion = new double[1, 2];

                double z_pinion = 0;
                // Left flank goes to segment 3 with +half the step angle and right flank to
                // segment 1 with −half, so the two flanks sit symmetrically about the tooth axis.
                for (int i = 0; i < Data.PrecisionParameters.Pinion.Evolvent.PointsCount; i++)
                {
                    evolPointsPinion = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, (0.5) * gearingParameter.StepAnglePinion, domainDefinition.RadiusIntersectionETPinion.Evol + i * evolStepPinion);
                    geom3D.PinionToothContour[3].Points.Add(GeometricOutParametrs3D.ContourPoint(evolPointsPinion, z_pinion));
                }
                for (int i = 0; i < Data.PrecisionParameters.Pinion.Evolvent.PointsCount; i++)
                {
                    evolPointsPinion = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Right, -(0.5) * gearingParameter.StepAnglePinion, domainDefinition.RadiusIntersectionETPinion.Evol + i * evolStepPinion);
                    geom3D.PinionToothContour[1].Points.Add(GeometricOutParametrs3D.ContourPoint(evolPointsPinion, z_pinion));
                }

                // Fillet radii run from the root radius (plus tolerance and fillet radius) up to
                // the flank start radius. Example: root 40, flank start 45, 6 points gives step 1
                // and radii 40…44. The loops take only PointsCount − 1 points, and the join is
                // supplied by the flank's first point below.
                double throhoidStepPinion = (domainDefinition.RadiusIntersectionETPinion.Throhoid - ((externalInternalDiameters.Df1 + dfTolerance) / 2 + roundedRadiusPinion)) / (Data.PrecisionParameters.Pinion.Throhoid.PointsCount - 1);
                double[,] trohoidPointsPinion = new double[1, 2];
                for (int i = 0; i < Data.PrecisionParameters.Pinion.Throhoid.PointsCount - 1; ++i)
                {
                    trohoidPointsPinion = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, (0.5) * gearingParameter.StepAnglePinion, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + dfTolerance) / 2) + roundedRadiusPinion + i * throhoidStepPinion);
                    geom3D.PinionToothContour[4].Points.Add(GeometricOutParametrs3D.ContourPoint(trohoidPointsPinion, z_pinion));
                }
                for (int i = 0; i < Data.PrecisionParameters.Pinion.Throhoid.PointsCount - 1; ++i)
                {
                    trohoidPointsPinion = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Right, -(0.5) * gearingParameter.StepAnglePinion, domainDefinition.AdditionalEllipseAnglePinion, ((externalInternalDiameters.Df1 + dfTolerance) / 2) + roundedRadiusPinion + i * throhoidStepPinion);
                    geom3D.PinionToothContour[0].Points.Add(GeometricOutParametrs3D.ContourPoint(trohoidPointsPinion, z_pinion));
                }

                // Closes each fillet on the first flank point. The same point object now sits in
                // two segments, so fillet and flank meet exactly.
                geom3D.PinionToothContour[4].Points.Add(geom3D.PinionToothContour[3].Points.First());
                geom3D.PinionToothContour[0].Points.Add(geom3D.PinionToothContour[1].Points.First());

                // After reversing, segment 3 runs tip to flank start and segment 4 runs flank
                // start to root. This gives the loop 0→1→2→3→4→5 a single direction.
                geom3D.PinionToothContour[3].Points.Reverse();
                geom3D.PinionToothContour[4].Points.Reverse();

                // Tip closure: right flank end, a middle point from ArcCenterPoint, then left
                // flank start. It joins segment 1 to segment 3.
                geom3D.PinionToothContour[2].Points.Add(geom3D.PinionToothContour[1].Points.Last());
                geom3D.PinionToothContour[2].Points.Add(GeometricOutParametrs3D.ArcCenterPoint(geom3D.PinionToothContour[1].Points.Last(), geom3D.PinionToothContour[3].Points.First()));
                geom3D.PinionToothContour[2].Points.Add(geom3D.PinionToothContour[3].Points.First());
                // Root closure joins the left fillet end back to the right fillet start, which
                // closes the outline.
                geom3D.PinionToothContour[5].Points.Add(geom3D.PinionToothContour[4].Points.Last());
                geom3D.PinionToothContour[5].Points.Add(GeometricOutParametrs3D.ArcCenterPoint(geom3D.PinionToothContour[4].Points.Last(), geom3D.PinionToothContour[0].Points.First()));
                geom3D.PinionToothContour[5].Points.Add(geom3D.PinionToothContour[0].Points.First());

                
                // Segments 2 and 5 are polylines through their three points; the fillets and
                // flanks below are splines.
                geom3D.PinionToothContour[2].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;
                geom3D.PinionToothContour[5].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;

                // Spline degree comes from the precision settings, separately for fillets and
                // flanks.
                geom3D.PinionToothContour[0].Degree = Data.PrecisionParameters.Pinion.Throhoid.Degree;
                geom3D.PinionToothContour[1].Degree = Data.PrecisionParameters.Pinion.Evolvent.Degree;
                geom3D.PinionToothContour[3].Degree = Data.PrecisionParameters.Pinion.Evolvent.Degree;
                geom3D.PinionToothContour[4].Degree = Data.PrecisionParameters.Pinion.Throhoid.Degree;

                geom3D.PinionToothContour[0].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
                geom3D.PinionToothContour[1].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
                geom3D.PinionToothContour[3].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
                geom3D.PinionToothContour[4].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;

                double z_gear = 0;

                // Same flank sampling for the gear. For an external gear the tip radius is above
                // the flank start, so the step is positive.
                double evolStepGear = (externalInternalDiameters.Da2 / 2 - domainDefinition.RadiusIntersectionETGear.Evol) / (Data.PrecisionParameters.Gear.Evolvent.PointsCount - 1);
                if (gearingType == Type.Internal)
                {
                    // Internal gear: the tip radius is below the flank start, so the step is
                    // negative and the radii decrease toward the tip. Example: start 105, tip
                    // radius 100, 11 points gives −0.5 before the 1.05 stretch.
                    evolStepGear = -(domainDefinition.RadiusIntersectionETGear.Evol - externalInternalDiameters.Da2 / 2) / (Data.PrecisionParameters.Gear.Evolvent.PointsCount - 1);
                }
                evolStepGear *= rangeGrowthKoeff;
                double[,] evolPointsGear = new double[1, 2];

                for (int i = 0; i < Data.PrecisionParameters.Gear.Evolvent.PointsCount; i++)
                {
                    evolPointsGear = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, (0.5) * gearingParameter.StepAngleGear, domainDefinition.RadiusIntersectionETGear.Evol + i * evolStepGear);
                    geom3D.GearToothContour[3].Points.Add(GeometricOutParametrs3D.ContourPoint(evolPointsGear, z_gear));
                }
                for (int i = 0; i < Data.PrecisionParameters.Gear.Evolvent.PointsCount; i++)
                {
                    evolPointsGear = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Right, -(0.5) * gearingParameter.StepAngleGear, domainDefinition.RadiusIntersectionETGear.Evol + i * evolStepGear);
                    geom3D.GearToothContour[1].Points.Add(GeometricOutParametrs3D.ContourPoint(evolPointsGear, z_gear));
                }

                double[,] trohoidPointsGear = new double[1, 2];
                
                // A rack gets no generated fillet curve; it is handled in the rack branch below.
                if (gearingType != Type.Rack)
                {
                    double throhoidStepGear = (domainDefinition.RadiusIntersectionETGear.Throhoid - ((externalInternalDiameters.Df2 + dfTolerance) / 2 + roundedRadiusGear)) / (Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1);
                    if (gearingType == Type.Internal)
                    {
                        // Internal gear: the root is outside the flank start, so the step is
                        // negative. It runs from (Df2 − tol) / 2 inward to the flank start radius.
                        throhoidStepGear = -((externalInternalDiameters.Df2 - dfTolerance) / 2 - domainDefinition.RadiusIntersectionETGear.Throhoid) / (Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1);
                    }
                    for (int i = 0; i < Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1; ++i)
                    {
                        // The start radius uses coefDf1 so that, for internal gearing, the
                        // tolerance is subtracted, matching the step computed above.
                        trohoidPointsGear = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, (0.5) * gearingParameter.StepAngleGear, domainDefinition.AdditionalEllipseAngleGear,
                            ((externalInternalDiameters.Df2 + coefDf1 * dfTolerance) / 2) + roundedRadiusGear + i * throhoidStepGear);
                        geom3D.GearToothContour[4].Points.Add(GeometricOutParametrs3D.ContourPoint(trohoidPointsGear, z_gear));
                    }
                    for (int i = 0; i < Data.PrecisionParameters.Gear.Throhoid.PointsCount - 1; ++i)
                    {
                        trohoidPointsGear = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Right, -(0.5) * gearingParameter.StepAngleGear, domainDefinition.AdditionalEllipseAngleGear,
                            ((externalInternalDiameters.Df2 + coefDf1 * dfTolerance) / 2) + roundedRadiusGear + i * throhoidStepGear);
                        geom3D.GearToothContour[0].Points.Add(GeometricOutParametrs3D.ContourPoint(trohoidPointsGear, z_gear));
                    }
                    
                }

                if (gearingType == Type.Rack)
                {
                    // Needs at least two flank points; the first two define the direction that
                    // TrochoidToPoint uses to reach the root line given by Df2.
                    var profilePoint = geom3D.GearToothContour[1].Points[0];
                    var cornerPoint = geom3D.GearToothContour[1].Points[1];

                    // Each rack fillet segment gets one computed root point. After the joins below
                    // it becomes a two-point segment from root to flank.
                    geom3D.GearToothContour[0].Points.Add(GeometricOutParametrs3D.TrochoidToPoint(profilePoint, cornerPoint, externalInternalDiameters.Df2));
                    geom3D.GearToothContour[4].Points.Add(GeometricOutParametrs3D.TrochoidToPoint(geom3D.GearToothContour[3].Points[0], geom3D.GearToothContour[3].Points[1], externalInternalDiameters.Df2));

                    // With the standard profile (no cutting tool), the first flank point is removed so the flank starts
                    // from the root point added just above.
                    if (manufacturingTypeGear == GearManufacturingType.AtStandard)
                    {
                        geom3D.GearToothContour[1].Points.RemoveAt(0);
                        geom3D.GearToothContour[3].Points.RemoveAt(0);
                    }

                    // Moves the rack outline so the pitch line lies at Z = 0 and the teeth start
                    // x_ofset_rack_from_axis_str_1 along X. This runs before the joins below,
                    // because the joins add the same point objects again, and shifting after them
                    // would move the shared points twice.
                    foreach (var point in geom3D.GearToothContour[0].Points)
                    {
                        point.Z = point.Z - 0.5 * diameters.GearPitchDiameter; 
                        point.X = point.X + x_ofset_rack_from_axis_str_1; 
                    }

                    foreach (var point in geom3D.GearToothContour[1].Points)
                    {
                        point.Z = point.Z - 0.5 * diameters.GearPitchDiameter;
                        point.X = point.X + x_ofset_rack_from_axis_str_1;
                    }

                    foreach (var point in geom3D.GearToothContour[3].Points)
                    {
                        point.Z = point.Z - 0.5 * diameters.GearPitchDiameter;
                        point.X = point.X + x_ofset_rack_from_axis_str_1;
                    }

                    foreach (var point in geom3D.GearToothContour[4].Points)
                    {
                        point.Z = point.Z - 0.5 * diameters.GearPitchDiameter;
                        point.X = point.X + x_ofset_rack_from_axis_str_1;
                    }
                }


                // Same joins and reversal as for the pinion; gear segments 2 and 5 are built after
                // the NaN check instead.
                geom3D.GearToothContour[4].Points.Add(geom3D.GearToothContour[3].Points.First());
                geom3D.GearToothContour[0].Points.Add(geom3D.GearToothContour[1].Points.First());

                geom3D.GearToothContour[3].Points.Reverse();
                geom3D.GearToothContour[4].Points.Reverse();
            }



            #endregion 
            // Rack setup must come before CalcContourPoints because the local function reads
            // x_ofset_rack_from_axis_str_1.
            if (gearingType == Type.Rack)
            {
                // Helix shift over the extruded length: full width, or half width for a chevron,
                // where each half is extruded separately. Example: width 40, angle 10°, tan ≈
                // 0.1763 gives 7.05, or 3.53 with a chevron.
                if (estimatedParameters.RadToothLeaningAngle != 0)
                {
                    if (Data.ChevronInput.HasChevron)
                        x_ofset_rack_b = 0.5 * typeModelData.WorkGearDepth * System.Math.Tan(estimatedParameters.RadToothLeaningAngle);
                    else
                        x_ofset_rack_b = typeModelData.WorkGearDepth * System.Math.Tan(estimatedParameters.RadToothLeaningAngle);
                }
                // Extra teeth to cover the helix shift plus teeth on this side in proportion to
                // its share of the rack length. Example: shift 7.05, pitch 6.28 gives ceil(1.12) =
                // 2; 20 teeth, left length 30 of 100 gives ceil(6) = 6; total 8.
                rackLeftTeethCount = (int)System.Math.Ceiling(System.Math.Abs(x_ofset_rack_b) / estimatedParameters.TransversePitch) + (int)System.Math.Ceiling(typeModelData.RackTeethNumber * typeModelData.RackLenghtLeft / typeModelData.RackLenght);
                rackRightTeethCount = (int)System.Math.Ceiling(System.Math.Abs(x_ofset_rack_b) / estimatedParameters.TransversePitch) + (int)System.Math.Ceiling(typeModelData.RackTeethNumber * typeModelData.RackLenghtRight / typeModelData.RackLenght);
                // The sign flip comes after the counts, which use the absolute value, so only the
                // path direction changes.
                if (Data.AngleType == AngleType.Right && estimatedParameters.RadToothLeaningAngle != 0)
                    x_ofset_rack_b *= -1;
                // The rack outline starts this many pitches along X; with 8 right teeth and pitch
                // 6.28 that is 50.24.
                x_ofset_rack_from_axis_str_1 = rackRightTeethCount * estimatedParameters.TransversePitch;
            }
            // First attempt with no root tolerance.
            CalcContourPoints(0);

            // Only the four fillet segments are checked, since their start at the root circle is
            // where the generators can return NaN or infinity. The break leaves only the current
            // loop, and the flag stays false.
            bool CorrectDsc = true;
            foreach (var point in geom3D.PinionToothContour[4].Points)
            {
                if (double.IsNaN(point.X) || double.IsInfinity(point.X) || double.IsNaN(point.Z) || double.IsInfinity(point.Z))
                {
                    CorrectDsc = false;
                    break;
                }
            }

            foreach (var point in geom3D.PinionToothContour[0].Points)
            {
                if (double.IsNaN(point.X) || double.IsInfinity(point.X) || double.IsNaN(point.Z) || double.IsInfinity(point.Z))
                {
                    CorrectDsc = false;
                    break;
                }
            }

            foreach (var point in geom3D.GearToothContour[4].Points)
            {
                if (double.IsNaN(point.X) || double.IsInfinity(point.X) || double.IsNaN(point.Z) || double.IsInfinity(point.Z))
                {
                    CorrectDsc = false;
                    break;
                }
            }

            foreach (var point in geom3D.GearToothContour[0].Points)
            {
                if (double.IsNaN(point.X) || double.IsInfinity(point.X) || double.IsNaN(point.Z) || double.IsInfinity(point.Z))
                {
                    CorrectDsc = false;
                    break;
                }
            }

            // One rebuild with a root radius larger by 0.5e-10 (smaller for the internal gear);
            // the result is not checked again.
            if (!CorrectDsc)
            {
                CalcContourPoints(0.0000000001);
            }


            #region закрытие контуров зубьев
            // Gear tip and root closures are built once, from whichever outline survived the
            // check.
            geom3D.GearToothContour[2].Points.Add(geom3D.GearToothContour[1].Points.Last());
            // A rack gets no middle point, so its tip and root closures are straight two-point
            // lines.
            if (gearingType != Type.Rack)
            {
                geom3D.GearToothContour[2].Points.Add(GeometricOutParametrs3D.ArcCenterPoint(geom3D.GearToothContour[1].Points.Last(), geom3D.GearToothContour[3].Points.First()));
            }
            geom3D.GearToothContour[2].Points.Add(geom3D.GearToothContour[3].Points.First());
            geom3D.GearToothContour[5].Points.Add(geom3D.GearToothContour[4].Points.Last());
            if (gearingType != Type.Rack)
            {
                geom3D.GearToothContour[5].Points.Add(GeometricOutParametrs3D.ArcCenterPoint(geom3D.GearToothContour[4].Points.Last(), geom3D.GearToothContour[0].Points.First()));
            }
            geom3D.GearToothContour[5].Points.Add(geom3D.GearToothContour[0].Points.First());

            // Same segment kinds and spline degrees as the pinion, taken from the gear precision
            // settings.
            geom3D.GearToothContour[2].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;
            geom3D.GearToothContour[5].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;

            geom3D.GearToothContour[0].Degree = Data.PrecisionParameters.Gear.Throhoid.Degree;
            geom3D.GearToothContour[1].Degree = Data.PrecisionParameters.Gear.Evolvent.Degree;
            geom3D.GearToothContour[3].Degree = Data.PrecisionParameters.Gear.Evolvent.Degree;
            geom3D.GearToothContour[4].Degree = Data.PrecisionParameters.Gear.Throhoid.Degree;
            geom3D.GearToothContour[0].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
            geom3D.GearToothContour[1].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
            geom3D.GearToothContour[3].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
            geom3D.GearToothContour[4].PipePath = TFlex.Model.Model3D.SegmentPipePathType.Spline;
            #endregion


            #region параметры фасок
            // Chamfer sizes are used as magnitudes; direction comes from the signs in the formulas
            // below.
            double pinionChamferOffsetFirst = System.Math.Abs(gearsChamfers.Pinion.ChamferOffsetFirst);
            double pinionChamferOffsetSecond = System.Math.Abs(gearsChamfers.Pinion.ChamferOffsetSecond);
            double pinionRightChamferOffsetFirst = System.Math.Abs(gearsChamfers.PinionRight.ChamferOffsetFirst);
            double pinionRightChamferOffsetSecond = System.Math.Abs(gearsChamfers.PinionRight.ChamferOffsetSecond);
            // Body profile in the X = 0 plane: Y is along the face width, centred on 0 here, and Z
            // is radial. It starts on the axis at the left face.
            geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkPinionDepth, 0));
            // With chamfers, the left face corner is cut by two points: down from the tip radius
            // by the second offset, and in along Y by the first offset.
            if (Data.ChamferParameters.Enabled)
            {
                geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkPinionDepth, +0.5 * gearsChamfers.Pinion.DaDiameter - pinionChamferOffsetSecond));
                geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkPinionDepth + pinionChamferOffsetFirst, +0.5 * gearsChamfers.Pinion.DaDiameter));
                // With a chevron groove, the second chamfer sits at the groove edge at Y =
                // −groove/2 instead of at the right face.
                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Pinion.GrooveDepth.Value > 0)
                {
                    geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value - pinionRightChamferOffsetSecond, +0.5 * gearsChamfers.Pinion.DaDiameter));
                    geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value, +0.5 * gearsChamfers.Pinion.DaDiameter - pinionRightChamferOffsetFirst));
                }
                else
                {
                    geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth - pinionRightChamferOffsetSecond, +0.5 * gearsChamfers.Pinion.DaDiameter));
                    geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth, +0.5 * gearsChamfers.Pinion.DaDiameter - pinionRightChamferOffsetFirst));
                }
            }
            else
            {
                // Without chamfers the profile is a plain rectangle corner at the tip radius,
                // ending at the groove edge or at the right face.
                geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkPinionDepth, 0.5 * gearsChamfers.Pinion.DaDiameter));
                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Pinion.GrooveDepth.Value > 0)
                    geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value, 0.5 * gearsChamfers.Pinion.DaDiameter));
                else
                    geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth, 0.5 * gearsChamfers.Pinion.DaDiameter));
            }

            // Chevron: the profile steps down to the channel radius, then every point so far is
            // copied in reverse order with Y negated, giving the mirrored right half.
            if (Data.ChevronInput.HasChevron && Data.ChevronInput.Pinion.GrooveDepth.Value > 0)
            {
                geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Pinion.GrooveDepth.Value, 0.5 * chevronParameters.ChannelDiameter.Pinion));

                // The start index is taken once, so the points added inside the loop are not
                // mirrored again. Example: P0…P5 gives mirrored P5…P0 appended, twelve points in
                // all.
                for (int i = geom3D.PinionElements.BodyContour.Points.Count - 1; i >= 0; i--)
                {
                    var new_point = new TFlex.Gears.Plugin.PipePathPoint(geom3D.PinionElements.BodyContour.Points[i]);
                    new_point.Y *= -1;
                    geom3D.PinionElements.BodyContour.Points.Add(new_point);
                }
            }
            else
            {
                // Without a groove the profile returns to the axis at the right face.
                geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth, 0));
            }
            // A copy of the first point closes the profile as a polyline.
            geom3D.PinionElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(geom3D.PinionElements.BodyContour.Points[0]));
            geom3D.PinionElements.BodyContour.PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;

            // Radial margin of four modules, used for the internal ring rim and the rack body
            // depth.
            double chamferOffsetZeroRack = 4 * estimatedParameters.Module;
            double gearChamferOffsetFirst = System.Math.Abs(gearsChamfers.Gear.ChamferOffsetFirst);
            double gearChamferOffsetSecond = System.Math.Abs(gearsChamfers.Gear.ChamferOffsetSecond);
            double gearRightChamferOffsetFirst = System.Math.Abs(gearsChamfers.GearRight.ChamferOffsetFirst);
            double gearRightChamferOffsetSecond = System.Math.Abs(gearsChamfers.GearRight.ChamferOffsetSecond);
            // For an internal gear the teeth point inward, so the radial chamfer offsets are
            // negated and the cut goes outward from the tip diameter.
            if (gearingType == Type.Internal)
            {
                gearChamferOffsetSecond *= -1;
                gearRightChamferOffsetSecond *= -1;
            }

            // Tip radius of the body; replaced below for a rack.
            double radius = 0.5 * gearsChamfers.Gear.DaDiameter;

            double x3 = 0;
            // Rack: the tip height is measured from the pitch line, matching the shifted tooth
            // outline. Example: Da2 104, pitch diameter 100, Df2 95, module 2 gives radius 2 and
            // x3 = 2.5 − 16 = −13.5.
            if (gearingType == Type.Rack)
            {
                radius = 0.5 * (externalInternalDiameters.Da2 - diameters.GearPitchDiameter);
                x3 = 0.5 *  (diameters.GearPitchDiameter - externalInternalDiameters.Df2) - 2 * chamferOffsetZeroRack;
            }
            
            // Inner edge of the body: the ring rim at Df2/2 + 4 modules for an internal gear,
            // otherwise x3, which is 0 (the axis) for an external gear.
            if (gearingType == Type.Internal)
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth, 0.5 * externalInternalDiameters.Df2 + chamferOffsetZeroRack));
            }
            else
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth, x3));
            }
            
            // Same chamfer and groove pattern as the pinion, with the gear offsets and radius.
            if (Data.ChamferParameters.Enabled)
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth, radius - gearChamferOffsetSecond));
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth + gearChamferOffsetFirst, radius));
                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Gear.GrooveDepth.Value > 0)
                {
                    geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value - gearRightChamferOffsetSecond, radius));
                    geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value, radius - gearRightChamferOffsetFirst));
                }
                else
                {
                    geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth - gearRightChamferOffsetSecond, radius));
                    geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth, radius - gearRightChamferOffsetFirst));
                }
            }
            else
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * typeModelData.WorkGearDepth, radius));
                if (Data.ChevronInput.HasChevron && Data.ChevronInput.Gear.GrooveDepth.Value > 0)
                    geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value, radius));
                else
                    geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth, radius));
            }
                        
            // Chevron gear: down to the channel radius and mirrored as for the pinion.
            if (Data.ChevronInput.HasChevron && Data.ChevronInput.Gear.GrooveDepth.Value > 0)
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, -0.5 * Data.ChevronInput.Gear.GrooveDepth.Value, 0.5 * chevronParameters.ChannelDiameter.Gear));

                for (int i = geom3D.GearElements.BodyContour.Points.Count - 1; i >= 0; i--)
                {
                    var new_point = new TFlex.Gears.Plugin.PipePathPoint(geom3D.GearElements.BodyContour.Points[i]);
                    new_point.Y *= -1;
                    geom3D.GearElements.BodyContour.Points.Add(new_point);
                }
            }
            else if (gearingType == Type.Internal)
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth, 0.5 * externalInternalDiameters.Df2 + chamferOffsetZeroRack));
            }
            else
            {
                geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth, x3));
            }
            
            geom3D.GearElements.BodyContour.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(geom3D.GearElements.BodyContour.Points[0]));
            geom3D.GearElements.BodyContour.PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;
            #endregion


            #region смещение мод.элементов 
            // Moves both profiles so the face width runs from Y = 0 to the full width. Example:
            // width 40 turns −20…20 into 0…40.
            foreach (var point in geom3D.PinionElements.BodyContour.Points)
            {
                point.Y += 0.5 * (typeModelData.WorkPinionDepth);
            }
            foreach (var point in geom3D.GearElements.BodyContour.Points)
            {
                point.Y += 0.5 * (typeModelData.WorkGearDepth);
            }
            #endregion


            #region формирование векторов направления
            // Extrusion path starts at the origin; the rack path starts at its X offset so it
            // lines up with the shifted teeth.
            geom3D.PinionElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0, 0));
            if (gearingType == Type.Rack)
            {
                geom3D.GearElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(x_ofset_rack_from_axis_str_1, 0, 0));
            }
            else
            {
                geom3D.GearElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0, 0));
            }
            
            // Chevron: the path covers half the width, and the plane position marks the middle, so
            // the other half can be built from there.
            if (Data.ChevronInput.HasChevron)
            {
                geom3D.PinionElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkPinionDepth, 0.0));
                if (gearingType == Type.Rack)
                {
                    // The rack path end is offset in X by the helix shift, so the straight path
                    // itself gives the slanted teeth.
                    geom3D.GearElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(x_ofset_rack_from_axis_str_1 + x_ofset_rack_b, 0.5 * typeModelData.WorkGearDepth, 0));
                }
                else
                {
                    geom3D.GearElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, 0.5 * typeModelData.WorkGearDepth, 0));
                }

                geom3D.PinionElements.PlanePositionPoint.Y = 0.5 * typeModelData.WorkPinionDepth;
                geom3D.GearElements.PlanePositionPoint.Y = 0.5 * typeModelData.WorkGearDepth;
            }
            else
            {
                // Without a chevron the path spans the full width.
                geom3D.PinionElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, typeModelData.WorkPinionDepth, 0.0));
                if (gearingType == Type.Rack)
                {
                    geom3D.GearElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(x_ofset_rack_from_axis_str_1 + x_ofset_rack_b, typeModelData.WorkGearDepth, 0));
                }
                else
                {
                    geom3D.GearElements.AxisAndPath.Points.Add(new TFlex.Gears.Plugin.PipePathPoint(0, typeModelData.WorkGearDepth, 0));
                }
            }
                       
            geom3D.PinionElements.AxisAndPath.PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;
            geom3D.GearElements.AxisAndPath.PipePath = TFlex.Model.Model3D.SegmentPipePathType.Line;
            #endregion


            #region Задание углов Поворота и смещения контура зуба для массива
            // Twist of the tooth outline along the path: 0 at the start, the profile rotation
            // angle at 100%.
            geom3D.PinionElements.ToothContourRotation.Add(new TFlex.Gears.Plugin.AdditionalPointParameters() { Value = 0, PositionPercent = 0 });
            geom3D.PinionElements.ToothContourRotation.Add(new TFlex.Gears.Plugin.AdditionalPointParameters() { Value = profileRotationAngle.PinionAngle, PositionPercent = 100 });
            geom3D.GearElements.ToothContourRotation.Add(new TFlex.Gears.Plugin.AdditionalPointParameters() { Value = 0, PositionPercent = 0 });
            // The rack gets no twist, since its helix comes from the slanted path.
            if (gearingType == Type.Rack)
            {
                geom3D.GearElements.ToothContourRotation.Add(new TFlex.Gears.Plugin.AdditionalPointParameters() { Value = 0, PositionPercent = 100 });
            }
            else
            {
                geom3D.GearElements.ToothContourRotation.Add(new TFlex.Gears.Plugin.AdditionalPointParameters() { Value = profileRotationAngle.GearAngle, PositionPercent = 100 });
            }

            // All angles in the output are divided by KoefPi, the same divisor used for the
            // transformation angles below.
            foreach (var value in geom3D.PinionElements.ToothContourRotation)
            {
                value.Value = value.Value / KoefPi;
            }
            foreach (var value in geom3D.GearElements.ToothContourRotation)
            {
                value.Value = value.Value / KoefPi;
            }

            #endregion


            #region Задание массивов для 3д моделей
            // Number of teeth for the circular arrays.
            geom3D.PinionElements.ToothArrayValue = (int)typeModelData.PinionTeethNumber;
            geom3D.GearElements.ToothArrayValue = (int)typeModelData.GearTeethNumber;
            if (gearingType == Type.Rack)
            {                
                // The rack uses a linear array of left plus right teeth, spaced by the transverse
                // pitch.
                geom3D.GearElements.ToothArrayValue = rackLeftTeethCount + rackRightTeethCount;
                geom3D.GearElements.LinearArrayStep = estimatedParameters.TransversePitch;
                geom3D.GearElements.RackLenghtRight = typeModelData.RackLenghtRight;
                geom3D.GearElements.RackLenghtLeft = typeModelData.RackLenghtLeft;
            }
            #endregion

            #region Задание трансформаций для 3д моделей
            // For external and rack gearing the gear is turned half a turn about Y.
            if (gearingType == Type.External || gearingType == Type.Rack)
            {
                geom3D.GearTransformation.RotationAroundY = System.Math.PI;
            }
            // Extra turn of π/z, half of the 2π/z tooth spacing. Example: z = 40 gives about
            // 0.0785. For a rack it goes to the pinion; otherwise it goes to the gear.
            if (gearingType == Type.Rack)
            {
                geom3D.PinionTransformation.RotationAroundY += System.Math.PI / typeModelData.PinionTeethNumber;
            }
            else
            {
                geom3D.GearTransformation.RotationAroundY += System.Math.PI / typeModelData.GearTeethNumber;
            }
            // The gear is placed at the centre distance along Z, on the negative side for internal
            // gearing.
            if (gearingType == Type.External || gearingType == Type.Rack)
            {
                geom3D.GearTransformation.TranslationByZ = typeModelData.CenterDistance;
            }
            if (gearingType == Type.Internal)
            {
                geom3D.GearTransformation.TranslationByZ = -typeModelData.CenterDistance;
            }

                // Every rotation, including the ones not set here, is divided by the same KoefPi
                // as the twist values.
                geom3D.PinionTransformation.RotationAroundX = geom3D.PinionTransformation.RotationAroundX / KoefPi;
                geom3D.PinionTransformation.RotationAroundY = geom3D.PinionTransformation.RotationAroundY / KoefPi;
                geom3D.PinionTransformation.RotationAroundZ = geom3D.PinionTransformation.RotationAroundZ / KoefPi;
                geom3D.GearTransformation.RotationAroundX = geom3D.GearTransformation.RotationAroundX / KoefPi;
                geom3D.GearTransformation.RotationAroundY = geom3D.GearTransformation.RotationAroundY / KoefPi;
                geom3D.GearTransformation.RotationAroundZ = geom3D.GearTransformation.RotationAroundZ / KoefPi;
            #endregion
            
            // The result carries the tooth outlines, body profiles, paths, twist, arrays and
            // transformations built above.
            return geom3D;
        }
    }
}
