/*
 * Holds a value as a list of alternative raw matrices and combines two such values cell by cell.
 * DoOperation applies a ValueOp to each pair of left and right variants. DoCompare applies a
 * CompareOp into a grid of BooleanMatrix results, then picks one of them or throws
 * RuntimeException. Both first narrow a multi-variant side to the variants shaped like a lone
 * variant on the other side. They then pair rows by specific-filter keys where both sides carry
 * them, and otherwise by position, reusing a single row or column. Abs, Floor and Round rewrite
 * cells in place through one shared calculator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine;
using Irony.Interpreter;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
    public partial class Matrix<T, C> where T : struct  where C:ICalculator<T>, new( )
    {
        /// <summary>
        /// A single calculator instance shared by every Matrix&lt;T, C&gt; with the same type
        /// arguments. The static constructor sets it once, and Abs, Floor and Round use it.
        /// </summary>
        private static readonly C s_calculator;

        /// <summary>
        /// Унарный оператор с матрицей 
        /// </summary>
        public delegate Matrix<T, C> UnaryFunction(Matrix<T, C> matrix);

        /// <summary>
        /// Операция двух значений
        /// </summary>
        protected delegate T? ValueOp(T? value1, T? value2);

        /// <summary>
        /// Compares two cells. fault is the tolerance from the arithmetic setup, clamped to zero or
        /// more. weak is set by DoCompare: true in the specific-filter path, and specSection in the
        /// positional path.
        /// </summary>
        protected delegate bool CompareOp(T? value1, T? value2, double fault, bool weak);
        
        static Matrix()
        {
            // For a reference type C, default(C) is null, so an instance is created with its
            // parameterless constructor. For a value type C, default(C) is already a usable
            // instance.
            s_calculator = default(C) == null ? Activator.CreateInstance<C>() : default(C);
        }

        /// <summary>
        /// The alternative raw matrices this value may stand for. The combining operations pair
        /// every left entry with every right entry, and Count reports how many entries there are.
        /// </summary>
        public List<RawMatrix<T>> Matrixes = new List<RawMatrix<T>>();

        public Matrix()
        {
        }

        /// <summary>
        /// Builds a value with exactly one raw matrix for the given section, row keys and column
        /// names.
        /// </summary>
        public Matrix(int section, IEnumerable<string[]> rows, IEnumerable<string> columns)
        {
            Matrixes.Add(new RawMatrix<T>(section, rows, columns));
        }

        public int Count
        {
            get { return Matrixes.Count; }
        }

        /// <summary>
        /// Wraps one scalar raw matrix of section 0, added through AddIfNotExists. The value may be
        /// null because the parameter is T?.
        /// </summary>
        public static Matrix<T, C> CreateScalarMatrix(T? value)
        {
            var matrix = new Matrix<T, C>();
            matrix.AddIfNotExists(RawMatrix<T>.CreateScalarMatrix(0, value));
            return matrix;
        }

        /// <summary>
        /// Returns every variant produced by pairing left and right raw matrices. When there are
        /// several results and at least one strongly compatible pair, it returns only the preferred
        /// set described below. Operand order is kept, so op always receives the left cell first.
        /// Pairs that match no branch add nothing, so the result can be empty.
        /// </summary>
        protected static Matrix<T, C> DoOperation(Matrix<T, C> leftMatrix, Matrix<T, C> rightMatrix, ValueOp op)
        {
            // compatible collects results from the specific-filter path and from pairs that pass
            // IsStrongCompatible. It replaces result at the end only under the condition checked
            // there.
            var result = new Matrix<T, C>();
            var compatible = new Matrix<T, C>();
            // Narrowing happens only when a side has several variants. If one side has exactly one
            // variant it becomes single. If neither side does, single stays empty and nothing is
            // narrowed.
            if (leftMatrix.Count > 1 || rightMatrix.Count > 1)
            {
                var single = new Matrix<T, C>();
                var multiple = new Matrix<T, C>();
                // true means the right side is the one to be narrowed; false means the left side
                // is.
                bool useLeftToChange = true;
                if (leftMatrix.Count == 1)
                {
                    single = leftMatrix;
                    multiple = rightMatrix;
                }

                if (rightMatrix.Count == 1)
                {
                    useLeftToChange = false;
                    single = rightMatrix;
                    multiple = leftMatrix;
                }

                // Only a non-scalar single variant triggers narrowing. Against a scalar, every
                // variant of the other side is kept.
                if (single.Count != 0 && !single.Matrixes[0].IsScalar())
                {
                    var scalarSingle = single.Matrixes[0];
                    var newMultiple = new Matrix<T, C>();
                    for (int j = 0; j < multiple.Count; j++)
                    {
                        // A variant is kept when its column count matches and either its row count
                        // and filter flag both match, or both sides carry a specific filter
                        // regardless of rows. The next test also keeps any variant of exactly the
                        // same shape. Example: an unfiltered 3x2 single keeps a 3x2 variant and
                        // drops a 3x1 one.
                        if (scalarSingle.RowCount == multiple.Matrixes[j].RowCount && scalarSingle.BySpecificFilter == multiple.Matrixes[j].BySpecificFilter ||
                            (scalarSingle.BySpecificFilter && multiple.Matrixes[j].BySpecificFilter))
                        {
                            if (scalarSingle.ColCount == multiple.Matrixes[j].ColCount)
                            {
                                newMultiple.AddIfNotExists(multiple.Matrixes[j]);
                                continue;
                            }
                        }

                        if (scalarSingle.RowCount == multiple.Matrixes[j].RowCount && scalarSingle.ColCount == multiple.Matrixes[j].ColCount)
                        {
                            newMultiple.AddIfNotExists(multiple.Matrixes[j]);
                        }
                    }

                    // If nothing matched, the multi-variant side is left as it was instead of
                    // becoming empty.
                    if (newMultiple.Count > 0)
                    {
                        if (useLeftToChange)
                        {
                            rightMatrix = newMultiple;
                        }
                        else
                        {
                            leftMatrix = newMultiple;
                        }
                    }
                }
            }

            foreach (var m1 in leftMatrix.Matrixes)
            {
                foreach (var m2 in rightMatrix.Matrixes)
                {
                    // Pairs from the same section with different nonzero ConvolutionSpecific
                    // values are never combined.
                    if (m1.ConvolutionSpecific > 0 && m2.ConvolutionSpecific > 0 && m1.ConvolutionSpecific != m2.ConvolutionSpecific && m1.Section == m2.Section)
                    {
                        continue;
                    }

                    // Specific-filter path: rows are matched by key, not by position. It needs
                    // equal column counts or a single-column side, and the same three
                    // SpecificDicts entries under ==. Otherwise the pair falls through to the
                    // positional test below.
                    if (m1.BySpecificFilter && m2.BySpecificFilter)
                    {
                        if (m1.ColCount == m2.ColCount || m1.ColCount == 1 || m2.ColCount == 1)
                        {
                            if (m1.SpecificDicts[0] == m2.SpecificDicts[0] &&
                                m1.SpecificDicts[1] == m2.SpecificDicts[1] &&
                                m1.SpecificDicts[2] == m2.SpecificDicts[2])
                            {
                                // The comparer length is one more than the larger
                                // SpecificFilterCount, and the comparer uses the left operand's
                                // filter.
                                var rc = new SpecificComparer()
                                {
                                    Length = Math.Max(m1.SpecificFilterCount, m2.SpecificFilterCount) + 1,
                                    SpecificFilter = m1.SpecificFilter
                                };

                                // Both row lists are merged into one key list through
                                // DistinctMerge with that comparer.
                                var rowsMerge = CollectionHelper.DistinctMerge(m1.Rows, m2.Rows, rc);
                                var newRows = new List<string[]>();
                                foreach (var r in rowsMerge)
                                {
                                    // A merged row is dropped only when it has at least four
                                    // entries and entries 1, 2 and 3 are all empty. For example,
                                    // {"a","","",""} is dropped, while {"a",""} and
                                    // {"a","","x",""} are kept.
                                    if (r.Length == 1 || r[1] != String.Empty || r.Length <= 2 || r[2] != String.Empty || r.Length <= 3 || r[3] != String.Empty)
                                    {
                                        newRows.Add(r);
                                    }
                                }

                                // Columns come from the wider side, which is the left one whenever
                                // it has more than one column. If every merged row was dropped,
                                // that same side's own rows are used instead.
                                var newColumns = m1.ColCount != 1 ? m1.Columns : m2.Columns;
                                if (newRows.Count == 0)
                                {
                                    newRows = m1.ColCount != 1 ? m1.Rows : m2.Rows;
                                }

                                // Filter metadata comes from the left operand, except
                                // MultipleRows, which comes from the wider side.
                                var nm = new RawMatrix<T>(m1.Section, newRows, newColumns) { BySpecificFilter = true, SpecificFilterCount = m1.SpecificFilterCount, SpecificFilter = m1.SpecificFilter, MultipleRows = m1.ColCount != 1 ? m1.MultipleRows : m2.MultipleRows, ConvolutionSpecific = m1.ConvolutionSpecific, SpecificDicts = m1.SpecificDicts };
                                int rowc = newRows.Count;
                                int colc = newColumns.Count;
                                // k1 is the column count of the narrower side, and is 1 when the
                                // left side is single-column. j moves only when k1 exceeds 1, so a
                                // single-column operand is reused for every column. Example: left
                                // with 3 columns and right with 1 gives k1 = 1, so cell (r, 2) =
                                // op(left at column 2, right at column 0).
                                int k1 = m1.ColCount != 1 ? m2.ColCount : m1.ColCount;
                                for (int r = 0; r < rowc; r++)
                                {
                                    for (int i = 0, j = 0; i < colc; i++)
                                    {
                                        // Both lookups use the merged row key and the left filter.
                                        // The wide side is read at column i and the other side at
                                        // column j.
                                        nm[r, i] = m1.ColCount != 1 ? op(m1.FindBySpecific(newRows[r], i, m1.SpecificFilter), m2.FindBySpecific(newRows[r], j, m1.SpecificFilter)) : op(m1.FindBySpecific(newRows[r], j, m1.SpecificFilter), m2.FindBySpecific(newRows[r], i, m1.SpecificFilter));
                                        if (k1 > 1)
                                        {
                                            j++;
                                        }
                                    }
                                }

                                result.AddIfNotExists(nm);
                                compatible.AddIfNotExists(nm);

                                // When both operands have one row, a second, positional result is
                                // also added. It uses the wider side's rows and columns, carries
                                // no filter flag, and keeps the left ConvolutionSpecific and
                                // SpecificDicts.
                                if (m1.RowCount == 1 && m2.RowCount == 1)
                                {
                                    newColumns = m1.ColCount != 1 ? m1.Columns : m2.Columns;
                                    newRows = m1.ColCount != 1 ? m1.Rows : m2.Rows;

                                    nm = new RawMatrix<T>(m1.Section, newRows, newColumns) { ConvolutionSpecific = m1.ConvolutionSpecific, SpecificDicts = m1.SpecificDicts };
                                    colc = newColumns.Count;
                                    k1 = m1.ColCount != 1 ? m2.ColCount : m1.ColCount;
                                    for (int r = 0, j = 0; r < colc; r++)
                                    {
                                        nm[0, r] = m1.ColCount != 1 ? op(m1[0, r], m2[0, j]) : op(m1[0, j], m2[0, r]);
                                        if (k1 > 1)
                                        {
                                            j++;
                                        }
                                    }

                                    result.AddIfNotExists(nm);
                                    compatible.AddIfNotExists(nm);
                                }
                                // Once the filter path has produced its result, the positional
                                // test is skipped for this pair.
                                continue;
                            }
                        }
                    }

                    // Positional path. The bigger operand, as reported by IsSuper, is copied as
                    // the result's template, and the other operand is spread over it.
                    if (m1.IsCompatible(m2))
                    {
                        var bigger = m1.IsSuper(m2);
                        // When shapes are equal, an unfiltered or row-less left side yields to a
                        // filtered right side, so the right operand becomes the template.
                        if (bigger && m1.RowCount == m2.RowCount && m1.ColCount == m2.ColCount)
                        {
                            if (!m1.BySpecificFilter || m1.WithoutRows)
                            {
                                if (m2.BySpecificFilter)
                                {
                                    bigger = false;
                                }
                            }
                        }

                        var nm = new RawMatrix<T>(bigger ? m1 : m2);
                        var colCount1 = bigger ? m1.ColCount : m2.ColCount;
                        var rowCount1 = bigger ? m1.RowCount : m2.RowCount;

                        var colCount2 = bigger ? m2.ColCount : m1.ColCount;
                        var rowCount2 = bigger ? m2.RowCount : m1.RowCount;
                        // j and k1 index the smaller operand and advance only when it has more
                        // than one row or column. Example: with a bigger 3x2 and a smaller 1x2,
                        // row 0 of the smaller is read for all three rows. With a smaller 3x1,
                        // column 0 is read for both columns.
                        for (int i = 0, j = 0; i < rowCount1; i++)
                        {
                            for (int k = 0, k1 = 0; k < colCount1; k++)
                            {
                                // A side flagged WithoutRows contributes null instead of a cell
                                // value, while keeping its argument position.
                                if (!m1.WithoutRows && !m2.WithoutRows)
                                {
                                    nm[i, k] = bigger ? op(m1[i, k], m2[j, k1]) : op(m1[j, k1], m2[i, k]);
                                }
                                else
                                {
                                    nm[i, k] = bigger ? (m1.WithoutRows ? op(null, m2[j, k1]) : op(m1[i, k], null)) : (m2.WithoutRows ? op(m1[j, k1], null) : op(null, m2[i, k]));
                                }
                                if (colCount2 > 1)
                                {
                                    k1++;
                                }
                            }
                            if (rowCount2 > 1)
                            {
                                j++;
                            }
                        }

                        // Filter metadata is copied from an operand that has rows, a filter and
                        // the result's shape. The right operand is checked second, so its values
                        // win when both qualify.
                        if (!m1.WithoutRows && m1.BySpecificFilter && m1.ColCount == nm.ColCount && m1.RowCount == nm.RowCount)
                        {
                            nm.BySpecificFilter = true;
                            nm.SpecificFilterCount = m1.SpecificFilterCount;
                            nm.SpecificFilter = m1.SpecificFilter;
                            nm.MultipleRows = m1.MultipleRows;
                            nm.ConvolutionSpecific = m1.ConvolutionSpecific;
                            nm.SpecificDicts = m1.SpecificDicts;
                        }

                        if (!m2.WithoutRows && m2.BySpecificFilter && m2.ColCount == nm.ColCount && m2.RowCount == nm.RowCount)
                        {
                            nm.BySpecificFilter = true;
                            nm.SpecificFilterCount = m2.SpecificFilterCount;
                            nm.SpecificFilter = m2.SpecificFilter;
                            nm.MultipleRows = m2.MultipleRows;
                            nm.ConvolutionSpecific = m2.ConvolutionSpecific;
                            nm.SpecificDicts = m2.SpecificDicts;
                        }
                      
                        result.AddIfNotExists(nm);
                        // Every compatible pair lands in result, but only strongly compatible
                        // pairs also land in compatible.
                        if (m1.IsStrongCompatible(m2))
                        {
                            compatible.AddIfNotExists(nm);
                        }
                    }
                }
            }

            // With more than one result and at least one preferred one, scalar results are added
            // to the preferred set, which then replaces result. Otherwise every result is kept.
            if (result.Count > 1 && compatible.Count > 0)
            {
                foreach (var t in result.Matrixes)
                {
                    if (t.IsScalar())
                    {
                        compatible.AddIfNotExists(t);
                    }
                }

                result = compatible;
            }
            return result;
        }

        /// <summary>
        /// Predicate form of RawMatrix.IsScalar, used with List.FindIndex in DoCompare and
        /// ChooseOne.
        /// </summary>
        internal static bool IsScalar(RawMatrix<T> matrix)
        {
            if (matrix.IsScalar())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads one cell of DoCompare's result grid, with the index running along the
        /// multi-variant side.
        /// </summary>
        private delegate BooleanMatrix<Matrix<T, C>, T> GetResult(int index);

        /// <summary>
        /// Compares every left variant with every right variant into a grid, result[i, j] for left
        /// i and right j. A cell is null where the pair was skipped or incompatible. The grid is
        /// then reduced to one BooleanMatrix whose LeftOperand is the left variant it came from.
        /// weak is stored on each BooleanMatrix. weakCompare lets two row-less operands pass as
        /// true in the filter path and relaxes specSection in the positional path.
        /// </summary>
        protected static BooleanMatrix<Matrix<T, C>, T> DoCompare(Matrix<T, C> leftMatrix, Matrix<T, C> rightMatrix, CompareOp op, IArithmeticSetup arithmeticSetup, bool weak, bool weakCompare)
        {
            var result = new BooleanMatrix<Matrix<T, C>, T>[leftMatrix.Matrixes.Count, rightMatrix.Matrixes.Count];
            // Narrowing works as in DoOperation, except that a scalar single variant also narrows:
            // it keeps only the scalar variants of the other side.
            if (leftMatrix.Count > 1 || rightMatrix.Count > 1)
            {
                var single = new Matrix<T, C>();
                var multiple = new Matrix<T, C>();
                var useLeftToChange = true;
                if (leftMatrix.Count == 1)
                {
                    single = leftMatrix;
                    multiple = rightMatrix;
                }

                if (rightMatrix.Count == 1)
                {
                    useLeftToChange = false;
                    single = rightMatrix;
                    multiple = leftMatrix;
                }

                if (single.Count != 0)
                {   
                    var scalarSingle = single.Matrixes[0];
                    var newMultiple = new Matrix<T, C>();
                    for (int j = 0; j < multiple.Count; j++)
                    {
                                    // The tests run in order: scalar against scalar, then
                                    // identical shape, then equal column count with matching rows
                                    // and filter flag or with both sides filtered. Equal shapes
                                    // are caught by the second test, so the last test only adds
                                    // filtered variants whose row counts differ.
                                    if (scalarSingle.IsScalar())
                                    {
                                        if (multiple.Matrixes[j].IsScalar())
                                        {
                                            newMultiple.AddIfNotExists(multiple.Matrixes[j]);
                                        }
                                    }
                                    else if (scalarSingle.RowCount == multiple.Matrixes[j].RowCount && scalarSingle.ColCount == multiple.Matrixes[j].ColCount)
                                    {
                                        newMultiple.AddIfNotExists(multiple.Matrixes[j]);
                                    }
                                    else if (scalarSingle.RowCount == multiple.Matrixes[j].RowCount && scalarSingle.BySpecificFilter == multiple.Matrixes[j].BySpecificFilter ||
                                (scalarSingle.BySpecificFilter && multiple.Matrixes[j].BySpecificFilter))
                                    {
                                        if (scalarSingle.ColCount == multiple.Matrixes[j].ColCount)
                                        {
                                            newMultiple.AddIfNotExists(multiple.Matrixes[j]);
                                        }
                                    }
                            
                     }

                    // An empty match keeps the original side, as in DoOperation.
                    if (newMultiple.Count > 0)
                    {
                        if (useLeftToChange)
                        {
                            rightMatrix = newMultiple;
                        }
                        else
                        {
                            leftMatrix = newMultiple;
                        }
                    }
                }
            }

            // Without an arithmetic setup the tolerance is 0 and nothing is rounded. A negative
            // Fault is clamped to 0. Round rewrites the operands' cells in place with function 0
            // before any comparison.
            var faultRange = 0.0;
            if (arithmeticSetup != null)
            {
                faultRange = arithmeticSetup.Fault;
                if (faultRange < 0)
                {
                    faultRange = 0;
                }
                Round(leftMatrix, arithmeticSetup.Precision, 0);
                Round(rightMatrix, arithmeticSetup.Precision, 0);
            }
            for (int i = 0; i < leftMatrix.Matrixes.Count; i++)
            {

                var leftM = leftMatrix.Matrixes[i];
               
                for (int j = 0; j < rightMatrix.Matrixes.Count; j++)
                {
                    var rightM = rightMatrix.Matrixes[j];
                                                    
                    // Same ConvolutionSpecific exclusion as in DoOperation; the grid cell stays
                    // null.
                    if (leftM.ConvolutionSpecific > 0 && rightM.ConvolutionSpecific > 0 && leftM.ConvolutionSpecific != rightM.ConvolutionSpecific && leftM.Section == rightM.Section)
                    {
                        continue;
                    }

                    if (leftM.BySpecificFilter && rightM.BySpecificFilter)
                    {
                        if (leftM.ColCount == rightM.ColCount || leftM.ColCount == 1 || rightM.ColCount == 1)
                        {
                            if (leftM.SpecificDicts[0] == rightM.SpecificDicts[0] &&
                                leftM.SpecificDicts[1] == rightM.SpecificDicts[1] &&
                                leftM.SpecificDicts[2] == rightM.SpecificDicts[2])
                            {
                                // Key matching works as in DoOperation. Here the result's
                                // SpecificFilterCount is the comparer length, which is one more
                                // than the larger input count.
                                var rc = new SpecificComparer()
                                {
                                    Length = Math.Max(leftM.SpecificFilterCount, rightM.SpecificFilterCount) + 1,
                                    SpecificFilter = leftM.SpecificFilter
                                };

                                var rowsMerge = CollectionHelper.DistinctMerge(leftM.Rows, rightM.Rows, rc);
                                var newRows = new List<string[]>();
                                foreach (var r in rowsMerge)
                                {
                                    if (r.Length == 1 || r[1] != String.Empty || r.Length <= 2 || r[2] != String.Empty || r.Length <= 3 || r[3] != String.Empty)
                                    {
                                        newRows.Add(r);
                                    }
                                }

                                var newColumns = leftM.ColCount != 1 ? leftM.Columns : rightM.Columns;
                                if (newRows.Count == 0)
                                {
                                    newRows = leftM.ColCount != 1 ? leftM.Rows : rightM.Rows;
                                }

                                // LeftArg and RightArg keep the raw inputs on the result.
                                result[i, j] = new BooleanMatrix<Matrix<T, C>, T>(
                                    leftM.Section, newRows, newColumns, weak) { BySpecificFilter = true, SpecificFilterCount = rc.Length, SpecificFilter = leftM.SpecificFilter, MultipleRows = leftM.ColCount != 1 ? leftM.MultipleRows : rightM.MultipleRows, LeftArg = leftM, RightArg = rightM, ConvolutionSpecific = leftM.ConvolutionSpecific, SpecificDicts = leftM.SpecificDicts };
                                int rowc = newRows.Count;
                                int colc = newColumns.Count;
                                int k1 = leftM.ColCount != 1 ? rightM.ColCount : leftM.ColCount;
                                for (int r = 0; r < rowc; r++)
                                {
                                    for (int c = 0, j1 = 0; c < colc; c++)
                                    {
                                        // Under weakCompare, two row-less operands compare as
                                        // true. Every other cell calls op with weak set to true.
                                        if (leftM.WithoutRows && rightM.WithoutRows && weakCompare)
                                        {
                                            result[i, j][r, c] = true;
                                        }
                                        else
                                        {
                                            result[i, j][r, c] = leftM.ColCount != 1 ? op(leftM.FindBySpecific(newRows[r], c, leftM.SpecificFilter), rightM.FindBySpecific(newRows[r], j1, leftM.SpecificFilter), faultRange, true) : op(leftM.FindBySpecific(newRows[r], j1, leftM.SpecificFilter), rightM.FindBySpecific(newRows[r], c, leftM.SpecificFilter), faultRange, true);
                                        }
                                        if (k1 > 1)
                                        {
                                            j1++;
                                        }
                                    }
                                }
                                continue;
                            }
                        }
                    }

                    // Positional path. As in DoOperation, when shapes are equal a filtered right
                    // side becomes the template over an unfiltered or row-less left side.
                    if (leftM.IsCompatible(rightM))
                    {
                        var bigger = leftM.IsSuper(rightM);
                        if (leftM.RowCount == rightM.RowCount && leftM.ColCount == rightM.ColCount)
                        {
                            if (!leftM.BySpecificFilter || leftM.WithoutRows)
                            {
                                if (rightM.BySpecificFilter)
                                {
                                    bigger = false;
                                }
                            }
                        }

                        var source = bigger ? leftM : rightM;
                        // The result takes the section, rows and columns of the template operand.
                        var nm = new BooleanMatrix<Matrix<T, C>, T>(source.Section, source.Rows, source.Columns, weak);
                        var colCount1 = bigger ? leftM.ColCount : rightM.ColCount;
                        var rowCount1 = bigger ? leftM.RowCount : rightM.RowCount;

                        var colCount2 = bigger ? rightM.ColCount : leftM.ColCount;
                        var rowCount2 = bigger ? rightM.RowCount : leftM.RowCount;
                        // specSection is passed as op's weak argument. It is true when both
                        // sections are positive or when weakCompare is off. Example: with
                        // weakCompare on and a left section of 0, it is false.
                        var specSection = rightM.Section > 0 && leftM.Section > 0 || !weakCompare;
                        for (int ii = 0, j1 = 0; ii < rowCount1; ii++)
                        {
                            for (int k = 0, k1 = 0; k < colCount1; k++)
                            {
                                // When a row-less side is paired with an operand whose section is
                                // positive, op receives null for the row-less side. Otherwise a
                                // row-less pairing sets the cell to true without calling op.
                                if (!leftM.WithoutRows && !rightM.WithoutRows)
                                {
                                    nm[ii, k] = bigger ? op(leftM[ii, k], rightM[j1, k1], faultRange, specSection) : op(leftM[j1, k1], rightM[ii, k], faultRange, specSection);
                                }
                                else if (leftM.WithoutRows && rightM.Section > 0 || rightM.WithoutRows && leftM.Section > 0)
                                {
                                    nm[ii, k] = bigger ? (leftM.WithoutRows ? op(null, rightM[j1, k1], faultRange, specSection) : op(leftM[ii, k], null, faultRange, specSection)) : (rightM.WithoutRows ? op(leftM[j1, k1], null, faultRange, specSection) : op(null, rightM[ii, k], faultRange, specSection));
                                }
                                else
                                {
                                    nm[ii, k] = true;
                                }

                                // k1 and j1 spread the smaller operand over the template exactly
                                // as in DoOperation.
                                if (colCount2 > 1)
                                {
                                    k1++;
                                }
                            }
                            if (rowCount2 > 1)
                            {
                                j1++;
                            }
                        }

                        nm.LeftArg = leftM;
                        nm.RightArg = rightM;
                        // Metadata is copied as in DoOperation, and the right operand wins when
                        // both qualify.
                        if (!leftM.WithoutRows && leftM.BySpecificFilter && leftM.ColCount == nm.ColCount && leftM.RowCount == nm.RowCount)
                        {
                            nm.BySpecificFilter = true;
                            nm.SpecificFilterCount = leftM.SpecificFilterCount;
                            nm.SpecificFilter = leftM.SpecificFilter;
                            nm.MultipleRows = leftM.MultipleRows;
                            nm.ConvolutionSpecific = leftM.ConvolutionSpecific;
                            nm.SpecificDicts = leftM.SpecificDicts;
                        }

                        if (!rightM.WithoutRows && rightM.BySpecificFilter && rightM.ColCount == nm.ColCount && rightM.RowCount == nm.RowCount)
                        {
                            nm.BySpecificFilter = true;
                            nm.SpecificFilterCount = rightM.SpecificFilterCount;
                            nm.SpecificFilter = rightM.SpecificFilter;
                            nm.MultipleRows = rightM.MultipleRows;
                            nm.ConvolutionSpecific = rightM.ConvolutionSpecific;
                            nm.SpecificDicts = rightM.SpecificDicts;
                        }

                        result[i, j] = nm;
                    }

                }
            }
            // boolMatrixNum is the index of the chosen left variant. A value of -1 means none was
            // picked, and LeftOperand then gets the whole left value.
            BooleanMatrix<Matrix<T, C>, T> boolResult = null;
            var boolMatrixNum = -1;

            // A grid with one cell is used as it is. An empty grid, from a side with no variants,
            // leaves boolResult null and ends in the exception below.
            if (result.Length > 1)
            {
                GetResult getResultFromOne1 = null;
                GetResult getResultFromOne2 = null;
                // For a single left variant, ChooseOne scans row 0 across the right variants. The
                // returned index points at a right variant, so it is reset to 0, the only left
                // index.
                if (leftMatrix.Matrixes.Count == 1)
                {
                    getResultFromOne1 = new GetResult((index) => { return result[0, index]; });
                    boolResult = ChooseOne(leftMatrix.Matrixes[0], rightMatrix, getResultFromOne1, out boolMatrixNum);
                    boolMatrixNum = 0;
                }

                // For a single right variant, ChooseOne scans column 0, so its index does point at
                // a left variant. Both sides cannot be single here, because the grid has more than
                // one cell.
                if (rightMatrix.Matrixes.Count == 1)
                {
                    getResultFromOne2 = new GetResult((index) => { return result[index, 0]; });
                    boolResult = ChooseOne(rightMatrix.Matrixes[0], leftMatrix, getResultFromOne2, out boolMatrixNum);
                }

                // When neither side is single, all non-null results among non-scalar pairs must
                // agree in truth value, or a RuntimeException is thrown. The result with the
                // fewest rows is kept, the first one on ties. Example: two true results with 5 and
                // 2 rows keep the 2-row one.
                if (leftMatrix.Matrixes.Count != 1 && rightMatrix.Matrixes.Count != 1)
                {
                    for (int i = 0; i < leftMatrix.Matrixes.Count; i++)
                    {
                        if (!leftMatrix.Matrixes[i].IsScalar())
                        {
                            for (int rm = 0; rm < rightMatrix.Matrixes.Count; rm++)
                            {
                                if (!rightMatrix.Matrixes[rm].IsScalar())
                                {
                                    if (result[i, rm] != null)
                                    {
                                        if (boolResult != null)
                                        {
                                            if ((bool)boolResult != (bool)result[i, rm])
                                            {
                                                throw new RuntimeException("Выражение допускает несколько вариантов вычисления");
                                            }
                                            if (boolResult.RowCount > result[i, rm].RowCount)
                                            {
                                                boolResult = result[i, rm];
                                                boolMatrixNum = i;
                                            }
                                        }
                                        else
                                        {
                                            boolResult = result[i, rm];
                                            boolMatrixNum = i;
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Scalar fallback: use the cell for the first scalar variant on each side, if
                    // that cell exists.
                    if (boolResult == null)
                    {
                        int scalarMatrixNum1 = leftMatrix.Matrixes.FindIndex(IsScalar);
                        int scalarMatrixNum2 = rightMatrix.Matrixes.FindIndex(IsScalar);
                        if (scalarMatrixNum1 != -1 && scalarMatrixNum2 != -1 && result[scalarMatrixNum1, scalarMatrixNum2] != null)
                        {
                            boolMatrixNum = scalarMatrixNum1;
                            boolResult = result[scalarMatrixNum1, scalarMatrixNum2];
                        }
                    }
                }
            }
            else if (result.Length > 0)
            {
                boolResult = result[0, 0];
            }

            // No usable cell means the operand shapes never matched, and this is reported as a
            // RuntimeException about mismatched row or column counts.
            if (boolResult == null)
            {
                throw new RuntimeException("Выражение не может быть вычислено из-за несовпадения числа строк или столбцов операндов выражения");
            }
            if (boolMatrixNum < 0)
            {
                boolResult.LeftOperand = leftMatrix;
            }
            else
            {
                boolResult.LeftOperand = new Matrix<T, C>();
                boolResult.LeftOperand.Matrixes.Add(leftMatrix.Matrixes[boolMatrixNum]);
            }
            return boolResult;
        }

        /// <summary>
        /// Picks one result for a single variant against every variant of matrixToTest, reading
        /// cells through getResult and reporting the index used in chosenIndex. The first pass
        /// tries non-scalar candidates with the same shape. Only if it finds nothing does a second
        /// pass try all non-scalar candidates. The last resort is the first scalar candidate, whose
        /// result may itself be null. In both passes, non-null results must share one truth value
        /// or a RuntimeException is thrown, and the result with the fewest rows wins.
        /// </summary>
        private static BooleanMatrix<Matrix<T, C>, T> ChooseOne(RawMatrix<T> matrix, Matrix<T, C> matrixToTest, GetResult getResult, out int chosenIndex)
        {
            chosenIndex = -1;
            BooleanMatrix<Matrix<T, C>, T> boolResult = null;
            // When Kind is Scalar, only the scalar fallback at the end is tried.
            if (matrix.Kind != MatrixKind.Scalar)
            {
                for (int i = 0; i < matrixToTest.Matrixes.Count; i++)
                {
                    if (!matrixToTest.Matrixes[i].IsScalar())
                    {
                        if (matrix.RowCount == matrixToTest.Matrixes[i].RowCount && matrix.ColCount == matrixToTest.Matrixes[i].ColCount)
                        {
                            var innerRes = getResult(i);
                            if (innerRes != null)
                            {
                                if (boolResult != null)
                                {
                                    if ((bool)boolResult != (bool)innerRes)
                                    {
                                        throw new RuntimeException("Выражение допускает несколько вариантов вычисления");
                                    }
                                    if (boolResult.RowCount > innerRes.RowCount)
                                    {
                                        chosenIndex = i;
                                        boolResult = innerRes;
                                    }
                                }
                                else
                                {
                                    chosenIndex = i;
                                    boolResult = innerRes;
                                }
                            }
                        }

                    }
                }

                if (boolResult != null)
                {
                    return boolResult;
                }
                // Shape is no longer required here; the agreement and fewest-rows rules of the
                // first pass still apply.
                for (int i = 0; i < matrixToTest.Matrixes.Count; i++)
                {
                    if (!matrixToTest.Matrixes[i].IsScalar())
                    {
                        var innerRes = getResult(i);

                        if (innerRes != null)
                        {
                            if (boolResult != null)
                            {
                                if ((bool)boolResult != (bool)innerRes)
                                {
                                    throw new RuntimeException("Выражение допускает несколько вариантов вычисления");
                                }
                                if (boolResult.RowCount > innerRes.RowCount)
                                {
                                    chosenIndex = i;
                                    boolResult = innerRes;
                                }
                            }
                            else
                            {
                                chosenIndex = i;
                                boolResult = innerRes;
                            }
                        }
                    }
                }
            }

            if (boolResult == null)
            {
                // chosenIndex is set even when that cell is null. DoCompare then throws before
                // using it.
                var scalarMatrixNum = matrixToTest.Matrixes.FindIndex(IsScalar);
                if (scalarMatrixNum != -1)
                {
                    chosenIndex = scalarMatrixNum;
                    boolResult = getResult(scalarMatrixNum);
                }
            }
            return boolResult;
        }

        /// <summary>
        /// Applies the calculator's Abs to every cell of every variant in place and returns the
        /// same instance, so the argument itself is changed.
        /// </summary>
        public static Matrix<T, C> Abs(Matrix<T, C> matrix)
        {
            foreach (var rawMatrix in matrix.Matrixes)
            {
                int k = rawMatrix.ColCount;
                for (int i = 0, l = rawMatrix.RowCount; i < l; i++)
                {
                    for (int j = 0; j < k; j++)
                    {
                        rawMatrix[i, j] = s_calculator.Abs(rawMatrix[i, j]);
                    }
                }
            }
            return matrix;
        }

        /// <summary>
        /// Applies Floor in place to every cell of every variant and returns the argument.
        /// </summary>
        public static Matrix<T, C> Floor(Matrix<T, C> matrix)
        {
            foreach (var rawMatrix in matrix.Matrixes)
            {
                int k = rawMatrix.ColCount;
                for (int i = 0, l = rawMatrix.RowCount; i < l; i++)
                {
                    for (int j = 0; j < k; j++)
                    {
                        rawMatrix[i, j] = s_calculator.Floor(rawMatrix[i, j]);
                    }
                }
            }
            return matrix;
        }

        /// <summary>
        /// Passes precision and function unchanged to the calculator for every cell, in place.
        /// DoCompare calls it with function 0.
        /// </summary>
        public static Matrix<T, C> Round(Matrix<T, C> matrix, int precision, int function)
        {
            foreach (var rawMatrix in matrix.Matrixes)
            {
                int k = rawMatrix.ColCount;
                for (int i = 0, l = rawMatrix.RowCount; i < l; i++)
                {
                    for (int j = 0; j < k; j++)
                    {
                        rawMatrix[i, j] = s_calculator.Round(rawMatrix[i, j], precision, function);
                    }
                }
            }
            return matrix;
        }

        /// <summary>
        /// Concatenates each variant's own text with no separator, so a value with no variants
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Matrixes.Count; i++)
            {
                sb.AppendFormat("{0}", Matrixes[i]);
            }
            return sb.ToString();
        }
    }
}
