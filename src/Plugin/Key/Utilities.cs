using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin.Key
{
  /// <summary>
  /// Holds static helpers for angles, interpolation, min/max lookup and tolerant double comparison.
  /// </summary>
  public static class Utilities
  {
    /// <summary>
    /// Public mutable static field, so any code can change it for every caller.
    /// </summary>
    public static char  xSymbol = 'x';

    /// <summary>
    /// Перевод из радианов в градусы
    /// </summary>
    /// <param name="angleInRadians"> Угол, рад.</param>
    /// <returns></returns>
    public static double ToDegrees(double angleInRadians)
    {
      // Example: π/2 rad gives 90°.
      return angleInRadians * (180 / Math.PI);
    }

    /// <summary>
    /// Перевод из градусов в радианы
    /// </summary>
    /// <param name="angleInDegrees"> Угол, град.</param>
    /// <returns></returns>
    public static double ToRadians(double angleInDegrees)
    {
      return angleInDegrees * Math.PI / 180;
    }

    /// <summary>
    /// Округление значения до определённого количества знаков после запятой (например, тысячные)
    /// </summary>
    /// <param name="value"> Округляемое значение </param>
    /// <param name="numberOfDigitsAfterDot"> Количество знаков после запятой </param>
    /// <returns></returns>
    public static double ApproxTo(this double value, int numberOfDigitsAfterDot)
    {
      return Math.Round(value, numberOfDigitsAfterDot);
    }

    /// <summary>
    /// Подсчёт количества знаков после запятой в действительном числе
    /// </summary>
    /// <param name="number"> Число, в котором нужно подсчитать количество знаков после запятой </param>
    /// <returns></returns>
    public static int GetDecimalDigitsCount(double number)
    {
      // ToString uses the invariant culture, so the decimal separator is always a dot whatever the
      // current culture is. A number with no fractional part has no dot to split on, so the
      // result is 0.
      string str = number.ToString(System.Globalization.CultureInfo.InvariantCulture);
      string[] parts = str.Split('.');
      if (parts.Length < 2)
        return 0;
      // Example: "2.125" splits into "2" and "125", giving 3.
      return parts[1].Length;
    }

    /// <summary>
    /// Метод квадратичной интерполяции. Поиск значения у в точке х (xCurrent), используя точки
    /// t1 = xMinimum, t2 = xMedium, t3 = xMaximum
    /// </summary>
    /// <param name="xMinimum"> Минимальное значение по оси аргумента </param>
    /// <param name="yMinimum"> Соответствующее минимальному аргументу значение функции </param>
    /// <param name="xMedium"> Промежуточное значение по оси аргумента </param>
    /// <param name="yMedium"> Соответствующее промежуточному аргументу значение функции</param>
    /// <param name="xMaximum"> Максимальное значение по оси аргумента </param>
    /// <param name="yMaximum"> Соответствующее максимальному аргументу значение функции </param>
    /// <param name="xCurrent"> Текущий аргумент функции, для которого ищется y(x) </param>
    /// <returns></returns>
    public static double SquareInterpolation(double xMinimum, double yMinimum, double xMedium,
      double yMedium, double xMaximum, double yMaximum, double xCurrent)
    {
      // Newton form through the three points. The third term adds curvature from the change in
      // slope between the two intervals. All three x values must be distinct or a division by zero
      // occurs. Example: points (0,0), (1,1), (2,4) at x = 3 give 0 + 3·1 + 3·2·(3 − 1)/2 = 9.
      return yMinimum + (xCurrent - xMinimum) * (yMedium - yMinimum) / (xMedium - xMinimum) +
      (xCurrent - xMinimum) * (xCurrent - xMedium) * ((yMaximum - yMedium) / (xMaximum - xMedium) -
      (yMedium - yMinimum) / (xMedium - xMinimum)) / (xMaximum - xMinimum);
    }

    /// <summary>
    /// Метод линейной интерполяции. Поиск значения у в точке х (xCurrent), используя точки
    /// t1 = xMinimum, t2 = xMaximum
    /// </summary>
    /// <param name="xMinimum"> Минимальное значение по оси аргумента </param>
    /// <param name="yMinimum"> Соответствующее минимальному аргументу значение функции </param>
    /// <param name="xMaximum"> Максимальное значение по оси аргумента </param>
    /// <param name="yMaximum"> Соответствующее максимальному аргументу значение функции </param>
    /// <param name="xCurrent"> Текущий аргумент функции, для которого ищется y(x) </param>
    /// <returns></returns>
    public static double LinearInterpolation(double xMinimum, double yMinimum,
      double xMaximum, double yMaximum, double xCurrent)
    {
      // xMaximum must differ from xMinimum. xCurrent outside the range extrapolates along the same
      // line. Example: (0,10), (10,20) at x = 5 gives 15.
      return yMinimum + (xCurrent - xMinimum) * (yMaximum - yMinimum) / (xMaximum - xMinimum);
    }


    /// <summary>
    /// Преобразование углового значения из классического формата записи (36 36 16) в
    /// десятичный (36,604 градусов)
    /// </summary>
    /// <param name="grad"> Единицы градусов </param>
    /// <param name="min"> Единицы минут </param>
    /// <param name="sec"> Единицы секунд </param>
    /// <returns></returns>
    public static double ToDecimals(int grad, int min, double sec)
    {
      // Cast to double so the minutes don't divide as integers. Example: 36° 36′ 16″ gives 36 +
      // 0.6 + 0.00444 ≈ 36.6044°.
      return grad + ((double)min / 60) + (sec / 3600);
    }

    /// <summary>
    /// Перевод угла из класса AngleValue в тысячные градуса
    /// </summary>
    /// <param name="angleValue"></param>
    /// <returns></returns>
    public static double ToDecimals(AngleValue angleValue)
    {
      return angleValue.Grad + ((double)angleValue.Min / 60) + (angleValue.Sec / 3600);
    }

    /// <summary>
    /// Преобразование углового значения из десятичного формата записи (243,6 градуса) в
    /// классический (243 36 0 - для 243 градусов 36 минут 0 секунд)
    /// </summary>
    /// <param name="value"> Значение угла </param>
    /// <returns></returns>
    public static AngleValue ToMinsSeconds(double value)
    {
      // Each part is truncated toward zero, not rounded, so a fractional second is dropped. For a
      // negative value, all three parts carry the sign.
      AngleValue angle = new AngleValue();
      decimal exact = (decimal)value;
      angle.Grad = (int)exact;
      angle.Min = (int)((exact - angle.Grad) * 60);
      // Seconds come from the remainder after the whole degrees and minutes are removed. The
      // arithmetic is done in decimal so that remainder is exact.
      angle.Sec = (int)(((exact - angle.Grad) * 60 - angle.Min) * 60);

      return angle;
    }

    /// <summary>
    /// Метод получения минимального значения из двух или более чисел c типом данных double
    /// с учётом значения, задающего наличие/отсутствие данного числа в переборе
    /// </summary>
    /// <param name="value"> Набор чисел </param>
    /// <param name="isValueUsed"> Набор значений, задающих наличие/отсутствие соответствующих чисел </param>
    /// <returns></returns>
    public static double GetMinimumIfUsed(List<double> value, List<bool> isValueUsed)
    {
      // Copies into a new list so the caller's list is not reordered. isValueUsed must have at
      // least as many items as value, or indexing throws.
      List<double> values = new List<double>();
      for (int i = 0; i < value.Count; i++)
      {
        if (isValueUsed[i])
          values.Add(value[i]);
      }
      values.Sort();
      // No used values, or an empty list, gives 0. A caller cannot tell that apart from a real
      // minimum of 0.
      if (values.Count == 0)
        return 0;
      return values[0];
    }

    /// <summary>
    /// Метод получения минимального значения из двух или более чисел c типом данных double
    /// </summary>
    /// <param name="value"> Набор чисел </param>
    /// <returns></returns>
    public static double GetMinimum(List<double> value)
    {
      // Sorts the caller's list in place, so its order is changed after the call. An empty list
      // gives 0.
      value.Sort();
      if (value.Count == 0)
        return 0;
      return value[0];
    }

    /// <summary>
    /// Метод получения максимального значения из двух или более чисел c типом данных double
    /// с учётом значения, задающего наличие/отсутствие данного числа в переборе
    /// </summary>
    /// <param name="value"> Набор чисел </param>
    /// <param name="isValueUsed"> Набор значений, задающих наличие/отсутствие соответствующих чисел </param>
    /// <returns></returns>
    public static double GetMaximumIfUsed(List<double> value, List<bool> isValueUsed)
    {
      // Same filtering as GetMinimumIfUsed. isValueUsed must be at least as long as value, and no
      // used values gives 0.
      List<double> values = new List<double>();
      for (int i = 0; i < value.Count; i++)
      {
        if (isValueUsed[i])
          values.Add(value[i]);
      }
      values.Sort();
      if (values.Count == 0)
        return 0;
      return values[values.Count() - 1];
    }

    /// <summary>
    /// Метод получения максимального значения из двух или более чисел c типом данных double
    /// </summary>
    /// <param name="value"> Набор чисел </param>
    /// <returns></returns>
    public static double GetMaximum(List<double> value)
    {
      // Sorts the caller's list in place. An empty list gives 0.
      value.Sort();
      if (value.Count == 0)
        return 0;
      return value[value.Count() - 1];
    }

    /// <summary>
    /// Метод проверки равенства действительных чисел
    /// </summary>
    /// <param name="first"> Первое число </param>
    /// <param name="second"> Второе число</param>
    /// <returns></returns>
    public static bool DoublesAreEqual(double first, double second)
    {
      // Fixed absolute tolerance of 1e-6. Values smaller than that, such as 1e-7 against 0,
      // compare equal.
      return Math.Abs(first - second) < Utils.DefaultPrecision;
    }

    /// <summary>
    /// Метод проверки "больше" действительных чисел
    /// </summary>
    /// <param name="first"> Первое число </param>
    /// <param name="second"> Второе число</param>
    /// <param name="precision"> Главное число, трактуемое нулем </param>
    /// <returns></returns>
    public static bool FirstDoubleGreaterThanSecond(double first, double second, double precision = double.Epsilon)
    {
      // Returns true only when first exceeds second by more than precision. The default
      // double.Epsilon makes this effectively a strict ">".
      if (first <= second)
        return false;
      return Math.Abs(first - second) > precision;
    }

    /// <summary>
    /// Метод проверки ">=" действительных чисел
    /// </summary>
    /// <param name="first"> Первое число </param>
    /// <param name="second"> Второе число</param>
    /// <param name="precision"> Главное число, трактуемое нулем </param>
    /// <returns></returns>
    public static bool FirstDoubleGreaterOrEqualThanSecond(double first, double second, double precision = double.Epsilon)
    {
      // Defined as "not less", so values within precision of each other count as equal and return
      // true.
      return !FirstDoubleLesserThanSecond(first, second, precision);
    }

    /// <summary>
    /// Метод проверки "меньше" действительных чисел
    /// </summary>
    /// <param name="first"> Первое число </param>
    /// <param name="second"> Второе число</param>
    /// <param name="precision"> Главное число, трактуемое нулем </param>
    /// <returns></returns>
    public static bool FirstDoubleLesserThanSecond(double first, double second, double precision = double.Epsilon)
    {
      // Returns true only when first is below second by more than precision.
      if (first >= second)
        return false;
      return Math.Abs(first - second) > precision;
    }

    /// <summary>
    /// Метод проверки "&lt;=" действительных чисел
    /// </summary>
    /// <param name="first"> Первое число </param>
    /// <param name="second"> Второе число</param>
    /// <param name="precision"> Главное число, трактуемое нулем </param>
    /// <returns></returns>
    public static bool FirstDoubleLesserOrEqualThanSecond(double first, double second, double precision = double.Epsilon)
    {
      // Defined as "not greater", so values within precision count as equal.
      return !FirstDoubleGreaterThanSecond(first, second, precision);
    }

    /// <summary>
    /// Метод проверки равенства десятичных чисел (только через CompareTo)
    /// </summary>
    /// <param name="first"> Первое число </param>
    /// <param name="second"> Второе число</param>
    /// <returns></returns>
    public static bool DecimalsAreEqual(this decimal first, decimal second)
    {
      // CompareTo ignores trailing zeros of decimal, so 1.0m and 1.00m are equal.
      return first.CompareTo(second) == 0;
    }

    /// <summary>
    /// Нахождение угла (в градусах) между двумя векторами
    /// </summary>
    /// <param name="firstVector"> Базовый вектор</param>
    /// <param name="secondVector"> Вектор, относительно которого нужно принять базовый</param>
    /// <returns></returns>
    public static double GetCosBetweenDirections(BaseDirection firstVector, BaseDirection secondVector)
    {
      // Returns the angle in degrees (0–180), not the cosine. Example: (1,0,0) and (0,1,0) give
      // 90.
      double xf = firstVector.X;
      double yf = firstVector.Y;
      double zf = firstVector.Z;

      double xs = secondVector.X;
      double ys = secondVector.Y;
      double zs = secondVector.Z;

      // The cosine is clamped to [-1, 1] because rounding can push it slightly outside, and
      // Math.Acos returns NaN there.
      var firstForOp = Utils.Clamp((xf * xs + yf * ys + zf * zs) /
                                    (Math.Sqrt(Math.Pow(xf, 2) + Math.Pow(yf, 2) + Math.Pow(zf, 2)) *
                                     Math.Sqrt(Math.Pow(xs, 2) + Math.Pow(ys, 2) + Math.Pow(zs, 2))), -1d, 1d);
      double angleBetweenDirections = ToDegrees(Math.Acos(firstForOp));

      return angleBetweenDirections;
    }

    /// <summary>
    /// Проверка того, больше или меньше (в пределах 0°-180°) угол между двумя векторами
    /// относительно третьего вектора
    /// </summary>
    /// <param name="firstVector"> Базовый вектор </param>
    /// <param name="secondVector"> Вектор, относительно которого нужно принять базовый </param>
    /// <param name="referenceVector"> Вектор, определяющий положительное/отрицательное
    /// расположение первого и второго векторов </param>
    /// <returns></returns>
    public static bool IsAngleBetweenDirectionsPositive(BaseDirection firstVector,
      BaseDirection secondVector, BaseDirection referenceVector)
    {
      // The order of the cross-product operands decides the sign: swapping the vectors reverses
      // the result.
      BaseDirection relative = firstVector.CrossProduct(secondVector);
      // True when the normal from first to second points the same way as the reference. Both sides
      // are normalized so their lengths don't matter.
      return (BaseDirection)referenceVector.NormalizedVector() == (BaseDirection)relative.NormalizedVector();
    }

    /// <summary>
    /// Метод для конвертации единиц измерения из метров в миллиметры
    /// </summary>
    /// <param name="valueInMeters"></param>
    /// <returns></returns>
    public static double ConvertToMilimeters(this double valueInMeters)
    {
      // Example: 0.025 m gives 25 mm.
      return valueInMeters * 1000;
    }
  }
}
