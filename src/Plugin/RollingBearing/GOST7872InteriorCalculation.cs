/*
 * Works out the internal geometry of a thrust ball bearing from its catalogue dimensions, then
 * builds its rings, ball rows and optional separators from that geometry. Calculate must run
 * before GetAssembly. Calculate reads the dataset, takes a design version from the designation,
 * derives the ball size, ball count, ring heights and separator sizes, and stores them in the
 * internal fields. GetAssembly reads those fields to stack the parts along the axis. Version 3
 * builds three rings and two ball rows; other versions build two rings and one row, plus an
 * aligning seat race for version 1.
 */
using System;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using static System.Double;

namespace TFlex.Gears.Plugin.RollingBearing
{
    class GOST7872InteriorCalculation : RollingBearingInteriorCalculation
    {
        /// <summary>
        /// Design version taken from the designation; it decides which dataset columns are read and
        /// which parts GetAssembly creates.
        /// </summary>
        internal int designVersion;
        /// <summary>
        /// Calculate and GetAssembly add separators only when this is true.
        /// </summary>
        internal bool areSeparatorsUsed;
        /// <summary>
        /// Dimensions copied from the dataset in Calculate. D1 and d1 are the loose-ring bore and
        /// the tight-ring outer diameter. Dm and dm are the middle-ring diameters used only by
        /// version 3.
        /// </summary>
        internal double D, D1, d, d1, Dm, dm, H, Href, r, r1, C1, D2, D3, H1, sphS, sphR, Dw;
        internal int z;
        /// <summary>
        /// Values derived in Calculate: ring and middle heights, groove radius and depth, separator
        /// height, pitch and diameters, seat diameter and seat width.
        /// </summary>
        internal double B1, Rg, g, B, Hs, Ps, Ds, ds, Dws, J;

        public GOST7872InteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly) : base(modelData, input, assembly)
        {
        }

        /// <summary>
        /// Fills every derived field and the part counts on Assembly, and always returns true.
        /// </summary>
        public override bool Calculate()
        {
            // Флаг первого ряда
            int isFirstRow = 1;
            // Параметры из типа подшипника
            var data = ModelData.AssemblyModelData.Dataset as GOST7872Type;
            // Получение версии конструкции
            string designation = data.Designation.Value;
            // Проверка флага исполнения
            bool isLoose = designation.LastIndexOf('Н') == designation.Length - 1;
            // Отрезание исполнения для дальнейшего вычисления версии исполнения
            if (isLoose)
            {
                // The trailing letter is removed so the design version is computed from the base
                // designation only.
                designation = designation.Substring(0, designation.Length - 1);
            }
            designVersion = Utilities.GetGOSTDesignVersion(designation);

            // Размеры из типа подшипника
            d = data.InnerDiameter_d.Value;
            D = data.OuterDiameter_D.Value;
            H = data.Length_B.Value;
            Href = data.ReferenceLength_Href.Value;
            r = data.FilletRadius_r.Value;
            r1 = data.FilletRadius_r1.Value;
            C1 = data.HeightSupporting_C1.Value;
            D2 = data.OuterDiameterSupporting_D2.Value;
            D3 = data.InnerDiameterSupporting_D3.Value;
            H1 = data.HeightTotal_H1.Value;
            sphR = data.SphereRadius_R.Value;
            sphS = data.SphereCenter_S.Value;
            // Diameter sources depend on both flags. For version 3, d1 is always D. Dm is read
            // from the dataset only for the loose variant and is otherwise D. Versions 1 and 2
            // take D1 and d1 from the tolerance columns whether loose or not.
            if (isLoose)
            {
                if (designVersion == 3)
                {
                    D1 = data.InnerDiameterLoose_D1smin.Value;
                    d1 = D;
                    dm = data.InnerDiameterTight_d2.Value;
                    Dm = data.OuterDiameterTight_d3max.Value;
                    B = data.HeightTight_B.Value;
                }
                else
                {
                    D1 = data.InnerDiameterLoose_D1smin.Value;
                    d1 = data.OuterDiameterTight_d1smax.Value;
                }
            }
            else
            {
                if (designVersion == 3)
                {
                    D1 = data.InnerDiameterLoose_D1.Value;
                    d1 = D;
                    dm = data.InnerDiameterTight_d2.Value;
                    Dm = D;
                    B = data.HeightTight_B.Value;
                }
                else
                {
                    if (designVersion == 1 || designVersion == 2)
                    {
                        D1 = data.InnerDiameterLoose_D1smin.Value;
                        d1 = data.OuterDiameterTight_d1smax.Value;
                    }
                    else
                    {
                        D1 = data.InnerDiameterLoose_D1.Value;
                        d1 = D;
                    }
                }
            }

            // Выбор исполнения и посадки
            double DwTheoretical;
            if (designVersion == 3)
            {
                // Double-direction ball size comes from the radial gap. For example, D = 100 and
                // D1 = 80 give 8 before snapping to a standard size.
                DwTheoretical = 0.4 * (D - D1);
                // Version 3 has three rings, two ball rows and two separators. Other versions
                // start at two rings and one row, and version 1 adds a third ring for the aligning
                // seat race.
                Assembly.numberOfRings = 3;
                Assembly.numberOfRollingBodies = 2;
                if (areSeparatorsUsed)
                {
                    Assembly.numberOfSeparators = 2;
                }
            }
            else
            {
                // Single-direction ball size comes from the height. For example, H = 20 gives 10.4
                // before snapping.
                DwTheoretical = 0.52 * H;
                Assembly.numberOfRings = 2;
                Assembly.numberOfRollingBodies = 1;
                if (areSeparatorsUsed)
                {
                    Assembly.numberOfSeparators = 1;
                }
                if (designVersion == 1)
                {
                    Assembly.numberOfRings += 1;
                }
            }
            Dw = Utilities.FindNearestStandardBallDiameter(DwTheoretical);
            double coef = 0;
            if (isFirstRow == 0)
            {
                coef = 1.085 + 1.1 / Dw;
            }
            else
            {
                coef = 1.035 + 0.4 / Dw;
            }
            // Ball count is the pitch circumference π·(D+d)/2 divided by the spacing coef·Dw. For
            // example, D = 100, d = 60 and Dw = 10 give coef 1.075, so 251.33 / 10.75 = 23.38,
            // which rounds to 23.
            double zTheoretical = Math.PI / 2 * (D + d) / (coef * Dw);
            z = (int)Math.Round(zTheoretical);
            if (isFirstRow == 1)
            {
                // In the first row an odd count drops by one, so 23 becomes 22.
                if (z % 2 == 1)
                {
                    z = z - 1;
                }
            }
            // Groove radius and groove depth scale with the ball. Dw = 10 gives Rg = 5.4 and g =
            // 1.
            Rg = 0.54 * Dw;
            g = 0.1 * Dw;
            if (designVersion == 3)
            {
                // B is chosen so the stacked parts fill exactly H. The tight ring B1, ball gap
                // Dw−2g, middle ring B, ball gap Dw−2g and loose ring B1 sum to H.
                B1 = 0.5 * Href - 0.4 * Dw;
                B = H - 2 * (B1 - 2 * g) - 2 * Dw;
            }
            else
            {
                // Two rings of B1 plus one ball gap Dw−2g add up to H. For example, H = 20 and Dw
                // = 10 give B1 = 6 and a loose ring spanning 14 to 20.
                B1 = 0.5 * H - 0.4 * Dw;
            }
            // Separator height is a larger share of the ball for balls up to 15.875.
            if (Dw <= 15.875)
            {
                Hs = 0.55 * Dw;
            }
            else
            {
                Hs = 0.5 * Dw;
            }
            // Pitch diameter is the mean of the outer and bore diameters.
            Ps = 0.5 * (D + d);
            double permlnitX1 = 0;
            if (Dw <= 19.05)
            {
                permlnitX1 = 1.35;
            }
            else
            {
                permlnitX1 = 1.25;
            }
            // Separator diameters sit symmetrically about Ps. For example, Ps = 80 and Dw = 10
            // give Ds = 93.5 and ds = 66.5.
            Ds = Ps + permlnitX1 * Dw;
            ds = 2 * Ps - Ds;
            double permlnitX = 0;
            // Clearance added to the ball for the separator seat, chosen by size band. Dw ≤ 3
            // fails the first test and takes 0.17. Dw above 50 keeps 0, so Dws equals Dw.
            if ((Dw <= 7) && (Dw > 3))
            {
                permlnitX = 0.15;
            }
            else if (Dw <= 9.5)
            {
                permlnitX = 0.17;
            }
            else if (Dw <= 17.4)
            {
                permlnitX = 0.2;
            }
            else if (Dw <= 20.6)
            {
                permlnitX = 0.2;
            }
            else if (Dw <= 28.6)
            {
                permlnitX = 0.3;
            }
            else if (Dw <= 50)
            {
                permlnitX = 0.4;
            }
            Dws = Dw + permlnitX;
            // J is the chord where a sphere of diameter Dws meets the separator faces at height
            // Hs. For example, Dws = 10.2 and Hs = 5.5 give about 8.59.
            J = 2 * Math.Sqrt(Math.Pow(0.5 * Dws, 2) - Math.Pow(0.5 * Hs, 2));
            return true;
        }

        /// <summary>
        /// Uses the fields filled by Calculate. Each part's OffsetX is its axial start, with the
        /// tight ring at zero and later parts stacked above it.
        /// </summary>
        public override bool GetAssembly()
        {
            if (designVersion == 3)
            {
                Ring TightRing = new ThrustBallRollingBearingTightRing()
                {
                    Length_B = B1,
                    OuterDiameter_D = d1,
                    InnerDiameter_d = d,
                    FilletRadius_r = r,
                    OffsetX = 0,
                    TrackDiameter_D1 = Ps,
                    TrackRadius_R = Rg,
                    Indentation_g = g
                };
                TightRing.CalculateOutParamenters();
                // Each ball sinks g into both grooves, so the middle ring starts one ball gap of
                // Dw−2g above the tight ring's top.
                Ring MiddleRing = new ThrustBallRollingBearingMiddleRing()
                {
                    Length_B = B,
                    OuterDiameter_D = Dm,
                    InnerDiameter_d = dm,
                    FilletRadius_r = r,
                    OffsetX = B1 + Dw - 2 * g,
                    TrackDiameter_D1 = Ps,
                    TrackRadius_R = Rg,
                    Indentation_g = g
                };
                MiddleRing.CalculateOutParamenters();
                // The loose ring starts above the middle ring plus a second ball gap.
                Ring LooseRing = new ThrustBallRollingBearingLooseRing()
                {
                    Length_B = B1,
                    OuterDiameter_D = D,
                    InnerDiameter_d = D1,
                    FilletRadius_r = r,
                    OffsetX = B1 + 2 * Dw - 4 * g + B,
                    TrackDiameter_D1 = Ps,
                    TrackRadius_R = Rg,
                    Indentation_g = g,
                    SphereRadius_R = sphR,
                    SpherePosition_S = sphS
                };
                LooseRing.CalculateOutParamenters();
                Assembly.Rings.Add(LooseRing);
                Assembly.Rings.Add(MiddleRing);
                Assembly.Rings.Add(TightRing);

                // Ball-row centres sit half a gap above the ring below them. The upper row is
                // centred at B1+Dw/2−g, and the lower row lies one middle ring and one gap
                // further.
                RollingBody upperRollingBodies = new BallRollingBodiesRow()
                {
                    PitchDiameter_dm = Ps,
                    OffsetX = B1 + Dw / 2 - g,
                    BallDiameter_Dw = Dw,
                    NumberOfBodiesInARow_z = z
                };
                upperRollingBodies.CalculateOutParamenters();
                RollingBody lowerRollingBodies = new BallRollingBodiesRow()
                {
                    PitchDiameter_dm = Ps,
                    OffsetX = B1 + 1.5 * Dw - 3 * g + B,
                    BallDiameter_Dw = Dw,
                    NumberOfBodiesInARow_z = z
                };
                lowerRollingBodies.CalculateOutParamenters();
                Assembly.RollingBodies.Add(upperRollingBodies);
                Assembly.RollingBodies.Add(lowerRollingBodies);

                if (areSeparatorsUsed)
                {
                    // Each separator is centred on a ball row by subtracting Hs/2 from the row
                    // centre. This one is centred on the lower row.
                    Separator TightSeparator = new ThrustBallRollingBearingSeparator()
                    {
                        Length_B = Hs,
                        OuterDiameter_D = Ds,
                        InnerDiameter_d = ds,
                        OffsetX = B1 - 3 * g + B - Hs / 2 + 1.5 * Dw,
                        PitchDiameter_dm = Ps,
                        BallSeatDiameter_Dws = Dws,
                        NumberOfBodiesInARow_z = z
                    };
                    TightSeparator.CalculateOutParamenters();
                    Assembly.Separators.Add(TightSeparator);

                    // Centred on the upper ball row.
                    Separator LooseSeparator = new ThrustBallRollingBearingSeparator()
                    {
                        Length_B = Hs,
                        OuterDiameter_D = Ds,
                        InnerDiameter_d = ds,
                        OffsetX = B1 - g - Hs / 2 + Dw / 2,
                        PitchDiameter_dm = Ps,
                        BallSeatDiameter_Dws = Dws,
                        NumberOfBodiesInARow_z = z
                    };
                    LooseSeparator.CalculateOutParamenters();
                    Assembly.Separators.Add(LooseSeparator);
                }
            }
            else
            {
                // The loose ring sits one ball gap above the tight ring.
                Ring LooseRing = new ThrustBallRollingBearingLooseRing()
                {
                    Length_B = B1,
                    OuterDiameter_D = D,
                    InnerDiameter_d = D1,
                    FilletRadius_r = r,
                    OffsetX = B1 + Dw - 2 * g,
                    TrackDiameter_D1 = Ps,
                    TrackRadius_R = Rg,
                    Indentation_g = g,
                    SphereRadius_R = sphR,
                    SpherePosition_S = sphS
                };
                LooseRing.CalculateOutParamenters();
                Ring TightRing = new ThrustBallRollingBearingTightRing()
                {
                    Length_B = B1,
                    OuterDiameter_D = d1,
                    InnerDiameter_d = d,
                    FilletRadius_r = r,
                    OffsetX = 0,
                    TrackDiameter_D1 = Ps,
                    TrackRadius_R = Rg,
                    Indentation_g = g
                };
                TightRing.CalculateOutParamenters();
                Assembly.Rings.Add(LooseRing);
                Assembly.Rings.Add(TightRing);

                if (designVersion == 1)
                {
                    // Placed at H1−C1 so its top face reaches the total height H1.
                    Ring AligningSeatRace = new ThrustBallRollingBearingAligningSeatRace()
                    {
                        Length_B = C1,
                        OuterDiameter_D = D2,
                        InnerDiameter_d = D3,
                        FilletRadius_r = r,
                        OffsetX = H1 - C1,
                        SphereRadius_R = sphR,
                        SpherePosition_S = sphS
                    };
                    AligningSeatRace.CalculateOutParamenters();
                    Assembly.Rings.Add(AligningSeatRace);
                }

                // The single row is centred halfway through the ball gap.
                RollingBody upperRollingBodies = new BallRollingBodiesRow()
                {
                    PitchDiameter_dm = Ps,
                    OffsetX = B1 + Dw / 2 - g,
                    BallDiameter_Dw = Dw,
                    NumberOfBodiesInARow_z = z
                };
                upperRollingBodies.CalculateOutParamenters();
                Assembly.RollingBodies.Add(upperRollingBodies);

                if (areSeparatorsUsed)
                {
                    // Centred on the single ball row.
                    Separator TightSeparator = new ThrustBallRollingBearingSeparator()
                    {
                        Length_B = Hs,
                        OuterDiameter_D = Ds,
                        InnerDiameter_d = ds,
                        OffsetX = B1 - g - Hs / 2 + Dw / 2,
                        PitchDiameter_dm = Ps,
                        BallSeatDiameter_Dws = Dws,
                        NumberOfBodiesInARow_z = z
                    };
                    TightSeparator.CalculateOutParamenters();
                    Assembly.Separators.Add(TightSeparator);
                }
            }

            return true;
        }

        /// <summary>
        /// Reports that an interior always exists for this bearing type.
        /// </summary>
        public override bool DoesInteriorExist()
        {
            return true;
        }
    }
}
