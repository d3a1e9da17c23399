using System;
using System.Linq;
using System.Reflection;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin;
using Xunit;

namespace TFlex.Gears.Tests
{
    /// <summary>
    /// The calculations the cylindrical gearing jobs run on OK, fed with the plug-in's own default
    /// input and checked against textbook values.
    /// </summary>
    public class GearingCalculationTests : PluginTest
    {
        // The pair a command starts from: a new GearPair with the settings' standards applied
        // (GearPairDocumentDefault.Load without the document round trip).
        private static GearPair DefaultPair()
        {
            var pair = new GearPair();
            pair.Parameters.SetFromSettings(Settings.Instance);
            return pair;
        }

        // GeometryCalculation.Calculate: the geometry every cylindrical job builds from on OK
        private sealed class Geometry
        {
            private readonly GearData data;

            public Geometry(GearPair pair)
            {
                data = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation());
                Assert.Same(ResultMessage.OK, data.ResultMessage);
            }

            public TypeModelData Model => data.TypeModelData;
            public Diameters Diameters => data.Diameters;
            public ExternalInternalDiameters Tips => data.ExternalInternalDiameters;
            public GearingParameters Gearing => data.GearingParameters;
            public GearingCoefficients Coefficients => data.GearingCoefficients;
        }

        // The steps of GeometryCalculation.Calculate that GearData does not carry, read from the
        // calculation's own fields
        private sealed class Steps
        {
            private readonly object calculation;

            public Steps(GearPair pair)
            {
                calculation = Activator.CreateInstance(typeof(GeometryCalculation), BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new object[] { GeometryCalculation.CreateCalculationInput(pair, new CalculationOptions(), new OffsetOptimisation()) }, null);
            }

            private T Field<T>(string name) =>
                (T)typeof(GeometryCalculation).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(calculation);

            public EvolInputData Evolvent => Field<EvolInputData>("evolInputData");
            public DomainDefinition Domain => Field<DomainDefinition>("domainDefinition");
            public OutParameters Profile => Field<OutParameters>("outParameters");
        }

        private static void SpurPair(DialogData data, int z1, int z2, double module)
        {
            data.Model = Plugin.Model.NumberGearTeeth;
            data.ShiftModel = ShiftModel.Defined;
            data.PinionTeethNumber.Set(z1);
            data.GearTeethNumber.Set(z2);
            data.Module.Set(module);
            data.ToothLeaningAngle.Value = 0;
            data.OffsetFirstObj.Set(0);
            data.OffsetSecondObj.Set(0);
        }

        private static double Rad(double degrees) => degrees * Math.PI / 180;

        [Fact]
        public void Gearing_ExternalSpurPairHasTextbookGeometry()
        {
            var pair = DefaultPair();
            Assert.Equal(GeneralUtils.Type.External, pair.Parameters.Type);
            SpurPair(pair.Parameters, 20, 40, 2);

            var g = new Geometry(pair);

            Assert.Equal(40, g.Diameters.PinionPitchDiameter, 9);
            Assert.Equal(80, g.Diameters.GearPitchDiameter, 9);
            Assert.Equal(40 * Math.Cos(Rad(20)), g.Diameters.PinionBasicDiameter, 9);
            Assert.Equal(60, g.Model.CenterDistance, 9);
            Assert.Equal(44, g.Tips.Da1, 9);
            Assert.Equal(84, g.Tips.Da2, 9);
            Assert.Equal(35, g.Tips.Df1, 9);          // d1 - 2(ha* + c*)m = 40 - 2.5·2
            Assert.Equal(2, g.Gearing.Ratio, 9);
            // εα = (√(ra1² − rb1²) + √(ra2² − rb2²) − a sin α) / (π m cos α)
            double alpha = Rad(20), rb1 = 20 * Math.Cos(alpha), rb2 = 40 * Math.Cos(alpha);
            Assert.Equal((Math.Sqrt(22 * 22 - rb1 * rb1) + Math.Sqrt(42 * 42 - rb2 * rb2) - 60 * Math.Sin(alpha)) / (Math.PI * 2 * Math.Cos(alpha)),
                g.Coefficients.TransverseGearingCoefficient, 6);
            // tip thickness coefficient sa/m, sa = da (π/2z + inv α − inv αa)
            double alphaA1 = Math.Acos(rb1 / 22);
            Assert.Equal(44 * (Math.PI / 40 + Inv.CalculateInv(alpha) - Inv.CalculateInv(alphaA1)) / 2,
                g.Coefficients.PinionTopThicknessCoefficient, 6);
        }

        [Fact]
        public void Gearing_DefaultCentreDistanceIsReachedByShifting()
        {
            // the command's own start, unchanged: a = 20, m = 1, β = 15°, teeth and shifts found from a
            var pair = DefaultPair();
            Assert.Equal(Plugin.Model.CenterDistance, pair.Parameters.Model);

            var g = new Geometry(pair);

            double z1 = g.Model.PinionTeethNumber, z2 = g.Model.GearTeethNumber;
            double alphaT = Math.Atan(Math.Tan(Rad(20)) / Math.Cos(Rad(15)));
            double alphaTw = Math.Acos((z1 + z2) / (2 * Math.Cos(Rad(15))) * Math.Cos(alphaT) / 20);
            Assert.Equal(20, g.Model.CenterDistance, 9);
            Assert.Equal(alphaTw, g.Model.GearingAngle, 6);
            Assert.Equal((z1 + z2) * (Inv.CalculateInv(alphaTw) - Inv.CalculateInv(alphaT)) / (2 * Math.Tan(Rad(20))),
                g.Model.OffsetFirstObj + g.Model.OffsetSecondObj, 6);
            Assert.Equal(40 * z1 / (z1 + z2), g.Gearing.PinionWorkingDiameter, 6);   // dw1 = 2a/(u+1)
        }

        [Fact]
        public void InnerGearing_CentreDistanceIsHalfTheTeethDifferenceTimesModule()
        {
            // CreateInnerGearingCommand.SetParameters, with m = 2 and straight teeth
            var pair = DefaultPair();
            SpurPair(pair.Parameters, 20, 40, 2);
            pair.Parameters.Type = GeneralUtils.Type.Internal;
            pair.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;
            pair.Parameters.TypeTipRadiusFactor = TypeTipRadiusFactor.NonZero;
            pair.Parameters.TipRadiusFactorGear = -0.5;

            var g = new Geometry(pair);

            Assert.Equal(20, g.Model.CenterDistance, 9);   // (z2 - z1)m/2
            Assert.Equal(80, g.Diameters.GearPitchDiameter, 9);
            Assert.Equal(44, g.Tips.Da1, 9);
            Assert.Equal(85, g.Tips.Df2, 9);               // internal root: d2 + 2(ha* + c*)m
            Assert.True(g.Tips.Da2 < 80);                  // internal tip lies inside the pitch circle
        }

        [Fact]
        public void RackGearing_PitchLineLiesAtThePinionPitchRadius()
        {
            // CreateRackGearingCommand.SetParameters: the pinion follows from the centre distance
            var pair = DefaultPair();
            SpurPair(pair.Parameters, 25, 40, 2);
            pair.Parameters.Type = GeneralUtils.Type.Rack;
            pair.Parameters.Model = Plugin.Model.CenterDistance;

            var g = new Geometry(pair);

            Assert.Equal(20, g.Model.PinionTeethNumber, 9);   // z1 = 2a/m, a = 20
            Assert.Equal(20, g.Model.RackCenterDistance, 9);  // r1 + x1·m
            Assert.Equal(40, g.Diameters.PinionPitchDiameter, 9);
            Assert.Equal(44, g.Tips.Da1, 9);
        }

        // CreatePinionCommand.GetDefaultInput: z = 25/35, m = 1, β = 15°, x = 0
        private static GearPair PinionPair(GeneralUtils.Type type)
        {
            var pair = DefaultPair();
            pair.Parameters.Type = type;
            pair.Parameters.GearEditMode = GearEditMode.SingleGear;
            pair.Parameters.Model = Plugin.Model.NumberGearTeeth;
            pair.Parameters.ShiftModel = ShiftModel.Defined;
            return pair;
        }

        [Fact]
        public void PinionExternal_HelicalDefaultPairHasTextbookGeometry()
        {
            var g = new Geometry(PinionPair(GeneralUtils.Type.External));

            double cosBeta = Math.Cos(Rad(15));
            Assert.Equal(25 / cosBeta, g.Diameters.PinionPitchDiameter, 9);
            Assert.Equal(35 / cosBeta, g.Diameters.GearPitchDiameter, 9);
            Assert.Equal(60 / (2 * cosBeta), g.Model.CenterDistance, 6);
            Assert.Equal(25 / cosBeta + 2, g.Tips.Da1, 6);
        }

        [Fact]
        public void PinionInternal_DefaultPairNeedsAShaperCutterForTheInternalGear()
        {
            // The default keeps the settings' milling cutter for the internal gear: the plug-in
            // answers with its own message. Cut by a shaper (as InnerGearing sets), it is sound.
            var pair = PinionPair(GeneralUtils.Type.Internal);
            Assert.Same(ResultMessage.InvalidMainInputParameters,
                GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation()).ResultMessage);

            pair.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;
            var g = new Geometry(pair);

            double cosBeta = Math.Cos(Rad(15));
            Assert.Equal(10 / (2 * cosBeta), g.Model.CenterDistance, 6);   // (z2 - z1)m / 2cos β
            Assert.Equal(35 / cosBeta, g.Diameters.GearPitchDiameter, 9);
            Assert.Equal(25 / cosBeta + 2, g.Tips.Da1, 6);
            Assert.True(g.Tips.Da2 < 35 / cosBeta && g.Tips.Df2 > 35 / cosBeta);
        }

        // αw of a spur pair from the shift sum: inv αw = inv α + 2 tan α (x1 ± x2)/(z2 ± z1)
        private static double WorkingAngle(double xSum, double zSum)
        {
            double alpha = Rad(20), target = Inv.CalculateInv(alpha) + 2 * Math.Tan(alpha) * xSum / zSum, a = alpha;
            for (int i = 0; i < 50; i++)
                a -= (Inv.CalculateInv(a) - target) / (Math.Tan(a) * Math.Tan(a));
            return a;
        }

        // a = m (z2 ± z1)/2 · cos α / cos αw
        private static double CentreDistance(double m, double zSum, double xSum) =>
            m * zSum / 2 * Math.Cos(Rad(20)) / Math.Cos(WorkingAngle(xSum, zSum));

        [Fact]
        public void SingleRowPlanetary_EveryVariantIsCoaxialAndAssemblable()
        {
            // CreateSingleRowMechanismCommand.GetDefaultInput: a = 100, three planets, ring/sun = 2
            var gear = new SingleRowPlanetaryGear();
            var defaults = DefaultPair().Parameters;
            gear.Parameters.ContourStandard = defaults.ContourStandard;
            gear.Parameters.ModuleStandard = defaults.ModuleStandard;
            gear.Parameters.GeometricCalculationStandard = defaults.GeometricCalculationStandard;

            var variants = new SingleRowPlanetaryGearCalculation(StandardValuesLoader.Instance).CalculateParam(gear, gear.BuildVersion);

            Assert.NotEmpty(variants);
            foreach (var p in variants.Select(v => v.Parameters))
            {
                double zs = p.SunPinionTeethNumber, zp = p.SatellitGearTeethNumber, zr = p.CrownInternalGearTeethNumber;
                Assert.Equal(2, zr / zs, 1);
                Assert.Equal(0, (zs + zr) % 3);    // equally spaced planets
                Assert.Equal(100, CentreDistance(p.Module, zs + zp, p.SunPinionOffset + p.SatellitGearOffset), 4);
                Assert.Equal(100, CentreDistance(p.Module, zr - zp, p.CrownInternalGearOffset - p.SatellitGearOffset), 4);
                if (Math.Abs(p.SunPinionOffset + p.SatellitGearOffset - (p.CrownInternalGearOffset - p.SatellitGearOffset)) < 1e-9)
                    Assert.Equal(zs + 2 * zp, zr);
            }
        }

        [Fact]
        public void ThreePinionChain_EveryVariantMeetsBothCentreDistances()
        {
            // CreateThreePinionChainCommand.GetDefaultInput: a1 = 100, a2 = 150, overall ratio 2
            var chain = new ThreePinionChain();
            var defaults = DefaultPair().Parameters;
            chain.Parameters.ContourStandard = defaults.ContourStandard;
            chain.Parameters.ModuleStandard = defaults.ModuleStandard;
            chain.Parameters.GeometricCalculationStandard = defaults.GeometricCalculationStandard;

            var variants = new ThreePinionChainCalculation(StandardValuesLoader.Instance).CalculateParam(chain, chain.BuildVersion).ToList();

            Assert.NotEmpty(variants);
            foreach (var p in variants.Select(v => v.Parameters))
            {
                double z1 = p.PinionTeethNumber, z2 = p.FirstGearTeethNumber, z3 = p.SecondGearTeethNumber;
                Assert.Equal(2, z3 / z1, 1);                      // the idler does not change the ratio
                Assert.Equal(z2 / z1, p.FirstRatio, 9);
                Assert.Equal(z3 / z2, p.SecondRatio, 9);
                Assert.Equal(100, CentreDistance(p.Module, z1 + z2, p.PinionOffset + p.FirstGearOffset), 4);
                Assert.Equal(150, CentreDistance(p.Module, z2 + z3, p.FirstGearOffset + p.SecondGearOffset), 4);
                Assert.Equal(250, p.GeneralCenterDistance, 6);   // in line: skew angle 0
            }
        }

        [Fact]
        public void Gearing_TipAndRootArcMiddlesLieMidwayOnTheirCircles()
        {
            // BisectorLinePoint: the middle point of each arc of the 2D profile
            var pair = DefaultPair();
            SpurPair(pair.Parameters, 20, 40, 2);
            var data = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation());
            Assert.Same(ResultMessage.OK, data.ResultMessage);

            var tips = data.ExternalInternalDiameters;
            var geometries = data.GearModelDatas.Select(m => m.gearData2D.GeometryFirstMode).ToArray();
            foreach (var (arc, diameter) in new[] { (geometries[0].TopArc, tips.Da1), (geometries[0].BottomArc, tips.Df1),
                                                    (geometries[1].TopArc, tips.Da2), (geometries[1].BottomArc, tips.Df2) })
            {
                Assert.Equal(diameter / 2, arc.MiddlePoint.Distance(new TFlex.Drawing.Point(0, 0)), 6);
                Assert.Equal(arc.StartPoint.Distance(arc.MiddlePoint), arc.EndPoint.Distance(arc.MiddlePoint), 6);
                Assert.True(arc.StartPoint.Distance(arc.MiddlePoint) < arc.StartPoint.Distance(arc.EndPoint));
            }
        }

        private static double Leg(double[,] points, int i) =>
            Math.Sqrt(Math.Pow(points[i, 0] - points[i - 1, 0], 2) + Math.Pow(points[i, 1] - points[i - 1, 1], 2));

        [Fact]
        public void Gearing_FilletAtTheStartAngleJoinsItsOwnFlank()
        {
            // GeometryCalculation.CalculateOutParameters: the left side at the start angle (arrays
            // 0) is the left side of the drawn tooth space (arrays 1) turned back by one pitch, so
            // its fillet ends where its own flank starts, with a last step as long as the drawn one.
            var spur = DefaultPair();
            SpurPair(spur.Parameters, 20, 40, 2);
            var rack = DefaultPair();
            SpurPair(rack.Parameters, 25, 40, 2);
            rack.Parameters.Type = GeneralUtils.Type.Rack;
            rack.Parameters.Model = Plugin.Model.CenterDistance;
            rack.Parameters.GearManufacturingTypeGear = GearManufacturingType.AtStandard;   // two fillet points, joined at flank point 1
            var inner = DefaultPair();
            SpurPair(inner.Parameters, 20, 40, 2);
            inner.Parameters.Type = GeneralUtils.Type.Internal;
            inner.Parameters.GearManufacturingTypeGear = GearManufacturingType.GearCutter;
            inner.Parameters.TypeTipRadiusFactor = TypeTipRadiusFactor.NonZero;
            inner.Parameters.TipRadiusFactorGear = -0.5;

            foreach (var pair in new[] { spur, rack, inner })
            {
                var p = new Steps(pair).Profile;
                if (pair == rack)
                    Assert.Equal(2, p.GearThrohoid0.GetLength(0));
                foreach (var (fillet0, flank0, fillet1, joint) in new[] { (p.PinionThrohoid0, p.PinionEvolventa0, p.PinionThrohoid1, 0),
                    (p.GearThrohoid0, p.GearEvolventa0, p.GearThrohoid1, pair == rack ? 1 : 0) })
                {
                    int last = fillet0.GetLength(0) - 1;
                    Assert.Equal(flank0[joint, 0], fillet0[last, 0], 9);
                    Assert.Equal(flank0[joint, 1], fillet0[last, 1], 9);
                    Assert.Equal(Leg(fillet1, last), Leg(fillet0, last), 9);
                }
            }
        }

        [Fact]
        public void EvolventPoints_FlankSlopeAndCurvatureAreThoseOfTheEvolvent()
        {
            // EvolventPointsParameters.CalculateDynamicPointsParameters along the pinion flank of a
            // 20/40 spur pair: the normal of an evolvent touches the base circle, so its tangent
            // makes the pressure angle with the radius, cos αy = rb / ry, and its curvature
            // y'' / (1 + y'²)^1.5 is one over the evolvent radius √(ry² − rb²), to the
            // finite differences' precision.
            var pair = DefaultPair();
            SpurPair(pair.Parameters, 20, 40, 2);
            var steps = new Steps(pair);

            foreach (double parameter in new[] { 0.1, 0.5, 0.9 })
            {
                var point = new EvolventPointsParameters().CalculateDynamicPointsParameters(steps.Evolvent, GeneralUtils.Type.External,
                    AnalysisType.Pinion, TypeRotation.Left, steps.Domain, 0, parameter);
                double x = point.CoordinateX, y = point.CoordinateY, slope = point.FirstDerivative;
                double r = Math.Sqrt(x * x + y * y);
                Assert.Equal(20 * Math.Cos(Rad(20)) / r, (x + y * slope) / (r * Math.Sqrt(1 + slope * slope)), 6);
                Assert.Equal(-1, point.SecondDerivative / Math.Pow(1 + slope * slope, 1.5)
                    * ContactStress.CalculateEvolventRadius(r, 40 * Math.Cos(Rad(20))), 2);
            }
        }

        [Fact]
        public void Gearing_PowerAndTorqueGiveTheSpeedPerSecond()
        {
            // CalculetaePC: the speed is worked out from the power and the torque, n = 9.549 P / T
            var pair = DefaultPair();
            SpurPair(pair.Parameters, 20, 40, 2);
            var load = pair.Parameters.OperatingCharacteristics;
            load.SelectedAnalysisParameters = SelectedAnalysisParameters.PowerAndTorque;
            load.Power.Set(600);
            load.Torque.Set(10);

            var power = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation()).PowerCharacteristics;

            Assert.Equal(9.549 * 600 / 10, power.Revolution, 9);
            Assert.Equal(power.Revolution / 60, power.RevolutionSec, 9);
        }

        [Fact]
        public void SingleRowPlanetary_MorePlanetsOnRecalculationGetTheirPairs()
        {
            // The edit starts from the pairs of the built planets (GetConstPairs) and fills them
            // from the recalculated mechanism, here with four planets instead of three.
            var gear = new SingleRowPlanetaryGear();
            var defaults = DefaultPair().Parameters;
            gear.Parameters.ContourStandard = defaults.ContourStandard;
            gear.Parameters.ModuleStandard = defaults.ModuleStandard;
            gear.Parameters.GeometricCalculationStandard = defaults.GeometricCalculationStandard;
            var calculation = new SingleRowPlanetaryGearCalculation(StandardValuesLoader.Instance);
            var pairs = new SingleRowGearPairs();
            calculation.FillGearPairs(calculation.CalculateParam(gear, gear.BuildVersion).First(), pairs, gear.BuildVersion);

            gear.Parameters.SatelliteGearCount = 4;
            var planetary = calculation.CalculateParam(gear, gear.BuildVersion).First();
            calculation.FillGearPairs(planetary, pairs, planetary.BuildVersion);

            Assert.Equal(3, pairs.Satellites.Count);    // the sun pair holds the first planet
            Assert.All(pairs.Satellites, p => Assert.True(p.Parameters.IsMechanism));
        }

        [Fact]
        public void NumericalControlFallsBackToTheLastVariantForAStaleSelection()
        {
            // A tooth-count selection kept from an earlier, larger pair is beyond the variants of 20/40.
            var pair = DefaultPair();
            SpurPair(pair.Parameters, 20, 40, 2);
            var control = pair.Parameters.OperatingCharacteristics.StandardizedControlParameters;
            control.SelectedPinionNumberOfTeethInGeneralNormal = 50;
            control.SelectedGearNumberOfTeethInGeneralNormal = 50;
            var gears = GeometryCalculation.Calculate(pair, new CalculationOptions(), new OffsetOptimisation());

            var numerical = StandardParametersNumerical.CalculateParamNumerical(pair.Parameters, gears).NumberTeethInGeneralNormalForLowerLimit;

            Assert.Equal(numerical.Pinion.Values.Count - 1, numerical.Pinion.SelectedIndex);
            Assert.Equal(numerical.Gear.Values.Count - 1, numerical.Gear.SelectedIndex);
        }

        private sealed class PanelData : TFlex.Dialogs.IControlsData
        {
            public void UpdateAvailability() { }
            public void TriggerInputChanged(object sender = null) { }
        }

        [Fact]
        public void GearingPanelKeepsThePinionToolChoiceThroughLoadAndSave()
        {
            // The tool group of the gearing panel (Controls.BuildToolControl): loading a pair and
            // saving it unchanged keeps whether the pinion shares the gear's tool. The panel's
            // lists need the loaded plug-in.
            using var session = new ExampleHost.Session(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "gears-tests-" + Guid.NewGuid().ToString("N")));
            var data = new PanelData();
            var tools = new ToolControlsGroup(data, new GeometricParametersGroup(StandardValuesLoader.Instance, data, BuildType3DSelectControl.BuildMode.Both));
            var pair = DefaultPair();
            foreach (bool shared in new[] { false, true })
            {
                pair.Parameters.GearManufacturingTypePinionAsGear = shared;
                tools.LoadInput(pair);
                tools.SaveFromControls(pair);

                Assert.Equal(shared, pair.Parameters.GearManufacturingTypePinionAsGear);
                Assert.Equal(!shared, tools.ToolTypeSelectControlPinion.IsEnabled);
            }
        }

        [Fact]
        public void EditingACopiedPairLeavesTheCoefficientsOfTheOriginal()
        {
            // The working copy an edit starts from (GearPair.Assign), with a GOST factor overridden.
            var pair = DefaultPair();
            var copy = new GearPair();
            copy.Parameters.Assign(pair.Parameters);
            var edited = copy.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            edited.ContactCoefficients.CoefficientKH.Value = 2;
            edited.BendingCoeffs.CoefficientKF.Value = 3;
            edited.ContactStresses.SHminPair.Pinion.Value = 4;
            copy.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.FactorKAContact.Value = 5;

            var original = pair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Gost;
            Assert.Equal(1, original.ContactCoefficients.CoefficientKH.Value);
            Assert.Equal(1, original.BendingCoeffs.CoefficientKF.Value);
            Assert.Equal(1, original.ContactStresses.SHminPair.Pinion.Value);
            Assert.Equal(1, pair.Parameters.OperatingCharacteristics.StandardizedOperatingParameters.Iso.ContactCoefficients.FactorKAContact.Value);
        }
    }
}
