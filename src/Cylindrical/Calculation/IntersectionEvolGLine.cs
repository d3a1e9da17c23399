/*
 * Finds where the pinion involute, turned by rotationAngle, meets the line y = tan(gearingAngle)·x
 * + half the pinion working diameter, by driving the third value from
 * EvolventaAndGearingLine.CalculateDifferent to zero. The search starts at nullRadiusGearing with
 * one slope-based step, refines the radius with secant steps, and then returns the involute x and
 * y at the final radius. For a pitch section or a specified plot, radii below the base circle are
 * replaced by trial radii between the involute–trochoid intersection radius and the tip radius.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс для расчета точки пересечения линии зацепления и эвольвенты
    /// </summary>
    class IntersectionEvolGLine
    {
        /// <summary>
        /// Функция, рассчитывающая точку пересечения линии зацепления и эвольвенты
        /// </summary>
        /// <param name="ped">Структура с необходимыми данными</param>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="domainDefinition">Определения области</param>
        /// <param name="calcSection">Тип расчёта сечения</param>
        /// <param name="typeCalculationPlot">Тип расчёта графика</param>
        /// <param name="rotationAngle">Угол вращения</param>
        /// <param name="gearingAngle">Угол наклона зубьев зацепления</param>
        /// <param name="pinionWorkingDiameter">Рабочий диаметр шестерни</param>
        /// <param name="nullRadiusGearing">Радиус зацепления</param>
        /// <returns></returns>
        public static double[,] CalcInt(EvolInputData ped, Type gearingType, DomainDefinition domainDefinition,
            TypeSectionCalculation calcSection, TypeCalculationPlot typeCalculationPlot,
            double rotationAngle, double gearingAngle, double pinionWorkingDiameter, double nullRadiusGearing)
        {
            // m[0, 1] carries the current radius during the iteration and is overwritten with the
            // y coordinate at the end; m[0, 0] receives the x coordinate.
            double[,] m = new double[1, 2];
            int xi = 1_000; // количество итераций
            // The loop stops once the absolute value of f is below tolerance; tolerance2 is the
            // step of the initial backward difference.
            double tolerance = 0.0000000001;
            double tolerance2 = 0.000001;
            double d = 1; int count = 2;
            double ra = nullRadiusGearing;
            // fr is the slope of f between ra - tolerance2 and ra, so newr0 is one Newton step
            // from ra; ra and newr0 become the two seed points of the secant loop.
            double fr = (EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, ra,
                gearingAngle, pinionWorkingDiameter)[0, 2]
              - EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, ra - tolerance2,
                gearingAngle, pinionWorkingDiameter)[0, 2]) / (tolerance2);

            double r_ex2 = ra;
            double newr0 = r_ex2 - EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, r_ex2,
                gearingAngle, pinionWorkingDiameter)[0, 2] / fr;

            if (calcSection == TypeSectionCalculation.Pitch ||
                typeCalculationPlot == TypeCalculationPlot.Specified)
            {
                // Below the base radius, where an involute has no points, the first guess moves
                // one tenth of the way from the intersection radius toward the tip radius; e.g. 20
                // and 22 give 20.2.
                if (newr0 < ped.BasicDiameter.Pinion / 2.0)
                {
                    newr0 = domainDefinition.RadiusIntersectionETPinion.Evol + (ped.Da.Pinion / 2.0 -
                            domainDefinition.RadiusIntersectionETPinion.Evol) / 10;
                }
            }

            m[0, 0] = 0;
            m[0, 1] = 0;

            double n = 0;

            // Runs at most 997 secant steps; if the count ends the loop, the last radius is used
            // without convergence.
            while (d > tolerance && count <= xi - 2)
            {
                m[0, 1] = newr0 - EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, newr0,
                    gearingAngle, pinionWorkingDiameter)[0, 2] * ((newr0 - r_ex2) / (EvolventaAndGearingLine.CalculateDifferent(ped,
                    gearingType, rotationAngle, newr0, gearingAngle, pinionWorkingDiameter)[0, 2] -
                    EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, r_ex2,
                    gearingAngle, pinionWorkingDiameter)[0, 2]));

                if (calcSection == TypeSectionCalculation.Pitch ||
                typeCalculationPlot == TypeCalculationPlot.Specified)
                {
                    // A step below the base radius is replaced by a scan point n fiftieths of the
                    // way from the intersection radius to the tip, for n = 0 to 40; after 41
                    // replacements, low radii pass through unchanged.
                    if (m[0, 1] < ped.BasicDiameter.Pinion / 2.0 && n <= 40)
                    {
                        m[0, 1] = domainDefinition.RadiusIntersectionETPinion.Evol + n * ((ped.Da.Pinion / 2.0 -
                            domainDefinition.RadiusIntersectionETPinion.Evol) / 50);

                        n++;
                    }
                }

                d = Math.Abs(EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, m[0, 1],
                        gearingAngle, pinionWorkingDiameter)[0, 2]);

                // Shifts the secant pair: the previous newr0 becomes the older point and the new
                // radius becomes the newer one.
                r_ex2 = newr0;
                newr0 = m[0, 1];
                count++;
            }


            // The x coordinate is read first because the next line replaces the radius held in
            // m[0, 1] with the y coordinate.
            m[0, 0] = EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, m[0, 1],
                        gearingAngle, pinionWorkingDiameter)[0, 0];
            
            m[0, 1] = EvolventaAndGearingLine.CalculateDifferent(ped, gearingType, rotationAngle, m[0, 1],
                        gearingAngle, pinionWorkingDiameter)[0, 1];
            
            return m;
        }
    }
}
