using System;
using TFlex.Gears.GeneralUtils;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Cylindrical.Calculation
{
    /// <summary>
    /// Класс, для расчёта контактного напряжения
    /// </summary>
    class ContactStress
    {
        /// <summary>
        /// Функция, рассчитывающая значения контактного напряжения
        /// </summary>
        /// <param name="gearingType">Тип зацепления</param>
        /// <param name="inpParam">Структура с необходимыми данными</param>
        /// <param name="gearingRadiusPinion">Радиус зацепления шестерни</param>
        /// <param name="gearingRadiusGear">Радиус зацепления колеса</param>
        /// <param name="load">Нагрузка</param>
        /// <returns>Значение напряжения</returns>
        public static double CalculateContactStress(Type gearingType, InputParameresStrength inpParam, double gearingRadiusPinion, double gearingRadiusGear, double load)
        {
            double contactStress;

            // A non-positive radius on either gear means there is no contact, and the stress is 0.
            if (gearingRadiusPinion > 0 && gearingRadiusGear > 0)
            {
                double RHI = CalculateEvolventRadius(gearingRadiusPinion, inpParam.BasicDiameterPinion);
                double RHII;

                RHII = CalculateEvolventRadius(gearingRadiusGear, inpParam.BasicDiameterGear);

                double zw;

                if (gearingType == Type.External || gearingType == Type.Rack)
                {
                    // This is the reduced radius of curvature: the curvatures add for external
                    // mesh and subtract for internal mesh. Equal curvatures in internal mesh
                    // divide by zero.
                    zw = (1 / (1 / RHI + 1 / RHII)); // Формула для внешнего зацепления 
                } else
                {
                    zw = (1 / (1 / RHI - 1 / RHII)); // Формула для внутреннего зацепления 
                }

                // Combined elastic factor E1*E2 / (pi*(E1*(1-v2^2) + E2*(1-v1^2))). The result is
                // sqrt(load/rho * E2), a Hertz line-contact form.
                double E2 = (inpParam.YoungModulePinion * inpParam.YoungModuleGear) / (Math.PI * (inpParam.YoungModulePinion * (1 - Math.Pow(inpParam.PoissonRatioGear, 2.0)) +
                    inpParam.YoungModuleGear * (1 - Math.Pow(inpParam.PoissonRatioPinion, 2.0))));

                contactStress = Math.Sqrt((load / zw) * E2);
            } else
            {
                contactStress = 0;
            }

            return contactStress;
        }

        /// <summary>
        /// Функция, рассчитывающая радиус-вектор для эвольвенты
        /// </summary>
        /// <param name="gearingRadius">Радиус</param>
        /// <param name="basicDiameter">Диаметр основной окружности</param>
        /// <returns>Значение радиус-вектора</returns>
        public static double CalculateEvolventRadius(double gearingRadius, double basicDiameter)
        {
            // Hard-coded to 0, so only the tangent-length formula runs.
            int analysisFunction = 0; // 0 - использование упрощенной формулы (длина касательной), 1 - использование угла давления

            double R;
            if (gearingRadius > basicDiameter / 2)
            {
                if (analysisFunction == 0)
                {
                    // The radius of curvature of an involute equals the tangent length to the base
                    // circle. For example, r = 50 and rb = 40 give 30.
                    R = Math.Sqrt(Math.Pow(gearingRadius, 2.0) - Math.Pow(basicDiameter / 2.0, 2.0));
                }
                else
                { //формула через угол давления
                    double A = Math.Sqrt((Math.Pow(gearingRadius, 2.0) / Math.Pow(basicDiameter / 2.0, 2.0)) - 1); //Значение тангенса профильного угла в радианах
                    double B = A - Math.Atan(A);
                    R = gearingRadius * Math.Sin(B);
                }
            } else
            {
                // At or inside the base circle, the curvature radius falls back to 1 instead of 0
                // to avoid division by zero.
                R = 1;
            }

            return R;
        }
    }
}
