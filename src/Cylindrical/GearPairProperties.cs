/*
 * Exposes gear pair design inputs as ProxyDescriptor properties: center distance, ratio, pinion
 * and gear teeth counts, pinion material and module standard. Each GetFrom and SetTo checks the
 * guard its IsAvailable uses, so a value is read or written only when the pair's input model
 * treats it as an input. A false return from GetFrom means nothing was read. The two teeth
 * descriptors serve cylindrical, bevel and worm pairs and choose the target parameter by the
 * object's runtime type. Numeric values move as parameters that hold a number plus an optional
 * variable.
 */
using TFlex.Model;
using TFlex.Model.Units;
using TFlex.Gears.Plugin;
using TFlex.Model.PropertyManagement;

namespace TFlex.Gears.Cylindrical
{
	#region Сontent

	internal class CenterDistanceProperty : ProxyDescriptor
	{
		/// <summary>
		/// Availability cache that IsAvailable writes; starts false.
		/// </summary>
		private bool _isActive = false;

		public override string DisplayName => Plugin.Properties.Resources.IDS_CenterDistanceInputItem; public override string SystemName => "GearPairCenterDistance";
		public override PropertyValue DefaultValue => new PropertyValue(new Parameter(20, StandardUnits.Length.Millimeter));
		/// <summary>
		/// Only a lower bound of 0.01 is given; the editor sets no upper limit.
		/// </summary>
		public override object UserEditor => new RealEditor { MinValue = 0.01 };

		public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
		{
			// Center distance is handled only while at least one of the pinion and gear objects is
			// unset; once both are present, reads and writes are refused.
			if (proxyObject is Gears.Plugin.GearPair pair && (pair.PinionObject.Value == null || pair.GearObject.Value == null))
			{
				// Writes are refused under the NumberGearTeeth model, but GetFrom below has no
				// such model check.
				if (pair.Parameters.Model == Plugin.Model.NumberGearTeeth)
				{
					return false;
				}
                Parameter value = objectProperty.GetRealValue();
				if (value != null)
				{
					// Value, variable and unit go into CenterDistance together.
					pair.Parameters.CenterDistance.Set(value.Value, value.Variable, value.Unit);
					return true;
				}
            }
			return false;
		}

		public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
		{
            if (proxyObject is Gears.Plugin.GearPair pair && (pair.PinionObject.Value == null || pair.GearObject.Value == null))
			{
                var param = pair.Parameters.CenterDistance;
                // The unit and any bound variable are carried back alongside the number.
                objectProperty.SetRealValue(new Parameter(param.Value, param.Unit) { Variable = param.VariableHolder?.Value });
                return true;
			}
			return false;
		}

		public override bool IsAvailable(ProxyObject proxyObject)
		{
			if (proxyObject is Gears.Plugin.GearPair t_object)
			{
				// Both conditions must hold: a missing pinion or gear object and the
				// ModuleCenterDistance model. For example, with both objects present the result is
				// false under any model.
				_isActive = t_object.PinionObject.Value == null || t_object.GearObject.Value == null;
                return t_object.Parameters.Model == Plugin.Model.ModuleCenterDistance && _isActive;
			}
			return false;
		}
    }

	internal class RatioProperty : ProxyDescriptor
	{
		public override string DisplayName => Plugin.Properties.Resources.IDS_GearRatioItem; public override string SystemName => "GearPairRatio";
		/// <summary>
		/// The ratio is unitless with a default of 1.5, so GetFrom and SetTo handle no unit.
		/// </summary>
		public override PropertyValue DefaultValue => new PropertyValue(new Parameter(1.5));
		public override object UserEditor => new RealEditor { MinValue = 0.01 };

		public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
		{
			// IsRatioCenterDistance is the same test that IsAvailable uses.
			if (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsRatioCenterDistance(pair))
			{
                Parameter value = objectProperty.GetRealValue();
				if (value != null)
				{
					// Only value and variable are stored; any unit on the incoming parameter is
					// not passed on.
					pair.Parameters.GearRatio.Set(value.Value, value.Variable);
					return true;
				}
            }
			return false;
		}

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
		{
            if (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsRatioCenterDistance(pair))
			{
				var param = pair.Parameters.GearRatio;
				// Built without a unit, matching the unitless default.
				objectProperty.SetRealValue(new Parameter(param.Value) { Variable = param.VariableHolder?.Value });
                return true;
			}
			return false;
		}

        public override bool IsAvailable(ProxyObject proxyObject)
		{
            return (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsRatioCenterDistance(pair));
		}
    }

    internal class PinionTeethProperty : ProxyDescriptor
	{
		/// <summary>
		/// The default is 25 teeth; the editor requires at least 3.
		/// </summary>
		public override PropertyValue DefaultValue => new PropertyValue(new TFlex.Model.IntParameter(25));
        public override string DisplayName => Plugin.Properties.Resources.IDS_TeethNumberLabel + ": " + Plugin.Properties.Resources.IDS_PinionLabel; public override string SystemName => "GearPairPinionTeeth";
        public override object UserEditor => new IntEditor { MinValue = 3 };

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            // Each matching type check whose model guard passes sets param: the pinion count for
            // cylindrical and bevel pairs, and the worm's teeth number for worm pairs.
            Plugin.IntParameter param = null;
            if (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsPinionByCenterDistance(pair))
            {
                param = pair.Parameters.PinionTeethNumber;
            }
            if (proxyObject is Gears.Plugin.BevelGearPair bevelPair && Gears.Plugin.TFlexUtils.IsBevelPinionByRatio(bevelPair))
            {
                param = bevelPair.Parameters.MainGearingInput.PinionTeethNumber;
            }
            if (proxyObject is Gears.Plugin.Worm.WormGearPair wormPair && Gears.Plugin.TFlexUtils.IsWormWormByRatio(wormPair))
            {
                param = wormPair.Input.MainParamsInput.WormTeethNumber;
            }
            if (param != null)
            {
                // A bound variable takes precedence, so the returned IntParameter is built from
                // the variable; otherwise it is built from the stored integer.
                var variable = param.VariableHolder?.Value;
                if (variable != null)
                {
                    objectProperty.SetIntValue(new TFlex.Model.IntParameter(variable));
                }
                else
                {
                    objectProperty.SetIntValue(new TFlex.Model.IntParameter(param.Value));
                }
                return true;
            }
            // A null param means no type matched or its model does not take this count as input.
            return false;
		}

        public override bool IsAvailable(ProxyObject proxyObject)
		{
            // Each pair type returns its own model test; any other object is never available.
            if (proxyObject is Gears.Plugin.GearPair pair)
            {
                return Gears.Plugin.TFlexUtils.IsPinionByCenterDistance(pair);
            }
            if (proxyObject is Gears.Plugin.BevelGearPair bevelPair)
            {
                return Gears.Plugin.TFlexUtils.IsBevelPinionByRatio(bevelPair);
            }
            if (proxyObject is Gears.Plugin.Worm.WormGearPair wormPair)
            {
                return Gears.Plugin.TFlexUtils.IsWormWormByRatio(wormPair);
            }
            return false;
		}
		
		public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
		{
            if (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsPinionByCenterDistance(pair))
            {
                // A null incoming value returns false and leaves the pair unchanged.
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    pair.Parameters.PinionTeethNumber.Set(value.Value, value.Variable);
                    return true;
                }
                return false;
            }
            if (proxyObject is Gears.Plugin.BevelGearPair bevelPair && Gears.Plugin.TFlexUtils.IsBevelPinionByRatio(bevelPair))
            {
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    // For bevel pairs the count is written into MainGearingInput.
                    bevelPair.Parameters.MainGearingInput.PinionTeethNumber.Set(value.Value, value.Variable);
                }
                return false;
            }
            if (proxyObject is Gears.Plugin.Worm.WormGearPair wormPair && Gears.Plugin.TFlexUtils.IsWormWormByRatio(wormPair))
            {
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    // For worm pairs the worm's teeth number receives the value.
                    wormPair.Input.MainParamsInput.WormTeethNumber.Set(value.Value, value.Variable);
                }
                return false;
            }
            return false;
        }
    }

	/// <summary>
	/// Mirrors PinionTeethProperty for the driven member: gear teeth for cylindrical and bevel
	/// pairs, and wheel teeth for worm pairs. Each is gated by its own model test.
	/// </summary>
	internal class GearTeethProperty : ProxyDescriptor
	{
		public override PropertyValue DefaultValue => new PropertyValue(new TFlex.Model.IntParameter(25));
		public override string DisplayName => Plugin.Properties.Resources.IDS_TeethNumberLabel + ": " + Plugin.Properties.Resources.IDS_GearLabel; public override string SystemName => "GearPairGearTeeth";
        public override object UserEditor => new IntEditor { MinValue = 3 };

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
		{
            // Same selection as in PinionTeethProperty, but it targets GearTeethNumber or
            // WheelTeethNumber.
            Plugin.IntParameter param = null;
            if (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsGearByCenterDistance(pair))
            {
                param = pair.Parameters.GearTeethNumber;
            }
            if (proxyObject is Gears.Plugin.BevelGearPair bevelPair && Gears.Plugin.TFlexUtils.IsBevelGearByRatio(bevelPair))
            {
                param = bevelPair.Parameters.MainGearingInput.GearTeethNumber;
            }
            if (proxyObject is Gears.Plugin.Worm.WormGearPair wormPair && Gears.Plugin.TFlexUtils.IsWormWheelByRatio(wormPair))
            {
                param = wormPair.Input.MainParamsInput.WheelTeethNumber;
            }
            if (param != null)                   
            {
                // A bound variable wins over the plain number, as in the pinion descriptor.
                var variable = param.VariableHolder?.Value;
                if (variable != null)
                {
                    objectProperty.SetIntValue(new TFlex.Model.IntParameter(variable));
                }
                else
                {
                    objectProperty.SetIntValue(new TFlex.Model.IntParameter(param.Value));
                }
                return true;
            }
            return false;
		}

		public override bool IsAvailable(ProxyObject proxyObject)
        {
            // Type checks run in the same order as in GetFrom, and each pair type returns only its
            // own model test.
            if (proxyObject is Gears.Plugin.GearPair pair)
            {
                return Gears.Plugin.TFlexUtils.IsGearByCenterDistance(pair);
            }
            if (proxyObject is Gears.Plugin.BevelGearPair bevelPair)
            {
                return Gears.Plugin.TFlexUtils.IsBevelGearByRatio(bevelPair);
            }
            if (proxyObject is Gears.Plugin.Worm.WormGearPair wormPair)
            {
                return Gears.Plugin.TFlexUtils.IsWormWheelByRatio(wormPair);
            }
            return false;
		}
		
		public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.GearPair pair && Gears.Plugin.TFlexUtils.IsGearByCenterDistance(pair))
            {
                // A null incoming value returns false and leaves the pair unchanged.
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    pair.Parameters.GearTeethNumber.Set(value.Value, value.Variable);
                    return true;
                }
                return false;
            }
            if (proxyObject is Gears.Plugin.BevelGearPair bevelPair && Gears.Plugin.TFlexUtils.IsBevelGearByRatio(bevelPair))
            {
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    bevelPair.Parameters.MainGearingInput.GearTeethNumber.Set(value.Value, value.Variable);
                }
                return false;
            }
            if (proxyObject is Gears.Plugin.Worm.WormGearPair wormPair && Gears.Plugin.TFlexUtils.IsWormWheelByRatio(wormPair))
            {
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    // For worm pairs the wheel's teeth number receives the value.
                    wormPair.Input.MainParamsInput.WheelTeethNumber.Set(value.Value, value.Variable);
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// The pinion material is available for every GearPair whatever its input model. It is shown in
    /// the ManufactureData group with a material-select editor.
    /// </summary>
    internal class PinionMaterialProperty : ProxyDescriptor
    {
        /// <summary>
        /// The default is the name held in Constants.DefaultFragmentMaterial.
        /// </summary>
        public override PropertyValue DefaultValue => new PropertyValue(new StringParameter(Constants.DefaultFragmentMaterial));
        public override string DisplayName => Plugin.Properties.Resources.IDS_PinionMaterial; public override string SystemName => "GearPairPinionMaterial";
        public override PropertyGroup Group => PropertyGroup.ManufactureData;
        public override EditorType Editor => EditorType.MaterialSelect;

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.GearPair pair)
            {
                // Only the material's name is carried in the property.
                objectProperty.SetStringValue(new StringParameter(pair.Parameters.OperatingCharacteristics.PinionMaterial.Name));
                return true;
            }
            return false;
        }

        public override bool IsAvailable(ProxyObject proxyObject)
        {
            return proxyObject is Gears.Plugin.GearPair;
        }

        public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.GearPair pair)
            {
                StringParameter value = objectProperty.GetStringValue();
                if (value != null)
                {
                    // Only the Name of the existing material object is replaced; the object itself
                    // is kept.
                    pair.Parameters.OperatingCharacteristics.PinionMaterial.Name = value.Value;
                    return true;
                }
            }
            return false;
        }
    }

	/// <summary>
	/// Stores the ModuleStandard enum as its integer value. GetFrom casts the enum to int, and
	/// SetTo casts the incoming int back to the enum.
	/// </summary>
	internal class ModuleStandardProperty : ProxyDescriptor
    {
        public override bool SetTo(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.GearPair pair)
            {
                TFlex.Model.IntParameter value = objectProperty.GetIntValue();
                if (value != null)
                {
                    pair.Parameters.ModuleStandard = (ModuleStandard)value.Value;
                    return true;
                }
            }
            return false;
        }

        public override bool GetFrom(ProxyObject proxyObject, PropertyValue objectProperty)
        {
            if (proxyObject is Gears.Plugin.GearPair pair)
            {
                objectProperty.SetIntValue(new TFlex.Model.IntParameter((int)pair.Parameters.ModuleStandard));
                return true;
            }
            return false;
        }

        public override bool IsAvailable(ProxyObject proxyObject)
        {
            return proxyObject is Gears.Plugin.GearPair;
        }

        public override PropertyValue DefaultValue
        {
            get
            {
                // The flag is read on every access, so the default follows the current instance:
                // Gost9563_60 when IsRussianVersion is true, ISO54_96 otherwise.
                if (LorroRex.CurrentInstance.IsRussianVersion)
                {
                    return new PropertyValue(new TFlex.Model.IntParameter((int)ModuleStandard.Gost9563_60));
                }
                else
                {
                    return new PropertyValue(new TFlex.Model.IntParameter((int)ModuleStandard.ISO54_96));
                }
            }
        }

        public override string DisplayName => Plugin.Properties.Resources.IDS_ModuleStandardLabel; public override string SystemName => "GearPairModuleStandard";

		public override bool HasDependentParameters => true;

		public override object UserEditor => new SelectEditor();

        /// <summary>
        /// Lists the three standards as integer-valued items. The same flag that picks the default
        /// also orders the list, putting that default first, DIN780 second and the remaining
        /// standard last.
        /// </summary>
        private class SelectEditor : IntSelectEditor
        {
            public override System.Collections.Generic.ICollection<Item> Items
            {
                get
                {
                    if (LorroRex.CurrentInstance.IsRussianVersion)
                    {
                        return new System.Collections.Generic.List<Item>()
                        {
                            new Item()
                            {
                                // Labels come from the enum's GetDescription; PropertyValue is the
                                // integer that SetTo casts back to ModuleStandard.
                                DisplayName = ModuleStandard.Gost9563_60.GetDescription(),
                                PropertyValue = (int)ModuleStandard.Gost9563_60
                            },
                            new Item()
                            {
                                DisplayName = ModuleStandard.DIN780.GetDescription(),
                                PropertyValue = (int)ModuleStandard.DIN780,
                            },
                            new Item()
                            {
                                DisplayName = ModuleStandard.ISO54_96.GetDescription(),
                                PropertyValue = (int)ModuleStandard.ISO54_96,
                            }
                        };
                    }
                    else
                    {
                        return new System.Collections.Generic.List<Item>()
                        {
                            new Item()
                            {
                                DisplayName = ModuleStandard.ISO54_96.GetDescription(),
                                PropertyValue = (int)ModuleStandard.ISO54_96
                            },
                            new Item()
                            {
                                DisplayName = ModuleStandard.DIN780.GetDescription(),
                                PropertyValue = (int)ModuleStandard.DIN780,
                            },
                            new Item()
                            {
                                DisplayName = ModuleStandard.Gost9563_60.GetDescription(),
                                PropertyValue = (int)ModuleStandard.Gost9563_60,
                            }
                        };
                    }
                }
            }
        }
    }

	#endregion
}
