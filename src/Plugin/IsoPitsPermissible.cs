namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Whether limited pitting is permissible (ISO 6336-2 life factor).
    /// </summary>
    public enum IsoPitsPermissible
    {
        Permissible,
        NonPermissible,
    }
}
