/*
 * Finds the radius at which the involute profile crosses a measuring plane, meaning the radius
 * where the involute's y-coordinate equals half the plane diameter. DifferentY is that residual,
 * and CalcRadius drives it to zero with one Newton step followed by secant steps.
 */
using System;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Поиск пересечения эвольвенты и плоскости пересечения
    /// </summary>
    class IntersectionEvolAndWPlane
    {
        public static double DifferentY(EvolInputData ped, Type gearingType, AnalysisType analysisType, double diameterIntersectionPlane, double rotationAngle, double radius)
        {
            return Evolventa.Coordinates(ped, gearingType, analysisType, TypeRotation.Right, rotationAngle, radius)[0,1] - (diameterIntersectionPlane / 2);
        }

        public static double CalcRadius(EvolInputData ped, Type gearingType, AnalysisType analysisType, DomainDefinition domainDefinition, double diameterIntersectionPlane, double rotationAngle)
        {
            double _setRadiusByUser = 0;
            if (analysisType == AnalysisType.Pinion)
            {
                // The search starts halfway between the tip radius and the RadiusIntersectionET
                // radius. It starts at 0 if analysisType is neither Pinion nor Gear.
                _setRadiusByUser = (ped.Da.Pinion / 2 + domainDefinition.RadiusIntersectionETPinion.Evol) / 2;
            }
            else if (analysisType == AnalysisType.Gear)
            {
                _setRadiusByUser = (ped.Da.Gear / 2 + domainDefinition.RadiusIntersectionETGear.Evol) / 2;
            }
            
            double count = 1000;
            double Eps = 0.0000000001;
            double x0 = _setRadiusByUser;
            double h = 0.000001;
            double q = 1;
            // This backward-difference derivative with step h serves only the first Newton step.
            double f1 = (DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, x0) - 
                        DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, (x0 - h))) / h;
            double[] radius = new double[(int)count];
            
            radius[0] = x0;
            radius[1] = radius[0] - DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, radius[0]) / f1;            
            int i = 2;
            // Secant steps continue until |residual| ≤ Eps or i passes 998, allowing up to 997
            // steps after the first two entries. The last computed radius is returned whether or
            // not it converged.
            while ((q > Eps) && (i <= count - 2))
            {
                radius[i] = radius[i - 1] - DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, radius[i-1]) *
                    (radius[i - 1] - radius[i - 2]) /
                    (DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, radius[i - 1]) - DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, radius[i - 2]));
                q = Math.Abs(DifferentY(ped, gearingType, analysisType, diameterIntersectionPlane, rotationAngle, radius[i]));
                i++;
            }
            
            return radius[i - 1];
        }        
    }
}
