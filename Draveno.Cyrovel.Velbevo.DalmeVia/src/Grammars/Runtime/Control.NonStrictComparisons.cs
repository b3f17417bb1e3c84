#pragma warning disable 1591

using Irony.Interpreter;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    internal partial class Control: LanguageRuntime, IRuntimeData
    {
		/// <summary>
		/// Comparison handlers for the formula language. Each takes two operands typed as object
		/// and casts them to the exact types its operator overload expects, so it must only be
		/// called with that pairing: a mismatched operand throws InvalidCastException. Every call
		/// passes ConditionalRows != null &amp;&amp; ConditionalRows.Count == 0 as the last
		/// argument; a null list gives false, as does a list with at least one row.
		/// </summary>
		private object cg(object x, object y)
		{
			// Chained greater-than: x is the result of the earlier link. If that link already
			// converted to false, it is returned unchanged and the comparison is never evaluated,
			// so a chain stops at its first failed link.
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			// The next link compares the earlier link's LeftOperand with y, not the earlier result
			// itself. The int y is lifted to a scalar matrix so that both sides are matrices.
			return Matrix<double, DoubleCalculator>.OperatorGt(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object ci(object x, object y)
		{
			// Non-chained less-or-equal on two integers: only x is lifted to a scalar matrix, y
			// goes to the overload that takes a plain number on the right.
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cj(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object ck(object x, object y)
		{
			// The handlers from here to co cover each mix of matrix, double and int on either
			// side. A scalar on the left or right picks a different overload, so the order of the
			// two arguments must be kept.
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cl(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cm(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cn(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object co(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cp(object x, object y)
		{
			// Chained less-or-equal where the earlier link is on the right (y). A false y is
			// passed through as it is, so the left comparison is never evaluated.
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			// x is compared with the LeftOperand of y, the value the right-hand link started from.
			return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object cq(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			// The double x is lifted to a scalar matrix because the right side is a matrix taken
			// from the earlier link.
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix(((double)x)), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object cr(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object cs(object x, object y)
		{
			// Chained less-or-equal with the earlier link on the left. The check runs before y is
			// cast, so y is only cast and compared when x converted to true.
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object ct(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object cu(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// The greater-or-equal handlers from here to dh mirror the less-or-equal set above.
		/// Operand types, argument order and short-circuit rules are the same, so a change to one
		/// set usually needs the same change in the other.
		/// </summary>
		private object cv(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cw(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cx(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cy(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object cz(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object da(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object db(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object dc(object x, object y)
		{
			// A failed earlier link on the right is returned unchanged, so only its result reaches
			// the next step.
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object dd(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix(((double)x)), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object de(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y) return y;
			return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object df(object x, object y)
		{
			// A failed earlier link on the left ends the chain before y is cast.
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object dg(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		private object dh(object x, object y)
		{
			if(!(bool)(BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x) return x;
			return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<Matrix<double, DoubleCalculator>, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
		/// <summary>
		/// Equality on two integers. Like the other scalar pairs, x is lifted to a scalar matrix
		/// and y stays a plain number.
		/// </summary>
		private object di(object x, object y)
		{
			return Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}		
		private object dj(object x, object y)
		{
			// Equality on two doubles goes through the same matrix overload, so the result is a
			// matrix result, not a bool.
			return Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
		}
    }
}
