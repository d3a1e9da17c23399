/*
 * Derives the interior geometry of a bearing from its dataset values. The designation string gives
 * the design version and the series. The outer diameter, bore and width give the pitch diameter, a
 * standard ball size, the ball count, the groove radii and the track and shoulder diameters.
 * Calculate must run first and stores these values in the fields. GetAssembly then reads those
 * fields to build the outer ring, the inner ring, an optional snap ring and one ball row. Design
 * version 5 adds the snap ring, whose groove and ring sizes come from GOST2893SnapRing.
 */
using System;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using Ring = TFlex.Gears.Plugin.Connector.RollingBearing.Ring;


namespace TFlex.Gears.Plugin.RollingBearing
{
    class GOST8338InteriorCalculation : RollingBearingInteriorCalculation
    {
        internal int series;
        internal int widthSeries;
        internal int designVersion;

        internal double D;
        internal double d;
        internal double B;
        internal double dm;
        internal double Dw;
        internal int z;
        internal double Router;
        internal double Rinner;
        internal double D1;
        internal double d1;
        internal double D2;
        internal double d2;

        /// <summary>
        /// These hold the snap ring groove in the outer ring (a, b, D1, r0) and the ring itself
        /// (D2, D3, f, g, x, r2). They are written only when designVersion is 5; otherwise they
        /// keep their previous values, which are zero on a new instance.
        /// </summary>
        internal double snapRing_a;
        internal double snapRing_b;
        internal double snapRing_D1;
        internal double snapRing_r0;

        internal double snapRing_D2;
        internal double snapRing_D3;
        internal double snapRing_f;
        internal double snapRing_g;
        internal double snapRing_x;
        internal double snapRing_r2;

        public GOST8338InteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly) : base(modelData, input, assembly) { }
        public override bool Calculate()
        {
            GOST8338Type dataset = ModelData.AssemblyModelData.Dataset as GOST8338Type;
            string fullDesignation = dataset.Designation.Value;
            series = Utilities.GetGOSTDiameterSeries(fullDesignation);
            widthSeries = Utilities.GetGOSTWidthSeries(fullDesignation);
            designVersion = Utilities.GetGOSTDesignVersion(fullDesignation);

            // Two rings and one ball row are the default; design version 5 counts a third ring,
            // matching the snap ring that GetAssembly adds.
            Assembly.numberOfRings = 2;
            Assembly.numberOfRollingBodies = 1;

            if (designVersion == 5)
                Assembly.numberOfRings = 3;

            D = dataset.OuterDiameter_D.Value;
            d = dataset.InnerDiameter_d.Value;
            B = dataset.Length_B.Value;

            // Half the difference of the outer and bore diameters is the radial section height.
            // The raw ball diameter is 60 % of it for bores under 45 and 63.5 % otherwise, before
            // snapping to the standard table. Example: D = 62 and d = 30 give 16, dm = 46 and a
            // raw ball diameter of 9.6.
            double grooveDepth = 0.5 * (D - d);
            dm = 0.5 * (D + d);
            double rawDiameter = 0;
            if (d < 45)
                rawDiameter = 0.6 * grooveDepth;
            else
                rawDiameter = 0.635 * grooveDepth;
            Dw =  Utilities.FindNearestStandardBallDiameter(rawDiameter);

            // asin(Dw/dm) is half the angle one ball subtends at the pitch circle, so 0.5 * phi
            // divided by it counts the balls that fit in phi degrees, plus one. Example: Dw = 10
            // and dm = 50 give asin 0.2 = 11.54°, then 93 / 11.54 = 8.06, plus one is 9.06, and
            // Math.Round gives z = 9; exact halves round to even.
            double phi = 186;
            double rawBallsCount = 0.5 * phi / TFlex.Gears.Plugin.Connector.Wheel.Utilities.ToDegrees(Math.Asin(Dw / dm)) + 1;

            z = (int)Math.Round(rawBallsCount);

            

            // calculation of Rinner and Router
            Router = 0;
            Rinner = 0;
            // Three Dw bands set the radius ratio, which shrinks as the balls grow: up to 1.58 it
            // is 0.54, up to 4.763 it is 0.525, and above that 0.515. Both raceways share the
            // value; for example Dw = 6 gives 3.09.
            if (Dw <= 1.58)
            {
                Router = 0.54 * Dw;
                Rinner = 0.54 * Dw;
            }
            else if (Dw <= 4.763)
            {
                Router = 0.525 * Dw;
                Rinner = 0.525 * Dw;
            }
            else
            {
                Router = 0.515 * Dw;
                Rinner = 0.515 * Dw;
            }


            // calculation of D1(track diameter outer), d1(track diameter inner)
            D1 = dm + Dw;
            // The ball centre lies on dm, so each raceway bottom is Dw away from it in diameter;
            // dm = 46 and Dw = 9.5 give D1 = 55.5 and d1 = 36.5.
            d1 = dm - Dw;


            // calculation of D2 (inner shoulder diameter), d2(outer shoulder diameter)
            double outerShoulderDiameterCoefficient = 0.4;
            double innerShoulderDiameterCoefficient = 0.4;
            // Each shoulder rises 0.4 Dw in diameter, which is 0.2 Dw radially, from its raceway
            // bottom, so the groove depth scales with the ball; Dw = 10 gives D2 = D1 - 4 and d2 =
            // d1 + 4.
            D2 = D1 - outerShoulderDiameterCoefficient * Dw;
            d2 = d1 + innerShoulderDiameterCoefficient * Dw;

            if (designVersion == 5)
            {
                GOST2893SnapRing snapRing = new GOST2893SnapRing();
                // A false result from the snap ring lookup becomes Calculate's result, and the
                // snap fields are left unchanged.
                if (!snapRing.CalculateData(D, B, series, widthSeries))
                    return false;
                snapRing_a = snapRing.snapRing_a;
                snapRing_b = snapRing.snapRing_b;
                snapRing_D1 = snapRing.snapRing_D1;
                snapRing_r0 = snapRing.snapRing_r0;
                snapRing_D2 = snapRing.snapRing_D2;
                snapRing_D3 = snapRing.snapRing_D3;
                snapRing_f = snapRing.snapRing_f;
                snapRing_g = snapRing.snapRing_g;
                snapRing_x = snapRing.snapRing_x;
                snapRing_r2 = snapRing.snapRing_r2;
            }

            return true;
        }
        /// <summary>
        /// Reads only the fields Calculate set, so Calculate has to succeed first. Parts are added
        /// in the order outer ring, inner ring, optional snap ring, then one ball row centred at B
        /// / 2. CalculateOutParamenters runs on each part once its properties are set.
        /// </summary>
        public override bool GetAssembly()
        {
            GOST8338Type dataset = ModelData.AssemblyModelData.Dataset as GOST8338Type;

            // Both rings take their unspecified radius as 0.33 of the dataset fillet r. The snap
            // groove values go to the outer ring for every design version.
            Ring outerRing = new OuterBallRadialRing()
            {
                DesignVersion = designVersion,
                Length_B = B,
                OuterDiameter_D = D,
                TrackDiameter_D1 = D1,
                TrackRadius_R_outer = Router,
                InnerShoulderDiameter_D2 = D2,
                FilletRadius_r = dataset.FilletRadius_r.Value,
                FilletRadius_r1 = dataset.FilletRadius_r1.Value,
                UnspecifiedRadius_uR = dataset.FilletRadius_r.Value * 0.33,
                SnapRingOffset_a = snapRing_a,
                SnapRingGrooveWidth_b = snapRing_b,
                SnapRingGrooveInnerDiameter_D1 = snapRing_D1,
                SnapRingGrooveRadius_r0 = snapRing_r0
            };
            outerRing.CalculateOutParamenters();

            Ring innerRing = new InnerBallRadialRing()
            {
                DesignVersion = designVersion,
                Length_B = B,
                InnerDiameter_d = d,
                TrackDiameter_d1 = d1,
                TrackRadius_R_inner = Rinner,
                OuterShoulderDiameter_d2 = d2,
                FilletRadius_r = dataset.FilletRadius_r.Value,
                UnspecifiedRadius_uR = dataset.FilletRadius_r.Value * 0.33
            };
            innerRing.CalculateOutParamenters();

            Assembly.Rings.Add(outerRing);
            Assembly.Rings.Add(innerRing);
            if (designVersion == 5)
            {
                Ring snapRing = new SnapRing()
                {
                    Length_B = snapRing_f,
                    InnerDiameter_d = snapRing_D3,
                    OuterDiameter_D = snapRing_D2,
                    FilletRadius_r = snapRing_r2,
                    Gap_g = snapRing_g,
                    PositioningOffset_x = snapRing_x
                };
                snapRing.CalculateOutParamenters();
                Assembly.Rings.Add(snapRing);
            }

            
            RollingBody rollingBodies = new BallRollingBodiesRow()
            {
                PitchDiameter_dm = dm,
                OffsetX = B / 2,
                BallDiameter_Dw = Dw,
                NumberOfBodiesInARow_z = z
            };

            rollingBodies.CalculateOutParamenters();

            Assembly.RollingBodies.Add(rollingBodies);

            return true;
        }
        public override bool DoesInteriorExist()
        {

            // This local series shadows the field and is parsed by GOSTDesignation rather than by
            // the Utilities methods used in Calculate. Series 2, 3 and 4 are accepted for any
            // bore, series 1 only for bores under 45, and every other series is rejected.
            int series = new GOSTDesignation(ModelData.AssemblyModelData.Dataset.Designation.Value).GetDiameterSeries();
            double innerDiameter = ModelData.AssemblyModelData.Dataset.InnerDiameter_d.Value;
            if (series == 2 || series == 3 || series == 4)
                return true;
            else if (series == 1 && innerDiameter < 45)
                return true;

            return false;
        }

    }
}
