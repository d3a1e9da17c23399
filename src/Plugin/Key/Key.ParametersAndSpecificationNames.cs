/*
 * Holds the input parameters of a key joint (dimensions, key type, the chosen standard for each
 * key type, form, edge type and whether the key is standard or custom) and turns them into
 * specification text and flags. SetKeyCommonNameForSpecification builds the part name plus
 * standard from KeyType and the matching standard property. SetKeyUniqueNameForSpecification
 * builds the size designation from the form and the dimensions. SetKeyPrototypeVariables calls
 * both, and also SetKeyFullNameForSpecification, and packs the results with purchase and section
 * data into a new KeyPrototypeVariables object. None of these methods changes a property, so every
 * property they read must be assigned before they are called; calling them again after a change
 * gives fresh text.
 */
namespace TFlex.Gears.Plugin.Key
{
    /// <summary>
    /// Исходные параметры шпоночного соединения
    /// </summary>
    internal partial class Key
    {
        /// <summary>
        /// Длина шпонки l
        /// </summary>
        internal double KeyLength_kL { get; set; }

        /// <summary>
        /// Ширина шпонки b
        /// </summary>
        internal double KeyAssemblyWidth_kAW { get; set; }

        /// <summary>
        /// Высота шпонки h
        /// </summary>
        internal double KeyHeight_kH { get; set; }

        /// <summary>
        /// Смещение для высоты шпонки сегментной
        /// </summary>
        internal double KeyWhitneyOffset_kWO { get; set; }

        /// <summary>
        /// Высота сборки клиновой в радиальном сечении вала с надетой ступицей
        /// </summary>
        internal double TangentialKeyAssemblyHeight { get; set; }

        /// <summary>
        /// Угол скоса конца вала
        /// </summary>
        internal double KeyFootFacetAngle_kFFA { get; set; } = 15;

        /// <summary>
        /// Наклон нижней грани
        /// </summary>
        internal double KeySlope_kS { get; set; } = 100;
        
        /// <summary>
        /// Угол уклона 
        /// </summary>
        internal double KeyFacetAngle { get; set; } = 45;
        
        /// <summary>
        /// Используется ли направляющий винт для установки призматической шпонки
        /// </summary>
        internal bool IsJackingScrewUsed { get; set; } = true;

        /// <summary>
        /// Тип на кромке у шпонки
        /// </summary>
        internal KeyEdgeType KeyEdgeType { get; set; } = KeyEdgeType.Chamfered;

        /// <summary>
        /// Типы шпоночного соединения
        /// </summary>
        internal KeyType KeyType { get; set; }

        /// <summary>
        /// Стандарт на шпонки призматические
        /// </summary>
        internal StandardForParallelKey StandardForParallelKey { get; set; }

        /// <summary>
        /// Стандарт на шпонки сегментные
        /// </summary>
        internal StandardForWoodruffKey StandardForWoodruffKey { get; set; }

        /// <summary>
        /// Стандарт на шпонки клиновые
        /// </summary>
        internal StandardForTaperKey StandardForTaperKey { get; set; }

        /// <summary>
        /// Стандарт для клиновых тангенциальных шпонок
        /// </summary>
        internal StandardForTangentialKey StandardForTangentialKey { get; set; }

        /// <summary>
        /// Стандарт для поперечных цилиндрических шпонок
        /// </summary>
        internal StandardForCylindricalKey StandardForCylindricalKey { get; set; }

        /// <summary>
        /// Форма призматической и клиновой шпонок
        /// </summary>
        internal KeyFormType KeyFormType { get; set; }

        /// <summary>
        /// Нестандартная или стандартная шпонка
        /// </summary>
        internal KeyCreationType KeyCreationType { get; set; }

        #region Наименования шпоночного соединения для спецификации

        /// <summary>
        /// Краткое обозначение отдельно стоящей детали (шпонки) в деталировке и сборке для спецификации.
        /// Например, "Шпонка ГОСТ 23360-78"
        /// </summary>
        public string SetKeyCommonNameForSpecification()
        {
            // The result starts as an empty string and stays empty when KeyType, or the standard
            // for that type, matches no case below. An unsupported combination therefore yields ""
            // rather than null, and callers see no exception. Each matched case joins a localised
            // part-name resource, a space, a localised standard-prefix resource and a literal
            // number with its own leading space.
            string specificationNameCommon = "";
            // Only the standard property that belongs to the current KeyType is read. For example,
            // KeyType.Woodruff with StandardForWoodruffKey.DIN6888 never looks at
            // StandardForParallelKey or StandardForTaperKey, so those may hold any value.
            switch (KeyType)
            {
                case KeyType.Parallel:
                    switch (StandardForParallelKey)
                    {
                        // Each GOST case pairs the generic key-name resource with the GOST prefix
                        // resource and a literal number with its year. The result reads: name,
                        // space, prefix, space, 23360-78.
                        case StandardForParallelKey.GOST23360:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 23360-78";
                            break;
                        case StandardForParallelKey.GOST8790:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 8790-79";
                            break;
                        case StandardForParallelKey.GOST10748:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 10748-79";
                            break;
                        case StandardForParallelKey.GOST29175:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 29175-91";
                            break;
                        // ISO cases switch to the ISO name and prefix resources. The literal keeps
                        // the leading R where the standard number has one, as in R773.
                        case StandardForParallelKey.ISOR773:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_ISO + " R773";
                            break;
                        case StandardForParallelKey.ISO2491:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_ISO + " 2491";
                            break;
                        // All three DIN 6885 parts share one common name ending in 6885 only. The
                        // parts are told apart only in the unique designation, where parts 1 and 2
                        // may also receive the oS marker.
                        case StandardForParallelKey.DIN6885_1:
                        case StandardForParallelKey.DIN6885_2:
                        case StandardForParallelKey.DIN6885_3:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Parallel_Key_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6885";
                            break;
                    }
                    break;
                // Woodruff keys follow the same pattern as parallel keys, with their own GOST, ISO
                // and DIN numbers. DIN 6888 uses a name resource specific to Woodruff keys instead
                // of the generic key name.
                case KeyType.Woodruff:
                    switch (StandardForWoodruffKey)
                    {
                        case StandardForWoodruffKey.GOST24071:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 24071-97";
                            break;
                        case StandardForWoodruffKey.ISO3912:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_ISO + " 3912";
                            break;
                        case StandardForWoodruffKey.DIN6888:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Woodruff_Key_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6888";
                            break;
                    }
                    break;
                // Unlike the GOST and ISO cases, each DIN taper standard has its own name
                // resource. The name text itself can therefore differ between 6881, 6883, 6884,
                // 6886, 6887 and 6889, not only the number after it.
                case KeyType.Taper:
                    switch (StandardForTaperKey)
                    {
                        case StandardForTaperKey.GOST24068:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 24068-80";
                            break;
                        // GOSTR50536 keeps the generic GOST key name but uses the separate GOSTR
                        // prefix resource instead of the GOST one.
                        case StandardForTaperKey.GOSTR50536:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOSTR + " 50536-93";
                            break;
                        case StandardForTaperKey.ISOR774:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_ISO + " R774";
                            break;
                        case StandardForTaperKey.ISO2492:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_ISO + " 2492";
                            break;
                        case StandardForTaperKey.DIN6881:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Taper_FrictionKey_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6881";
                            break;
                        case StandardForTaperKey.DIN6883:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Taper_LowKey_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6883";
                            break;
                        case StandardForTaperKey.DIN6884:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Taper_GibHeadedLowKey_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6884";
                            break;
                        case StandardForTaperKey.DIN6886:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Taper_Key_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6886";
                            break;
                        case StandardForTaperKey.DIN6887:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Taper_GibHeadedKey_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6887";
                            break;
                        case StandardForTaperKey.DIN6889:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Taper_GibHeadedFrictionKey_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 6889";
                            break;
                    }
                    break;
                // Tangential keys choose among one GOST, one ISO and two DIN standards, read from
                // StandardForTangentialKey.
                case KeyType.Tangential:
                    switch (StandardForTangentialKey)
                    {
                        case StandardForTangentialKey.GOST24069:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 24069-97";
                            break;
                        case StandardForTangentialKey.ISO3117:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Key_ISO_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_ISO + " 3117";
                            break;
                        // DIN 268 and DIN 271 share the same tangential name resource and differ
                        // only in the number suffix.
                        case StandardForTangentialKey.DIN268:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Tangential_Key_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 268";
                            break;
                        case StandardForTangentialKey.DIN271:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Tangential_Key_DIN_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_DIN + " 271";
                            break;
                    }
                    break;
                case KeyType.Cylindrical:
                    switch (StandardForCylindricalKey)
                    {

                        // Both cylindrical standards use the pin name resource in place of the key
                        // name, followed by the GOST prefix and the number.
                        case StandardForCylindricalKey.GOST3128:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Pin_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 3128-70";
                            break;
                        case StandardForCylindricalKey.GOST12207:
                            specificationNameCommon =
                                Properties.Resources.IDS_KeyJoint_Specification_Param_Pin_GOST_Name + " " +
                                Properties.Resources.IDS_KeyJoint_Specification_Param_GOST + " 12207-79";
                            break;
                    }
                    break;
            }
            // The string returned here goes into SpecificationNameCommon when
            // SetKeyPrototypeVariables runs.
            return specificationNameCommon;
        }

        /// <summary>
        /// Обозначение отдельно стоящей детали (шпонки) в деталировке и сборке для спецификации
        /// </summary>
        public string SetKeyUniqueNameForSpecification()
        {
            // The designation is an optional form prefix, chosen by standard and KeyFormType,
            // followed by the dimensions joined by Utilities.xSymbol. Doubles are concatenated
            // with their default string conversion, so whole values print without decimals and
            // fractional ones use the current culture's decimal separator. As with the common
            // name, the method returns "" when no case matches.
            string specificationNameUnique = "";
            switch (KeyType)
            {
                case KeyType.Parallel:
                    switch (StandardForParallelKey)
                    {
                        // For GOST 23360 and 8790, Type1 and any form other than 2 or 3 add no
                        // prefix. For example, Type2 with b=10, h=8 and l=50 gives 2─10,
                        // separator, 8, separator, 50.
                        case StandardForParallelKey.GOST23360:
                        case StandardForParallelKey.GOST8790:
                            {
                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameUnique += 2 + "─";
                                if (KeyFormType == KeyFormType.Type3)
                                    specificationNameUnique += 3 + "─";
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }
                        // GOST 10748 recognises only form 2 as a prefix, so Type3 here yields bare
                        // dimensions.
                        case StandardForParallelKey.GOST10748:
                            {
                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameUnique += 2 + "─";
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }
                        case StandardForParallelKey.GOST29175:
                        case StandardForParallelKey.ISOR773:
                        case StandardForParallelKey.ISO2491:
                            {
                                // These standards give each form a letter, and forms 2 and 3 also
                                // repeat the digit after the letter. For example, Type3 gives C 3─
                                // before the dimensions. A form outside 1–3 leaves only the
                                // dimensions.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type1:
                                        specificationNameUnique += "А ";
                                        break;
                                    case KeyFormType.Type2:
                                        specificationNameUnique += "B 2─";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameUnique += "C 3─";
                                        break;
                                }
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }
                        case StandardForParallelKey.DIN6885_1:
                        case StandardForParallelKey.DIN6885_2:
                        case StandardForParallelKey.DIN6885_3:
                            // DIN 6885 maps forms to letters with no trailing space, so oS can
                            // attach directly. Type3 becomes AB, and Type5 to Type13 map to C
                            // through J. A form without a case, such as Type4, adds no letter, and
                            // the result then begins with the space added below.
                            switch (KeyFormType)
                            {
                                case KeyFormType.Type1:
                                    specificationNameUnique += "А";
                                    break;
                                case KeyFormType.Type2:
                                    specificationNameUnique += "B";
                                    break;
                                case KeyFormType.Type3:
                                    specificationNameUnique += "AB";
                                    break;
                                case KeyFormType.Type5:
                                    specificationNameUnique += "C";
                                    break;
                                case KeyFormType.Type6:
                                    specificationNameUnique += "D";
                                    break;
                                case KeyFormType.Type7:
                                    specificationNameUnique += "E";
                                    break;
                                case KeyFormType.Type9:
                                    specificationNameUnique += "F";
                                    break;
                                case KeyFormType.Type11:
                                    specificationNameUnique += "G";
                                    break;
                                case KeyFormType.Type12:
                                    specificationNameUnique += "H";
                                    break;
                                case KeyFormType.Type13:
                                    specificationNameUnique += "J";
                                    break;
                            }

                            // oS is appended only when the jacking screw is off and the standard
                            // is part 1 or part 2, so part 3 ignores IsJackingScrewUsed. For
                            // example, DIN6885_1, Type1, screw off and 10×8×50 give А, oS, a
                            // space, then 10, separator, 8, separator, 50.
                            if (IsJackingScrewUsed == false)
                            {
                                if (StandardForParallelKey == StandardForParallelKey.DIN6885_1 ||
                                    StandardForParallelKey == StandardForParallelKey.DIN6885_2)
                                    specificationNameUnique += "oS";
                            }

                            // The space here always separates the letter part from the dimensions,
                            // even when the letter part is empty.
                            specificationNameUnique += " " + KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                       KeyLength_kL;
                            break;
                    }

                    break;
                case KeyType.Woodruff:
                    switch (StandardForWoodruffKey)
                    {
                        case StandardForWoodruffKey.GOST24071:
                        case StandardForWoodruffKey.ISO3912:
                        case StandardForWoodruffKey.DIN6888:
                            // Woodruff keys print the length and an effective height reduced by
                            // KeyWhitneyOffset_kWO, with no width and no form prefix. For example,
                            // l=22, h=9 and offset 1.5 give 22, separator, 7.5. All three Woodruff
                            // standards use this same format.
                            specificationNameUnique += KeyLength_kL + Utilities.xSymbol + (KeyHeight_kH - KeyWhitneyOffset_kWO);
                            break;
                    }
                    break;
                case KeyType.Taper:
                    switch (StandardForTaperKey)
                    {
                        // GOST 24068 taper keys use digit prefixes for forms 2, 3 and 4. Form 1
                        // gets none, so its designation is the bare b, h, l triple.
                        case StandardForTaperKey.GOST24068:
                            {
                                if (KeyFormType == KeyFormType.Type2)
                                    specificationNameUnique += 2 + "─";
                                if (KeyFormType == KeyFormType.Type3)
                                    specificationNameUnique += 3 + "─";
                                if (KeyFormType == KeyFormType.Type4)
                                    specificationNameUnique += 4 + "─";
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }
                        case StandardForTaperKey.GOSTR50536:
                        case StandardForTaperKey.ISOR774:
                        case StandardForTaperKey.ISO2492:
                            {
                                // Here the letters are shifted against the form numbers: Type2
                                // gives А, Type3 gives B, Type4 gives C and Type1 gives D. Each
                                // letter is followed by the dash, and the dimensions come directly
                                // after with no space.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type2:
                                        specificationNameUnique += "А─";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameUnique += "B─";
                                        break;
                                    case KeyFormType.Type4:
                                        specificationNameUnique += "C─";
                                        break;
                                    case KeyFormType.Type1:
                                        specificationNameUnique += "D─";
                                        break;
                                }
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }
                        // These DIN taper standards carry no form marker at all, so the
                        // designation is b, h and l joined by the separator whatever KeyFormType
                        // holds.
                        case StandardForTaperKey.DIN6881:
                        case StandardForTaperKey.DIN6883:
                        case StandardForTaperKey.DIN6884:
                        case StandardForTaperKey.DIN6887:
                        case StandardForTaperKey.DIN6889:
                            {
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }
                        case StandardForTaperKey.DIN6886:
                            {
                                // DIN 6886 marks only forms 2 and 3, each with a letter and a
                                // trailing space. Any other form gives bare dimensions.
                                switch (KeyFormType)
                                {
                                    case KeyFormType.Type2:
                                        specificationNameUnique += "А ";
                                        break;
                                    case KeyFormType.Type3:
                                        specificationNameUnique += "B ";
                                        break;
                                }
                                specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyHeight_kH + Utilities.xSymbol +
                                                           KeyLength_kL;
                                break;
                            }


                    }
                    break;
                case KeyType.Tangential:
                    switch (StandardForTangentialKey)
                    {
                        case StandardForTangentialKey.GOST24069:
                        case StandardForTangentialKey.ISO3117:
                        case StandardForTangentialKey.DIN268:
                        case StandardForTangentialKey.DIN271:
                            // Tangential keys put TangentialKeyAssemblyHeight in the middle
                            // position instead of KeyHeight_kH. For example, b=24, assembly height
                            // 8 and l=100 print as 24, separator, 8, separator, 100.
                            specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + TangentialKeyAssemblyHeight +
                                                       Utilities.xSymbol + KeyLength_kL;
                            break;
                    }
                    break;
                case KeyType.Cylindrical:
                    switch (StandardForCylindricalKey)
                    {
                        case StandardForCylindricalKey.GOST3128:
                        case StandardForCylindricalKey.GOST12207:
                            // Cylindrical keys have only two dimensions, KeyAssemblyWidth_kAW and
                            // then KeyLength_kL, with no height and no form prefix.
                            specificationNameUnique += KeyAssemblyWidth_kAW + Utilities.xSymbol + KeyLength_kL;
                            break;
                    }
                    break;
            }
            return specificationNameUnique;
        }


        /// <summary>
        /// Назначение переменных прототипа шпонки (для последующих в сборках)
        /// </summary>
        public KeyPrototypeVariables SetKeyPrototypeVariables()
        {
            // A new object is built on each call and filled from the current property values
            // through the naming methods. It must therefore be called after the dimensions, type,
            // standard, form and creation type are set, or the names will describe stale or empty
            // values.
            KeyPrototypeVariables keyPrototypeVariables = new KeyPrototypeVariables();
            keyPrototypeVariables.SpecificationNameFull = SetKeyFullNameForSpecification();
            keyPrototypeVariables.SpecificationNameFullEn = SetKeyFullNameForSpecification();
            // The common and unique names are stored separately so the specification can show the
            // standard part and the size designation in their own fields.
            keyPrototypeVariables.SpecificationNameCommon = SetKeyCommonNameForSpecification();
            keyPrototypeVariables.SpecificationNameUnique = SetKeyUniqueNameForSpecification();
            // Standard keys are flagged purchasable and filed under the standard-items section;
            // custom keys are not purchasable and go to the details section. The section path is
            // the specifications fragment name and the section name joined by a backslash. Any
            // other KeyCreationType leaves both fields as the new object was constructed.
            switch (KeyCreationType)
            {
                case KeyCreationType.Standard:
                    keyPrototypeVariables.IsPurchasable = 1;
                    keyPrototypeVariables.ClassificationInSpecification =
                        Wheel.SpecificationNames.FragmentVariableSpecifications + "\\" +
                        Wheel.SpecificationNames.FragmentVariableSpecificationSectionStandardItems;
                    break;
                case KeyCreationType.Custom:
                    keyPrototypeVariables.IsPurchasable = 0;
                    keyPrototypeVariables.ClassificationInSpecification =
                        Wheel.SpecificationNames.FragmentVariableSpecifications + "\\" +
                        Wheel.SpecificationNames.FragmentVariableSpecificationSectionDetails;
                    break;
            }
            // Both inclusion flags are set to 1 after the switch, so every key is marked for the
            // specification and the assembly whatever its creation type.
            keyPrototypeVariables.IsIncludedIntoSp = 1;
            keyPrototypeVariables.IsIncludedIntoAssembly = 1;
            return keyPrototypeVariables;
        }

        #endregion
    }
}
