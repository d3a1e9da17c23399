/*
 * Builds the read-only result groups of the bevel gear dialog and its binding group. Each nested
 * nominal class derives from BaseNominalParams: its constructor sets the CoeffGrid label from
 * resources and creates its controls. Its LoadIntermediate override then copies one section of
 * data.BevelStandardGeometricalParameters into those controls, and for some rows it sets
 * visibility from the CalcStandard of bevelGear.Parameters.GeometryCalcInput. The constructor must
 * run before LoadIntermediate, because loading only writes into controls that already exist.
 * BindingParams assembles a GroupControl with pinion and wheel binding frames and reports their
 * edits through IControlsData.TriggerInputChanged(null).
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;

// ReSharper disable BitwiseOperatorOnEnumWithoutFlags
namespace TFlex.Gears.Plugin.Bevel
{
    partial class GearingDialog : IControlsData
    {
        #region parameters

        /// <summary>
        /// Main group: modules, teeth number, face width, gear ratio and overlap coefficients. Rows
        /// made with Add are NumericInputControl instances; rows made with AddPairReadonly are
        /// NumericControlPair instances.
        /// </summary>
        class MainNominalParams : BaseNominalParams
        {
            /// <summary>
            /// Normal modules are single controls, while transverse modules, teeth number and face
            /// width are pairs. This split follows the Add or AddPairReadonly call used for each
            /// property in the constructor.
            /// </summary>
            public NumericInputControl MeanNormalModule { get; set; }
            public NumericControlPair MeanTransverseModule { get; set; }
            public NumericInputControl OuterNormalModule { get; set; }
            public NumericControlPair OuterTransverseModule { get; set; }
            public NumericControlPair TeethNumber { get; set; }
            public NumericControlPair FaceWidth { get; set; }

            /// <summary>
            /// Ratio and the three overlap coefficients are single controls.
            /// FaceContactRatioCoefficient is a NumericWithStaticText, so its number sits in an
            /// inner NumericControl.
            /// </summary>
            public NumericInputControl Ratio { get; set; }
            public NumericInputControl TransverseOverlapCoefficient { get; set; }
            public NumericInputControl RatioOverlapCoefficient { get; set; }
            public NumericInputControl TotalOverlapCoefficient { get; set; }
            public NumericWithStaticText FaceContactRatioCoefficient { get; set; }

            public MainNominalParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Main;

                MeanNormalModule = Add(Constants.BevelNominal.MeanNormalModule);
                MeanTransverseModule = AddPairReadonly(Constants.BevelNominal.MeanTransverseModule);

                OuterNormalModule = Add(Constants.BevelNominal.OuterNormalModule);
                OuterTransverseModule = AddPairReadonly(Constants.BevelNominal.OuterTransverseModule);

                TeethNumber = AddPairReadonly(Constants.BevelNominal.TeethNumber);
                FaceWidth = AddPairReadonly(Constants.BevelNominal.FaceWidth);

                Ratio = Add(Constants.BevelNominal.Ratio);
                TransverseOverlapCoefficient = Add(Constants.BevelNominal.TransverseOverlapCoefficient);
                RatioOverlapCoefficient = Add(Constants.BevelNominal.RatioOverlapCoefficient);
                TotalOverlapCoefficient = Add(Constants.BevelNominal.TotalOverlapCoefficient);
                // The face contact ratio row is created for every standard; only LoadIntermediate
                // decides whether it is shown.
                FaceContactRatioCoefficient = this.AddNumericWithStaticText(Constants.BevelNominal.FaceContactRatioCoefficient, true, false, ColumnPosition.BothColumns);

                // Runs as the last constructor step, after every control of the group has been
                // added. Among the groups in this file, only MainNominalParams makes this call.
                SetPrecisionInAllConrols();
            }

            /// <summary>
            /// Fills the main group from the module sub-object and from the top-level values of
            /// BevelStandardGeometricalParameters, one Set per control.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var helper = data.BevelStandardGeometricalParameters;
                Set(MeanNormalModule, helper.Module.MeanNormalModule);
                Set(MeanTransverseModule, helper.Module.MeanTransverseModule);

                Set(OuterNormalModule, helper.Module.OuterNormalModule);
                Set(OuterTransverseModule, helper.Module.OuterTransverseModule);

                Set(TeethNumber, helper.TeethNumber);

                Set(FaceWidth, helper.FaceWidth);

                Set(Ratio, helper.GearRatio);
                Set(TransverseOverlapCoefficient, helper.TransverseOverlapCoefficient);
                Set(RatioOverlapCoefficient, helper.RatioOverlapCoefficient);
                Set(TotalOverlapCoefficient, helper.TotalOverlapCoefficient);

                // A NumericWithStaticText takes its value through NumericControl, while visibility
                // is switched on the wrapper itself.
                Set(FaceContactRatioCoefficient.NumericControl, helper.FaceContactRatioCoefficient);
                // The value is written for every standard, but the row is visible only when the
                // standard is ISO23509. Under Din3971 or GOST the row stays filled but hidden.
                FaceContactRatioCoefficient.IsVisible = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;
            }
        }

        /// <summary>
        /// Angle group: pitch, spiral, addendum, dedendum, face and root angles as pairs, the shaft
        /// angle and mean normal pressure angle as single controls, and five standard-dependent
        /// rows with static text.
        /// </summary>
        class AngleNominalParams : BaseNominalParams
        {
            public NumericControlPair PitchAngle { get; set; }
            public NumericControlPair MeanSpiralAngle { get; set; }
            public NumericControlPair OuterSpiralAngle { get; set; }
            public NumericControlPair InnerSpiralAngle { get; set; }
            public NumericControlPair AddendumAngle { get; set; }
            public NumericControlPair DedendumAngle { get; set; }
            public NumericControlPair FaceAngle { get; set; }
            public NumericControlPair RootAngle { get; set; }
            public NumericInputControl ShaftAngle { get; set; }
            public NumericWithStaticText ShaftAngleDeparture { get; set; }
            public NumericWithStaticText GeneratedNormalPressureAngleCoast { get; set; }
            public NumericWithStaticText GeneratedNormalPressureAngleDrive { get; set; }
            public NumericWithStaticText EffectivePressureAngleCoast { get; set; }
            public NumericWithStaticText EffectivePressureAngleDrive { get; set; }
            public NumericInputControl MeanNormalPressureAngle { get; set; }

            /// <summary>
            /// Only the five NumericWithStaticText rows are switched by standard in
            /// LoadIntermediate. The other angle rows are shown for every standard.
            /// </summary>
            public AngleNominalParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Angles;

                PitchAngle = AddPairReadonly(Constants.BevelNominal.PitchAngle);
                MeanSpiralAngle = AddPairReadonly(Constants.BevelNominal.MeanSpiralAngle);
                OuterSpiralAngle = AddPairReadonly(Constants.BevelNominal.OuterSpiralAngle);
                InnerSpiralAngle = AddPairReadonly(Constants.BevelNominal.InnerSpiralAngle);
                AddendumAngle = AddPairReadonly(Constants.BevelNominal.AddendumAngle);
                DedendumAngle = AddPairReadonly(Constants.BevelNominal.DedendumAngle);
                FaceAngle = AddPairReadonly(Constants.BevelNominal.FaceAngle);
                RootAngle = AddPairReadonly(Constants.BevelNominal.RootAngle);
                ShaftAngle = Add(Constants.BevelNominal.ShaftAngle);
                ShaftAngleDeparture = this.AddNumericWithStaticText(Constants.BevelNominal.ShaftAngleDeparture, true, false, ColumnPosition.BothColumns);
                GeneratedNormalPressureAngleCoast = this.AddNumericWithStaticText(Constants.BevelNominal.GeneratedNormalPressureAngleCoast, true, false, ColumnPosition.BothColumns);
                GeneratedNormalPressureAngleDrive = this.AddNumericWithStaticText(Constants.BevelNominal.GeneratedNormalPressureAngleDrive, true, false, ColumnPosition.BothColumns);
                EffectivePressureAngleCoast = this.AddNumericWithStaticText(Constants.BevelNominal.EffectivePressureAngleCoast, true, false, ColumnPosition.BothColumns);
                EffectivePressureAngleDrive = this.AddNumericWithStaticText(Constants.BevelNominal.EffectivePressureAngleDrive, true, false, ColumnPosition.BothColumns);
                MeanNormalPressureAngle = Add(Constants.BevelNominal.MeanNormalPressureAngle);
            }

            /// <summary>
            /// All values come from the AnglesInDg section, so every control in this group is fed
            /// from that one source.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var helper = data.BevelStandardGeometricalParameters.AnglesInDg;
                Set(PitchAngle, helper.PitchAngle);
                Set(MeanSpiralAngle, helper.MeanSpiralAngle);
                Set(OuterSpiralAngle, helper.OuterSpiralAngle);
                Set(InnerSpiralAngle, helper.InnerSpiralAngle);
                Set(AddendumAngle, helper.AddendumAngle);
                Set(DedendumAngle, helper.DedendumAngle);
                Set(FaceAngle, helper.FaceAngle);
                Set(RootAngle, helper.RootAngle);
                Set(ShaftAngle, helper.ShaftAngle);
                // The departure value is set before its visibility is decided, so a hidden row
                // still holds the current number.
                Set(ShaftAngleDeparture.NumericControl, helper.ShaftAngleDeparture);

                // The departure row is hidden only under Din3971 and is shown for ISO23509, GOST
                // and any other standard.
                bool isDin = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
                ShaftAngleDeparture.IsVisible = !isDin;

                // Generated and effective pressure angles each have a coast and a drive side. Each
                // side goes to its own control through CoastSide and DriveSide.
                Set(GeneratedNormalPressureAngleCoast.NumericControl, helper.GeneratedNormalPressureAngle.CoastSide);
                Set(GeneratedNormalPressureAngleDrive.NumericControl, helper.GeneratedNormalPressureAngle.DriveSide);
                Set(EffectivePressureAngleCoast.NumericControl, helper.EffectivePressureAngle.CoastSide);
                Set(EffectivePressureAngleDrive.NumericControl, helper.EffectivePressureAngle.DriveSide);
                // All four pressure-angle rows share one flag: with ISO23509 they are all visible,
                // and with any other standard they are all hidden. The mean normal pressure angle
                // below is shown regardless.
                bool isIso = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;
                GeneratedNormalPressureAngleCoast.IsVisible = isIso;
                GeneratedNormalPressureAngleDrive.IsVisible = isIso;
                EffectivePressureAngleCoast.IsVisible = isIso;
                EffectivePressureAngleDrive.IsVisible = isIso;
                Set(MeanNormalPressureAngle, helper.MeanNormalPressureAngle);
            }
        }

        /// <summary>
        /// Diameter group: seven read-only pairs for pitch, addendum and dedendum diameters, with
        /// no switching by standard.
        /// </summary>
        class DiameterNominalParams : BaseNominalParams
        {
            public NumericControlPair OuterPitchDiameter { get; set; }
            public NumericControlPair MeanPitchDiameter { get; set; }
            public NumericControlPair InnerPitchDiameter { get; set; }
            public NumericControlPair OutsideDiameterOfAddendumDae { get; set; }
            public NumericControlPair OutsideDiameterOfDedendumDfe { get; set; }
            public NumericControlPair InsideDiameterOfAddendumDai { get; set; }
            public NumericControlPair InsideDiameterOfDedendumDfi { get; set; }

            public DiameterNominalParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Diameters;
                OuterPitchDiameter = AddPairReadonly(Constants.BevelNominal.OuterPitchDiameter);
                MeanPitchDiameter = AddPairReadonly(Constants.BevelNominal.MeanPitchDiameter);
                InnerPitchDiameter = AddPairReadonly(Constants.BevelNominal.InnerPitchDiameter);
                OutsideDiameterOfAddendumDae = AddPairReadonly(Constants.BevelNominal.OutsideDiameterOfAddendumDae);
                OutsideDiameterOfDedendumDfe = AddPairReadonly(Constants.BevelNominal.OutsideDiameterOfDedendumDfe);
                InsideDiameterOfAddendumDai = AddPairReadonly(Constants.BevelNominal.InsideDiameterOfAddendumDai);
                InsideDiameterOfDedendumDfi = AddPairReadonly(Constants.BevelNominal.InsideDiameterOfDedendumDfi);
            }

            /// <summary>
            /// Copies each value from the Diameters section into the pair of the same name. The
            /// mapping is by name, so the order of the Set calls has no effect.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var helper = data.BevelStandardGeometricalParameters.Diameters;
                Set(OuterPitchDiameter, helper.OuterPitchDiameter);
                Set(MeanPitchDiameter, helper.MeanPitchDiameter);
                Set(InnerPitchDiameter, helper.InnerPitchDiameter);
                Set(OutsideDiameterOfAddendumDae, helper.OutsideDiameterOfAddendumDae);
                Set(OutsideDiameterOfDedendumDfe, helper.OutsideDiameterOfDedendumDfe);
                Set(InsideDiameterOfAddendumDai, helper.InsideDiameterOfAddendumDai);
                Set(InsideDiameterOfDedendumDfi, helper.InsideDiameterOfDedendumDfi);
            }
        }

        /// <summary>
        /// Cone group: outer, mean and inner pitch cone distances as read-only pairs, shown for
        /// every standard.
        /// </summary>
        class ConeNominalParams : BaseNominalParams
        {
            public NumericControlPair OuterPitchConeDistance { get; set; }
            public NumericControlPair MeanPitchConeDistance { get; set; }
            public NumericControlPair InnerPitchConeDistance { get; set; }

            public ConeNominalParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Cone;
                OuterPitchConeDistance = AddPairReadonly(Constants.BevelNominal.OuterPitchConeDistance);
                MeanPitchConeDistance = AddPairReadonly(Constants.BevelNominal.MeanPitchConeDistance);
                InnerPitchConeDistance = AddPairReadonly(Constants.BevelNominal.InnerPitchConeDistance);
            }

            /// <summary>
            /// Reads only the ConeDistance section; nothing here depends on bevelGear, which is
            /// passed to keep the shared override signature.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var helper = data.BevelStandardGeometricalParameters.ConeDistance;
                Set(OuterPitchConeDistance, helper.OuterPitchConeDistance);
                Set(MeanPitchConeDistance, helper.MeanPitchConeDistance);
                Set(InnerPitchConeDistance, helper.InnerPitchConeDistance);
            }
        }

        /// <summary>
        /// Tooth depth group: whole depth, addendum and dedendum at outer, mean and inner positions
        /// as pairs, plus mean working depth and clearance as single controls.
        /// </summary>
        class ToothNominalParams : BaseNominalParams
        {
            public NumericControlPair OuterWholeDepth { get; set; }
            public NumericControlPair InnerWholeDepth { get; set; }
            public NumericControlPair MeanWholeDepth { get; set; }
            public NumericControlPair OuterAddendum { get; set; }
            public NumericControlPair OuterDedendum { get; set; }
            public NumericControlPair InnerAddendum { get; set; }
            public NumericControlPair InnerDedendum { get; set; }
            public NumericInputControl MeanWorkingDepth { get; set; }
            public NumericControlPair MeanAddendum { get; set; }
            public NumericControlPair MeanDedendum { get; set; }
            public NumericInputControl Clearance { get; set; }

            /// <summary>
            /// Controls are created in outer, mean, inner order. The properties are declared and
            /// loaded in a different order, so only these Add calls fix the creation sequence.
            /// </summary>
            public ToothNominalParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Tooth;
                OuterWholeDepth = AddPairReadonly(Constants.BevelNominal.OuterWholeDepth);
                MeanWholeDepth = AddPairReadonly(Constants.BevelNominal.MeanWholeDepth);
                InnerWholeDepth = AddPairReadonly(Constants.BevelNominal.InnerWholeDepth);

                OuterAddendum = AddPairReadonly(Constants.BevelNominal.OuterAddendum);
                OuterDedendum = AddPairReadonly(Constants.BevelNominal.OuterDedendum);
                MeanAddendum = AddPairReadonly(Constants.BevelNominal.MeanAddendum);
                MeanDedendum = AddPairReadonly(Constants.BevelNominal.MeanDedendum);
                InnerAddendum = AddPairReadonly(Constants.BevelNominal.InnerAddendum);
                InnerDedendum = AddPairReadonly(Constants.BevelNominal.InnerDedendum);

                // Working depth and clearance use Add, so they are single NumericInputControl rows
                // rather than pairs.
                MeanWorkingDepth = Add(Constants.BevelNominal.MeanWorkingDepth);
                Clearance = Add(Constants.BevelNominal.Clearance);
            }

            /// <summary>
            /// Every value comes from the Depth section, matched by property name.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var helper = data.BevelStandardGeometricalParameters.Depth;
                Set(OuterWholeDepth, helper.OuterWholeDepth);
                Set(InnerWholeDepth, helper.InnerWholeDepth);
                Set(MeanWholeDepth, helper.MeanWholeDepth);
                Set(OuterAddendum, helper.OuterAddendum);
                Set(OuterDedendum, helper.OuterDedendum);
                Set(InnerAddendum, helper.InnerAddendum);
                Set(InnerDedendum, helper.InnerDedendum);
                Set(MeanWorkingDepth, helper.MeanWorkingDepth);
                Set(MeanAddendum, helper.MeanAddendum);
                Set(MeanDedendum, helper.MeanDedendum);
                Set(Clearance, helper.Clearance);
            }
        }

        /// <summary>
        /// Thickness group: four single backlash controls, the profile shift coefficient, three
        /// standard-specific thickness correction coefficients and two mean tooth thickness pairs.
        /// </summary>
        class ThicknessParams : BaseNominalParams
        {
            public NumericInputControl OuterNormalBacklash { get; set; }
            public NumericInputControl OuterTransverseBacklash { get; set; }
            public NumericInputControl MeanNormalBacklash { get; set; }
            public NumericInputControl MeanTransverseBacklash { get; set; }
            public NumericControlPair ProfileShiftCoefficient { get; set; }
            /// <summary>
            /// The three correction coefficient properties have no setter and are assigned only in
            /// the constructor.
            /// </summary>
            public NumericControlPair ThicknessCorrectionCoefGost { get; }
            public NumericControlPair ThicknessCorrectionCoefDin { get; }
            public NumericControlPair ThicknessCorrectionCoefIso { get; }
            public NumericControlPair MeanNormalCircularToothThickness { get; set; }
            public NumericControlPair MeanTransverseCircularThickness { get; set; }

            /// <summary>
            /// All three correction coefficient pairs are always created; LoadIntermediate shows at
            /// most one of them.
            /// </summary>
            public ThicknessParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Thickness;
                OuterNormalBacklash = Add(Constants.BevelNominal.OuterNormalBacklash);
                OuterTransverseBacklash = Add(Constants.BevelNominal.OuterTransverseBacklash);

                MeanNormalBacklash = Add(Constants.BevelNominal.MeanNormalBacklash);
                MeanTransverseBacklash = Add(Constants.BevelNominal.MeanTransverseBacklash);

                ProfileShiftCoefficient = AddPairReadonly(Constants.BevelNominal.ProfileShiftCoefficient);
                ThicknessCorrectionCoefGost = AddPairReadonly(Constants.BevelNominal.ThicknessCorrectionCoefGost);
                ThicknessCorrectionCoefDin = AddPairReadonly(Constants.BevelNominal.ThicknessCorrectionCoefDin);
                ThicknessCorrectionCoefIso = AddPairReadonly(Constants.BevelNominal.ThicknessCorrectionCoefIso);
                MeanNormalCircularToothThickness = AddPairReadonly(Constants.BevelNominal.MeanNormalCircularToothThickness);
                MeanTransverseCircularThickness = AddPairReadonly(Constants.BevelNominal.MeanTransverseCircularThickness);
            }

            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                // Nominal tolerance calculation shows the plain nominal thickness set; any other
                // tolerance type shows the set that includes deviations. The thickness rows and
                // all four backlash values come from whichever set is chosen here.
                var thickness = (bevelGear.Parameters.GeometryCalcInput.ToleranceCalcType == ToleranceCalcType.Nominal) 
                    ? data.BevelStandardGeometricalParameters.Thickness
                    : data.BevelStandardGeometricalParameters.ThicknessWithDeviations;

                // Both tooth thickness values and the profile shift coefficient follow the
                // nominal-or-deviations choice made just above.
                Set(MeanNormalCircularToothThickness, thickness.MeanNormalCircularToothThickness);
                Set(MeanTransverseCircularThickness, thickness.MeanTransverseCircularThickness);

                Set(ProfileShiftCoefficient, thickness.ProfileShiftCoefficient);
                // The GOST coefficient comes from SpecialGeneralParamGost. The DIN and ISO
                // coefficients below always come from Thickness, not ThicknessWithDeviations,
                // whatever the tolerance type.
                var helper = data.BevelStandardGeometricalParameters.SpecialGeneralParamGost;
                var standard = bevelGear.Parameters.GeometryCalcInput.CalcStandard;
                // Exactly one coefficient row is visible for GOST, Din3971 or ISO23509, and none
                // for any other standard. All three values are written either way.
                ThicknessCorrectionCoefGost.IsVisible = standard == CalcStandard.Gost19624_74_19326_73;
                Set(ThicknessCorrectionCoefGost, helper.ThicknessCorrectiontCoef);

                ThicknessCorrectionCoefDin.IsVisible = standard == CalcStandard.Din3971;
                Set(ThicknessCorrectionCoefDin, data.BevelStandardGeometricalParameters.Thickness.ThicknessCorrectionCoefDin);

                ThicknessCorrectionCoefIso.IsVisible = standard == CalcStandard.ISO23509;
                Set(ThicknessCorrectionCoefIso, data.BevelStandardGeometricalParameters.Thickness.ThicknessModificationCoefficientIso);


                // Backlash is taken from the same chosen thickness set. For example, a non-nominal
                // tolerance type fills all four backlash controls from
                // ThicknessWithDeviations.Backlash.
                var backlash = thickness.Backlash;
                Set(OuterNormalBacklash, backlash.OuterNormalBacklash);
                Set(OuterTransverseBacklash, backlash.OuterTransverseBacklash);

                Set(MeanNormalBacklash, backlash.MeanNormalBacklash);
                Set(MeanTransverseBacklash, backlash.MeanTransverseBacklash);
            }
        }

        /// <summary>
        /// Mixed group: axial distances from the crossing point, and teeth numbers and ratios used
        /// by specific standards. Most rows are switched on or off by CalcStandard.
        /// </summary>
        class VariousNominalParams : BaseNominalParams
        {
            public NumericControlPair CrossingPointToCrownAlongAxis { get; set; }
            public NumericControlPair CrossingPointToFrontCrownAlongAxis { get; set; }
            public NumericControlPair ConePlanarTeethNumber { get; set; }
            /// <summary>
            /// These three static-text rows have no setter and are assigned only in the
            /// constructor.
            /// </summary>
            public NumericWithStaticText PlaneGearTeethNumber { get; }
            public NumericWithStaticText EquivalentConicRatio { get; }
            public NumericWithStaticText EquivalentConicTeethNumberPinion { get; }

            public VariousNominalParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Various;

                CrossingPointToCrownAlongAxis = AddPairReadonly(Constants.BevelNominal.CrossingPointToCrownAlongAxis);
                CrossingPointToFrontCrownAlongAxis = AddPairReadonly(Constants.BevelNominal.CrossingPointToFrontCrownAlongAxis);
                ConePlanarTeethNumber = AddPairReadonly(Constants.BevelNominal.ConePlanarTeethNumber);
                PlaneGearTeethNumber = AddNumericWithStaticText(Constants.BevelNominal.PlaneGearTeethNumber, true, false, ColumnPosition.BothColumns);
                EquivalentConicRatio = AddNumericWithStaticText(Constants.BevelNominal.EquivalentConicRatio, true, false, ColumnPosition.BothColumns);
                EquivalentConicTeethNumberPinion = AddNumericWithStaticText(Constants.BevelNominal.EquivalentConicTeethNumberPinion, true, false, ColumnPosition.BothColumns);
            }

            /// <summary>
            /// Visibility follows a fixed rule. With ISO23509, the two crossing-point rows and the
            /// header labels are shown, while the DIN and GOST rows are hidden. With GOST, only the
            /// three GOST rows are shown and the header labels are off. With Din3971, only
            /// ConePlanarTeethNumber and the header labels are shown.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var helper = data.BevelStandardGeometricalParameters.Dimensions;
                Set(CrossingPointToCrownAlongAxis, helper.CrossingPointToCrownAlongAxis);
                Set(CrossingPointToFrontCrownAlongAxis, helper.CrossingPointToFrontCrownAlongAxis);

                // The crossing-point distances come from Dimensions and are visible only for
                // ISO23509.
                bool isISO = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;
                CrossingPointToCrownAlongAxis.IsVisible = isISO;
                CrossingPointToFrontCrownAlongAxis.IsVisible = isISO;

                bool isGost = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;
                // HeaderLabelsVisible belongs to the group, not to a single row; it is turned off
                // only for GOST.
                HeaderLabelsVisible = !isGost;

                bool isDin = bevelGear.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
                ConePlanarTeethNumber.IsVisible = isDin;
                // The DIN teeth number is read from SpecialGeneralParamDin and written even when
                // the row is hidden.
                Set(ConePlanarTeethNumber, data.BevelStandardGeometricalParameters.SpecialGeneralParamDin.ConePlanardTeethNumber);

                // The three GOST values are written into the inner NumericControl of each wrapper
                // first, and their visibility is set afterwards. The numbers are current whenever
                // the rows appear.
                var gostParams = data.BevelStandardGeometricalParameters.SpecialGeneralParamGost;
                Set(PlaneGearTeethNumber.NumericControl, gostParams.PlaneGearTeethNumber);
                Set(EquivalentConicRatio.NumericControl, gostParams.EquivalentConicRatio);
                Set(EquivalentConicTeethNumberPinion.NumericControl, gostParams.EquivalentConicTeethNumberPinion);
                PlaneGearTeethNumber.IsVisible = isGost;
                EquivalentConicRatio.IsVisible = isGost;
                EquivalentConicTeethNumberPinion.IsVisible = isGost;
            }
        }

        /// <summary>
        /// Equivalent gear group: pressure angles, teeth number, offset, diameters and overlap
        /// coefficients of the gear given by VirtualGearToDialog.
        /// </summary>
        class EquivalentGearParams : BaseNominalParams
        {
            /// <summary>
            /// Unlike most groups, every property here has no setter, so the controls are fixed
            /// once the constructor has run.
            /// </summary>
            public NumericInputControl PressureAngle { get; }
            public NumericInputControl TransversePressureAngle { get; }
            public NumericControlPair TeethNumber { get; }
            public NumericControlPair Offset { get; }
            public NumericControlPair PitchDiameter { get; }
            public NumericControlPair BasicDiameter { get; }
            public NumericControlPair TipDiameter { get; }
            public NumericControlPair RootDiameter { get; }
            public NumericInputControl TransverseOverlapCoefficient { get; }
            public NumericInputControl RatioOverlapCoefficient { get; }
            public NumericInputControl TotalOverlapCoefficient { get; }

            public EquivalentGearParams()
            {
                CoeffGrid.Label = Resources.IDS_BevelNominal_Equivalent;
                PressureAngle = Add(Constants.BevelNominal.PressureAngle);
                TransversePressureAngle = Add(Constants.BevelNominal.TransversePressureAngle);
                // TeethNumber and the three overlap coefficients use the same
                // Constants.BevelNominal keys as the main group, but they are separate controls in
                // this group.
                TeethNumber = AddPairReadonly(Constants.BevelNominal.TeethNumber);
                Offset = AddPairReadonly(Constants.BevelNominal.Offset);
                PitchDiameter = AddPairReadonly(Constants.BevelNominal.PitchDiameter);
                BasicDiameter = AddPairReadonly(Constants.BevelNominal.BasicDiameter);
                TipDiameter = AddPairReadonly(Constants.BevelNominal.TipDiameter);
                RootDiameter = AddPairReadonly(Constants.BevelNominal.RootDiameter);
                TransverseOverlapCoefficient = Add(Constants.BevelNominal.TransverseOverlapCoefficient);
                RatioOverlapCoefficient = Add(Constants.BevelNominal.RatioOverlapCoefficient);
                TotalOverlapCoefficient = Add(Constants.BevelNominal.TotalOverlapCoefficient);
            }

            /// <summary>
            /// Copies each VirtualGearToDialog value into the control of the same name, with no
            /// switching by standard.
            /// </summary>
            public override void LoadIntermediate(BevelGearPair bevelGear, BevelGearData data)
            {
                var vcg = data.BevelStandardGeometricalParameters.VirtualGearToDialog;
                Set(PressureAngle, vcg.PressureAngle);
                Set(TransversePressureAngle, vcg.TransversePressureAngle);
                Set(TeethNumber, vcg.TeethNumber);
                Set(Offset, vcg.Offset);
                Set(PitchDiameter, vcg.PitchDiameter);
                Set(BasicDiameter, vcg.BasicDiameter);
                Set(TipDiameter, vcg.TipDiameter);
                Set(RootDiameter, vcg.RootDiameter);
                Set(TransverseOverlapCoefficient, vcg.TransverseOverlapCoefficient);
                Set(RatioOverlapCoefficient, vcg.RatioOverlapCoefficient);
                Set(TotalOverlapCoefficient, vcg.TotalOverlapCoefficient);
            }
        }
        #endregion

        partial class BindingParams
        {
            /// <summary>
            /// Root container holding every binding control. Its children are added in this order:
            /// toggle, fix selector, pinion frame, pinion parent frame, wheel frame, wheel parent
            /// frame.
            /// </summary>
            public GroupControl Parent { get; }
            /// <summary>
            /// Kept so that OnCheckedChanged can notify the dialog. The ChangesApplied lambdas use
            /// the constructor argument instead, which is the same object.
            /// </summary>
            private readonly IControlsData _controlsData;
            /// <summary>
            /// The two binding frames have no setter and are reachable only inside this class. Each
            /// holds a BindingSelectControl and its additional rotation input.
            /// </summary>
            private FrameControl _pinionBindingFrame { get; }
            private FrameControl _gearBindingFrame { get; }
            public ToggleControl CenteredTeeth { get; private set; }

            public FixInAssemblySelect FixInAssemblySelect { get; private set; }
            public BindingSelectControl Pinion { get; private set; }
            public BindingSelectControl Wheel { get; private set; }

            public NumericInputControl AdditionalRotationPinion { get; private set; }
            public NumericInputControl AdditionalRotationWheel { get; private set; }

            public GearingParentFrame PinionParentBindingsFrame { get; }
            public GearingParentFrame WheelParentBindingsFrame { get; }

            /// <summary>
            /// Builds the whole binding layout up front. Every change notification from the toggle
            /// and both rotation inputs ends in TriggerInputChanged(null) on controlsData.
            /// </summary>
            public BindingParams(IControlsData controlsData)
            {
                _controlsData = controlsData;

                Parent = new GroupControl();
                // Parent.Add returns the control it is given, which lets the add and the
                // assignment happen in one expression.
                CenteredTeeth = Parent.Add(new ToggleControl { Text = Resources.IDS_Binding_CenterTeeth });
                FixInAssemblySelect = Parent.Add(new FixInAssemblySelect());

                _pinionBindingFrame = Parent.Add(new FrameControl { HeaderText = Resources.IDS_Binding_Selectors_Pinion });
                // The assignment inside the call stores the new selector in Pinion and adds it to
                // the pinion frame in one step. The label is set right after.
                _pinionBindingFrame.Add(Pinion = new BindingSelectControl());
                Pinion.Label = Resources.IDS_Binding_Selectors_Element;
                // Additional pinion rotation input, in degrees, with AllowVariable enabled. Its
                // lock settings are set to LockOnly, Hidden and Checked, and the wheel input below
                // repeats the same values.
                AdditionalRotationPinion = new NumericInputControl()
                {
                    Label = Resources.IDS_Binding_AdditionalRotation,
                    HintText = Resources.IDS_Binding_AdditionalRotation_Hint,
                    LockBehavior = ControlLockBehavior.LockOnly,
                    LockMode = ToolVisibility.Hidden,
                    LockState = CheckState.Checked,
                    Unit = StandardUnits.Angle.Degree,
                    AllowVariable = true
                };
                _pinionBindingFrame.Add(AdditionalRotationPinion);
                // Applying a change to the rotation raises the same input-changed notification as
                // toggling CenteredTeeth, passing null.
                AdditionalRotationPinion.ChangesApplied += (s, e) => controlsData.TriggerInputChanged(null);
                // GearingParentFrame is not added itself; its Parent control goes into the group,
                // directly after the pinion binding frame.
                PinionParentBindingsFrame = new GearingParentFrame(Resources.IDS_Binding_Selectors_Pinion);
                Parent.Add(PinionParentBindingsFrame.Parent);
                // Clears the objects of the pinion selector's LcsSelectControl after construction,
                // so it starts with an empty object list.
                Pinion.LcsSelectControl.Objects.Clear();

                // The wheel side repeats the pinion setup exactly, with the gear header text from
                // IDS_Binding_Selectors_Gear.
                _gearBindingFrame = Parent.Add(new FrameControl { HeaderText = Resources.IDS_Binding_Selectors_Gear });
                _gearBindingFrame.Add(Wheel = new BindingSelectControl());
                Wheel.Label = Resources.IDS_Binding_Selectors_Element;
                AdditionalRotationWheel = new NumericInputControl()
                {
                    Label = Resources.IDS_Binding_AdditionalRotation,
                    HintText = Resources.IDS_Binding_AdditionalRotation_Hint,
                    LockBehavior = ControlLockBehavior.LockOnly,
                    LockMode = ToolVisibility.Hidden,
                    LockState = CheckState.Checked,
                    Unit = StandardUnits.Angle.Degree,
                    AllowVariable = true
                };
                _gearBindingFrame.Add(AdditionalRotationWheel);
                // Same notification as the pinion rotation, so an edit on either side takes the
                // same path.
                AdditionalRotationWheel.ChangesApplied += (s, e) => controlsData.TriggerInputChanged(null);
                WheelParentBindingsFrame = new GearingParentFrame(Resources.IDS_Binding_Selectors_Gear);
                Parent.Add(WheelParentBindingsFrame.Parent);
                // As with the pinion, the wheel selector's LcsSelectControl object list starts
                // cleared.
                Wheel.LcsSelectControl.Objects.Clear();

                // Subscribed last, once every control exists, so the handler can only fire on a
                // fully built group.
                CenteredTeeth.CheckedChanged += OnCheckedChanged;
            }

            /// <summary>
            /// Ignores the sender and event arguments and forwards any toggle change as
            /// TriggerInputChanged(null) on the stored controls data.
            /// </summary>
            void OnCheckedChanged(object sender, CheckedChangedEventArgs e)
            {
                _controlsData.TriggerInputChanged(null);
            }
        }
    }
}
