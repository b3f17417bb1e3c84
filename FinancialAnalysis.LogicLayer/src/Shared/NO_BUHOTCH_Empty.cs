/*
 * Answers, for one report, whether three comparison columns hold data, computing each answer on
 * first read and caching it in a nullable flag.
 */
#region using

using FinancialAnalysis.LogicLayer.Extensions;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;

#endregion

namespace FinancialAnalysis.LogicLayer.Shared
{
 /// <summary>
 /// Класс служит для определения отсутсвия колонок показателей на листе баланса и форме 2
 /// </summary>
 internal class NO_BUHOTCH_Empty
 {
  /// <summary>
  /// Unset until the matching property is first read; after that the report is not consulted again,
  /// so later changes to it are not reflected.
  /// </summary>
  private bool? _предыдущийГодБаланса;
  private bool? _предшествующийПредыдущемуГодБаланса;
  private bool? _предыдущийГодФормы2;
  private readonly NO_BUHOTCH_1_105_00_05_05_01 Отчет;

  public NO_BUHOTCH_Empty(NO_BUHOTCH_1_105_00_05_05_01 declaration)
  {
   Отчет = declaration;
  }

  public bool ПредыдущийГодБалансаЗаполнен
  {
   get
   {
    if (_предыдущийГодБаланса.Отсутствует())
    {
     // Filled when either total is nonzero: with Строка1600.Графа5 = 0 and Строка1700.Графа5 = 250
     // the result is true, and with both at zero it is false.
     _предыдущийГодБаланса = (Отчет.Баланс.Актив.Строка1600.Графа5 != 0) || (Отчет.Баланс.Пассив.Строка1700.Графа5 != 0);
    }
    return _предыдущийГодБаланса.Value;
   }
  }

  public bool ПредшествующийПредыдущемуГодБалансаЗаполнен
  {
   get
   {
    if (_предшествующийПредыдущемуГодБаланса.Отсутствует())
    {
     // The same test, applied to Графа6 of the same two balance rows.
     _предшествующийПредыдущемуГодБаланса = (Отчет.Баланс.Актив.Строка1600.Графа6 != 0) || (Отчет.Баланс.Пассив.Строка1700.Графа6 != 0);
    }
    return _предшествующийПредыдущемуГодБаланса.Value;
   }
  }

  public bool ПредыдущийГодФормы2Заполнен
  {
   get
   {
    if (_предыдущийГодФормы2.Отсутствует())
    {
     // Form 2 uses Графа5 of rows 2300 and 2400 instead of the balance totals.
     _предыдущийГодФормы2 = (Отчет.ОтчетФорма2.Cтрока2300.Графа5 != 0) || (Отчет.ОтчетФорма2.Cтрока2400.Графа5 != 0);
    }
    return _предыдущийГодФормы2.Value;
   }
  }  
 }
}
