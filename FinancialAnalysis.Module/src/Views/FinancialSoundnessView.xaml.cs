/*
 * Holds the code-behind of the financial-soundness view and a design-time view model with sample
 * data. The view hands its view model to BaseView before loading its markup. The design view model
 * picks a random start year and count, builds one randomly filled soundness record per year
 * counting back from the start, and wraps them in a FinancialSoundnessTableAdapter exposed as
 * Adapter. Every record draws from one locked Random shared by all records.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FinancialAnalysis.LogicLayer.FinancialSoundness;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
  /// <summary>
  /// Логика взаимодействия для FinancialSoundnessView.xaml
  /// </summary>
  public partial class FinancialSoundnessView : BaseView<FinancialSoundnessViewModel>
  {
    /// <summary>
    /// The view model goes to the base constructor before InitializeComponent loads the markup.
    /// </summary>
    public FinancialSoundnessView(FinancialSoundnessViewModel viewModel):base(viewModel)
    {
      InitializeComponent();
    }
  }

  public class DesignFinancialSoundnessViewModel : BaseViewModel
  {
    public DesignFinancialSoundnessViewModel()
    {
      Init();
    }


    public FinancialSoundnessTableAdapter Adapter { get;private set; }

    private void Init()
    {
      var random = new Random();
      // Next(1, 30) returns 1 to 29, so the start year lies between 2001 and 2029, and the count
      // below is 1 to 14.
      int period = 2015 + random.Next(1, 30) - 15;
      int periodsCount = random.Next(1, 15);
      var periods = new List<ИФинансоваяУстойчивость>();
      for (int i = 0; i < periodsCount;i++ )
      {
        periods.Add(new ФинансоваяУстойчивость(period - i));
      }

      Adapter = new FinancialSoundnessTableAdapter(periods);
    }

    public class ФинансоваяУстойчивость : ИФинансоваяУстойчивость
    {
      private static readonly Random _random = new Random();
      private static readonly object _syncLock = new object();

      public ФинансоваяУстойчивость(int год)
      {
        Год = год;
        Строка1300 = GenerateValue();
        Строка1100 = GenerateValue();
        СОС = GenerateValue();
        СД = GenerateValue();
        Строка1510 = GenerateValue();
        ОИ = GenerateValue();
        Строка1210 = GenerateValue();
        ФС = GenerateValue();
        ФТ = GenerateValue();
        ФО = GenerateValue();

        // Each flag is 0 or 1, since Next(0, 2) excludes its upper bound.
        SФС = (byte)GetRandom(0, 2);
        SФТ = (byte)GetRandom(0, 2);
        SФО = (byte)GetRandom(0, 2);

        // The class is the sum of the three flags, from 0 to 3, cast straight to КлассФУ; flags of
        // 1, 0 and 1 give 2.
        КлассФУ = (LogicLayer.Shared.Enums.КлассФУ)(SФО + SФТ + SФС);
      }

      public int Год { get; private set; }

      public double Строка1300 { get; private set; }

      public double Строка1100 { get; private set; }

      public double СОС { get; private set; }

      /// <summary>
      /// Строка1400 is not set in the constructor, so it keeps the default 0.
      /// </summary>
      public double Строка1400 { get; private set; }

      public double СД { get; private set; }

      public double Строка1510 { get; private set; }

      public double ОИ { get; private set; }

      public double Строка1210 { get; private set; }

      public double ФС { get; private set; }

      public double ФТ { get; private set; }

      public double ФО { get; private set; }

      public byte SФС { get; private set; }

      public byte SФТ { get; private set; }

      public byte SФО { get; private set; }

      public LogicLayer.Shared.Enums.КлассФУ КлассФУ { get; private set; }

      private double GenerateValue()
      {
        // Values fall between 0.01 and 0.99.
        return GetRandom(1, 100) * 0.01;
      }

      private double? GenerateNullableValue()
      {
        return GetRandom(0, 2) == 1 ? GetRandom(1, 100) * 0.01 : (double?)null;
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
