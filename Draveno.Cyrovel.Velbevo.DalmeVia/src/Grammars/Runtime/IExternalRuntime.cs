using System.Collections.Generic;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;

namespace Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime
{
    /// <summary>
    /// Источник данных, по которым вычисляются выражения: значения ячеек текущего и прошлого
    /// периода, диапазоны кодов и номер текущего периода.
    /// </summary>
    public interface IExternalRuntime
    {
        /// <summary>Номер текущего периода</summary>
        int GetCurrentPeriod { get; }

        /// <summary>Значения ячеек отчёта текущего периода</summary>
        RawMatrix<double> GetCurrentValues(int section, ValueList rows, ValueList columns, List<ValueList> specifics, List<string[]> conditionalRows, bool isCrossPeriod);

        /// <summary>Значения ячеек отчёта прошлого периода</summary>
        RawMatrix<double> GetPreviousValues(int section, ValueList rows, ValueList columns, List<ValueList> specifics, List<string[]> conditionalRows);

        /// <summary>Коды строк, граф или специфик раздела от fromValue до toValue</summary>
        List<string> GetRange(CoordSelector coordSelector, int section, string fromValue, string toValue);

        /// <summary>Все коды строк, граф или специфик раздела</summary>
        List<string> GetFullRange(CoordSelector coordSelector, int section);
    }

    /// <summary>Координата адреса ячейки</summary>
    public enum CoordSelector
    {
        Rows,
        Columns,
        Specific1,
        Specific2,
        Specific3
    }
}
