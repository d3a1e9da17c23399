/*
 * Holds full paths to the pinion, gear and internal gear prototype files, one predefined set per
 * gear kind. Each path is combined with the prototype folder under the application directory. The
 * two-argument constructor reuses the pinion file as the internal gear. CheckAlertFragmentsExist
 * tests the three paths in order and stops, with an alert, at the first missing file.
 */
using System.IO;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin
{
    internal class PrototypesSourcePaths
    {
        public static PrototypesSourcePaths Regular { get; } = 
            new PrototypesSourcePaths(
                Constants.PinionSourceFilename,
                Constants.GearSourceFilename,
                Constants.GearInternalSourceFilename
            );

        public static PrototypesSourcePaths CylindricalAnimation { get; } =
            new PrototypesSourcePaths(
                Properties.Resources.IDS_Constants_Cylindrical_PinionAnimationPrototypePath,
                Properties.Resources.IDS_Constants_Cylindrical_GearAnimationPrototypePath,
                Properties.Resources.IDS_Constants_Cylindrical_InternalGearAnimationPrototypePath
            );

        public static PrototypesSourcePaths Chevron { get; } = 
            new PrototypesSourcePaths(
                Constants.ChevronPinionPrototypePath,
                Constants.ChevronGearPrototypePath,
                Constants.ChevronGearInternalPrototypePath
            );

        /// <summary>
        /// The pinion and gear both point to BevelPinionPrototypePath, and through the two-argument
        /// constructor the internal gear does too.
        /// </summary>
        public static PrototypesSourcePaths Bevel { get; } =
            new PrototypesSourcePaths(
                Constants.BevelPinionPrototypePath,
                Constants.BevelPinionPrototypePath
            );

        public static PrototypesSourcePaths Worm { get; } = 
            new PrototypesSourcePaths(
				Properties.Resources.IDS_Constants_Worm_WormPrototypePath,
                Properties.Resources.IDS_Constants_Worm_GearPrototypePath
            );

        public string Pinion { get; }
        public string Gear { get; }
        public string InternalGear { get; }

        public PrototypesSourcePaths(string pinion, string gear, string internalGear)
        {
            var applicationDirectoryPath = Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath);

            Pinion = Path.Combine(applicationDirectoryPath, pinion);
            Gear = Path.Combine(applicationDirectoryPath, gear);
            InternalGear = Path.Combine(applicationDirectoryPath, internalGear);
        }

        /// <summary>
        /// Setting InternalGear to the pinion file gives the existence check and the internal gear
        /// choice a file to use for kinds without an internal variant.
        /// </summary>
        public PrototypesSourcePaths(string pinion, string gear) : this(pinion, gear, pinion)
        {
            
        }

        public bool CheckAlertFragmentsExist()
        {
            // && stops at the first missing file, so at most one error appears per check.
            return CheckAlertPathExists(Pinion)
                   && CheckAlertPathExists(Gear)
                   && CheckAlertPathExists(InternalGear);
        }
        
        private static bool CheckAlertPathExists(string path)
        {
            var isExists = File.Exists(path);
            
            if (!isExists)
            {
                // The message includes the full combined path that was tested.
                AlertUtils.ShowError($"{Properties.Resources.IDS_PrototypeNotFound}: {path}");
            }

            return isExists;
        }
    }
}
