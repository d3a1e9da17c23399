namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// A row of pinion and gear controls in a grid of the gearing dialog; it shows the columns of
    /// the bodies that are built.
    /// </summary>
    internal interface ITableRowElement
    {
        void UpdateVisibility(GearEditMode mode, BuildType3D buildType);
    }
}
