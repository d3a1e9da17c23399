/*
 * Offers a selector for how the fillet radius coefficient is obtained. It is limited to the Auto,
 * Gost and Manual values, in that order, and shows each value's description.
 */
using TFlex.Gears.Plugin.Properties;


namespace TFlex.Gears.Plugin.Bevel
{
    internal class FilletRadiusCoefficientTypeSelectControl : EnumSelectControl<FilletRadiusCoefficientType>
    {
        public FilletRadiusCoefficientTypeSelectControl()
            : base(it => it.GetDescription(), new[] {
                FilletRadiusCoefficientType.Auto,
                FilletRadiusCoefficientType.Gost,
                FilletRadiusCoefficientType.Manual })
        {
            Label = Resources.IDS_BevelStandardized_Gost_FilletRadiusCoefficientType;
        }
    }
}
