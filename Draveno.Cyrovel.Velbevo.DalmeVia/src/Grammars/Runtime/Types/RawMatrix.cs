using System;
using System.Collections.Generic;
using System.Text;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types
{
  #region class RawMatrix<T>

  /// <summary>
  /// Базовая матрица вычислений + работа со списком фильтров + свертка
  /// </summary>
  /// <typeparam name="T">Числовой тип значений матрицы</typeparam>
  public class RawMatrix<T> where T : struct
  {
    #region delegates

    /// <summary>
    /// Операция сравнения значений
    /// </summary>
    public delegate bool CompareOp(Nullable<T> value1, Nullable<T> value2, double fault, bool weak);

    /// <summary>
    /// Операция над значениями
    /// </summary>
    public delegate Nullable<T> ValueOp(Nullable<T> value1, Nullable<T> value2);

    #endregion

    #region  Fields

    /// <summary>
    /// Пустая матрица
    /// </summary>
    public static readonly RawMatrix<T>
      Empty = new RawMatrix<T>(0, new string[0][], new string[0]) { WithoutRows = true };

    /// <summary>
    /// Значения матрицы (хранятся в массивах по строкам)
    /// </summary>
    protected Nullable<T>[][] Values;

    /// <summary>
    /// Разрез
    /// </summary>
    public int Section;

    /// <summary>
    /// Строки отчетности
    /// </summary>
    public List<string[]>
      Rows;

    /// <summary>
    /// Столбцы отчетности
    /// </summary>
    public List<string>
      Columns;

    /// <summary>
    /// Флаг работы со свертками по списку
    /// </summary>
    public bool BySpecificFilter;

    /// <summary>
    /// Количество фильтров в списке фильтров
    /// </summary>
    public int SpecificFilterCount;

    /// <summary>
    /// Массив флагов списка фильтров
    /// </summary>
    public bool[]
      SpecificFilter = new bool[3];

    /// <summary>
    /// Множественные строки (без агрегации одинаковых)
    /// </summary>
    public bool MultipleRows;

    /// <summary>
    /// Замыкание результирующей матрицы 
    /// </summary>
    public bool WithoutRows;

    /// <summary>
    /// Размерность свертки
    /// </summary>
    public int ConvolutionSpecific;

    /// <summary>
    /// Наименования справочников для строк
    /// </summary>
    public string[]
      SpecificDicts = new String[] { String.Empty, String.Empty, String.Empty };

    #endregion

    #region Constructors

    /// <summary>
    /// Конструктор копирования
    /// </summary>
    /// <param name="other">Копируемая матрица</param>
    public RawMatrix(RawMatrix<T> other)
    {
      // The copy shares the Rows and Columns lists of the source and gets fresh empty values; cell
      // values and filter flags are not copied.
      Init(other.Section, other.Rows, other.Columns);
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="section">Разрез</param>
    /// <param name="rows">Список строк отчетности</param>
    /// <param name="columns">Список столбцов отчетности</param>
    public RawMatrix(int section, IEnumerable<string[]> rows, IEnumerable<String> columns)
    {
      // Rows and columns are copied into new lists, but the row arrays themselves stay shared with
      // the caller.
      Init(section, new List<string[]>(rows), new List<String>(columns));
    }

    /// <summary>
    /// Инициализация
    /// </summary>
    /// <param name="section">Разрез</param>
    /// <param name="rows">Список строк отчетности</param>
    /// <param name="columns">Список столбцов отчетности</param>
    private void
      Init(int section, List<string[]> rows, List<String> columns)
    {
      this.Section = section;
      this.Rows = rows;
      this.Columns = columns;

      // Every row gets its own array sized to the column count, so a matrix with zero rows has no
      // value arrays at all.
      this.Values = new Nullable<T>[Rows.Count][];
      int count = this.Columns.Count;
      for (int i = 0; i < this.Values.Length; i++)
        this.Values[i] = new Nullable<T>[count];
    }

    #endregion

    #region Properties

    /// <summary>
    /// Доступ к элементу матрицы по номеру строки и номеру колонки.
    /// </summary>
    /// <param name="row">Номер строки</param>
    /// <param name="column">Номер колонки</param>
    /// <returns>Значение ячейки в этой строке и колонке</returns>
    public Nullable<T> this[int row, int column]
    {
      get { return Values[row][column]; }
      set { Values[row][column] = value; }
    }

    /// <summary>
    /// Количество строк
    /// </summary>
    public int RowCount { get { return Rows.Count; } }

    /// <summary>
    /// Количество столбцов
    /// </summary>
    public int ColCount { get { return Columns.Count; } }

    /// <summary>
    /// Вид матрицы
    /// </summary>
    public MatrixKind Kind
    {
      get
      {
        // A 1x1 matrix is reported as Scalar before the vector check, since IsVector excludes
        // equal row and column counts.
        if (IsScalar())
          return MatrixKind.Scalar;
        else if (IsVector())
          return MatrixKind.Vector;
        else
          return MatrixKind.Matrix;
      }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Поиск по специфичным фильтрам
    /// </summary>
    /// <param name="row">Строка для поиска</param>
    /// <param name="column">Столбец на пересечении которого находится искомое значение</param>
    /// <param name="specificFilter">Флаги фильтров</param>
    /// <returns>Искомое значение или null</returns>
    public Nullable<T> FindBySpecific(String[] row, int column, bool[] specificFilter)
    {
      for (int i = 0; i < RowCount; i++)
      {
        int result = 0;
        // Only positions present in both keys are compared, so a shorter key matches on its
        // prefix.
        int len = Math.Min(Rows[i].Length, row.Length);
        // Position 0 is skipped for multi-part keys and position j is tested only when flag j-1 is
        // set; with all flags off the first multi-part row matches.
        if (row.Length > 1)
        {
          if (Rows[i].Length == 1)
            continue;
          for (int j = 1; j < len; j++)
            if (specificFilter[j - 1])
              result += Math.Abs(String.CompareOrdinal(Rows[i][j], row[j]));
        }
        else
        {
          if (Rows[i].Length > 1)
            continue;
          // A single-part key matches only single-part rows, compared by ordinal equality.
          result = String.CompareOrdinal(Rows[i][0], row[0]);
        }
        if (result == 0)
          return this[i, column];
      }
      return null;
    }

    /// <summary>
    /// Скалярна матрица или нет
    /// </summary>
    /// <returns>Скалярна матрица или нет</returns>
    public bool IsScalar()
    {
      return (ColCount == 1 && RowCount == 1);
    }

    /// <summary>
    /// Векторная матрица или нет
    /// </summary>
    /// <returns>Векторная матрица или нет</returns>
    public bool IsVector()
    {
      return ((ColCount == 1 || RowCount == 1) && !(ColCount == RowCount));
    }

    /// <summary>
    /// Совместимы матрицы по размеру
    /// </summary>
    /// <param name="other">Вторая матрица</param>
    /// <returns>Совместимы или нет</returns>
    public bool IsCompatible(RawMatrix<T> other)
    {
      // Shapes are compatible when equal, when either side is a single row or column matching the
      // other on the shared dimension, or when either side is scalar.
      if ((RowCount != other.RowCount || ColCount != other.ColCount) &&
          !(RowCount == 1 && ColCount == other.ColCount || other.RowCount == 1 && ColCount == other.ColCount) &&
          !(ColCount == 1 && RowCount == other.RowCount || other.ColCount == 1 && RowCount == other.RowCount) &&
          !(IsScalar() || other.IsScalar()))
        return false;
      return true;
    }

    /// <summary>
    /// Строго совместимы матрицы по размеру
    /// </summary>
    /// <param name="other">Вторая матрица</param>
    /// <returns>Совместимы или нет</returns>
    public bool IsStrongCompatible(RawMatrix<T> other)
    {
      // Identical row keys or identical columns suffice; a single-entry first list never matches
      // because the length exception applies.
      if (RowsCompare(Rows, other.Rows, false))
        return true;
      if (ListCompare(Columns, other.Columns, false))
        return true;
      return false;
    }

    /// <summary>
    /// Определяет, совпадают значения в двух матрицах определнным в параметре методом сравнения
    /// </summary>
    /// <param name="other">Другая матрица для сравнения</param>
    /// <param name="op">Операция сравнения</param>
    /// <returns>True - если значения совпали, False если нет</returns>
    public bool IsTheSame(RawMatrix<T> other, RawMatrix<T>.CompareOp op)
    {
      if (RowCount != other.RowCount || ColCount != other.ColCount)
        return false;

      // Exact comparison is used here, so even single-entry lists must match the other matrix.
      if (!ListCompare(Columns, other.Columns, true))
        return false;

      if (!RowsCompare(Rows, other.Rows, true))
        return false;

      for (int i = 0; i < this.RowCount; i++)
        for (int j = 0; j < ColCount; j++)
          if (!this[i, j].HasValue && !other[i, j].HasValue) // Если оба значения null то они равны и всё
            continue;
          else if (!op(this[i, j], other[i, j], 0.0, true))
            return false;
      return true;
    }

    /// <summary>
    /// Сравнение списков, возвращает true если одинаковые
    /// </summary>
    /// <param name="list1">Первый список</param>
    /// <param name="list2">Второй список</param>
    /// <param name="noLengthRestriction">Не делать исключение для случая с одним элементом в первом списке</param>
    /// <returns>Одинаковые или нет</returns>
    private static bool
      ListCompare(List<string> list1, List<string> list2, bool noLengthRestriction)
    {
      if (noLengthRestriction || list1.Count != 1)
        if (list1.Count == list2.Count)
        {
          for (int i = 0, count = list1.Count; i < count; i++)
            if (list1[i] != list2[i])
              return false;
          return true;
        }
      return false;
    }

    /// <summary>
    /// Сравнение списков строк, возвращает true если одинаковые
    /// </summary>
    /// <param name="list1">Первый список</param>
    /// <param name="list2">Второй список</param>
    /// <param name="noLengthRestriction">Не делать исключение для случая с одним элементом в первом списке</param>
    /// <returns>Одинаковые или нет</returns>
    private static bool
      RowsCompare(List<string[]> list1, List<string[]> list2, bool noLengthRestriction)
    {
      if (noLengthRestriction || list1.Count != 1)
        if (list1.Count == list2.Count)
        {
          for (int i = 0, count = list1.Count; i < count; i++)
            for (int j = 0, len = Math.Min(list1[i].Length, list2[i].Length); j < len; j++)
              if (list1[i][j] != list2[i][j])
                return false;
          return true;
        }
      return false;
    }

    /// <summary>
    /// Является ли подматрицей
    /// </summary>
    /// <param name="other">Является ли подматрицей указанной</param>
    /// <returns>Является ли подматрицей указанной</returns>
    public bool IsSuper(RawMatrix<T> other)
    {
      // Incompatible shapes throw rather than return false, so callers must check IsCompatible
      // first.
      if (IsCompatible(other))
        if (RowCount == other.RowCount && ColCount == other.ColCount ||
            RowCount >= other.RowCount && ColCount >= other.ColCount)
          return true;
        else
          return false;
      else
        throw new InvalidOperationException("Неправильное использование метода IsSuper");
    }

    /// <summary>
    /// Создание матрицы из одного элемента
    /// </summary>
    /// <param name="section">Разрез</param>
    /// <param name="value">Значение</param>
    /// <returns>Скалярная матрица</returns>
    public static RawMatrix<T> CreateScalarMatrix(int section, Nullable<T> value)
    {
      RawMatrix<T> matrix = new RawMatrix<T>(section, new string[][] { new string[] { "_" } }, new string[] { "_" });
      matrix[0, 0] = value;
      return matrix;
    }

    /// <summary>
    /// Единчная свертка матрицы
    /// </summary>
    /// <param name="op">Операция свертки</param>
    /// <returns>Скалярная матрица со сверткой</returns>
    public RawMatrix<T> ToScalar(ValueOp op)
    {
      if (WithoutRows)
      {
        // A matrix flagged without rows folds to the default value, not null, and keeps the flag
        // on the scalar it returns.
        RawMatrix<T> _result = CreateScalarMatrix(Section, default(T));
        _result.WithoutRows = true;
        return _result;
      }
      else
      {
        // The fold starts from default(T), so for a sum an empty matrix yields zero; the operation
        // decides how null cells combine.
        Nullable<T> stub = default(T);
        int colCount = ColCount;
        for (int i = 0, rowCount = RowCount; i < rowCount; i++)
          for (int j = 0; j < colCount; j++)
            stub = op(stub, Values[i][j]);
        return CreateScalarMatrix(Section, stub);
      }
    }

    /// <summary>
    /// Свертка по строкам
    /// </summary>
    /// <param name="op">Операция свертки</param>
    /// <returns>Матрица со сверткой</returns>
    public RawMatrix<T> RowConvolution(ValueOp op)
    {
      // The result shares Rows and the filter and dictionary arrays with this matrix, so changing
      // them in place affects both.
      RawMatrix<T> _result = new RawMatrix<T>(Section, Rows, new string[] { "_" })
      {
        SpecificFilter = SpecificFilter,
        ConvolutionSpecific = ConvolutionSpecific,
        SpecificDicts = SpecificDicts
      };

      int column_count = ColCount;
      for (int row = 0, rowCount = RowCount; row < rowCount; row++)
      {
        Nullable<T> value = default(T);
        for (int column = 0; column < column_count; column++)
          value = op(value, Values[row][column]);
        _result[row, 0] = value;
      }
      return _result;
    }

    /// <summary>
    /// Свертка по колонкам
    /// </summary>
    /// <param name="op">Операция свертки</param>
    /// <returns>Матрица со сверткой</returns>
    public RawMatrix<T> ColConvolution(ValueOp op)
    {
      // A matrix without rows is returned as is, not copied, so changes to the result affect this
      // instance.
      if (WithoutRows)
        return this;
      else
      {
        RawMatrix<T> _result = new RawMatrix<T>(Section, new string[][] { new string[] { "_" } }, Columns)
        {
          SpecificDicts = SpecificDicts
        };

        int column_count = ColCount;
        int rowCount = RowCount;
        for (int column = 0; column < column_count; column++)
        {
          Nullable<T> value = default(T);
          for (int row = 0; row < rowCount; row++)
            value = op(value, Values[row][column]);
          _result[0, column] = value;
        }
        return _result;
      }
    }

    /// <summary>
    /// Part k of a row key; empty when the row has fewer parts.
    /// </summary>
    private static string
      KeyPart(string[] row, int k)
    {
      return row.Length > k ? row[k] : string.Empty;
    }

    /// <summary>
    /// Свертка 1 по колонкам
    /// </summary>
    /// <param name="op">Операция свертки</param>
    /// <returns>Матрица со сверткой</returns>
    public RawMatrix<T> ColSpec1Convolution(ValueOp op)
    {
      // The dimension is recorded on this matrix even when it is returned unchanged or folded by
      // the plain path.
      ConvolutionSpecific = 1;
      // A matrix with no rows skips the plain fold and goes on to the WithoutRows check.
      if (Rows.Count > 0 && Rows[0].Length <= 1) // если строки не многомерные, то обычная свертка по сводному
        return ColConvolution(op);
      if (WithoutRows)
      {
        // For matrices without rows the filter count is reduced by one level: from above 1 down to
        // 1, otherwise cleared with filtering off.
        if (SpecificFilterCount > 1)
          SpecificFilterCount = 1;
        else
        {
          SpecificFilterCount = 0;
          BySpecificFilter = false;
        }
        return this;
      }
      else
      {
        int colCount = ColCount;
        int rowCount = RowCount;
        string first = string.Empty;
        string second = string.Empty;
        List<string[]> CoRows = new List<string[]>();
        // Grouping is by consecutive runs of equal first and second key parts, so rows must
        // already be ordered by these parts for each group to appear once.
        for (int row = 0; row < rowCount; row++)
          if (Rows[row][0] != first || KeyPart(Rows[row], 1) != second)
          {
            first = Rows[row][0];
            second = KeyPart(Rows[row], 1);
            CoRows.Add(new string[] { first, second });
          }
        // This local hides the field; when true, all columns fold into a single column "_".
        bool MultipleRows = !this.MultipleRows && (SpecificFilterCount == 1);
        RawMatrix<T> result = new RawMatrix<T>(Section, CoRows, MultipleRows ? new List<string>(new string[] { "_" }) : Columns)
        {
          BySpecificFilter = true,
          SpecificFilterCount = 1,
          SpecificFilter = SpecificFilter,
          ConvolutionSpecific = 1,
          SpecificDicts = new string[] { SpecificDicts[0], String.Empty, String.Empty },
        };
        for (int column = 0; column < colCount; column++)
        {
          Nullable<T> value = default(T);
          first = String.Empty;
          second = String.Empty;
          int cur_row = 0;
          for (int row = 0; row < rowCount; row++)
          {
            if (Rows[row][0] != first || KeyPart(Rows[row], 1) != second)
            {
              // A group is flushed only after one has started; an empty first key part would never
              // start a group.
              if (first != String.Empty)
              {
                if (MultipleRows)
                {
                  result[cur_row, 0] = op(result[cur_row, 0], value);
                  cur_row++;
                }
                else
                  result[cur_row++, column] = value;
                value = default(T);
              }
              first = Rows[row][0];
              second = KeyPart(Rows[row], 1);
            }
            value = op(value, Values[row][column]);
          }
          // The last open group is flushed after the loop since no key change follows it.
          if (MultipleRows)
            result[cur_row, 0] = op(result[cur_row, 0], value);
          else
            result[cur_row, column] = value;
        }
        return result;
      }
    }

    /// <summary>
    /// Свертка N по колонкам
    /// </summary>
    /// <param name="op">Операция свертки</param>
    /// <param name="n">Размерность свертки</param>
    /// <returns>Матрица со сверткой</returns>
    public RawMatrix<T> ColSpecNConvolution(ValueOp op, int n)
    {
      ConvolutionSpecific = n;
      if (Rows.Count > 0 && Rows[0].Length <= 1) // если строки не многомерные, то обычная свертка по сводному
        return ColConvolution(op);
      if (WithoutRows)
      {
        if (SpecificFilterCount > 1)
          SpecificFilterCount = 1;
        else
        {
          SpecificFilterCount = 0;
          BySpecificFilter = false;
        }
        return this;
      }
      else
      {
        int colCount = ColCount;
        int rowCount = RowCount;
        string first = string.Empty;
        string specN = string.Empty;
        List<string[]> CoRows = new List<string[]>();
        for (int row = 0; row < rowCount; row++)
          if (Rows[row][0] != first || KeyPart(Rows[row], n) != specN)
          {
            first = Rows[row][0];
            specN = KeyPart(Rows[row], n);
            if (!CoRows.Exists(delegate(String[] x) { return x[0] == first && x[1] == specN; }))
              CoRows.Add(new string[] { first, specN });
          }
        bool[] specFilter = new bool[3] { true, false, false };
        // Groups are sorted after collection, so unlike the single-level fold, rows need not be
        // ordered beforehand.
        CoRows.Sort(new SpecificComparer { Length = 2, SpecificFilter = specFilter });
        bool MultipleRows = !this.MultipleRows && (SpecificFilterCount == 1);
        RawMatrix<T> result = new RawMatrix<T>(Section, CoRows, MultipleRows ? new List<string>(new string[] { "_" }) : Columns)
        {
          BySpecificFilter = true,
          SpecificFilterCount = 1,
          SpecificFilter = specFilter,
          ConvolutionSpecific = n,
          SpecificDicts = new string[] { SpecificDicts[n - 1], String.Empty, String.Empty },
        };
        for (int column = 0; column < colCount; column++)
          for (int row = 0; row < rowCount; row++)
          {
            string key = KeyPart(Rows[row], n);
            // Each source row is looked up linearly among the groups, giving rows times groups
            // comparisons per column.
            int di = CoRows.FindIndex(delegate(String[] x)
            {
              return ((String.CompareOrdinal(x[0], Rows[row][0]) == 0) && (String.CompareOrdinal(x[1], key) == 0));
            });
            // Every row should find its group since groups were built from the same keys; a miss
            // throws.
            if (di == -1)
              throw new Exception(String.Format("ColSpecNConvolution: Не удалось найти строку {0}, {1}", Rows[row][0], Rows[row][n]));
            else
              result[di, MultipleRows ? 0 : column] = op(result[di, MultipleRows ? 0 : column], Values[row][column]);
          }
        return result;
      }
    }

    /// <summary>
    /// Строковое представление матрицы
    /// </summary>
    /// <returns>Строковое представление матрицы</returns>
    public override String ToString()
    {
      StringBuilder _sb = new StringBuilder();
      int columnCount = ColCount, rowCount = RowCount;
      // The header shows the filter state, convolution dimension, the rows flag and the
      // dictionaries before the cells.
      _sb.AppendFormat("[{0}, {1}, {2};{3};{4}, {5}, {6}, {7}]",
        this.BySpecificFilter,
        this.SpecificFilterCount,
        this.SpecificFilter[0],
        this.SpecificFilter[1],
        this.SpecificFilter[2],
        this.ConvolutionSpecific,
        this.WithoutRows,
        String.Join("/", SpecificDicts));
      _sb.Append('[');
      for (int i = 0; i < rowCount; i++)
      {
        _sb.AppendFormat("{0}: | ", String.Join(",", Rows[i]));
        for (int j = 0; j < columnCount; j++)
          _sb.AppendFormat("{0}=>{1} ", Columns[j], Values[i][j]);
        _sb.AppendFormat("| ");
      }
      _sb.Append(']');
      return _sb.ToString();
    }

    #endregion
  }

  #endregion
}
