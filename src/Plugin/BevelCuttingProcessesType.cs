namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Cutting process of spiral bevel gears: continuous indexing (face hobbing) or single indexing (face milling).
    /// </summary>
    public enum BevelCuttingProcessesType
    {
        FaceHobbing,
        FaceMilling
    }
}
