/*
 * Fills the drawing parameter table for a worm and its wheel from calculated geometry, accuracy
 * deviations and control dimensions. FillTable adds the worm rows and then the wheel rows in table
 * order, and almost every row is added only for the Gost table type. Local functions inside
 * FillTable share the isByStandard flag, which must be set before the rows that read it. Static
 * helpers compute nominal-and-limit values for the chord, roll and wheel thickness rows. Two
 * initialize methods seed the default parameter lists that FillTable later walks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using static TFlex.Gears.Plugin.Constants;
using TFlex.Gears.Plugin.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Gears.Plugin.Properties;
using GearData = TFlex.Gears.Worm.Calculation.GearData;

namespace TFlex.Gears.Worm
{
    

    /// <summary>
    /// All inputs are stored once in the constructor and read by FillTable; no field changes
    /// afterward.
    /// </summary>
    class WormDrawingTable : GearingDrawingTable
    {
        /// <summary>
        /// Only Gost causes the bulk of the rows to be added; any other value gives just the worm
        /// and wheel gear ring rows.
        /// </summary>
        protected readonly WormDrawingTableType wormTableType;
        protected readonly WormGearPair _dialogData;
        /// <summary>
        /// Supplies the geometry for the lead angle, depth, thickness and pitch rows, plus the
        /// model data that selects profile type, lead direction and cylindrical calculation
        /// standard.
        /// </summary>
        protected readonly GearData _geomResult;
        protected readonly AccuracyParametersGost _accuracyGost;
        protected readonly GloboidAccuracyParameters _accuracyGloboidGost;
        protected readonly AccuracyParametersDin _accuracyDin;
        /// <summary>
        /// Control dimensions for the chord, roll and globoid wheel rows; which member is read
        /// depends on the chosen control standard.
        /// </summary>
        protected readonly StandardParameters _controlDimension;
        

        public WormDrawingTable(WormDrawingTableType tableType, WormGearPair dialogData, GearData geomResult, AccuracyParametersGost accuracyGost, AccuracyParametersDin accuracyDin, GloboidAccuracyParameters accuracyGloboidGost, StandardParameters controlDimension, ProductStructureSettings settingsWorm, ProductStructureSettings settingsWheel) : base(settingsWorm, settingsWheel)
        {
            wormTableType = tableType;
            _dialogData = dialogData;
            _geomResult = geomResult;
            _accuracyGost = accuracyGost;
            _accuracyDin = accuracyDin;
            _accuracyGloboidGost = accuracyGloboidGost;
            _controlDimension = controlDimension;

        }

        /// <summary>
        /// Rows appear in the order they are added, so moving a block moves rows in the drawing.
        /// Worm rows come first, then the wheel ring row and wheel rows. The wheel thickness value
        /// is computed for every table type but is added only for Gost.
        /// </summary>
        public override void FillTable()
        {
            // Set only by IsSourceContourByStadard and false when no rule matches. Later rows read
            // it both as passed and negated, so the two groups of rows flip together.
            var isByStandard = false;

            var geom = _geomResult.WormStandardGeometricalParameters;
            var dialogSourceContour = _dialogData.Input.StandardizedInput;
            var globoidDialogSourceContour = _dialogData.Input.GloboidStandardizedInput;
            // Any worm type other than Globoid takes the cylindrical branches throughout this
            // method.
            var isGloboid = _dialogData.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;


            // Decides whether the source contour matches the fixed values of the chosen standard.
            // Cylindrical GOST 19650 needs every listed coefficient to equal its value and both
            // override flags to be off. The other cylindrical standards need the four addendum and
            // dedendum coefficients plus a 20 degree tool angle: transverse for profile A, normal
            // otherwise. Globoid needs GOST 17696 and every listed contour value.
            void IsSourceContourByStadard()
            {
                if (!isGloboid)
                {
                    var toolInput = _dialogData.Input.ToolInput;

                    // GOST 19650 is handled separately: if its checks fail the flag stays false
                    // and the else-if for the other standards is not tried.
                    if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                    {
                        if (Utils.DoublesAreEqual(dialogSourceContour.PressureAngle.Value, 20) &&
                            Utils.DoublesAreEqual(dialogSourceContour.ThreadDepthCoefficient.Value, 2.2) &&
                            Utils.DoublesAreEqual(dialogSourceContour.TipThreadDepthCoefficientNumeric.Value, 1) &&
                            !dialogSourceContour.CurvatureCoeff.UseValue &&
                            !dialogSourceContour.ThreadCalcDepthCoefficient.UseValue)
                        {
                            isByStandard = true;
                            return;
                        }
                    }

                    else if  (Utils.DoublesAreEqual(dialogSourceContour.WormHaCoefficient.Value, 1) &&
                          Utils.DoublesAreEqual(dialogSourceContour.WormHfCoefficient.Value, 1.2) &&
                          Utils.DoublesAreEqual(dialogSourceContour.WheelHaCoefficient.Value, 1) &&
                          Utils.DoublesAreEqual(dialogSourceContour.WheelHfCoefficient.Value, 1.2))
                    {
                        // The two profile checks are mutually exclusive, so at most one of them
                        // sets the flag.
                        if ((double)toolInput.ToolNormalPressureAngle == 20 && _geomResult.WormTypeModelData.WormProfilesType != WormProfilesType.A)
                        {
                            isByStandard = true;

                        }

                        if ((double)toolInput.ToolTransversePressureAngle == 20 && _geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                        {
                            isByStandard = true;
                            return;

                        }

                    }

                }
                else if (_dialogData.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696
                         && Utils.DoublesAreEqual((double)globoidDialogSourceContour.PressureAngle, Utils.DegreeToRadians(25d))
                    && Utils.DoublesAreEqual(globoidDialogSourceContour.GostReferenceAddendumCoefficientWorm_ha1.Value, 0.9d)
                    && Utils.DoublesAreEqual(globoidDialogSourceContour.GostDepthCoefficientWorm_h1.Value, 2d)
                    && Utils.DoublesAreEqual(globoidDialogSourceContour.GostRadialGapWorm.Value, 0.2)
                    && Utils.DoublesAreEqual(globoidDialogSourceContour.GostRadialGapWheel.Value, 0.2)
                    && Utils.DoublesAreEqual(globoidDialogSourceContour.GostReferenceAxialThicknessCoefficientWorm_sxl.Value, 0.45)
                    && Utils.DoublesAreEqual(globoidDialogSourceContour.GostCurvatureCoefficientWorm_rof1.Value, 0.3)

                )
                {
                    // The globoid pressure angle is held in radians, so it is compared with 25
                    // degrees converted; the cylindrical angles above are compared as plain
                    // numbers.
                    isByStandard = true;
                }
            }
            // Adds the calculation-standard row to the worm list, or, with toWheel, to the wheel
            // list under the generating-worm parameter. A standard with no case here adds no row.
            // This row passes isByStandard itself, while the coefficient rows pass its negation.
            void AddCalcStandrad(bool toWheel = false)
            {
                if (!isGloboid)
                {
                    switch (_geomResult.WormTypeModelData.CalcStandard)
                    {
                        case WormCalcStandard.Gost19650:
                            if (toWheel) AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormPsTableParameter_SourceWorm_Gost, isByStandard);
                            else AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormPsTableParameter_SourceWorm_Gost, isByStandard);
                            break;
                        case WormCalcStandard.IsoTr10828:
                            if (toWheel) AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Iso, isByStandard);
                            else AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Iso, isByStandard);
                            break;
                        case WormCalcStandard.Din3975:
                            if (toWheel) AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Din, isByStandard);
                            else AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormGearing_Geometry_CalcStandard_Din, isByStandard);
                            break;
                    }
                }
                else
                {
                    // Globoid standards are read from the dialog input rather than from the
                    // calculated model data.
                    switch (_dialogData.Input.GeometryInput.GloboidWormCalcStandard)
                    {
                        case GloboidWormCalcStandard.AGMA6135A02:
                            if (toWheel) AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormPsTableParameter_SourceWorm_GloboidAGMA, isByStandard);
                            else AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormPsTableParameter_SourceWorm_GloboidAGMA, isByStandard);
                            break;
                        case GloboidWormCalcStandard.Gost17696:
                            if (toWheel) AddWheelRow(WormPsTableParameter.SourceGenerationWorm, Resources.IDS_WormPsTableParameter_SourceWorm_GloboidGost, isByStandard);
                            else AddWormRow(WormPsTableParameter.SourceWorm, Resources.IDS_WormPsTableParameter_SourceWorm_GloboidGost, isByStandard);
                            break;
                    }
                }
            }
            // Profile A shows the transverse tool angle under the axial-angle parameter; other
            // cylindrical profiles show the normal tool angle. Globoid GOST 17696 shows the axial
            // angle and any other globoid standard the normal angle, both converted from radians
            // to degrees.
            void AddPressureAngle(bool toWheel = false)
            {

                if (!isGloboid)
                {
                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    {
                        if (toWheel) AddWheelRow(WormPsTableParameter.PressureAxialAngle, geom.AngleInDg.ToolTransversePressureAngle_alfa0t, !isByStandard);
                        else AddWormRow(WormPsTableParameter.PressureAxialAngle, geom.AngleInDg.ToolTransversePressureAngle_alfa0t, !isByStandard);
                    }
                    else
                    {
                        if (toWheel) AddWheelRow(WormPsTableParameter.PressureNormalAngle, geom.AngleInDg.ToolNormalPressureAngle_alfa0n, !isByStandard);
                        else AddWormRow(WormPsTableParameter.PressureNormalAngle, geom.AngleInDg.ToolNormalPressureAngle_alfa0n, !isByStandard);
                    }
                }
                else
                {
                    if (_dialogData.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696)
                    {
                        if (toWheel) AddWheelRow(WormPsTableParameter.PressureAxialAngle, Utils.RadiansToDegree(geom.GloboidBasicProfileGost.ReferenceAxialPressureAngleWorm_alfax), !isByStandard);
                        else AddWormRow(WormPsTableParameter.PressureAxialAngle, Utils.RadiansToDegree(geom.GloboidBasicProfileGost.ReferenceAxialPressureAngleWorm_alfax), !isByStandard);

                    }
                    else
                    {
                        if (toWheel) AddWheelRow(WormPsTableParameter.PressureNormalAngle, Utils.RadiansToDegree(geom.GloboidBasicProfileAGMA.NormalPressureAngle_alfan), !isByStandard);
                        else AddWormRow(WormPsTableParameter.PressureNormalAngle, Utils.RadiansToDegree(geom.GloboidBasicProfileAGMA.NormalPressureAngle_alfan), !isByStandard);
                    }
                }

                
            }

            

            // The gear ring row is added for every table type; everything else is limited to the
            // GOST table.
            AddWormRow(PsTableParameter.GearRing, Resources.IDS_PsTableParameter_GearRing_A, false);

            if (wormTableType == WormDrawingTableType.Gost)
            {
                // The worm module row shows the axial module; the wheel block later shows the
                // transverse module instead.
                AddWormRow(WormPsTableParameter.Module, geom.Module.AxialModule_mx1, true);
                AddWormRow(WormPsTableParameter.WormTeethNumber, geom.TeethNumber_z.Worm, true);

                // A profile type without a matching check adds no worm type row.
                if (!isGloboid)
                {
                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    {
                        AddWormRow(WormPsTableParameter.WormType, ProfilesTypeGost.ZA.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.C)
                    {
                        AddWormRow(WormPsTableParameter.WormType, ProfilesTypeGost.ZT.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.I)
                    {
                        AddWormRow(WormPsTableParameter.WormType, ProfilesTypeGost.ZI.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.K)
                    {
                        AddWormRow(WormPsTableParameter.WormType, ProfilesTypeGost.ZK.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.N)
                    {
                        AddWormRow(WormPsTableParameter.WormType, ProfilesTypeGost.ZN.ToString(), true);
                    }
                }
                else
                {
                    AddWormRow(WormPsTableParameter.WormType, GloboidWormNominalSourceContour.GostTypeGB, true);
                }

                if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.I && !isGloboid)
                {
                    AddWormRow(WormPsTableParameter.BaseLeadAngle, geom.AngleInDg.BaseLeadAngleForIProfile_gammab1, true);
                }
                else
                { 
                    AddWormRow(WormPsTableParameter.ReferenceLeadAngle, geom.AngleInDg.ReferenceLeadAngle_gammam1, true);
                }

                // A lead direction other than Left or Right adds no direction row.
                if (_geomResult.WormTypeModelData.WormLeadAngleType == WormLeadAngleTilt.Left)
                {
                    AddWormRow(WormPsTableParameter.AngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Left, true);
                }

                if (_geomResult.WormTypeModelData.WormLeadAngleType == WormLeadAngleTilt.Right)
                {
                    AddWormRow(WormPsTableParameter.AngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Right, true);
                }

                // Must run before the two helpers and the coefficient rows that read isByStandard.
                // The wheel block later reuses the flag without calling this again.
                IsSourceContourByStadard();
                AddCalcStandrad();
                AddPressureAngle();
                
                // Coefficients are derived by dividing by the axial module; for example, a tooth
                // depth of 11 with a module of 5 gives 2.2.
                AddWormRow(WormPsTableParameter.ToothDepthCoeff, geom.Depth.ReferenceToothDepth_h.Worm / geom.Module.AxialModule_mx1, !isByStandard);


                AddWormRow(WormPsTableParameter.AddendumCoeff, geom.Depth.ReferenceAddendum_ham.Worm / geom.Module.AxialModule_mx1, !isByStandard);
                

                if (!isGloboid)
                {
                    if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                    {
                        // Under GOST standards the stored thickness coefficient is shown
                        // multiplied by π, so 0.5 becomes about 1.571; other standards show it as
                        // stored. The globoid branch follows the same rule for GOST 17696.
                        AddWormRow(WormPsTableParameter.ThicknessCoeff, geom.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI, !isByStandard);
                    }
                    else
                    {
                        AddWormRow(WormPsTableParameter.ThicknessCoeff, geom.Thickness.ThreadThicknessCoefficientWorm_starSmx1, !isByStandard);
                    }

                    if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                    {
                        AddWormRow(WormPsTableParameter.CurvatureCoeff, geom.ToolGost.CurvatureCoeff_star_rof1, !isByStandard);
                    }

                    else
                    {
                        // A standard without a curvature value shows the not-regulated text
                        // instead of a number.
                        AddWormRow(WormPsTableParameter.CurvatureCoeff, Resources.IDS_WormPsTableParameter_NotRegulated, !isByStandard);
                    }
                }
                else
                {
                    if (_dialogData.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696)
                    {
                        AddWormRow(WormPsTableParameter.ThicknessCoeff, geom.Thickness.ThreadThicknessCoefficientWorm_starSmx1 * Math.PI, !isByStandard);
                    }
                    else
                    {
                        AddWormRow(WormPsTableParameter.ThicknessCoeff, geom.Thickness.ThreadThicknessCoefficientWorm_starSmx1, !isByStandard);
                    }


                    if (_dialogData.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696)
                    {
                        AddWormRow(WormPsTableParameter.CurvatureCoeff, geom.GloboidBasicProfileGost.CurvatureCoefficientWorm_rof1, !isByStandard);
                    }

                    else
                    {
                        AddWormRow(WormPsTableParameter.CurvatureCoeff, Resources.IDS_WormPsTableParameter_NotRegulated, !isByStandard);
                    }

                }

                // The grade row text joins the selected grades with a spaced dash; an accuracy
                // standard with no case adds no row.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case AccuracyStandard.Gost367571:
                        AddWormRow(WormPsTableParameter.WormAccuracyGradeGost, _dialogData.Input.AccuracyInput.Gost.SmoothNormWormGrade + " - " + _dialogData.Input.AccuracyInput.Gost.BacklashAccuracy, true);
                        break;
                    case AccuracyStandard.Din3974And3967:
                        AddWormRow(WormPsTableParameter.WormAccuracyGradeDin, _dialogData.Input.AccuracyInput.Din.AccuracyGradeWorm + " - " + _dialogData.Input.AccuracyInput.Din.Din3967Abmassreiche + " - " + _dialogData.Input.AccuracyInput.Din.Din3967Toleranzereiche, true);
                        break;
                    case AccuracyStandard.Gost16502:
                        AddWormRow(WormPsTableParameter.WormAccuracyGradeGloboidGost, _dialogData.Input.AccuracyInput.Gost.SmoothNormWheelGrade + " - " + _dialogData.Input.AccuracyInput.Gost.BacklashAccuracy, true);
                        break;
                }


            }

            // Control rows: the chord values come from the static helper, which combines the
            // control standard with the accuracy standard.
            if (wormTableType == WormDrawingTableType.Gost)
            {
                var wormThicknessChord = WormChordDeviationCalc(_dialogData.Input, _controlDimension, _accuracyGost, _accuracyGloboidGost, out var wormHeightChord);

                AddWormChosenParameterRow(WormPsTableParameter.WormThicknessChord, wormThicknessChord);
                AddWormChosenParameterRow(WormPsTableParameter.WormHeightChord, wormHeightChord);

                if (!isGloboid)
                {
                    // For a GOST control standard the helper returns only the roll diameter, so
                    // the dimension row takes the GOST value directly from the control dimensions.
                    // For DIN it uses the helper's nominal and limits. Any other standard adds no
                    // dimension row but still adds the diameter row, with the helper's 0.0.
                    var wormDimensionByRoll = WormRollDeviationCalc(_dialogData.Input, _controlDimension, out var wormRollDiameter);
                    switch (_dialogData.Input.StandardControllInput.Standard)
                    {
                        case StandardParametersType.Gost:
                            AddWormChosenParameterRow(WormPsTableParameter.WormDimensionByRoll, _controlDimension.Gost.DimensionByRollWorm);
                            break;
                        case StandardParametersType.Din:
                            AddWormChosenParameterRow(WormPsTableParameter.WormDimensionByRoll, wormDimensionByRoll);
                            break;
                    }
                    AddWormChosenParameterRow(WormPsTableParameter.WormRollDiameter, wormRollDiameter);
                }

                // GOST 16502 adds only the pitch deviation, so that table has no fr row.
                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case AccuracyStandard.Gost367571:
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fPx, _accuracyGost.Smooth.Parameter_fPx);
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fr, _accuracyGost.Smooth.Parameter_fr);
                        break;
                    case AccuracyStandard.Din3974And3967:
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fPx, _accuracyDin.Parameter_fpx);
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fr, _accuracyDin.Parameter_Fr1);
                        break;
                    case AccuracyStandard.Gost16502:
                        AddWormDefaultUserControlParameter(WormPsTableParameter.Parameter_fPx, _accuracyGloboidGost.Smooth.Parameter_fPx);
                        break;
                }

                // Walks the user's control parameter list, which WormInitializeSettings seeds with
                // fPx and fr.
                foreach (var p in Settings.UserControlParameters)
                {
                    AddWormReferenceParameter(p);
                }
            }

            


            // Reference block: fixed rows first, then the default reference values, then the
            // entries of the additional list seeded by WormInitializeSettings.
            if (wormTableType == WormDrawingTableType.Gost)
            {
                AddWormRow(WormPsTableParameter.WormReferenceDiameter, geom.DiameterAndRadius.ReferenceDiameter_dm.Worm, true);
                AddWormRow(WormPsTableParameter.WormLead, geom.Pitch.Lead_pz1, true);
                AddWormDefaultUserControlParameter(WormPsTableParameter.CenterDistance, geom.CentreDistance_a);
                AddWormDefaultUserControlParameter(WormPsTableParameter.DiameterQuotient, geom.Pitch.DiameterQuotient_q1);
                AddWormDefaultUserControlParameter(WormPsTableParameter.WormToothDepth, geom.Depth.ReferenceToothDepth_h.Worm);
                AddWormDefaultUserControlParameter(WormPsTableParameter.WheelConnectTeethNumber, geom.TeethNumber_z.Wheel);
                AddWormDefaultUserControlParameter(WormPsTableParameter.WheelConnectDrawing, "");

                foreach (var p in Settings.AdditionalParameters)
                {
                    AddWormReferenceParameter(p);
                }
            }


            var calcik = _dialogData.Input.ToolInput;
            // The wheel ring row is added whatever the table type, like the worm ring row.
            AddWheelRow(PsTableParameter.GearRing, Resources.IDS_PsTableParameter_GearRing_A, false);
            if (wormTableType == WormDrawingTableType.Gost)
            {
                AddWheelRow(WormPsTableParameter.WheelModule, geom.Module.TransverseModule_mt2, true);
                AddWheelRow(WormPsTableParameter.WheelTeethNumber, geom.TeethNumber_z.Wheel, true);
                if (_geomResult.WormTypeModelData.WormLeadAngleType == WormLeadAngleTilt.Left)
                {
                    AddWheelRow(WormPsTableParameter.WheelAngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Left, true);
                }

                if (_geomResult.WormTypeModelData.WormLeadAngleType == WormLeadAngleTilt.Right)
                {
                    AddWheelRow(WormPsTableParameter.WheelAngleDirection, Resources.IDS_WormPsTableParameter_AngleDirection_Right, true);
                }

                // The worm offset coefficient is placed in the wheel list.
                AddWheelRow(WormPsTableParameter.WormOffsetCoeff, geom.Thickness.ProfileShiftCoefficientWorm_x.Value, true);



                // Reused for the wheel. With toWheel set these helpers add their rows through
                // AddWheelRow, so these two rows go into the wheel list.
                AddCalcStandrad(true);

                AddPressureAngle(true);

                if (!isGloboid)
                {
                    if (_geomResult.WormTypeModelData.CalcStandard == WormCalcStandard.Gost19650)
                    {
                        // For cylindrical GOST 19650 the wheel coefficients come from the tool
                        // input and the edge curvature is a fixed 0.25. Other cylindrical
                        // standards reuse the worm-derived coefficients, without the π scaling,
                        // and show the curvature as not regulated.
                        AddWheelRow(WormPsTableParameter.WheelToothDepthCoeff, calcik.DepthCoeff.Value, !isByStandard);
                        AddWheelRow(WormPsTableParameter.WheelAddendumCoeff, calcik.AddendumCoeff.Value, !isByStandard);
                        AddWheelRow(WormPsTableParameter.WheelThicknessCoeff, calcik.ThicknessCoeff.Value, !isByStandard);
                        AddWheelRow(WormPsTableParameter.WheelEdgeCurvatureCoeff, 0.25, !isByStandard);

                    }
                    else
                    {
                        AddWheelRow(WormPsTableParameter.WheelToothDepthCoeff, geom.Depth.ReferenceToothDepth_h.Worm / geom.Module.AxialModule_mx1, !isByStandard);
                        AddWheelRow(WormPsTableParameter.WheelAddendumCoeff, geom.Depth.ReferenceAddendum_ham.Worm / geom.Module.AxialModule_mx1, !isByStandard);
                        AddWheelRow(WormPsTableParameter.WheelThicknessCoeff, geom.Thickness.ThreadThicknessCoefficientWorm_starSmx1, !isByStandard);


                        AddWheelRow(WormPsTableParameter.WheelEdgeCurvatureCoeff, Resources.IDS_WormPsTableParameter_NotRegulated, !isByStandard);

                    }
                }
                else
                {
                    AddWheelRow(WormPsTableParameter.WheelToothDepthCoeff, geom.Depth.ReferenceToothDepth_h.Worm / geom.Module.AxialModule_mx1, !isByStandard);
                    AddWheelRow(WormPsTableParameter.WheelAddendumCoeff, geom.Depth.ReferenceAddendum_ham.Worm / geom.Module.AxialModule_mx1, !isByStandard);
                    AddWheelRow(WormPsTableParameter.WheelThicknessCoeff, geom.Thickness.ThreadThicknessCoefficientWorm_starSmx1, !isByStandard);

                    if (_dialogData.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696)
                    {
                        // Globoid GOST 17696 takes the edge curvature from the tip radius
                        // coefficient in the globoid tool input.
                        AddWheelRow(WormPsTableParameter.WheelEdgeCurvatureCoeff, _dialogData.Input.GloboidToolInput.GostTipRadiusCoefficientToolWorm_rok10.Value, !isByStandard);

                    }

                    else
                    {
                        
                        AddWheelRow(WormPsTableParameter.WheelEdgeCurvatureCoeff, Resources.IDS_WormPsTableParameter_NotRegulated, !isByStandard);
                    }
                }

                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case AccuracyStandard.Gost367571:
                        AddWheelRow(WormPsTableParameter.WheelAccuracyGradeGost, _dialogData.Input.AccuracyInput.Gost.SmoothNormWheelGrade + " - " + _dialogData.Input.AccuracyInput.Gost.BacklashAccuracy, true);
                        break;
                    case AccuracyStandard.Din3974And3967:
                        AddWheelRow(WormPsTableParameter.WheelAccuracyGradeDin, _dialogData.Input.AccuracyInput.Din.AccuracyGradeWheel + " - " + _dialogData.Input.AccuracyInput.Din.Din3967Abmassreiche + " - " + _dialogData.Input.AccuracyInput.Din.Din3967Toleranzereiche, true);
                        break;
                    case AccuracyStandard.Gost16502:
                        AddWheelRow(WormPsTableParameter.WormAccuracyGradeGloboidGost, _dialogData.Input.AccuracyInput.Gost.SmoothNormWheelGrade + " - " + _dialogData.Input.AccuracyInput.Gost.BacklashAccuracy, true);
                        break;
                }
            }

            var toolThicknessAccuracy = WormWheelToothThicknessDeviation(_dialogData.Input, geom, _controlDimension,
                                                             _accuracyGost, _accuracyGloboidGost, _accuracyDin);

            if (!isGloboid)
            {
                // Cylindrical wheels use the reference transverse tooth thickness as nominal;
                // globoid wheels use the GOST chord from the control dimensions.
                toolThicknessAccuracy.Nominal = geom.Thickness.ReferenceTransverseToothThickness_sm2;
            }

            else
            {
                toolThicknessAccuracy.Nominal = _controlDimension.GloboidGost.ChordWheel;
            }
            // Normal-section thickness deviations become transverse ones by dividing by the cosine
            // of the reference lead angle. For a deviation of -0.1 and a cosine of 0.995, the
            // limit is about -0.1005. An accuracy standard with no case leaves the limits unset.
            switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    toolThicknessAccuracy.UpperLimit = _accuracyGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(geom.Angle.ReferenceLeadAngle_gammam1);
                    toolThicknessAccuracy.BottomLimit = _accuracyGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(geom.Angle.ReferenceLeadAngle_gammam1);
                    break;
                case AccuracyStandard.Din3974And3967:
                    toolThicknessAccuracy.UpperLimit = _accuracyDin.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(geom.Angle.ReferenceLeadAngle_gammam1);
                    toolThicknessAccuracy.BottomLimit = _accuracyDin.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(geom.Angle.ReferenceLeadAngle_gammam1);
                    break;
                case AccuracyStandard.Gost16502:
                    toolThicknessAccuracy.UpperLimit = _accuracyGloboidGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(geom.Angle.ReferenceLeadAngle_gammam1);
                    toolThicknessAccuracy.BottomLimit = _accuracyGloboidGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(geom.Angle.ReferenceLeadAngle_gammam1);
                    break;
            }

            // Cylindrical wheels get one thickness row. Globoid wheels get the chord row with the
            // same deviations, plus a height chord row from the GOST control dimensions.
            if (wormTableType == WormDrawingTableType.Gost)
            {
                if (!isGloboid)
                {
                    AddWheelChosenParameterRow(WormPsTableParameter.WheelReferenceTransverseToothThickness_sm2,
                        toolThicknessAccuracy);
                }
                else
                {
                    
                    AddWheelChosenParameterRow(WormPsTableParameter.GloboidWheelThicknessChord,
                        toolThicknessAccuracy);
                    AddWheelChosenParameterRow(WormPsTableParameter.GloboidWheelHeightChord,
                        _controlDimension.GloboidGost.HeightChordWheel);
                }

                switch (_dialogData.Input.AccuracyInput.AccuracyStandard)
                {
                    case AccuracyStandard.Gost367571:
                        AddWheelDefaultUserControlParameter(WormPsTableParameter.WheelParameter_fPt2, _accuracyGost.Smooth.Parameter_fPt);
                        break;
                    case AccuracyStandard.Din3974And3967:
                        AddWheelDefaultUserControlParameter(WormPsTableParameter.WheelParameter_fPt2, _accuracyDin.Parameter_fp2);
                        break;
                    case AccuracyStandard.Gost16502:
                        AddWheelDefaultUserControlParameter(WormPsTableParameter.WheelParameter_fPt2, _accuracyGloboidGost.Smooth.Parameter_fPt2);
                        break;
                }
                

                // Walks the wheel's user control list, which WheelInitializeSettings seeds with
                // fPt2.
                foreach (var p in SettingsSecond.UserControlParameters)
                {
                    AddWheelReferenceParameter(p);
                }
            }

            // The wheel reference block ends with the additional parameters seeded by
            // WheelInitializeSettings and then the mating-drawing row.
            if (wormTableType == WormDrawingTableType.Gost)
            {
                AddWheelRow(WormPsTableParameter.WheelCenterDistance, geom.CentreDistance_a, true);
                AddWheelRow(WormPsTableParameter.WheelReferenceDiameter, geom.DiameterAndRadius.ReferenceDiameter_dm.Wheel, true);
                if (!isGloboid)
                {
                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.A)
                    {
                        AddWheelRow(WormPsTableParameter.WormConnectType, ProfilesTypeGost.ZA.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.C)
                    {
                        AddWheelRow(WormPsTableParameter.WormConnectType, ProfilesTypeGost.ZT.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.I)
                    {
                        AddWheelRow(WormPsTableParameter.WormConnectType, ProfilesTypeGost.ZI.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.K)
                    {
                        AddWheelRow(WormPsTableParameter.WormConnectType, ProfilesTypeGost.ZK.ToString(), true);
                    }

                    if (_geomResult.WormTypeModelData.WormProfilesType == WormProfilesType.N)
                    {
                        AddWheelRow(WormPsTableParameter.WormConnectType, ProfilesTypeGost.ZN.ToString(), true);
                    }
                }
                else
                {
                    AddWheelRow(WormPsTableParameter.WormConnectType, GloboidWormNominalSourceContour.GostTypeGB, true);
                }
                AddWheelRow(WormPsTableParameter.WormConnectTeethNumber, geom.TeethNumber_z.Worm, true);
                AddWheelDefaultUserControlParameter(WormPsTableParameter.TransversePitch, geom.Pitch.TransversePitch_pt2);
                AddWheelDefaultUserControlParameter(WormPsTableParameter.OutsideAddendumWheel, geom.Depth.OutsideAddendumWheel_he2);

                foreach (var p in SettingsSecond.AdditionalParameters)
                {
                    AddWheelReferenceParameter(p);
                }

                AddWheelRow(WormPsTableParameter.WormConnectDrawing, "", true);

                
            }

        }

        /// <summary>
        /// Lists the worm parameters that FillTable adds through AddWormChosenParameterRow, in the
        /// same order.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetWormControlChosenParameters()
        {
            yield return WormPsTableParameter.WormThicknessChord;
            yield return WormPsTableParameter.WormHeightChord;
            yield return WormPsTableParameter.WormDimensionByRoll;
            yield return WormPsTableParameter.WormRollDiameter;
           
        }

        /// <summary>
        /// Wheel counterparts: the cylindrical thickness row and the two globoid chord rows that
        /// FillTable adds through AddWheelChosenParameterRow.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetWheelControlChosenParameters()
        {
            yield return WormPsTableParameter.WheelReferenceTransverseToothThickness_sm2;
            yield return WormPsTableParameter.GloboidWheelThicknessChord;
            yield return WormPsTableParameter.GloboidWheelHeightChord;
        }

        /// <summary>
        /// Replaces both lists on the given settings with fresh default entries. FillTable walks
        /// lists with these names to add the worm's control and reference rows.
        /// </summary>
        public static void WormInitializeSettings(ProductStructureSettings settings)
        {
            settings.UserControlParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.Parameter_fPx,
                WormPsTableParameter.Parameter_fr
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
            settings.AdditionalParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.CenterDistance,
                WormPsTableParameter.DiameterQuotient,
                WormPsTableParameter.WormToothDepth,
                WormPsTableParameter.WheelConnectTeethNumber,
                WormPsTableParameter.WheelConnectDrawing
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
        }

        /// <summary>
        /// The same for the wheel: one control parameter and two reference parameters.
        /// </summary>
        public static void WheelInitializeSettings(ProductStructureSettings settings)
        {
            settings.UserControlParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.WheelParameter_fPt2
            }.Select(it => new PsTableDefaultParameter(it)).ToList();
            settings.AdditionalParameters = new List<PsTableParameter>()
            {
                WormPsTableParameter.TransversePitch,
                WormPsTableParameter.OutsideAddendumWheel
            }.Select(it => new PsTableDefaultParameter(it)).ToList();

        }

        /// <summary>
        /// The nominal and the height chord come from the control standard. The limits come from
        /// the accuracy standard when it is one of the two GOST cases, which overwrites any DIN
        /// limits. Under DIN accuracy the limits stay as the control case left them.
        /// </summary>
        public static GostDevietionsForTableValues WormChordDeviationCalc(WormGearInput input, StandardParameters controlDimension,
                                                                  AccuracyParametersGost accuracyGost,
                                                                  GloboidAccuracyParameters accuracyGloboidGost, out double wormHeightChordValue)
        {
            GostDevietionsForTableValues Chord = new GostDevietionsForTableValues();
            wormHeightChordValue = 0.0;
            // An unmatched control standard leaves the nominal unset and the height chord at 0.0.
            switch (input.StandardControllInput.Standard)
            {
                case StandardParametersType.Gost:
                    Chord.Nominal = controlDimension.Gost.ChordWorm;
                    wormHeightChordValue = controlDimension.Gost.HeightChordWorm;
                    break;
                case StandardParametersType.Din:
                    
                    Chord.Nominal = controlDimension.Din.Chord.Worm;
                    // DIN limits are the offsets of the max and min chords from the nominal; for a
                    // chord of 7.85 with max 7.80 and min 7.70 they are -0.05 and -0.15.
                    Chord.UpperLimit = controlDimension.Din.ChordMax.Worm - controlDimension.Din.Chord.Worm;
                    Chord.BottomLimit = controlDimension.Din.ChordMin.Worm - controlDimension.Din.Chord.Worm;
                    // Under DIN the height chord is read from the user input, not from the control
                    // dimensions.
                    wormHeightChordValue = input.StandardControllInput.Din.HeightChord_h.Value;
                    break;
                case StandardParametersType.GloboidGost:
                    Chord.Nominal = controlDimension.GloboidGost.ChordWorm;
                    wormHeightChordValue = controlDimension.GloboidGost.HeightChordWorm;
                    break;
            }

            switch (input.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    Chord.UpperLimit = accuracyGost.ToothNormalThicknessDeviations.UpperDeviation.Worm;
                    Chord.BottomLimit = accuracyGost.ToothNormalThicknessDeviations.LowerDeviation.Worm;
                    break;
                case AccuracyStandard.Gost16502:
                    Chord.UpperLimit = accuracyGloboidGost.ToothNormalThicknessDeviations.UpperDeviation.Worm;
                    Chord.BottomLimit = accuracyGloboidGost.ToothNormalThicknessDeviations.LowerDeviation.Worm;
                    break;
            }

            return Chord;
        }

        /// <summary>
        /// Only the DIN case fills the nominal and limits. GOST returns just the roll diameter
        /// through the out parameter; any other standard returns 0.0 and an untouched result.
        /// </summary>
        public static GostDevietionsForTableValues WormRollDeviationCalc(WormGearInput input, StandardParameters controlDimension, 
                                                                 out double wormRollDiamaterValue)

        {
            GostDevietionsForTableValues Roll = new GostDevietionsForTableValues();
            wormRollDiamaterValue = 0.0;
            switch (input.StandardControllInput.Standard)
            {
                case StandardParametersType.Gost:
                    wormRollDiamaterValue = controlDimension.Gost.RollDiameterWorm;
                    break;
                case StandardParametersType.Din:
                    // Limits are the max and min dimensions minus the nominal, as in the DIN chord
                    // case.
                    Roll.Nominal = controlDimension.Din.DimensionByRoll.Worm;
                    Roll.UpperLimit = controlDimension.Din.DimensionByRollMax.Worm - controlDimension.Din.DimensionByRoll.Worm;
                    Roll.BottomLimit = controlDimension.Din.DimensionByRollMin.Worm - controlDimension.Din.DimensionByRoll.Worm;
                    // The DIN roll diameter comes from the user input.
                    wormRollDiamaterValue = input.StandardControllInput.Din.RollDiameter_D.Value;
                    break;
            }

            return Roll;
        }

        /// <summary>
        /// Builds the wheel thickness value used by FillTable. The nominal comes from geometry for
        /// cylindrical wheels or from the globoid GOST chord otherwise. The limits come from the
        /// selected accuracy standard, moved to the transverse section through the lead angle. An
        /// accuracy standard with no case leaves the limits unset.
        /// </summary>
        public static GostDevietionsForTableValues WormWheelToothThicknessDeviation(WormGearInput input, GeometricalParameters geomResult, StandardParameters controlDimension,
                                                                     AccuracyParametersGost accuracyGost, GloboidAccuracyParameters accuracyGloboidGost,
                                                                     AccuracyParametersDin accuracyDin)

        {
            GostDevietionsForTableValues Thickness = new GostDevietionsForTableValues();
            if (input.GeometryInput.CylindricalOrGloboid != WormType.Globoid)
            {
                Thickness.Nominal = geomResult.Thickness.ReferenceTransverseToothThickness_sm2;
            }

            else
            {
                Thickness.Nominal = controlDimension.GloboidGost.ChordWheel;
            }
            switch (input.AccuracyInput.AccuracyStandard)
            {
                case AccuracyStandard.Gost367571:
                    Thickness.UpperLimit = accuracyGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(geomResult.Angle.ReferenceLeadAngle_gammam1);
                    Thickness.BottomLimit = accuracyGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(geomResult.Angle.ReferenceLeadAngle_gammam1);
                    break;
                case AccuracyStandard.Din3974And3967:
                    Thickness.UpperLimit = accuracyDin.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(geomResult.Angle.ReferenceLeadAngle_gammam1);
                    Thickness.BottomLimit = accuracyDin.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(geomResult.Angle.ReferenceLeadAngle_gammam1);
                    break;
                case AccuracyStandard.Gost16502:
                    Thickness.UpperLimit = accuracyGloboidGost.ToothNormalThicknessDeviations.UpperDeviation.Wheel / Math.Cos(geomResult.Angle.ReferenceLeadAngle_gammam1);
                    Thickness.BottomLimit = accuracyGloboidGost.ToothNormalThicknessDeviations.LowerDeviation.Wheel / Math.Cos(geomResult.Angle.ReferenceLeadAngle_gammam1);
                    break;
            }

            return Thickness;
        }
        

    }

    

}
