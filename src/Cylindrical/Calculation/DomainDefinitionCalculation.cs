/*
 * Computes, for the pinion and the gear, the radius at which the fillet curve (Throhoid) meets the
 * involute (Evolventa), and for AtStandard tooling an extra ellipse rotation angle, all stored in
 * one DomainDefinition. Each member is handled on its own: first the intersection radius by
 * manufacturing type, then a fallback for AtStandard radii that came out unusable, then the
 * ellipse angle. The angle steps read the Evol radius left by the earlier steps, so that order
 * must be kept.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    class DomainDefinitionCalculation
    {
        /// <summary>
        /// ptd carries the fillet and tooling data and ped the involute data. Pinion and gear go
        /// through the same steps, always with TypeRotation.Left for the intersection, and the
        /// filled object is returned without further checks.
        /// </summary>
        public DomainDefinition Calculate(GearManufacturingType manufacturingTypePinion, GearManufacturingType manufacturingTypeGear, ThrohoidInputData ptd,
            EvolInputData ped, Type gearingType, GearingModelType modelType)
        {
            var domainDefinition = new DomainDefinition();

            if (manufacturingTypePinion == GearManufacturingType.RoundedRack)
            {
                var tEPinionPointLeftThorhoid = new double[1, 2];
                var tEPinionPointLeftEvol = new double[1, 2];
                // For a rounded rack, the intersection is solved on the fillet side first. The
                // matching involute radius is then found by going through a point on each curve.
                domainDefinition.RadiusIntersectionETPinion.Throhoid = CalculateTEIntersection.Radius(manufacturingTypePinion, ptd, ped, Type.External, AnalysisType.Pinion,
                    TypeRotation.Left);
                // This takes the fillet point at the intersection radius, with parameter π/4 and
                // 0. Its distance from the origin is then used as the input to the involute.
                tEPinionPointLeftThorhoid = Throhoid.Coordinates(manufacturingTypePinion, ptd, gearingType, AnalysisType.Pinion, TypeRotation.Left, Math.PI / 4, 0,
                    domainDefinition.RadiusIntersectionETPinion.Throhoid);
                var distance = Math.Sqrt(Math.Pow(tEPinionPointLeftThorhoid[0, 0], 2) + Math.Pow(tEPinionPointLeftThorhoid[0, 1], 2));
                // The involute point is found at the fillet point's distance, and its own distance
                // from the origin becomes the Evol radius. The two radii can therefore differ.
                tEPinionPointLeftEvol = Evolventa.Coordinates(ped, gearingType, AnalysisType.Pinion, TypeRotation.Left, Math.PI / 4, distance);
                domainDefinition.RadiusIntersectionETPinion.Evol = Math.Sqrt(Math.Pow(tEPinionPointLeftEvol[0, 0], 2) + Math.Pow(tEPinionPointLeftEvol[0, 1], 2));
            }
            else
            {
                // For other tooling, one radius serves both curves, so Throhoid is simply copied
                // from Evol.
                domainDefinition.RadiusIntersectionETPinion.Evol = CalculateTEIntersection.Radius(manufacturingTypePinion, ptd, ped, Type.External, AnalysisType.Pinion,
                    TypeRotation.Left);
                domainDefinition.RadiusIntersectionETPinion.Throhoid = domainDefinition.RadiusIntersectionETPinion.Evol;
            }
            if (manufacturingTypeGear == GearManufacturingType.RoundedRack)
            {
                var tEPinionPointLeftThorhoid = new double[1, 2];
                var tEPinionPointLeftEvol = new double[1, 2];
                domainDefinition.RadiusIntersectionETGear.Throhoid = CalculateTEIntersection.Radius(manufacturingTypeGear, ptd, ped, Type.External, AnalysisType.Gear,
                    TypeRotation.Left);
                tEPinionPointLeftThorhoid = Throhoid.Coordinates(manufacturingTypeGear, ptd, gearingType, AnalysisType.Gear, TypeRotation.Left, Math.PI / 4, 0,
                    domainDefinition.RadiusIntersectionETGear.Throhoid);
                var distance = Math.Sqrt(Math.Pow(tEPinionPointLeftThorhoid[0, 0], 2) + Math.Pow(tEPinionPointLeftThorhoid[0, 1], 2));
                tEPinionPointLeftEvol = Evolventa.Coordinates(ped, gearingType, AnalysisType.Gear, TypeRotation.Left, Math.PI / 4, distance);
                domainDefinition.RadiusIntersectionETGear.Evol = Math.Sqrt(Math.Pow(tEPinionPointLeftEvol[0, 0], 2) + Math.Pow(tEPinionPointLeftEvol[0, 1], 2));
            }
            else
            {
                // Unlike the rounded-rack branch above, this call passes the actual gearingType,
                // not Type.External.
                domainDefinition.RadiusIntersectionETGear.Evol = CalculateTEIntersection.Radius(manufacturingTypeGear, ptd, ped, gearingType, AnalysisType.Gear,
                    TypeRotation.Left);
                domainDefinition.RadiusIntersectionETGear.Throhoid = domainDefinition.RadiusIntersectionETGear.Evol;
            }
            if (manufacturingTypePinion == GearManufacturingType.AtStandard)
            {
                // A NaN result, or a radius at or inside the root circle (half of Df), counts as
                // no usable intersection.
                if (Double.IsNaN(domainDefinition.RadiusIntersectionETPinion.Evol) || domainDefinition.RadiusIntersectionETPinion.Evol <= 0.5 * ptd.Df.Pinion)
                {
                    // The fallback is the root radius plus the rounding radius. If that still lies
                    // inside the base circle, where no involute exists, the radius is set to 0.
                    // Example: Df 40, RoundedRadius 1.5 and base diameter 45 give 21.5, which is
                    // below 22.5, so the result is 0.
                    domainDefinition.RadiusIntersectionETPinion.Evol = 0.5 * ptd.Df.Pinion + ptd.RoundedRadius.Pinion;
                    if (domainDefinition.RadiusIntersectionETPinion.Evol < 0.5 * ped.BasicDiameter.Pinion)
                    {
                        domainDefinition.RadiusIntersectionETPinion.Evol = 0.0;
                    }
                }
            }
            if(manufacturingTypeGear ==  GearManufacturingType.AtStandard)
            {
                if(gearingType== Type.External || gearingType== Type.Rack)
                {
                    // External and rack gears take the root diameter from ped, while the pinion
                    // check above reads it from ptd.
                    if (Double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol) || domainDefinition.RadiusIntersectionETGear.Evol <= 0.5 * ped.Df.Gear)
                    {
                        domainDefinition.RadiusIntersectionETGear.Evol = 0.5 * ped.Df.Gear + ptd.RoundedRadius.Gear;
                        if (domainDefinition.RadiusIntersectionETGear.Evol < 0.5 * ped.BasicDiameter.Gear)
                        {
                            domainDefinition.RadiusIntersectionETGear.Evol = 0.0;
                        }
                    }
                }
                if(gearingType == Type.Internal)
                {
                    // For an internal gear the root circle is outside the tip circle. A valid
                    // radius must lie strictly between half of Da and half of Df.
                    if (Double.IsNaN(domainDefinition.RadiusIntersectionETGear.Evol) 
                        || domainDefinition.RadiusIntersectionETGear.Evol >= 0.5 * ped.Df.Gear
                        || domainDefinition.RadiusIntersectionETGear.Evol <= 0.5 * ped.Da.Gear)
                    {
                        // The internal fallback moves inward from the root by the rounding radius,
                        // then applies the same base-circle test.
                        domainDefinition.RadiusIntersectionETGear.Evol = 0.5 * ped.Df.Gear - ptd.RoundedRadius.Gear;
                        if (domainDefinition.RadiusIntersectionETGear.Evol < 0.5 * ped.BasicDiameter.Gear)
                        {
                            domainDefinition.RadiusIntersectionETGear.Evol = 0.0;
                        }
                    }
                }
            }
            /*анализ шестерни*/
            if (manufacturingTypePinion == GearManufacturingType.AtStandard)
            {
                // This gets the ellipse point at the final Evol radius, using TypeRotation.Right.
                var ellipseCoordinatesAtStandardPinion = Throhoid.EllipseCoordinateCalculation(gearingType, AnalysisType.Pinion,TypeRotation.Right, ptd.RadToothLeaningAngle,
                    ptd.RoundedRadius.Pinion, ptd.Df.Pinion, 0, 0, domainDefinition.RadiusIntersectionETPinion.Evol);
                // Atan(x / y) is the point's angle measured from the y axis.
                var pointXAngle = Math.Atan(ellipseCoordinatesAtStandardPinion[0, 0] / ellipseCoordinatesAtStandardPinion[0, 1]);
                double pointXAngleCorrection;
                if (modelType == GearingModelType.GostStandard)
                {
                    // Half the tooth thickness at diameter 2·Evol, divided by the radius Evol,
                    // gives the half tooth angle in radians at that radius. The formula depends on
                    // the model type.
                    pointXAngleCorrection = 0.5 * AdjustedToothThickness.TangentThickness(ped.TanPresseAngle.Pinion, ped.PresseAngle.Pinion, ped.PitchDiameter.Pinion, 
                        ped.TeethNumber.Pinion, ped.Offset.Pinion, 2 * domainDefinition.RadiusIntersectionETPinion.Evol, gearingType, AnalysisType.Pinion,
                        ped.GeometricCalculationStandard) / domainDefinition.RadiusIntersectionETPinion.Evol;
                }
                else
                {
                    pointXAngleCorrection = 0.5 * AdjustedToothThicknessDinIso.CalculateTransverseThicknessType2(ped.TanPresseAngle.Pinion, ped.PitchDiameter.Pinion,
                        0.5 * ptd.AngleThicknessPitch.Pinion, 2 * domainDefinition.RadiusIntersectionETPinion.Evol) / domainDefinition.RadiusIntersectionETPinion.Evol;
                }
                // The stored angle turns the ellipse point back onto the y axis and then forward
                // by the half tooth angle.
                domainDefinition.AdditionalEllipseAnglePinion = -pointXAngle + pointXAngleCorrection;
            }
            /*анализ колеса*/
            if (manufacturingTypeGear == GearManufacturingType.AtStandard)
            {
                var ellipseCoordinatesAtStandardGear = Throhoid.EllipseCoordinateCalculation(gearingType, AnalysisType.Gear, TypeRotation.Right, ptd.RadToothLeaningAngle,
                    ptd.RoundedRadius.Gear,ptd.Df.Gear, 0, 0, domainDefinition.RadiusIntersectionETGear.Evol);
                var pointXAngle = Math.Atan(ellipseCoordinatesAtStandardGear[0, 0] / ellipseCoordinatesAtStandardGear[0, 1]);
                double pointXAngleCorrection;
                if (modelType == GearingModelType.GostStandard)
                {
                    pointXAngleCorrection = 0.5 * AdjustedToothThickness.TangentThickness(ped.TanPresseAngle.Gear, ped.PresseAngle.Gear, ped.PitchDiameter.Gear, ped.TeethNumber.Gear,
                        ped.Offset.Gear, 2 * domainDefinition.RadiusIntersectionETGear.Evol, gearingType, AnalysisType.Gear, ped.GeometricCalculationStandard) / 
                        domainDefinition.RadiusIntersectionETGear.Evol;
                }
                else
                {
                    pointXAngleCorrection = 0.5 * AdjustedToothThicknessDinIso.CalculateTransverseThicknessType2(ped.TanPresseAngle.Gear, ped.PitchDiameter.Gear, 
                        0.5 * ptd.AngleThicknessPitch.Gear, 2 * domainDefinition.RadiusIntersectionETGear.Evol) / domainDefinition.RadiusIntersectionETGear.Evol;
                }
                // This mirrors the pinion angle, using the gear's thickness, rounding radius and
                // root diameter.
                domainDefinition.AdditionalEllipseAngleGear = -pointXAngle + pointXAngleCorrection;
            }
            return domainDefinition;
        }
    }
}
