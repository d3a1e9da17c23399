using System;
using TFlex.Gears.Plugin.Key;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Connector.Wheel
{
    /// <summary>
    /// Output record for a loft build: NumberOfElements plus two section lists for the upper and
    /// lower outlines. Both lists start empty rather than null, so callers can Add to them right
    /// away.
    /// </summary>
    class LoftEntityOutParameters : WheelOutParameters
    {
        public int NumberOfElements { get; set; }
        public System.Collections.Generic.List<RouteSection> LoftEntityUpperSections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();
        public System.Collections.Generic.List<RouteSection> LoftEntityLowerSections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();
    }

    /// <summary>
    /// Output record for an elliptical spoke build: an element count and one list per guide line,
    /// spoke plane and filler plane. Every list is created empty, so it is never null unless a
    /// caller assigns null.
    /// </summary>
    class EllipseSpokeEntityOutParameters : WheelOutParameters
    {
        #region Properties

        public int NumberOfElements { get; set; }
        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokeGuideLine1Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokeGuideLine2Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokeGuideLine3Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokePlane1Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokePlane2Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokePlane3Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokePlane4Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntitySpokePlane5Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntityOuterFillerPlane1Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntityOuterFillerPlane2Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntityInnerFillerPlane1Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        public System.Collections.Generic.List<RouteSection> EllipseSpokeEntityInnerFillerPlane2Sections { get; set; }
            = new System.Collections.Generic.List<RouteSection>();

        #endregion
    }

    /// <summary>
    /// Wheel settings shared by concrete menu types; the constructor is protected, so only
    /// subclasses create it. Unlike the output records above, the four item lists have no
    /// initializer and stay null until assigned, so a reader must set or check them before
    /// iterating.
    /// </summary>
    public abstract class WheelModelMenuParameters
    {
        protected WheelModelMenuParameters() { }

        /// <summary>
        /// One entry per hub, rim, disc and spoke row; the lists may hold several items of each
        /// kind.
        /// </summary>
        internal System.Collections.Generic.List<HubItem> HubItems { get; set; }
        internal System.Collections.Generic.List<RimItem> RimItems { get; set; }
        internal System.Collections.Generic.List<DiskItem> DiscItmes { get; set; }
        internal System.Collections.Generic.List<SpokeRowItem> SpokeItems { get; set; }

        internal bool IsWheelWelded { get; set; }
        internal double RoundingValue { get; set; }
    }

    /// <summary>
    /// Hub dimensions. The numeric defaults (bore 36, width 100, thickness 20) apply to every new
    /// instance; the angle, start position, groove and facet values start at zero and the flags at
    /// false.
    /// </summary>
    public class HubItem
    {
        internal bool HubWithoutCentralBore { get; set; }
        internal double HubConeAngle { get; set; }
        internal double HubStartXValue { get; set; }
        internal bool IsHubBoreGrooveEnable { get; set; }
        internal double HubBoreGrooveLength { get; set; }
        internal double HubBoreGrooveHeight { get; set; }
        internal double HubLeftFacetValue { get; set; }
        internal double HubRightfacetValue { get; set; }
        internal double HubCentralBoreDiameter { get; set; } = 36.0;
        internal double HubWidth { get; set; } = 100.0;
        internal double HubThickness { get; set; } = 20.0;
    }

    /// <summary>
    /// Rim dimensions, with default width 90 and thickness 50; the remaining values start at zero,
    /// false or the enum's zero value.
    /// </summary>
    public class RimItem
    {
        internal double RimConeAngle { get; set; }
        internal double RimStartXValue { get; set; }
        internal double RimStartZValue { get; set; }
        internal bool IsCompositeRim { get; set; }
        internal double RimInnerPartHeight { get; set; }
        internal TypeOfRimFixation TypeOfRimFixation { get; set; }
        internal double RimWidth { get; set; } = 90.0;
        internal double RimThickness { get; set; } = 50.0;
    }

    /// <summary>
    /// Disc dimensions, with default thickness 25; slope, start, slot type and creation values
    /// start at zero.
    /// </summary>
    public class DiskItem
    {
        internal double DiscSlopeAngle { get; set; }
        internal double DiscStartXValue { get; set; }
        internal TypeOfSlots TypeOfSlots { get; set; }
        internal double DiscCreationSlopeValue { get; set; }
        internal double DiscCreationRadiusesValue { get; set; }
        internal double DiscThickness { get; set; } = 25.0;
    }

    /// <summary>
    /// One row of spokes, defaulting to 6 spokes of thickness 10 starting at X = 90.
    /// </summary>
    public class SpokeRowItem
    {
        internal TypeOfSpokes TypeOfSpokes { get; set; }
        internal double SpokeThickness { get; set; } = 10.0;
        internal int NumberOfSpokes { get; set; } = 6;
        internal double SpokeStartXValue { get; set; } = 90.0;
    }

    public static class Utilities
    {
        /// <summary>
        /// Перевести радианы в градусы
        /// </summary>
        /// <param name="angleInRadians">Угол в радианах</param>
        public static double ToDegrees(this double angleInRadians)
        {
            // Multiplies by 180/π, so π/2 gives 90. It is an extension method, so it can be called
            // as angle.ToDegrees().
            return angleInRadians * 180 / Math.PI;
        }

        /// <summary>
        /// Перевести градусы в радианы
        /// </summary>
        /// <param name="angleInDegrees">Угол в градусах</param>
        public static double ToRadians(double angleInDegrees)
        {
            // Not an extension method, unlike ToDegrees, so it is called as
            // Utilities.ToRadians(x). For example, 180 gives π.
            return (angleInDegrees * Math.PI) / 180;
        }

        /// <summary>
        /// Проверка принадлежности значения заданному интервалу
        /// </summary>
        /// <param name="value">Проверяемое значение</param>
        /// <param name="minValue">Нижняя граница интервала</param>
        /// <param name="maxValue">Верхняя граница интервала</param>
        public static bool IsWithinBounds(double value, double minValue, double maxValue)
        {
            // Both bounds are inclusive. Written as a negated comparison, so a NaN value fails
            // here and returns false; a NaN bound also makes the result false.
            if (!(value >= minValue)) return false;
            return value <= maxValue;
        }

        /// <summary>
        /// Вычислить гипотенузу от двух катетов
        /// </summary>
        /// <param name="cathetus1">Длина первого катета</param>
        /// <param name="cathetus2">Длина второго катета</param>
        public static double Hypot(double cathetus1, double cathetus2)
        {
            // Squares through Math.Pow, so very large legs such as 1e200 overflow to infinity
            // before the square root is taken.
            return Math.Sqrt(Math.Pow(cathetus1, 2.0) + Math.Pow(cathetus2, 2.0));
        }

        /// <summary>
        /// Решение квадратного уравнения
        /// </summary>
        public static void SolveQuadraticEquation(double AFactor, double BFactor, double CFactor, ref double Root1, ref double iRoot1
            , ref double Root2, ref double iRoot2, ref bool OneRoot, ref bool ComplexOutput, ref bool NoRoots)
        {
            // The discriminant b² − 4ac selects the branch. With a = 1, b = −3, c = 2 it is 1,
            // giving roots 2 and 1.
            double Discriminant = Math.Pow(BFactor, 2.0) - 4 * AFactor * CFactor;

            // With a zero leading factor the equation is not quadratic. That case is reported as
            // NoRoots, and the linear root −c/b is not computed.
            if (!DoublesAreEqual(AFactor, 0.0))
            {
                if (Discriminant > 0.0)
                {
                    // Root1 takes the + sign and Root2 the − sign, so for positive AFactor Root1
                    // is the larger root. The iRoot outputs are left as the caller passed them.
                    Root1 = (-BFactor + Math.Sqrt(Discriminant)) / (2 * AFactor);
                    Root2 = (-BFactor - Math.Sqrt(Discriminant)) / (2 * AFactor);
                    NoRoots = false;
                    OneRoot = false;
                    ComplexOutput = false;
                }
                else if (DoublesAreEqual(Discriminant, 0.0))
                {
                    // Only Root1 is written; Root2 and both imaginary parts keep whatever values
                    // the caller passed in.
                    Root1 = -BFactor / (2 * AFactor);
                    NoRoots = false;
                    OneRoot = true;
                    ComplexOutput = false;
                }
                else
                {
                    // The complex pair shares the real part −b/2a, and the imaginary parts are
                    // ±√(−D)/2a. With a = 1, b = 0, c = 1, D = −4, so Root1 = Root2 = 0, iRoot1 =
                    // 1 and iRoot2 = −1. A negative AFactor flips those signs.
                    Root1 = -BFactor / (2 * AFactor);
                    iRoot1 = Math.Sqrt(-Discriminant) / (2 * AFactor);
                    Root2 = -BFactor / (2 * AFactor);
                    iRoot2 = -Math.Sqrt(-Discriminant) / (2 * AFactor);
                    NoRoots = false;
                    OneRoot = false;
                    ComplexOutput = true;
                }
            }
            else
            {
                // No root values are written in this branch, only the flags.
                NoRoots = true;
                OneRoot = false;
                ComplexOutput = false;
            }
        }

        /// <summary>
        /// Решение квадратного уравнения
        /// </summary>
        public static QuadraticEquationOutput SolveQuadraticEquation(double AFactor, double BFactor, double CFactor)
        {
            // A fresh output object starts with all fields at zero and false. Any field the ref
            // overload leaves untouched (Root2 for a single root, the imaginary parts for real
            // roots) therefore reads as 0.
            var output = new QuadraticEquationOutput();

            // The output object's public fields are passed by ref, so the solver writes straight
            // into them.
            SolveQuadraticEquation(AFactor, BFactor, CFactor, ref output.Root1, ref output.iRoot1
                , ref output.Root2, ref output.iRoot2, ref output.OneRoot, ref output.ComplexOutput, ref output.NoRoots);

            return output;
        }

        /// <summary>
        /// Сравнить два числа double
        /// </summary>
        /// <param name="first">Первое число</param>
        /// <param name="second">Второе число</param>
        /// <param name="precision">Точность</param>
        public static bool DoublesAreEqual(double first, double second, double precision = Double.Epsilon)
        {
            // With the default precision Double.Epsilon (the smallest positive double), the strict
            // "less than" holds only when the difference is exactly zero, so the default call
            // behaves as exact equality. Pass a larger precision, for example 1e-9, for a
            // tolerance.
            return Math.Abs(first - second) < precision;
        }

        /// <summary>
        /// Отразить число типа double вокруг определённого значения
        /// </summary>
        /// <param name="data">Отрожаемое число</param>
        /// <param name="offset">Значение, вокруг которого необходимо отразить число</param>
        public static double MirrorDoubleAroundOffset(double data, double offset)
        {
            // Equivalent to 2·offset − data. For example, data 3 around offset 5 gives 7, and data
            // 7 gives 3 back.
            return offset - data + offset;
        }

        /// <summary>
        /// Перевод значения типа Double из метров в миллиметры
        /// </summary>
        /// <param name="valueInMeters">Значение в метрах</param>
        public static double ConvertToMillimeters(this double valueInMeters)
        {
            // Scales by 1000, so 1.5 becomes 1500. It is an extension on double.
            return valueInMeters * 1000;
        }

        /// <summary>
        /// Специальная структура, содержащая значения квадратного уравнения
        /// </summary>
        public class QuadraticEquationOutput
        {
            /// <summary>
            /// Real parts of the roots. Root2 is meaningful only when neither OneRoot nor NoRoots
            /// is set.
            /// </summary>
            public double Root1;
            /// <summary>
            /// Imaginary parts, written only when ComplexOutput is true.
            /// </summary>
            public double iRoot1;
            public double Root2;
            public double iRoot2;
            public bool OneRoot;
            public bool ComplexOutput;
            public bool NoRoots;
        }

        /// <summary>
        /// Moves from originPoint along direction by distance. A negative distance moves the
        /// opposite way.
        /// </summary>
        public static TFlex.Model.Model3D.Geometry.Point3D GetPointPosition(Point3D originPoint, Direction direction, double distance)
        {
            // A missing origin yields a new point at (0, 0, 0) rather than null.
            if (originPoint == null)
                return new Point3D(0, 0, 0);

            // A zero distance or a missing direction returns the same origin instance, not a copy.
            if (DoublesAreEqual(distance, 0.0) || direction == null)
                return originPoint;

            // The direction is normalized first, so only its orientation matters. For example, (0,
            // 0, 5) with distance 2 becomes (0, 0, 2).
            Direction normalizedVector = direction.NormalizedVector() * distance;

            return originPoint + normalizedVector;
        }

        /// <summary>
        /// Получить матрицу поворота
        /// </summary>
        /// <param name="startDirection">Начальное направление поворота</param>
        /// <param name="endDirection">Конечное направление поворота</param>
        public static RotationMatrix GetRotationMatrix(Direction startDirection, Direction endDirection)
        {
            RotationMatrix output = new RotationMatrix();

            return output;
        }

        /// <summary>
        /// Получить углы Эйлера
        /// </summary>
        /// <param name="rotationMatrix">Матрица поворота</param>
        public static EulerAngles GetEulerAngles(RotationMatrix rotationMatrix)
        {
            EulerAngles output = new EulerAngles();
            // Reads the matrix as [row, column] and returns degrees. alpha comes from entries
            // (2,1) and (2,2), and gamma from (1,0) and (0,0).
            output.alpha = ToDegrees(Math.Atan2(rotationMatrix.matrix[2, 1], rotationMatrix.matrix[2, 2]));
            // The second atan2 argument is a non-negative square root, so beta always lies within
            // −90..90 degrees. When entries (2,1) and (2,2) are both zero, alpha comes out as
            // atan2(0, 0) = 0.
            output.beta = ToDegrees(Math.Atan2(-rotationMatrix.matrix[2, 0],
                Math.Sqrt(Math.Pow(rotationMatrix.matrix[2, 1], 2.0) + Math.Pow(rotationMatrix.matrix[2, 2], 2.0))));
            output.gamma = ToDegrees(Math.Atan2(rotationMatrix.matrix[1, 0], rotationMatrix.matrix[0, 0]));
            return output;
        }

        public static double GetDistanceBetweenLCSs(LCS mainLCS, LCS secondLCS, LeadingAxis axis = LeadingAxis.X)
        {
            // If either coordinate system is missing, the result is 0 rather than an exception.
            if (mainLCS == null || secondLCS == null)
            {
                return 0;
            }

            // Selects which axis of mainLCS is compared with the offset vector; X is the default.
            Direction mainAxis = null;
            switch (axis)
            {
                case LeadingAxis.X:
                    mainAxis = new Direction(mainLCS.Geometry.DirectionX.X, mainLCS.Geometry.DirectionX.Y, mainLCS.Geometry.DirectionX.Z);
                    break;
                case LeadingAxis.Y:
                    mainAxis = new Direction(mainLCS.Geometry.DirectionY.X, mainLCS.Geometry.DirectionY.Y, mainLCS.Geometry.DirectionY.Z);
                    break;
                case LeadingAxis.Z:
                    mainAxis = new Direction(mainLCS.Geometry.DirectionZ.X, mainLCS.Geometry.DirectionZ.Y, mainLCS.Geometry.DirectionZ.Z);
                    break;
            }
            
            // Vector from mainLCS's origin to secondLCS's origin, in global coordinates.
            Direction secondAxis = new Direction(
                secondLCS.Geometry.Origin.X - mainLCS.Geometry.Origin.X,
                secondLCS.Geometry.Origin.Y - mainLCS.Geometry.Origin.Y,
                secondLCS.Geometry.Origin.Z - mainLCS.Geometry.Origin.Z);

            // Length of that origin-to-origin vector, which is scaled by the angle term below.
            double squareRoot = secondAxis.Magnitude;

            double angle = Key.Utilities.GetCosBetweenDirections(mainAxis, secondAxis);

            return squareRoot * Math.Cos(ToRadians(angle));
        }

        /// <summary>
        /// Упаковать индексы в один
        /// </summary>
        public static int PackIndexes(this int index1, int index2)
        {
            // Keeps the low 16 bits of each index, with index1 in the high half and index2 in the
            // low half. For example, 3.PackIndexes(5) = (3 << 16) | 5 = 196613. Bits above 16 are
            // dropped, so only values 0..65535 survive a round trip.
            return (index2 & 65535) | ((index1 & 65535) << 16);
        }

        /// <summary>
        /// Распаковать число в два индекса
        /// </summary>
        /// <param name="index">Запакованный индеккс</param>
        /// <returns>Массив распакованных индексов</returns>
        public static int[] UnpackIndexes(int index)
        {
            // Element 1 is the low 16 bits, the second index given to PackIndexes.
            int[] output = new int[2] { 0, (index & 65535) };
            // Element 0 is the high 16 bits. The mask clears any sign bits copied in by the
            // arithmetic shift when the packed value is negative. Unpacking 196613 gives {3, 5}.
            output[0] = (index >> 16 & 65535);

            return output;
        }

        /// <summary>
        /// Реверс смещения
        /// </summary>
        public static EntityOffsetDirection ReverseDirection(EntityOffsetDirection input)
        {
            // Maps each of the eight directions to its opposite, so reversing twice returns the
            // input.
            switch (input)
            {
                case EntityOffsetDirection.Top: return EntityOffsetDirection.Bottom;
                case EntityOffsetDirection.TopRight: return EntityOffsetDirection.BottomLeft;
                case EntityOffsetDirection.Right: return EntityOffsetDirection.Left;
                case EntityOffsetDirection.BottomRight: return EntityOffsetDirection.TopLeft;
                case EntityOffsetDirection.Bottom: return EntityOffsetDirection.Top;
                case EntityOffsetDirection.BottomLeft: return EntityOffsetDirection.TopRight;
                case EntityOffsetDirection.Left: return EntityOffsetDirection.Right;
                case EntityOffsetDirection.TopLeft: return EntityOffsetDirection.BottomRight;
                default:
                    // Any value outside the eight listed directions maps to Bottom.
                    return EntityOffsetDirection.Bottom;
            }
        }
    }

    public class EnumConverter
    {
        /// <summary>
        /// Maps the chamfer type onto the facet parameter type. Unlisted values fall back to
        /// LengthAngle.
        /// </summary>
        public static FacetParametersType GetFacetParametersType(Gears.GeneralUtils.TypeGearsChamers type)
        {
            switch (type)
            {
                case Gears.GeneralUtils.TypeGearsChamers.LengthAngle:
                    return FacetParametersType.LengthAngle;
                case Gears.GeneralUtils.TypeGearsChamers.Offsets:
                    return FacetParametersType.Offsets;
                default:
                    return FacetParametersType.LengthAngle;
            }
        }
    }

    /// <summary>
    /// Квадратное уравнение
    /// </summary>
    public class QuadraticEquation
    {
        public double AFactor;
        public double BFactor;
        public double CFactor;

        public double Root1;
        public double iRoot1;
        public double Root2;
        public double iRoot2;
        public bool OneRoot;
        public bool ComplexOutput;
        public bool NoRoots;
        /// <summary>
        /// Set for both a real pair and a complex pair, so it means "two roots" in either form;
        /// check ComplexOutput to tell them apart.
        /// </summary>
        public bool TwoRoots;

        public QuadraticEquation(double aFactor, double bFactor, double cFactor)
        {
            AFactor = aFactor;
            BFactor = bFactor;
            CFactor = cFactor;
        }

        public void Solve()
        {
            // Same branch rules as Utilities.SolveQuadraticEquation, with the discriminant
            // compared to zero exactly.
            double Discriminant = Math.Pow(BFactor, 2.0) - 4 * AFactor * CFactor;

            if (!Utilities.DoublesAreEqual(AFactor, 0.0))
            {
                if (Discriminant > 0.0)
                {
                    Root1 = (-BFactor + Math.Sqrt(Discriminant)) / (2 * AFactor);
                    Root2 = (-BFactor - Math.Sqrt(Discriminant)) / (2 * AFactor);
                    NoRoots = false;
                    OneRoot = false;
                    ComplexOutput = false;
                    TwoRoots = true;
                }
                else if (Utilities.DoublesAreEqual(Discriminant, 0.0))
                {
                    Root1 = -BFactor / (2 * AFactor);
                    NoRoots = false;
                    OneRoot = true;
                    ComplexOutput = false;
                    TwoRoots = false;
                }
                else
                {
                    // A complex pair also sets TwoRoots. For a = 1, b = 2, c = 5, D = −16, so the
                    // roots are −1 ± 2i.
                    Root1 = -BFactor / (2 * AFactor);
                    iRoot1 = Math.Sqrt(-Discriminant) / (2 * AFactor);
                    Root2 = -BFactor / (2 * AFactor);
                    iRoot2 = -Math.Sqrt(-Discriminant) / (2 * AFactor);
                    NoRoots = false;
                    OneRoot = false;
                    ComplexOutput = true;
                    TwoRoots = true;
                }
            }
            else
            {
                // A zero AFactor leaves all root fields as they were and sets only the flags.
                NoRoots = true;
                OneRoot = false;
                ComplexOutput = false;
                TwoRoots = false;
            }
        }
    }

    /// <summary>
    /// Матрица поворота
    /// </summary>
    public class RotationMatrix
    {
        /// <summary>
        /// 3×3 array, zero-filled when the object is created. GetEulerAngles reads it as [row,
        /// column].
        /// </summary>
        public double[,] matrix = new double[3, 3];
    }

    /// <summary>
    /// Углы Эйлера
    /// </summary>
    public class EulerAngles
    {
        /// <summary>
        /// All three angles are in degrees, as produced by GetEulerAngles.
        /// </summary>
        public double alpha;
        public double beta;
        public double gamma;
    }

    /// <summary>
    /// Окружность на плоскости
    /// </summary>
    public class Circle
    {
        #region Enums

        public enum RotationOnCircle
        {
            Clockwise,
            CounterClockwise
        }

        #endregion

        #region Fields

        /// <summary>
        /// The radius is stored as given; a negative value mirrors points through the center.
        /// </summary>
        internal double radius;
        internal double centerX;
        internal double centerY;

        #endregion

        #region Constructors

        /// <summary>
        /// Radius and center default to zero, so every point reported is the origin.
        /// </summary>
        public Circle() { }

        public Circle(double radius, double centerX, double centerY)
        {
            this.radius = radius;
            this.centerX = centerX;
            this.centerY = centerY;
        }

        /// <summary>
        /// Copies the point's coordinates, so later changes to center do not affect the circle.
        /// </summary>
        public Circle(double radius, Point2D center)
        {
            this.radius = radius;
            this.centerX = center.X;
            this.centerY = center.Y;
        }

        /// <summary>
        /// Copies the three values; the two circles are independent afterwards.
        /// </summary>
        public Circle(Circle circle)
        {
            this.radius = circle.radius;
            this.centerX = circle.centerX;
            this.centerY = circle.centerY;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The angle is in degrees, measured from the +X direction toward +Y. With radius 10 and
        /// center (5, 0), 90 gives about (5, 10); the X value is not exactly 5 because cos(π/2) is
        /// not exactly zero in floating point.
        /// </summary>
        public Point2D GetPointOnCircle(double angle)
        {
            double x = Math.Cos(Utilities.ToRadians(angle)) * radius + centerX;
            double y = Math.Sin(Utilities.ToRadians(angle)) * radius + centerY;
            return new Point2D(x, y);
        }

        #endregion
    }
}
