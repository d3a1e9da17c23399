/*
 * Holds the top-level choices for modelling a parallel key joint: the standard, how the key is
 * created and bound, and whether only the key is built. It also records which keyways to cut,
 * whether the shaft and hub keyway setups come from another assembly, and what kind of shaft and
 * hub surfaces are joined. Assign copies the base class state first and then every property
 * declared here.
 */
using System.Windows.Media.Media3D;
using TFlex.Gears.Plugin.Key;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.KeyJoints
{
    /// <summary>
    /// Класс параметров моделирования шпоночного соединения
    /// </summary>
    public class ParallelKeyJointModelInput : KeyJointBaseKeyModelInput
    {

        public TFlex.Gears.Plugin.Key.StandardForParallelKey StandardForParallelKey { get; set; }

        public TFlex.Gears.Plugin.Key.KeyCreationType KeyCreationType { get; set; }

        public bool IsKeyToBeCreated { get; set; } = true;

        public TFlex.Gears.Plugin.Key.KeyBinding KeyBinding { get; set; }

        public bool CreateOnlyKey { get; set; } = false;

        /// <summary>
        /// KeywaysToCreate and the IsShaftKeywayToBeCreated and IsHubKeywayToBeCreated flags below
        /// are stored separately, and nothing in this class keeps them consistent.
        /// </summary>
        public TFlex.Gears.Plugin.Key.KeywaysToCreate KeywaysToCreate { get; set; } = TFlex.Gears.Plugin.Key.KeywaysToCreate.Both;

        public bool IsShaftKeywayToBeCreated { get; set; } = true;

        public bool IsHubKeywayToBeCreated { get; set; } = true;

        public bool IsShaftKeywaySetupGotFromAnotherAssembly { get; set; }

        public bool IsHubKeywaySetupGotFromAnotherAssembly { get; set; }

        public bool IsKeyFreed { get; set; }

        public TypeOfConnectedSurface TypeOfConnectedShaftSurface { get; set; }

        public TypeOfConnectedSurface TypeOfConnectedHubSurface { get; set; }

        public void Assign(ParallelKeyJointModelInput other)
        {
            // other is passed as the base type, so the base part is copied first. The four
            // selection flags assigned below are inherited members, not declared in this class.
            base.Assign(other);

            this.StandardForParallelKey = other.StandardForParallelKey;
            this.KeyCreationType = other.KeyCreationType;
            this.IsKeyToBeCreated = other.IsKeyToBeCreated;
            this.KeyBinding = other.KeyBinding;
            this.CreateOnlyKey = other.CreateOnlyKey;
            this.KeywaysToCreate = other.KeywaysToCreate;
            this.IsShaftKeywayToBeCreated = other.IsShaftKeywayToBeCreated;
            this.IsHubKeywayToBeCreated = other.IsHubKeywayToBeCreated;
            this.IsShaftKeywaySetupGotFromAnotherAssembly = other.IsShaftKeywaySetupGotFromAnotherAssembly;
            this.IsHubKeywaySetupGotFromAnotherAssembly = other.IsHubKeywaySetupGotFromAnotherAssembly;
            this.IsKeyFreed = other.IsKeyFreed;
            this.IsNativeShaftSelected = other.IsNativeShaftSelected;
            this.IsNativeHubSelected = other.IsNativeHubSelected;
            this.IsPluginShaftSelected = other.IsPluginShaftSelected;
            this.IsPluginHubSelected = other.IsPluginHubSelected;
            this.TypeOfConnectedShaftSurface = other.TypeOfConnectedShaftSurface;
            this.TypeOfConnectedHubSurface = other.TypeOfConnectedHubSurface;
        }
    }
}
