/*
 * Lays out yearly financial-soundness records as a set of small tables for display. The
 * constructor sorts the records newest first and cuts them into groups with the Split extension
 * using PARTS. For each group it builds year columns plus one change column measured against the
 * newest record overall. A group shorter than PARTS gets year-only placeholder columns for the
 * years just before the oldest record. The resulting tables are exposed through Tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FinancialAnalysis.LogicLayer.FinancialSoundness;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
  public class FinancialSoundnessTableAdapter : BaseViewModel
  {
    private const int PARTS = 3;
    public FinancialSoundnessTableAdapter(IEnumerable<ИФинансоваяУстойчивость> source)
    {
      // With a null or empty source the constructor returns early, and Tables stays null.
      if (source == null || !source.Any())
        return;

      // The ordering is deferred, so First, Split and Last below each enumerate it again.
      var sorted = source.OrderByDescending(x => x.Год);
      // This is the newest record overall, and every table's change column ends at its year.
      var first = sorted.First();
      var splitToTables = sorted.Split(PARTS);

      // Counts the placeholders needed to pad the last group: if that group holds one record, this
      // is 2.
      var freeSpaceCount = PARTS - splitToTables.Last().Count();
      var freeSpaceColumns = new List<Column>(freeSpaceCount);
      var lastYear = sorted.Last().Год;
      for (int i = 0; i < freeSpaceCount; i++)
      {
        // Placeholder years run up to the oldest real year: with an oldest year of 2010 and two
        // placeholders, they are 2008 and 2009.
        freeSpaceColumns.Add(new Column(lastYear - freeSpaceCount + i));
      }

      var tables = new List<Table>();
      foreach (var table in splitToTables)
      {
        List<Column> partOfTable = new List<Column>();
        // Groups come out newest first, so reversing puts each table's columns in ascending year
        // order.
        foreach (var column in table.Reverse())
        {
          partOfTable.Add(new Column(column));
        }

        // table.Last() is the oldest record in the group, so each change is the newest overall
        // value minus that group's oldest value.
        var changes = new ChangeResultColumn(table.Last(), first);
        if (partOfTable.Count() != PARTS)
        {
          // Placeholders go in front, before the oldest real year, which keeps the real columns at
          // the right end.
          partOfTable.InsertRange(0, freeSpaceColumns);
        }

        tables.Add(new Table(partOfTable, changes));
      }
      Tables = new System.Collections.ObjectModel.ObservableCollection<Table>(tables);
    }

    public IEnumerable<Table> Tables { get;private set; }

    public class Table : BaseViewModel
    {
      public Table(IEnumerable<Column> columns, ChangeResultColumn result)
      {
        Columns = new System.Collections.ObjectModel.ObservableCollection<Column>(columns);
        Result = result;
        // Placeholders sit at the front, so the last column is the group's newest real record;
        // reading Value throws if that record's КлассФУ is null.
        Description = columns.Where(e => e.IsNotNull()).Last().КлассФУ.Value.FriendlyName();
      }

      public IEnumerable<Column> Columns { get; private set; }

      public ChangeResultColumn Result { get; private set; }

      public string Description { get; private set; }
    }

    /// <summary>
    /// Holds, for each indicator, the second record's value minus the first's. For example,
    /// Строка1300 of 100 at the start and 130 at the end gives a change of 30.
    /// </summary>
    public class ChangeResultColumn : BaseViewModel
    {
      public ChangeResultColumn(ИФинансоваяУстойчивость firstColumnEntity, ИФинансоваяУстойчивость secondColumnEntity)
      {
        ГодНачало = firstColumnEntity.Год;
        ГодКонец = secondColumnEntity.Год;
        ИзмененияСтрока1300 = secondColumnEntity.Строка1300 - firstColumnEntity.Строка1300;
        ИзмененияСтрока1100 = secondColumnEntity.Строка1100 - firstColumnEntity.Строка1100;
        ИзмененияСОС = secondColumnEntity.СОС - firstColumnEntity.СОС;
        ИзмененияСтрока1400 = secondColumnEntity.Строка1400 - firstColumnEntity.Строка1400;
        ИзмененияСД = secondColumnEntity.СД - firstColumnEntity.СД;
        ИзмененияСтрока1510 = secondColumnEntity.Строка1510 - firstColumnEntity.Строка1510;
        ИзмененияОИ = secondColumnEntity.ОИ - firstColumnEntity.ОИ;
        ИзмененияСтрока1210 = secondColumnEntity.Строка1210 - firstColumnEntity.Строка1210;
        ИзмененияФС = secondColumnEntity.ФС - firstColumnEntity.ФС;
        ИзмененияФТ = secondColumnEntity.ФТ - firstColumnEntity.ФТ;
        ИзмененияФО = secondColumnEntity.ФО - firstColumnEntity.ФО;
      }


      public int ГодНачало { get; private set; }

      public int ГодКонец { get; private set; }

      public double ИзмененияСтрока1300 { get; private set; }

      public double ИзмененияСтрока1100 { get; private set; }

      public double ИзмененияСОС { get; private set; }

      public double ИзмененияСтрока1400 { get; private set; }

      public double ИзмененияСД { get; private set; }

      public double ИзмененияСтрока1510 { get; private set; }

      public double ИзмененияОИ { get; private set; }

      public double ИзмененияСтрока1210 { get; private set; }

      public double ИзмененияФС { get; private set; }

      public double ИзмененияФТ { get; private set; }

      public double ИзмененияФО { get; private set; }
    }

    public class Column:BaseViewModel
    {
      public Column(ИФинансоваяУстойчивость columnEntity)
      {
        Год = columnEntity.Год;
        Строка1300 = columnEntity.Строка1300;
        Строка1100 = columnEntity.Строка1100;
        СОС = columnEntity.СОС;
        Строка1400 = columnEntity.Строка1400;
        СД = columnEntity.СД;
        Строка1510 = columnEntity.Строка1510;
        ОИ = columnEntity.ОИ;
        Строка1210 = columnEntity.Строка1210;
        ФС = columnEntity.ФС;
        ФТ = columnEntity.ФТ;
        ФО = columnEntity.ФО;
        SФС = columnEntity.SФС;
        SФТ = columnEntity.SФТ;
        SФО = columnEntity.SФО;
        КлассФУ = columnEntity.КлассФУ;
      }

      /// <summary>
      /// Builds a placeholder column that carries only the year and leaves every indicator null.
      /// </summary>
      public Column(int year)
      {
        Год = year;
      }


      public int Год { get; private set; }

      public double? Строка1300 { get; private set; }

      public double? Строка1100 { get; private set; }

      public double? СОС { get; private set; }

      public double? Строка1400 { get; private set; }

      public double? СД { get; private set; }

      public double? Строка1510 { get; private set; }

      public double? ОИ { get; private set; }

      public double? Строка1210 { get; private set; }

      public double? ФС { get; private set; }

      public double? ФТ { get; private set; }

      public double? ФО { get; private set; }

      public byte? SФС { get; private set; }

      public byte? SФТ { get; private set; }

      public byte? SФО { get; private set; }

      public LogicLayer.Shared.Enums.КлассФУ? КлассФУ { get; private set; }
    }
  }
}
