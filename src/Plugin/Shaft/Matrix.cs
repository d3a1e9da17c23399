/*
 * Stores a two-dimensional array of doubles, multiplies and transposes such arrays, computes their
 * determinants and solves linear systems by Cramer's rule. Each Matrix builds a MatrixDeterminant
 * from its array when it is constructed, so the determinant is computed eagerly and is refreshed
 * only when Multiply replaces the contents through Assign. MatrixDeterminant uses closed formulas
 * for orders 2 and 3. For larger orders it hands itself to Calculator, which expands along the
 * first row and builds a new MatrixDeterminant for each minor, recursing until the minors reach
 * order 3. CramersMethodCalculator reads the determinants of the main matrix and of one auxiliary
 * matrix per column, and divides them to fill Roots.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Width is the length of the array's first dimension and Heigth the length of its second.
    /// Multiply and TransponsedMatrix use Width as the outer index and Heigth as the inner one, so
    /// Body[i, j] is read with i below Width.
    /// </summary>
    internal class Matrix
    {
        /// <summary>
        /// Количество столбцов
        /// </summary>
        public int Width => Body.GetLength(0);
        /// <summary>
        /// Количество строк
        /// </summary>
        public int Heigth => Body.GetLength(1);
        /// <summary>
        /// Содержимое массива
        /// </summary>
        public double[,] Body { get; private set; }
        /// <summary>
        /// Определитель матрицы
        /// </summary>
        public MatrixDeterminant Determinant { get; }

        /// <summary>
        /// Keeps the caller's array rather than a copy, because arrays are reference types. Later
        /// writes to that array therefore change Body but not the Determinant that was already
        /// computed.
        /// </summary>
        public Matrix(double[,] array)
        {
            Body = array;
            Determinant = new MatrixDeterminant(Body);
        }
        public void Assign(Matrix other)
        {
            // Afterwards both matrices share one Body array. The existing Determinant object is
            // kept and overwritten field by field rather than replaced.
            Body = other.Body;
            Determinant.Assign(other.Determinant);
        }
        /// <summary>
        /// Получение транспонированной матрицы
        /// </summary>
        /// <param name="matrix">матрица, которую надо транспонировать</param>
        /// <returns></returns>
        public Matrix TransponsedMatrix(Matrix matrix)
        {
            // Works only on its argument, and the instance it is called on is neither read nor
            // changed. A 2×3 argument yields a 3×2 result in which element [j, i] equals the
            // argument's [i, j].
            double[,] transponsedMatrix = new double[matrix.Heigth, matrix.Width];
            for (int i = 0; i < matrix.Width; i++)
            {
                for (int j = 0; j < matrix.Heigth; j++)
                {
                    transponsedMatrix[j, i] = matrix.Body[i, j];
                }
            }
            return new Matrix(transponsedMatrix);
        }
        /// <summary>
        /// Умножение матриц
        /// </summary>
        /// <param name="other"> матрица умножения</param>
        public void Multiply(Matrix other)
        {
            // The inner dimensions must agree: other.Width must equal this matrix's Heigth.
            // Otherwise the method returns at once, the matrix stays as it was, and no error is
            // raised.
            if (other.Width != Heigth)
            {
                return;
            }
            // The result has this matrix's first dimension and the other matrix's second. For a
            // 2×3 times 3×4 product it is 2×4, and k is 3.
            double[,] newMatrix = new double[Width, other.Heigth];
            int k = other.Width;
            for (int i = 0; i < Width; i++)
            {
                for (int j = 0; j < other.Heigth; j++)
                {
                    for (int m = 0; m < k; m++)
                    {
                        // A new double array starts at zero, so each cell can accumulate the sum
                        // over m of Body[i, m] · other.Body[m, j] directly.
                        newMatrix[i, j] += Body[i, m] * other.Body[m, j];
                    }
                }
            }
            // Wrapping the product in a new Matrix computes its determinant. Assign then copies
            // that determinant, so Determinant matches the new Body.
            var multiplication = new Matrix(newMatrix);
            Assign(multiplication);
        }

        /// <summary>
        /// Computes the determinant once, in the constructor. Range holds the order of a square
        /// array and stays 0 for a non-square one; in that case Calculate returns at once and Value
        /// keeps its default of 0.
        /// </summary>
        public class MatrixDeterminant
        {
            /// <summary>
            /// Значение определителя
            /// </summary>
            public double Value { get; private set; }
            /// <summary>
            /// Ранг матрицы
            /// </summary>
            public int Range { get; private set; }
            /// <summary>
            /// Содержимое матрицы
            /// </summary>
            public double[,] Body { get; private set; }

            /// <summary>
            /// Copies the value and rank and shares the array reference of another determinant;
            /// nothing is recalculated.
            /// </summary>
            public void Assign(MatrixDeterminant other)
            {
                Value = other.Value;
                Range = other.Range;
                Body = other.Body;
            }
            public MatrixDeterminant(double[,] matrixValues)
            {
                //Проверка 
                if (matrixValues.GetLength(0) == matrixValues.GetLength(1))
                {
                    SetRange(matrixValues.GetLength(0));
                }
                Body = matrixValues;
                // Calculate runs last because it depends on both Range and Body being set.
                Calculate();
            }
            private void Calculate()
            {
                if (Range <= 1)
                {
                    return;
                }
                if (Range == 2)
                {
                    // Example: for [[1, 2], [3, 4]] the value is 1·4 − 2·3 = −2.
                    Value = TwoRangeMatrix(this);
                    return;
                }
                if (Range == 3)
                {
                    // Uses the rule of Sarrus: the three products along the main diagonals minus
                    // the three along the anti-diagonals.
                    Value = ThreeRangeMatrix(this);
                    return;
                }
                //Дополнительный класс
                var matrixCalc = new Calculator(this);
                // Orders of 4 and above use cofactor expansion. Each minor is one order smaller,
                // so the recursion ends when the closed formula for order 3 applies.
                Value = matrixCalc.CalculatedDeterminant;
            }
            /// <summary>
            /// Своя реализация подсчета определителя для матриц 2-го порядка
            /// </summary>
            /// <param name="det"></param>
            private double TwoRangeMatrix(MatrixDeterminant det)
            {
                return PositiveTermForTwoCalc(det) - NegativeTermForTwoCalc(det);
            }
            /// <summary>
            /// Своя реализация подсчета определителя для матриц 3-го порядка
            /// </summary>
            /// <param name="det"></param>
            private double ThreeRangeMatrix(MatrixDeterminant det)
            {
                return PositiveTermForThreeCalc(det) - NegativeTermForThreeCalc(det);
            }
            /// <summary>
            /// Положительное слагаемое определителя матрицы двойного порядка
            /// </summary>
            /// <param name="det"></param>
            /// <returns></returns>
            private double PositiveTermForTwoCalc(MatrixDeterminant det)
            {
                return det.Body[0, 0] * det.Body[1, 1];
            }
            /// <summary>
            /// Отрицательное слагаемое определителя матрицы двойного порядка
            /// </summary>
            /// <param name="det"></param>
            /// <returns></returns>
            private double NegativeTermForTwoCalc(MatrixDeterminant det)
            {
                return det.Body[0, 1] * det.Body[1, 0];
            }
            /// <summary>
            /// Положительное слагаемое определителя матрицы тройного порядка
            /// </summary>
            /// <param name="det"></param>
            /// <returns></returns>
            private double PositiveTermForThreeCalc(MatrixDeterminant det)
            {
                // For the identity matrix only the first product here is 1 and every anti-diagonal
                // product is 0, which gives a determinant of 1.
                return (det.Body[0, 0] * det.Body[1, 1] * det.Body[2, 2]) + (det.Body[0, 1] * det.Body[1, 2] * det.Body[2, 0])
                    + (det.Body[1, 0] * det.Body[2, 1] * det.Body[0, 2]);
            }
            /// <summary>
            /// Отрицательное слагаемое определителя матрицы тройного порядка
            /// </summary>
            /// <param name="det"></param>
            /// <returns></returns>
            private double NegativeTermForThreeCalc(MatrixDeterminant det)
            {
                return (det.Body[0, 2] * det.Body[1, 1] * det.Body[2, 0]) + (det.Body[0, 1] * det.Body[1, 0] * det.Body[2, 2])
                     + (det.Body[0, 0] * det.Body[2, 1] * det.Body[1, 2]);
            }
            /// <summary>
            /// Задание ранга матрицы
            /// </summary>
            /// <param name="range">Ранг</param>
            private void SetRange(int range)
            {
                Range = range;
            }
            /// <summary>
            /// Удаление строки и столбца
            /// </summary>
            /// <param name="initialArray">Изначальная матрица</param>
            /// <param name="rowNum">Номер строки на удаление</param>
            /// <param name="columnNum">Номер столбца на удаление</param>
            /// <returns></returns>
            private double[,] RemoveRowAndColumn(double[,] initialArray, int rowNum, int columnNum)
            {
                int rows = initialArray.GetLength(0);
                int columns = initialArray.GetLength(1);
                // The result is one smaller in each dimension, so both dimensions of the input
                // must be at least 1.
                double[,] newArray = new double[rows - 1, columns - 1];
                for (int i = 0, newRow = 0; i < rows; i++)
                {
                    for (int j = 0, newColumn = 0; j < columns; j++)
                    {
                        // Only cells outside the removed row and column are copied. newColumn
                        // restarts at 0 for every source row.
                        if (i != rowNum && j != columnNum)
                        {
                            newArray[newRow, newColumn] = initialArray[i, j];
                            newColumn++;
                        }
                    }
                    // newRow advances only after a kept row, so the rows below the removed one
                    // shift up. Example: removing row 0 and column 1 from a 3×3 array keeps source
                    // cells (1,0), (1,2), (2,0) and (2,2) as the 2×2 result.
                    if (i != rowNum)
                    {
                        newRow++;
                    }
                }
                return newArray;
            }
            /// <summary>
            /// Вычисление определителя матрицы n-го порядка
            /// </summary>
            private class Calculator
            {
                /// <summary>
                /// Вычисленный определитель
                /// </summary>
                public double CalculatedDeterminant { get; set; }
                /// <summary>
                /// Множители в виде (-1)^(i+j) * a_1...
                /// </summary>
                private List<double> Multipliers { get; set; } = new List<double>();
                /// <summary>
                /// Список определителей
                /// </summary>
                private List<MatrixDeterminant> Determinants { get; set; } = new List<MatrixDeterminant>();
                /// <summary>
                /// Определяет матрицу, над которой ведутся действия
                /// </summary>
                /// <param name="det"></param>
                public Calculator(MatrixDeterminant det)
                {
                    //Вычисление
                    for (int i = 0; i < det.Body.GetLength(1); i++)
                    {
                        // The sign (−1)^(1+(i+1)) reduces to (−1)^i. For i = 0, 1, 2, 3 the
                        // first-row elements therefore get the signs +, −, +, −.
                        Multipliers.Add(Math.Pow(-1, 1 + (i + 1)) * det.Body[0, i]);
                        // The minor for element [0, i] drops row 0 and column i. Building a
                        // MatrixDeterminant for it computes the minor's value immediately.
                        double[,] newMatrix = det.RemoveRowAndColumn(det.Body, 0, i);
                        Determinants.Add(new MatrixDeterminant(newMatrix));
                    }
                    // Multipliers and Determinants are filled in step with each other, so one
                    // counter pairs each signed element with its minor, and their products are
                    // summed.
                    int counter = 0;
                    foreach (var multiplier in Multipliers)
                    {
                        double currentDeterminant = Determinants[counter].Value;
                        CalculatedDeterminant += multiplier * currentDeterminant;
                        counter++;
                    }
                }
            }
        }
        /// <summary>
        /// Solves mainMatrix · x = freeTerms. The main matrix is expected to be square, with as
        /// many rows as there are free terms. AuxMatrixGenerate writes one free term into each row,
        /// and FindRoots writes one root per column into Roots, whose length is freeTerms.Length.
        /// </summary>
        public class CramersMethodCalculator
        {
            private readonly double[] freeTerms;
            private Matrix mainMatrix { get; set; }
            List<Matrix> auxMatrixes = new List<Matrix>();

            public double[] Roots { get; private set; }

            public CramersMethodCalculator(Matrix mainMatrix, double[] freeTerms)
            {
                this.mainMatrix = mainMatrix;
                this.freeTerms = freeTerms;
                Roots = new double[freeTerms.Length];
                
                // A single equation is solved by plain division, without determinants. A NaN
                // quotient, as from 0 / 0, is replaced by 0.
                if (this.freeTerms.Count() == 1 && mainMatrix.Body.GetLength(0) == 1)
                {
                    Roots[0] = freeTerms[0] / mainMatrix.Body[0, 0];
                    if (double.IsNaN(Roots[0]))
                    {
                        Roots[0] = 0;
                        return;
                    }
                }
                else
                {
                    Calculate();
                }
            }
            /// <summary>
            /// Формула Крамера для подсчета корней
            /// </summary>
            /// <param name="mainMatrixDet"></param>
            /// <param name="auxMatrixDet"></param>
            /// <returns></returns>
            private double CramersFormula(MatrixDeterminant mainMatrixDet, MatrixDeterminant auxMatrixDet)
            {
                // Cramer's rule: root i is the determinant of the matrix whose column i holds the
                // free terms, divided by the determinant of the main matrix.
                return auxMatrixDet.Value / mainMatrixDet.Value;
            }
            /// <summary>
            /// Вычисление
            /// </summary>
            private void Calculate()
            {
                AuxMatrixGenerate();
                FindRoots();
            }
            /// <summary>
            /// Генерирует вспомогательные матрицы путем подстановки свободных членов в столбец, параллельный константам x_1, ..., x_n
            /// </summary>
            private void AuxMatrixGenerate()
            {
                int auxMatrixesCount = mainMatrix.Body.GetLength(1);
                auxMatrixes.Clear();
                for (int i = 0; i < auxMatrixesCount; i++)
                {
                    double[,] newMatrix = new double[mainMatrix.Body.GetLength(0), mainMatrix.Body.GetLength(1)];

                    // Array.Copy walks a rectangular array in row-major order. Copying every
                    // element between two arrays of the same shape therefore reproduces each cell
                    // in place.
                    Array.Copy(mainMatrix.Body, newMatrix, newMatrix.GetLength(0) * newMatrix.GetLength(1));
                    int terms = 0;
                    // Column i is overwritten from top to bottom with the free terms, one per row,
                    // so freeTerms must not be longer than the row count.
                    foreach (var freeTerm in freeTerms)
                    {
                        newMatrix[terms, i] = freeTerms[terms];
                        terms++;
                    }
                    auxMatrixes.Add(new Matrix(newMatrix));
                }
            }
            /// <summary>
            /// Найти корни
            /// </summary>
            private void FindRoots()
            {
                int auxMatrixCount = mainMatrix.Body.GetLength(1);
                for (int i = 0; i < auxMatrixCount; i++)
                {
                    // Example: for [[2, 1], [1, 3]] and free terms [3, 5], the main determinant is
                    // 5 and the auxiliary determinants are 4 and 7, giving roots of 0.8 and 1.4.
                    Roots[i] = CramersFormula(mainMatrix.Determinant, auxMatrixes[i].Determinant);
                }
            }
            /// <summary>
            /// Смена первого и последнего корней 
            /// </summary>
            public void SetFirstAndLastRoot(double first, double last)
            {
                // Overwrites roots after they have been solved. With a single root both writes go
                // to index 0, and the last value wins.
                Roots[0] = first;
                Roots[Roots.Length - 1] = last;
            }
        }
    }
}
