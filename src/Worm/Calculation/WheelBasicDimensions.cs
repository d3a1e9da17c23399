namespace TFlex.Gears.Worm.Calculation
{
    using System;
 
    internal class WheelBasicDimensions
    {
        internal class OnlyForTypeIParam
        {
            public double BaseLeadAngleForIProfile_gammab1 { get; set; }
            public double BaseDiameterForIProfile_db1 { get; set; }
            public double BaseNormalPitch_pbn1 { get; set; }
        }

        internal class DiametersParam
        {
            public WormDoublePair ReferenceDiameter_dm { get; set; } = new WormDoublePair();

            public WormDoublePair TipDiameter_da { get; set; } = new WormDoublePair();

            public WormDoublePair RootDiameter_df { get; set; } = new WormDoublePair();

            public double OutsideDiameter_de2 { get; set; }

            public double OutsideDiameterMax_de2max { get; set; }

            public double OutsideDiameterMin_de2min { get; set; }
        }
        
        internal class ToothDepthParam
        {
            public double OutsideAddendumWheel_he2 { get; set; }

            public WormDoublePair ReferenceToothDepth_h { get; set; } = new WormDoublePair();

            public WormDoublePair ReferenceAddendum_ham { get; set; } = new WormDoublePair();

            public WormDoublePair ReferenceDedendum_hfm { get; set; } = new WormDoublePair();
        }

        internal class ThicknessParam
        {
            public double ReferenceAxialThreadThickness_smx1 { get; set; } // Осевая расчетная толщина витка (по делительной высоте)
                                                                                // номинальный воображаемый основной контур Axial reference thickness (by the pitch height) of the screw thread
                                                                                // (for the nominal virtual basic rack shape of the worm)
            public double ReferenceAxialSpaceWidth_emx1 { get; set; } // Осевая расчетная ширина впадины (по делительной высоте) номинальный воображаемый основной контур профиля
                                                                           // червяка Axial thickness of the worm thread space (by the pitch height, with the nominal virtual basic rack shape)
            public double NormalThreadThickness_sn1 { get; set; } // Нормальная расчетная толщина витка (по делительной высоте) червяка Normal reference thickness of the worm thread space
                                                                    // (by the pitch height) of the worm


            public double NormalSpaceWidth_en1 { get; set; } // Нормальная расчетная ширина впадины (по делительной высоте) червяка Normal width of the worm thread space (by the pitch height)

            public double ReferenceTransverseToothThickness_sm2 { get; set; } // Расчетная торцовая толщина зуба (по делительной высоте) колеса
                                                                                    // Reference transverse tooth thickness on the pitch diameter (damping spent by shear FSd and mean resistance section FDn)
            public double ReferenceTransverseSpaceWidth_em2 { get; set; } // Торцовая расчетная ширина впадины (по делительной высоте) колеса Transverse reference space width of the wheel tooth on the pitch diameter

            public double NormalToothThickness_sn2 { get; set; } // Нормальная расчетная толщина зуба (по делительной высоте) колеса Normal (reference) tooth thickness of the worm wheel on the pitch
																    // diameter (damping spent by shear FSd and mean resistance section FDn)

            public double AxialBacklash { get; set; } // Осевой боковой зазор Axial backlash in the worm gearing
            public double NormalBacklash { get; set; } // Горизонтальный боковой зазор Horizontal backlash in the gearing (backlash between two mating gears measured in a plane perpendicular to the gear teeth)
        }


        internal class FaceWidthParam
        {
            public double WormFaceWidth_b1 { get; set; }

            public double WormFaceWidthMin_b1min { get; set; }

            public double WheelRimWidth_b2R { get; set; }

            public static double WheelFaceWidth_b2RByOutsideDiameter_de2(WormCalcStandard calcStandard, double centreDistance_a, double rootDiameterWheel_df2, double outsideDiameter_de2, double referenceDiameter_dm1)
            {
                double wheelFaceWidth = 0;

                // Under ISO: b2 = sqrt((2a - df2)^2 - (2a - de2)^2). Any other standard leaves the
                // result at 0. A negative value under the root gives NaN.
                if (calcStandard == WormCalcStandard.IsoTr10828)
                    wheelFaceWidth = Math.Sqrt(
                        Math.Pow((2 * centreDistance_a - rootDiameterWheel_df2), 2)
                        -
                        Math.Pow((2 * centreDistance_a - outsideDiameter_de2), 2)
                        );

                // Under DIN 3975: b2 = 2*sqrt((dm1/2)^2 - (a - de2/2)^2). The root is real only
                // while |a - de2/2| <= dm1/2.
                if (calcStandard == WormCalcStandard.Din3975)
                    wheelFaceWidth = 2 * Math.Sqrt(
                        Math.Pow((0.5 * referenceDiameter_dm1), 2)
                        -
                        Math.Pow((centreDistance_a - 0.5 * outsideDiameter_de2), 2)
                        );
                

                return wheelFaceWidth;
            }

            public static double WormFaceWidth_b1Calc(WormCalcStandard calcStandard, double centreDistance_a, double tipDiameterWorm_da1, double outsideDiameter_de2)
            {
                double wormFaceWidth = 0;

                // Under ISO: b1 = sqrt(de2^2 - (2a - da1)^2). An unsupported standard leaves the
                // result at 0.
                if (calcStandard == WormCalcStandard.IsoTr10828)
                    wormFaceWidth = Math.Sqrt(Math.Pow(outsideDiameter_de2, 2) - Math.Pow((2 * centreDistance_a - tipDiameterWorm_da1), 2));

                if(calcStandard == WormCalcStandard.Din3975)
                    wormFaceWidth = 2 * Math.Sqrt(
                        Math.Pow((0.5 * outsideDiameter_de2), 2)
                        -
                        Math.Pow((centreDistance_a - 0.5 * tipDiameterWorm_da1), 2)
                        );
                
                return wormFaceWidth;
            }
        }

        internal class MeshingParam
        {
            public double CentreDistance_a { get; set; }

            public WormDoublePair PitchDiameter_dw { get; set; } = new WormDoublePair();

            public WormDoublePair TipClearance_c { get; set; } = new WormDoublePair(); // Зазор Tip clearance
                                                                                       // Присутствует только в ISO. В DIN3975- другие термины, используемые им в чертежах. Но для расчетов используется.
                                                                                       // Присутствует и на 3D-модели НЕ СКРЫВАТЬ
        }

        public double ReferenceHelixAngle_betam1 { get; set; } // Нет в справке, задается пользователем

        public double NormalPressureAngle_alfan { get; set; }

        public double ThroatFormRadius_rg2 { get; set; }

        public double ThroatFormRadiusMin_rg2min { get; set; }

        public OnlyForTypeIParam OnlyForTypeI { get; set; } = new OnlyForTypeIParam();

        public DiametersParam Diameters { get; set; } = new DiametersParam();

        public ToothDepthParam ToothDepth { get; set; } = new ToothDepthParam();

        public ThicknessParam Thickness { get; set; } = new ThicknessParam();

        public FaceWidthParam FaceWidth { get; set; } = new FaceWidthParam();

        public MeshingParam Meshing { get; set; } = new MeshingParam();

        /// <summary>
        /// Works out the thread and tooth thicknesses on the reference line and the backlash. When
        /// byTolerance is set, the worm and wheel normal tolerances are added, and the axial values
        /// are then derived again from the normal ones so that both stay consistent.
        /// </summary>
        public static ThicknessParam ThicknessParamCalc(double axialPitch_px1, double referenceLeadAngle_gammam1, double threadThicknessCoefficientWorm_starSmx1,double axialBacklash,bool byTolerance,WormDoublePair toothThicknessTolerance)
        {
            var thicknessParam = new ThicknessParam();

            // For example, with px1 = 12.566 and a coefficient of 0.5, smx1 = emx1 = 6.283.
            thicknessParam.ReferenceAxialThreadThickness_smx1 = threadThicknessCoefficientWorm_starSmx1 * axialPitch_px1;

            thicknessParam.ReferenceAxialSpaceWidth_emx1 = axialPitch_px1 - thicknessParam.ReferenceAxialThreadThickness_smx1;

            // Keeps the space width from before the tolerance is applied, so the wheel thickness
            // is based on the nominal space and not on the worm's adjusted space.
            var reference = thicknessParam.ReferenceAxialSpaceWidth_emx1;

            thicknessParam.NormalThreadThickness_sn1 = thicknessParam.ReferenceAxialThreadThickness_smx1 * Math.Cos(referenceLeadAngle_gammam1);

            if (byTolerance)
            {
                thicknessParam.NormalThreadThickness_sn1 += toothThicknessTolerance.Worm;

                // вычисляем и присваиваем те же значения, если пользователь изменил толщину
                thicknessParam.ReferenceAxialThreadThickness_smx1 =
                    thicknessParam.NormalThreadThickness_sn1 / Math.Cos(referenceLeadAngle_gammam1);

                thicknessParam.ReferenceAxialSpaceWidth_emx1 = axialPitch_px1 -thicknessParam.ReferenceAxialThreadThickness_smx1;
            }

            thicknessParam.NormalSpaceWidth_en1 = thicknessParam.ReferenceAxialSpaceWidth_emx1 * Math.Cos(referenceLeadAngle_gammam1);

            // The wheel tooth fills the worm space minus the axial backlash. This line is
            // overwritten when byTolerance is set.
            thicknessParam.ReferenceTransverseToothThickness_sm2 = thicknessParam.ReferenceAxialSpaceWidth_emx1 - axialBacklash;

            thicknessParam.NormalToothThickness_sn2 = thicknessParam.ReferenceTransverseToothThickness_sm2 *
                                                      Math.Cos(referenceLeadAngle_gammam1);

            if(byTolerance)
            {
                thicknessParam.ReferenceTransverseToothThickness_sm2 = reference - axialBacklash;

                thicknessParam.NormalToothThickness_sn2 = thicknessParam.ReferenceTransverseToothThickness_sm2 *
                                                          Math.Cos(referenceLeadAngle_gammam1);

                thicknessParam.NormalToothThickness_sn2 += toothThicknessTolerance.Wheel;

                // повторное вычисление или присваивание
                thicknessParam.ReferenceTransverseToothThickness_sm2 =
                    thicknessParam.NormalToothThickness_sn2 / Math.Cos(referenceLeadAngle_gammam1);
            }

            thicknessParam.ReferenceTransverseSpaceWidth_em2 = axialPitch_px1 - thicknessParam.ReferenceTransverseToothThickness_sm2;

            thicknessParam.AxialBacklash = axialBacklash;

            if (byTolerance)
            {
                // With tolerances applied, the backlash is the actual difference between the
                // adjusted worm space and the adjusted wheel tooth, and it replaces the input
                // value. NormalBacklash is set only on this path and stays 0 otherwise.
                thicknessParam.AxialBacklash = thicknessParam.ReferenceAxialSpaceWidth_emx1 -
                                               thicknessParam.ReferenceTransverseToothThickness_sm2;

                thicknessParam.NormalBacklash = thicknessParam.AxialBacklash * Math.Cos(referenceLeadAngle_gammam1);
            }

            return thicknessParam;
        }
    }
}
