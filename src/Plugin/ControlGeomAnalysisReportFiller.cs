/*
 * Builds the control section of a gear pair report. It writes three subtitle-and-table groups: the
 * chosen control standard, the inputs used for control, and the computed control dimensions with
 * their limits. FillReport calls the three builders in that fixed order on one
 * ReportTemplateBuilder. Which rows appear depends on three values read from DialogData: the
 * ControlStandard, whether the pair type is Type.Rack, and the UseDin21773 flag, which is read
 * only in the DinIso21771 branches. Rack layouts use single-value tables split by header rows.
 * Other pairs use tables that take pinion and gear values together.
 */
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using Type = TFlex.Gears.GeneralUtils.Type;

namespace TFlex.Gears.Plugin;

/// <summary>
/// The class has no fields, so every method works only from its arguments and one instance can be
/// used for any number of reports. It exposes CanFill, FillReport, GetTitle and PrepareOptions as
/// public members for its two interfaces.
/// </summary>
internal class ControlGeomAnalysisReportFiller : IGearPairReportFiller, IReportFiller {

    /// <summary>
    /// The `as` cast yields null for a null argument or for any chapter that is not a
    /// GearingReportChapter. `?.` then makes the whole expression a nullable bool, and `== true`
    /// turns null into false. Only a gearing chapter whose GeometricalAnalysis is checked returns
    /// true, and no chapter type makes this throw.
    /// </summary>
    public bool CanFill( ReportChapterBase chapters )
    {
        return ( chapters as GearingReportChapter )?.GeometricalAnalysis.IsChecked == true;
    }

    /// <summary>
    /// All three builders read the standard from
    /// data.OperatingCharacteristics.StandardizedControlParameters, so they take matching branches
    /// for one report. Only the last builder reads the computed results beyond GearData.
    /// </summary>
    public void FillReport( ReportTemplateBuilder builder, DialogData data, CalculatedGearData calculatedGearData )
    {
        AddStandard( builder, data );
        // Only the GearData part is passed on. It supplies IsoSizeDeviationsControl for the
        // DinIso21771 rows, and every other source value in that method comes from the dialog
        // data.
        AddControlSourceData( builder, data, calculatedGearData.GearData );
        // Gets the whole CalculatedGearData because the results it lists live in ComputedData. For
        // the GOST standards this step may stop after writing its subtitle when the GOST results
        // are missing.
        AddControlParameters( builder, data, calculatedGearData );
    }

    /// <summary>
    /// Always writes the row with the standard's description. The UseDin21773 row is added only
    /// when the standard is DinIso21771, since the other two builders read that flag only in their
    /// DinIso21771 branches. For example, a Gost16532 choice gives a one-row table and a
    /// DinIso21771 choice gives two rows.
    /// </summary>
    private void AddStandard( ReportTemplateBuilder builder, DialogData data )
    {
        builder.AddSubtitle( Resources.IDS_Report_Subtitle_GeomControlStandard );

        // Same settings object that AddControlSourceData and AddControlParameters read, so the row
        // shown here matches the branches they take.
        StandardizedControlParameters parameters = data.OperatingCharacteristics.StandardizedControlParameters;
        // Built with an empty string as its title, like every table in this class; the heading
        // text for the group is the subtitle added just before.
        var standardTable = new TwoColumnTable( "" );

        // The row value is whatever GetDescription returns for the chosen ControlStandard, not the
        // enum identifier itself.
        standardTable.AddRow( Resources.IDS_AnalysisStandardChoice, parameters.ControlStandard.GetDescription() );

        if ( parameters.ControlStandard == ControlStandard.DinIso21771 )
        {
            // The boolean flag is passed as the row value unchanged.
            standardTable.AddRow( Resources.IDS_UseDin21773, parameters.UseDin21773 );
        }

        builder.AddTable( standardTable );
    }

    /// <summary>
    /// Lists the inputs the control calculation works from. Gost16532, Gost19274 and
    /// NumericalComputation share one path that shows measuring roller diameters, and DinIso21771
    /// shows tolerance inputs. For any other ControlStandard value only the subtitle is written and
    /// no table follows it.
    /// </summary>
    private void AddControlSourceData( ReportTemplateBuilder builder, DialogData data, GearData gearData )
    {
        builder.AddSubtitle( Resources.IDS_Report_Subtitle_GeomControlSource );
        // Same settings object that AddStandard read, so both methods see the same ControlStandard
        // and UseDin21773.
        StandardizedControlParameters controlParameters = data.OperatingCharacteristics.StandardizedControlParameters;
        ControlStandard standard = controlParameters.ControlStandard;

        // The `is A or B or C` pattern matches when the standard equals any of the three values.
        // NumericalComputation is grouped with the two GOST standards here, although
        // AddControlParameters handles it in a branch of its own.
        if ( standard is ControlStandard.Gost16532 or ControlStandard.Gost19274 or ControlStandard.NumericalComputation )
        {
            var measuringTable = new TwoColumnTable( "" );
            // The pinion roller row is written for every pair type in this branch.
            measuringTable.AddRow( Resources.IDS_PinionMeasuringRollerDiameter,
                                   controlParameters.PinionMeasuringRollerDiameter );

            // A rack pair gets only the pinion roller row, and any other pair type also gets the
            // gear roller row. For example, Type.Rack gives a one-row table and a non-rack pair
            // gives two rows.
            if ( data.Type != Type.Rack )
            {
                measuringTable.AddRow( Resources.IDS_GearMeasuringRollerDiameter,
                                       controlParameters.GearMeasuringRollerDiameter );
            }

            builder.AddTable( measuringTable );
        }
        else if ( standard == ControlStandard.DinIso21771 )
        {
            // Two sources are mixed in the tables below. The tolerance limits come from
            // DialogData, and isoSizeDeviationsControl comes from the computed GearData.
            DinIsoToleranceParameters tolerances = data.DinIsoToleranceParameters;
            IsoSizeDeviationsControl isoSizeDeviationsControl = gearData.IsoSizeDeviationsControl;

            // A rack pair uses a single-value table divided by header rows for gearing, pinion and
            // rack. Every other pair type uses a table whose rows take pinion and gear values
            // together.
            if ( data.Type == Type.Rack )
            {
                // Built with false, and every value row in it then passes one number: a single
                // .Pinion or .Gear member, or a value of the whole pair. The non-rack table below
                // is built with true and passes whole pinion/gear pairs instead.
                var table = new CoefficientsTable( "", false );

                // Without DIN 21773 the full tolerance set is listed. With it only the pinion
                // header and MeasuredDiameterDy remain.
                if ( !controlParameters.UseDin21773 )
                {
                    // A row with an empty name and symbol and a resource label as its value serves
                    // as a section header. The rows after it belong to that section until the next
                    // such header row.
                    table.AddRow( "", "", Resources.IDS_GearingBrief );
                    // The centre distance limits are passed whole, with no .Pinion or .Gear
                    // member, and sit under the gearing header as values of the pair.
                    table.AddRow( Constants.GeometricalAnalysis.CentralDistanceMax,
                                  tolerances.CentralDistanceMax,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.CentralDistanceMin,
                                  tolerances.CentralDistanceMin,
                                  false );

                    table.AddRow( "", "", Resources.IDS_PinionLabel );
                    // From here to the rack header, every value row passes the .Pinion member.
                    table.AddRow( Constants.GeometricalAnalysis.SbnMax, tolerances.ToothThicknessSbnMax.Pinion, false );
                    table.AddRow( Constants.GeometricalAnalysis.SbnMin, tolerances.ToothThicknessSbnMin.Pinion, false );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDy,
                                  tolerances.MeasuredDiameterDy.Pinion,
                                  false );
                    // The measured chord limits ToothThicknessSynMax and ToothThicknessSynMin come
                    // from the computed isoSizeDeviationsControl, not from the dialog tolerances
                    // used by the rows around them.
                    table.AddRow( Constants.GeometricalAnalysis.MeasuredChordSyMax,
                                  isoSizeDeviationsControl.ToothThicknessSynMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.MeasuredChordSyMin,
                                  isoSizeDeviationsControl.ToothThicknessSynMin.Pinion,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDaMax,
                                  tolerances.DiameterDaMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDaMin,
                                  tolerances.DiameterDaMin.Pinion,
                                  false );

                    // The rack section shows only the two tooth thickness limits, taken from the
                    // .Gear member, which this layout lists under the rack label.
                    table.AddRow( "", "", Resources.IDS_RackLabel );
                    table.AddRow( Constants.GeometricalAnalysis.SbnMax, tolerances.ToothThicknessSbnMax.Gear, false );
                    table.AddRow( Constants.GeometricalAnalysis.SbnMin, tolerances.ToothThicknessSbnMin.Gear, false );
                }
                else
                {
                    // With UseDin21773 set, the centre distance, tooth thickness, chord and tip
                    // diameter limits are all left out of the rack table.
                    table.AddRow( "", "", Resources.IDS_PinionLabel );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDy,
                                  tolerances.MeasuredDiameterDy.Pinion,
                                  false );
                }

                builder.AddTable( table );
            }
            else
            {
                // Built with true: each value row passes a whole pinion/gear pair, so this layout
                // needs no header rows.
                var table = new CoefficientsTable( "", true );
                if ( !controlParameters.UseDin21773 )
                {
                    // Same inputs as the rack case in a different order: thickness limits first,
                    // then centre distance, MeasuredDiameterDy, the chord limits from
                    // isoSizeDeviationsControl and the tip diameter limits.
                    table.AddRow( Constants.GeometricalAnalysis.SbnMax, tolerances.ToothThicknessSbnMax, false );
                    table.AddRow( Constants.GeometricalAnalysis.SbnMin, tolerances.ToothThicknessSbnMin, false );
                    // The centre distance values are passed the same way as the per-gear pairs
                    // here, with no gearing header to group them.
                    table.AddRow( Constants.GeometricalAnalysis.CentralDistanceMax,
                                  tolerances.CentralDistanceMax,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.CentralDistanceMin,
                                  tolerances.CentralDistanceMin,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDy, tolerances.MeasuredDiameterDy, false );
                    table.AddRow( Constants.GeometricalAnalysis.MeasuredChordSyMax,
                                  isoSizeDeviationsControl.ToothThicknessSynMax,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.MeasuredChordSyMin,
                                  isoSizeDeviationsControl.ToothThicknessSynMin,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDaMax, tolerances.DiameterDaMax, false );
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDaMin, tolerances.DiameterDaMin, false );
                }
                else
                {
                    // With UseDin21773 set, only the MeasuredDiameterDy row remains, as in the
                    // rack case.
                    table.AddRow( Constants.GeometricalAnalysis.DiameterDy, tolerances.MeasuredDiameterDy, false );
                }

                builder.AddTable( table );
            }
        }
    }

    /// <summary>
    /// Lists the computed control dimensions. The GOST standards pair nominal values with limits
    /// from the GOST deviation results. DinIso21771 forms deviations by subtracting each nominal
    /// value from a limit value. NumericalComputation lists plain computed values for non-rack
    /// pairs only. The subtitle is written first, so an early return or an unmatched standard still
    /// leaves it in the report.
    /// </summary>
    private void AddControlParameters( ReportTemplateBuilder builder,
                                       DialogData data,
                                       CalculatedGearData calculatedGearData )
    {
        builder.AddSubtitle( Resources.IDS_Report_Subtitle_GeomControlParameters );
        // Same settings read as in the other two builders, so the branch taken here matches the
        // source data table written before it.
        StandardizedControlParameters controlParameters = data.OperatingCharacteristics.StandardizedControlParameters;
        ControlStandard standard = controlParameters.ControlStandard;

        // Both GOST standards share every row below; they differ only in the values held by the
        // computed results.
        if ( standard is ControlStandard.Gost16532 or ControlStandard.Gost19274 )
        {
            // Both GOST result objects must exist. If either one is null, the method returns after
            // the subtitle, which leaves a heading with no table instead of throwing on the
            // dereferences below.
            if ( calculatedGearData.ComputedData.GostGeometricalData == null
                 || calculatedGearData.ComputedData.GostAccuracyControlParameterDeviations == null )
            {
                return;
            }

            // Nominal values come from the geometry result and limits from the accuracy result;
            // the rows below pair them through GostDevietionsForTableValues.
            GostStanardizedAnalysisData calculatedValues = calculatedGearData.ComputedData.GostGeometricalData;
            GostDevietionsForTable tolerances = calculatedGearData.ComputedData.GostAccuracyControlParameterDeviations
                                                                  .GostDevietionsForTable;

            // A rack pair gets one table with a pinion section and a short rack section. Other
            // pairs get a two-column table with the same quantities for both gears.
            if ( data.Type == Type.Rack )
            {
                var table = new CoefficientsTable( "", false );
                table.AddRow( "", "", Resources.IDS_PinionLabel );
                // Rows with limits pass the name and symbol separately, plus a
                // GostDevietionsForTableValues built from the nominal value, the upper limit and
                // the bottom limit. Here the limits are used as stored, with no subtraction,
                // unlike the DinIso21771 branch.
                table.AddRow( Constants.GeometricalAnalysis.LengthChord.Name,
                              Constants.GeometricalAnalysis.LengthChord.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.LengthChord.Pinion,
                                                                tolerances.DimensionSc.Pinion.UpperLimit,
                                                                tolerances.DimensionSc.Pinion.BottomLimit ) );
                // Rows without limits pass the constant itself with one value and false.
                table.AddRow( Constants.GeometricalAnalysis.HeightChord, calculatedValues.HeightChord.Pinion, false );
                table.AddRow( Constants.GeometricalAnalysis.NumberTeethInGeneralNormal,
                              calculatedValues.NumberTeethInGeneralNormal.Pinion,
                              false );
                // The general normal length is read through .Value, unlike the chord and dimension
                // M values, which are passed directly.
                table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength.Name,
                              Constants.GeometricalAnalysis.LimitGeneralNormalLength.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.GeneralNormalLength.Pinion.Value,
                                                                tolerances.DimensionW.Pinion.UpperLimit,
                                                                tolerances.DimensionW.Pinion.BottomLimit ) );
                // SizeD has no matching entry in the tolerance results and is shown as a plain
                // value.
                table.AddRow( Constants.GeometricalAnalysis.SizeD, calculatedValues.SizeD.Pinion, false );
                table.AddRow( Constants.GeometricalAnalysis.DimensionM.Name,
                              Constants.GeometricalAnalysis.DimensionM.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.DimensionM.Pinion,
                                                                tolerances.DimensionM.Pinion.UpperLimit,
                                                                tolerances.DimensionM.Pinion.BottomLimit ) );

                // The rack section has only the chord length with its DimensionSc.Gear limits and
                // the chord height. The general normal length, teeth count, SizeD and dimension M
                // rows appear only in the pinion section.
                table.AddRow( "", "", Resources.IDS_RackLabel );
                table.AddRow( Constants.GeometricalAnalysis.LengthChord.Name,
                              Constants.GeometricalAnalysis.LengthChord.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.LengthChord.Gear,
                                                                tolerances.DimensionSc.Gear.UpperLimit,
                                                                tolerances.DimensionSc.Gear.BottomLimit ) );
                table.AddRow( Constants.GeometricalAnalysis.HeightChord, calculatedValues.HeightChord.Gear, false );
                // The table is added only after both sections are filled, so the builder receives
                // it complete.
                builder.AddTable( table );
            }
            else
            {
                // Each row passes pinion and gear values in one call, so this table has no header
                // rows. Rows with limits pass two GostDevietionsForTableValues, and plain rows
                // pass two numbers.
                var table = new CoefficientsTable( "", true );
                table.AddRow( Constants.GeometricalAnalysis.LengthChord.Name,
                              Constants.GeometricalAnalysis.LengthChord.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.LengthChord.Pinion,
                                                                tolerances.DimensionSc.Pinion.UpperLimit,
                                                                tolerances.DimensionSc.Pinion.BottomLimit ),
                              new GostDevietionsForTableValues( calculatedValues.LengthChord.Gear,
                                                                tolerances.DimensionSc.Gear.UpperLimit,
                                                                tolerances.DimensionSc.Gear.BottomLimit ) );
                // Plain rows here pass Name and Symbol separately with two values, whereas the
                // rack layout passes the constant itself with one value and false.
                table.AddRow( Constants.GeometricalAnalysis.HeightChord.Name,
                              Constants.GeometricalAnalysis.HeightChord.Symbol,
                              calculatedValues.HeightChord.Pinion,
                              calculatedValues.HeightChord.Gear );
                table.AddRow( Constants.GeometricalAnalysis.NumberTeethInGeneralNormal.Name,
                              Constants.GeometricalAnalysis.NumberTeethInGeneralNormal.Symbol,
                              calculatedValues.NumberTeethInGeneralNormal.Pinion,
                              calculatedValues.NumberTeethInGeneralNormal.Gear );
                // Same fields as the rack pinion row, plus a second value set for the gear from
                // GeneralNormalLength.Gear and DimensionW.Gear.
                table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength.Name,
                              Constants.GeometricalAnalysis.LimitGeneralNormalLength.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.GeneralNormalLength.Pinion.Value,
                                                                tolerances.DimensionW.Pinion.UpperLimit,
                                                                tolerances.DimensionW.Pinion.BottomLimit ),
                              new GostDevietionsForTableValues( calculatedValues.GeneralNormalLength.Gear.Value,
                                                                tolerances.DimensionW.Gear.UpperLimit,
                                                                tolerances.DimensionW.Gear.BottomLimit ) );
                // Like the rack layout, SizeD has no limits here and is shown for both gears as
                // plain values.
                table.AddRow( Constants.GeometricalAnalysis.SizeD.Name,
                              Constants.GeometricalAnalysis.SizeD.Symbol,
                              calculatedValues.SizeD.Pinion,
                              calculatedValues.SizeD.Gear );
                // Dimension M is the last row with limits; its bounds come from
                // tolerances.DimensionM for each gear.
                table.AddRow( Constants.GeometricalAnalysis.DimensionM.Name,
                              Constants.GeometricalAnalysis.DimensionM.Symbol,
                              new GostDevietionsForTableValues( calculatedValues.DimensionM.Pinion,
                                                                tolerances.DimensionM.Pinion.UpperLimit,
                                                                tolerances.DimensionM.Pinion.BottomLimit ),
                              new GostDevietionsForTableValues( calculatedValues.DimensionM.Gear,
                                                                tolerances.DimensionM.Gear.UpperLimit,
                                                                tolerances.DimensionM.Gear.BottomLimit ) );
                builder.AddTable( table );
            }
        }
        else if ( standard == ControlStandard.DinIso21771 )
        {
            // Every DinIso21771 row reads this one result object. Its Iso21771BacklashValue
            // supplies the limits when UseDin21773 is clear, and its Din21773Deviations supplies
            // them when the flag is set.
            DinIso21771StandardizedData dinIsoCalc = calculatedGearData.ComputedData.DinIsoGeometricalData;
            Iso21771BacklashValue backlash = dinIsoCalc.Iso21771BacklashValue;
            Din21773Deviations din = dinIsoCalc.Din21773Deviations;

            // The rack layout is one table with a pinion section, then a rack section, then a
            // gearing section holding values of the pair at the end.
            if ( data.Type == Type.Rack )
            {
                var table = new CoefficientsTable( "", false );
                // SizeDUnits comes from these control parameters, not from the computed results,
                // yet it is listed among them.
                DinIsoStandardizedControlParameters dinIso = controlParameters.DinIsoParameters;
                table.AddRow( "", "", Resources.IDS_PinionLabel );
                // In this branch each row with limits turns absolute limits into deviations by
                // subtracting the nominal value. For example, a nominal chord of 4.70 with
                // LengthChordScns 4.65 and LengthChordScni 4.60 gives an upper deviation of −0.05
                // and a lower deviation of −0.10.
                if ( controlParameters.UseDin21773 )
                {
                    table.AddRow( Constants.GeometricalAnalysis.LengthChordDin.Name,
                                  Constants.GeometricalAnalysis.LengthChordDin.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Pinion,
                                                                    din.LengthChordScns.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion,
                                                                    din.LengthChordScni.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion ) );
                    // The chord height has no limit pair in either result object, so it is shown
                    // plain.
                    table.AddRow( Constants.GeometricalAnalysis.HeightChordDin,
                                  dinIsoCalc.HeightChord.Pinion,
                                  false );
                    // The Y chord length takes its limits from YLengthChordScnys and
                    // YLengthChordScnyi, each minus the nominal YLengthChordScy.
                    table.AddRow( Constants.GeometricalAnalysis.YLengthChordScy.Name,
                                  Constants.GeometricalAnalysis.YLengthChordScy.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.YLengthChordScy.Pinion,
                                                                    din.YLengthChordScnys.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion,
                                                                    din.YLengthChordScnyi.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion ) );
                    table.AddRow( Constants.GeometricalAnalysis.YHeightChordHcy,
                                  dinIsoCalc.YHeightChordHcy.Pinion,
                                  false );
                    // The teeth count comes from NumberTeethInGeneralNormalForLowerLimit and is
                    // read through .Value.
                    table.AddRow( Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal,
                                  dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Pinion.Value,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength.Name,
                                  Constants.GeometricalAnalysis.LimitGeneralNormalLength.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    din.GeneralNormalLengthWks.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    din.GeneralNormalLengthWki.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion ) );
                    // Dimension M takes its limits from DimensionMdKs and DimensionMdKi, each
                    // minus the nominal DimensionM.
                    table.AddRow( Constants.GeometricalAnalysis.DimensionMDinIso.Name,
                                  Constants.GeometricalAnalysis.DimensionMDinIso.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.DimensionM.Pinion,
                                                                    din.DimensionMdKs.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion,
                                                                    din.DimensionMdKi.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion ) );
                    // SizeDUnits is a value from DinIsoParameters, listed next to the computed
                    // ones.
                    table.AddRow( Constants.GeometricalAnalysis.SizeDDinIso, dinIso.SizeDUnits.Pinion, false );
                }
                else
                {
                    // Without DIN 21773 the same rows take their limits from the backlash results,
                    // each minus its nominal value. ToothThicknessSbnAMax/Min bound the chord
                    // length, YNormalChordMax/Min the Y chord, and GeneralNormalLengthWkaMax/Min
                    // and DimensionMdkaMax/Min the remaining two.
                    table.AddRow( Constants.GeometricalAnalysis.LengthChordDin.Name,
                                  Constants.GeometricalAnalysis.LengthChordDin.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Pinion,
                                                                    backlash.ToothThicknessSbnAMax.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion,
                                                                    backlash.ToothThicknessSbnAMin.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion ) );
                    table.AddRow( Constants.GeometricalAnalysis.HeightChordDin,
                                  dinIsoCalc.HeightChord.Pinion,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.YLengthChordScy.Name,
                                  Constants.GeometricalAnalysis.YLengthChordScy.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.YLengthChordScy.Pinion,
                                                                    backlash.YNormalChordMax.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion,
                                                                    backlash.YNormalChordMin.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion ) );
                    table.AddRow( Constants.GeometricalAnalysis.YHeightChordHcy,
                                  dinIsoCalc.YHeightChordHcy.Pinion,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal,
                                  dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Pinion.Value,
                                  false );
                    table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength.Name,
                                  Constants.GeometricalAnalysis.LimitGeneralNormalLength.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    backlash.GeneralNormalLengthWkaMax.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    backlash.GeneralNormalLengthWkaMin.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion ) );
                    table.AddRow( Constants.GeometricalAnalysis.DimensionMDinIso.Name,
                                  Constants.GeometricalAnalysis.DimensionMDinIso.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.DimensionM.Pinion,
                                                                    backlash.DimensionMdkaMax.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion,
                                                                    backlash.DimensionMdkaMin.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion ) );
                    table.AddRow( Constants.GeometricalAnalysis.SizeDDinIso, dinIso.SizeDUnits.Pinion, false );
                }

                // These plain rows are written for both flag values. They repeat the nominal
                // values already given with deviations above, and SizeDDinIso, so the pinion
                // section shows each of these quantities twice.
                table.AddRow( Constants.GeometricalAnalysis.LengthChordDin, dinIsoCalc.LengthChord.Pinion, false );
                table.AddRow( Constants.GeometricalAnalysis.HeightChordDin, dinIsoCalc.HeightChord.Pinion, false );
                table.AddRow( Constants.GeometricalAnalysis.YLengthChordScy, dinIsoCalc.YLengthChordScy.Pinion, false );
                table.AddRow( Constants.GeometricalAnalysis.YHeightChordHcy, dinIsoCalc.YHeightChordHcy.Pinion, false );
                table.AddRow( Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal,
                              dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Pinion.Value,
                              false );
                table.AddRow( Constants.GeometricalAnalysis.DimensionMDinIso,
                              dinIsoCalc.DimensionM.Pinion,
                              false );
                table.AddRow( Constants.GeometricalAnalysis.SizeDDinIso, dinIso.SizeDUnits.Pinion, false );
                // The detail rows depend on the flag again: DIN 21773 offsets and limits when it
                // is set, ISO 21771 backlash results when it is clear.
                if ( controlParameters.UseDin21773 )
                {
                    // Reads the same Din21773Deviations object as `din` above.
                    Din21773Deviations din21773 = dinIsoCalc.Din21773Deviations;
                    // All of these rows use the .Pinion member; the rack section below shows a
                    // shorter .Gear list.
                    table.AddRow( Constants.GeomResultsDin21773.OffsetXEms, din21773.OffsetXEms.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.OffsetXEm, din21773.OffsetXEm.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.OffsetXEmi, din21773.OffsetXEmi.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.LengthChordScns, din21773.LengthChordScns.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.LengthChordScni, din21773.LengthChordScni.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.YLengthChordScnys,
                                  din21773.YLengthChordScnys.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsDin21773.YLengthChordScnyi,
                                  din21773.YLengthChordScnyi.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsDin21773.GeneralNormalLengthWks,
                                  din21773.GeneralNormalLengthWks.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsDin21773.GeneralNormalLengthWki,
                                  din21773.GeneralNormalLengthWki.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsDin21773.DimensionMdKs, din21773.DimensionMdKs.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.DimensionMdKi, din21773.DimensionMdKi.Pinion, false );
                    // The DIN list ends with the tip diameter limits DimensionDaMs and
                    // DimensionDaMi, which the ISO list below does not have.
                    table.AddRow( Constants.GeomResultsDin21773.DimensionDaMs, din21773.DimensionDaMs.Pinion, false );
                    table.AddRow( Constants.GeomResultsDin21773.DimensionDaMi, din21773.DimensionDaMi.Pinion, false );
                }
                else
                {
                    // The ISO list has no tip diameter rows. It has YHeightChordHccy and the two
                    // offsets OffsetXEsMax and OffsetXEiMin instead.
                    table.AddRow( Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMax,
                                  backlash.ToothThicknessSbnAMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMin,
                                  backlash.ToothThicknessSbnAMin.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.WkaMax,
                                  backlash.GeneralNormalLengthWkaMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.WkaMin,
                                  backlash.GeneralNormalLengthWkaMin.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.YNormalChordMax,
                                  backlash.YNormalChordMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.YNormalChordMin,
                                  backlash.YNormalChordMin.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.YHeightChordHccy,
                                  backlash.YHeightChordHccy.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.DimensionMdkaMax,
                                  backlash.DimensionMdkaMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.DimensionMdkaMin,
                                  backlash.DimensionMdkaMin.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.OffsetXEsMax,
                                  backlash.OffsetXEsMax.Pinion,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.OffsetXEiMin,
                                  backlash.OffsetXEiMin.Pinion,
                                  false );
                }

                // The rack section gets the chord length with deviations, the chord height, and
                // then detail rows that depend on the flag.
                table.AddRow( "", "", Resources.IDS_RackLabel );

                if ( controlParameters.UseDin21773 )
                {
                    // Same subtraction as the pinion row, using the .Gear members of the nominal
                    // chord and the DIN limits.
                    table.AddRow( Constants.GeometricalAnalysis.LengthChordDin.Name,
                                  Constants.GeometricalAnalysis.LengthChordDin.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Gear,
                                                                    din.LengthChordScns.Gear
                                                                    - dinIsoCalc.LengthChord.Gear,
                                                                    din.LengthChordScni.Gear
                                                                    - dinIsoCalc.LengthChord.Gear ) );
                }
                else
                {
                    // Same subtraction with the .Gear members of the backlash tooth thickness
                    // limits.
                    table.AddRow( Constants.GeometricalAnalysis.LengthChordDin.Name,
                                  Constants.GeometricalAnalysis.LengthChordDin.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Gear,
                                                                    backlash.ToothThicknessSbnAMax.Gear
                                                                    - dinIsoCalc.LengthChord.Gear,
                                                                    backlash.ToothThicknessSbnAMin.Gear
                                                                    - dinIsoCalc.LengthChord.Gear ) );
                }

                table.AddRow( Constants.GeometricalAnalysis.HeightChordDin, dinIsoCalc.HeightChord.Gear, false );

                // Each branch ends with a gearing header and backlash rows that are values of the
                // pair, so they come after the rack rows.
                if ( controlParameters.UseDin21773 )
                {
                    Din21773Deviations din21773 = dinIsoCalc.Din21773Deviations;
                    table.AddRow( Constants.GeomResultsDin21773.OffsetXEms, din21773.OffsetXEms.Gear, false );
                    table.AddRow( Constants.GeomResultsDin21773.OffsetXEm, din21773.OffsetXEm.Gear, false );
                    table.AddRow( Constants.GeomResultsDin21773.OffsetXEmi, din21773.OffsetXEmi.Gear, false );
                    table.AddRow( Constants.GeomResultsDin21773.LengthChordScns, din21773.LengthChordScns.Gear, false );
                    table.AddRow( Constants.GeomResultsDin21773.LengthChordScni, din21773.LengthChordScni.Gear, false );

                    // The Flankenspiel values are passed without a .Pinion or .Gear member. The
                    // JrMax and JrMin rows take their labels from GeomResultsIso21771Backlash,
                    // while the other rows use GeomResultsDin21773.
                    table.AddRow( "", "", Resources.IDS_GearingBrief );
                    Din21773Flankenspiel din21773Flankenspiel = din21773.Din21773Flankenspiel;
                    table.AddRow( Constants.GeomResultsDin21773.JbnMax, din21773Flankenspiel.JbnMax, false );
                    table.AddRow( Constants.GeomResultsDin21773.JbnMin, din21773Flankenspiel.JbnMin, false );
                    table.AddRow( Constants.GeomResultsDin21773.JwtMax, din21773Flankenspiel.JwtMax, false );
                    table.AddRow( Constants.GeomResultsDin21773.JwtMin, din21773Flankenspiel.JwtMin, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JrMax, din21773Flankenspiel.JrMax, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JrMin, din21773Flankenspiel.JrMin, false );
                    table.AddRow( Constants.GeomResultsDin21773.JtMax, din21773Flankenspiel.JtMax, false );
                    table.AddRow( Constants.GeomResultsDin21773.JtMin, din21773Flankenspiel.JtMin, false );
                }
                else
                {
                    // Only thickness limits and offsets are listed for the rack here; the pinion
                    // section's Wka, Y chord and dimension M rows have no rack counterpart.
                    table.AddRow( Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMax,
                                  backlash.ToothThicknessSbnAMax.Gear,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMin,
                                  backlash.ToothThicknessSbnAMin.Gear,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.OffsetXEsMax,
                                  backlash.OffsetXEsMax.Gear,
                                  false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.OffsetXEiMin,
                                  backlash.OffsetXEiMin.Gear,
                                  false );

                    table.AddRow( "", "", Resources.IDS_GearingBrief );
                    // The ISO backlash values are fields of `backlash` itself and are read
                    // directly, with no member selection.
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JbnMax, backlash.BacklashJbnMax, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JbnMin, backlash.BacklashJbnMin, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JwtMax, backlash.BacklashJwtMax, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JwtMin, backlash.BacklashJwtMin, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JrMax, backlash.BacklashJrMax, false );
                    table.AddRow( Constants.GeomResultsIso21771Backlash.JrMin, backlash.BacklashJrMin, false );
                }

                // One table holds all three rack sections.
                builder.AddTable( table );
            }
            else
            {
                // The non-rack layout writes two tables: this main one with deviations, and then a
                // detail table chosen by the flag.
                var table = new CoefficientsTable( "", true );
                if ( controlParameters.UseDin21773 )
                {
                    table.AddRow( Constants.GeometricalAnalysis.LengthChordDin.Name,
                                  Constants.GeometricalAnalysis.LengthChordDin.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Pinion,
                                                                    din.LengthChordScns.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion,
                                                                    din.LengthChordScni.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Gear,
                                                                    din.LengthChordScns.Gear
                                                                    - dinIsoCalc.LengthChord.Gear,
                                                                    din.LengthChordScni.Gear
                                                                    - dinIsoCalc.LengthChord.Gear ) );
                    // A plain two-value row; the chord height has no deviations in either branch.
                    table.AddRow( Constants.GeometricalAnalysis.HeightChordDin.Name,
                                  Constants.GeometricalAnalysis.HeightChordDin.Symbol,
                                  dinIsoCalc.HeightChord.Pinion,
                                  dinIsoCalc.HeightChord.Gear );
                    table.AddRow( Constants.GeometricalAnalysis.YLengthChordScy.Name,
                                  Constants.GeometricalAnalysis.YLengthChordScy.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.YLengthChordScy.Pinion,
                                                                    din.YLengthChordScnys.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion,
                                                                    din.YLengthChordScnyi.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.YLengthChordScy.Gear,
                                                                    din.YLengthChordScnys.Gear
                                                                    - dinIsoCalc.YLengthChordScy.Gear,
                                                                    din.YLengthChordScnyi.Gear
                                                                    - dinIsoCalc.YLengthChordScy.Gear ) );
                    table.AddRow( Constants.GeometricalAnalysis.YHeightChordHcy.Name,
                                  Constants.GeometricalAnalysis.YHeightChordHcy.Symbol,
                                  dinIsoCalc.YHeightChordHcy.Pinion,
                                  dinIsoCalc.YHeightChordHcy.Gear );
                    // Both teeth counts are read through .Value.
                    table.AddRow( Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal.Name,
                                  Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal.Symbol,
                                  dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Pinion.Value,
                                  dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Gear.Value );
                    table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength.Name,
                                  Constants.GeometricalAnalysis.LimitGeneralNormalLength.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    din.GeneralNormalLengthWks.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    din.GeneralNormalLengthWki.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.GeneralNormalLength.Gear,
                                                                    din.GeneralNormalLengthWks.Gear
                                                                    - dinIsoCalc.GeneralNormalLength.Gear,
                                                                    din.GeneralNormalLengthWki.Gear
                                                                    - dinIsoCalc.GeneralNormalLength.Gear ) );
                    // Dimension M is the last row with deviations, with DimensionMdKs and
                    // DimensionMdKi minus the nominal value for each gear.
                    table.AddRow( Constants.GeometricalAnalysis.DimensionMDinIso.Name,
                                  Constants.GeometricalAnalysis.DimensionMDinIso.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.DimensionM.Pinion,
                                                                    din.DimensionMdKs.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion,
                                                                    din.DimensionMdKi.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.DimensionM.Gear,
                                                                    din.DimensionMdKs.Gear
                                                                    - dinIsoCalc.DimensionM.Gear,
                                                                    din.DimensionMdKi.Gear
                                                                    - dinIsoCalc.DimensionM.Gear ) );
                    // SizeDUnits comes from the settings. This AddRow overload takes a trailing
                    // false after the two values.
                    DinIsoStandardizedControlParameters dinIso = controlParameters.DinIsoParameters;
                    table.AddRow( Constants.GeometricalAnalysis.SizeDDinIso.Name,
                                  Constants.GeometricalAnalysis.SizeDDinIso.Symbol,
                                  dinIso.SizeDUnits.Pinion,
                                  dinIso.SizeDUnits.Gear,
                                  false );
                }
                else
                {
                    // Same rows in the same order as the DIN branch above; only the source of the
                    // limits changes to the backlash results.
                    table.AddRow( Constants.GeometricalAnalysis.LengthChordDin.Name,
                                  Constants.GeometricalAnalysis.LengthChordDin.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Pinion,
                                                                    backlash.ToothThicknessSbnAMax.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion,
                                                                    backlash.ToothThicknessSbnAMin.Pinion
                                                                    - dinIsoCalc.LengthChord.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.LengthChord.Gear,
                                                                    backlash.ToothThicknessSbnAMax.Gear
                                                                    - dinIsoCalc.LengthChord.Gear,
                                                                    backlash.ToothThicknessSbnAMin.Gear
                                                                    - dinIsoCalc.LengthChord.Gear ) );
                    table.AddRow( Constants.GeometricalAnalysis.HeightChordDin.Name,
                                  Constants.GeometricalAnalysis.HeightChordDin.Symbol,
                                  dinIsoCalc.HeightChord.Pinion,
                                  dinIsoCalc.HeightChord.Gear );
                    table.AddRow( Constants.GeometricalAnalysis.YLengthChordScy.Name,
                                  Constants.GeometricalAnalysis.YLengthChordScy.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.YLengthChordScy.Pinion,
                                                                    backlash.YNormalChordMax.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion,
                                                                    backlash.YNormalChordMin.Pinion
                                                                    - dinIsoCalc.YLengthChordScy.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.YLengthChordScy.Gear,
                                                                    backlash.YNormalChordMax.Gear
                                                                    - dinIsoCalc.YLengthChordScy.Gear,
                                                                    backlash.YNormalChordMin.Gear
                                                                    - dinIsoCalc.YLengthChordScy.Gear ) );
                    table.AddRow( Constants.GeometricalAnalysis.YHeightChordHcy.Name,
                                  Constants.GeometricalAnalysis.YHeightChordHcy.Symbol,
                                  dinIsoCalc.YHeightChordHcy.Pinion,
                                  dinIsoCalc.YHeightChordHcy.Gear );
                    table.AddRow( Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal.Name,
                                  Constants.GeometricalAnalysis.LimitNumberTeethInGeneralNormal.Symbol,
                                  dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Pinion.Value,
                                  dinIsoCalc.NumberTeethInGeneralNormalForLowerLimit.Gear.Value );
                    table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength.Name,
                                  Constants.GeometricalAnalysis.LimitGeneralNormalLength.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    backlash.GeneralNormalLengthWkaMax.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion,
                                                                    backlash.GeneralNormalLengthWkaMin.Pinion
                                                                    - dinIsoCalc.GeneralNormalLength.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.GeneralNormalLength.Gear,
                                                                    backlash.GeneralNormalLengthWkaMax.Gear
                                                                    - dinIsoCalc.GeneralNormalLength.Gear,
                                                                    backlash.GeneralNormalLengthWkaMin.Gear
                                                                    - dinIsoCalc.GeneralNormalLength.Gear ) );
                    table.AddRow( Constants.GeometricalAnalysis.DimensionMDinIso.Name,
                                  Constants.GeometricalAnalysis.DimensionMDinIso.Symbol,
                                  new GostDevietionsForTableValues( dinIsoCalc.DimensionM.Pinion,
                                                                    backlash.DimensionMdkaMax.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion,
                                                                    backlash.DimensionMdkaMin.Pinion
                                                                    - dinIsoCalc.DimensionM.Pinion ),
                                  new GostDevietionsForTableValues( dinIsoCalc.DimensionM.Gear,
                                                                    backlash.DimensionMdkaMax.Gear
                                                                    - dinIsoCalc.DimensionM.Gear,
                                                                    backlash.DimensionMdkaMin.Gear
                                                                    - dinIsoCalc.DimensionM.Gear ) );
                    // Same SizeDUnits row as the DIN branch, so both flag values end the main
                    // table identically.
                    DinIsoStandardizedControlParameters dinIso = controlParameters.DinIsoParameters;
                    table.AddRow( Constants.GeometricalAnalysis.SizeDDinIso.Name,
                                  Constants.GeometricalAnalysis.SizeDDinIso.Symbol,
                                  dinIso.SizeDUnits.Pinion,
                                  dinIso.SizeDUnits.Gear,
                                  false );
                }

                // The main table is added before the detail table, so it comes first in the
                // report.
                builder.AddTable( table );

                // The detail table depends on the flag and follows the main table within the same
                // subtitle group.
                if ( controlParameters.UseDin21773 )
                {
                    // Built with true. Each AddRow passes a whole pinion/gear result, false and an
                    // empty string, unlike the four-argument rows of the main table.
                    var din21773 = new CoefficientsTable( "", true );
                    Din21773Deviations din21773Calc = dinIsoCalc.Din21773Deviations;
                    din21773.AddRow( Constants.GeomResultsDin21773.OffsetXEms, din21773Calc.OffsetXEms, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.OffsetXEm, din21773Calc.OffsetXEm, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.OffsetXEmi, din21773Calc.OffsetXEmi, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.LengthChordScns,
                                     din21773Calc.LengthChordScns,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.LengthChordScni,
                                     din21773Calc.LengthChordScni,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.YLengthChordScnys,
                                     din21773Calc.YLengthChordScnys,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.YLengthChordScnyi,
                                     din21773Calc.YLengthChordScnyi,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.GeneralNormalLengthWks,
                                     din21773Calc.GeneralNormalLengthWks,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.GeneralNormalLengthWki,
                                     din21773Calc.GeneralNormalLengthWki,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.DimensionMdKs,
                                     din21773Calc.DimensionMdKs,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.DimensionMdKi,
                                     din21773Calc.DimensionMdKi,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.DimensionDaMs,
                                     din21773Calc.DimensionDaMs,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.DimensionDaMi,
                                     din21773Calc.DimensionDaMi,
                                     false,
                                     "" );

                    // The backlash values go into the same detail table after the offset and limit
                    // rows, with no header row between them.
                    Din21773Flankenspiel din21773Flankenspiel = din21773Calc.Din21773Flankenspiel;
                    din21773.AddRow( Constants.GeomResultsDin21773.JbnMax, din21773Flankenspiel.JbnMax, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.JbnMin, din21773Flankenspiel.JbnMin, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.JwtMax, din21773Flankenspiel.JwtMax, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.JwtMin, din21773Flankenspiel.JwtMin, false, "" );
                    din21773.AddRow( Constants.GeomResultsIso21771Backlash.JrMax,
                                     din21773Flankenspiel.JrMax,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsIso21771Backlash.JrMin,
                                     din21773Flankenspiel.JrMin,
                                     false,
                                     "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.JtMax, din21773Flankenspiel.JtMax, false, "" );
                    din21773.AddRow( Constants.GeomResultsDin21773.JtMin, din21773Flankenspiel.JtMin, false, "" );

                    // The DIN detail table is the last table in this group when UseDin21773 is
                    // set.
                    builder.AddTable( din21773 );
                }
                else
                {
                    // The ISO 21771 detail table is ordered differently from the rack list:
                    // thickness limits, backlash, Wka, Y chord, Y height, dimension M, then
                    // offsets.
                    var iso21771Backlash = new CoefficientsTable( "", true );

                    // Same object as `backlash` above.
                    Iso21771BacklashValue calc = dinIsoCalc.Iso21771BacklashValue;
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMax,
                                             calc.ToothThicknessSbnAMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.ToothThicknessSbnAMin,
                                             calc.ToothThicknessSbnAMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.JbnMax,
                                             calc.BacklashJbnMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.JbnMin,
                                             calc.BacklashJbnMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.JwtMax,
                                             calc.BacklashJwtMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.JwtMin,
                                             calc.BacklashJwtMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.JrMax,
                                             calc.BacklashJrMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.JrMin,
                                             calc.BacklashJrMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.WkaMax,
                                             calc.GeneralNormalLengthWkaMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.WkaMin,
                                             calc.GeneralNormalLengthWkaMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.YNormalChordMax,
                                             calc.YNormalChordMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.YNormalChordMin,
                                             calc.YNormalChordMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.YHeightChordHccy,
                                             calc.YHeightChordHccy,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.DimensionMdkaMax,
                                             calc.DimensionMdkaMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.DimensionMdkaMin,
                                             calc.DimensionMdkaMin,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.OffsetXEsMax,
                                             calc.OffsetXEsMax,
                                             false,
                                             "" );
                    iso21771Backlash.AddRow( Constants.GeomResultsIso21771Backlash.OffsetXEiMin,
                                             calc.OffsetXEiMin,
                                             false,
                                             "" );
                    // The ISO detail table is the last table in this group when UseDin21773 is
                    // clear.
                    builder.AddTable( iso21771Backlash );
                }
            }
        }
        else if ( standard == ControlStandard.NumericalComputation )
        {
            // Only non-rack pairs get a table. A rack pair leaves the subtitle with no rows here,
            // while AddControlSourceData still lists the pinion roller for racks.
            if ( data.Type != Type.Rack )
            {
                // ParameterPinionGearTable takes each constant with its computed value in a
                // two-argument AddRow; no deviations or limits are shown.
                var table = new ParameterPinionGearTable( false );
                NumericalComputationData controlParameterData = calculatedGearData.ComputedData
                                                                                  .NumericalGeometricalData;
                table.AddRow( Constants.GeometricalAnalysis.LimitGeneralNormalLength,
                              controlParameterData.GeneralNormalLength );
                // The teeth count reads NumberTeethInGeneralNormalForLowerLimit, and the SizeD row
                // below reads SizeDForLowerLimit; both are the lower-limit variants of those
                // values.
                table.AddRow( Constants.GeometricalAnalysis.NumberTeethInGeneralNormal,
                              controlParameterData.NumberTeethInGeneralNormalForLowerLimit );
                // DepthNumerical is the only label here not used by the other standards' tables.
                table.AddRow( Constants.GeometricalAnalysis.DepthNumerical, controlParameterData.Depth );
                table.AddRow( Constants.GeometricalAnalysis.DimensionM, controlParameterData.DimensionM );
                table.AddRow( Constants.GeometricalAnalysis.SizeD, controlParameterData.SizeDForLowerLimit );
                table.AddRow( Constants.GeometricalAnalysis.LengthChord, controlParameterData.LengthChord );
                table.AddRow( Constants.GeometricalAnalysis.HeightChord, controlParameterData.HeightChord );
                table.AddRow( Constants.GeometricalAnalysis.LengthNormalChord, controlParameterData.LengthNormalChord );
                table.AddRow( Constants.GeometricalAnalysis.HeightNormalChord, controlParameterData.HeightNormalChord );
                // The table is added after all nine rows are filled.
                builder.AddTable( table );
            }
        }
    }

    /// <summary>
    /// Returns the heading for the report group this filler writes, taken from the resources.
    /// </summary>
    public string GetTitle()
    {
        return Resources.IDS_Report_Title_ControlParams;
    }

    /// <summary>
    /// `|=` adds each flag to options.Current and keeps any flags already set. Calling this twice
    /// gives the same result, because OR-ing a flag that is already set changes nothing.
    /// </summary>
    public void PrepareOptions( CalculationOptions options )
    {
        options.Current |= CalculationOption.ComputeGeometricalAnalysis;
        options.Current |= CalculationOption.ComputeAccuracyWithNorms;
    }
}
