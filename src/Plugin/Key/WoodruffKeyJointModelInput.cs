using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Входные параметры соединения ШПОНКИ С ПОЛУКРУГЛЫМ ДНОМ ПАЗУ
    /// </summary>
    public class WoodruffKeyJointModelInput : KeyJointBaseKeyModelInput
    {
        /// <summary>
        /// Стандарт, по которому должна быть выбрана шпонка.
        /// </summary>
        public StandardForWoodruffKey Standard { get; set; }

        /// <summary>
        /// Тип создания шпонки
        /// </summary>
        public KeyCreationType KeyCreationType { get; set; }

        /// <summary>
        /// Создавать только модель шпонки
        /// </summary>
        public bool CreateOnlyKey { get; set; }

        /// <summary>
        /// Шпоночный паз создан в другой сборке, в которую входит вал
        /// </summary>
        public bool IsShaftKeywaySetupGotFromAnotherAssembly { get; set; }

        /// <summary>
        /// Шпоночный паз создан в другой сборке, в которую входит ступица
        /// </summary>
        public bool IsHubKeywaySetupGotFromAnotherAssembly { get; set; }

        /// <summary>
        /// Деталь со шпонкой свободна от сборки
        /// </summary>
        public bool IsKeyFreed { get; set; }
        /// <summary>
        /// По какой поверхности будет скручиваться "валовая" деталь
        /// </summary>
        public TypeOfConnectedSurface TypeOfConnectedShaftSurface { get; set; }

        /// <summary>
        /// По какой поверхности будет скручиваться "ступичная" деталь
        /// </summary>
        public TypeOfConnectedSurface TypeOfConnectedHubSurface { get; set; }

        /// <summary>
        /// A new input builds the key by default.
        /// </summary>
        public bool IsKeyToBeCreated { get; set; } = true;

        /// <summary>
        /// A new input builds keyways in both the shaft and the hub by default.
        /// </summary>
        public KeywaysToCreate KeywaysToCreate { get; set; } = TFlex.Gears.Plugin.Key.KeywaysToCreate.Both;

        /// <summary>
        /// Присвоить другой объект
        /// </summary>
        public void Assign(WoodruffKeyJointModelInput other)
        {
            // The base part is copied first, then the Woodruff-specific settings.
            base.Assign(other);

            Standard = other.Standard;
            KeyCreationType = other.KeyCreationType;
            // IsKeyToBeCreated and KeywaysToCreate are copied along with the standard, so the
            // target builds the same set of parts as the source.
            IsKeyToBeCreated = other.IsKeyToBeCreated;
            CreateOnlyKey = other.CreateOnlyKey;
            KeywaysToCreate = other.KeywaysToCreate;
            // IsKeyFreed is not among the copied values, so the target keeps its own setting.
            IsShaftKeywaySetupGotFromAnotherAssembly = other.IsShaftKeywaySetupGotFromAnotherAssembly;
            IsHubKeywaySetupGotFromAnotherAssembly = other.IsHubKeywaySetupGotFromAnotherAssembly;
            TypeOfConnectedShaftSurface = other.TypeOfConnectedShaftSurface;
            TypeOfConnectedHubSurface = other.TypeOfConnectedHubSurface;
        }
    }
}
