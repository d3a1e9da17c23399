using System;
using TFlex.Gears.Plugin.Connector;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;

namespace TFlex.Gears.Plugin.RollingBearing
{
    /// <summary>
    /// Класс, производящий построение подшипника ГОСТ 27365
    /// </summary>
    class GOST27365InteriorCalculation : RollingBearingInteriorCalculation
    {
        public GOST27365InteriorCalculation(RollingBearingTypeModelData modelData, RollingBearingInput input, RollingBearingAssembly assembly)
            : base(modelData, input, assembly)
        {
        }

        #region Параметры подшипника

        /// <summary>
        /// Calculate sets these fields and GetAssembly reads them. T holds the flange-adjusted
        /// length after Calculate.
        /// </summary>
        internal int designVersion;
        internal double D, d, B, C, T, E, r1, r2, alpha;
        internal double C1flange, D1flange, D2T, D2B;
        internal double e;
        internal double Dw, Dw1, Lw, Rw;
        internal int z;
        internal double Dwp;
        internal double offsetX;
        internal double d1, d2, F1, F2, a1, a2, psi;
        internal double phi;

        #endregion

        #region Подборка данных и подготовка к передаче в параметрическую модель
        /// <summary>
        /// Подбор параметров корпуса и вала выбранного типоразмера
        /// </summary>
        /// <returns>true, если расчёт выполнен успешно, и false, если ошибка</returns>
        public override bool Calculate()
        {
            #region Присвоение ГОСТ-подшипнику введённых данных

            // The dataset must be a GOST27365Type; otherwise this gives null, and the next line
            // throws.
            GOST27365Type gostDataset = ModelData.AssemblyModelData.Dataset as GOST27365Type;
            string inDesignation = gostDataset.Designation.Value;

            designVersion = Utilities.GetGOSTDesignVersion(inDesignation);

            //Число колец и число рядов тел качения
            Assembly.numberOfRings = 2;
            Assembly.numberOfRollingBodies = 1;

            //Веремнные переменные с параметрами
            D = gostDataset.OuterDiameter_D.Value;
            d = gostDataset.InnerDiameter_d.Value;
            B = gostDataset.Length_B.Value;
            C = gostDataset.OuterRingLength_C.Value;
            T = gostDataset.TotalLength_T.Value;
            E = gostDataset.OuterRingTrackDiameter_E.Value;
            r1 = gostDataset.MinFilletRadius_r1Min.Value;
            r2 = gostDataset.MinFilletRadius_r2Min.Value;
            alpha = gostDataset.ConeAngle_alpha.Value;
            C1flange = gostDataset.FlangeWidth_C1.Value;
            D1flange = gostDataset.FlangeDiameter_D1.Value;

            //Если есть фланец, то высчитываются условные ширина и длина
            if (!TFlex.Gears.Plugin.Connector.Wheel.Utilities.DoublesAreEqual(C1flange, 0))
            { 
                // With a flange, T is reduced by the flange width and extended by C. Example: T
                // 20, C 15, C1 3 gives 32. The adjusted T feeds every later step and the outer
                // ring offset T - C.
                T -= C1flange;
                T += C;
            }

            //Принимаем радиус "e"
            e = 0.25d * r2;

            //Глубина ласточкиного хвоста
            double NK = 0.05d * (D - d) + e;

            //Диаметр отверстия наружного кольца
            double D2B_max = E + 2d * (C - NK) * Math.Tan(Utilities.ToRadians(alpha));

            //Высота бортика наружного кольца
            double borderHeight = 0.5d * (D - D2B_max);

            // The outer rim height is reused as the radial offset of the inner track line when
            // gamma is computed.
            double Kcomp = borderHeight;

            //Угол наклона дорожки качения внутреннего кольца
            double gamma = Utilities.ToDegrees(Math.Atan((0.5d * d + Kcomp) / (0.5d * E / Math.Tan(Utilities.ToRadians(alpha)) + T - B)));

            //Угол наклона роликов к оси подшипника
            double eta = 0.5d * (alpha - gamma);
            // phi is looked up from eta, and psi0, beta, all the trigonometry below and the roller
            // tilt alpha - phi depend on it.
            phi = Utilities.FindPhi27365(eta);

            //Угол наклона бокового контура внутреннего кольца
            double psi0 = alpha - 2d * phi;

            //Угол наклона боковой поверхности ролика
            double beta = alpha - phi;

            //Расстояние от торца внутреннего кольца
            a1 = T - E * (Math.Cos(Utilities.ToRadians(psi0)) - Math.Cos(Utilities.ToRadians(alpha))) / (2d * Math.Sin(Utilities.ToRadians(alpha))) - (C - NK) * Math.Cos(Utilities.ToRadians(psi0)) / Math.Cos(Utilities.ToRadians(alpha));

            //Диаметр дорожки качения внутреннего кольца
            this.F1 = E * Math.Tan(Utilities.ToRadians(psi0)) / Math.Tan(Utilities.ToRadians(alpha)) + 2d * Math.Tan(Utilities.ToRadians(psi0)) * (T - a1);

            //Диаметр ролика 
            Dw = F1 * Math.Sin(Utilities.ToRadians(phi)) / Math.Sin(Utilities.ToRadians(psi0));

            //Расстояние от ОТД до среза разгрузки
            double z1max = 0;
            // Bands: below 6 gives 0.35, 6 to 10 inclusive gives 0.3, above 10 gives 0.25.
            // Example: Dw 8 gives z1 = 2.4.
            if (Dw < 6)
            {z1max = 0.35d;}
            else if (Dw >= 6 && Dw <= 10)
            {z1max = 0.3d;}
            else
            {z1max = 0.25d;}
            

            double z1 = z1max * Dw;
            
            //Высота скоса
            double f1 = 0;

            // The bevel height is 12.5% of Dw up to a 50 mm bore and 10% above it.
            if (d <= 50)
            {f1 = 0.125 * Dw;}
            else
            {f1 = 0.1 * Dw;}

            //Длина образующей роликов
            #region lambda max

            double lambda = 0;
            // Length allowance: d 60 gives 0.36, d 100 gives 0.35, d 200 gives 0.42. Below 30 it
            // is a fixed 0.2.
            if (d < 30)
            {lambda = 0.2;}
            else if (d >= 30 && d < 80)
            {lambda = 0.006d * d;}
            else if (d >= 80 && d < 180)
            {lambda = 0.0035d * d;}
            else
            {lambda = 0.0021d * d;}
            #endregion

            //Кромка скоса
            a2 = f1 * Math.Tan(Utilities.ToRadians(beta)) + 2d * e + 0.4d;
            // a2 is kept at no less than the bevel height f1.
            if (a2 < f1)
            {a2 = f1;}

            //Длина ролика
            Lw = (B - a1 - a2) * Math.Cos(Utilities.ToRadians(phi)) / Math.Cos(Utilities.ToRadians(psi0)) - lambda;
            // A roller shorter than its diameter falls back to a quarter of D - d, for example
            // 12.5 for D 100, d 50. a2 is then recomputed from the final Lw, so a1, a2 and the
            // projected length add up to B.
            if (Lw < Dw)
            {Lw = 0.25d * (D - d);}

            //Уточнённое расстояние от торца до кромки скоса
            a2 = B - a1 - (Lw + lambda) * Math.Cos(Utilities.ToRadians(psi0)) / Math.Cos(Utilities.ToRadians(phi));

            //Диаметр малого торца ролика
            Dw1 = Dw - 2d * Lw * Math.Tan(Utilities.ToRadians(phi));

            //Диаметр дорожки качения внутреннего кольца малый
            F2 = F1 - 2d * (Lw + lambda) * Math.Sin(Utilities.ToRadians(psi0));

            //Диаметр заплечика
            d1 = F1 + 2d * z1;
            // d1 is the shoulder at the large end of the track and d2 the one at the small end.
            // GetAssembly passes them as d2top and d2bottom.
            d2 = F2 + 2d * f1;

            //Радиус сферы вершины ролика 
            Rw = 0.8d * Dw / (2d * Math.Sin(Utilities.ToRadians(phi)));

            //Угол наклона бокового контура
            psi = psi0 + Utilities.ToDegrees(Math.Asin(z1 / (2d * Rw)));

            //Число роликов
            double zmax = 0;
            // The count is floored below, so z never exceeds zmax.
            if (Dw < 50)
            {zmax = 2.88d * (Math.Sin(Utilities.ToRadians(alpha)) / Math.Sin(Utilities.ToRadians(phi)) - Math.Cos(Utilities.ToRadians(beta)));}
            else
            {zmax = Math.PI * Dw * (Math.Sin(Utilities.ToRadians(alpha)) / Math.Sin(Utilities.ToRadians(phi)) - Math.Cos(Utilities.ToRadians(beta))) / (Dw + 4d);}

            z = (int)Math.Floor(zmax);

            //Диаметр бортика наружного кольца
            D2T = D - 2d * (borderHeight - NK * Math.Tan(Utilities.ToRadians(alpha)));
            // The lower outer shoulder diameter equals the cup track diameter E.
            D2B = E;

            //Высота бортика внутреннего кольца
            double cloud = Lw / Math.Cos(Utilities.ToRadians(phi));

            //Расстояние между торцом и бортиком наружного кольца
            double c1 = C - NK - cloud * Math.Cos(Utilities.ToRadians(alpha));

            //Смещение тел качения
            double S = T - C + NK + 0.5d * (C - NK - c1) ;
            // S and L locate the roller's mid-length point. Stepping half the mean diameter DwM
            // along the tilt alpha - phi gives the row offset and pitch diameter. Example: Dw 10,
            // Dw1 8 gives DwM 9.
            double L = 0.5d * D2T - (0.5d * (C - NK - c1) + NK) * Math.Tan(Utilities.ToRadians(alpha));
            double DwM = (Dw + Dw1) / 2;
            offsetX = S - 0.5d * DwM * Math.Sin(Utilities.ToRadians(alpha - phi));
            Dwp = (L - 0.5d * DwM * Math.Cos(Utilities.ToRadians(alpha - phi))) * 2;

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

            // Catalogue r1Min becomes the ring's r and r2Min its r1. The outer ring is C long and
            // is offset by T - C.
            GOST27365Type gostDataset = ModelData.AssemblyModelData.Dataset as GOST27365Type;
            #endregion

            //Параметры внешнего кольца
            Connector.RollingBearing.Ring outerRing = new OuterConeRollingBearingRing()
            {
                DesignVersion = designVersion,
                Length_B = C,
                OuterDiameter_D = D,
                InnerShoulderDiameter_D2top = D2T,
                InnerShoulderDiameter_D2bottom = D2B,
                FilletRadius_r = gostDataset.MinFilletRadius_r1Min.Value,
                FilletRadius_r1 = gostDataset.MinFilletRadius_r2Min.Value,
                InternalFilletRadius_e = e,
                OffsetX = T - C,
                FlangeWidth_C1 = C1flange,
                FlangeHeight_n1 = (D1flange - D) / 2d
            };

            outerRing.CalculateOutParamenters();

            //Параметры внутреннего кольца
            Connector.RollingBearing.Ring innerRing = new InnerConeRollingBearingRing()
            {
                DesignVersion = designVersion,
                Length_B = B,
                InnerDiameter_d = d,
                OuterShoulderDiameter_d2bottom = d2,
                OuterShoulderDiameter_d2top = d1,
                TrackDiameter_dF1 = F1,
                TrackOffset_a1 = a1,
                TrackWallTilt_psi1 = psi,
                TrackDiameter_dF2 = F2,
                TrackOffset_a2 = a2,
                TrackWallTilt_psi2 = psi,
                FilletRadius_r = gostDataset.MinFilletRadius_r1Min.Value,
                FilletRadius_r1 = gostDataset.MinFilletRadius_r2Min.Value,
                InternalFilletRadius_e = e
            };

            innerRing.CalculateOutParamenters();

            this.Assembly.Rings.Add(outerRing);
            this.Assembly.Rings.Add(innerRing);

            #region Параметры тел качения

            //Ряд тел качений
            RollingBody ballRow = new TiltedConeRollerBodiesRow()
            {
                PitchDiameter_dm = Dwp,
                OffsetX = offsetX,
                BigRollerDiameter_Dw = Dw,
                SmallRollerDiameter_Dw1 = Dw1,
                EffectiveRollerLength_Lw = Lw,
                BigRollerSideRadius_Rw = Rw,
                SmallRollerSideFacet = 0,
                NumberOfBodiesInARow_z = z,
                TiltAngle_alpha = (alpha - phi)
            };

            // The tilt passed to the row equals beta from Calculate.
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
            // Every designation is accepted, with no series or version check.
            return true;
        }
        #endregion
    }
}
