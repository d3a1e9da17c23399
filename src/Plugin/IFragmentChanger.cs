namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Brings the fragments of a gearing in an assembly to the calculated geometry.
    /// </summary>
    internal interface IFragmentChanger
    {
        bool Change(GearData gearData);

        void Regenerate();
    }
}
