namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Which module (or the matching diameter or cone distance) the user enters: mean normal, mean transverse or outer transverse.
    /// </summary>
    public enum BevelModuleType
    {
        MeanNormal,
        MeanTransverse,
        OuterTransverce
    }
}
