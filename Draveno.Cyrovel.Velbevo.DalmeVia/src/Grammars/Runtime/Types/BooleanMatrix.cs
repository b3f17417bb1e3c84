/*
 * Boolean-valued matrix that combines with another matrix, or with a plain bool, through & and |
 * and collapses to a single bool. Every operator funnels into DoOperation, which picks one of
 * three strategies. When both operands are marked BySpecificFilter, it merges rows keyed by their
 * specific-filter columns. When the base class reports the shapes compatible, it combines cell by
 * cell with broadcasting. Otherwise it combines the two collapsed values as scalars. The Weak flag
 * chooses the collapse: weak mode needs any true cell, strong mode needs no false cell.
 */
namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// true если у матрицы сравниваемыми парами параметров отсутствуют конфликтующие значения.
    /// </summary>
    public class BooleanMatrix<T, T1> : RawMatrix<bool>
        where T : class, new()
        where T1 : struct
    {
        public RawMatrix<T1> LeftArg;
        public RawMatrix<T1> RightArg;
        /// <summary>
        /// Selects WeakValue over StrongValue in the implicit bool conversion and in the scalar
        /// fallback of DoOperation. Results of DoOperation take this flag from the left operand.
        /// </summary>
        public bool Weak;
        public T LeftOperand = new T();

        public BooleanMatrix(int section, IEnumerable<string[]> rows,
            IEnumerable<string> columns, bool weak)
            : base(section, rows, columns)
        {
            this.Weak = weak;
        }

        /// <summary>
        /// Only Weak is copied here; everything else comes from the base copy constructor.
        /// </summary>
        public BooleanMatrix(BooleanMatrix<T, T1> other)
            : base(other)
        {
            this.Weak = other.Weak;
        }

        /// <summary>
        /// Builds a 1x1 matrix whose single row and column are keyed "_" and hold value, which may
        /// be null.
        /// </summary>
        public static BooleanMatrix<T, T1> CreateScalarMatrix(bool? value, bool weak)
        {
            var matrix = new BooleanMatrix<T, T1>(0, new[] { new[] { "_" } }, new[] { "_" }, weak);
            matrix.Values[0][0] = value;
            return matrix;
        }

        /// <summary>
        /// Логическое И
        /// </summary>
        private static bool? And(bool? a, bool? b)
        {
            // A null cell counts as false, so the result is never null; Or below does the same.
            return (a.GetValueOrDefault(false) && b.GetValueOrDefault(false));
        }

        /// <summary>
        /// Логическое ИЛИ
        /// </summary>
        private static bool? Or(bool? a, bool? b)
        {
            return a.GetValueOrDefault(false) || b.GetValueOrDefault(false);
        }

        protected static BooleanMatrix<T, T1> DoOperation(
            BooleanMatrix<T, T1> leftMatrix, BooleanMatrix<T, T1> rightMatrix
            , RawMatrix<bool>.ValueOp op)
        {
            // Specific-filter path. It is taken only when both sides carry specific filters and
            // their column counts match, or when one side has a single column to broadcast.
            if (leftMatrix.BySpecificFilter && rightMatrix.BySpecificFilter
                && (leftMatrix.ColCount == rightMatrix.ColCount
                    || leftMatrix.ColCount == 1 || rightMatrix.ColCount == 1))
            {
                // Length is one more than the larger filter count. The comparer skips key position
                // 0, and positions 1..n map to filter flags 0..n-1.
                SpecificComparer comparer = new SpecificComparer
                {
                    Length = Math.Max(leftMatrix.SpecificFilterCount, rightMatrix.SpecificFilterCount) + 1,
                    SpecificFilter = leftMatrix.SpecificFilter,
                };

                // Builds the union of both row-key lists, collapsing keys the comparer calls
                // equal. Duplicates merge only when adjacent, so both lists must already be sorted
                // in comparer order.
                IEnumerable<string[]> rows = CollectionHelper.DistinctMerge(
                    leftMatrix.Rows,
                    rightMatrix.Rows,
                    comparer);

                List<string[]> newRows = new List<string[]>();

                foreach (string[] aRow in rows)
                {
                    // A row is dropped only when it has at least four entries and entries 1, 2 and
                    // 3 are all empty. So ["x", "", "", ""] goes, while ["x", ""] stays.
                    if (aRow.Length == 1 || aRow[1] != string.Empty || aRow.Length <= 2
                        || aRow[2] != string.Empty || aRow.Length <= 3 || aRow[3] != string.Empty)
                    {
                        newRows.Add(aRow);
                    }
                }

                // Columns come from the right matrix when the left has one column, and from the
                // left otherwise.
                List<string> cols = leftMatrix.ColCount == 1 ? rightMatrix.Columns : leftMatrix.Columns;

                if (newRows.Count == 0)
                {
                    // If every merged row was dropped, the rows are taken from the same side that
                    // supplied the columns.
                    newRows = leftMatrix.ColCount == 1 ? rightMatrix.Rows : leftMatrix.Rows;
                }

                BooleanMatrix<T, T1> result = new BooleanMatrix<T, T1>(leftMatrix.Section, newRows, cols, leftMatrix.Weak)
                {
                    BySpecificFilter = true,
                    SpecificFilterCount = leftMatrix.SpecificFilterCount,
                    SpecificFilter = leftMatrix.SpecificFilter,
                    MultipleRows = leftMatrix.ColCount == 1 ? rightMatrix.MultipleRows : leftMatrix.MultipleRows
                };

                // Lookups use the filter of the side with fewer specific filters.
                bool[] filter = leftMatrix.SpecificFilterCount <= rightMatrix.SpecificFilterCount
                    ? leftMatrix.SpecificFilter : rightMatrix.SpecificFilter;

                int rowCount = newRows.Count;
                int colCount = cols.Count;
                // k moves with j only when both sides have several columns. If either side has a
                // single column, k stays 0 and that column is paired with every column of the
                // other. Example: with 1 left column and 3 right columns, left column 0 is
                // combined with right columns 0, 1 and 2.
                int increment = (leftMatrix.ColCount == 1 ? leftMatrix.ColCount : rightMatrix.ColCount) - 1;

                for (int i = 0; i < rowCount; i++)
                {
                    for (int j = 0, k = 0; j < colCount; j++)
                    {
                        // The left matrix stays the first argument of op in both branches; only
                        // which side is indexed by k changes.
                        result[i, j] = leftMatrix.ColCount == 1
                                           ? op(leftMatrix.FindBySpecific(newRows[i], k, filter), rightMatrix.FindBySpecific(newRows[i], j, filter))
                                           : op(leftMatrix.FindBySpecific(newRows[i], j, filter), rightMatrix.FindBySpecific(newRows[i], k, filter));
                        if (increment > 0)
                        {
                            k++;
                        }
                    }
                }

                return result;
            }
            if (leftMatrix.IsCompatible(rightMatrix))
            {
                // The super matrix supplies the result's shape and contents through the copy
                // constructor, and every cell is then overwritten.
                bool isSuper = leftMatrix.IsSuper(rightMatrix);
                BooleanMatrix<T, T1> result = new BooleanMatrix<T, T1>(isSuper ? leftMatrix : rightMatrix);

                int leftColCount = isSuper ? leftMatrix.ColCount : rightMatrix.ColCount;
                int leftRowCount = isSuper ? leftMatrix.RowCount : rightMatrix.RowCount;
                int rightColCount = isSuper ? rightMatrix.ColCount : leftMatrix.ColCount;
                int rightRowCount = isSuper ? rightMatrix.RowCount : leftMatrix.RowCount;

                // k and l index the smaller matrix and advance only along a dimension longer than
                // 1, so a single row or column is repeated. For a 3x2 super and a 1x2 other, k
                // stays 0 and l runs 0, 1 on each row.
                for (int i = 0, k = 0; i < leftRowCount; i++)
                {
                    for (int j = 0, l = 0; j < leftColCount; j++)
                    {
                        // op keeps the original left/right order whichever side is the super.
                        result[i, j] = isSuper
                            ? op(leftMatrix[i, j], rightMatrix[k, l])
                            : op(leftMatrix[k, l], rightMatrix[i, j]);
                        if (rightColCount > 1)
                        {
                            l++;
                        }
                    }
                    if (rightRowCount > 1)
                    {
                        k++;
                    }
                }

                return result;
            }

            // The shapes cannot be combined, so each side is collapsed to one bool by its own Weak
            // mode, and the outcome is a scalar matrix.
            bool strong = leftMatrix.Weak ? leftMatrix.WeakValue : leftMatrix.StrongValue;
            bool rightStrong = rightMatrix.Weak ? rightMatrix.WeakValue : rightMatrix.StrongValue;
            return CreateScalarMatrix(op(strong, rightStrong), leftMatrix.Weak);
        }

        /// <summary>
        /// Логическое "И"
        /// </summary>
        public static BooleanMatrix<T, T1> operator &(BooleanMatrix<T, T1> matrix1, BooleanMatrix<T, T1> matrix2)
        {
            return DoOperation(matrix1, matrix2, BooleanMatrix<T, T1>.And);
        }

        /// <summary>
        /// Логическое "И"
        /// </summary>
        public static BooleanMatrix<T, T1> operator &(BooleanMatrix<T, T1> matrix1, bool value)
        {
            // The bool is wrapped as a 1x1 matrix carrying the matrix's Weak mode before the two
            // are combined; the other bool overloads do the same.
            return DoOperation(matrix1, CreateScalarMatrix(value, matrix1.Weak), BooleanMatrix<T, T1>.And);
        }

        /// <summary>
        /// Логическое "И"
        /// </summary>
        public static BooleanMatrix<T, T1> operator &(bool value, BooleanMatrix<T, T1> matrix2)
        {
            return DoOperation(CreateScalarMatrix(value, matrix2.Weak), matrix2, BooleanMatrix<T, T1>.And);
        }

        /// <summary>
        /// Логическое "ИЛИ"
        /// </summary>
        public static BooleanMatrix<T, T1> operator |(BooleanMatrix<T, T1> matrix1, BooleanMatrix<T, T1> matrix2)
        {
            return DoOperation(matrix1, matrix2, BooleanMatrix<T, T1>.Or);
        }

        /// <summary>
        /// Логическое "ИЛИ"
        /// </summary>
        public static BooleanMatrix<T, T1> operator |(BooleanMatrix<T, T1> matrix1, bool value)
        {
            return DoOperation(matrix1, CreateScalarMatrix(value, matrix1.Weak), BooleanMatrix<T, T1>.Or);
        }

        /// <summary>
        /// Логическое "ИЛИ"
        /// </summary>
        public static BooleanMatrix<T, T1> operator |(bool value, BooleanMatrix<T, T1> matrix2)
        {
            return DoOperation(CreateScalarMatrix(value, matrix2.Weak), matrix2, BooleanMatrix<T, T1>.Or);
        }

        /// <summary>
        /// Strong reading: true unless some cell is false. Null cells count as true, and an empty
        /// matrix is true.
        /// </summary>
        public bool StrongValue
        {
            get
            {
                int colCount = this.ColCount;
                int rowCount = this.RowCount;
                for (int j = 0; j < rowCount; j++)
                {
                    for (int i = 0; i < colCount; i++)
                    {
                        if (!Values[j][i].GetValueOrDefault(true))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Weak reading: true only if some cell is true. Null cells are ignored, and an empty
        /// matrix is false.
        /// </summary>
        public bool WeakValue
        {
            get
            {
                int colCount = this.ColCount;
                int rowCount = this.RowCount;
                for (int j = 0; j < rowCount; j++)
                {
                    for (int i = 0; i < colCount; i++)
                    {
                        if (this.Values[j][i].HasValue && this.Values[j][i].Value)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public static implicit operator bool(BooleanMatrix<T, T1> matrix)
        {
            return matrix.Weak ? matrix.WeakValue : matrix.StrongValue;
        }
    }
}
