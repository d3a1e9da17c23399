/*
 * Holds the geometric mode choices for a worm gear pair: worm kind, build type, tolerance method,
 * calculation standards, profile types and the pitch/module input options, plus the module value
 * and the user-module flag. Assign copies the mode selections and UserModule field by field. It
 * leaves the Module parameter object as it is, so this instance keeps its own value and holder.
 */
using System.Xml.Serialization;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;

namespace TFlex.Gears.Plugin.Worm
{
    public class GeometryInput
    {
        public WormType CylindricalOrGloboid { get; set; }
        public WormBuildType WormBuildType { get; set; }
        public ToleranceCalcType ToleranceCalcType { get; set; }
        public WormCalcStandard WormCalcStandard { get; set; }
        /// <summary>
        /// Unlike the other enum selections, which start at their enum's default value, the globoid
        /// standard starts at Gost17696.
        /// </summary>
        public GloboidWormCalcStandard GloboidWormCalcStandard { get; set; } = GloboidWormCalcStandard.Gost17696;
        public WormProfilesType WormProfilesType { get; set; }
        public ProfilesTypeGost WormProfilesTypeGost { get; set; }
        public WormPitchModuleInputType WormPitchModuleInputType { get; set; }
        public WormPitchModuleType WormPitchModuleType { get; set; }
        /// <summary>
        /// Module starts at 4. It is the first entry of WormGearInput.GetInputParameters, so
        /// InitializeHolders gives it reference id 1000.
        /// </summary>
        public DoubleParameter Module { get; set; } = new DoubleParameter(4);
        // Пользовательский модуль.
        public bool UserModule { get; set; }

        public void Assign(GeometryInput other)
        {
            CylindricalOrGloboid = other.CylindricalOrGloboid;
            WormBuildType = other.WormBuildType;
            ToleranceCalcType = other.ToleranceCalcType;
            WormCalcStandard = other.WormCalcStandard;
            GloboidWormCalcStandard = other.GloboidWormCalcStandard;
            WormProfilesType = other.WormProfilesType;
            WormProfilesTypeGost = other.WormProfilesTypeGost;
            WormPitchModuleInputType = other.WormPitchModuleInputType;
            WormPitchModuleType = other.WormPitchModuleType;
            UserModule = other.UserModule;
        }
    }
}
