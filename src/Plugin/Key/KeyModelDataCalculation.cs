/*
 * Turns key-joint input into calculated data for keys and keyways. The constructor builds a
 * KeyTypeModelData from the input, refines it from text tables for standard keys or by the custom
 * calculation, and derives a KeyAssembly. It then writes prototype fields, gravity coordinates,
 * pressure areas and shaft and hub data back into the same KeyJointInput, so several static
 * helpers here both read and write the input. Per-key output parameters and those of the first
 * shaft and hub keyway become properties. Parallel key coordinates come from the binding option,
 * key offset, key length and shaft–hub start offset.
 */
using System;
using System.Collections.Generic;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;
using static TFlex.Gears.Plugin.Machinery.BindingOptions;

namespace TFlex.Gears.Plugin.Key
{
    internal partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Assembly calculated from the model data near the end of the constructor pipeline. The
        /// out-parameter arrays, and the prototype, shaft and hub data written back to the input,
        /// are all taken from it.
        /// </summary>
        public KeyAssembly KeyAssembly_kA { get; set; }

        /// <summary>
        /// Массив исходных данных, сформированных для каждого из ключей модельного представления 
        /// </summary>
        public KeyOutParameters[] KeyOutParameters { get; }
        /// <summary>
        /// Исходные данные для шпоночного паза вала
        /// </summary>
        public KeyOutParameters ShaftKeywayOutParameters { get; }
        /// <summary>
        /// Исходные данные для шпоночного паза ступицы
        /// </summary>
        public KeyOutParameters HubKeywayOutParameters { get; }

        /// <summary>
        /// Model data built once by CalculationKeyTypeModelData and then updated in place by the
        /// table, custom and coordinate steps. Its message container decides IsThereErrors at the
        /// end of the constructor.
        /// </summary>
        private readonly KeyTypeModelData keyTypeModelData; // Объект, содержащий исходные данные шпонки
        /// <summary>
        /// Assigned only in the Standard creation branch. For the Custom type, or any other
        /// creation type, it stays null and is still passed to the update and send steps.
        /// </summary>
        private readonly TXTTableData tableDataTXT;         // Экземпляр класса TXTTableData

        /// <summary>
        /// Создает объект, производящий расчет исходных данных на основе входных данных.
        /// </summary>        
        /// <param name="keyJointInput"></param>
        public KeyModelDataCalculation(KeyJointInput keyJointInput)
        {
            // This call must run first. Every later step reads the creation type, key type and
            // common data that it copies out of the input. In subcommand mode it also rewrites a
            // keyway creation mode in the input.
            keyTypeModelData = CalculationKeyTypeModelData(keyJointInput);
            // A creation type other than Standard or Custom enters neither branch, so the model
            // goes to CalculationKeyAssembly without any table or coordinate update.
            if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                // Формирование экземпляра класса для работы с txt таблицами, получение данных из таблиц и их обработка
                tableDataTXT = GetTableData(keyTypeModelData, keyJointInput);
                // Обновление данных модели ключа на основе данных из таблиц без учета входных данных
                UpdateKeyTypeModelData(keyTypeModelData, tableDataTXT, keyJointInput);
            }
            else if (keyTypeModelData.GeneralModelData.KeyCreationType == KeyCreationType.Custom)
            {
                // Обновление данных модели ключа без учета данных из таблиц, только положение ключа
                UpdateKeyTypeModelData(keyTypeModelData, tableDataTXT, keyJointInput);
                // Вычисление параметров ключа для нестандартного исполнения
                CalculateCustomTypeModelData(keyTypeModelData, keyJointInput);
            }

            // Выполнение расчета всех исходных данных для стыка, его компонентов, деталей и подгрупп с их компонентами
            KeyAssembly_kA = CalculationKeyAssembly(keyTypeModelData);

            // Задание значения ключевым полям чертежа
            SetKeyPrototypeData(keyJointInput, KeyAssembly_kA);
            // Передача входным данным нужной информации от вала (Длина, координаты пазов для ключей)
            SendShaftDataToKeyJointInput(keyTypeModelData, tableDataTXT, keyJointInput, KeyAssembly_kA);
            // Передача входным данным нужной информации от ступицы (Длина, координаты пазов для ключей)
            SendHubDataToKeyJointInput(keyTypeModelData, tableDataTXT, keyJointInput, KeyAssembly_kA);

            // Формирование массива исходных данных ключей
            KeyOutParameters = new KeyOutParameters[KeyAssembly_kA.numberOfKeys];
            // With zero keys the array is empty rather than null, so callers can iterate it
            // without a null check.
            if (KeyAssembly_kA.numberOfKeys != 0)
            {
                for (var i = 0; i < KeyAssembly_kA.numberOfKeys; i++)
                {
                    // Each element comes from the key at the same index in the assembly, so
                    // KeyOutParameters[i] matches Keys[i]. The loop needs numberOfKeys to be no
                    // larger than the length of Keys.
                    KeyOutParameters[i] = KeyAssembly_kA.Keys[i].CalculationKeyOutParameters();
                }
            }

            // Формирование массива исходных данных шпоночных пазов вала
            if (KeyAssembly_kA.numberOfShaftKeyways != 0)
            {
                // Only the first shaft keyway is turned into output parameters, even when the
                // count is larger. With a count of zero the property keeps its default null.
                ShaftKeywayOutParameters = KeyAssembly_kA.ShaftKeyways[0].CalculationShaftKeywayOutParameters();
            }

            // Формирование массива исходных данных шпоночных пазов ступицы
            if (KeyAssembly_kA.numberOfHubKeyways != 0)
            {
                // As for the shaft, only the first hub keyway is used, and a count of zero leaves
                // the property null.
                HubKeywayOutParameters = KeyAssembly_kA.HubKeyways[0].CalculationHubKeywayOutParameters();
            }

            // Если сообщений не возникало - добавим сообщение об успешном расчете
            if (keyTypeModelData.ErrorMessagesContainer.Messages.Count == 0)
            {
                // Adding the OK message makes the list non-empty, so the message count can no
                // longer tell success from failure afterwards. IsThereErrors carries that instead.
                keyTypeModelData.ErrorMessagesContainer.Messages.Add(new ResultMessage(Resources.IDS_MessageOk, false, false));
                keyTypeModelData.InfoModelData.IsThereErrors = false;
            }
            else
            {
                // Any message already in the container sets the flag, because only the count is
                // checked and not the content of the messages.
                keyTypeModelData.InfoModelData.IsThereErrors = true;
            }
        }

        /// <summary>
        /// Обновление данных модели ключа без вычисления полей, содержащих конструктивные параметры из таблиц, но с вычислением координат ключа
        /// </summary>
        /// <param name="keyJointInput"></param>
        /// <param name="typeModelData"></param>
        internal static void UpdateKeyTypeModelData(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            // Only recomputes the key positioning master and, for parallel keys, the start and end
            // coordinates. The table-based structural fields of the model are left as they are.
            CalculateCommonKeyCoordinates(keyJointInput, typeModelData);
        }

        /// <summary>
        /// Задание значения ключевым полям чертежа шпоночного паза для вала
        /// </summary>
        /// <param name="keyJointInput"></param>
        /// <param name="KeyAssembly_kA"></param>
        internal static void SetShaftKeywayPrototypeData(KeyJointInput keyJointInput, KeyAssembly KeyAssembly_kA)
        {
            // Writes the shaft keyway length of the first calculated keyway into the prototype
            // field of the section matching the key type. Woodruff and any other unlisted type
            // have no case and leave the input unchanged. When ShaftKeyways is null or empty, the
            // ?.Length test is false and nothing is written.
            switch (keyJointInput.CommonParameters.KeyType)
            {
                case KeyType.Parallel:
                    {
                        if (KeyAssembly_kA.ShaftKeyways?.Length > 0)
                        {
                            keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayPrototypeLength.Set(KeyAssembly_kA.ShaftKeyways[0].ShaftKeywayLength_shKWL);
                        }
                    }
                    break;

                case KeyType.Taper:
                    {
                        if (KeyAssembly_kA.ShaftKeyways?.Length > 0)
                        {
                            keyJointInput.Taper.ShaftKeyway.ShaftKeywayPrototypeLength.Set(KeyAssembly_kA.ShaftKeyways[0].ShaftKeywayLength_shKWL);
                        }
                    }
                    break;

                case KeyType.Tangential:
                    {
                        if (KeyAssembly_kA.ShaftKeyways?.Length > 0)
                        {
                            // Tangential keys take the prototype length from the input shaft
                            // length rather than from the calculated keyway. It is still written
                            // only when a shaft keyway exists.
                            keyJointInput.Tangential.ShaftKeyway.ShaftKeywayPrototypeLength.Set(keyJointInput.CommonParameters.ShaftLength);
                        }
                    }
                    break;

                case KeyType.Cylindrical:
                    {
                        if (KeyAssembly_kA.ShaftKeyways?.Length > 0)
                        {
                            keyJointInput.Cylindrical.Assembly.KeywayPrototypeLength.Set(KeyAssembly_kA.ShaftKeyways[0].ShaftKeywayLength_shKWL);
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Задание значения ключевым полям чертежа ключа
        /// </summary>
        /// <param name="keyJointInput"></param>
        /// <param name="KeyAssembly_kA"></param>
        internal static void SetKeyPrototypeData(KeyJointInput keyJointInput, KeyAssembly KeyAssembly_kA)
        {
            // Copies the first key's gravity coordinates and pressure areas for shaft and hub into
            // the Key section of the input that matches the key type. If Keys is null or empty,
            // the ?.Length test is false and all six values are reset to 0, so no value from an
            // earlier calculation remains.
            switch (keyJointInput.CommonParameters.KeyType)
            {
                case KeyType.Parallel:
                    {
                        if (KeyAssembly_kA.Keys?.Length > 0)
                        {
                            keyJointInput.ParallelKey.Key.KeyXGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForShaft;
                            keyJointInput.ParallelKey.Key.KeyYGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForShaft;
                            keyJointInput.ParallelKey.Key.KeyPressureAreaForShaft = KeyAssembly_kA.Keys[0].KeyPressureAreaForShaft;
                            keyJointInput.ParallelKey.Key.KeyXGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForHub;
                            keyJointInput.ParallelKey.Key.KeyYGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForHub;
                            keyJointInput.ParallelKey.Key.KeyPressureAreaForHub = KeyAssembly_kA.Keys[0].KeyPressureAreaForHub;
                        }
                        else
                        {
                            keyJointInput.ParallelKey.Key.KeyXGravityCoordinateForShaft = 0;
                            keyJointInput.ParallelKey.Key.KeyYGravityCoordinateForShaft = 0;
                            keyJointInput.ParallelKey.Key.KeyPressureAreaForShaft = 0;
                            keyJointInput.ParallelKey.Key.KeyXGravityCoordinateForHub = 0;
                            keyJointInput.ParallelKey.Key.KeyYGravityCoordinateForHub = 0;
                            keyJointInput.ParallelKey.Key.KeyPressureAreaForHub = 0;
                        }
                    }
                    break;

                case KeyType.Woodruff:
                    {
                        if (KeyAssembly_kA.Keys?.Length > 0)
                        {
                            keyJointInput.Woodruff.Key.KeyXGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForShaft;
                            keyJointInput.Woodruff.Key.KeyYGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForShaft;
                            keyJointInput.Woodruff.Key.KeyPressureAreaForShaft = KeyAssembly_kA.Keys[0].KeyPressureAreaForShaft;
                            keyJointInput.Woodruff.Key.KeyXGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForHub;
                            keyJointInput.Woodruff.Key.KeyYGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForHub;
                            keyJointInput.Woodruff.Key.KeyPressureAreaForHub = KeyAssembly_kA.Keys[0].KeyPressureAreaForHub;
                        }
                        else
                        {
                            keyJointInput.Woodruff.Key.KeyXGravityCoordinateForShaft = 0;
                            keyJointInput.Woodruff.Key.KeyYGravityCoordinateForShaft = 0;
                            keyJointInput.Woodruff.Key.KeyPressureAreaForShaft = 0;
                            keyJointInput.Woodruff.Key.KeyXGravityCoordinateForHub = 0;
                            keyJointInput.Woodruff.Key.KeyYGravityCoordinateForHub = 0;
                            keyJointInput.Woodruff.Key.KeyPressureAreaForHub = 0;
                        }
                    }

                    break;

                case KeyType.Taper:
                    {
                        if (KeyAssembly_kA.Keys?.Length > 0)
                        {
                            keyJointInput.Taper.Key.KeyXGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForShaft;
                            keyJointInput.Taper.Key.KeyYGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForShaft;
                            keyJointInput.Taper.Key.KeyPressureAreaForShaft = KeyAssembly_kA.Keys[0].KeyPressureAreaForShaft;
                            keyJointInput.Taper.Key.KeyXGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForHub;
                            keyJointInput.Taper.Key.KeyYGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForHub;
                            keyJointInput.Taper.Key.KeyPressureAreaForHub = KeyAssembly_kA.Keys[0].KeyPressureAreaForHub;
                        }
                        else
                        {
                            keyJointInput.Taper.Key.KeyXGravityCoordinateForShaft = 0;
                            keyJointInput.Taper.Key.KeyYGravityCoordinateForShaft = 0;
                            keyJointInput.Taper.Key.KeyPressureAreaForShaft = 0;
                            keyJointInput.Taper.Key.KeyXGravityCoordinateForHub = 0;
                            keyJointInput.Taper.Key.KeyYGravityCoordinateForHub = 0;
                            keyJointInput.Taper.Key.KeyPressureAreaForHub = 0;
                        }
                    }
                    break;

                case KeyType.Tangential:
                    {
                        if (KeyAssembly_kA.Keys?.Length > 0)
                        {
                            keyJointInput.Tangential.Key.KeyXGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForShaft;
                            keyJointInput.Tangential.Key.KeyYGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForShaft;
                            keyJointInput.Tangential.Key.KeyPressureAreaForShaft = KeyAssembly_kA.Keys[0].KeyPressureAreaForShaft;
                            keyJointInput.Tangential.Key.KeyXGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForHub;
                            keyJointInput.Tangential.Key.KeyYGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForHub;
                            keyJointInput.Tangential.Key.KeyPressureAreaForHub = KeyAssembly_kA.Keys[0].KeyPressureAreaForHub;
                        }
                        else
                        {
                            keyJointInput.Tangential.Key.KeyXGravityCoordinateForShaft = 0;
                            keyJointInput.Tangential.Key.KeyYGravityCoordinateForShaft = 0;
                            keyJointInput.Tangential.Key.KeyPressureAreaForShaft = 0;
                            keyJointInput.Tangential.Key.KeyXGravityCoordinateForHub = 0;
                            keyJointInput.Tangential.Key.KeyYGravityCoordinateForHub = 0;
                            keyJointInput.Tangential.Key.KeyPressureAreaForHub = 0;
                        }
                    }
                    break;

                case KeyType.Cylindrical:
                    {
                        if (KeyAssembly_kA.Keys?.Length > 0)
                        {
                            keyJointInput.Cylindrical.Key.KeyXGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForShaft;
                            keyJointInput.Cylindrical.Key.KeyYGravityCoordinateForShaft = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForShaft;
                            keyJointInput.Cylindrical.Key.KeyPressureAreaForShaft = KeyAssembly_kA.Keys[0].KeyPressureAreaForShaft;
                            keyJointInput.Cylindrical.Key.KeyXGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyXGravityCoordinateForHub;
                            keyJointInput.Cylindrical.Key.KeyYGravityCoordinateForHub = KeyAssembly_kA.Keys[0].KeyYGravityCoordinateForHub;
                            keyJointInput.Cylindrical.Key.KeyPressureAreaForHub = KeyAssembly_kA.Keys[0].KeyPressureAreaForHub;
                        }
                        else
                        {
                            keyJointInput.Cylindrical.Key.KeyXGravityCoordinateForShaft = 0;
                            keyJointInput.Cylindrical.Key.KeyYGravityCoordinateForShaft = 0;
                            keyJointInput.Cylindrical.Key.KeyPressureAreaForShaft = 0;
                            keyJointInput.Cylindrical.Key.KeyXGravityCoordinateForHub = 0;
                            keyJointInput.Cylindrical.Key.KeyYGravityCoordinateForHub = 0;
                            keyJointInput.Cylindrical.Key.KeyPressureAreaForHub = 0;
                        }
                        break;
                    }
                // Unlike SetShaftKeywayPrototypeData, this method throws for an unlisted key type.
                // Because the constructor calls it, such a type aborts the whole calculation.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Расчет всех данных шпоночного соединения
        /// </summary>
        /// <param name="keyJointInput"></param>
        /// <returns></returns>
        internal static KeyTypeModelData CalculationKeyTypeModelData(KeyJointInput keyJointInput)
        {
            // The nested initializer sets Messages on the container that KeyTypeModelData already
            // holds; it does not create a new container. Every calculation therefore starts with
            // an empty message list.
            var typeModelData = new KeyTypeModelData { ErrorMessagesContainer = { Messages = new List<ResultMessage>() } };

            // Заполнение полей общих данных шпоночного соединения
            CalculationCommonKeyTypeModelData(keyJointInput, typeModelData);

            // Заполнение полей шпоночного соединения, соответствующего выбранному типу
            switch (typeModelData.GeneralModelData.KeyType)
            {
                // Common data has to be filled first because the per-type steps work on the same
                // model. A key type with no case here gets only the common data.
                case KeyType.Parallel:
                    CalculationParallelKeyTypeModelData(keyJointInput, typeModelData);
                    break;
                case KeyType.Woodruff:
                    CalculationWoodruffKeyTypeModelData(keyJointInput, typeModelData);
                    break;
                case KeyType.Taper:
                    CalculationTaperKeyTypeModelData(keyJointInput, typeModelData);
                    break;
                case KeyType.Tangential:
                    CalculationTangentialKeyTypeModelData(keyJointInput, typeModelData);
                    break;
                case KeyType.Cylindrical:
                    CalculationCylindricalKeyTypeModelData(keyJointInput, typeModelData);
                    break;
            }

            return typeModelData;
        }

        /// <summary>
        /// General positioning rule: tangential keys are positioned from the hub, and cylindrical
        /// keys from the shaft unless only the key is created. Every other case, including
        /// Parallel, Woodruff and Taper, yields None here. For parallel keys the value is later
        /// replaced by GetParallelKeyPositioningMaster during coordinate calculation.
        /// </summary>
        private static KeyPositioningMaster GetKeyPositioningMaster(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            switch (typeModelData.GeneralModelData.KeyType)
            {
                case KeyType.Tangential:
                    return KeyPositioningMaster.Hub;
                // The when guard makes a cylindrical key that is created on its own fall through
                // to the default, so it gets None.
                case KeyType.Cylindrical when !keyJointInput.Cylindrical.Model.CreateOnlyKey:
                    return KeyPositioningMaster.Shaft;
                default:
                    return KeyPositioningMaster.None;
            }
        }
        /// <summary>
        /// Decides whether the parallel key is placed against the shaft or the hub. When only one
        /// keyway is to be created, the binding is forced to that part. With both keyways the
        /// existing binding stands. With neither keyway the result is None whatever the binding.
        /// </summary>
        private static KeyPositioningMaster GetParallelKeyPositioningMaster(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            // Ручная установка привязки положения ключа
            if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated && !typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                // The forced binding is written into the input as well as the model, so the
                // input's KeyBinding changes as a side effect and outlasts this calculation.
                typeModelData.AssemblyModelData.KeyBinding = KeyBinding.ToShaft;
                keyJointInput.ParallelKey.Model.KeyBinding = KeyBinding.ToShaft;
            }
            if (!typeModelData.GeneralModelData.IsShaftKeywayToBeCreated && typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                typeModelData.AssemblyModelData.KeyBinding = KeyBinding.ToHub;
                keyJointInput.ParallelKey.Model.KeyBinding = KeyBinding.ToHub;
            }

            // After the forcing above, binding and keyway flags agree whenever exactly one keyway
            // is created. These checks therefore only choose between the parts when both keyways
            // exist.
            if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated && typeModelData.AssemblyModelData.KeyBinding == KeyBinding.ToShaft)
            {
                return KeyPositioningMaster.Shaft;
            }

            if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated && typeModelData.AssemblyModelData.KeyBinding == KeyBinding.ToHub)
            {
                return KeyPositioningMaster.Hub;
            }

            return KeyPositioningMaster.None;
        }
        /// <summary>
        /// Woodruff keys prefer the shaft. With both keyways to be created the result is Shaft, and
        /// Hub is chosen only when the shaft keyway is not created.
        /// </summary>
        private static KeyPositioningMaster GetWoodruffKeyPositioningMaster(KeyTypeModelData typeModelData)
        {
            if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                return KeyPositioningMaster.Shaft;
            }

            if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                return KeyPositioningMaster.Hub;
            }

            return KeyPositioningMaster.None;
        }
        /// <summary>
        /// Taper keys check in the opposite order. The hub wins whenever its keyway is to be
        /// created, and Shaft is returned only when just the shaft keyway is created.
        /// </summary>
        private static KeyPositioningMaster GetTaperKeyPositioningMaster(KeyTypeModelData typeModelData)
        {
            if (typeModelData.GeneralModelData.IsHubKeywayToBeCreated)
            {
                return KeyPositioningMaster.Hub;
            }

            if (typeModelData.GeneralModelData.IsShaftKeywayToBeCreated)
            {
                return KeyPositioningMaster.Shaft;
            }

            return KeyPositioningMaster.None;
        }

        /// <summary>
        /// Заполнение полей общих данных шпоночного соединения
        /// </summary>
        /// <param name="keyJointInput"></param>
        /// <param name="typeModelData"></param>
        private static void CalculationCommonKeyTypeModelData(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            // Обработка входных данных для вызова подкоманды
            typeModelData.GeneralModelData.IsSubcommand = keyJointInput.CommonParameters.IsSubcommand;
            // In subcommand mode the input is modified before anything else reads it, and the
            // inner-side flag picks which keyway's creation mode becomes Subcommand. The hub and
            // shaft modes are copied into the model further down, and the hub diameters at the end
            // of this method depend on the hub mode, so this step has to stay first.
            if (keyJointInput.CommonParameters.IsSubcommand)
            {
                if (keyJointInput.CommonParameters.IsConnectedInnerSide)
                {
                    keyJointInput.CommonParameters.HubKeywayCreationMode = KeywayCreationMode.Subcommand;
                }
                else
                {
                    keyJointInput.CommonParameters.ShaftKeywayCreationMode = KeywayCreationMode.Subcommand;
                }
            }

            // Входные данные по типу шпоночного соединения
            typeModelData.GeneralModelData.KeyType = keyJointInput.CommonParameters.KeyType;
            // Входные данные о смещении вала назад или вперед
            typeModelData.InfoModelData.ShaftHubStartOffset = keyJointInput.CommonParameters.ShaftHubStartOffset;
            // Входные данные, отвечающие за сонаправленность осей лкс вала и ступицы
            typeModelData.InfoModelData.AreShaftAndHubCoDirected = keyJointInput.CommonParameters.AreShaftAndHubGoDirected;
            // Входные данные, необходимые для расчета оси Z КС ключа по формуле, отвечающие за углы совпадения осей ЛКС вала и ступицы
            typeModelData.InfoModelData.AngleBetweenShaftAndHubLCSs = keyJointInput.CommonParameters.AngleBetweenShaftAndHubLCSs;
            // Входные данные, содержащие информацию о типе соединения вала и ступицы
            typeModelData.InfoModelData.HubBoreType = keyJointInput.CommonParameters.HubBoreType;
            // Входные данные, содержащие конуса
            typeModelData.InfoModelData.ConeSide = keyJointInput.CommonParameters.ConeSide;
            // The cast makes this a floating-point division, so an input slope of 1 with a nominal
            // of 10 gives 0.1 rather than 0. A nominal of zero produces infinity or NaN instead of
            // an exception.
            typeModelData.InfoModelData.ShaftSlope = (double)keyJointInput.CommonParameters.ShaftSlope / keyJointInput.CommonParameters.ShaftSlopeNominal;

            // Входные данные - длина ступицы определена во входных параметрах или запрещена ли она
            typeModelData.HubKeywayModelData.IsAutoHubKeywayLength = keyJointInput.CommonParameters.IsBoreSameAsHubLength;
            // Входные данные, отвечающие за режим по определению длины шпоночного паза вала
            typeModelData.ShaftKeywayModelData.IsAutoShaftKeywayLength = keyJointInput.CommonParameters.IsBoreSameAsShaftLength;
            // The creation type comes from the section of the input matching the key type. Any
            // other key type defaults to Standard, which sends the constructor down the table
            // branch.
            typeModelData.GeneralModelData.KeyCreationType = keyJointInput.CommonParameters.KeyType switch
            {
                KeyType.Parallel => keyJointInput.ParallelKey.Model.KeyCreationType,
                KeyType.Woodruff => keyJointInput.Woodruff.Model.KeyCreationType,
                KeyType.Taper => keyJointInput.Taper.Model.KeyCreationType,
                KeyType.Tangential => keyJointInput.Tangential.Model.KeyCreationType,
                KeyType.Cylindrical => keyJointInput.Cylindrical.Model.KeyCreationType,
                _ => KeyCreationType.Standard
            };

            // The fit type is read from the parallel key tolerances for every key type, not from
            // the section of the selected type.
            typeModelData.GeneralModelData.TypeOfFit = keyJointInput.ParallelKey.Tolerances.TypeOfFit;


            // Входные данные, необходимые для расчета оси Z КС ключа по формуле, отвечающие за углы совпадения осей ЛКС вала и ступицы
            // угол между вершинами осей z кс вала и ступицы
            typeModelData.AssemblyModelData.AngleBetweenShaftAndHubZAxes = keyJointInput.CommonParameters.AngleBetweenShaftAndHubLCSs;
            // угол наклона конусности вала
            typeModelData.AssemblyModelData.ShaftSlopeAngle_shSA = keyJointInput.CommonParameters.ShaftSlopeAngle;
            // Sign convention: the slope angle keeps its sign for a left cone side and is negated
            // for a right one, so 3 becomes -3. The cylinder check that follows runs after the
            // negation, so a cylindrical bore ends with 0 whatever the cone side.
            if (keyJointInput.CommonParameters.ConeSide == Shaft.ConeSide.Right)
            {
                typeModelData.AssemblyModelData.ShaftSlopeAngle_shSA *= -1;
            }
            if (keyJointInput.CommonParameters.HubBoreType == Connector.Wheel.HubBoreType.Cylinder)
            {
                typeModelData.AssemblyModelData.ShaftSlopeAngle_shSA = 0;
            }
            // Set here from the general rule. For parallel keys, CalculateParallelKeyCoordinates
            // later replaces it with the binding-based result.
            typeModelData.GeneralModelData.KeyPositioningMaster = GetKeyPositioningMaster(keyJointInput, typeModelData);

            // Входные данные по варианту расчета шпоночного паза вала
            typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions = keyJointInput.CommonParameters.KeyCreationInfo.ShaftParent.BindingOption;
            // Записываем в typeModelData режим создания шпоночного паза для вала
            typeModelData.ShaftKeywayModelData.ShaftKeywayCreationMode = keyJointInput.CommonParameters.ShaftKeywayCreationMode;
            // Входные данные - создавать ли шпоночный паз на детали-плагине (валу)?
            typeModelData.ShaftKeywayModelData.IsShaftKeywayCreatedOnPluginEntity = keyJointInput.CommonParameters.IsShaftKeywayCreatedOnPluginEntity;
            // Длина определена во входных параметрах
            if (typeModelData.InfoModelData.HubBoreType == Connector.Wheel.HubBoreType.Cylinder)
            {
                // For a cylindrical bore the step length comes from the parallel key assembly
                // section; for a conical one it comes from the custom shaft length. ToCenter and
                // ToRightEdge shaft coordinates are measured against this value.
                typeModelData.InfoModelData.ShaftStepLength = keyJointInput.ParallelKey.Assembly.ShaftStepLength;
            }
            else
            {
                typeModelData.InfoModelData.ShaftStepLength = keyJointInput.CommonParameters.CustomShaftLength;
            }
            // Входные данные по варианту расчета шпоночного паза ступицы
            typeModelData.HubKeywayModelData.HubKeywayBindingOptions = keyJointInput.CommonParameters.KeyCreationInfo.HubParent.BindingOption;
            // Входные данные - создавать ли шпоночный паз на детали-плагине (ступице)?
            typeModelData.HubKeywayModelData.IsHubKeywayCreatedOnPluginEntity = keyJointInput.CommonParameters.IsHubKeywayCreatedOnPluginEntity;
            // Длина определена во входных параметрах
            if (typeModelData.InfoModelData.HubBoreType == Connector.Wheel.HubBoreType.Cylinder)
            {
                // With a cylindrical bore, the custom hub length is used only when the bore is
                // created; otherwise the hub length of the parallel key assembly section applies.
                // Hub coordinates for ToCenter and ToRightEdge are measured against this length.
                typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.CreateBore ? keyJointInput.CommonParameters.CustomHubLength : keyJointInput.ParallelKey.Assembly.HubLength;
                typeModelData.AssemblyModelData.TypeOfConnectedHubSurface = TypeOfConnectedSurface.Cylinder;
                typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cylinder;
            }
            else
            {
                typeModelData.InfoModelData.HubLength = keyJointInput.CommonParameters.CustomHubLength;
                typeModelData.AssemblyModelData.TypeOfConnectedHubSurface = TypeOfConnectedSurface.Cone;
                typeModelData.AssemblyModelData.TypeOfConnectedShaftSurface = TypeOfConnectedSurface.Cone;
            }

            // Входные данные о реверсии ступицы
            typeModelData.HubKeywayModelData.IsHubReversed = keyJointInput.CommonParameters.ConnectedHubPluginEntity.IsReversed;

            // Записываем в typeModelData режим создания шпоночного паза для ступицы
            typeModelData.HubKeywayModelData.HubKeywayCreationMode = keyJointInput.CommonParameters.HubKeywayCreationMode;
            // Терминалу 70 присвоим значение из входных параметров только в случае создания отверстий нативной командой
            if (typeModelData.HubKeywayModelData.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
            {
                // The bore flag is taken from the input only when the hub keyway is made by the
                // native command. Every other creation mode clears it, even when CreateBore is
                // set.
                typeModelData.AssemblyModelData.IsBoreCreated = keyJointInput.CommonParameters.CreateBore;
            }
            else
            {
                typeModelData.AssemblyModelData.IsBoreCreated = false;
            }

            // Входные данные по внешнему диаметру выходного отверстия на стороне ступицы
            typeModelData.HubKeywayModelData.HubOuterDiameter = keyJointInput.ParallelKey.HubKeyway.HubOuterDiameter;

            // в зависимости от того, как задается расчет шпоночного паза вала - по правой или по левой стороне
            if (keyJointInput.CommonParameters.ConeSide == Shaft.ConeSide.Left)
            {
                // диаметры от ступицы
                typeModelData.AssemblyModelData.HubBoreDiameter_hBD = keyJointInput.CommonParameters.CustomHubLeftDiameter;
                typeModelData.AssemblyModelData.HubBoreDiameter2_hBD2 = keyJointInput.CommonParameters.CustomHubRightDiameter;
            }
            else
            {
                // For any cone side other than Left, the diameter order depends on how the hub
                // keyway is created. On a plugin detail the right diameter becomes hBD and the
                // left becomes hBD2. With the native command the order matches the left-side case.
                // Any other mode, such as a Subcommand set at the top of this method, leaves both
                // diameters unassigned.
                if (keyJointInput.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.OnPluginDetail)
                {
                    typeModelData.AssemblyModelData.HubBoreDiameter_hBD = keyJointInput.CommonParameters.CustomHubRightDiameter;
                    typeModelData.AssemblyModelData.HubBoreDiameter2_hBD2 = keyJointInput.CommonParameters.CustomHubLeftDiameter;
                }
                if (keyJointInput.CommonParameters.HubKeywayCreationMode == KeywayCreationMode.UsingNativeCommand)
                {
                    typeModelData.AssemblyModelData.HubBoreDiameter_hBD = keyJointInput.CommonParameters.CustomHubLeftDiameter;
                    typeModelData.AssemblyModelData.HubBoreDiameter2_hBD2 = keyJointInput.CommonParameters.CustomHubRightDiameter;
                }
            }
        }

        /// <summary>
        /// Runs the general positioning rule for every key type, but only parallel keys get
        /// coordinates. For them, the master set here is replaced inside
        /// CalculateParallelKeyCoordinates.
        /// </summary>
        private static void CalculateCommonKeyCoordinates(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            // Расчет координат ключа с учётом смещения
            typeModelData.GeneralModelData.KeyPositioningMaster = GetKeyPositioningMaster(keyJointInput, typeModelData);

            switch (typeModelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    CalculateParallelKeyCoordinates(keyJointInput, typeModelData);
                    break;
            }
        }

        /// <summary>
        /// Fills key start and end coordinates on the shaft, and for hub positioning also on the
        /// hub, from the key offset, key length and the shaft or hub length. It then passes the
        /// result to SetShaftParallelKeywayParameters. The key length is read from
        /// AssemblyModelData, so it must already be set when this runs.
        /// </summary>
        private static void CalculateParallelKeyCoordinates(KeyJointInput keyJointInput, KeyTypeModelData typeModelData)
        {
            // Расчет координат ключа с учётом смещения
            typeModelData.GeneralModelData.KeyPositioningMaster = GetParallelKeyPositioningMaster(keyJointInput, typeModelData);
            // The offset is stored on the model first because the binding formulas below read it
            // from there.
            typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB = keyJointInput.GetKeyOffset();
            // When the shaft and hub axes are not co-directed, hub coordinates run opposite to
            // shaft coordinates. They must then be mirrored through the start offset instead of
            // being shifted by it.
            bool isHubOffsetInTheBase = !keyJointInput.CommonParameters.AreShaftAndHubGoDirected;
            double offset = keyJointInput.CommonParameters.ShaftHubStartOffset;
            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Shaft)
            {
                // Left-edge binding measures from the start of the step: offset 5 and key length
                // 40 give 5..45.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == ToLeftEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB +
                                                                                 typeModelData.AssemblyModelData.KeyLength_kL;
                }

                // Centre binding ignores the offset: a step 100 long with a key 40 long gives
                // 30..70.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == ToCenter)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength -
                                                                                    typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = (typeModelData.InfoModelData.ShaftStepLength +
                                                                                  typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                }

                // Right-edge binding measures the offset back from the end of the step: length
                // 100, offset 5 and key 40 give 55..95. A binding other than these three leaves
                // the shaft coordinates as they were.
                if (typeModelData.ShaftKeywayModelData.ShaftKeywayBindingOptions == ToRightEdge)
                {
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.InfoModelData.ShaftStepLength -
                                                                                   (typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB +
                                                                                    typeModelData.AssemblyModelData.KeyLength_kL);
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.InfoModelData.ShaftStepLength -
                                                                                 typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }
            }

            // Hub positioning uses the same three formulas against the hub length and then derives
            // the shaft coordinates from the hub ones, so with this master both sets are filled.
            // With shaft positioning, the hub coordinates are not touched here.
            if (typeModelData.GeneralModelData.KeyPositioningMaster == KeyPositioningMaster.Hub)
            {
                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == ToLeftEdge)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB +
                                                                             typeModelData.AssemblyModelData.KeyLength_kL;
                }

                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == ToCenter)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = (typeModelData.InfoModelData.HubLength -
                                                                                typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = (typeModelData.InfoModelData.HubLength +
                                                                              typeModelData.AssemblyModelData.KeyLength_kL) / 2;
                }

                if (typeModelData.HubKeywayModelData.HubKeywayBindingOptions == ToRightEdge)
                {
                    typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub = typeModelData.InfoModelData.HubLength -
                                                                               (typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB +
                                                                                typeModelData.AssemblyModelData.KeyLength_kL);
                    typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub = typeModelData.InfoModelData.HubLength -
                                                                             typeModelData.AssemblyModelData.KeyOffsetAgainstBase_kOB;
                }

                if (isHubOffsetInTheBase)
                {
                    // Mirroring swaps the ends so that start stays below end: offset 120 with hub
                    // 10..50 gives shaft 70..110.
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = offset - typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = offset - typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub;
                }
                else
                {
                    // Co-directed axes only shift the coordinates: hub 10..50 with offset 20 gives
                    // shaft 30..70.
                    typeModelData.ShaftKeywayModelData.KeyStartCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyStartCoordinateOnHub + offset;
                    typeModelData.ShaftKeywayModelData.KeyEndCoordinateOnShaft = typeModelData.HubKeywayModelData.KeyEndCoordinateOnHub + offset;
                }
            }

            // Runs for every master, including None, with whatever shaft coordinates the model
            // holds at this point.
            SetShaftParallelKeywayParameters(keyJointInput, typeModelData);
        }
    }
}
