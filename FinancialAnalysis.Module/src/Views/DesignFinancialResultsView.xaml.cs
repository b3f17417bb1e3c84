/*
 * Provides design-time sample data. Init picks a random start year and count, creates one randomly
 * filled results record per year counting back from that start, and hands the list to a
 * FinancialResultsTableAdapter exposed as Adapter. Each nested record draws its values from one
 * Random that all instances share, guarded by a lock.
 */
#region

using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.FinancialResults;
using LANBEREL.Utility.MVVM;

#endregion

namespace FinancialAnalysis.Module.Views
{
  public class DesignFinancialResultsViewModel : BaseViewModel
  {
    public DesignFinancialResultsViewModel()
    {
      Init();
    }

    public FinancialResultsTableAdapter Adapter { get; private set; }

    public void Init()
    {
      var random = new Random();
      // Next(1, 30) returns 1 to 29, so the start year lies between 2001 and 2029.
      int period = 2015 + random.Next(1, 30) - 15;
      // Next(1, 15) returns 1 to 14, so the list is never empty.
      int periodsCount = random.Next(1, 15);
      var periods = new List<ИФинансовыеРезультаты>();
      for (int i = 0; i < periodsCount; i++)
      {
        // Years descend from the start: a start of 2010 and a count of 3 give 2010, 2009 and 2008.
        periods.Add(new ФинансовыеРезультаты(period - i));
      }

      Adapter = new FinancialResultsTableAdapter(periods);
    }

    public class ФинансовыеРезультаты : ИФинансовыеРезультаты
    {
      /// <summary>
      /// One static generator serves all records, and the lock in GetRandom serializes access to it
      /// because Random is not thread-safe.
      /// </summary>
      private static readonly Random _random = new Random();
      private static readonly object _syncLock = new object();

      public ФинансовыеРезультаты(int год)
      {
        Год = год;
        ДВ = GenerataValue();
        Строка2110 = GenerataValue();
        Строка2320 = GenerataValue();
        Строка2310 = GenerataValue();
        Строка2340 = GenerataValue();
        РВ = GenerataValue();
        ОР = GenerataValue();
        Строка2330 = GenerataValue();
        Строка2350 = GenerataValue();
        ОВ = GenerataValue();
        ОО = GenerataValue();
      }

      public int Год { get; private set; }

      public double ДВ { get; private set; }

      public double Строка2110 { get; private set; }

      public double Строка2320 { get; private set; }

      public double Строка2310 { get; private set; }

      public double Строка2340 { get; private set; }

      public double РВ { get; private set; }

      public double ОР { get; private set; }

      public double Строка2330 { get; private set; }

      public double Строка2350 { get; private set; }

      public double ОВ { get; private set; }

      public double ОО { get; private set; }

      private double GenerataValue()
      {
        // GetRandom(1, 100) yields 1 to 99, so each value falls between 0.01 and 0.99.
        return GetRandom(1, 100) * 0.01;
      }

      private double? GenerataNullableValue()
      {
        return GetRandom(0, 2) == 1 ? GetRandom(1, 100) * 0.01 : (double?) null;
      }

      private int? GetNullableRandom(int min, int max)
      {
        return GetRandom(0, 2) == 1 ? GetRandom(min, max) : (int?) null;
      }

      private int GetRandom(int min, int max)
      {
        lock (_syncLock)
        {
          return _random.Next(min, max);
        }
      }
    }
  }
}
