/*
 * Three small dialog controls bound to mechanism enums: a hardness-unit selector, a
 * surface-hardening-type selector, and a toggle between two surface material characteristics. Each
 * sets its label or starting value in its constructor.
 */
using TFlex.Gears.Plugin.Mechanism;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal class TypeHardnessSelectControl : EnumSelectControl<TypeHardnessUnit>
    {
        public TypeHardnessSelectControl()
            : base(val => val.GetDescription())
        {
            // HB is only the starting unit; HardnessGroup.LoadData replaces it with the stored
            // unit.
            SelectedEnum = TypeHardnessUnit.HB;
        }
    }

    internal class HardeningTypeSelectControl : EnumSelectControl<TypeOfSurfaceHardening>
    {
        public HardeningTypeSelectControl() :
            base(val => val.GetDescription())
        {
            Label = Resources.IDS_SurfaceHardeningType;
            SelectedEnum = TypeOfSurfaceHardening.Harding;
        }
    }

    internal class HardeningEnabledToggleControl : EnumToggleControl<SurfaceMaterialСharacteristic>
    {
        /// <summary>
        /// The toggle switches between exactly these two characteristic values.
        /// </summary>
        public HardeningEnabledToggleControl()
            : base(SurfaceMaterialСharacteristic.WithoutHardening, SurfaceMaterialСharacteristic.SurfaceHardening)
        {
            Text = Resources.IDS_SurfaceHardening;
        }
    }
}
