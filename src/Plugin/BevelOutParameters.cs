using System;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Output of the bevel calculation for the 3D build: the pinion and wheel output parameters,
    /// the tooth chamfers, the contact ratios and the diagnostics of the geometry. It also holds
    /// the geometric helpers of the output calculation (hypoid offset angles, spiral angles at a
    /// section, point rotations), which the worm calculation reuses.
    /// </summary>
    internal class BevelOutParameters
    {
        /// <summary>
        /// Problems found while the geometry was built. The flags other than
        /// SimplifiedToothTransitonSurface make the geometry unusable.
        /// </summary>
        internal class BevelParametersDiagnostic
        {
            public bool InCorrectionAxisAngle { get; set; }
            public bool InCorrectionChamfer { get; set; }
            public bool InCorrectionToothTransitonSurface { get; set; }

            /// <summary>
            /// The transition surface was built in a simplified form; a warning only.
            /// </summary>
            public bool SimplifiedToothTransitonSurface { get; set; }

            public bool InCorrectionToolParameters { get; set; }
            public bool ZerolTipToothThickeness { get; set; }
            public bool InCorrectionFaceWidth { get; set; }
            public bool InvalidBinding { get; set; }
        }

        /// <summary>
        /// The two legs of the chamfers at the inner and the outer end of the teeth.
        /// </summary>
        internal class ChamferParameters
        {
            public BevelDoublePair InnerChamferOffset1 { get; set; } = new BevelDoublePair();
            public BevelDoublePair InnerChamferOffset2 { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterChamferOffset1 { get; set; } = new BevelDoublePair();
            public BevelDoublePair OuterChamferOffset2 { get; set; } = new BevelDoublePair();
        }

        internal class ContactRatios
        {
            public double TransverseOverlapCoefficient { get; set; }
            public double RatioOverlapCoefficient { get; set; }
            public double TotalOverlapCoefficient { get; set; }
            public double EquivalentRatioOverlapCoefficient { get; set; }
        }

        public BevelGearOutParameters Pinion { get; set; } = new BevelGearOutParameters();
        public BevelGearOutParameters Wheel { get; set; } = new BevelGearOutParameters();
        public ChamferParameters Chamfer { get; set; } = new ChamferParameters();
        public ContactRatios OverlapCoefficients { get; set; } = new ContactRatios();
        public BevelParametersDiagnostic ParametersDiagnostic { get; set; } = new BevelParametersDiagnostic();

        /// <summary>
        /// True while no diagnostic that makes the geometry unusable is set.
        /// </summary>
        public bool IsGeometryCorrect()
        {
            return !(ParametersDiagnostic.InCorrectionToothTransitonSurface ||
                     ParametersDiagnostic.InCorrectionAxisAngle ||
                     ParametersDiagnostic.InCorrectionToolParameters ||
                     ParametersDiagnostic.ZerolTipToothThickeness ||
                     ParametersDiagnostic.InCorrectionChamfer ||
                     ParametersDiagnostic.InCorrectionFaceWidth ||
                     ParametersDiagnostic.InvalidBinding);
        }

        /// <summary>
        /// Height of the pitch cone: the distance along the axis from the cone apex to the plane
        /// of the pitch circle at the given cone distance, R·cos δ.
        /// </summary>
        public static double PitchConeHeightCalculation(double coneDistance, double pitchAngle)
        {
            return coneDistance * Math.Cos(pitchAngle);
        }

        /// <summary>
        /// Height of the arc over a chord on a circle of the given radius: R − √(R² − (s/2)²).
        /// </summary>
        public static double HeightChordByChordValue(double radius, double chord)
        {
            return radius - Math.Sqrt(radius * radius - chord * chord / 4);
        }

        /// <summary>
        /// Pressure angle on the circle of the given diameter of an involute with the given base
        /// diameter: cos α = db / d. On the base circle itself it is zero.
        /// </summary>
        public static double EquivalentCurrentPressureAngle(double basicDiameter, double currentDiameter)
        {
            return Math.Acos(basicDiameter / currentDiameter);
        }

        public static double DistanceBetween3DPoints(Point3D first, Point3D second)
        {
            double dx = second.X - first.X;
            double dy = second.Y - first.Y;
            double dz = second.Z - first.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Rotation matrix about the Y axis by the angle in radians (right-handed).
        /// </summary>
        public static double[,] MatrixRotationY(double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            return new[,]
            {
                { cos, 0, sin },
                { 0, 1, 0 },
                { -sin, 0, cos }
            };
        }

        /// <summary>
        /// Rotation matrix about the Z axis by the angle in radians (right-handed).
        /// </summary>
        public static double[,] MatrixRotationZ(double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            return new[,]
            {
                { cos, -sin, 0 },
                { sin, cos, 0 },
                { 0, 0, 1 }
            };
        }

        /// <summary>
        /// Product of a matrix and a column vector.
        /// </summary>
        public static double[] MultiplicationResult(double[,] matrix, double[] vector)
        {
            int rows = matrix.GetLength(0);
            int columns = matrix.GetLength(1);
            var result = new double[rows];
            for (int i = 0; i < rows; i++)
            {
                double sum = 0;
                for (int j = 0; j < columns; j++)
                    sum += matrix[i, j] * vector[j];
                result[i] = sum;
            }
            return result;
        }

        /// <summary>
        /// Pinion offset angle in the axial plane ζm of a hypoid pair at the given pinion and
        /// wheel cone distances (ISO 23509). It is zero without offset.
        /// </summary>
        public static double CurrentAngleZetam(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam,
            double currentConeDistanceWheel, double currentConeDistancePinion)
        {
            var coneDistance = new BevelDoublePair
            {
                Pinion = currentConeDistancePinion,
                Wheel = currentConeDistanceWheel
            };
            return BevelCircularConeChordParametersCalc.PinionOffsetAngleInAxialPlane(typeModelData.HypoidOffset_a, coneDistance, geomParam.Angles.PitchAngle);
        }

        /// <summary>
        /// Offset angle in the pitch plane ζmp from ζm (ISO 23509): sin ζmp = sin ζm·sin Σ / cos δ1.
        /// </summary>
        public static double CurrentAngleZetamp(double shaftAngle, double pitchAnglePinion, double zetam)
        {
            return Math.Asin(Math.Sin(zetam) * Math.Sin(shaftAngle) / Math.Cos(pitchAnglePinion));
        }

        /// <summary>
        /// Wheel offset angle in the axial plane η from ζm (ISO 23509): sin ζm = tan δ2·tan η.
        /// Without hypoid offset the angle is zero.
        /// </summary>
        public static double CurrentOffsetAngleWheelEta(double pitchAngleWheel, double hypoidOffset, double zetam)
        {
            if (hypoidOffset == 0)
                return 0;

            return Math.Atan(Math.Sin(zetam) / Math.Tan(pitchAngleWheel));
        }

        /// <summary>
        /// Wheel cone distance of the point of the pinion pitch line at the given pinion cone
        /// distance. In the pitch plane the pinion pitch line makes the angle ζmp with the wheel
        /// pitch line at the mean point, so by the law of cosines
        /// R2 = √(Rm2² + d² − 2·Rm2·d·cos ζmp) with d = Rm1 − R1.
        /// </summary>
        public static double CurrentConeDistanceWheelOfPinionBoundaryPoint(BevelHypoidWheelConeDistanceCalcType calcType,
            double meanConeDistanceWheel, double offsetAngleInPitchPlane, double meanConeDistancePinion, double shaftAngleDeparture,
            BevelDoublePair pitchAngle, double hypoidOffsetV, double hypoidOffsetH,
            BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, double currentConeDistancePinion)
        {
            double d = meanConeDistancePinion - currentConeDistancePinion;
            return Math.Sqrt(meanConeDistanceWheel * meanConeDistanceWheel + d * d - 2 * meanConeDistanceWheel * d * Math.Cos(offsetAngleInPitchPlane));
        }

        /// <summary>
        /// The own spiral angles of the pinion and the wheel of a hypoid pair in the section at the
        /// given pinion cone distance (ISO 23509): the wheel angle at the wheel cone distance of
        /// that point, and the pinion angle as the wheel angle plus the offset angle ζmp there.
        /// </summary>
        public static BevelDoublePair HypoidVirtualSpiralAngleDifferent(BevelEquivalentHypoidCalculationType calculationType,
            BevelHypoidWheelConeDistanceCalcType spiralAngleCalcType,
            double meanConeDistanceWheel, double offsetAngleInPitchPlane, double meanConeDistancePinion, double shaftAngleDeparture,
            BevelDoublePair pitchAngle, double hypoidOffsetV, double hypoidOffsetH, double offsetInPitchPlane,
            BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, double currentConeDistancePinion)
        {
            double coneDistanceWheel = CurrentConeDistanceWheelOfPinionBoundaryPoint(spiralAngleCalcType, meanConeDistanceWheel, offsetAngleInPitchPlane,
                meanConeDistancePinion, shaftAngleDeparture, pitchAngle, hypoidOffsetV, hypoidOffsetH, typeModelData, geomParam, currentConeDistancePinion);

            double wheelAngle = CircularSpiralAngle(geomParam.ToolIso.CutterRadius, meanConeDistanceWheel,
                geomParam.Angles.MeanSpiralAngle.Wheel, coneDistanceWheel);

            double zetam = CurrentAngleZetam(typeModelData, geomParam, coneDistanceWheel, currentConeDistancePinion);
            double zetamp = CurrentAngleZetamp(geomParam.Angles.ShaftAngle, pitchAngle.Pinion, zetam);

            return new BevelDoublePair
            {
                Pinion = wheelAngle + zetamp,
                Wheel = wheelAngle
            };
        }

        /// <summary>
        /// Spiral angles of the virtual (equivalent) gears of a hypoid pair from the spiral
        /// angles of the members: with a common linear angle both take the mean of the two, with
        /// the wheel's linear angle both take the wheel angle, and with different linear angles
        /// each keeps its own.
        /// </summary>
        public static BevelDoublePair HypoidVirtualSpiralAngle(BevelEquivalentHypoidCalculationType calculationType,
            BevelHypoidWheelConeDistanceCalcType spiralAngleCalcType, BevelDoublePair spiralAngle,
            double meanConeDistanceWheel, double offsetAngleInPitchPlane, double meanConeDistancePinion, double shaftAngleDeparture,
            BevelDoublePair pitchAngle, double hypoidOffsetV, double hypoidOffsetH, double offsetInPitchPlane,
            BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam, double currentConeDistancePinion)
        {
            switch (calculationType)
            {
                case BevelEquivalentHypoidCalculationType.CommonLinearAngle:
                    double common = (Math.Abs(spiralAngle.Pinion) + Math.Abs(spiralAngle.Wheel)) / 2;
                    return new BevelDoublePair
                    {
                        Pinion = Math.Sign(spiralAngle.Pinion) < 0 ? -common : common,
                        Wheel = Math.Sign(spiralAngle.Wheel) < 0 ? -common : common
                    };
                case BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel:
                    return new BevelDoublePair
                    {
                        Pinion = Math.Sign(spiralAngle.Pinion) < 0 ? -Math.Abs(spiralAngle.Wheel) : Math.Abs(spiralAngle.Wheel),
                        Wheel = spiralAngle.Wheel
                    };
                default:
                    return new BevelDoublePair
                    {
                        Pinion = spiralAngle.Pinion,
                        Wheel = spiralAngle.Wheel
                    };
            }
        }

        /// <summary>
        /// Spiral angles of the pinion and the wheel in the sections at the given cone distances.
        /// Straight teeth give zero, helical teeth of constant angle keep the mean angle, oblique
        /// teeth keep R·sin β constant, and curved teeth follow
        /// the circle of the cutter (the cutter radius of ISO, the cutter head diameter of GOST
        /// and DIN). The magnitudes are signed by the hand of each member (pinionSign,
        /// wheelSign) and of the pair (handSign).
        /// </summary>
        public static BevelDoublePair CurrentSpiraleAngle(int pinionSign, int wheelSign, int handSign,
            double currentConeDistancePinion, double currentConeDistanceWheel,
            BevelStandardGeometricalParameters geomParam, BevelTypeModelData typeModelData)
        {
            double meanPinion = geomParam.ConeDistance.MeanPitchConeDistance.Pinion;
            double meanWheel = geomParam.ConeDistance.MeanPitchConeDistance.Wheel;
            double betaPinion = Math.Abs(geomParam.Angles.MeanSpiralAngle.Pinion);
            double betaWheel = Math.Abs(geomParam.Angles.MeanSpiralAngle.Wheel);

            double pinion;
            double wheel;
            switch (GetToothLine(typeModelData))
            {
                case ToothLine.Straight:
                    pinion = 0;
                    wheel = 0;
                    break;
                case ToothLine.Constant:
                    pinion = betaPinion;
                    wheel = betaWheel;
                    break;
                case ToothLine.Oblique:
                    pinion = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(meanPinion, currentConeDistancePinion, betaPinion);
                    wheel = BevelStandardGeometricalParameters.ObliqueSpiraleAngleCalc(meanWheel, currentConeDistanceWheel, betaWheel);
                    break;
                default:
                    double cutterRadius = GetCutterRadius(typeModelData, geomParam);
                    pinion = CircularSpiralAngle(cutterRadius, meanPinion, betaPinion, currentConeDistancePinion);
                    wheel = CircularSpiralAngle(cutterRadius, meanWheel, betaWheel, currentConeDistanceWheel);
                    break;
            }

            return new BevelDoublePair
            {
                Pinion = pinionSign * handSign * pinion,
                Wheel = wheelSign * handSign * wheel
            };
        }

        private enum ToothLine
        {
            Straight,
            Constant,
            Oblique,
            Circular
        }

        private static ToothLine GetToothLine(BevelTypeModelData typeModelData)
        {
            switch (typeModelData.StadardType)
            {
                case CalcStandard.Gost19624_74_19326_73:
                    return typeModelData.FormTypeGost == BevelToothFormTypeGost.Straight ? ToothLine.Straight : ToothLine.Circular;
                case CalcStandard.Din3971:
                    if (typeModelData.FormTypeDin == BevelToothFormTypeDin.Straight)
                        return ToothLine.Straight;
                    return typeModelData.FormTypeDin == BevelToothFormTypeDin.Schraeg ? ToothLine.Oblique : ToothLine.Circular;
                default:
                    if (typeModelData.FormType == BevelToothFormType.Straight)
                        return ToothLine.Straight;
                    if (typeModelData.FormType == BevelToothFormType.HelicalConstAngle)
                        return ToothLine.Constant;
                    return typeModelData.FormType == BevelToothFormType.Oblique ? ToothLine.Oblique : ToothLine.Circular;
            }
        }

        private static double GetCutterRadius(BevelTypeModelData typeModelData, BevelStandardGeometricalParameters geomParam)
        {
            switch (typeModelData.StadardType)
            {
                case CalcStandard.Gost19624_74_19326_73:
                    return geomParam.ToolGost.GostCutterHeadDiameter / 2;
                case CalcStandard.Din3971:
                    return geomParam.ToolDin.CutterHeadDiameter / 2;
                default:
                    return geomParam.ToolIso.CutterRadius;
            }
        }

        /// <summary>
        /// Spiral angle at cone distance R of a tooth line that is a circle of the cutter radius
        /// rc0 through the mean point: sin β = (2·Rm·rc0·sin βm − Rm² + R²) / (2·R·rc0). At R = Rm
        /// it gives βm.
        /// </summary>
        private static double CircularSpiralAngle(double cutterRadius, double meanConeDistance, double meanSpiralAngle, double coneDistance)
        {
            return Math.Asin((2 * meanConeDistance * cutterRadius * Math.Sin(meanSpiralAngle) - meanConeDistance * meanConeDistance + coneDistance * coneDistance) /
                (2 * coneDistance * cutterRadius));
        }
    }
}
