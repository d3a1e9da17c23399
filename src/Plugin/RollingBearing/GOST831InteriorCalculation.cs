/*
 * Sizes the interior of a single-row ball bearing from a GOST 831 dataset entry. Calculate reads
 * the outer and inner diameters, the width and the contact angle. From them it derives the pitch
 * diameter, ball diameter, ball count, track and shoulder diameters, shoulder heights and groove
 * radii, and stores them all in the instance fields. GetAssembly turns those fields into an outer
 * ring, an inner ring and one ball row and appends them to the shared assembly, so it must run
 * after a successful Calculate. DoesInteriorExist screens the designation by design version and
 * diameter series and also writes designVersion.
 */
using System;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Класс, производящий построение подшипника ГОСТ 831
    /// </summary>
    class GOST831InteriorCalculation : RollingBearingInteriorCalculation
    {
        public GOST831InteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly)
            : base(modelData, input, assembly)
        {
        }

        #region Параметры подшипника

        /// <summary>
        /// Set from the main designation in Calculate, and also overwritten by DoesInteriorExist.
        /// </summary>
        internal int designVersion;
        /// <summary>
        /// Passed unchanged to both rings in GetAssembly.
        /// </summary>
        internal int kLetterNum;
        internal double D, d, B, alpha;
        internal int type;
        internal double dm, Dw;
        internal int z;
        internal double Router, Rinner;
        internal double D1, d1, D2, d2;
        internal double hOuter, hInner;

        #endregion

        #region Подборка данных и подготовка к передаче в параметрическую модель
        /// <summary>
        /// Подбор параметров корпуса и вала выбранного типоразмера
        /// </summary>
        /// <returns>true, если расчёт выполнен успешно, и false, если ошибка</returns>
        public override bool Calculate()
        {
            #region Присвоение ГОСТ-подшипнику введённых данных

            // Calculate expects the dataset to be a GOST831Type; the as-cast yields null for any
            // other type.
            GOST831Type gostDataset = ModelData.AssemblyModelData.Dataset as GOST831Type;
            string inDesignation = gostDataset.Designation.Value;
            string mainDesignation = Utilities.GetMainDesignation(inDesignation);
            // Design version comes from the main part of the designation, while the K-letter
            // number below is read from the full designation.
            designVersion = Utilities.GetGOSTDesignVersion(mainDesignation);
            kLetterNum = Utilities.GetKLetterAdditionalNum(inDesignation);

            //Число колец и число рядов тел качения
            Assembly.numberOfRings = 2;
            // Fixed at two rings and one row, matching what GetAssembly adds.
            Assembly.numberOfRollingBodies = 1;

            //Веремнные переменные с параметрами
            D = gostDataset.OuterDiameter_D.Value;
            d = gostDataset.InnerDiameter_d.Value;
            B = gostDataset.Length_B.Value;
            alpha = gostDataset.ContactAngle_alpha.Value;
            type = gostDataset.Type;

            // Half the radial section, e.g. D = 100, d = 50 gives 25 here and dm = 75 below.
            double maxBallRadius = 0.5 * (D - d);

            //Средний диаметр
            dm = 0.5 * (D + d);

            //Диаметр шарика
            double maxBallDiameter = 0;
            // Bores under 45 use factor 0.6 and all others 0.635, so d = 50 gives a target of
            // 0.635 · 25 = 15.875.
            if (d < 45)
            { maxBallDiameter = 0.6d * maxBallRadius; }
            else
            { maxBallDiameter = 0.635d * maxBallRadius; }

            // Dw is the value the lookup returns for that target, not the target itself, and every
            // later size scales with it.
            Dw = Utilities.FindNearestStandardBallDiameter(maxBallDiameter);

            //Число шариков в 1 ряду
            double betaMax = 0;
            // betaMax is the arc per ball in ball diameters; below 9.525 it grows as the ball
            // shrinks, e.g. Dw = 6 gives 1.01 + 2.3/6 ≈ 1.393, otherwise it is fixed at 1.23.
            if (Dw < 9.525)
            { betaMax = 1.01d + 2.3d / Dw; }
            else
            { betaMax = 1.23d; }

            // Pitch circumference over the arc per ball, floored so the balls fit: dm = 75, Dw =
            // 15.875 gives 235.62 / 19.53 ≈ 12.07, so z = 12.
            double zMax = Math.PI * dm / (betaMax * Dw);
            z = (int)Math.Floor(zMax);


            //Внутренний диаметр внешнего и диаметр внешний внутреннего колец
            D1 = dm + Dw;
            // The outer track diameter D1 and the inner d1 are dm ± Dw, so they differ by 2·Dw; in
            // the example they are 90.875 and 59.125.
            d1 = dm - Dw;

            //Диаметр заплечика
            if (alpha <= 26)
            { 
                // For contact angles up to 26 degrees each shoulder sits 0.4·Dw inside its track
                // diameter; steeper angles use 0.5·Dw.
                D2 = D1 - 0.4 * Dw;
                d2 = d1 + 0.4 * Dw;
            }
            else //если угол больше 26
            {
                D2 = D1 - 0.5 * Dw ;
                d2 = d1 + 0.5 * Dw ;
            }

            //Округлим диаметры заплечика
            d2 = Utilities.RoundWihPrecision(d2, 0.1);
            // Both shoulder diameters pass through RoundWihPrecision with step 0.1 before use.
            D2 = Utilities.RoundWihPrecision(D2, 0.1);
            
            //Высота заплечика
            hOuter = Utilities.RoundWihPrecision(0.011 * Dw, 0.01);
            // Shoulder heights are 0.011·Dw for the outer ring and 0.008·Dw for the inner ring,
            // each rounded with step 0.01 and passed on as LockHeight_h.
            hInner = Utilities.RoundWihPrecision(0.008 * Dw , 0.01);

            // Both groove radii are 0.515·Dw, slightly larger than the ball radius of 0.5·Dw.
            Router = 0.515 * Dw;
            Rinner = 0.515 * Dw;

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

            // Only the minimum fillet radii are read from the dataset here; every other size comes
            // from the fields that Calculate filled.
            GOST831Type gostDataset = ModelData.AssemblyModelData.Dataset as GOST831Type;
            #endregion

            //Параметры внешнего кольца
            Connector.RollingBearing.Ring outerRing = new OuterBallRadialAxialRing()
            {
                DesignVersion = designVersion,
                KLetterNum = kLetterNum,
                Length_B = B,
                OuterDiameter_D = D,
                TrackDiameter_D1 = D1,
                TrackRadius_R_outer = Router,
                InnerShoulderDiameter_D2 = D2,
                FilletRadius_r = gostDataset.MinFilletRadius_rMin.Value,
                FilletRadius_r1 = gostDataset.MinFilletRadius_r1Min.Value,
                LockHeight_h = hOuter,
                Type = this.type
            };

            outerRing.CalculateOutParamenters();

            //Параметры внутреннего кольца
            Connector.RollingBearing.Ring innerRing = new InnerBallRadialAxialRing()
            {
                DesignVersion = designVersion,
                KLetterNum = kLetterNum,
                Length_B = B,
                InnerDiameter_d = d,
                TrackDiameter_d1 = d1,
                TrackRadius_R_inner = Rinner,
                OuterShoulderDiameter_d2 = d2,
                FilletRadius_r = gostDataset.MinFilletRadius_rMin.Value,
                FilletRadius_r1 = gostDataset.MinFilletRadius_r1Min.Value,
                LockHeight_h = hInner,
                Type = this.type
            };

            innerRing.CalculateOutParamenters();

            // The outer ring is added before the inner ring.
            this.Assembly.Rings.Add(outerRing);
            this.Assembly.Rings.Add(innerRing);

            #region Параметры тел качения

            //Ряд тел качений
            RollingBody ballRow = new BallRollingBodiesRow()
            {
                PitchDiameter_dm = dm,
                OffsetX = B / 2,
                BallDiameter_Dw = Dw,
                NumberOfBodiesInARow_z = z
            };

            // OffsetX = B / 2 centres the single ball row across the ring width.
            ballRow.CalculateOutParamenters();

            //Добавление параметров в список
            Assembly.RollingBodies.Add(ballRow);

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
            string mainDesignation = Utilities.GetMainDesignation(ModelData.AssemblyModelData.Dataset.Designation.Value);
            // Writes the designVersion field as a side effect, before Calculate sets it again.
            designVersion = Utilities.GetGOSTDesignVersion(mainDesignation);

            int diametralSeries = Utilities.GetGOSTDiameterSeries(mainDesignation);

            // Design versions 0, 2 and 7 are rejected outright.
            if (designVersion == 0 || designVersion == 7 || designVersion == 2)
            { return false; }

            // The local d shadows the field and reads the bore straight from the dataset, so this
            // check does not depend on Calculate having run.
            double d = ModelData.AssemblyModelData.Dataset.InnerDiameter_d.Value;

            // Series 2, 3 and 4 pass for any bore; series 1 passes only for bores under 45; every
            // other series fails, e.g. series 1 with d = 50 returns false.
            if (diametralSeries == 2 || diametralSeries == 3 || diametralSeries == 4)
            {
                return true;
            }
            else if(diametralSeries == 1 && d < 45)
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
