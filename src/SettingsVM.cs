/*
 * Builds the view model behind the settings dialog's tabs from a single Settings object. It
 * exposes lists of standard values for the pickers, and creates child view models. Each child is
 * built from the whole Settings or from a sub-object reached through it: the bevel, worm, key and
 * spline sections and their product structures. OnClosing relays a closing call to the ten
 * product-structure children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin;
using TFlex.Gears.Plugin.Interface;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears
{
    /// <summary>
    /// Вьюхамодель, соответствует определённым настройкам которые будут отображаться на соответствующих вкладках
    /// </summary>
    public class SettingsVM : BaseVM
    {
        /// <summary>
        /// Holds the object passed to the constructor. SettingsHandler passes the cloned copy here,
        /// not Settings.Instance itself.
        /// </summary>
        public Settings Settings { get; private set; }
        /// <summary>
        /// ContourStandards and AccuracyStandards come from EnumItemUtils. The other standard lists
        /// hold every value of their enum, taken from Enum.GetValues.
        /// </summary>
        public IEnumerable<ContourStandard> ContourStandards { get; private set; }

        public IEnumerable<ModuleStandard> ModuleStandards { get; private set; }

        public IEnumerable<GeometricCalculationStandard> GeometricCalculationStandards { get; private set; }

        public IEnumerable<ControlStandard> ControlStandards { get; private set; }

        public IEnumerable<PrecisionAnalysisStandard> AccuracyStandards { get; private set; }

        public IEnumerable<StandaridizedOperatingStandard> StrengthStandards { get; private set; }

        /// <summary>
        /// Declared as the base ProductStructureSettingsVM but assigned a SpurPSSettingsVM, so
        /// OnClosing reaches it only through the base type.
        /// </summary>
        public ProductStructureSettingsVM SpurProductStructureVM { get; }

        public ProductStructureSettingsVM BevelProductStructureVM { get; }

        public BevelCommonSettingsVm BevelCommonSettingsVm { get; }

        public CommonSettingsVm CommonSettingsVm { get; }

        public WormSettingsVm WormSettingsVm { get; }

        public ProductStructureSettingsVM WormProductStructureVM { get; }

        public ProductStructureSettingsVM WormWheelProductStructureVM { get; }

        public KeySettingsVm KeySettingsVm { get; }

        public SplineSettingsVm SplineSettingsVm { get; }

        public SplineProductStructureSettingsVM StraightShaftSplineSettingsVm { get; }

        public SplineProductStructureSettingsVM InvoluteShaftSplineSettingsVm { get; }
        public SplineProductStructureSettingsVM SerrationShaftSplineSettingsVm { get; }

        public SplineProductStructureSettingsVM StraightHubSplineSettingsVm { get; }

        public SplineProductStructureSettingsVM InvoluteHubSplineSettingsVm { get; }

        public SplineProductStructureSettingsVM SerrationHubSplineSettingsVm { get; }

        public SettingsVM(Settings settings)
        {
            Settings = settings;
            ContourStandards = EnumItemUtils.GetContourStandard();
            // Enum.GetValues builds the array once here. Cast wraps it lazily, so each enumeration
            // re-casts the same values in their declared order.
            ModuleStandards = Enum.GetValues(typeof(ModuleStandard)).Cast<ModuleStandard>();
            GeometricCalculationStandards = Enum.GetValues(typeof(GeometricCalculationStandard)).Cast<GeometricCalculationStandard>();
            ControlStandards = Enum.GetValues(typeof(ControlStandard)).Cast<ControlStandard>();
            AccuracyStandards = EnumItemUtils.GetPrecisionAnalysisStandard();
            StrengthStandards = Enum.GetValues(typeof(StandaridizedOperatingStandard)).Cast<StandaridizedOperatingStandard>();
            // The spur structure reads settings.ProductStructure directly, while the bevel and
            // worm structures go through their own sub-settings objects.
            SpurProductStructureVM = new SpurPSSettingsVM(settings.ProductStructure);
            BevelProductStructureVM = new BevelPSSettingsVM(settings.BevelSettings.ProductStructure);
            BevelCommonSettingsVm = new BevelCommonSettingsVm(settings.BevelSettings);
            // Unlike the other children, CommonSettingsVm receives the whole Settings object
            // rather than a sub-object.
            CommonSettingsVm = new CommonSettingsVm(settings);
            WormSettingsVm = new WormSettingsVm(settings.WormSettings);
            WormProductStructureVM = new WormPSSettingsVM(settings.WormSettings.ProductStructure);
            // The worm wheel uses ProductStructureWheel, which is separate from the worm's own
            // ProductStructure.
            WormWheelProductStructureVM = new WormWheelPSSettingsVM(settings.WormSettings.ProductStructureWheel);
            KeySettingsVm = new KeySettingsVm(settings.KeySettings);
            SplineSettingsVm = new SplineSettingsVm(settings.SplineSettings);

            // Spline structure view models take a second argument, a resource string. The shaft
            // variants get IDS_Commands_Shaft and the hub variants get
            // IDS_SplineJoint_FaceSelection_Hub. Three profile kinds times two parts gives six
            // instances.
            StraightShaftSplineSettingsVm = new StraightSplinePSSettingsVM(
                settings.SplineSettings.StraightShaftProductStructure, Resources.IDS_Commands_Shaft);

            InvoluteShaftSplineSettingsVm = new InvoluteSplinePSSettingsVM(
                settings.SplineSettings.InvoluteShaftProductStructure, Resources.IDS_Commands_Shaft);

            SerrationShaftSplineSettingsVm = new SerrationSplinePSSettingsVM(
                settings.SplineSettings.SerrationShaftProductStructure, Resources.IDS_Commands_Shaft);

            StraightHubSplineSettingsVm = new StraightSplinePSSettingsVM(
                settings.SplineSettings.StraightHubProductStructure,
                Resources.IDS_SplineJoint_FaceSelection_Hub);

            InvoluteHubSplineSettingsVm = new InvoluteSplinePSSettingsVM(
                settings.SplineSettings.InvoluteHubProductStructure,
                Resources.IDS_SplineJoint_FaceSelection_Hub);

            SerrationHubSplineSettingsVm = new SerrationSplinePSSettingsVM(
                settings.SplineSettings.SerrationHubProductStructure,
                Resources.IDS_SplineJoint_FaceSelection_Hub);
        }

        /// <summary>
        /// Calls OnClosing on every product-structure child in two passes. The common,
        /// bevel-common, worm, key and spline settings view models are not called here.
        /// </summary>
        public void OnClosing()
        {
            // Typed as ProductStructureSettingsVM so that four different subclasses can share one
            // loop.
            var psVMs = new[]
            {
                SpurProductStructureVM
                , BevelProductStructureVM
                , WormProductStructureVM
                , WormWheelProductStructureVM
            };
            foreach (var vm in psVMs)
            {
                vm.OnClosing();
            }

            // Kept as a separate array because these children are
            // SplineProductStructureSettingsVM. The constructor assigns all six, so the loop needs
            // no null check.
            var splinePSVMs = new[]
            {
                StraightShaftSplineSettingsVm,
                InvoluteShaftSplineSettingsVm,
                SerrationShaftSplineSettingsVm,
                StraightHubSplineSettingsVm,
                InvoluteHubSplineSettingsVm,
                SerrationHubSplineSettingsVm,
            };
            foreach (var vm in splinePSVMs)
            {
                vm.OnClosing();
            }
        }
    }
}
