/*
 * Registers the runtime's binary operators. For the logical, comparison and arithmetic symbols and
 * "in", each entry is a lambda for one ordered pair of operand types drawn from bool, int, double,
 * double matrices, boolean matrices and period lists. Each lambda casts its object operands and
 * forwards either to a C# operator or to a static comparison method on the double matrix type.
 * Comparison entries wrap same-type scalars in scalar matrices, pass two shared fields and a flag
 * computed from ConditionalRows, and send their result through BoolResultConverter. When a boolean
 * matrix from an earlier comparison is an operand, the entry either returns that result or
 * compares against its LeftOperand, which chains comparisons. The "in" entry tests whether an int
 * is in a PeriodList through Contains.
 */
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

using System;
using System.Linq;
using Irony.Ast;
using Irony.Interpreter;
using Irony.Interpreter.Ast;
using Irony.Parsing;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.Query.Queries;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Compilation.EngineControl.Compiled;
using DoubleMatrix = Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types.Matrix<double, Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine.DoubleCalculator>;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    internal partial class Control : LanguageRuntime, IRuntimeData
    {
        #region Методы
        /// <summary>
        /// Fills the operator table, one AddImplementation call per symbol and ordered pair of
        /// operand types. When only one type is given, the lambda casts both x and y to that type.
        /// The lambdas capture this, so the fields they read are read each time an operator runs,
        /// not when it is registered.
        /// </summary>
        public override void InitOperatorImplementations()
        {
            // A new table replaces whatever _baseOperatorImplementations held before, ahead of all
            // the registrations below.
            _baseOperatorImplementations = new OperatorImplementationTable();

            // boolean AND
            AddImplementation("and", typeof(bool), (x, y) => (bool)x && (bool)y);
            // Operands reach these lambdas already evaluated, so the && and || in the bool entries
            // cannot skip evaluating y; they skip only its cast. Two boolean matrices combine
            // through the user-defined & operator. No result converter is given, so the matrix is
            // returned as produced.
            AddImplementation("and", typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => (BooleanMatrix<DoubleMatrix, double>)x & (BooleanMatrix<DoubleMatrix, double>)y);
            // Mixed bool and matrix entries are registered once for each operand order, because
            // the two types are given in order. This entry has bool on the left, and each order
            // relies on & resolving for that pair of C# types.
            AddImplementation("and", typeof(bool), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => (bool)x & (BooleanMatrix<DoubleMatrix, double>)y);
            // Mirror of the entry above with the matrix on the left. The result is whatever &
            // yields for these operands.
            AddImplementation("and", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(bool), (x, y) => (BooleanMatrix<DoubleMatrix, double>)x & (bool)y);

            // boolean OR
            AddImplementation("or", typeof(bool), (x, y) => (bool)x || (bool)y);
            // Same layout as the and entries, with the user-defined | of BooleanMatrix in place of
            // &, and again no result converter.
            AddImplementation("or", typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => (BooleanMatrix<DoubleMatrix, double>)x | (BooleanMatrix<DoubleMatrix, double>)y);
            // The bool-on-the-left and matrix-on-the-left forms are separate registrations, just
            // as for and.
            AddImplementation("or", typeof(bool), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => (bool)x | (BooleanMatrix<DoubleMatrix, double>)y);
            AddImplementation("or", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(bool), (x, y) => (BooleanMatrix<DoubleMatrix, double>)x | (bool)y);

            // <
            AddImplementation("<", typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // implicit conversion int -> double
            // Same-type scalar comparisons wrap the left value with CreateScalarMatrix and pass
            // the right one as a scalar, so OperatorLt on the matrix type decides the result
            // instead of the C# < operator. The final argument is true only when ConditionalRows
            // exists and holds no rows: null gives false, an empty collection gives true, and a
            // count of 2 gives false. The && keeps Count from being read when ConditionalRows is
            // null.
            AddImplementation("<", typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // double
            // Both matrices are passed straight through. _doubleMatrixArithmeticSetup,
            // _doubleMatrixWeak and ConditionalRows are read when the operator runs, so later
            // changes to them change the outcome of entries that are already registered.
            AddImplementation("<", typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x < м
            // OperatorLt has a form that takes a double before a matrix, so the mixed entries need
            // no scalar wrapping, unlike the same-type scalar entries.
            AddImplementation("<", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x < значение/column
            // Same call as the entry above with the scalar moved to the right-hand argument of
            // OperatorLt.
            AddImplementation("<", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m < x
            // The int is handed to OperatorLt as an int. C# overload resolution picks the form
            // that accepts it and widens the int to double if that is the only fit.
            AddImplementation("<", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // значение/column < m
            // Mirror of the int entry above with the matrix on the left.
            AddImplementation("<", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorLt((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m < значение/column

            // Handles chains where the right operand is the boolean matrix returned by an earlier
            // comparison. If that result converts to false, it is returned untouched, so a failed
            // link carries through the rest of the chain. If it converts to true, x is compared
            // with the earlier result's LeftOperand, and the new comparison alone becomes the
            // result, not combined with the earlier one. Example: if y comes from (a < b) and
            // converts to true, the entry returns the outcome of x < a.
            AddImplementation("<", typeof(Matrix<double, DoubleCalculator>), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
                {
                    // The branch rests on BooleanMatrix's explicit conversion to bool, which
                    // decides how the matrix reduces to one value. A returned y still passes
                    // through BoolResultConverter.
                    if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                        return y; // если предыдущий not conditional
                    else
                        return Matrix<double, DoubleCalculator>.OperatorLt((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
                }, BoolResultConverter);
                // A double left operand is wrapped with CreateScalarMatrix before it is compared
                // with LeftOperand, the same wrapping the same-type scalar entries use.
                AddImplementation("<", typeof(double), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => //значение < предыдущий
                {
                    // Only the conversion of y is tested. When the earlier comparison converts to
                    // false, x plays no part in the result.
                    if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                        return y;
                    else
                        return Matrix<double, DoubleCalculator>.OperatorLt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
                }, BoolResultConverter);
                // The int variant differs only in the cast. CreateScalarMatrix receives the int,
                // and C# picks the overload that accepts it.
                AddImplementation("<", typeof(int), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => // column < предыдущий
                {
                    if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                        return y;
                    else
                        return Matrix<double, DoubleCalculator>.OperatorLt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
                }, BoolResultConverter);
                // Here the earlier result is on the left, and when it converts to true, its
                // LeftOperand is compared with y. Example: if x comes from (a < b) and converts to
                // true, the entry returns the outcome of a < y.
                AddImplementation("<", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(Matrix<double, DoubleCalculator>), (x, y) => // предыдущий < m
                {
                    // A false earlier result is returned as x itself, the same object reference,
                    // not a newly built matrix.
                    if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                        return x;
                    else
                        return Matrix<double, DoubleCalculator>.OperatorLt(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
                }, BoolResultConverter);
                // The double right operand is wrapped into a scalar matrix before it is compared
                // with the earlier result's LeftOperand.
                AddImplementation("<", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(double), (x, y) => // предыдущий < значение
                {
                    if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                        return x;
                    else
                        return Matrix<double, DoubleCalculator>.OperatorLt(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
                }, BoolResultConverter);
                // The cast (int)y unboxes and needs a boxed int exactly; a boxed double reaching
                // this lambda would throw InvalidCastException.
                AddImplementation("<", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(int), (x, y) => // предыдущий < column
                {
                    if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                        return x;
                    else
                        return Matrix<double, DoubleCalculator>.OperatorLt(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
                }, BoolResultConverter);

            // >
            AddImplementation(">", typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // implicit conversion int -> double
            // The > entries repeat the layout of <, calling OperatorGt. With x = 2.5 and y = 1.0,
            // the left value becomes a one-element matrix holding 2.5, OperatorGt compares it with
            // the scalar 1.0, and BoolResultConverter shapes what comes back.
            AddImplementation(">", typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // double
            // Matrix against matrix: any rule on the two shapes comes from OperatorGt, not from
            // this entry.
            AddImplementation(">", typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x > м
            // The double on the left is passed unwrapped, using the OperatorGt form that takes a
            // scalar first.
            AddImplementation(">", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x > значение/column
            AddImplementation(">", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m > x
            // The int is passed unwrapped, as in the matching < entry.
            AddImplementation(">", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // значение/column > m
            AddImplementation(">", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorGt((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m > значение/column
            // Chain entry for > with the earlier result on the right. If it converts to false, y
            // passes through; if true, the result is x > y.LeftOperand on its own.
            AddImplementation(">", typeof(Matrix<double, DoubleCalculator>), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {   // m > (pm1 > pm2),:
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorGt((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // Double against an earlier result: x is wrapped with CreateScalarMatrix and compared
            // with LeftOperand only when the earlier result converts to true.
            AddImplementation(">", typeof(double), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => //значение > предыдущий
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The int left side follows the same rule as the double entry above it.
            AddImplementation(">", typeof(int), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGt(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter); // значение/column > (pm1 > pm2)
            // Earlier result on the left: when it converts to true, its LeftOperand is compared
            // with the matrix y.
            AddImplementation(">", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(Matrix<double, DoubleCalculator>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorGt(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // Earlier result against a double: the double is wrapped into a scalar matrix before
            // OperatorGt runs.
            AddImplementation(">", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(double), (x, y) => // предыдущий > значение
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGt(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // Earlier result against an int: the int is unboxed, wrapped, and compared with
            // LeftOperand.
            AddImplementation(">", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(int), (x, y) => // предыдущий > column
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGt(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);

            // <=
            AddImplementation("<=", typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // implicit conversion int -> double
            // The <= entries keep the structure of <, calling OperatorLte. They are registered on
            // their own rather than built from < and =, so each symbol carries its own set of
            // entries.
            AddImplementation("<=", typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // double
            // Two matrices go to OperatorLte unchanged, together with the same two fields and the
            // ConditionalRows flag.
            AddImplementation("<=", typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x <= м
            AddImplementation("<=", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x <= значение/column
            AddImplementation("<=", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m <= x
            // An int on the left with a matrix on the right is passed unwrapped to OperatorLte.
            AddImplementation("<=", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // значение/column <= m
            AddImplementation("<=", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // м <= значение/column

            // Chain entry for <=. Example: if y comes from (a <= b) and converts to true, the
            // result is x <= a; if it converts to false, the result is y itself.
            AddImplementation("<=", typeof(Matrix<double, DoubleCalculator>), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {   // m <= (pm1 <= pm2),:
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorLte((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // A double is wrapped before it is compared with the earlier result's LeftOperand.
            AddImplementation("<=", typeof(double), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => //значение <= предыдущий
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The int form of the entry above, differing only in the unboxing cast.
            AddImplementation("<=", typeof(int), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorLte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter); // значение/column <= (pm1 <= pm2)
            // Earlier result on the left: its LeftOperand is compared with the matrix y when it
            // converts to true.
            AddImplementation("<=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(Matrix<double, DoubleCalculator>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The double right operand is wrapped into a scalar matrix for OperatorLte.
            AddImplementation("<=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(double), (x, y) => // предыдущий <= значение
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The int right operand is wrapped the same way, after unboxing.
            AddImplementation("<=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(int), (x, y) => // предыдущий <= column
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorLte(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);

            // >=
            AddImplementation(">=", typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // implicit conversion int -> double
            // The >= entries are backed by OperatorGte, with the same scalar wrapping, shared
            // fields and ConditionalRows flag as the other comparisons.
            AddImplementation(">=", typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // double
            // Matrix against matrix, passed through unchanged to OperatorGte.
            AddImplementation(">=", typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x >= м
            // The double on the left is passed unwrapped to the scalar-first form of OperatorGte.
            AddImplementation(">=", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x >= значение/column
            AddImplementation(">=", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m >= x
            AddImplementation(">=", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // значение/column >= m
            AddImplementation(">=", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m >= значение/column

            // Chain entry for >=. A false earlier result is returned as y; a true one gives x >=
            // y.LeftOperand alone.
            AddImplementation(">=", typeof(Matrix<double, DoubleCalculator>), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {   // m >= (pm1 >= pm2),:
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorGte((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // A double is wrapped and compared with LeftOperand only after the earlier result
            // converts to true.
            AddImplementation(">=", typeof(double), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => //значение >= предыдущий
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            AddImplementation(">=", typeof(int), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGte(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter); // значение/column >= (pm1 >= pm2)
            // Earlier result on the left: when it converts to true, its LeftOperand is compared
            // with the matrix y.
            AddImplementation(">=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(Matrix<double, DoubleCalculator>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The double right operand is wrapped into a scalar matrix for OperatorGte.
            AddImplementation(">=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(double), (x, y) => // предыдущий >= значение
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The int right operand is unboxed and wrapped before the comparison.
            AddImplementation(">=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(int), (x, y) => // предыдущий >= column
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorGte(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);

            // =
            AddImplementation("=", typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // implicit conversion int -> double
            // The language's = is a comparison here and maps to OperatorEq, so equality of doubles
            // is decided there, not by the C# == operator.
            AddImplementation("=", typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // double
            // Matrix equality also goes through OperatorEq rather than reference equality of the
            // two objects.
            AddImplementation("=", typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x == м
            // A double and a matrix go to OperatorEq in the given order without wrapping.
            AddImplementation("=", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x == значение/column
            AddImplementation("=", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m == x
            AddImplementation("=", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // значение/column == m
            AddImplementation("=", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorEq((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m == значение/column

            // Chain entry for =. If y converts to false, it is returned; otherwise x is tested for
            // equality with y.LeftOperand.
            AddImplementation("=", typeof(Matrix<double, DoubleCalculator>), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {   // m == (pm1 == pm2),:
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorEq((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The double is wrapped before it is compared with the earlier result's LeftOperand.
            AddImplementation("=", typeof(double), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => //значение == предыдущий
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            AddImplementation("=", typeof(int), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorEq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter); // значение/column == (pm1 == pm2)
            // Earlier result on the left: when it converts to true, its LeftOperand is compared
            // with y.
            AddImplementation("=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(Matrix<double, DoubleCalculator>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorEq(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The double right operand is wrapped into a scalar matrix before OperatorEq runs.
            AddImplementation("=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(double), (x, y) => // предыдущий == значение
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorEq(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            AddImplementation("=", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(int), (x, y) => // предыдущий == column
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorEq(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);

            // <>
            AddImplementation("<>", typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // implicit conversion int -> double
            // <> is the inequality symbol and maps to OperatorNeq. It has the same int, double,
            // matrix and chained entries as the other comparisons.
            AddImplementation("<>", typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // double
            // Two matrices are passed unchanged to OperatorNeq with the shared fields and the
            // ConditionalRows flag.
            AddImplementation("<>", typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq((Matrix<double, DoubleCalculator>)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x <> м
            AddImplementation("<>", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq((double)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // x <> значение/column
            AddImplementation("<>", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq((Matrix<double, DoubleCalculator>)x, (double)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // m <> x
            AddImplementation("<>", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq((int)x, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // значение/column <> m
            AddImplementation("<>", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => Matrix<double, DoubleCalculator>.OperatorNeq((Matrix<double, DoubleCalculator>)x, (int)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0), BoolResultConverter); // м <> значение/column

            // Chain entry for <>. A false earlier result passes through as y; a true one gives x
            // <> y.LeftOperand alone.
            AddImplementation("<>", typeof(Matrix<double, DoubleCalculator>), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {   // m <> (pm1 <> pm2),:
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorNeq((Matrix<double, DoubleCalculator>)x, ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // A double left operand is wrapped before it is compared with LeftOperand.
            AddImplementation("<>", typeof(double), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) => //значение <> предыдущий
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorNeq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            AddImplementation("<>", typeof(int), typeof(BooleanMatrix<DoubleMatrix, double>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)y)
                    return y;
                else
                    return Matrix<double, DoubleCalculator>.OperatorNeq(Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)x), ((BooleanMatrix<DoubleMatrix, double>)y).LeftOperand, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter); // значение/column <> (pm1 <> pm2)
            // Earlier result on the left: when it converts to true, its LeftOperand is compared
            // with the matrix y.
            AddImplementation("<>", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(Matrix<double, DoubleCalculator>), (x, y) =>
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x; // если предыдущий not conditional
                else
                    return Matrix<double, DoubleCalculator>.OperatorNeq(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, (Matrix<double, DoubleCalculator>)y, _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The double right operand is wrapped into a scalar matrix for OperatorNeq.
            AddImplementation("<>", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(double), (x, y) => // предыдущий <> значение
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorNeq(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((double)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);
            // The int right operand is unboxed and wrapped, the last of the chained comparison
            // entries.
            AddImplementation("<>", typeof(BooleanMatrix<DoubleMatrix, double>), typeof(int), (x, y) => // предыдущий <> column
            {
                if (!(bool)(BooleanMatrix<DoubleMatrix, double>)x)
                    return x;
                else
                    return Matrix<double, DoubleCalculator>.OperatorNeq(((BooleanMatrix<DoubleMatrix, double>)x).LeftOperand, Matrix<double, DoubleCalculator>.CreateScalarMatrix((int)y), _doubleMatrixArithmeticSetup, _doubleMatrixWeak, ConditionalRows != null && ConditionalRows.Count == 0);
            }, BoolResultConverter);

            // +
            AddImplementation("+", typeof(int), (x, y) => checked((int)x + (int)y));
            // The arithmetic entries pass no result converter, so results are returned as
            // computed. The int entry above is checked, so 2147483647 + 1 throws OverflowException
            // instead of wrapping. Double addition never throws: 1e308 + 1e308 gives positive
            // infinity.
            AddImplementation("+", typeof(double), (x, y) => (double)x + (double)y);
            // Matrix addition uses the user-defined + of the matrix type; these entries only cast
            // and delegate.
            AddImplementation("+", typeof(Matrix<double, DoubleCalculator>), (x, y) => (Matrix<double, DoubleCalculator>)x + (Matrix<double, DoubleCalculator>)y);
            // A double added to a matrix relies on a + that takes the scalar on the left; the next
            // entry covers the scalar on the right.
            AddImplementation("+", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => (double)x + (Matrix<double, DoubleCalculator>)y);
            AddImplementation("+", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => (Matrix<double, DoubleCalculator>)x + (double)y);
            // The int forms rely on + resolving for an int and a matrix, which C# may satisfy by
            // widening to double.
            AddImplementation("+", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => (int)x + (Matrix<double, DoubleCalculator>)y);
            AddImplementation("+", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => (Matrix<double, DoubleCalculator>)x + (int)y);

            // -
            AddImplementation("-", typeof(int), (x, y) => checked((int)x - (int)y));
            // The checked int subtraction above throws OverflowException for -2147483648 - 1.
            // Double subtraction overflows to infinity without throwing.
            AddImplementation("-", typeof(double), (x, y) => (double)x - (double)y);
            // Matrix subtraction uses the matrix type's - operator. Operand order is kept, so the
            // matrix-minus-double and double-minus-matrix entries differ.
            AddImplementation("-", typeof(Matrix<double, DoubleCalculator>), (x, y) => (Matrix<double, DoubleCalculator>)x - (Matrix<double, DoubleCalculator>)y);
            AddImplementation("-", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => (double)x - (Matrix<double, DoubleCalculator>)y);
            AddImplementation("-", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => (Matrix<double, DoubleCalculator>)x - (double)y);
            AddImplementation("-", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => (int)x - (Matrix<double, DoubleCalculator>)y);
            AddImplementation("-", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => (Matrix<double, DoubleCalculator>)x - (int)y);

            // *
            AddImplementation("*", typeof(int), (x, y) => checked((int)x * (int)y));
            // The checked int product above throws for 65536 * 65536, since 4294967296 does not
            // fit in an int. The double entry returns 4294967296.0 for the same values.
            AddImplementation("*", typeof(double), (x, y) => (double)x * (double)y);
            // The meaning of multiplying two matrices comes from the matrix type's * operator, not
            // from this entry.
            AddImplementation("*", typeof(Matrix<double, DoubleCalculator>), (x, y) => (Matrix<double, DoubleCalculator>)x * (Matrix<double, DoubleCalculator>)y);
            // Scalar times matrix in both orders, with double and int scalars, each delegating to
            // a user-defined *.
            AddImplementation("*", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => (double)x * (Matrix<double, DoubleCalculator>)y);
            AddImplementation("*", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => (Matrix<double, DoubleCalculator>)x * (double)y);
            AddImplementation("*", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => (int)x * (Matrix<double, DoubleCalculator>)y);
            AddImplementation("*", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => (Matrix<double, DoubleCalculator>)x * (int)y);

            // /
            AddImplementation("/", typeof(int), (x, y) => (int)x / (int)y);
            // The int division above is not wrapped in checked and truncates toward zero: 7 / 2
            // gives 3 and -7 / 2 gives -3, while a zero divisor throws DivideByZeroException. For
            // doubles, 7.0 / 2.0 gives 3.5, 1.0 / 0.0 gives positive infinity, and 0.0 / 0.0 gives
            // NaN.
            AddImplementation("/", typeof(double), (x, y) => (double)x / (double)y);
            // Matrix division delegates to the matrix type's / operator. Behaviour for zero
            // elements is set there.
            AddImplementation("/", typeof(Matrix<double, DoubleCalculator>), (x, y) => (Matrix<double, DoubleCalculator>)x / (Matrix<double, DoubleCalculator>)y);
            // A double divided by a matrix keeps the scalar as dividend, so it is a separate entry
            // from the matrix-divided-by-double entry below.
            AddImplementation("/", typeof(double), typeof(Matrix<double, DoubleCalculator>), (x, y) => (double)x / (Matrix<double, DoubleCalculator>)y);
            AddImplementation("/", typeof(Matrix<double, DoubleCalculator>), typeof(double), (x, y) => (Matrix<double, DoubleCalculator>)x / (double)y);
            // The int dividend is handed to the / operator of the matrix type as written.
            AddImplementation("/", typeof(int), typeof(Matrix<double, DoubleCalculator>), (x, y) => (int)x / (Matrix<double, DoubleCalculator>)y);
            // Matrix divided by an int, the last arithmetic entry. As with the other matrix
            // arithmetic, the result comes from the matrix type's operator and is returned
            // unconverted.
            AddImplementation("/", typeof(Matrix<double, DoubleCalculator>), typeof(int), (x, y) => (Matrix<double, DoubleCalculator>)x / (int)y);

            // in
            AddImplementation("in", typeof(int), typeof(Runtime.Types.PeriodList), (x, y) => ((Runtime.Types.PeriodList)y).Contains((int)x), BoolResultConverter); // true(1)/false(0)

        }
        #endregion
    }
}
