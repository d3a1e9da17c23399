namespace TFlex.Gears.Plugin.Wheel
{
}
