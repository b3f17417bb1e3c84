/*
 * Lifts the calculator's per-cell operations to whole matrices. Every operator, comparison and
 * function here only picks a calculator method and passes it, together with both operands, to
 * DoOperation or DoCompare, which do the cell work. Overloads that take a T wrap it with
 * CreateScalarMatrix on the side where it was given, so operand order is kept. Comparisons also
 * pass arithmeticSetup and the weak flags through unchanged. Sum is the one operation that works
 * fragment by fragment through ColConvolution instead.
 */
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
    /// <summary>
    /// Arithmetic and comparison of matrices. A scalar operand is wrapped with CreateScalarMatrix,
    /// so it is spread over every cell of the other operand.
    /// </summary>
    public partial class Matrix<T, C>
    {
        /// <summary>
        /// A fragment already held (the same instance) is not added again.
        /// </summary>
        public void AddIfNotExists(RawMatrix<T> matrix)
        {
            // Sum relies on this check when it adds each column-sum fragment.
            if (!Matrixes.Contains(matrix))
            {
                Matrixes.Add(matrix);
            }
        }

        public static Matrix<T, C> operator +(Matrix<T, C> left, Matrix<T, C> right)
        {
            // All three + overloads end in DoOperation with the calculator's Add; they differ only
            // in where a scalar is wrapped.
            return DoOperation(left, right, s_calculator.Add);
        }

        public static Matrix<T, C> operator +(T left, Matrix<T, C> right)
        {
            return DoOperation(CreateScalarMatrix(left), right, s_calculator.Add);
        }

        public static Matrix<T, C> operator +(Matrix<T, C> left, T right)
        {
            return DoOperation(left, CreateScalarMatrix(right), s_calculator.Add);
        }

        public static Matrix<T, C> operator -(Matrix<T, C> left, Matrix<T, C> right)
        {
            return DoOperation(left, right, s_calculator.Sub);
        }

        public static Matrix<T, C> operator -(T left, Matrix<T, C> right)
        {
            // The scalar stays on the left, so 10 - m gives 10 minus each cell of m, while m - 10
            // in the next overload subtracts 10 from each cell.
            return DoOperation(CreateScalarMatrix(left), right, s_calculator.Sub);
        }

        public static Matrix<T, C> operator -(Matrix<T, C> left, T right)
        {
            return DoOperation(left, CreateScalarMatrix(right), s_calculator.Sub);
        }

        public static Matrix<T, C> operator *(Matrix<T, C> left, Matrix<T, C> right)
        {
            // Passes the calculator's Mul, a function of two single values, just as / and the
            // comparisons pass theirs.
            return DoOperation(left, right, s_calculator.Mul);
        }

        public static Matrix<T, C> operator *(T left, Matrix<T, C> right)
        {
            return DoOperation(CreateScalarMatrix(left), right, s_calculator.Mul);
        }

        public static Matrix<T, C> operator *(Matrix<T, C> left, T right)
        {
            return DoOperation(left, CreateScalarMatrix(right), s_calculator.Mul);
        }

        public static Matrix<T, C> operator /(Matrix<T, C> left, Matrix<T, C> right)
        {
            return DoOperation(left, right, s_calculator.Div);
        }

        public static Matrix<T, C> operator /(T left, Matrix<T, C> right)
        {
            // The scalar is the dividend here: 12 / m divides 12 by each cell of m, and what a
            // zero or missing divisor gives is up to the calculator's Div.
            return DoOperation(CreateScalarMatrix(left), right, s_calculator.Div);
        }

        public static Matrix<T, C> operator /(Matrix<T, C> left, T right)
        {
            return DoOperation(left, CreateScalarMatrix(right), s_calculator.Div);
        }

        /// <summary>
        /// weak is the Weak flag of the result; weakCompare lets a cell missing on one side of a
        /// comparison with a constant pass (see DoCompare).
        /// </summary>
        public static BooleanMatrix<Matrix<T, C>, T> OperatorEq(Matrix<T, C> left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            // The Eq, Neq, Lt, Gt, Lte and Gte families differ only in which calculator method
            // they pass to DoCompare.
            return DoCompare(left, right, s_calculator.EQ, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorEq(T left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(CreateScalarMatrix(left), right, s_calculator.EQ, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorEq(Matrix<T, C> left, T right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, CreateScalarMatrix(right), s_calculator.EQ, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorNeq(Matrix<T, C> left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, right, s_calculator.NE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorNeq(T left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(CreateScalarMatrix(left), right, s_calculator.NE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorNeq(Matrix<T, C> left, T right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, CreateScalarMatrix(right), s_calculator.NE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorLt(Matrix<T, C> left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, right, s_calculator.LT, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorLt(T left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            // The scalar is wrapped on the left, so order matters for ordering comparisons:
            // OperatorLt(5, m) tests 5 < cell, while OperatorLt(m, 5) tests cell < 5.
            return DoCompare(CreateScalarMatrix(left), right, s_calculator.LT, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorLt(Matrix<T, C> left, T right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, CreateScalarMatrix(right), s_calculator.LT, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorGt(Matrix<T, C> left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, right, s_calculator.GT, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorGt(T left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(CreateScalarMatrix(left), right, s_calculator.GT, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorGt(Matrix<T, C> left, T right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, CreateScalarMatrix(right), s_calculator.GT, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorLte(Matrix<T, C> left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, right, s_calculator.LTE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorLte(T left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(CreateScalarMatrix(left), right, s_calculator.LTE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorLte(Matrix<T, C> left, T right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, CreateScalarMatrix(right), s_calculator.LTE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorGte(Matrix<T, C> left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, right, s_calculator.GTE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorGte(T left, Matrix<T, C> right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(CreateScalarMatrix(left), right, s_calculator.GTE, arithmeticSetup, weak, weakCompare);
        }

        public static BooleanMatrix<Matrix<T, C>, T> OperatorGte(Matrix<T, C> left, T right, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            return DoCompare(left, CreateScalarMatrix(right), s_calculator.GTE, arithmeticSetup, weak, weakCompare);
        }

        /// <summary>
        /// Sums every fragment over its rows, one value per column; missing cells add nothing.
        /// </summary>
        public static Matrix<T, C> Sum(Matrix<T, C> matrix)
        {
            // Builds a new matrix and leaves the argument unchanged. The result holds one
            // column-sum fragment per input fragment, and fragments are never summed into each
            // other.
            var result = new Matrix<T, C>();
            foreach (var rawMatrix in matrix.Matrixes)
            {
                // ColConvolution folds a fragment's rows with the calculator's Add; for example,
                // rows [1, 2] and [3, 4] give the single row [4, 6].
                result.AddIfNotExists(rawMatrix.ColConvolution(s_calculator.Add));
            }
            return result;
        }

        public static Matrix<T, C> Nullif(Matrix<T, C> left, Matrix<T, C> right)
        {
            // Applied cell by cell through the calculator's Nullif; FunctionCallNode reaches it
            // for nullif(x, y), with a number argument already wrapped as a one-cell matrix.
            return DoOperation(left, right, s_calculator.Nullif);
        }

        public static Matrix<T, C> Isnull(Matrix<T, C> left, Matrix<T, C> right)
        {
            // Same pattern with the calculator's Isnull, reached for isnull(x, y).
            return DoOperation(left, right, s_calculator.Isnull);
        }
    }
}
