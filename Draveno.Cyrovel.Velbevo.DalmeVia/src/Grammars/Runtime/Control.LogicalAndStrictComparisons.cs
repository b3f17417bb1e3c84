/*
 * Implements the binary operator handlers an Irony-based interpreter runtime dispatches to:
 * logical and/or over booleans and boolean matrices, and strict less-than and greater-than over
 * ints, doubles, double matrices and boolean matrices. Each handler takes two boxed operands,
 * unboxes them to the exact types its name lists, and returns a boxed result. AddImplementation
 * files a handler under a key built from the operator and both operand types, so the runtime can
 * pick it by operand types. Comparisons delegate to the matrix type's OperatorLt or OperatorGt and
 * pass shared runtime state: _doubleMatrixArithmeticSetup, _doubleMatrixWeak, and a flag derived
 * from ConditionalRows. A handler with a boolean matrix operand first tests that operand as a bool
 * and, when it is false, returns it unchanged instead of comparing.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    using System;
    using Irony.Interpreter;
    using Irony.Interpreter.Ast;
    using Types;

    internal partial class Control
        : LanguageRuntime, IRuntimeData
    {
        /// <summary>
        /// Shorthand for registering a handler whose result is passed on without a result
        /// converter.
        /// </summary>
        protected void AddImplementation(string op, Type arg1Type, Type arg2Type, BinaryOperatorMethod baseMethod)
        {
            AddImplementation(op, arg1Type, arg2Type, baseMethod, null);
        }

        /// <summary>
        /// Registers baseMethod as the handler for op applied to an arg1Type and arg2Type pair,
        /// with an optional converter applied to its result.
        /// </summary>
        protected void AddImplementation(string op, Type arg1Type, Type arg2Type, BinaryOperatorMethod baseMethod, TypeConverter resultConverter)
        {
            // The key combines the operator symbol with both operand types, so the pairs (int,
            // double) and (double, int) get separate entries and need separate registrations.
            var key = OperatorDispatchKey.CreateFromTypes(op, arg1Type, arg2Type);
            // Both argument converters are null, so operands reach baseMethod as they are and must
            // already be boxed values of exactly arg1Type and arg2Type, or the unboxing casts in
            // the handlers throw InvalidCastException. arg1Type is passed as the common type.
            var impl = new OperatorImplementation(key, arg1Type, baseMethod, null, null, resultConverter);
            // The key is added rather than assigned, so a second registration for the same
            // operator and type pair collides with the first instead of replacing it.
            _baseOperatorImplementations.Add(key, impl);
        }

        /// <summary>
        /// Both operands have already been evaluated by the time this runs, so &amp;&amp; only
        /// combines two ready values and skips no work.
        /// </summary>
        private static object AndBool(object x, object y)
        {
            return (bool)x && (bool)y;
        }

        /// <summary>
        /// Element-wise and of two boolean matrices, through the &amp; operator that BooleanMatrix
        /// overloads.
        /// </summary>
        private static object AndBooleanMatrix(object x, object y)
        {
            return (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x &
                   (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y;
        }

        /// <summary>
        /// Mixed form with a plain bool on the left; the BooleanMatrix &amp; overload accepting a
        /// bool operand does the combining.
        /// </summary>
        private static object AndBoolBooleanMatrix(object x, object y)
        {
            return (bool)x &
                   (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y;
        }

        /// <summary>
        /// Mirror of AndBoolBooleanMatrix with the bool on the right; both orders need their own
        /// handler because dispatch keys are ordered.
        /// </summary>
        private static object AndBooleanMatrixBool(object x, object y)
        {
            return (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x &
                   (bool)y;
        }

        /// <summary>
        /// As in AndBool, || here only combines two values that have already been computed.
        /// </summary>
        private static object OrBool(object x, object y)
        {
            return (bool)x || (bool)y;
        }

        /// <summary>
        /// Element-wise or of two boolean matrices through the overloaded | operator.
        /// </summary>
        private static object OrBooleanMatrix(object x, object y)
        {
            return (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x |
                   (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y;
        }

        /// <summary>
        /// Bool on the left, boolean matrix on the right, combined by the BooleanMatrix | overload.
        /// </summary>
        private static object OrBoolBooleanMatrix(object x, object y)
        {
            return (bool)x |
                   (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y;
        }

        /// <summary>
        /// Bool on the right; registered separately from OrBoolBooleanMatrix because operand order
        /// is part of the dispatch key.
        /// </summary>
        private static object OrBooleanMatrixBool(object x, object y)
        {
            return (BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x |
                   (bool)y;
        }

        /// <summary>
        /// Instance method, unlike the logical handlers, because every comparison reads runtime
        /// fields. Example: LessIntInt(3, 5) wraps 3 in a scalar matrix and asks OperatorLt whether
        /// it is below 5.
        /// </summary>
        private object LessIntInt(object x, object y)
        {
            // The last argument is true only when ConditionalRows exists and holds no entries:
            // null gives false, an empty collection gives true, one entry gives false.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x),
                (int)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Same shape as LessIntInt; the left double becomes a scalar matrix while the right one is
        /// passed as a plain double.
        /// </summary>
        private object LessDoubleDouble(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x),
                (double)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Both operands are already matrices, so no scalar wrapping is needed.
        /// </summary>
        private object LessMatrixMatrix(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// The scalar stays on the left as a plain double; OperatorLt has an overload taking a
        /// scalar first and a matrix second.
        /// </summary>
        private object LessDoubleMatrix(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                (double)x,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Matrix on the left, plain double on the right, using the matrix-then-scalar overload.
        /// </summary>
        private object LessMatrixDouble(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                (double)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// An int operand must arrive boxed as int; a boxed double or long would make this cast
        /// throw.
        /// </summary>
        private object LessIntMatrix(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                (int)x,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Matrix on the left, int on the right, passed to OperatorLt without wrapping.
        /// </summary>
        private object LessMatrixInt(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                (int)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Handles a matrix compared with the result of an earlier comparison held in a boolean
        /// matrix.
        /// </summary>
        private object LessMatrixBooleanMatrix(object x, object y)
        {
            // The boolean matrix is first converted to bool through its explicit conversion; when
            // that gives false, no new comparison is made.
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y)
            {
                // Returning y itself keeps the false result unchanged.
                return y;
            }
            // Otherwise x is compared with the boolean matrix's LeftOperand, not with the boolean
            // matrix.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Same short-circuit as LessMatrixBooleanMatrix, with the left double wrapped in a scalar
        /// matrix before comparing.
        /// </summary>
        private object LessDoubleBooleanMatrix(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y)
            {
                return y;
            }
            // Wrapping is needed here because LeftOperand is a matrix, so both sides go through
            // the matrix-matrix overload.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x),
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Int form of LessDoubleBooleanMatrix; the int is wrapped in a scalar matrix before the
        /// comparison.
        /// </summary>
        private object LessIntBooleanMatrix(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y)
            {
                return y;
            }
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x),
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Boolean matrix on the left: the false test and the early return now apply to x.
        /// </summary>
        private object LessBooleanMatrixMatrix(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x)
            {
                return x;
            }
            // LeftOperand of x takes the left side of the comparison, with y on the right.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Unlike LessMatrixDouble, the right double is wrapped in a scalar matrix, so this
        /// comparison is matrix against matrix.
        /// </summary>
        private object LessBooleanMatrixDouble(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x)
            {
                return x;
            }
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand,
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)y)
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Int form of LessBooleanMatrixDouble: returns x unchanged when it tests false, else
        /// compares its LeftOperand with a scalar matrix holding y.
        /// </summary>
        private object LessBooleanMatrixInt(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x)
            {
                return x;
            }
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorLt(
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand,
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)y)
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Greater-than handlers mirror the less-than ones case by case, calling OperatorGt with
        /// the same three trailing arguments.
        /// </summary>
        private object GreaterIntInt(object x, object y)
        {
            // Example: GreaterIntInt(7, 2) wraps 7 in a scalar matrix and asks OperatorGt whether
            // it is above 2.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x),
                (int)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Left double wrapped in a scalar matrix, right double passed as a plain value.
        /// </summary>
        private object GreaterDoubleDouble(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x),
                (double)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Matrix against matrix, no wrapping.
        /// </summary>
        private object GreaterMatrixMatrix(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Scalar-first overload of OperatorGt, as in LessDoubleMatrix.
        /// </summary>
        private object GreaterDoubleMatrix(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                (double)x,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Matrix-first overload with a plain double on the right.
        /// </summary>
        private object GreaterMatrixDouble(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                (double)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Requires a boxed int on the left and a matrix on the right.
        /// </summary>
        private object GreaterIntMatrix(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                (int)x,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Matrix on the left, boxed int on the right.
        /// </summary>
        private object GreaterMatrixInt(object x, object y)
        {
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                (int)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// A boolean matrix that tests false is returned as it is; otherwise x is compared with its
        /// LeftOperand.
        /// </summary>
        private object GreaterMatrixBooleanMatrix(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y)
            {
                return y;
            }
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                (Matrix<double, CalculationEngine.DoubleCalculator>)x,
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        private object GreaterDoubleBooleanMatrix(object x, object y)
        {
            // The bool conversion of y decides whether any comparison is made at all.
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y)
            {
                return y;
            }
            // The left double is wrapped so it can be compared with the matrix held in
            // LeftOperand.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)x),
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Int form of GreaterDoubleBooleanMatrix, with the same early return of y.
        /// </summary>
        private object GreaterIntBooleanMatrix(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y)
            {
                return y;
            }
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((int)x),
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)y).LeftOperand
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Boolean matrix on the left: returns x when it tests false, else compares its LeftOperand
        /// with y.
        /// </summary>
        private object GreaterBooleanMatrixMatrix(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x)
            {
                return x;
            }
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand,
                (Matrix<double, CalculationEngine.DoubleCalculator>)y
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }

        /// <summary>
        /// Returns x unchanged when it tests false; otherwise its LeftOperand is compared with y
        /// wrapped in a scalar matrix.
        /// </summary>
        private object GreaterBooleanMatrixDouble(object x, object y)
        {
            if (!(bool)(BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x)
            {
                return x;
            }
            // Both sides are matrices here, as in LessBooleanMatrixDouble.
            return Matrix<double, CalculationEngine.DoubleCalculator>.OperatorGt(
                ((BooleanMatrix<Matrix<double, CalculationEngine.DoubleCalculator>, double>)x).LeftOperand,
                Matrix<double, CalculationEngine.DoubleCalculator>.CreateScalarMatrix((double)y)
                , _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0
            );
        }
    }
}
