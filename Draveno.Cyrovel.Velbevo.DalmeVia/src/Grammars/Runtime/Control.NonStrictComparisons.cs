/*
 * Implements the runtime handlers for the >, <=, >= and == comparisons on boxed operands, each
 * named after the pair of operand types it accepts. Every handler casts its two object arguments
 * to those types and hands them to a Matrix<double, DoubleCalculator> comparison operator, along
 * with _doubleMatrixArithmeticSetup, _doubleMatrixWeak and a flag built from ConditionalRows.
 * Handlers that take a BooleanMatrix first convert it to bool. If that is false they return the
 * BooleanMatrix unchanged; otherwise they compare its LeftOperand instead of the BooleanMatrix
 * itself. Scalars are either passed straight to an overload that accepts them or wrapped with
 * CreateScalarMatrix, depending on the handler.
 */
#pragma warning disable 1591

using Irony.Interpreter;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    internal partial class Control: LanguageRuntime, IRuntimeData
    {
		/// <summary>
		/// The single greater-than handler here takes a BooleanMatrix on the left and an int on the
		/// right. Its casts are direct, so any other argument type throws InvalidCastException.
		/// </summary>
		private object GreaterBooleanMatrixInt(object x, object y)
		{
			// A false x is returned as the whole result, so the comparison is skipped and y is
			// never unboxed. Only a true x reaches the next line.
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			// The int is wrapped as a scalar matrix so both sides are matrices. The final flag is
			// true only when ConditionalRows is non-null and empty: zero entries gives true, three
			// entries gives false, and null gives false.
			return Matrix<double, DoubleCalculator>.OperatorGt(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// x becomes a scalar matrix, while y goes in as a raw int to the matrix-and-int overload.
		/// Unboxing with (int) throws InvalidCastException on a boxed double, so both arguments
		/// must be boxed ints.
		/// </summary>
		private object LessEqualIntInt(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// This has the same shape as LessEqualIntInt but for doubles. A boxed int passed here
		/// throws on unboxing instead of widening to double.
		/// </summary>
		private object LessEqualDoubleDouble(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// Neither side is wrapped with CreateScalarMatrix here, because both arguments are cast
		/// directly to Matrix&lt;double, DoubleCalculator&gt;.
		/// </summary>
		private object LessEqualMatrixMatrix(object x, object y)
		{
			// The handlers from here to LessEqualMatrixInt cover each mix of matrix, double and int on either
			// side. A scalar on the left or right picks a different overload, so the order of the
			// two arguments must be kept.
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// The double stays a plain double as the left argument, so OperatorLte receives the scalar
		/// itself rather than a scalar matrix.
		/// </summary>
		private object LessEqualDoubleMatrix(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object LessEqualMatrixDouble(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// The int is passed as an int, not converted to double, so the int-first overload is
		/// chosen.
		/// </summary>
		private object LessEqualIntMatrix(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object LessEqualMatrixInt(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// Here the BooleanMatrix is on the right, so the truth test runs on y. A false y becomes
		/// the result and x is not compared.
		/// </summary>
		private object LessEqualMatrixBooleanMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// Unlike LessEqualDoubleMatrix, this handler wraps the double with CreateScalarMatrix, so
		/// the call compares two matrices: the scalar matrix and y's LeftOperand.
		/// </summary>
		private object LessEqualDoubleBooleanMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix(((double)x)), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The int is wrapped as a scalar matrix before it is compared with y's LeftOperand, so the
		/// matrix-matrix overload is used.
		/// </summary>
		private object LessEqualIntBooleanMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// With the BooleanMatrix on the left, a false x is returned unchanged. A true x supplies
		/// its LeftOperand, which is then compared with the matrix y.
		/// </summary>
		private object LessEqualBooleanMatrixMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The double y is wrapped as a scalar matrix, so the comparison runs matrix against matrix
		/// with x's LeftOperand on the left.
		/// </summary>
		private object LessEqualBooleanMatrixDouble(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The int y is wrapped the same way as the double in LessEqualBooleanMatrixDouble. If x is
		/// false, y is never unboxed.
		/// </summary>
		private object LessEqualBooleanMatrixInt(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The greater-or-equal handlers from here to GreaterEqualBooleanMatrixInt mirror the less-or-equal set above.
		/// Operand types, argument order and short-circuit rules are the same, so a change to one
		/// set usually needs the same change in the other.
		/// </summary>
		private object GreaterEqualIntInt(object x, object y)
		{
			// This mirrors LessEqualIntInt using OperatorGte: x becomes a scalar matrix and y is
			// passed as a raw int.
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object GreaterEqualDoubleDouble(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object GreaterEqualMatrixMatrix(object x, object y)
		{
			// Both arguments must already be matrices. A boxed scalar on either side throws
			// InvalidCastException here.
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object GreaterEqualDoubleMatrix(object x, object y)
		{
			// The double is kept as the first argument, so the scalar-first overload of
			// OperatorGte is chosen.
			return Matrix<double, DoubleCalculator>.OperatorGte((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object GreaterEqualMatrixDouble(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object GreaterEqualIntMatrix(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object GreaterEqualMatrixInt(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// As in LessEqualMatrixBooleanMatrix, a false BooleanMatrix y is returned as the whole
		/// result and x is not compared.
		/// </summary>
		private object GreaterEqualMatrixBooleanMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The double is wrapped with CreateScalarMatrix before it meets y's LeftOperand, matching
		/// LessEqualDoubleBooleanMatrix.
		/// </summary>
		private object GreaterEqualDoubleBooleanMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix(((double)x)), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object GreaterEqualIntBooleanMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// A false x is returned unchanged. A true x compares its LeftOperand, taken as greater
		/// than or equal to, against y.
		/// </summary>
		private object GreaterEqualBooleanMatrixMatrix(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// Once x has passed the truth test, the double y is wrapped as a scalar matrix before
		/// OperatorGte is called.
		/// </summary>
		private object GreaterEqualBooleanMatrixDouble(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// Because the early return comes first, y is unboxed only when x converts to true.
		/// </summary>
		private object GreaterEqualBooleanMatrixInt(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The two equality handlers here take int-int and double-double pairs only. x is wrapped
		/// as a scalar matrix and y is passed raw to OperatorEq, with the same ConditionalRows flag
		/// as the other handlers.
		/// </summary>
		private object EqualIntInt(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		/// <summary>
		/// Both objects must be boxed doubles. A boxed int throws InvalidCastException instead of
		/// being widened.
		/// </summary>
		private object EqualDoubleDouble(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
    }
}
