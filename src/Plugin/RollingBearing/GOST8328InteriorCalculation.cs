/*
 * Sizes the interior of a cylindrical roller bearing from a GOST 8328 dataset entry. Calculate
 * reads the diameters and width and rejects diameter series other than 2 and 3. It then derives
 * roller diameter and count, track and shoulder diameters, chamfer sizes and roller sphere radius,
 * and for design version 69 takes snap-ring sizes from GOST2893SnapRing, storing everything in
 * fields. GetAssembly must follow a successful Calculate: it builds outer and inner rings, a
 * loose-rib ring for design versions 5, 6, 9 and 69, a snap ring for 69, and one roller row, and
 * appends them to the shared assembly. DoesInteriorExist applies the same series check using the
 * designation alone.
 */
using System;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Класс, производящий построение подшипника ГОСТ 8328
    /// </summary>
    class GOST8328InteriorCalculation : RollingBearingInteriorCalculation
    {
        public GOST8328InteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly)
            : base(modelData, input, assembly)
        {
        }

        #region Параметры подшипника

        internal int series;
        internal int designVersion;
        /// <summary>
        /// Set true in Calculate for design versions 5, 6, 9 and 69; GetAssembly then adds a
        /// loose-rib ring.
        /// </summary>
        internal bool isWithLooseRib;

        internal double D, d, B, dm, Dw;
        internal int z;
        /// <summary>
        /// R is the roller sphere radius; rFacet is the roller fillet radius looked up from Dw.
        /// </summary>
        internal double R, rFacet;
        internal double D1, d1, D2, d2;
        /// <summary>
        /// Chamfer radius, offset and width, shared by the outer, inner and loose-rib rings.
        /// </summary>
        internal double r, t1, t2;
        /// <summary>
        /// Shoulder width: the ring width left on each side of the roller, halved.
        /// </summary>
        internal double shW;

        //Параметры стопорного кольца
        internal double snapRing_a, snapRing_b, snapRing_D1, snapRing_r0;
        /// <summary>
        /// Filled from GOST2893SnapRing only for design version 69; for other versions Calculate
        /// does not set them, yet the outer ring still receives whatever they hold, zero by
        /// default.
        /// </summary>
        internal double snapRing_D2, snapRing_D3, snapRing_f, snapRing_g, snapRing_x, snapRing_r2;

        #endregion

        #region Подборка данных и подготовка к передаче в параметрическую модель
        /// <summary>
        /// Подбор параметров корпуса и вала выбранного типоразмера
        /// </summary>
        /// <returns>true, если расчёт выполнен успешно, и false, если ошибка</returns>
        public override bool Calculate()
        {
            #region Присвоение ГОСТ-подшипнику введённых данных

            GOST8328Type gostDataset = ModelData.AssemblyModelData.Dataset as GOST8328Type;
            string inDesignation = gostDataset.Designation.Value;
            // Design version drives the ring count, the loose rib, the roller-count formula and
            // the snap ring below.
            designVersion = Utilities.GetGOSTDesignVersion(inDesignation);

            //Есть ли заплечники
            if (designVersion == 5 || designVersion == 6 || designVersion == 9 || designVersion == 69)
            { isWithLooseRib = true; }

            //Число колец и число рядов тел качения
            if (!isWithLooseRib)
            { Assembly.numberOfRings = 2; }
            else
            { Assembly.numberOfRings = 3; }

            // Version 69 has both the loose rib and a snap ring, so four rings, added in the order
            // outer, inner, loose rib, snap ring.
            if (designVersion == 69)
            { Assembly.numberOfRings = 4; }

            Assembly.numberOfRollingBodies = 1;

            //Веремнные переменные с параметрами
            D = gostDataset.OuterDiameter_D.Value;
            d = gostDataset.InnerDiameter_d.Value;
            B = gostDataset.Length_B.Value;

            //Проверяем наличие серии в данном расчёте
            series = Utilities.GetGOSTDiameterSeries(inDesignation);
            // Series other than 2 or 3 return false here, after the ring counts and D, d and B
            // have already been set; nothing later in Calculate runs.
            if (series != 2 && series != 3)
            { return false; }

            //Средний диаметр
            dm = 0.5 * (D + d);

            //Диаметр ролика
            double maxCylRadius = 0;
            // The roller target is 0.28·(D − d) for radial sections under 115 and 0.27·(D − d)
            // otherwise; e.g. D = 100, d = 50 gives 14, with dm = 75.
            if (D - d < 115)
            { maxCylRadius = 0.28d * (D - d); }
            else
            { maxCylRadius = 0.27d * (D - d); }

            // Dw is the value the lookup returns for that target, and rFacet is then chosen from
            // that Dw.
            Dw = Utilities.FindNearestStandardRollerDiameter(maxCylRadius);
            rFacet = Utilities.FindRollerFilletRadiusByDiameter(Dw, true);

            //Внутренний диаметр внешнего и диаметр внешний внутреннего колец
            D1 = dm + Dw;
            // The track diameters are dm ± Dw; with Dw = 14 this gives D1 = 89 and d1 = 61.
            d1 = dm - Dw;

            //Диаметр заплечика
            if (series == 2)
            {
                // For the example: D2 = 89 − 3.5 − 1 = 84.5 and d2 = 61 + 4.2 + 0.8 = 66.
                D2 = D1 - 0.25d * Dw - 1;
                d2 = d1 + 0.3d * Dw + 0.8;
            }
            else //series == 3
            {
                // Only series 2 and 3 reach this point, so the else branch always means series 3,
                // which uses larger factors and smaller constants.
                D2 = D1 - 0.28d * Dw - 0.5;
                d2 = d1 + 0.34d * Dw + 0.6;
            }

            //Округлим диаметры заплечика
            double step = 0.1;
            // The rounding step is picked from D2 alone (0.1 up to 120, 0.5 up to 180, 1.0 above)
            // and applied to d2 as well; 84.5 gives step 0.1.
            if (D2 <= 120)
            { step = 0.1; }
            else if(D2 <= 180)
            { step = 0.5; }
            else
            { step = 1.0; }

            D2 = Utilities.RoundWihPrecision(D2, step);
            d2 = Utilities.RoundWihPrecision(d2, step);

            //Радиус фаски r, высота t1, ширину t2
            if (Dw < 6)
            {
                // Chamfer sizes come from a step table on Dw with exclusive upper bounds; Dw = 14
                // falls in the under-15 band, giving r = 0.5, t1 = 0.23 and t2 = 0.8.
                r = 0.15;
                t1 = 0.15;
                t2 = 0.3;
            }
            else if (Dw < 10)
            {
                r = 0.25;
                t1 = 0.25;
                t2 = 0.5;
            }
            else if (Dw < 15)
            {
                r = 0.5;
                t1 = 0.23;
                t2 = 0.8;
            }
            else if (Dw < 24)
            {
                r = 0.6;
                t1 = 0.33;
                t2 = 1.0;
            }
            else if (Dw < 32)
            {
                r = 1.0;
                t1 = 0.32;
                t2 = 1.5;
            }
            else if (Dw < 40)
            {
                r = 1.25;
                t1 = 0.57;
                t2 = 2.0;
            }
            else if (Dw < 64)
            {
                r = 1.5;
                t1 = 0.82;
                t2 = 2.5;
            }
            else if (Dw < 100)
            {
                r = 1.75;
                t1 = 1.06;
                t2 = 3.0;
            }
            else
            {
                r = 2.0;
                t1 = 1.31;
                t2 = 3.5;
            }

            //Радиус сферы ролика
            double alpha = 1.5;
            // The inner shoulder height above the track minus the chamfer width; in the example
            // (66 − 61)/2 − 0.8 = 1.7.
            double insidedOffset = (d2 - d1) / 2 - t2 ;
            // Divides half the roller diameter, less half that offset and the chamfer width, by
            // sin 1.5°: (7 − 0.85 − 0.8) / 0.02618 ≈ 204.4.
            R = (0.5 * Dw - 0.5 * insidedOffset - t2) / Math.Sin(Utilities.ToRadians(alpha));

            //Количество роликов в ряду
            double zMax = 2.6d * dm / Dw;
            // Version 10 uses the full circumference π·dm/Dw instead of 2.6·dm/Dw; for dm = 75 and
            // Dw = 14 that is 16.83 against 13.93.
            if(designVersion == 10)  //По другой формуле можно найти максимальное количество роликов в подшипнике типа NNU
            { zMax = Math.PI * dm / Dw; }

            // Math.Round rounds to the nearest integer, with midpoints going to even, so 13.93
            // gives 14 and 16.83 gives 17; the count can round up.
            z = (int)Math.Round(zMax);

            //Расчёт высоты заплечника
            shW = (B - Dw) / 2;

            //Если есть стопорное кольцо, находим его параметры
            if (designVersion == 69)
            {
                GOST2893SnapRing snapRing = new GOST2893SnapRing();
                // A failed snap-ring calculation for this D, B and series makes Calculate return
                // false and leaves the snap-ring fields unchanged.
                if (!snapRing.CalculateData(this.D, this.B, this.series, 0))
                { return false; }

                // All ten sizes are copied into fields so that GetAssembly can build the groove on
                // the outer ring and the separate snap ring.
                this.snapRing_a = snapRing.snapRing_a;
                this.snapRing_b = snapRing.snapRing_b;
                this.snapRing_D1 = snapRing.snapRing_D1;
                this.snapRing_r0 = snapRing.snapRing_r0;
                this.snapRing_D2 = snapRing.snapRing_D2;
                this.snapRing_D3 = snapRing.snapRing_D3;
                this.snapRing_f = snapRing.snapRing_f;
                this.snapRing_g = snapRing.snapRing_g;
                this.snapRing_x = snapRing.snapRing_x;
                this.snapRing_r2 = snapRing.snapRing_r2;
            }

            #endregion

            return true;
        }

        #endregion

        #region Получение данных для построения подшипника

        /// <summary>
        /// Получение данных для построения
        /// </summary>
        /// <returns>true - получение данных успешно, false - возникла ошибка</returns>
        public override bool GetAssembly()
        {
            #region Присвоение ГОСТ-подшипнику введённых данных

            // Only the minimum fillet radii are read from the dataset; everything else comes from
            // Calculate.
            GOST8328Type gostDataset = ModelData.AssemblyModelData.Dataset as GOST8328Type;
            #endregion

            //Параметры внешнего кольца
            Connector.RollingBearing.Ring outerRing = new OuterCylinderRollingBearingRing()
            {
                DesignVersion = designVersion,
                Length_B = B,
                OuterDiameter_D = D,
                ShoulderDiameter_D2 = D2,
                ShoulderWidth_shW = shW,
                TrackDiameter_D1 = D1,
                FilletRadius_r = gostDataset.MinFilletRadius_rMin.Value,
                FilletRadius_r1 = gostDataset.MinFilletRadius_r1Min.Value,
                InnerFilletRadius_r = this.r,
                InnerFilletOffset_t1 = this.t1,
                InnerFilletWidth_t2 = this.t2,
                SnapRingOffset_a = this.snapRing_a,
                SnapRingGrooveWidth_b = this.snapRing_b,
                SnapRingGrooveInnerDiameter_D1 = this.snapRing_D1,
                SnapRingGrooveRadius_r0 = this.snapRing_r0
            };

            outerRing.CalculateOutParamenters();

            //Параметры внутреннего кольца
            Connector.RollingBearing.Ring innerRing = new InnerCylinderRollingBearingRing()
            {
                DesignVersion = designVersion,
                Length_B = B,
                InnerDiameter_d = d,
                ShoulderDiameter_d2 = d2,
                ShoulderWidth_shW = shW,
                TrackDiameter_d1 = d1,
                FilletRadius_r = gostDataset.MinFilletRadius_rMin.Value,
                FilletRadius_r1 = gostDataset.MinFilletRadius_r1Min.Value,
                InnerFilletRadius_r = this.r,
                InnerFilletOffset_t1 = this.t1,
                InnerFilletWidth_t2 = this.t2
            };

            innerRing.CalculateOutParamenters();

            // Outer before inner; the optional rings are appended after these two.
            this.Assembly.Rings.Add(outerRing);
            this.Assembly.Rings.Add(innerRing);

            //Если есть заплечники, добавим разъёмное кольцо
            if (isWithLooseRib)
            {
                // The loose rib takes the same sizes as the inner ring, including its shoulder and
                // chamfer values.
                Connector.RollingBearing.Ring looseRibRing = new InnerCylinderRollingBearingLooseRib()
                {
                    DesignVersion = designVersion,
                    Length_B = B,
                    InnerDiameter_d = d,
                    ShoulderDiameter_d2 = d2,
                    ShoulderWidth_shW = shW,
                    TrackDiameter_d1 = d1,
                    FilletRadius_r = gostDataset.MinFilletRadius_rMin.Value,
                    FilletRadius_r1 = gostDataset.MinFilletRadius_r1Min.Value,
                    InnerFilletRadius_r = this.r,
                    InnerFilletOffset_t1 = this.t1,
                    InnerFilletWidth_t2 = this.t2
                };

                looseRibRing.CalculateOutParamenters();

                this.Assembly.Rings.Add(looseRibRing);
            }

            //Если есть стопорное кольцо, то добавить и его
            if (designVersion == 69)
            {
                // The snap ring's width is f, its bore is D3 and its outer diameter is D2 from the
                // GOST2893SnapRing result, plus the gap g and the positioning offset x.
                Connector.RollingBearing.Ring snapRing = new SnapRing()
                {
                    Length_B = this.snapRing_f,
                    InnerDiameter_d = this.snapRing_D3,
                    OuterDiameter_D = this.snapRing_D2,
                    FilletRadius_r = this.snapRing_r2,
                    Gap_g = this.snapRing_g,
                    PositioningOffset_x = this.snapRing_x
                };

                snapRing.CalculateOutParamenters();

                this.Assembly.Rings.Add(snapRing);
            }

            #region Параметры тел качения

            //Ряд тел качений
            RollingBody ring = new CylinderRollingBodiesRow()
            {
                RollerDiameter_Dw = Dw,
                PitchDiameter_dm = dm,
                SphereRadius_R = R,
                FacetRadius_r = rFacet,
                OffsetX = B / 2,
                NumberOfBodiesInARow_z = z
            };

            // The single roller row is centred at B/2 and carries Dw, dm, R, rFacet and z from
            // Calculate.
            ring.CalculateOutParamenters();

            //Добавление параметров в список
            Assembly.RollingBodies.Add(ring);

            #endregion

            return true;
        }

        /// <summary>
        /// Проверка, существует ли данный типоразмер прокатного подшипника по параметрам
        /// </summary>
        /// <returns>true если тип подшипника существует, иначе false</returns>
        public override bool DoesInteriorExist()
        {
            //Проверяем на наличие необходимых условий для типа и диаметра серии
            int diametralSeries = new GOSTDesignation(ModelData.AssemblyModelData.Dataset.Designation.Value).GetDiameterSeries();

            // The same series 2 or 3 rule as in Calculate, read through GOSTDesignation instead,
            // so it can run before Calculate.
            if (diametralSeries == 2 || diametralSeries == 3)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
