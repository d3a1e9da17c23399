/*
 * Static helpers used while upgrading stored gear proxies to the current parameter layout.
 * UpgradeContourInput and UpgradeRevolutions run only for proxies saved before a given
 * GearProxyVersion and rewrite parameters in place. UpgradeDoubleDefaultToUnit has no version
 * check and copies an old parameter found by name into a new one.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
    /// <summary>Вспомогательный класс для проксей для апдейта контуров по ошибке в апдейтера для модуля зубчатых передач</summary>
    class CommonProxyObjectUpgradeUtils
    {
        public static void UpgradeContourInput(GearProxyVersion version, ProxyUpgradeArgs args, ContourInput contourInput)
        {
            // Each old parameter is looked up by name under the contour input and is optional; a
            // missing one leaves its target unchanged.
            if (version < GearProxyVersion.UpdaterForApiFix) { //Апдейтер к версии апи 24.0 (18.0.1) неверный, имеет смысл сделать для всех сразу
                DoubleUnitParameter pressureAngle = args.GetByName<DoubleUnitParameter>("PressureAngle", contourInput);
                if (pressureAngle != null) {
                    // Setting UseValue makes the copied value take effect instead of the default.
                    contourInput.PressureAngle.Value = pressureAngle.Value;
                    contourInput.PressureAngle.UseValue = true;
                }

                DoubleParameter radialBacklashCoefficient = args.GetByName<DoubleParameter>("RadialBacklashCoefficient", contourInput);
                if (radialBacklashCoefficient != null) {
                    Initialize(contourInput.RadialBacklashCoefficient, radialBacklashCoefficient);
                }

                DoubleParameter boundaryToothDepthCoefficient = args.GetByName<DoubleParameter>("BoundaryToothDepthCoefficient", contourInput);
                if (boundaryToothDepthCoefficient != null) {
                    Initialize(contourInput.BoundaryToothDepthCoefficient, boundaryToothDepthCoefficient);
                }

                DoubleParameter filletRadius = args.GetByName<DoubleParameter>("FilletRadius", contourInput);
                if (filletRadius != null) {
                    Initialize(contourInput.FilletRadius, filletRadius);
                }
                DoubleParameter hfCoefficient = args.GetByName<DoubleParameter>("HfCoefficient", contourInput);
                if (hfCoefficient != null) {
                    Initialize(contourInput.HfCoefficient, hfCoefficient); 
                }
            }

            // A local helper that copies the value and marks it as used, so the migrated value
            // overrides the target's default.
            void Initialize(DoubleDefaultVarParameter target, DoubleParameter source) {
                target.Value = source.Value;
                target.UseValue = true;
            }
        }

        public static void UpgradeRevolutions(GearProxyVersion version, ProxyUpgradeArgs args, DoubleUnitParameter revolutionsParam)
        {
            // The stored number is read as revolutions per minute and is converted to an
            // angular-velocity unit picked from the old angle unit.
            if (version < GearProxyVersion.RevolutionsToAngularVelocity) {
                Unit defaultUnit = StandardUnits.AngularVelocity.RevolutionsPerMinute;
                Unit currentUnit = revolutionsParam.Unit;
                double currentValue = revolutionsParam.Value;

                // The base unit is switched before Value and Unit are rewritten below, so the
                // parameter is read in the new angular-velocity terms.
                revolutionsParam.BaseUnit = defaultUnit;
                Unit actualUnit;
                // The unit is mapped as follows: degree becomes degrees per second, radian becomes
                // radians per second, and any other unit stays revolutions per minute.
                if (currentUnit == StandardUnits.Angle.Degree) {
                    actualUnit = StandardUnits.AngularVelocity.DegreePerSecond;
                } else if (currentUnit == StandardUnits.Angle.Radian) {
                    actualUnit = StandardUnits.AngularVelocity.RadianPerSecond;
                } else {
                    actualUnit = defaultUnit;
                }
                // The value is converted from revolutions per minute into the chosen unit. For
                // example, 60 with an old degree unit gives 60 rpm = 1 rev/s = 360 degrees per
                // second.
                revolutionsParam.Value = defaultUnit.ConvertTo(actualUnit, currentValue);
                revolutionsParam.Unit = actualUnit;
            }
        }

        internal static void UpgradeDoubleDefaultToUnit(ProxyUpgradeArgs args, object parent, 
            DoubleDefaultUnitParameter newParameter, string name) {
            // The caller decides whether an upgrade is due. If no old parameter has this name
            // under the parent, the new parameter stays unchanged.
            DoubleDefaultParameter oldParameter = args.GetByName<DoubleDefaultParameter>(name, parent);
            if (oldParameter != null)
            {
                newParameter.Set(oldParameter.Value);
                // Both the value and the UseValue flag carry over, so an old parameter left at its
                // default stays at its default.
                newParameter.UseValue = oldParameter.UseValue;
            }
        }
    }
}
