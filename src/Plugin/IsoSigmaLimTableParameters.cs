/*
 * Maps a gear material, a quality grade and a stress kind (contact or bending) to one row of a
 * table held by StandardValuesLoader, then copies that row's two coefficients and hardness range
 * into a new parameters object. CalculateParam first picks the hardness unit from the material
 * group, then walks nested branches to a one-based row number, then reads four columns of
 * Iso6336_5Table1 at that row minus one. IsoStressLimCalculation.CalculateSigmaHFlim consumes the
 * result: its unit drives hardness conversion, and its coefficients give the limit a times
 * hardness plus b, with NominalHardness used when no hardness is entered by hand. CalculateParam
 * neither reads nor changes the instance it is called on; each call builds and returns a fresh
 * object.
 */
namespace TFlex.Gears.Plugin
{
    /// <summary> Параметры записи, полученные при чтении таблицы 1 стандарта ISO/DTR 6336-5 2006 </summary>
    internal class IsoSigmaLimTableParameters
    {
        /// <summary> Метод, заполняющий поля класса IsoSigmaLimTableParameters значениями из стандартных библиотек </summary>
        public IsoSigmaLimTableParameters CalculateParam(
            IsoMaterialsAbbreviation isoMaterialsAbbreviation,//Тип выбранного материала, обозначения StandardValuesLoader
            IsoStrengthTypeQuality isoStrengthTypeQuality, //Градация качества материалов, обозначения StandardValuesLoader
            IsoStrengthTypeStress isoStrengthTypeStress,  //Нагрузка, обозначения StandardValuesLoader
            StandardValuesLoader standardValuesLoader)
        {
            // The new object's NumberInTable starts at the property default of 1. Any combination
            // that no branch below assigns therefore keeps row 1 and reads the first table row.
            // This covers an unlisted material, a stress kind other than Contact or Bending, and a
            // quality other than ML, MQ or ME.
            IsoSigmaLimTableParameters isoSigmaLimTableParameters = new IsoSigmaLimTableParameters();

            //Блок, определяющий номер записи в таблице 5.6.13 (SigmaHLimTable)
            if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl)//Если выбранный материал не из суперменю "Поковки", то используем единицу измерения твёрдости HB
            {
                // The recorded unit tells the caller what unit the row's coefficients and range
                // use. CalculateSigmaHFlim converts a hand-entered hardness into this unit before
                // applying a and b. It also converts the table's min and max out of this unit into
                // the user's unit.
                isoSigmaLimTableParameters.TypeHardnessUnit = TypeHardnessUnit.HB;
                // Each material in this HB group gets four rows, two for contact and two for
                // bending. ML and MQ share one row and ME takes the next. For St, contact gives
                // row 1 for ML or MQ and row 2 for ME, and bending gives rows 5 and 6.
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.St)
                {
                    // Stress kind is tested before quality. A stress value other than Contact or
                    // Bending matches neither branch and leaves the row at its default of 1.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        // ML and MQ are merged here, so a steel of either grade reads the same
                        // coefficients and hardness range.
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            // Row 1 is also the default the object was created with. St contact
                            // with ML or MQ and any unmatched combination therefore read the same
                            // row.
                            isoSigmaLimTableParameters.NumberInTable = 1;//1 - Выбранный номер записи в таблице
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 2;//Выбранный номер записи в таблице
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)//Если тип нагрузки - изгиб
                    {
                        // St bending rows are 5 and 6, not 3 and 4. Rows 1 to 4 are the contact
                        // rows of St and StCast together, and rows 5 to 8 are their bending rows.
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 5;//Выбранный номер записи в таблице
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 6;//Выбранный номер записи в таблице
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.StCast)
                {
                    // StCast fills the gaps left by St. Contact uses rows 3 and 4 after St's 1 and
                    // 2, and bending uses rows 7 and 8 after St's 5 and 6.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            // Row 3 is read as table index 2 by the lookup below.
                            isoSigmaLimTableParameters.NumberInTable = 3;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 4;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 7;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 8;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GTSperl)
                {
                    // GTSperl contact rows 9 and 10 open a second contact block, 9 to 14, shared
                    // with the GGG group and GG. Its bending rows 15 and 16 open the matching
                    // bending block, 15 to 20.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 9;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 10;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            // Bending for GTSperl jumps from 10 to 15 because rows 11 to 14 are
                            // the contact rows of the GGG group and GG.
                            isoSigmaLimTableParameters.NumberInTable = 15;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 16;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGbai ||
                    isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGferr ||
                    isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GGGperl)
                {
                    // The three GGG materials share every row: 11 and 12 for contact, 17 and 18
                    // for bending. Choosing any of them gives the same coefficients and hardness
                    // range.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 11;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 12;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 17;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 18;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.GG)
                {
                    // GG takes rows 13 and 14 for contact and 19 and 20 for bending. Row 20 is the
                    // last row this HB group can reach.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 13;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 14;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 19;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 20;
                        }
                    }
                }
            }
            else//В остальных случаях используем единицу измерения твёрдости HV
            {
                // Every material not in the HB list lands here, including any value not tested
                // below. Such a material is marked HV but receives no row, so it keeps row 1 from
                // the HB group.
                isoSigmaLimTableParameters.TypeHardnessUnit = TypeHardnessUnit.HV;

                // Wrought carbon and alloy steels give each quality its own row, unlike the cast
                // groups. VCarbonSteels contact is 21, 22 and 23 for ML, MQ and ME, and its
                // bending is 27, 28 and 29. The rows in between, 24 to 26, are VAlloySteels
                // contact.
                if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCarbonSteels)
                {
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 21;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 22;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 23;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 27;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 28;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 29;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VAlloySteels)
                {
                    // VAlloySteels uses contact rows 24 to 26 and bending rows 30 to 32. Rows 21
                    // to 26 are therefore all contact and rows 27 to 32 all bending for the two
                    // wrought steel kinds.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 24;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 25;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 26;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 30;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 31;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 32;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastCarbonSteels)
                {
                    // Cast carbon steel merges ML and MQ again. Contact uses 33 for ML or MQ and
                    // 34 for ME, and bending uses 37 and 38.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 33;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 34;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 37;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 38;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.VCastAlloySteels)
                {
                    // Cast alloy steel follows the same pattern, with contact rows 35 and 36 and
                    // bending rows 39 and 40. This completes a contact block of 33 to 36 and a
                    // bending block of 37 to 40.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 35;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 36;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML ||
                            isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 39;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 40;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.Eh)
                {
                    // Eh uses consecutive contact rows 41, 42 and 43. Its bending rows step by
                    // two: ML gives 44, MQ gives 46 and ME gives 48. Rows 45 and 47 are never
                    // chosen by this method.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 41;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 42;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 43;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        // A bending row is picked per quality, so changing the step between 44, 46
                        // and 48 changes which coefficients each grade receives.
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 44;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 46;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 48;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.IF)
                {
                    // IF uses contact rows 49, 50 and 51 and bending rows 52 and 53 for ML and MQ.
                    // ME bending takes 55, so row 54 is never selected here.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 49;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 50;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 51;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 52;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 53;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 55;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NTNitr)
                {
                    // NTNitr uses contact rows 56 to 58 and bending rows 62 to 64. Rows 59 to 61
                    // between them are NVNitr contact.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 56;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 57;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 58;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 62;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 63;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 64;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitr)
                {
                    // NVNitr uses contact rows 59 to 61 and bending rows 65 to 67. The two
                    // nitrided groups together span 56 to 61 for contact and 62 to 67 for bending.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 59;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 60;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 61;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 65;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 66;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 67;
                        }
                    }
                }
                else if (isoMaterialsAbbreviation == IsoMaterialsAbbreviation.NVNitrocar)
                {
                    // NVNitrocar takes the last rows, 68 to 70 for contact and 71 to 73 for
                    // bending. The table must therefore have at least 73 rows, or the lookup below
                    // fails for ME bending.
                    if (isoStrengthTypeStress == IsoStrengthTypeStress.Contact)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 68;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 69;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 70;
                        }
                    }
                    else if (isoStrengthTypeStress == IsoStrengthTypeStress.Bending)
                    {
                        if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ML)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 71;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.MQ)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 72;
                        }
                        else if (isoStrengthTypeQuality == IsoStrengthTypeQuality.ME)
                        {
                            isoSigmaLimTableParameters.NumberInTable = 73;
                        }
                    }
                }
            }

            //Блок, выгружающий коэффициенты и диапазон твёрдости из стандартных библиотек с данными
            isoSigmaLimTableParameters.CoefficientA = standardValuesLoader.Iso6336_5Table1[isoSigmaLimTableParameters.NumberInTable - 1, 0];
            // Rows are numbered from 1 in the branches but the table is indexed from 0, so each
            // read uses NumberInTable minus one. For example, VCarbonSteels contact MQ gives
            // NumberInTable 22 and reads index 21. Column 0 holds coefficient a, read just above,
            // and column 1 holds b.
            isoSigmaLimTableParameters.CoefficientB = standardValuesLoader.Iso6336_5Table1[isoSigmaLimTableParameters.NumberInTable - 1, 1];
            // Columns 2 and 3 hold the permitted hardness range in the unit stored in
            // TypeHardnessUnit. CalculateSigmaHFlim converts both bounds into the user's chosen
            // unit.
            isoSigmaLimTableParameters.MinHardness = standardValuesLoader.Iso6336_5Table1[isoSigmaLimTableParameters.NumberInTable - 1, 2];
            isoSigmaLimTableParameters.MaxHardness = standardValuesLoader.Iso6336_5Table1[isoSigmaLimTableParameters.NumberInTable - 1, 3];
            // The default hardness is the midpoint of the row's range. A range of 200 to 300 gives
            // 250. Both bounds are doubles, so an odd sum such as 201 plus 300 gives 250.5 rather
            // than being truncated. CalculateSigmaHFlim uses this value as the hardness when
            // manual input is off.
            isoSigmaLimTableParameters.NominalHardness = (isoSigmaLimTableParameters.MinHardness + isoSigmaLimTableParameters.MaxHardness) / 2;//Твёрдость по умолчанию

            // The caller gets the freshly built object; the instance CalculateParam was called on
            // stays unchanged.
            return isoSigmaLimTableParameters;
        }

        /// <summary> Выбранный номер записи в таблице Таблице 5.6.13 ISO/DTR 6336-5 2006 (Механические свойства материалов для зубьев шестерни) </summary>
        public int NumberInTable { get; set; } = 1;

        /// <summary> Коэффициент "a" для расчёта предела контактной выносливости </summary>
        public double CoefficientA { get; set; }

        /// <summary> Коэффициент "b" для расчёта предела контактной выносливости </summary>
        public double CoefficientB { get; set; }

        /// <summary> Единица измерения твёрдости </summary>
        public TypeHardnessUnit TypeHardnessUnit { get; set; }

        /// <summary> Минимальная твердость, данные из стандартных библиотек </summary>
        public double MinHardness { get; set; }

        /// <summary> Максимальная твердость, данные из стандартных библиотек </summary>
        public double MaxHardness { get; set; }

        /// <summary> Твёрдость по умолчанию </summary>
        public double NominalHardness { get; set; }
    }
}
