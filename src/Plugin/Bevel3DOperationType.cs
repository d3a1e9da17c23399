namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// 3D operation that forms the teeth.
    /// </summary>
    public enum Bevel3DOperationType
    {
        Loft
    }
}
