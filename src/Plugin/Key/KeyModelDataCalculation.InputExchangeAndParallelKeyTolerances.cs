/*
 * Writes the placement data that tie a key joint to its connected shaft and hub, and turns the
 * user's key-joint input into the key's model data. The two Send methods return early when no
 * shaft or hub is attached; otherwise they write three offsets and three rotations for each key
 * type. Those values come from the type-specific input block, or from the first shaft keyway of
 * the assembly. UpdateKeyTypeModelData first has the tolerance update fill in the key and keyway
 * sizes, and then, for standard keys, copies edge removals, bore and head data from the table
 * data. All methods are static and change the objects passed in, so callers see results through
 * modelData and keyJointInput rather than return values.
 */
using System;
using System.Threading.Tasks;
using TFlex.Gears.Plugin.KeyJoints;

namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Получение данных по расчетам полученной модели
    /// </summary>
    partial class KeyModelDataCalculation
    {
        /// <summary>
        /// Отправка расчётных данных от клавиши в модуль "Соединения с призматическими шпонками"
        /// </summary>
        /// <param name="modelData"></param>
        /// <param name="txtTableData"></param>
        /// <param name="keyJointInput"></param>
        public static void SendShaftDataToKeyJointInput(KeyTypeModelData modelData, TXTTableData txtTableData, KeyJointInput keyJointInput, KeyAssembly keyAssembly)
        {
            // A shaft entity Id of 0 means no shaft is connected, and a null keyway list also
            // stops the method, leaving the shaft connection data as it was. The cases below read
            // ShaftKeyways[0], so a non-null list is expected to hold at least one keyway.
            if (keyJointInput.CommonParameters.ConnectedShaftPluginEntity.Id == 0 || keyAssembly.ShaftKeyways == null)
                return;

            // A key type outside these five cases matches nothing, and the connection data keeps
            // its previous values.
            switch (modelData.GeneralModelData.KeyType)
            {
                // Parallel keys keep zero lateral and tangential offsets; only the axial offset
                // depends on which keyway edge the key is bound to.
                case KeyType.Parallel:
                    //Смещение вала клавишного соединения от начальной точки клавиши
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetTangential = 0;

                    //Смещение начальной точки вала клавишного соединения для закрытого шпоночного соединения
                    if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToLeftEdge)
                    {
                        // Binding to the left edge shifts the shaft by the keyway's axial
                        // transition, and binding to the right edge uses the same distance with
                        // the opposite sign. A transition of 5 gives +5 or -5, and any other
                        // binding gives 0.
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = keyAssembly.ShaftKeyways[0].ShaftKeywayXAxisTransition_shXAT;
                    }
                    else if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToRightEdge)
                    {
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = -keyAssembly.ShaftKeyways[0].ShaftKeywayXAxisTransition_shXAT;
                    }
                    else
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = 0;

                    // All three rotations are written explicitly, because the same connection data
                    // object is reused whatever the key type, and a rotation of 90 set by the
                    // tangential case would otherwise remain.
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationTangential = 0;

                    break;

                // Woodruff keys ignore the binding option and always take the positive axial
                // transition of the first keyway, the same value as the left-edge parallel case.
                case KeyType.Woodruff:
                    //Смещение вала клавишного соединения от начальной точки клавиши
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetTangential = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = keyAssembly.ShaftKeyways[0].ShaftKeywayXAxisTransition_shXAT;

                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationTangential = 0;

                    break;

                // Taper keys are placed exactly like Woodruff keys, from the first keyway's axial
                // transition with all rotations cleared.
                case KeyType.Taper:
                    //Смещение вала клавишного соединения от начальной точки клавиши
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetTangential = 0;
                    if(keyAssembly.ShaftKeyways != null)
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = keyAssembly.ShaftKeyways[0].ShaftKeywayXAxisTransition_shXAT;

                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationTangential = 0;

                    break;

                // For tangential keys the axial offset comes from the hub length rather than the
                // shaft keyway: half of it, so a hub length of 40 gives 20. This is the same value
                // the hub side receives for this key type.
                case KeyType.Tangential:
                    //Смещение вала клавишного соединения от начальной точки клавиши
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = keyJointInput.Tangential.HubKeyway.HubLength / 2;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetTangential = 0;

                    // The shaft is set to a 90 degree rotation about its axis,
                    // while every other key type resets this rotation to 0.
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationAlongAxis = 90;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationTangential = 0;

                    break;

                // Cylindrical keys take the axial offset from the shaft tool length and place it
                // 0.1 inside half that length. A tool length of 20 gives 9.9 for left-edge
                // binding, -9.9 for right-edge binding and 0 for any other binding.
                case KeyType.Cylindrical:
                    //Смещение вала клавишного соединения от начальной точки клавиши
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetLateral = 0;

                    //Смещение начальной точки вала клавишного соединения для закрытого шпоночного соединения
                    if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToLeftEdge)
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = keyJointInput.Cylindrical.ShaftKeyway.ShaftToolLength / 2 - 0.1;
                    else if (keyJointInput.CommonParameters.ShaftKeywayBindingOptions == Machinery.BindingOptions.ToRightEdge)
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = -keyJointInput.Cylindrical.ShaftKeyway.ShaftToolLength / 2 + 0.1;
                    else
                        keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetAlongAxis = 0;

                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.OffsetTangential = 0;

                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointShaftConnectionData.RotationTangential = 0;

                    break;
            }
        }

        /// <summary>
        /// Отправка расчётных данных от клавиши в модуль "Соединения с призматическими шпонками"
        /// </summary>
        /// <param name="modelData"></param>
        /// <param name="txtTableData"></param>
        /// <param name="keyJointInput"></param>
        public static void SendHubDataToKeyJointInput(KeyTypeModelData modelData, TXTTableData txtTableData, KeyJointInput keyJointInput, KeyAssembly keyAssembly)
        {
            // A hub entity Id of 0 means no hub is connected, so nothing below is written, not
            // even the shaft keyway height.
            if (keyJointInput.CommonParameters.ConnectedHubPluginEntity.Id == 0)
                return;

            //Передача толщины паза вала в модуль ведомого плагина - ступицы
            if (keyJointInput.ParallelKey.Model.KeyCreationType == KeyCreationType.Standard)
                keyJointInput.ParallelKey.Assembly.ShaftKeywayHeight = txtTableData.ShaftKeywayHeightTableData_t2;

            // The t2 height above is copied before this switch for every key type whenever the
            // parallel key model is standard, not only for parallel keys.
            switch (modelData.GeneralModelData.KeyType)
            {
                // Parallel keys put the hub at half its length along the axis. A cylindrical bore
                // uses the assembly hub length and any other bore type uses the custom hub length,
                // so a length of 50 gives 25 either way.
                case KeyType.Parallel:
                    //Связывание положения клавишного соединения с вершиной клавиши
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetLateral = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetTangential = 0;

                    //Связывание положения клавишного соединения с вершиной клавиши в продольном направлении
                    if (keyJointInput.CommonParameters.HubBoreType == Connector.Wheel.HubBoreType.Cylinder)
                        keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = keyJointInput.ParallelKey.Assembly.HubLength / 2;
                    else
                        keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = (double)keyJointInput.CommonParameters.CustomHubLength / 2;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationTangential = 0;
                    // Only the cylindrical case gives the additional axial offset a non-zero
                    // value, so every other case clears it here rather than keep a previous value.
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis = 0;

                    break;

                // Woodruff keys follow the same bore-type rule as parallel keys but read the
                // length from the Woodruff hub keyway.
                case KeyType.Woodruff:
                    //Связывание положения клавишного соединения с вершиной клавиши
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetLateral = 0;

                    //Связывание положения клавишного соединения с вершиной клавиши в продольном направлении
                    if (keyJointInput.CommonParameters.HubBoreType == Connector.Wheel.HubBoreType.Cylinder)
                        keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = keyJointInput.Woodruff.HubKeyway.HubLength / 2;
                    else
                        keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = (double)keyJointInput.CommonParameters.CustomHubLength / 2;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetTangential = 0;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationTangential = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis = 0;

                    break;

                // Taper keys ignore the bore type and always use half of the taper hub keyway
                // length.
                case KeyType.Taper:
                    //Связывание положения клавишного соединения с вершиной клавиши
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetLateral = 0;

                    //Связывание положения клавишного соединения с вершиной клавиши в продольном направлении
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = keyJointInput.Taper.HubKeyway.HubLength / 2;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetTangential = 0;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationTangential = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis = 0;

                    break;

                // Tangential keys use half the hub length, matching the axial offset the shaft
                // side receives for this type.
                case KeyType.Tangential:
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetLateral = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = keyJointInput.Tangential.HubKeyway.HubLength / 2;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetTangential = 0;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationLateral = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationTangential = 0;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis = 0;

                    // This is the only hub case that also writes into modelData. It sets the hub
                    // keyway length to the full hub length and replaces whatever value the model
                    // data held.
                    modelData.HubKeywayModelData.HubKeywayLength_hKL = keyJointInput.Tangential.HubKeyway.HubLength;

                    break;

                case KeyType.Cylindrical:
                    //Связывание положения клавишного соединения с вершиной клавиши
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetLateral = 0;

                    // The same 0.1 trims each end. The offset sits 0.1 inside half the tool
                    // length, and the additional offset spans the tool length less both trims, so
                    // a tool length of 20 gives 9.9 and 19.8.
                    const double maxOffset = 0.1;

                    //Связывание положения клавишного соединения с вершиной клавиши в продольном направлении
                    var keyJointHubConnectionDataOffsetAlongAxis = keyJointInput.Cylindrical.HubKeyway.HubToolLength / 2 - maxOffset;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetAlongAxis = keyJointHubConnectionDataOffsetAlongAxis;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.OffsetTangential = 0;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationAlongAxis = 0;

                    //Поворот для обеспечения расположения отверстия вверх
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationLateral = 180;
                    keyJointInput.CommonParameters.KeyJointHubConnectionData.RotationTangential = 0;

                    keyJointInput.CommonParameters.KeyJointHubConnectionData.AdditionalOffsetAlongAxis = keyJointInput.Cylindrical.HubKeyway.HubToolLength - maxOffset * 2;

                    break;
            }
        }

        /// <summary>
        /// Обновить данные по призматической шпонке в соответствии с введёнными параметрами
        /// </summary>
        /// <param name="modelData"></param>
        /// <param name="txtTableData"></param>
        public static void UpdateKeyTypeModelData(KeyTypeModelData modelData, TXTTableData txtTableData, KeyJointInput keyJointInput)
        {
            // The size update runs first because the standard branch below reads the values it
            // writes, such as KeyLength_kL for the bore table lookup and KeyAssemblyWidth_kAW for
            // the foot elevation.
            switch (modelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    UpdateParallelKeyAssemblyWithTolerances(modelData, txtTableData, keyJointInput);
                    break;
                case KeyType.Woodruff:
                    UpdateWoodruffKeyAssemblyWithTolerances(modelData, txtTableData, keyJointInput);
                    break;
                case KeyType.Taper:
                    UpdateTaperKeyAssemblyWithTolerances(modelData, txtTableData, keyJointInput);
                    break;
                case KeyType.Tangential:
                    UpdateTangentialKeyAssemblyWithTolerances(modelData, txtTableData, keyJointInput);
                    break;
                case KeyType.Cylindrical:
                    UpdateCylindricalKeyAssemblyWithTolerances(modelData, txtTableData, keyJointInput);
                    break;
                // Unknown key types skip the size update but still reach the creation-type branch
                // below.
                default:
                    break;
            }

            // Standard keys take edge removals, bores and head sizes from the input and the table
            // data. Custom keys only get the offset height computed in the else branch.
            if (modelData.GeneralModelData.KeyCreationType == KeyCreationType.Standard)
            {
                //Назначение отступов клавиши от фасок
                switch (modelData.GeneralModelData.KeyType)
                {
                    case KeyType.Parallel:
                        // Parallel keys read all three edge removals from the parallel key input
                        // rather than from the table.
                        modelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.ParallelKey.Key.EdgeRemovalValue.Value;

                        // For this standard the three bore positions come from the bore table row
                        // whose column 0 equals the current key length.
                        if(keyJointInput.ParallelKey.Model.StandardForParallelKey == StandardForParallelKey.GOST8790)
                        {
                            // If no row matches the key length, index stays 0 and the first row's
                            // positions are used.
                            int index = 0;
                            for(int i = 0; i < StandardTables.Instance.Gost8790Bores.GetLength(0); i++)
                            {
                                // The loop stops at the first matching row, so if a length appears
                                // twice the earlier row wins.
                                if (Utilities.DoublesAreEqual(StandardTables.Instance.Gost8790Bores[i, 0], modelData.AssemblyModelData.KeyLength_kL))
                                {
                                    index = i;
                                    break;
                                }
                            }
                            // The first bore sits at column 3, the second at column 3 plus column
                            // 1, and the third at column 2. A row with 20 in column 1 and 10 in
                            // column 3 puts the first two bores at 10 and 30.
                            modelData.KeyModelData.KeyBoreOneXPosition_kB1XP = StandardTables.Instance.Gost8790Bores[index, 3];
                            modelData.KeyModelData.KeyBoreTwoXPosition_kB2XP = StandardTables.Instance.Gost8790Bores[index, 3] + StandardTables.Instance.Gost8790Bores[index, 1];
                            modelData.KeyModelData.KeyBoreThreeXPosition_kB3XP = StandardTables.Instance.Gost8790Bores[index, 2];
                        }

                        modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = keyJointInput.ParallelKey.HubKeyway.HubKeywayEdgeRemovalValue.Value;
                        break;
                    // Woodruff keys copy their three edge removals from the Woodruff input and
                    // have no bore table step.
                    case KeyType.Woodruff:
                        modelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.Woodruff.Key.EdgeRemovalValue.Value;
                        modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value;
                        modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = keyJointInput.Woodruff.HubKeyway.HubKeywayEdgeRemovalValue.Value;
                        break;
                    case KeyType.Taper:
                        modelData.KeyModelData.EdgeRemovalValue_eRV = (double)keyJointInput.Taper.Key.EdgeRemovalValue;

                        //Высота "пятки"
                        modelData.KeyModelData.FootElevation = 0;
                        // For these two standards the foot elevation is the height of a circular
                        // segment: FootRadius minus the square root of FootRadius squared less the
                        // square of half the key width. A radius of 50 and a width of 20 give
                        // about 1.01. If half the width exceeds the radius, Math.Sqrt returns NaN
                        // and the elevation becomes NaN.
                        if(keyJointInput.Taper.Model.Standard == StandardForTaperKey.DIN6881 || keyJointInput.Taper.Model.Standard == StandardForTaperKey.DIN6889)
                            modelData.KeyModelData.FootElevation = modelData.KeyModelData.FootRadius - Math.Sqrt(Math.Pow(modelData.KeyModelData.FootRadius, 2) - Math.Pow(modelData.AssemblyModelData.KeyAssemblyWidth_kAW / 2, 2));
                        else
                        {
                            // Other taper standards clear both foot values, so no foot radius
                            // reaches the model for them.
                            modelData.KeyModelData.FootElevation = 0;
                            modelData.KeyModelData.FootRadius = 0;
                        }

                        //Угол фаски "головы"
                        if (keyJointInput.Taper.Model.Standard == StandardForTaperKey.DIN6887)
                            modelData.KeyModelData.KeyHeadFacetAngle = 60;
                        else
                            modelData.KeyModelData.KeyHeadFacetAngle = 30;

                        modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = (double)keyJointInput.Taper.ShaftKeyway.ShaftKeywayEdgeRemovalValue;
                        modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = (double)keyJointInput.Taper.HubKeyway.HubKeywayEdgeRemovalValue;
                        break;
                    // Tangential keys read their three edge removals from the tangential input,
                    // cast to double.
                    case KeyType.Tangential:
                        modelData.KeyModelData.EdgeRemovalValue_eRV = (double)keyJointInput.Tangential.Key.EdgeRemovalValue;
                        modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = (double)keyJointInput.Tangential.ShaftKeyway.ShaftKeywayEdgeRemovalValue;
                        modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = (double)keyJointInput.Tangential.HubKeyway.HubKeywayEdgeRemovalValue;
                        break;
                    // Cylindrical keys take both edge removals and the planar offset from the
                    // table data rather than from the user input, unlike the other types.
                    case KeyType.Cylindrical:
                        modelData.KeyModelData.EdgeRemovalValue_eRV = txtTableData.KeyEdgeFacetLowerValueTableData;
                        modelData.KeyModelData.EdgeRemovalValue2_eRV = txtTableData.KeyEdgeAlternativeFacetLowerValueTableData;
                        modelData.KeyModelData.KeyPlanarOffset = txtTableData.KeyPlanarOffset;
                        break;
                    default:
                        break;
                }

                //Усадка клавиши ("пяточка")
                modelData.KeyModelData.KeyFootFacetHeight = txtTableData.KeyFootFacetHeight;

                //Высота "головы" клавиши
                modelData.KeyModelData.KeyHeadHeight = txtTableData.KeyHeadHeight;

                // The assignments after the switch run for every key type in the standard branch,
                // so fields a type does not use still receive the table values.
                modelData.KeyModelData.KeyWhitneyOffsetHeight = txtTableData.KeyWhitneyOffset;

                //Диаметр - основное отверстие
                modelData.KeyModelData.KeyBoreMainDiameter_kBMD = txtTableData.KeyBoreMainDiameter_d3;

                //Диаметр - отверстие под болт
                modelData.KeyModelData.KeyBoreBoltHeadDiameter_kBBHD = txtTableData.KeyBoreBoltHeadDiameter_d4;

                //Глубина - отверстие под болт
                modelData.KeyModelData.KeyBoreBoltHeadHeight_kBBHH = txtTableData.KeyBoreBoltHeadHeight_t3;

                //Диаметр - резьбовое отверстие
                modelData.KeyModelData.KeyThreadedBoreDiameter_kTBD = txtTableData.KeyThreadedBoreDiameter_d5;

                //Диаметр под винт - глухое отверстие
                modelData.KeyModelData.KeyBlindBoreDiameter_kBBD = txtTableData.KeyBlindBoreDiameter_d6;

                //Высота - глухое отверстие
                modelData.KeyModelData.KeyBlindBoreHeight_kBBH = txtTableData.KeyBlindBoreHeight_t4;

                //Длина резьбового соединения - под резьбу
                modelData.KeyModelData.KeyThreadedBoreThreadLength_kTBTL = txtTableData.KeyThreadedBoreThreadLength;
            }
            else
            {
                // Custom keys get 20% of the Woodruff custom height, rounded to one decimal, so
                // 12.3 gives 2.46 and then 2.5. Math.Round uses banker's rounding by default, so
                // an exact 2.25 becomes 2.2.
                modelData.KeyModelData.KeyWhitneyOffsetHeight = Math.Round(0.2 * (double)keyJointInput.Woodruff.Assembly.CustomHeight, 1);
            }
        }

        /// <summary>
        /// Расчитать данные по призматической шпонке с неклассическими размерами
        /// </summary>
        /// <param name="modelData"></param>
        /// <param name="keyJointInput"></param>
        public static void CalculateCustomTypeModelData(KeyTypeModelData modelData, KeyJointInput keyJointInput)
        {
            // The creation type is not checked here. Each case copies whatever the type-specific
            // input holds into the three edge removal fields.
            switch (modelData.GeneralModelData.KeyType)
            {
                case KeyType.Parallel:
                    //Назначение отступов клавиши от фасок
                    modelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.ParallelKey.Key.EdgeRemovalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = keyJointInput.ParallelKey.ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = keyJointInput.ParallelKey.HubKeyway.HubKeywayEdgeRemovalValue.Value;
                    break;
                case KeyType.Woodruff:
                    modelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.Woodruff.Key.EdgeRemovalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = keyJointInput.Woodruff.ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = keyJointInput.Woodruff.HubKeyway.HubKeywayEdgeRemovalValue.Value;
                    break;
                case KeyType.Taper:
                    modelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.Taper.Key.EdgeRemovalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = keyJointInput.Taper.ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = keyJointInput.Taper.HubKeyway.HubKeywayEdgeRemovalValue.Value;
                    break;
                case KeyType.Tangential:
                    modelData.KeyModelData.EdgeRemovalValue_eRV = keyJointInput.Tangential.Key.EdgeRemovalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayEdgeRemovalValue_shKERV = keyJointInput.Tangential.ShaftKeyway.ShaftKeywayEdgeRemovalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayEdgeRemovalValue_hKERV = keyJointInput.Tangential.HubKeyway.HubKeywayEdgeRemovalValue.Value;
                    // The tangential key offset is minus twice the key length divided by the key
                    // slope, so a length of 100 and a slope of 100 give -2.
                    modelData.KeyModelData.TangentialKeyOffset = modelData.AssemblyModelData.KeyLength_kL * -2 / modelData.AssemblyModelData.KeySlope_KS;
                    break;
                case KeyType.Cylindrical:
                    //Данные уже рассчитываются через таблицу Excel
                    break;
            }
        }

        /// <summary>
        /// Обновить данные призматической шпонки с учётом допусков
        /// </summary>
        /// <param name="modelData"></param>
        /// <param name="txtTableData"></param>
        /// <param name="keyJointInput"></param>
        private static void UpdateParallelKeyAssemblyWithTolerances(KeyTypeModelData modelData, TXTTableData txtTableData, KeyJointInput keyJointInput)
        {
            // Each mode reads one kind of value for all seven sizes from the tolerance parameters:
            // nominal, lower limit, mean or upper limit. The seven sizes are the key's width,
            // height and length and the width and height of the shaft and hub keyways.
            switch (keyJointInput.ParallelKey.Tolerances.GeometryCalculationWithTolerances)
            {
                case GeometryCalculationWithTolerances.ByNominal:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.ParallelKey.Tolerances.Parameters.KeyWidth.NominalValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.ParallelKey.Tolerances.Parameters.KeyHeight.NominalValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.ParallelKey.Tolerances.Parameters.KeyLength.NominalValue.Value;

                    //Ширина и высота паза на валу и ступице для исключения расчётов по чертежу
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.NominalValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.NominalValue.Value;

                    //Ширина и высота шпонки в ступице
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayWidth.NominalValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayHeight.NominalValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByLowerLimit:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.ParallelKey.Tolerances.Parameters.KeyWidth.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.ParallelKey.Tolerances.Parameters.KeyHeight.LowerLimitValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.ParallelKey.Tolerances.Parameters.KeyLength.LowerLimitValue.Value;

                    //Ширина и высота паза на валу и ступице для исключения расчётов по чертежу
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.LowerLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.LowerLimitValue.Value;

                    //Ширина и высота шпонки в ступице
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayWidth.LowerLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayHeight.LowerLimitValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByMiddleOfToleranceRange:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.ParallelKey.Tolerances.Parameters.KeyWidth.MeanValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.ParallelKey.Tolerances.Parameters.KeyHeight.MeanValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.ParallelKey.Tolerances.Parameters.KeyLength.MeanValue.Value;

                    //Ширина и высота паза на валу и ступице для исключения расчётов по чертежу
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.MeanValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.MeanValue.Value;

                    //Ширина и высота шпонки в ступице
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayWidth.MeanValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayHeight.MeanValue.Value;
                    break;
                case GeometryCalculationWithTolerances.ByUpperLimit:
                    modelData.AssemblyModelData.KeyAssemblyWidth_kAW = keyJointInput.ParallelKey.Tolerances.Parameters.KeyWidth.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyHeight_kH = keyJointInput.ParallelKey.Tolerances.Parameters.KeyHeight.UpperLimitValue.Value;
                    modelData.AssemblyModelData.KeyLength_kL = keyJointInput.ParallelKey.Tolerances.Parameters.KeyLength.UpperLimitValue.Value;

                    //Ширина и высота паза на валу и ступице для исключения расчётов по чертежу
                    modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayWidth.UpperLimitValue.Value;
                    modelData.ShaftKeywayModelData.ShaftKeywayHeight_sht1 = keyJointInput.ParallelKey.Tolerances.Parameters.ShaftKeywayHeight.UpperLimitValue.Value;

                    //Ширина и высота шпонки в ступице
                    modelData.HubKeywayModelData.HubKeywayWidth_hkwW = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayWidth.UpperLimitValue.Value;
                    modelData.HubKeywayModelData.HubKeywayHeight_ht2 = keyJointInput.ParallelKey.Tolerances.Parameters.HubKeywayHeight.UpperLimitValue.Value;
                    break;
                // Any other mode falls back to the table data. The key width and both keyway
                // widths take the table key width, and the key height takes the table height.
                default:
                    // Without table data the widths and the key height are set to 0. In both
                    // branches the key length and the two keyway heights keep whatever values they
                    // already had.
                    if (txtTableData == null)
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = 0;
                        modelData.AssemblyModelData.KeyHeight_kH = 0;

                        //Ширина и высота паза на валу и ступице для исключения расчётов по чертежу
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = 0;

                        //Ширина и высота шпонки в ступице
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = 0;
                    }
                    else
                    {
                        modelData.AssemblyModelData.KeyAssemblyWidth_kAW = txtTableData.KeyWidthTableData;
                        modelData.AssemblyModelData.KeyHeight_kH = txtTableData.KeyHeightTableData;

                        //Ширина и высота паза на валу и ступице для исключения расчётов по чертежу
                        modelData.ShaftKeywayModelData.ShaftKeywayWidth_shKW = txtTableData.KeyWidthTableData;

                        //Ширина и высота шпонки в ступице
                        modelData.HubKeywayModelData.HubKeywayWidth_hkwW = txtTableData.KeyWidthTableData;
                    }
                    break;
            }
        }
    }
}
