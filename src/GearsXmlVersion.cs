namespace TFlex.Gears
{
    /// <summary>
    /// Version of the settings file, kept as its number in the XmlVersion attribute of Settings.
    /// The versions grow in declaration order; Settings.Upgrade runs each step whose version is
    /// newer than the file's, and stamps the newest one, V18Prerelease, afterwards.
    /// </summary>
    public enum GearsXmlVersion
    {
        V18_0_1_4 = 1,
        V18_0_2_1,
        V18_0_2_2,
        V18_0_2_7,
        V18_0_2_12,
        V18_0_2_16,
        V18_0_2_26,
        V18Prerelease
    }
}
