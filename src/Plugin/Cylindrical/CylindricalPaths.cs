/*
 * Groups the four prototype paths of a cylindrical pair: the 3D pinion and gear prototypes and
 * their 2D counterparts.
 */
namespace TFlex.Gears.Plugin.Cylindrical
{
    internal class CylindricalPaths
    {
        internal PrototypePath Pinion { get; set; }

        internal PrototypePath Gear { get; set; }

        internal PrototypePath Pinion2d { get; set; }

        internal PrototypePath Gear2d { get; set; }
    }
}
