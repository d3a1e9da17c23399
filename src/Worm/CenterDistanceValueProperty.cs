/*
 * Exposes the worm pair's free centre-distance value as a managed property. The property applies
 * only when the proxy is a WormGearPair and IsWormByCenterDistanceValue holds for it, and SetTo,
 * GetFrom and IsAvailable all test that same condition. Writes and reads go to
 * pair.Input.MainParamsInput.CenterDistance. New values default to 100 mm, and the editor accepts
 * nothing below 0.01.
 */
using TFlex.Model;
using TFlex.Model.Units;
using TFlex.Model.PropertyManagement;

namespace TFlex.Gears.Worm
{
    /// <summary>
    /// Centre distance of a worm pair entered as a free value; shown only while the distance is
    /// editable and not picked from a standard list.
    /// </summary>
    internal class CenterDistanceValueProperty : ProxyDescriptor
    {
        public override string DisplayName => Plugin.Properties.Resources.IDS_WormGearing_Main_CenterDistance; public override string SystemName => "WormGearCenterDistance";
        public override PropertyValue DefaultValue => new PropertyValue(new Parameter(100, StandardUnits.Length.Millimeter));
        public override object UserEditor => new RealEditor { MinValue = 0.01 };

        public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.Worm.WormGearPair pair && Gears.Plugin.TFlexUtils.IsWormByCenterDistanceValue(pair))
            {
                // If the incoming value is not a real parameter, it comes back null and SetTo
                // returns false without changing the distance.
                Parameter value = objectProperty.GetRealValue();
                if (value != null)
                {
                    // The variable link is passed along with the value and unit, so a distance
                    // driven by a variable stays linked to it.
                    pair.Input.MainParamsInput.CenterDistance.Set(value.Value, value.Variable, value.Unit);
                    return true;
                }
            }
            return false;
        }

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.Worm.WormGearPair pair && Gears.Plugin.TFlexUtils.IsWormByCenterDistanceValue(pair))
            {
                var param = pair.Input.MainParamsInput.CenterDistance;
                // The variable comes from VariableHolder and is null when no holder is set, so an
                // unlinked distance reads back as a plain value.
                objectProperty.SetRealValue(new Parameter(param.Value, param.Unit) { Variable = param.VariableHolder?.Value });
                return true;
            }
            return false;
        }

        public override bool IsAvailable(ProxyObject proxyObject)
        {
            return proxyObject is Gears.Plugin.Worm.WormGearPair pair && Gears.Plugin.TFlexUtils.IsWormByCenterDistanceValue(pair);
        }
    }
}
