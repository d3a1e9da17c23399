/*
 * Computes the size, position and limit values of a bevel wheel crown from the two cones given in
 * Input. SetData caches eight points of the face and pitch cones, in which Y is the radius and Z
 * the axial coordinate. CalculateOutput refreshes that cache and then runs the main, positioning,
 * additional and limit calculations in that order. Results go to Output and LimitsOutput, and the
 * main step also writes either CrownOffset or PitchConeTopDistance back into Input. The limit
 * methods work in the Z-Y plane by intersecting cone lines with a line at the hub radius.
 */
using System;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Обработчик настроек и параметров конического колеса
    /// </summary>
    public class BevelGeometryHandler
    {
        public BevelGeometryHandlerInput Input { get; set; }

        public BevelGeometryHandlerOutput Output { get; set; } = new BevelGeometryHandlerOutput();

        public BevelGeometryHandlerLimitsOutput LimitsOutput { get; set; } = new BevelGeometryHandlerLimitsOutput();

        /// <summary>
        /// These points are filled by SetData and read by every later step, so they reflect Input
        /// only as of the last CalculateOutput call.
        /// </summary>
        private Point3D outerTipPoint { get; set; }

        private Point3D innerTipPoint { get; set; }

        private Point3D outerPitchPoint { get; set; }

        private Point3D innerPitchPoint { get; set; }

        private Point3D faceConeTipPoint { get; set; }

        private Point3D faceConeBasePoint { get; set; }

        private Point3D pitchConeTipPoint { get; set; }

        private Point3D pitchConeBasePoint { get; set; }

        public BevelGeometryHandler(BevelGeometryHandlerInput input)
        {
            Input = input;
        }

        /// <summary>
        /// Reads the points from Input on every call, so changes to the cone parameters take effect
        /// on the next calculation.
        /// </summary>
        public void SetData()
        {
            outerTipPoint = Input.FaceConeParam.OuterToothSurfacePointByY;
            innerTipPoint = Input.FaceConeParam.InnerToothSurfacePointByY;
            outerPitchPoint = Input.PitchConeParam.OuterToothSurfacePointByY;
            innerPitchPoint = Input.PitchConeParam.InnerToothSurfacePointByY;
            faceConeTipPoint = Input.FaceConeParam.TipConePoint;
            faceConeBasePoint = Input.FaceConeParam.BaseConeCenterPoint;
            pitchConeTipPoint = Input.PitchConeParam.TipConePoint;
            pitchConeBasePoint = Input.PitchConeParam.BaseConeCenterPoint;
        }

        public void CalculateOutput()
        {
            // Without an Input nothing is recomputed, and Output and LimitsOutput keep their
            // previous values.
            if (Input == null) return;
            SetData();
            MainCalculations();
            PositioningCalculations();
            AdditionalCalculations();
            SetLimits();
        }
        /// <summary>
        /// Основные вычисления, исходные данные
        /// </summary>
        private void MainCalculations()
        {
            double axialOffset = 0;
            double radialTipToPitch = 0;
            double axialTipToPitch = 0;

            void SharedCalculations() 
            {
                // Each diameter is twice the radial Y coordinate, so a tip point at Y = 40 gives
                // 80.
                Output.InnerOutsideConeDiameter = innerTipPoint.Y * 2;
                Output.OuterOutsideConeDiameter = outerTipPoint.Y * 2;
                // This is the straight-line distance between the outer and inner tip points in the
                // Y-Z plane: ΔY = 3 and ΔZ = 4 give 5.
                Output.CrownWidth = Math.Sqrt(
                        Math.Pow(outerTipPoint.Y - innerTipPoint.Y, 2) +
                        Math.Pow(outerTipPoint.Z - innerTipPoint.Z, 2)
                        );

                // The inner root diameter extends the tip-to-pitch slope by CrownOffset. With
                // radialTipToPitch = 2, axialTipToPitch = 4 and axialOffset = 3 it moves the diameter
                // by -2*2*3/4 = -3.
                axialOffset = Input.CrownOffset;
                radialTipToPitch = ((Output.InnerOutsideConeDiameter / 2) - innerPitchPoint.Y);
                axialTipToPitch = innerTipPoint.Z - innerPitchPoint.Z;

                // A zero axialTipToPitch, which happens when the inner tip and pitch points share Z,
                // divides by zero and gives an infinite or NaN diameter.
                Output.InnerInsideConeDiameter = ((-2 * radialTipToPitch * axialOffset) / axialTipToPitch) + Output.InnerOutsideConeDiameter;

                // The outer-side offset equals CrownOffset + Length + outerTip.Z - innerTip.Z.
                // With values 3, 10, 2 and 8 it is 3 + 10 + 2 - 8 = 7. The outer root diameter
                // then uses the same slope formula with the outer points.
                axialOffset = Input.CrownOffset + Input.Length - ((-outerTipPoint.Z) + innerTipPoint.Z);
                radialTipToPitch = ((Output.OuterOutsideConeDiameter / 2) - outerPitchPoint.Y);
                axialTipToPitch = outerTipPoint.Z - outerPitchPoint.Z;

                Output.OuterInsideConeDiameter = ((-2 * radialTipToPitch * axialOffset) / axialTipToPitch) + Output.OuterOutsideConeDiameter;
            }

            // The CrownOffset mode derives PitchConeTopDistance from CrownOffset, and the PitchConeTop
            // mode does the reverse. Both write back into Input, so a later run in the other mode
            // reads the value produced here.
            if(Input.BevelGearPositioningType == BevelGearPositioningType.CrownOffset)
            {
                SharedCalculations();

                // axialOffset and axialTipToPitch still hold the outer-side values left by
                // SharedCalculations, because the local function reassigns the captured variables.
                Input.PitchConeTopDistance = pitchConeTipPoint.Z - Input.Length + axialOffset - axialTipToPitch;
            }
                
            // CrownOffset is derived first because SharedCalculations reads it. With
            // PitchConeTopDistance 50, pitch tip Z 40 and inner tip Z 5, it becomes 50 - 35 = 15.
            // A positioning type that matches neither branch leaves the diameters, CrownOffset and
            // PitchConeTopDistance untouched.
            if (Input.BevelGearPositioningType == BevelGearPositioningType.PitchConeTop)
            {
                Input.CrownOffset = Input.PitchConeTopDistance - (pitchConeTipPoint.Z - innerTipPoint.Z);
           
                SharedCalculations();
            }
        }
        /// <summary>
        /// Вычисления размещения и расчёта положения
        /// </summary>
        private void PositioningCalculations()
        {
            // Both branches give LeadingOffsetX the same value. OffsetX changes only when the
            // wheel is not moved to the gear and RecalculateOffset is set. With pitch tip Z 40,
            // CrownOffset 3, Length 10 and inner tip Z 8, the offset is -40 - 3 - 10 + 8 = -45.
            if (Input.TypeOfBindingWithGear == TypeOfBindingWithGear.MoveGearToWheel)
            {
                Output.LeadingOffsetX = -pitchConeTipPoint.Z - Input.CrownOffset - Input.Length + innerTipPoint.Z;
            }
            else
            {
                if (Input.RecalculateOffset)
                {
                    Output.OffsetX = -pitchConeTipPoint.Z - Input.CrownOffset - Input.Length + innerTipPoint.Z;
                }

                Output.LeadingOffsetX = -pitchConeTipPoint.Z - Input.CrownOffset - Input.Length + innerTipPoint.Z;
            }
        }
        /// <summary>
        /// Вычисления пользовательских параметров
        /// </summary>
        private void AdditionalCalculations()
        {
            // Takes Atan2 of the radial rise over the axial run between the inner and outer tips
            // and converts it with Utilities.ToDegrees. An equal rise and run give 45.
            Output.ConeTipAngle = Utilities.ToDegrees(Math.Atan2(outerTipPoint.Y - innerTipPoint.Y, outerTipPoint.Z - innerTipPoint.Z));
        }

        /// <summary>
        /// Each limit is computed with a hub diameter of 0, so the hub line passes through (0, 0).
        /// </summary>
        private void SetLimits()
        {
            LimitsOutput.MaxRimLength = GetBevelMaxRimLength(0);
            LimitsOutput.MinRimLength = GetBevelMinRimLength(0);

            LimitsOutput.MaxCrownOffset = GetBevelMaxCrownOffset(0);
            LimitsOutput.MinCrownOffset = GetBevelMinCrownOffset(0);

            LimitsOutput.MaxPitchConeTopDistance = GetBevelMaxPitchConeTopDistance(0);
            LimitsOutput.MinPitchConeTopDistance = GetBevelMinPitchConeTopDistance(0);
        }

        /// <summary>
        /// Points are mapped to 2D as (Z, Y), so X is the axial coordinate. The line through the
        /// outer tip and outer pitch points is intersected with the hub line, and the method
        /// returns the axial distance from that intersection to the inner pitch point.
        /// </summary>
        private double GetBevelMaxRimLength(double connectedHubDiameter)
        {
            Point2D innerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            Point2D outerTipPoint2D = new Point2D(outerTipPoint.Z, outerTipPoint.Y);
            Point2D outerPitchPoint2D = new Point2D(outerPitchPoint.Z, outerPitchPoint.Y);
            ConstructionLine outerPitchConstrLine = new ConstructionLine(outerTipPoint2D, outerPitchPoint2D);
            Point2D p;
            ConstructionLine hubLine = new ConstructionLine(new Point2D(0, connectedHubDiameter / 2), 0);
            Point2D.LinesIntersection(outerPitchConstrLine, hubLine, out p);
            return Math.Abs(p.X - innerPitchPoint2D.X);
        }
        /// <summary>
        /// Builds the same points and line as the maximum but returns 0 whatever the geometry.
        /// </summary>
        private double GetBevelMinRimLength(double connectedHubDiameter)
        {
            Point2D innerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            Point2D outerTipPoint2D = new Point2D(outerTipPoint.Z, outerTipPoint.Y);
            Point2D outerPitchPoint2D = new Point2D(outerPitchPoint.Z, outerPitchPoint.Y);
            ConstructionLine outerPitchConstrLine = new ConstructionLine(outerTipPoint2D, outerPitchPoint2D);
            return 0;
        }
        /// <summary>
        /// The second point, despite its variable name, is taken from innerPitchPoint, so the line
        /// runs through the inner tip and inner pitch points. The result is the axial distance from
        /// its hub intersection to the inner pitch point.
        /// </summary>
        private double GetBevelMaxCrownOffset(double connectedHubDiameter)
        {
            Point2D innerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            Point2D innerTipPoint2D = new Point2D(innerTipPoint.Z, innerTipPoint.Y);
            Point2D outerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            ConstructionLine innerPitchConstrLine = new ConstructionLine(innerTipPoint2D, outerPitchPoint2D);
            Point2D p;
            ConstructionLine hubLine = new ConstructionLine(new Point2D(0, connectedHubDiameter / 2), 0);
            Point2D.LinesIntersection(innerPitchConstrLine, hubLine, out p);
            return Math.Abs(p.X - innerPitchPoint2D.X);
        }
        /// <summary>
        /// Returns 0 whatever the geometry.
        /// </summary>
        private double GetBevelMinCrownOffset(double connectedHubDiameter)
        {
            Point2D innerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            Point2D innerTipPoint2D = new Point2D(innerTipPoint.Z, innerTipPoint.Y);
            Point2D outerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            return 0;
        }

        /// <summary>
        /// The hub intersection is computed, but the result is double.MaxValue, which leaves the
        /// maximum unbounded.
        /// </summary>
        private double GetBevelMaxPitchConeTopDistance(double connectedHubDiameter)
        {
            Point2D innerTipPoint2D = new Point2D(innerTipPoint.Z, innerTipPoint.Y);
            Point2D innerPitchPoint2D = new Point2D(innerPitchPoint.Z, innerPitchPoint.Y);
            ConstructionLine innerPitchConstrLine = new ConstructionLine(innerTipPoint2D, innerPitchPoint2D);
            Point2D p;
            ConstructionLine hubLine = new ConstructionLine(new Point2D(0, connectedHubDiameter / 2), 0);
            Point2D.LinesIntersection(innerPitchConstrLine, hubLine, out p);
            return double.MaxValue;
        }
        private double GetBevelMinPitchConeTopDistance(double connectedHubDiameter)
        {
            return 0;
        }
    }
    /// <summary>
    /// Класс определяет входные параметры геометрии колеса для его построения
    /// </summary>
    public class BevelGeometryHandlerInput
    {
        /// <summary>
        /// Ширина венца колеса
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        /// смещение венца
        /// </summary>
        public double CrownOffset { get; set; }
        /// <summary>
        /// Расстояние до вершины делительного конуса
        /// </summary>
        public double PitchConeTopDistance { get; set; }
        /// <summary>
        /// Source of the tip point, base centre point and outer and inner surface points that
        /// SetData caches. The face cone supplies the tip points and the pitch cone supplies the
        /// pitch points.
        /// </summary>
        internal BevelShaftAndWheelConnectionParameters.ConeParamrars PitchConeParam { get; set; }
        internal BevelShaftAndWheelConnectionParameters.ConeParamrars FaceConeParam { get; set; }
        public BevelGearPositioningType BevelGearPositioningType { get; set; }
        public TypeOfBindingWithGear TypeOfBindingWithGear { get; set; }
        /// <summary>
        /// Read only when TypeOfBindingWithGear is not MoveGearToWheel. In that case it decides
        /// whether OffsetX is rewritten.
        /// </summary>
        public bool RecalculateOffset { get; set; }
    }
    /// <summary>
    /// Класс представляет выходные характеристики геометрии колеса
    /// </summary>
    public class BevelGeometryHandlerOutput
    {
        /// <summary>
        /// внутренний диаметр головок зубьев колеса
        /// </summary>
        public double InnerOutsideConeDiameter { get; set; }
        /// <summary>
        /// внешний диаметр головок зубьев колеса
        /// </summary>
        public double OuterOutsideConeDiameter { get; set; }
        /// <summary>
        /// внетренний диаметр ножки зубьев
        /// </summary>
        public double InnerInsideConeDiameter { get; set; }
        /// <summary>
        /// вешний диаметр ножки зубьев
        /// </summary>
        public double OuterInsideConeDiameter { get; set; }
        /// <summary>
        /// ширина венца
        /// </summary>
        public double CrownWidth { get; set; }
        /// <summary>
        /// Смещение по ХОСИ, расчётное
        /// </summary>
        public double OffsetX { get; set; }
        /// <summary>
        /// Смещение по ХОСИ, ведущее
        /// </summary>
        public double LeadingOffsetX { get; set; }
        /// <summary>
        /// Угол конуса при вершине
        /// </summary>
        public double ConeTipAngle { get; set; }
    }
    /// <summary>
    /// Класс, описывающий ограничения по свойствам и размерам колеса
    /// </summary>
    public class BevelGeometryHandlerLimitsOutput
    {
        /// <summary>
        /// SetLimits fills these for a hub diameter of 0, and the minimum rim length is always 0.
        /// </summary>
        public double MaxRimLength { get; set; }
        public double MinRimLength { get; set; }

        /// <summary>
        /// The minimum crown offset is always 0 after SetLimits.
        /// </summary>
        public double MaxCrownOffset { get; set; }
        public double MinCrownOffset { get; set; }

        /// <summary>
        /// After SetLimits the maximum is double.MaxValue and the minimum is 0.
        /// </summary>
        public double MaxPitchConeTopDistance { get; set; }
        public double MinPitchConeTopDistance { get; set; }
    }
}
