/*
 * Exposes two bevel gear pair inputs, shaft angle and mean spiral angle, as editable properties
 * built on ProxyDescriptor. GetFrom and SetTo in each descriptor check the same condition that
 * IsAvailable reports. The shaft angle is open only while it is not computed automatically, and
 * the spiral angle only for non-straight bevel teeth. Values travel as Parameter objects that
 * carry a number, a unit and an optional variable, so a bound variable is kept on a read and on a
 * write.
 */
using TFlex.Model;
using TFlex.Model.Units;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model.PropertyManagement;

namespace TFlex.Gears.Bevel
{
	#region Сontent

	internal class ShaftAngleProperty : ProxyDescriptor
	{
		/// <summary>
		/// Availability that IsAvailable last computed for a bevel pair; starts false.
		/// </summary>
		private bool _isActive = false;

		public override string DisplayName => Plugin.Properties.Resources.IDS_BevelGearing_Main_ShaftAngle; public override string SystemName => "BevelGearShaftAngle";
		/// <summary>
		/// The default is 90 degrees, and the editor below limits entries to 20–170 degrees.
		/// </summary>
		public override PropertyValue DefaultValue => new PropertyValue(new Parameter(90, StandardUnits.Angle.Degree));
		public override object UserEditor => new RealEditor { MinValue = 20, MaxValue = 170 };

		public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
		{
			// Availability is checked for this object, so reads and writes are refused while its
			// shaft angle is computed automatically.
			if (proxyObject is Gears.Plugin.BevelGearPair pair && IsAvailable(proxyObject))
			{
                Parameter value = objectProperty.GetRealValue();
				if (value != null)
				{
					// Value, variable and unit are written into MainGearingInput.ShaftAngle in one
					// call, so the variable binding is stored along with the number.
					pair.Parameters.MainGearingInput.ShaftAngle.Set(value.Value, value.Variable, value.Unit);
					return true;
				}
            }
			return false;
		}

		public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
		{
            if (proxyObject is Gears.Plugin.BevelGearPair pair && IsAvailable(proxyObject))
			{
                var param = pair.Parameters.MainGearingInput.ShaftAngle;
                // The variable is copied from VariableHolder when one exists; a null holder yields
                // a plain numeric parameter in the stored unit.
                objectProperty.SetRealValue(new Parameter(param.Value, param.Unit) { Variable = param.VariableHolder?.Value });
				return true;
			}
			return false;
		}

		public override bool IsAvailable(ProxyObject proxyObject)
		{
			if (proxyObject is Gears.Plugin.BevelGearPair t_object)
			{
                // A new BevelBindingAngleCalculation is built against the owner's document on
                // every check, and the property is active only when it reports no automatic shaft
                // angle.
                _isActive = !new BevelBindingAngleCalculation(t_object, proxyObject.Owner.Document).HasAutoShaftAngle();	
			}
			return _isActive;
		}
	}

	internal class MiddleSpiralAngleProperty : ProxyDescriptor
	{
		public override string DisplayName => Plugin.Properties.Resources.IDS_BevelGearing_Main_MiddleSpiralAngle; public override string SystemName => "BevelMiddleSpiralAngle";
		/// <summary>
		/// The default is 15 degrees; the editor accepts 0–45 degrees.
		/// </summary>
		public override PropertyValue DefaultValue => new PropertyValue(new Parameter(15, StandardUnits.Angle.Degree));
		public override object UserEditor => new RealEditor { MinValue = 0, MaxValue = 45 };
		public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
		{
			// Spiral angle applies only to non-straight bevel teeth, so writes to straight bevel
			// pairs are refused.
			if (proxyObject is Gears.Plugin.BevelGearPair pair && Gears.Plugin.TFlexUtils.IsBevelNonStraight(pair))
			{
                Parameter value = objectProperty.GetRealValue();
				if (value != null)
				{
					pair.Parameters.MainGearingInput.SpiralAngle.Set(value.Value, value.Variable, value.Unit);
					return true;
				}
            }
			return false;
		}

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
		{
            if (proxyObject is Gears.Plugin.BevelGearPair pair && Gears.Plugin.TFlexUtils.IsBevelNonStraight(pair))
            {
                var param = pair.Parameters.MainGearingInput.SpiralAngle;
                // Same read pattern as the shaft angle: number and unit from the parameter, plus
                // the variable if one is bound.
                objectProperty.SetRealValue(new Parameter(param.Value, param.Unit) { Variable = param.VariableHolder?.Value });
                return true;
            }
            return false;
        }

		public override bool IsAvailable(ProxyObject proxyObject)
		{
            // This is the same guard that GetFrom and SetTo use, so availability and access always
            // agree.
            return (proxyObject is Gears.Plugin.BevelGearPair pair && Gears.Plugin.TFlexUtils.IsBevelNonStraight(pair));
		}
    }

    #endregion
}
