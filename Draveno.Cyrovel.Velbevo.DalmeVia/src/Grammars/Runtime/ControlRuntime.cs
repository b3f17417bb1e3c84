/*
 * Implements the binary equality, inequality, addition, subtraction and multiplication handlers
 * for mixed int, double, matrix and boolean-matrix operands. Each handler takes boxed operands,
 * casts them to the types in its name and returns a boxed result, matching the object-in,
 * object-out shape of Irony binary operator methods. Comparisons go through the matrix type's
 * OperatorEq and OperatorNeq with the shared _doubleMatrixArithmeticSetup and _doubleMatrixWeak
 * fields and a flag read from ConditionalRows on each call, so their results depend on instance
 * state. The arithmetic handlers are static and use only their arguments.
 */
using Irony.Interpreter;
using Irony.Ast;
using Irony.Parsing;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    internal partial class Control : LanguageRuntime, IRuntimeData
    {
        /// <summary>
        /// Both operands are already matrices, so they go straight to OperatorEq. The last argument
        /// is true only when ConditionalRows exists and is empty: null gives false, an empty
        /// collection gives true, and one entry gives false. The same expression is evaluated
        /// afresh in every comparison here, so a change to ConditionalRows between calls changes
        /// later comparisons.
        /// </summary>
        private object EqualMatrixMatrix(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
        }

        /// <summary>
        /// The double is passed as a raw scalar to the scalar-first overload of OperatorEq, unlike
        /// the boolean-matrix handlers below, which wrap scalars with CreateScalarMatrix first.
        /// </summary>
        private object EqualDoubleMatrix(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                ((double)x, (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object EqualMatrixDouble(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, (double)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        /// <summary>
        /// The cast is an exact unbox: a value boxed as double reaching this handler throws
        /// InvalidCastException, so the int and double handlers cannot stand in for each other.
        /// </summary>
        private object EqualIntMatrix(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                ((int)x, (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object EqualMatrixInt(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, (int)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        /// <summary>
        /// Compares a matrix with a boolean matrix.
        /// </summary>
        private object EqualMatrixBoolean(object x, object y)
        {
            // The explicit bool conversion of the boolean matrix decides a shortcut: when it is
            // false, that same boolean matrix object is returned as the result and x is never
            // compared.
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y))
                return y;
            // When the conversion is true, x is compared with LeftOperand rather than with the
            // boolean matrix itself, using the same setup, weak and ConditionalRows arguments as
            // the plain handlers.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, ((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object EqualDoubleBoolean(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y))
                return y;
            // The double is wrapped by CreateScalarMatrix so that both arguments to OperatorEq are
            // matrices, matching the type of LeftOperand.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                (Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x)
                , ((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object EqualIntBoolean(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y))
                return y;
            // Same wrapping as for the double case; the int is unboxed exactly, so a boxed double
            // here throws InvalidCastException.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                (Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x)
                , ((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        /// <summary>
        /// Mirror of EqualMatrixBoolean with the boolean matrix on the left: x is tested and
        /// returned on false, and LeftOperand stays the first argument so operand order is kept.
        /// </summary>
        private object EqualBooleanMatrix(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x))
                return x;
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                (((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand
                , (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object EqualBooleanDouble(object x, object y)
        {
            // A false left operand is returned unchanged, so y is never unboxed in that case and a
            // wrongly typed y only throws when the shortcut is not taken.
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x))
                return x;
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                (((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand
                , Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)y)
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object EqualBooleanInt(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x))
                return x;
            // The int on the right becomes a scalar matrix so OperatorEq receives two matrices.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorEq
                (((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand
                , Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)y)
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        /// <summary>
        /// Only x is wrapped as a scalar matrix and y stays an int, so the result comes from the
        /// matrix type's OperatorNeq overload, not from the C# != operator on ints.
        /// </summary>
        private object NotEqualIntInt(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x)
                , (int)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualDoubleDouble(object x, object y)
        {
            // Same pattern as the int version: x becomes a scalar matrix and y is passed as a raw
            // double.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x)
                , (double)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        /// <summary>
        /// The inequality handlers mirror the equality handlers one for one, calling OperatorNeq
        /// with the same three trailing arguments.
        /// </summary>
        private object NotEqualMatrixMatrix(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualDoubleMatrix(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                ((double)x, (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualMatrixDouble(object x, object y)
        {
            // Matrix-first overload; kept separate from NotEqualDoubleMatrix because the overloads
            // differ by argument order.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, (double)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualIntMatrix(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                ((int)x, (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualMatrixInt(object x, object y)
        {
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, (int)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        /// <summary>
        /// The false shortcut returns y unchanged, so a false boolean operand yields that same
        /// boolean matrix for inequality as well as for equality; no negation is applied.
        /// </summary>
        private object NotEqualMatrixBoolean(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y))
                return y;
            // On the true path the comparison is against LeftOperand, exactly as in
            // EqualMatrixBoolean.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x, ((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualDoubleBoolean(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y))
                return y;
            // The double is wrapped as a scalar matrix so both OperatorNeq arguments are matrices.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x)
                , ((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualIntBoolean(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y))
                return y;
            // Int counterpart of NotEqualDoubleBoolean; the exact unbox of x only runs after the
            // shortcut test on y.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x)
                , ((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualBooleanMatrix(object x, object y)
        {
            // Boolean matrix on the left: a false conversion returns x itself, and y is not
            // unboxed.
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x))
                return x;
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand
                , (Types.Matrix<double, CalculationEngine.DoubleCalculator>)y
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualBooleanDouble(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x))
                return x;
            // The double on the right is wrapped after LeftOperand, keeping the left-to-right
            // order of the operands.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand
                , Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)y)
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private object NotEqualBooleanInt(object x, object y)
        {
            if (!(bool)((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x))
                return x;
            // Same as NotEqualBooleanDouble with an int right operand unboxed exactly.
            return Types.Matrix<double, CalculationEngine.DoubleCalculator>.OperatorNeq
                (((Types.BooleanMatrix<Types.Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand
                , Types.Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)y)
                , this._doubleMatrixArithmeticSetup, this._doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
                );
        }

        private static object AddIntInt(object x, object y)
        {
            // checked makes overflow throw OverflowException instead of wrapping: int.MaxValue + 1
            // throws rather than giving int.MinValue.
            return checked((int)x + (int)y);
        }

        private static object AddDoubleDouble(object x, object y)
        {
            // Double addition never throws on overflow: 1e308 + 1e308 gives positive infinity.
            return ((double)x) + ((double)y);
        }

        private static object AddMatrixMatrix(object x, object y)
        {
            // Delegates to the + operator defined on the matrix type, which decides the shape
            // rules and the result.
            return ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x) + ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)y);
        }

        private static object AddDoubleMatrix(object x, object y)
        {
            // Scalar-first addition goes through the matrix type's + operator that takes a double
            // on the left.
            return ((double)x) + ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)y);
        }

        private static object AddMatrixDouble(object x, object y)
        {
            return ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x) + ((double)y);
        }

        private static object AddIntMatrix(object x, object y)
        {
            // The unboxed int is matched by C# overload resolution against the matrix type's +
            // operators; no checked context applies here.
            return ((int)x) + ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)y);
        }

        private static object AddMatrixInt(object x, object y)
        {
            return ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x) + ((int)y);
        }

        private static object SubtractIntInt(object x, object y)
        {
            // Checked subtraction: int.MinValue - 1 throws OverflowException instead of wrapping
            // to int.MaxValue.
            return checked((int)x - (int)y);
        }

        private static object SubtractDoubleDouble(object x, object y)
        {
            return ((double)x) - ((double)y);
        }

        private static object SubtractMatrixMatrix(object x, object y)
        {
            return ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x) - ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)y);
        }

        private static object SubtractDoubleMatrix(object x, object y)
        {
            // Kept separate from SubtractMatrixDouble because subtraction is not commutative: 5
            // minus a matrix of 2s differs in sign from that matrix minus 5.
            return ((double)x) - ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)y);
        }

        private static object SubtractMatrixDouble(object x, object y)
        {
            return ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x) - ((double)y);
        }

        private static object SubtractIntMatrix(object x, object y)
        {
            // The int is unboxed exactly before the matrix operator runs, so a boxed double here
            // throws InvalidCastException.
            return ((int)x) - ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)y);
        }

        private static object SubtractMatrixInt(object x, object y)
        {
            return ((Types.Matrix<double, CalculationEngine.DoubleCalculator>)x) - ((int)y);
        }

        private static object MultiplyIntInt(object x, object y)
        {
            // Checked multiplication: 65536 * 65536 is 2^32, beyond int range, so it throws
            // OverflowException rather than giving 0.
            return checked((int)x * (int)y);
        }

        private static object MultiplyDoubleDouble(object x, object y)
        {
            // Double multiplication overflows to infinity without an exception: 1e200 * 1e200
            // gives positive infinity.
            return ((double)x) * ((double)y);
        }
    }
}
